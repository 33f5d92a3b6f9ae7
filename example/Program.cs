/*
 * Fills the AppData singleton with a small fixed cast, then draws a series of SubForm screens as
 * text. Each screen goes through Show, which prints a heading and calls Draw on one Graphics that
 * writes to Console.Out. FillCast has to run first, because every form reads characters, jobs,
 * items and airplanes from AppData when it draws. The character, member and airplane screens are
 * built directly, with their list and tab arrays pointing into characters_ and airplanes_.
 */
using System;
using java.util;
using kairo.unity.ui;
using main;
using data;
using game;
using form;

public static class Program
{
	public static void Main()
	{
		// The forms read their data from AppData while drawing, so the cast must be in place
		// before the first Draw.
		FillCast();
		Graphics g = new Graphics(Console.Out);
		Show(g, "Message dialog", SubForm.MakeDialog("欢迎来到飞姬基地。"));
		Show(g, "Medal dialog", SubForm.MakeMedalDialogYesNo("使用奖牌吗？", 5));
		Show(g, "Stamina dialog", SubForm.MakeStaminaDialog());
		Show(g, "Money dialog", SubForm.MakeMoneyDialog(2500));
		Show(g, "Install dialog", SubForm.MakeInstallDialog("飞姬图鉴", "com.example.book"));
		Show(g, "Wait form", SubForm.MakeWait(30));
		Show(g, "Talk window", SubForm.MakeTalkForm(0, "艾莉"));
		Show(g, "Event choice", SubForm.MakeEvent("1&去商店\t2&回基地", null));
		Show(g, "News window", SubForm.MakeNews(0, null));
		// Each pass builds a fresh form whose scrollValue_ is the tab index, and
		// MyFormBase.DrawScroll highlights the marker whose index equals scrollValue_.
		for (int tab = 0; tab < 3; tab++)
		{
			Show(g, "Character screen, tab " + tab, new SubForm(15) { list1_ = new int[] { 0, 1, 2 }, tabs_ = new int[] { 0, 1, 2 }, scrollValue_ = tab });
		}
		Show(g, "Member list", new SubForm(18) { list1_ = new int[] { 0, 1, 2 }, tabs_ = new int[] { 0, 1, 2 } });
		for (int tab = 0; tab < 3; tab++)
		{
			Show(g, "Airplane screen, tab " + tab, new SubForm(19) { list1_ = new int[] { 0, 1 }, tabs_ = new int[] { 0, 1, 2 }, scrollValue_ = tab, qlist1_ = new int[][] { new int[2], new int[2], new int[2] } });
		}
	}

	/// <summary>
	/// Prints the heading before drawing, so each screen's output follows its own heading.
	/// </summary>
	private static void Show(Graphics g, string heading, SubForm form)
	{
		Console.WriteLine("== " + heading);
		form.Draw(g);
	}

