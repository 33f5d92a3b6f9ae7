/*
 * Checks what SubForm dialogs and screens draw, using the fixture data that Program.FillCast sets
 * up. Each test builds a form and renders it through the stub Graphics into a StringWriter. Each
 * drawn text becomes one line "x,y #rrggbb text", and the assertions match lines by colour prefix
 * and text. Tests write to the objects that AppData.GetInstance and GameView.GetInstance return
 * (save ints, character levels, news arrays, touches), so the assembly attribute turns off
 * parallel test runs.
 */
using System.IO;
using java.util;
using kairo.unity.ui;
using main;
using game;
using form;
using surface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SubFormTests
{
	/// <summary>
	/// These are the "#rrggbb " prefixes that Graphics.DrawString writes. For example,
	/// SetColor(255, 0, 0) stores (255 &lt;&lt; 16) | 0 | 0 = 0xff0000, which prints as "#ff0000 ".
	/// </summary>
	private const string Black = "#1e1e1e ", Grey = "#808080 ", Red = "#ff0000 ";
	/// <summary>
	/// Formatted with "x6", the same way DrawString formats colours, so the prefix matches whatever
	/// value the constant holds.
	/// </summary>
	private static readonly string Command = "#" + AppData.COLOR_COMMAND_TEXT.ToString("x6") + " ";
	/// <summary>
	/// Tests change game state through this reference, for example save_.ints[15] for money and
	/// characters_[i].level_.
	/// </summary>
	private AppData appData_ = AppData.GetInstance();

	/// <summary>
	/// xUnit creates a new test-class instance per test, so this runs before every test. It clears
	/// the touch areas and press point left by earlier draws, because the pressed-name test finds
	/// its touch area in touches_.
	/// </summary>
	public SubFormTests()
	{
		Program.FillCast();
		GameView.GetInstance().touches_.Clear();
		GameView.GetInstance().pressPoint_ = null;
	}

	/// <summary>
	/// Strips '\r' so WriteLine endings are "\n" on every platform. Assertions end with "\n" so
	/// they match a whole drawn text rather than a prefix. A leading " " matches the text after any
	/// colour.
	/// </summary>
	private static string Draw(SubForm form)
	{
		StringWriter output = new StringWriter();
		form.Draw(new Graphics(output));
		return output.ToString().Replace("\r", string.Empty);
	}

	/// <summary>
	/// Builds a character screen for character index chara; scrollValue_ selects tab 0 to 2. Type
	/// 16 gets a DataPack for character 2 whose opt_ holds 50000, which the contract test expects
	/// to see drawn as "50,000G". Every other type gets the character object itself.
	/// </summary>
	private SubForm CharacterScreen(int type, int tab, int chara = 0)
	{
		Vector ary = new Vector();
		ary.AddElement((type == 16) ? new DataPack { chara_ = this.appData_.characters_[2], opt_ = new[] { 50000 } } : (object)this.appData_.characters_[chara]);
		return new SubForm(type) { list1_ = new[] { chara }, tabs_ = new[] { 0, 1, 2 }, scrollValue_ = tab, ary1_ = ary, itemData_ = this.appData_.itemData_[450], list2_ = new int[7], qlist1_ = new int[0][] };
	}

	/// <summary>
	/// ary1_ holds character 0 for the arena airplane-info type and the first airplane for every
	/// other type. The other lists give two entries, the first one selected.
	/// </summary>
	private SubForm AirplaneScreen(int type, int tab)
	{
		Vector ary = new Vector();
		ary.AddElement((type == MyFormBase.TYPE_ARENA_AIRPLANE_INFO) ? this.appData_.characters_[0] : this.appData_.airplanes_.ElementAt(0));
		Vector initial = new Vector();
		initial.AddElement(0);
		return new SubForm(type) { list1_ = new[] { 0, 1 }, tabs_ = new[] { 0, 1, 2 }, scrollValue_ = tab, ary1_ = ary, ary3_ = initial, selectList_ = new[] { true, false }, qlist1_ = new[] { new int[2], new int[2], new int[2] }, qlist2_ = new[] { new[] { 0, 0 } } };
	}

	[Fact]
	public void MessageDialog_DrawsTextAndDefaultButton()
	{
		// With only a text, the dialog gets a single default button. The message is drawn in black
		// and the button in the command colour.
		SubForm dialog = SubForm.MakeDialog("欢迎");
		Assert.Equal(new[] { "了解" }, dialog.selectButtons_);
		string drawn = Draw(dialog);
		Assert.Contains(Black + "欢迎\n", drawn);
		Assert.Contains(Command + "了解\n", drawn);
	}

	[Fact]
	public void MessageDialog_SplitsButtonsAndKeepsDefaultSelection()
	{
		// Buttons are tab-separated. The third argument, 2, picks the button drawn in the command
		// colour: "丙" is highlighted while "甲" stays black.
		SubForm dialog = SubForm.MakeDialog("选哪个？", "甲\t乙\t丙", 2);
		Assert.Equal(new[] { "甲", "乙", "丙" }, dialog.selectButtons_);
		string drawn = Draw(dialog);
		Assert.Contains(Black + "甲\n", drawn);
		Assert.Contains(Command + "丙\n", drawn);
		SubForm noMenu = SubForm.MakeNoMymenu("退出？");
		// The no-menu variant is expected to be type 14 with two buttons.
		Assert.Equal(14, noMenu.type_);
		Assert.Equal(new[] { "是", "否" }, noMenu.selectButtons_);
	}

	[Fact]
	public void MedalDialogs_ShowMedalCountAndButtons()
	{
		// The 7 is drawn as a black line and the 3 is stored as dialogId_. The first button gets
		// the command colour and the second stays black.
		SubForm dialog = SubForm.MakeMedalDialogYesNo("使用奖牌吗？", 7, 3);
		Assert.Equal(3, dialog.dialogId_);
		string drawn = Draw(dialog);
		Assert.Contains(Black + "7\n", drawn);
		Assert.Contains(Command + "是\n", drawn);
		Assert.Contains(Black + "否\n", drawn);
		Assert.Equal(new[] { "了解" }, SubForm.MakeMedalDialogInfo("奖牌不够", 1).selectButtons_);
	}

	[Fact]
	public void StaminaAndMoneyDialogs_ShowMedalCosts()
	{
		Assert.Contains(Black + "<pic=medal>3枚回复\n", Draw(SubForm.MakeStaminaDialog()));
		// 2500 money is shown as 3 medals, which matches the rounding-up case below.
		Assert.Contains(Black + "3\n", Draw(SubForm.MakeMoneyDialog(2500)));
	}

	/// <summary>
	/// value1_ is money rounded up per 1000: 1 gives 1, 1000 gives 1, 1001 gives 2 (and 2500 gives
	/// 3 above).
	/// </summary>
	[Theory]
	[InlineData(1, 1)]
	[InlineData(1000, 1)]
	[InlineData(1001, 2)]
	public void MoneyDialog_RoundsMoneyUpToMedals(long money, int medals)
	{
		Assert.Equal(medals, SubForm.MakeMoneyDialog(money).value1_);
	}

	[Fact]
	public void InstallDialog_KeepsPackageId()
	{
		SubForm dialog = SubForm.MakeInstallDialog("飞姬图鉴", "com.example.book");
		// The second argument is kept unchanged in object_.
		Assert.Equal("com.example.book", dialog.object_);
		Assert.Contains(Command + "是\n", Draw(dialog));
	}

	[Fact]
	public void WaitForm_KeepsWaitAndDrawsNothing()
	{
		SubForm wait = SubForm.MakeWait(30, 2);
		// MakeWait(30, 2) is expected to give type 12 with wait_ 30 and waitArg_ 2, and its Draw
		// writes no text at all.
		Assert.Equal(new[] { 12, 30, 2 }, new[] { wait.type_, wait.wait_, wait.waitArg_ });
		Assert.Equal(string.Empty, Draw(wait));
	}

	[Fact]
	public void TalkWindow_DrawsSpeakerAndFirstPageOfTalkRecord()
	{
		// The name argument appears inside the expected first page. Only that page is drawn, in
		// #070707, together with the speaker's name; the second page must be absent.
		SubForm talk = SubForm.MakeTalkForm(0, "小勇");
		Assert.Equal(new[] { "你好，小勇。", "今天也出发吧！" }, talk.textAry_);
		string drawn = Draw(talk);
		Assert.Contains(" 艾莉\n", drawn);
		Assert.Contains("#070707 你好，小勇。\n", drawn);
		Assert.DoesNotContain("今天也出发吧", drawn);
	}

	[Fact]
	public void TalkWindow_SpeakerFallsBackAndHighSpeakersTalkAsType2()
	{
		// save_.ints[6] decides the fallback for speaker -1: the tests expect humanCharaIndex_ 1
		// when it is 1 and 0 when it is -1. Both the tab-separated record form and the overloads
		// are checked.
		this.appData_.save_.ints[6] = 1;
		Assert.Equal(1, SubForm.MakeTalkForm("-1\t0\t0\t-1\t嗨", null).humanCharaIndex_);
		Assert.Equal(1, SubForm.MakeTalkForm(-1, "嗨", null).humanCharaIndex_);
		this.appData_.save_.ints[6] = -1;
		Assert.Equal(0, SubForm.MakeTalkForm("-1\t0\t0\t-1\t嗨", null).humanCharaIndex_);
		Assert.Equal(0, SubForm.MakeTalkForm(-1, new[] { "嗨" }, null).humanCharaIndex_);
		// Speaker 1000 is expected to give talkType_ 2. The overload with an explicit second
		// number, 1, is expected to give talkType_ 1 instead.
		Assert.Equal(2, SubForm.MakeTalkForm("1000\t0\t99\t-1\t嗨", null).talkType_);
		Assert.Equal(2, SubForm.MakeTalkForm(1000, "嗨", null).talkType_);
		Assert.Equal(1, SubForm.MakeTalkForm(1000, 1, "嗨", null).talkType_);
	}

	[Fact]
	public void TalkWindow_PagesComeFromTabsOrTheListUpToItsFirstEmptyEntry()
	{
		// A tab in the string form makes a second page, which is not drawn on the first page.
		string drawn = Draw(SubForm.MakeTalkForm(0, "一\t二", null));
		Assert.Contains(" 一\n", drawn);
		Assert.DoesNotContain("二", drawn);
		// With the array form, pages end at the first empty entry: {"一", "二", "", "三"} gives two
		// pages. A lone empty entry still gives one empty page.
		Assert.Equal(new[] { "一", "二" }, SubForm.MakeTalkForm(0, new[] { "一", "二", "", "三" }, null).textAry_);
		Assert.Equal(new[] { "" }, SubForm.MakeTalkForm(0, new[] { "" }, null).textAry_);
	}

	[Fact]
	public void EventChoice_ParsesIdsAndTexts()
	{
		// Each tab-separated entry is "id&text", and "<0>" in a text is replaced by the second
		// argument. The first choice is drawn in the command colour.
		SubForm choice = SubForm.MakeEvent("4&去<0>\t9&回基地", "商店");
		Assert.Equal(new[] { 4, 9 }, choice.eventIds_);
		Assert.Equal(new[] { "去商店", "回基地" }, choice.eventTexts_);
		string drawn = Draw(choice);
		Assert.Contains(Command + "去商店\n", drawn);
		Assert.Contains(Black + "回基地\n", drawn);
	}

	[Fact]
	public void NewsWindow_LaysTextOutInPagesOfSixOrSevenLines()
	{
		// Each text has seven lines. Type 1 fits them on one page while type 0 needs two, so type
		// 0 pages hold six lines.
		this.appData_.newsTexts_ = new[] { "1\n2\n3\n4\n5\n6\n7", "1\n2\n3\n4\n5\n6\n7" };
		this.appData_.newsTypes_ = new[] { 0, 1 };
		this.appData_.newsTitles_ = new[] { "甲报", "乙报" };
		Assert.Equal(1, SubForm.MakeNews(1, null).pagesNum_);
		SubForm news = SubForm.MakeNews(0, null);
		Assert.Equal(2, news.pagesNum_);
		news.page_ = 1;
		string drawn = Draw(news);
		Assert.Contains(" 甲报\n", drawn);
		Assert.Contains(" 2/2\n", drawn);
		Assert.Contains(" 7\n", drawn);
		Assert.DoesNotContain(" 6\n", drawn);
	}

	[Fact]
	public void CharacterScreens_DrawEveryTypeAndTab()
	{
		int[] types = { 15, 44, MyFormBase.TYPE_CHARA_JOB, 16, 17, MyFormBase.TYPE_MERCENARY_EXPIRED, MyFormBase.TYPE_PUPIL_SELECT, MyFormBase.TYPE_PUPIL_DELETE, MyFormBase.TYPE_USE_TOOL_CHARA, MyFormBase.TYPE_ARENA_CHARA_INFO };
		foreach (int type in types)
		{
			for (int tab = 0; tab < 3; tab++)
			{
				// Type 16 shows character 2, set up by CharacterScreen; every other type shows
				// character 0.
				Assert.Contains((type == 16) ? "雷恩" : "艾莉", Draw(this.CharacterScreen(type, tab)));
			}
		}
		Assert.Contains(" 斩击\n", Draw(this.CharacterScreen(15, 0)));
		Assert.Contains(" 皮帽\n", Draw(this.CharacterScreen(15, 1)));
		Assert.Contains(" 未习得\n", Draw(this.CharacterScreen(15, 2)));
	}

	[Fact]
	public void ContractFooter_FeeIsRedWhenMoneyIsShort()
	{
		Assert.Contains(Red + "50,000G\n", Draw(this.CharacterScreen(16, 0)));
		// save_.ints[15] is the money compared with the fee. At exactly 50000 the fee 50,000G
		// turns from red to black, so equal money is enough.
		this.appData_.save_.ints[15] = 50000;
		Assert.Contains(Black + "50,000G\n", Draw(this.CharacterScreen(16, 0)));
	}

	/// <summary>
	/// The footer depends on character and level. Characters 2 and 1 at level 12 get grey messages,
	/// character 0 at level 9 an empty grey line, and at level 10 a black prompt. Only that last
	/// case leaves frame2_ at 1 after one draw of the type 15 screen.
	/// </summary>
	[Theory]
	[InlineData(2, 12, Grey + "佣兵不能转职\n", 0)]
	[InlineData(1, 12, Grey + "有没有可能转行的职业\n", 0)]
	[InlineData(0, 9, Grey + "\n", 0)]
	[InlineData(0, 10, Black + "选择转职\n", 1)]
	public void JobChange_FooterAndBalloonFollowTheNextJobLevel(int chara, int level, string footer, int balloonFrames)
	{
		this.appData_.characters_[chara].level_ = level;
		Assert.Contains(footer, Draw(this.CharacterScreen(MyFormBase.TYPE_CHARA_JOB, 0, chara)));
		SubForm info = this.CharacterScreen(15, 0, chara);
		Draw(info);
		Assert.Equal(balloonFrames, info.frame2_);
	}

	[Fact]
	public void PupilSelectFooter_CallsAPupilWhoIsNotHere()
	{
		// Character 1 gets the "already here" line and character 0 the recall line. With list1_
		// {-1} no tab shows the recall line.
		string drawn = Draw(this.CharacterScreen(MyFormBase.TYPE_PUPIL_SELECT, 0, 1));
		Assert.Contains(" 已在眼前\n", drawn);
		Assert.DoesNotContain("召回", drawn);
		drawn = Draw(this.CharacterScreen(MyFormBase.TYPE_PUPIL_SELECT, 0, 0));
		Assert.Contains(" 召回\n", drawn);
		Assert.DoesNotContain("已在眼前", drawn);
		for (int tab = 0; tab < 3; tab++)
		{
			SubForm noPupil = this.CharacterScreen(MyFormBase.TYPE_PUPIL_SELECT, tab);
			noPupil.list1_ = new[] { -1 };
			Assert.DoesNotContain("召回", Draw(noPupil));
		}
	}

	[Fact]
	public void PupilRating_IsTheAverageStarCount()
	{
		// The expected rating is drawn with two decimals: 2.75 for {0, 1, 3} and 0.00 for all
		// zeros.
		this.appData_.characters_[1].estimation_ = new[] { 0, 1, 3 };
		Assert.Contains(" 2.75\n", Draw(this.CharacterScreen(15, 0, 1)));
		this.appData_.characters_[1].estimation_ = new[] { 0, 0, 0 };
		Assert.Contains(" 0.00\n", Draw(this.CharacterScreen(15, 0, 1)));
	}

	[Fact]
	public void ToolEffect_ShowsStatusChangesAndTheEffect()
	{
		// Puts the form in its effect-showing state through mode_, frame3_, switch1_ and the seven
		// list2_ values. The test then expects a blue "120", a "+20" and the effect line.
		SubForm form = this.CharacterScreen(MyFormBase.TYPE_USE_TOOL_CHARA, 0);
		form.mode_ = 1;
		form.frame3_ = 5;
		form.switch1_ = true;
		form.qlist1_ = new[] { new[] { -1 } };
		form.list2_ = new[] { 100, 40, 200, 150, 180, 90, 60 };
		string drawn = Draw(form);
		Assert.Contains("#0000ff 120\n", drawn);
		Assert.Contains(" +20\n", drawn);
		Assert.Contains(" 气力回复了!!\n", drawn);
	}

	[Fact]
	public void MemberLists_DrawRowsAndTheSelectedMember()
	{
		foreach (int type in new[] { 18, MyFormBase.TYPE_RECRUIT_LIST, MyFormBase.TYPE_PUPIL_SELECT_LIST, MyFormBase.TYPE_PUPIL_DELETE_LIST })
		{
			// Each list type with entries 0 to 2 is expected to show character 2's name and the
			// touch hint.
			string drawn = Draw(new SubForm(type) { list1_ = new[] { 0, 1, 2 }, tabs_ = new[] { 0, 1 } });
			Assert.Contains(" 雷恩\n", drawn);
			Assert.Contains(" 触摸看细节\n", drawn);
		}
		Vector packs = new Vector();
		packs.AddElement(new DataPack { chara_ = this.appData_.characters_[2] });
		// The recruit list reads its rows from DataPack entries in ary1_. On page_ 1 it shows the
		// category and the name in black.
		string recruits = Draw(new SubForm(MyFormBase.TYPE_RECRUIT_LIST) { ary1_ = packs, tabs_ = new[] { 0, 1 }, page_ = 1 });
		Assert.Contains(" 佣兵\n", recruits);
		Assert.Contains(Black + "雷恩\n", recruits);
		// Selecting the -1 entry of a pupil list shows the create-new line.
		Assert.Contains(" 创建一个新弟子\n", Draw(new SubForm(MyFormBase.TYPE_PUPIL_SELECT_LIST) { list1_ = new[] { 1, -1 }, tabs_ = new[] { 0 }, select_ = 1 }));
	}

	[Fact]
	public void AirplaneScreens_DrawEveryTypeAndTab()
	{
		// Adds the first airplane to trunkAirplanes_ before the trunk screens are drawn.
		this.appData_.trunkAirplanes_.AddElement(this.appData_.airplanes_.ElementAt(0));
		int[] types = { 19, 23, 34, MyFormBase.TYPE_SALE_PLANE_SELECT, MyFormBase.TYPE_SALE_PLANE_SELECT2, MyFormBase.TYPE_BUY_PLANE_SELECT, MyFormBase.TYPE_PAINT_PLANE, MyFormBase.TYPE_COMPOSE_PLANE_SELECT, MyFormBase.TYPE_LOST_PLANE, MyFormBase.TYPE_TRUNK_PUSH_SELECT, MyFormBase.TYPE_TRUNK_POP_SELECT, MyFormBase.TYPE_ARENA_AIRPLANE_INFO };
		foreach (int type in types)
		{
			for (int tab = 0; tab < 3; tab++)
			{
				// The missing "\n" makes this a prefix match, so a longer name such as "疾风一号" also
				// passes.
				Assert.Contains(" 疾风", Draw(this.AirplaneScreen(type, tab)));
			}
		}
		Assert.Contains(" 攻击\n", Draw(this.AirplaneScreen(19, 0)));
		Assert.Contains(" 属性耐性\n", Draw(this.AirplaneScreen(19, 1)));
	}

	[Fact]
	public void AirplaneScreens_AddUpPartsWeightAndEffects()
	{
		// Tab 1 sums part weights against the limit, expected as 280kg/300kg. Tab 2 lists the
		// element, its value 10 and the effect text.
		Assert.Contains(" 280kg/300kg\n", Draw(this.AirplaneScreen(19, 1)));
		string drawn = Draw(this.AirplaneScreen(19, 2));
		Assert.Contains(" 火焰\n", drawn);
		Assert.Contains(" 10\n", drawn);
		Assert.Contains(" 攻击+10\n", drawn);
	}

	[Fact]
	public void AirplaneFooters_ShowPricesTrunkAndMissingPlane()
	{
		SubForm buy = this.AirplaneScreen(MyFormBase.TYPE_BUY_PLANE_SELECT, 0);
		Assert.Contains(Red + "50,000G\n", Draw(buy));
		this.appData_.save_.ints[15] = 50000;
		Assert.Contains(Black + "50,000G\n", Draw(buy));
		SubForm sell = this.AirplaneScreen(MyFormBase.TYPE_SALE_PLANE_SELECT, 0);
		// arg1_ 1 is set on the sell screen, which is then expected to show 25,000G and a trunk
		// count of 0/5.
		sell.arg1_ = 1;
		string drawn = Draw(sell);
		Assert.Contains(" 25,000G\n", drawn);
		Assert.Contains(" 0/5姬\n", drawn);
		SubForm empty = this.AirplaneScreen(19, 0);
		// An empty list1_ gives the no-plane message instead of a plane.
		empty.list1_ = new int[0];
		Assert.Contains(" 没有可购买的姬体\n", Draw(empty));
	}

	[Fact]
	public void AirplaneName_IsHighlightedWhilePressed()
	{
		SubForm form = this.AirplaneScreen(19, 0);
		Assert.Contains(Black + "疾风一号\n", Draw(form));
		// Draw registers touch areas in GameView.touches_; kind_ 3 with value_ 0 is the one this
		// test presses. Setting pressPoint_ one pixel inside its corner makes the next draw use
		// COLOR_SELECT_TEXT for the name.
		GameView.Touch name = GameView.GetInstance().touches_.Find(touch => touch.kind_ == 3 && touch.value_ == 0);
		GameView.GetInstance().pressPoint_ = new[] { name.x_ + 1, name.y_ + 1 };
		Assert.Contains("#" + AppData.COLOR_SELECT_TEXT.ToString("x6") + " 疾风一号\n", Draw(form));
	}
}
