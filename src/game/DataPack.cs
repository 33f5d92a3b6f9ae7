/*
 * Pairs a character with option values; DrawCharaList reads the character through GetChara.
 */
namespace game
{
	public class DataPack
	{
		public Character chara_;
		public int[] opt_;

		public Character GetChara()
		{
			return this.chara_;
		}
	}
}