	public static void FillCast()
	{
		AppData appData = AppData.GetInstance();
		// Slot 15 is what AppData.CheckMoney compares against, so 30000 passes the 2500 check.
		// TYPE_TOWN is 25, the last index of SaveData.ints, which has TYPE_TOWN + 1 entries.
		appData.save_.ints[6] = 0;
		appData.save_.ints[15] = 30000;
		appData.save_.ints[MyFormBase.TYPE_TOWN] = 1;
		// AppData.Check tests bits, and only bit 10 (1024) is set here.
		appData.flags_ = 1024;
		appData.events_ = new int[] { 582 };
		// CheckFriend(1) is true. GetTeamName(null) falls back to index 0, the first of the two
		// names.
		appData.friendTeamIds_ = new int[] { 1 };
		appData.teamNames_ = new string[] { "蓝天队", "红翼队" };
		appData.trunkMax_ = 5;
		// A character's job_ indexes this array. The first job has nextLevel_ 10, so a
		// non-mercenary at level 12 passes CheckJobChange. The second keeps the default -1 and
		// never does.
		appData.jobData_ = new JobData[]
		{
			new JobData { icon_ = 0, name_ = "剑士", nextLevel_ = 10, skillTable_ = new int[][] { new int[] { 0, 1 }, new int[] { 2 } } },
			new JobData { icon_ = 1, name_ = "枪手", skillTable_ = new int[][] { new int[] { 1, 2 } } }
		};
		appData.skillData_ = new SkillData[]
		{
			new SkillData { id_ = 0, icon_ = 0, name_ = "斩击" },
			new SkillData { id_ = 1, icon_ = 1, name_ = "连射", type_ = 1 },
			new SkillData { id_ = 2, icon_ = 2, name_ = "守护" }
		};
		// Sized 451 so that index 450 is valid. Every slot not set below stays null.
		appData.itemData_ = new ItemData[451];
		appData.itemData_[0] = new ItemData { name_ = "皮帽" };
		appData.itemData_[1] = new ItemData { name_ = "布衣", icon_ = 1 };
		appData.itemData_[450] = new ItemData { name_ = "体力药", icon_ = 2, medalCost_ = 3 };
		// Check(2) is true for both entries. Check(4) is true only for the second, whose flags are
		// 6.
		appData.specialEffectData_ = new SpecialEffectData[]
		{
			new SpecialEffectData { name_ = "火焰", explain_ = "攻击+<0>", flags_ = 2 },
			new SpecialEffectData { name_ = "坚固", explain_ = "防御+<0>", flags_ = 6 }
		};
		// MakePlane sets purchasePrice_ to half the model price, so these give 25000 and 40000.
		AirplaneData swift = new AirplaneData { name_ = "疾风", colorPattern_ = 1, price_ = 50000 };
		AirplaneData hawk = new AirplaneData { name_ = "苍鹰", type_ = 1, shape_ = 1, price_ = 80000 };
		appData.airplanes_ = new Vector();
		appData.airplanes_.AddElement(MakePlane("疾风一号", swift, 3, MakeParts("轻装甲", 0, 40, 0, 1, 5), MakeParts("机关枪", 1, 10, 20, 0, 3)));
		appData.airplanes_.AddElement(MakePlane("苍鹰二号", hawk, 5, MakeParts("重装甲", 0, 60, 0, 1, 8), MakeParts("火箭", 1, 25, 4, 1, 4)));
		appData.trunkAirplanes_ = new Vector();
		// list1_ arrays in Main hold indices into this 35-slot array. Only slots 0, 1, 2, 12 and
		// 34 are filled; the rest stay null.
		appData.characters_ = new Character[35];
		appData.characters_[0] = MakeCharacter(0, "艾莉", 3, 0, 12, (Airplane)appData.airplanes_.ElementAt(0));
		appData.characters_[1] = MakeCharacter(1, "小勇", 4, 1, 5, (Airplane)appData.airplanes_.ElementAt(1));
		appData.characters_[2] = MakeCharacter(2, "雷恩", 2, 1, 8, (Airplane)appData.airplanes_.ElementAt(1));
		appData.characters_[12] = MakeCharacter(12, "店主", 0, 1, 1, null);
		appData.characters_[34] = MakeCharacter(34, "仓库管理员", 0, 1, 1, null);
		AppData.talks_ = new string[] { "0\t0\t0\t-1\t你好，<0>。\t今天也出发吧！" };
		appData.newsTitles_ = new string[] { "基地新闻" };
		appData.newsTypes_ = new int[] { 0 };
		appData.newsTexts_ = new string[] { "新的飞姬已经到达基地。\n商店今天开始出售火箭。\n竞技场的报名将在下周开始，请各队做好准备。" };
	}

	private static Character MakeCharacter(int id, string name, int type, int job, int level, Airplane plane)
	{
		// Every character gets the same stats. equips_ holds the first two items, with slots 2 and
		// 3 left empty. estimation_ {1,2,1} gives GetEstimateRating (1+4+3)*100/4 = 200.
		return new Character
		{
			id_ = id, name_ = name, type_ = type, job_ = job, level_ = level, energy_ = 30, energyMax_ = 50, sortieRemain_ = 3,
			status_ = new int[] { 120, 40, 200, 150, 180, 90, 60 }, estimation_ = new int[] { 1, 2, 1 },
			equipSkill_ = new int[] { 0, -1, 2 }, skillLevel_ = new long[] { 3, 0, 1 }, skillLevelMax_ = new long[] { 5, 5, 1 },
			equips_ = new Item[] { new Item { data_ = AppData.GetInstance().itemData_[0] }, new Item { data_ = AppData.GetInstance().itemData_[1] }, null, null },
			plane_ = plane
		};
	}

	private static Parts MakeParts(string name, int icon, int weight, int useMax, int bonusType, int effectValue)
	{
		// specks_ index 0 is the weight that Airplane's weight sums read. The single effect entry
		// is {icon, effectValue}, so the effect id equals the icon.
		Parts parts = new Parts { name_ = name, icon_ = icon, bonusType_ = bonusType, useMax_ = useMax, effectSlot_ = 2, specks_ = new int[] { weight, 0, 0, 0, 0, 0, 0, 0, 0, 0, 30, 0, 12, 2 } };
		parts.specialEffects_.AddElement(new int[] { icon, effectValue });
		return parts;
	}

	private static Airplane MakePlane(string name, AirplaneData data, int level, Parts body, Parts arms)
	{
		// The body row holds the same part twice, so GetWeightParts counts it twice (40 + 40 = 80
		// for the first plane). The special-effect table merges the two copies, giving
		// {0,10},{1,3}. specks_[1] = 100 is the maximum that the durability gauge measures 80
		// against.
		return new Airplane
		{
			name_ = name, data_ = data, level_ = level, exp_ = 120, nextExp_ = 300, durability_ = 80, repairCost_ = 400, purchasePrice_ = data.price_ / 2,
			specks_ = new int[] { 0, 100, 120, 90, 140, 110, 130, 95, 300, 0, 3, 0, 0, 0, 120, 100, 80, 100 },
			parts_ = new Parts[][] { new Parts[] { body, null, body }, new Parts[] { arms, null, null } }
		};
	}
}
