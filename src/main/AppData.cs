/*
 * The lazily created singleton holding all game data, queried by every form. It holds the shared
 * colours, two sprite sets (resCom_ for interface sprites, resGame_ for people and planes),
 * lookups for flags, events, friends, money and team names, and drawing helpers. The gauge helpers
 * all funnel into DrawGauge, and the number helpers into a single DrawString call. Its fields are
 * public and are filled in from outside.
 */
using System;
using java.util;
using kairo.unity.ui;
using kairo.unity.graph;
using kairo.unity.util;
using data;
using game;
using form;

namespace main
{
	public class AppData
	{
		public const int FUKIDASHI_JOBCHANGE = 1;
		public static readonly int COLOR_RULED_LINE = Graphics.GetColorOfRGB(210, 210, 210);
		public static readonly int COLOR_LINE = Graphics.GetColorOfRGB(120, 120, 120);
		public static readonly int COLOR_FONT_BLACK = Graphics.GetColorOfRGB(30, 30, 30);
		public static readonly int COLOR_SELECT_BG = Graphics.GetColorOfRGB(40, 90, 200);
		public static readonly int COLOR_SELECT_TEXT = Graphics.GetColorOfRGB(255, 255, 255);
		public static readonly int COLOR_COMMAND_TEXT = Graphics.GetColorOfRGB(255, 230, 0);
		/// <summary>
		/// Frame-set indices within resCom_ for icons, parts, effects and speech balloons.
		/// </summary>
		private const int SEB_ICON = 16, SEB_PARTS = 17, SEB_EFFECT = 18, SEB_FUKIDASHI = 20;

		private static AppData instance_;
		public static string[] talks_;

		public SaveData save_ = new SaveData();
		public SebResource resCom_ = new SebResource();
		public SebResource resGame_ = new SebResource();
		public long flags_;
		public int[] events_;
		public int[] friendTeamIds_;
		public string[] teamNames_;
		public int trunkMax_;
		public ItemData[] itemData_;
		public JobData[] jobData_;
		public SkillData[] skillData_;
		public SpecialEffectData[] specialEffectData_;
		public Character[] characters_;
		public Vector airplanes_;
		public Vector trunkAirplanes_;
		public string[] newsTexts_;
		public int[] newsTypes_;
		public string[] newsTitles_;

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		public string Replace(string text, string arg)
		{
			return StringUtil.Replace(text, arg);
		}

		public bool Check(long flag)
		{
			return (this.flags_ & flag) != 0;
		}

		public bool CheckAlreadyEvent(int eventId)
		{
			return Array.IndexOf(this.events_, eventId) >= 0;
		}

		public bool CheckFriend(int teamId)
		{
			return Array.IndexOf(this.friendTeamIds_, teamId) >= 0;
		}

		/// <summary>
		/// Save slot 15 holds the money: 30000 passes a check for 2500.
		/// </summary>
		public bool CheckMoney(long money)
		{
			return this.save_.ints[15] >= money;
		}

		public string GetTeamName(object team)
		{
			// A null team gives index 0. Any other value must be a boxed int, which
			// Character.GetBelongTeamName supplies.
			return this.teamNames_[(team == null) ? 0 : (int)team];
		}

		public int GetTrunkMax()
		{
			return this.trunkMax_;
		}

		public string GetWeight(int weight)
		{
			return weight + "kg";
		}

		public int[] GetEvenlyDivisionArea(int left, int right, int gap, int index, int count)
		{
			// Splits a span into count equal cells separated by gaps and returns {start, end,
			// centre}. Example: 0 to 240, gap 10, count 3 gives width 73, and cell 1 is {83, 156,
			// 119}. The remainder of the division is left at the right end, and count must be
			// positive.
			int width = (right - left - gap * (count - 1)) / count;
			int start = left + index * (width + gap);
			return new int[] { start, start + width, start + width / 2 };
		}

		public int GetBodyFrame(int motion, int frame)
		{
			// Advances one sprite frame every 4 ticks and wraps at the motion's frame count: tick
			// 10 with 2 frames gives 10/4 % 2 = 0.
			return frame / 4 % this.resGame_.seb[motion].GetMaxFrame();
		}

		public static int ClampMin(int value, int min)
		{
			return Math.Max(value, min);
		}

