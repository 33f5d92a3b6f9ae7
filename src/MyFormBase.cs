/*
 * Base for every form: a large set of public state fields that derived forms fill and read, plus
 * drawing helpers shared between screens. The constructor caches the AppData and GameView
 * singletons. DrawWindow lays out a window centred on x = 120 and returns a rect array, and
 * DrawScroll and DrawCharaList index into that array, so DrawWindow must run first. Buttons and
 * rows register hit areas through GameView.AddTouch while they draw. Some TYPE_ constants double
 * as sprite-set indices or as a SaveData slot, so changing a value has effects beyond form
 * identity.
 */
using System.Globalization;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using data;
using game;
using surface;

namespace form
{
	public class MyFormBase
	{
		/// <summary>
		/// TYPE_TOWN also sizes SaveData.ints and serves as a slot index in it.
		/// TYPE_LVUP_TECHNOLOGY_LIST and TYPE_LOTTERY_SELECT are passed to DrawSeb as sprite
		/// indices, so renumbering these changes what is drawn.
		/// </summary>
		public const int TYPE_TOWN = 25, TYPE_CONTRACT_CONTINUE = 31, TYPE_TARGET_SELECT = 33, TYPE_PUPIL_MANAGER = 39, TYPE_ANALYZE_FINISH = 43, TYPE_LOGIN = 45;
		public const int TYPE_REPAIR_FINISH = 47, TYPE_LVUP_TECHNOLOGY_LIST = 48, TYPE_PUPIL_SELECT_LIST = 49, TYPE_USE_INVENTORY_SELECT = 51, TYPE_INVENTORY_SELECT = 52;
		public const int TYPE_ADD_FLOOR = 53, TYPE_SKILL_SELECT = 54, TYPE_TEAM_INFO = 55, TYPE_FLOOR_BUILD = 56, TYPE_ARENA_CHARA_INFO = 57, TYPE_FIGHTER_STATUS_LIST = 58;
		public const int TYPE_RECRUIT_LIST = 59, TYPE_SALVAGE = 61, TYPE_TRAINING = 62, TYPE_IMPROVE_FINISH = 63, TYPE_CHARA_JOB = 64, TYPE_MERCENARY_EXPIRED = 65;
		public const int TYPE_PUPIL_SELECT = 66, TYPE_PUPIL_DELETE = 67, TYPE_USE_TOOL_CHARA = 68, TYPE_PUPIL_DELETE_LIST = 69, TYPE_LVUP_TECHNOLOGY_CONFIRM = 70;
		public const int TYPE_SALE_PLANE_SELECT = 71, TYPE_SALE_PLANE_SELECT2 = 72, TYPE_BUY_PLANE_SELECT = 73, TYPE_PAINT_PLANE = 74, TYPE_COMPOSE_PLANE_SELECT = 75;
		public const int TYPE_LOTTERY_SELECT = 76, TYPE_LOST_PLANE = 77, TYPE_TRUNK_PUSH_SELECT = 78, TYPE_TRUNK_POP_SELECT = 79, TYPE_NEW_FIELD = 80, TYPE_ARENA_AIRPLANE_INFO = 81;
		public const int TYPE_DIALOG_MEDAL = 82, TYPE_DIALOG_MONEY = 83, TYPE_DIALOG_INSTALL = 84, TYPE_ADVENTURE_RESULT = 85, TYPE_PAWN_SHOP = 100, TYPE_CHOOSE_PARTS_SE = 102;
		public const int TYPE_ADVENTURE_PLAN = 105, TYPE_POWERUP_CHARA_PLAN = 110, TYPE_DECORATION_INFO = 128, TYPE_ACQUIRE_DECORATION = 130, TYPE_BUILD_CONFIRM = 176;
		public const int TYPE_TECHNOLOGY_LVUP = 178, TYPE_AIRPLANE_BOOK = 180, TYPE_BUILD_FINISH = 184, TYPE_PHOTO_BONUS = 185, TYPE_ITEM_TEST = 186, TYPE_DIALOG_STAMINA = 190;
		public const int TYPE_MEDAL_SHOP2 = 195, TYPE_TRIAL_LIST = 200;
		public const int MENUHEIGHT_L = 86;

