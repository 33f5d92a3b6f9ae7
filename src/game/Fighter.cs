/*
 * Computes a scaled box for a game sprite, above the origin. Anchor 2 centres it horizontally;
 * angle and flip do not affect the result.
 */
using kairo.unity.graph;
using main;

namespace game
{
	public class Fighter
	{
		public static int[] GetRenderRect(int shapePattern, int anchor, float scale, float angle, bool flip)
		{
			Seb seb = AppData.GetInstance().resGame_.seb[shapePattern];
			int width = (int)(seb.width_ * scale);
			int height = (int)(seb.height_ * scale);
			return new int[] { (anchor == 2) ? -width / 2 : 0, -height, width, height };
		}
	}
}
