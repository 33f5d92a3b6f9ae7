// A small replacement for the maker's UI framework (kairo.unity.graph), written from this code's calls.
// The sprite banks are blank placeholders: every sprite has one empty frame and draws nothing.
using kairo.unity.ui;

namespace kairo.unity.graph
{
	public static class Graph
	{
		public static int Easing(int type, int range, int total, int current, int power)
		{
			long t = (total <= 0 || current >= total) ? 4096 : System.Math.Max(0, current) * 4096L / total;
			if (type == 1)
			{
				t = t * t / 4096;
			}
			else if (type == 2)
			{
				t = t * (8192 - t) / 4096;
			}
			t += power * t * (4096 - t) / (4096 * 100);
			return (int)(range * t / 4096);
		}

		public static int[] Bezier(int x1, int y1, int cx, int cy, int x2, int y2, int t, int[] result)
		{
			result = result ?? new int[2];
			long s = 4096 - t;
			result[0] = (int)((s * s * x1 + 2 * s * t * cx + (long)t * t * x2) / (4096 * 4096));
			result[1] = (int)((s * s * y1 + 2 * s * t * cy + (long)t * t * y2) / (4096 * 4096));
			return result;
		}
	}

	public class Matrix
	{
		public float scaleX_ = 1f, scaleY_ = 1f, centerX_, centerY_;

		public static Matrix Scale(float sx, float sy, float cx, float cy)
		{
			return new Matrix { scaleX_ = sx, scaleY_ = sy, centerX_ = cx, centerY_ = cy };
		}
	}

	public class SebImage
	{
	}

	public class Seb
	{
		public int width_;
		public int height_;
		private int frames_ = 1;
		private int frame_;

		public int GetMaxFrame()
		{
			return this.frames_;
		}

		public void Frame()
		{
			this.frame_ = (this.frame_ + 1) % this.frames_;
		}

		public void Draw(Graphics g, float x, float y, SebImage img, int frame)
		{
		}
	}

	public class SebResource
	{
		public Seb[] seb = new Seb[256];
		public SebImage img = new SebImage();

		public SebResource()
		{
			for (int i = 0; i < this.seb.Length; i++)
			{
				this.seb[i] = new Seb();
			}
		}

		public void DrawSeb(Graphics g, float x, float y, int sebId, int frame = -1)
		{
			this.seb[sebId].Draw(g, x, y, this.img, frame);
		}

		public void DrawSebAnchor(Graphics g, float x, float y, int sebId, int frame, int anchor)
		{
			Seb seb = this.seb[sebId];
			seb.Draw(g, x - ((anchor == 2) ? seb.width_ / 2 : (anchor == 4) ? seb.width_ : 0), y, this.img, frame);
		}
	}
}
