// A small replacement for the maker's UI framework (kairo.unity.ui), written from this code's calls.
// Graphics is a renderer stand-in: each text it draws becomes one line "x,y #rrggbb text" on its writer;
// shapes, clips, matrices and blend modes draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using kairo.unity.graph;

namespace kairo.unity.ui
{
	public class Font
	{
		public int size_;

		public Font(int size)
		{
			this.size_ = size;
		}

		public int StringWidth(string text)
		{
			int width = 0;
			foreach (char c in text)
			{
				width += (c < 128) ? this.size_ / 2 : this.size_;
			}
			return width;
		}
	}

	public class Graphics
	{
		private TextWriter out_;
		private int color_;
		private Stack<int> fontSizes_ = new Stack<int>();

		public Graphics(TextWriter output)
		{
			this.out_ = output;
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (r << 16) | (g << 8) | b;
		}

		public Font GetFont(object font)
		{
			return new Font((this.fontSizes_.Count == 0) ? 12 : this.fontSizes_.Peek());
		}

		public int GetColor()
		{
			return this.color_;
		}

		public void SetColor(int color)
		{
			this.color_ = color;
		}

		public void SetColor(int r, int g, int b, int a = 255)
		{
			this.color_ = GetColorOfRGB(r, g, b);
		}

		public void PushFont(int size)
		{
			this.fontSizes_.Push(size);
		}

		public void PopFont()
		{
			this.fontSizes_.Pop();
		}

		public void PushMatrix(Matrix matrix)
		{
		}

		public void PopMatrix()
		{
		}

		public void PushBlendMode(int mode, int r, int g, int b, int a)
		{
		}

		public void PopBlendMode()
		{
		}

		public void SetClip(float x, float y, float width, float height)
		{
		}

		public void ClearClip()
		{
		}

		public void FillRect(float x, float y, float width, float height)
		{
		}

		public void DrawRect2(float x, float y, float width, float height)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public int StringWidth(string text)
		{
			return this.GetFont(null).StringWidth(text);
		}

		public void DrawString(string text, float x, float y, int anchor = 0)
		{
			this.out_.WriteLine(Math.Round(x) + "," + Math.Round(y) + " #" + this.color_.ToString("x6") + " " + text);
		}

		public void DrawString(long value, float x, float y, int anchor)
		{
			this.DrawString(value.ToString(), x, y, anchor);
		}

		public void DrawString2(string text, float x, float y, int anchor)
		{
			this.DrawString(text, x, y, anchor);
		}

		public void DrawText(string text, float x, float y, float width, int anchor)
		{
			this.DrawString(text, x, y, anchor);
		}
	}

	public class TextLayout
	{
		public bool typing_;
		public bool vertical_;
		public bool localize_ = true;
		public int width_;
		public int height_;
		public int speed_;
		public int color_;
		public int lineSpace_;
		public string text_ = string.Empty;
		public List<string> lines_ = new List<string>();
		private Font font_ = new Font(12);

		public TextLayout(bool typing, bool vertical)
		{
			this.typing_ = typing;
			this.vertical_ = vertical;
		}

		public static void Draw(Graphics g, string text, float x, float y, float width, float height, int color, int lineSpace, int anchor)
		{
			TextLayout layout = new TextLayout(false, false);
			layout.font_ = g.GetFont(null);
			layout.SetSize((int)width, (int)height);
			layout.SetColor(color);
			layout.SetLineSpace(lineSpace);
			layout.SetText(text);
			layout.Draw(g, x, y);
		}

		public void SetSize(int width, int height)
		{
			this.width_ = width;
			this.height_ = height;
		}

		public void SetSpeed(int speed)
		{
			this.speed_ = speed;
		}

		public void SetColor(int color)
		{
			this.color_ = color;
		}

		public void SetLineSpace(int space)
		{
			this.lineSpace_ = space;
		}

		public void SetLocalizeFontEnable(bool enable)
		{
			this.localize_ = enable;
		}

		public void SetText(string text)
		{
			this.text_ = text;
			this.Flush();
		}

		public void Flush()
		{
			this.lines_.Clear();
			foreach (string paragraph in this.text_.Split('\n'))
			{
				string line = string.Empty;
				foreach (char c in paragraph)
				{
					if (line.Length > 0 && this.font_.StringWidth(line + c) > this.width_)
					{
						this.lines_.Add(line);
						line = string.Empty;
					}
					line += c;
				}
				this.lines_.Add(line);
			}
		}

		public int GetHeight()
		{
			return this.lines_.Count * this.font_.size_ + (this.lines_.Count - 1) * this.lineSpace_;
		}

		public void Draw(Graphics g, float x, float y, int firstLine = 0, int lineCount = int.MaxValue)
		{
			int color = g.GetColor();
			g.SetColor(this.color_);
			for (int i = firstLine; i < this.lines_.Count && i - firstLine < lineCount; i++)
			{
				g.DrawString(this.lines_[i], x, y + (i - firstLine) * (this.font_.size_ + this.lineSpace_));
			}
			g.SetColor(color);
		}
	}
}