		public static void FillGradientRect(Graphics g, int x, int y, int width, int height, int r1, int g1, int b1, int r2, int g2, int b2, int direction)
		{
			// Direction 0 draws one-pixel rows, any other value draws columns. The colour steps
			// linearly and the last step stops short of the end colour: 4 steps from 0 to 100 give
			// 0, 25, 50, 75.
			int steps = (direction == 0) ? height : width;
			for (int i = 0; i < steps; i++)
			{
				g.SetColor(r1 + (r2 - r1) * i / steps, g1 + (g2 - g1) * i / steps, b1 + (b2 - b1) * i / steps);
				if (direction == 0)
				{
					g.FillRect(x, y + i, width, 1f);
				}
				else
				{
					g.FillRect(x + i, y, 1f, height);
				}
			}
		}

		public void DrawNumImage(Graphics g, int imageId, long value, float x, float y, int digits, int anchor)
		{
			// Zero-pads to digits width and truncates the value to int. Every overload ends in one
			// DrawString call.
			this.DrawNumImage(g, imageId, MyFormBase.Format((int)value, digits, '0'), x, y, 0f, anchor);
		}

		public void DrawNumImage(Graphics g, int imageId, string prefix, long value, string suffix, float x, float y, float spacing, int anchor)
		{
			this.DrawNumImage(g, imageId, prefix + value + suffix, x, y, spacing, anchor);
		}

		public void DrawNumImage(Graphics g, int imageId, string text, float x, float y, float spacing, int anchor)
		{
			g.DrawString(text, x, y, anchor);
		}

		public void DrawHuman(Graphics g, int x, int y, int motion, int frame, Character chara, int offsetX, int offsetY, int direction)
		{
			// The sprite is drawn centre-anchored (2) at the offset position.
			this.resGame_.DrawSebAnchor(g, x + offsetX, y + offsetY, motion, frame, 2);
		}

		public void DrawResident(Graphics g, int x, int y, int motion, int frame, Character chara)
		{
			this.DrawHuman(g, x, y, motion, frame, chara, 0, 0, -1);
		}

		public void DrawAirplane(Graphics g, int x, int y, int motion, int anchor, Airplane plane, int frame, object effect, int layer, int scale, bool shadow, int angle, bool flip)
		{
			this.resGame_.DrawSebAnchor(g, x, y, plane.GetShapePattern(0), frame, anchor);
		}

		public void DrawGauge(Graphics g, int x, int y, int width, int value, int max, int style, int alpha)
		{
			// Style 1 draws a 3 px bar and any other style 5 px. The value is clamped to 0..max,
			// and width*value is computed in long so large widths cannot overflow. The divisor is
			// floored at 1 so a max of 0 gives an empty bar: width 100, value 80, max 100 fills 80
			// px. A negative max makes Math.Clamp throw.
			int height = (style == 1) ? 3 : 5;
			g.SetColor(AppData.COLOR_LINE);
			g.FillRect(x, y, width, height);
			g.SetColor(0, 200, 0, alpha);
			g.FillRect(x, y, (long)width * Math.Clamp(value, 0, max) / Math.Max(1, max), height);
		}

		public void DrawEnergyGauge(Graphics g, int x, int y, int width, int value, int max, int style, int alpha)
		{
			this.DrawGauge(g, x, y, width, value, max, style, alpha);
		}

		public void DrawExpGauge(Graphics g, int x, int y, int width, long exp, long nextExp, long baseExp)
		{
			// A nextExp of -1 draws the bar full (1 of 1). Otherwise progress is measured from
			// baseExp: exp 120, next 300, base 0 fills 120/300 of the width.
			this.DrawGauge(g, x, y, width, (nextExp == -1) ? 1 : (int)(exp - baseExp), (nextExp == -1) ? 1 : (int)(nextExp - baseExp), 0, 255);
		}

		public void DrawDurabilityGauge(Graphics g, int x, int y, int width, Airplane plane, bool showValue)
		{
			// Measured against speck 1, the airplane's maximum durability.
			this.DrawGauge(g, x, y, width, plane.durability_, plane.GetSpeck(1), 0, 255);
			if (showValue)
			{
				g.SetColor(COLOR_FONT_BLACK);
				g.DrawString(plane.durability_ + "/" + plane.GetSpeck(1), x + width, y, 4);
			}
		}

