/*
 * Singleton that collects touch rectangles as forms draw. CheckTouch then matches pressPoint_
 * against them by kind and value.
 */
using System.Collections.Generic;
using kairo.unity.ui;
using kairo.unity.graph;
using kairo.unity.surface;

namespace surface
{
	public class GameView
	{
		public class Touch
		{
			public int kind_, x_, y_, width_, height_, value_;
			public TouchOption option_;
		}

		private static GameView instance_;
		public List<Touch> touches_ = new List<Touch>();
		public int[] pressPoint_;

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public static void AddTouch(int type)
		{
			// Covers from the origin with int.MaxValue size, so any press hits it.
			AddTouch(null, type, 0, 0, int.MaxValue, int.MaxValue);
		}

		public static void AddTouch(Graphics g, int type, int x, int y, int width, int height, int value = 0, TouchOption option = null)
		{
			GetInstance().touches_.Add(new Touch { kind_ = type, x_ = x, y_ = y, width_ = width, height_ = height, value_ = value, option_ = option });
		}

		public static void AddTouch(Graphics g, int type, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			// Centres the sprite-sized rectangle on x, y.
			AddTouch(g, type, x - seb.width_ / 2, y - seb.height_ / 2, seb.width_, seb.height_, value, option);
		}

		public bool CheckTouch(int type, int value)
		{
			// With no press recorded, nothing is touched. A hit needs the same kind and value,
			// with left and top edges inclusive and right and bottom edges exclusive: a box at x
			// 20, width 10 accepts 20 to 29.
			if (this.pressPoint_ == null)
			{
				return false;
			}
			foreach (Touch touch in this.touches_)
			{
				if (touch.kind_ == type && touch.value_ == value && this.pressPoint_[0] - touch.x_ >= 0 && this.pressPoint_[0] - touch.x_ < touch.width_ && this.pressPoint_[1] - touch.y_ >= 0 && this.pressPoint_[1] - touch.y_ < touch.height_)
				{
					return true;
				}
			}
			return false;
		}
	}
}