		public int kind_;
		public int type_, x_, y_, select_, select2_, value1_, wait_, waitArg_, page_, pagesNum_;
		public int talkType_, humanCharaIndex_, nextIndex_, textIdx_;
		public int thState_, mode_, scrollValue_, scrollSelect_, focus_, arg1_, loopCounter_, frame2_, frame3_;
		public bool untilActiveHide_, switch1_;
		public string text_, talkArg_;
		public string[] selectButtons_, textAry_, eventTexts_;
		public object object_;
		public int[] eventIds_, eventAnim_, list1_, list2_, tabs_;
		public int[][] qlist1_, qlist2_;
		public bool[] selectList_;
		public Vector ary1_, ary3_;
		public TextLayout textLay_;
		public ItemData itemData_;
		public Character chara_;
		public AppData apdat_;
		public GameView view_;

		/// <summary>
		/// All forms share the same AppData and GameView instances, so a change made through one
		/// form is seen by every other.
		/// </summary>
		public MyFormBase(int kind)
		{
			this.kind_ = kind;
			this.apdat_ = AppData.GetInstance();
			this.view_ = GameView.GetInstance();
		}

		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>
		/// The argument is formatted with the invariant culture, so numbers get no locale
		/// separators. A null argument is passed through as null.
		/// </summary>
		public static string LT(string text, object arg = null)
		{
			return StringUtil.Replace(text, (arg == null) ? null : System.Convert.ToString(arg, CultureInfo.InvariantCulture));
		}

		public static bool Jp()
		{
			// True only when the current UI culture's two-letter code is "ja".
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
		}

		public static string YEN(long money)
		{
			// Groups thousands with commas regardless of locale: 2500 gives "2,500G".
			return money.ToString("#,0", CultureInfo.InvariantCulture) + "G";
		}

		public static string Format(int value, int digits, char pad = ' ')
		{
			// Pads but never truncates: Format(7, 3, '0') gives "007", while Format(12345, 3)
			// stays "12345".
			return value.ToString(CultureInfo.InvariantCulture).PadLeft(digits, pad);
		}

		public static int GetBoxHeaderY(int top)
		{
			return top - 17;
		}

		public static int GetBoxFooterY(int bottom)
		{
			return bottom + 6;
		}

		public static TextLayout CreateTextLayout(int width, int height, int speed, int color, int lineSpace, string text)
		{
			TextLayout textLay = new TextLayout(true, false);
			textLay.SetSize(width, height);
			textLay.SetSpeed(speed);
			textLay.SetColor(color);
			textLay.SetLineSpace(lineSpace);
			textLay.SetText(text);
			return textLay;
		}

		// rect: 0-3 the window's top, right, bottom, left; 4, 5 its width and height; 6-9 the content box's top, right, bottom, left; 10, 11 its width and height.
		public int[] DrawWindow(Graphics g, int width, int height, string title, int padding, int footerHeight, int headerHeight, int option, int page, int pageCount)
		{
			// Example: width 200, height 150, padding 8, header 0, footer 30, y_ 0 gives left 20,
			// top 8, boxTop 28, boxBottom 128. The rect is then
			// {8,220,158,20,200,150,28,212,128,28,184,100}.
			int left = 120 - width / 2;
			int top = this.y_ + 8;
			int boxTop = top + 20 + headerHeight;
			int boxBottom = top + height - footerHeight;
			int[] rect = new int[] { top, left + width, top + height, left, width, height, boxTop, left + width - padding, boxBottom, left + padding, width - padding * 2, boxBottom - boxTop };
			g.SetColor(AppData.COLOR_LINE);
			g.FillRect(left, top, width, height);
			g.SetColor(245, 245, 245);
			g.FillRect(rect[9], boxTop, rect[10], rect[11]);
			g.SetColor(255, 255, 255);
			if (StringEx.Length(title) > 0)
			{
				g.DrawString(title, 120f, top + 4, 2);
			}
			// The page counter appears only when there is more than one page and option bit 8 is
			// clear. It is right-anchored (4) at the content box's right edge.
			if (pageCount > 1 && (option & 8) == 0)
			{
				g.DrawString((page + 1) + "/" + pageCount, rect[7], top + 4, 4);
			}
			return rect;
		}