		public void DrawStatusGauge(Graphics g, int x, int y, int width, Airplane plane, int speckId)
		{
			// Every status shares the fixed scale of 999.
			this.DrawGauge(g, x, y, width, plane.GetSpeck(speckId), 999, 1, 255);
		}

		public void DrawFukidashi(Graphics g, float x, float y, int type, int frame)
		{
			// The balloon rises one pixel per frame for the first 4 frames, then stays put.
			this.resCom_.DrawSebAnchor(g, x, y - Math.Min(frame, 4), SEB_FUKIDASHI, type, 2);
		}

		public void DrawIcon(Graphics g, int x, int y, SkillData skill, int level, bool frame)
		{
			// Skill icons come from sprite set 76 (TYPE_LOTTERY_SELECT); a null skill uses frame
			// 0. The level number is drawn only when it is positive.
			this.resCom_.DrawSeb(g, x, y, MyFormBase.TYPE_LOTTERY_SELECT, (skill == null) ? 0 : skill.icon_);
			if (level > 0)
			{
				g.DrawString(level, x + 14, y + 6, 4);
			}
		}

		public void DrawIcon(Graphics g, int x, int y, Item item, bool frame, bool enable)
		{
			this.DrawIcon(g, x, y, item.data_, frame);
		}

		public void DrawIcon(Graphics g, int x, int y, ItemData item, bool frame)
		{
			this.resCom_.DrawSeb(g, x, y, SEB_ICON, item.icon_);
		}

		public void DrawIcon(Graphics g, int x, int y, Parts parts, bool frame, bool enable, bool showType, bool showLevel, Airplane plane)
		{
			this.resCom_.DrawSeb(g, x, y, SEB_PARTS, (parts == null) ? 0 : parts.icon_);
		}

		public void DrawIconMagazine(Graphics g, int x, int y, Parts parts, bool frame, bool enable, bool showType, Airplane plane)
		{
			this.DrawIcon(g, x, y, parts, frame, enable, showType, true, plane);
			g.DrawString(parts.GetUseMax(), x + 16, y + 8, 4);
		}

		public void DrawSkillLevel(Graphics g, int x, float y, SkillData skill, long level, int anchor)
		{
			g.DrawString("Lv" + level, x, y, anchor);
		}

		public void DrawArmsShotNum(Graphics g, int x, int y, int shotNum)
		{
			g.DrawString("x" + shotNum, x, y + 8, 4);
		}

		public void DrawBulletMeter(Graphics g, int x, int y, int use, int max, int height)
		{
			// One 2 px bar per round at a 3 px pitch; the first `use` bars get the highlight
			// colour.
			for (int i = 0; i < max; i++)
			{
				g.SetColor((i < use) ? COLOR_SELECT_BG : COLOR_RULED_LINE);
				g.FillRect(x + i * 3, y, 2, height * 4);
			}
		}

		public void DrawPayload(Graphics g, string label, int x, int y, int right, int weightParts, int weightArms, int weightMax, Parts selected, Parts compare, bool showValue, int style, bool small)
		{
			int left = x;
			if (label != null)
			{
				g.SetColor(80, 100, 200);
				g.DrawString(label, x, y);
				left += g.StringWidth(label) + 4;
			}
			// The gauge starts right after the label and shows parts plus arms weight. The text
			// turns red once the total exceeds the maximum.
			int weight = weightParts + weightArms;
			this.DrawGauge(g, left, y + 4, right - left, weight, weightMax, style, 255);
			if (showValue)
			{
				g.SetColor((weight > weightMax) ? Graphics.GetColorOfRGB(255, 0, 0) : COLOR_FONT_BLACK);
				g.DrawString(this.GetWeight(weight) + "/" + this.GetWeight(weightMax), right, y, 4);
			}
		}

		public void DrawSpeicalEffectIcon(Graphics g, int x, int y, int effectId, int value, bool small)
		{
			// The frame is id + 1, so the empty-slot id -1 maps to frame 0. A value of
			// int.MaxValue suppresses the number.
			this.resCom_.DrawSeb(g, x, y, SEB_EFFECT, effectId + 1);
			if (value != int.MaxValue)
			{
				g.SetColor(COLOR_FONT_BLACK);
				g.DrawString(value, x + 32, y, 4);
			}
		}
	}
}