		public void DrawScroll(Graphics g, int[] rect, int count, int step, int offset, int limit)
		{
			// Starts at offset and moves by step, stopping at count or at limit (-1 means no
			// limit). Marker i sits (count - i) * 10 px left of rect[7]: with count 3 and rect[7]
			// 212, markers fall at 182, 192 and 202. The marker equal to scrollValue_ gets the
			// selection colour.
			for (int i = offset; i < count && (limit == -1 || i < limit); i += step)
			{
				g.SetColor((i == this.scrollValue_) ? AppData.COLOR_SELECT_BG : AppData.COLOR_RULED_LINE);
				g.FillRect(rect[7] - (count - i) * 10, rect[6] - 6, 8, 4);
			}
		}

		public void DrawHanger(Graphics g, int x, int y, int width, int height, int groundY, float scale, bool scroll)
		{
			// tile is 40 * scale truncated to an integer. When scrolling, shift = loopCounter_ %
			// tile, so the vertical lines slide left as the counter grows and wrap back every
			// tile.
			int tile = (int)(40 * scale);
			int shift = scroll ? this.loopCounter_ % tile : 0;
			g.SetColor(100, 120, 160);
			g.FillRect(x, y, width, height);
			g.SetColor(AppData.COLOR_LINE);
			g.FillRect(x, groundY, width, y + height - groundY);
			for (int tileX = x - shift; tileX < x + width; tileX += tile)
			{
				g.DrawLine(tileX, groundY, tileX, y + height, 1f);
			}
		}

		public int[] DrawCommand(Graphics g, string text, int x, int y, int anchor, bool selected, int padding, bool cursor, int color = -1)
		{
			// Button width is the text width plus padding on both sides. The anchor is turned into
			// a left edge (2 centre, 4 right, anything else left), and the call goes on with
			// anchor 2, so the text is centred in the button.
			int width = g.StringWidth(text) + padding * 2;
			int left = (anchor == 2) ? x - width / 2 : (anchor == 4) ? x - width : x;
			return this.DrawCommand(g, text, left, y, width, 2, selected, cursor, color);
		}

		public int[] DrawCommand(Graphics g, string text, int x, int y, int width, int anchor, bool selected, bool cursor, int color = -1)
		{
			// The current colour must be read before the button fill below replaces it; -1 means
			// "keep whatever colour was active".
			int textColor = (color == -1) ? g.GetColor() : color;
			// The button box starts 3 px above y and is 18 px tall. It is returned so callers can
			// place or hit-test it.
			int[] button = new int[] { x, y - 3, width, 18 };
			g.SetColor(selected ? AppData.COLOR_SELECT_BG : AppData.COLOR_RULED_LINE);
			g.FillRect(button[0], button[1], button[2], button[3]);
			if (cursor)
			{
				this.apdat_.resCom_.DrawSeb(g, x - 6, y + 6, 2);
			}
			g.SetColor(textColor);
			if (text.Length > 0)
			{
				g.DrawString2(text, (anchor == 2) ? x + width / 2 : (anchor == 4) ? x + width : x, y, anchor);
			}
			return button;
		}

		public void DrawCharaList(Graphics g, int[] rect, int tab, int[] list, int rowCount)
		{
			// A null list means rows come from the DataPacks in ary1_. Otherwise entries index
			// characters_, and -1 shows an empty row. Paging snaps to the page holding select_:
			// select_ 7 with rowCount 5 gives first 5, so rows 5 to 9 are shown.
			int count = (list != null) ? list.Length : this.ary1_.Size();
			int first = this.select_ / rowCount * rowCount;
			for (int row = 0; row < rowCount && first + row < count; row++)
			{
				int index = first + row;
				int y = rect[6] + 4 + row * 19;
				Character chara = (list == null) ? ((DataPack)this.ary1_.ElementAt(index)).GetChara() : (list[index] == -1) ? null : this.apdat_.characters_[list[index]];
				g.SetColor(AppData.COLOR_FONT_BLACK);
				if (index == this.select_)
				{
					g.SetColor(AppData.COLOR_SELECT_BG);
					g.FillRect(rect[9], y - 2, rect[10], 18);
					g.SetColor(AppData.COLOR_SELECT_TEXT);
				}
				if (chara == null)
				{
					g.DrawString(LT("(空)"), 120f, y, 2);
				}
				else
				{
					JobData job = chara.GetJob();
					// The job icon comes from sprite set 48 (TYPE_LVUP_TECHNOLOGY_LIST). The right
					// column shows the level on tab 0 and the type name on every other tab.
					this.apdat_.resCom_.DrawSeb(g, rect[9] + 2, y - 1, TYPE_LVUP_TECHNOLOGY_LIST, job.icon_);
					g.DrawString(chara.name_, rect[9] + 20, y);
					g.DrawString(job.name_, rect[9] + 110, y);
					g.DrawString((tab == 0) ? "Lv" + chara.level_ : chara.GetTypeName(), rect[7] - 4, y, 4);
				}
				// Each row registers a touch of kind 3 whose value is the row's list index, so
				// CheckTouch(3, index) tests that row.
				GameView.AddTouch(g, 3, rect[9], y - 2, rect[10], 18, index);
			}
		}

		public void DrawSpecialEffect(Graphics g, int x, int y, Parts parts, int anchor, int slotCount, int mode)
		{
			// Pads the table to slotCount with {-1, int.MaxValue}. That draws sprite frame 0 with
			// no number, because the icon frame is id + 1 and int.MaxValue suppresses the value.
			// Effects beyond slotCount are not drawn.
			int[][] table = new int[slotCount][];
			for (int slot = 0; slot < slotCount; slot++)
			{
				table[slot] = (slot < parts.specialEffects_.Size()) ? (int[])parts.specialEffects_.ElementAt(slot) : new int[] { -1, int.MaxValue };
			}
			this.DrawSpecialEffect(g, x, y, table, anchor, mode);
		}

		public void DrawSpecialEffect(Graphics g, int x, int y, Airplane airplane, int anchor, int mode)
		{
			// Uses the airplane's merged table, in which effects sharing an id are summed across
			// all parts.
			this.DrawSpecialEffect(g, x, y, airplane.GetSpecialEffectRenderTable(), anchor, mode);
		}

		private void DrawSpecialEffect(Graphics g, int x, int y, int[][] table, int anchor, int mode)
		{
			// Mode 1 packs icons 10 px apart and hides their values; any other mode uses 36 px and
			// shows them. Anchor 4 treats x as the right edge of the row.
			int step = (mode == 1) ? 10 : 36;
			if (anchor == 4)
			{
				x -= table.Length * step;
			}
			for (int i = 0; i < table.Length; i++)
			{
				this.apdat_.DrawSpeicalEffectIcon(g, x + i * step, y, table[i][0], (mode == 1) ? int.MaxValue : table[i][1], false);
			}
		}

		public Airplane GetPlane(int index)
		{
			// Only TYPE_TRUNK_POP_SELECT reads the trunk list; every other type reads the owned
			// airplanes. An index outside the list gives null.
			Vector planes = (this.type_ == TYPE_TRUNK_POP_SELECT) ? this.apdat_.trunkAirplanes_ : this.apdat_.airplanes_;
			return (index < 0 || index >= planes.Size()) ? null : (Airplane)planes.ElementAt(index);
		}
	}
}
