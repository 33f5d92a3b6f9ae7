/*
 * Builds and configures pop-up sub-windows for plain and medal dialogs, talk windows, event lists,
 * news pages and waits. Each static factory creates an instance, sets a numeric type_ that selects
 * the window kind, and fills fields held by MyFormBase, such as the text, the buttons, value1_ and
 * object_. The talk factories turn tab-separated text into pages and create a TextLayout that
 * shows the first page. Where a character index is -1, the talk factories replace it with
 * appData.save_.ints[6]; only the string[] factory and InitTalkWindow then also fall back to 0.
 */
using System;
using System.Collections.Generic;
using java.util;
using java.lang;

/// <summary>
/// サブフォームクラス
/// </summary>
namespace form {
	public partial class SubForm : MyFormBase, JRunnable {

		public int  cactNo_	= -1;		//キャラCG表示番号
		private bool enableInventory_	= true;
		private int SHOW_MEDALSHOP_H = 7;
		/// <summary>
		/// Defaults to -1; the medal factories copy their optional dialogId argument here.
		/// </summary>
		public int dialogId_ = -1;
		private int arenaRequestFriendId_ = -1;
		private Dictionary<int, game.DataPack> lotSampleList_ = new Dictionary<int, game.DataPack>();

		/// <summary>
		/// The three constructors all pass 6 to the base and set untilActiveHide_; a type or
		/// position they are not given keeps the base value.
		/// </summary>
		public SubForm() : base(6)
		{
			untilActiveHide_ = true;
		}
		public SubForm(int type) : base(6)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
		}
		public SubForm(int type, int x, int y) : base(6)
		{
			type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			untilActiveHide_ = true;
		}

		public override String ToString()
		{
			return "SubForm:"+type_;
		}

		/// <summary>
		/// Resets the position and selection, then splits the button string on tabs. For example,
		/// "A\tB" gives two buttons. An empty or zero-length string falls back to a single LT("了解")
		/// button.
		/// </summary>
		public void InitDialog(string text, string buttons) {
			x_ = 0;
			y_ = 0;
			select_ = 0;
			text_ = text;
			if(StringEx.Length(buttons) == 0){
				buttons = LT("了解");
			}
			selectButtons_ =  kairo.unity.util.StringUtil.Split(buttons, "\t");
		}
		/// <summary>
		/// Uses type 1 when no type is given.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons)
		{
			return MakeDialog(1, text, buttons);
		}
		public static SubForm MakeDialog(int type, string text, string buttons)
		{
			SubForm sf = new SubForm();
			sf.type_ = type;
			sf.InitDialog(text, buttons);
			return sf;
		}
		public static SubForm MakeDialog(string text)
		{
			SubForm sf	= MakeDialog(text, "");
			return sf;
		}
		/// <summary>
		/// defaultSelect is stored as the initial index into selectButtons_ without a range check.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
		{
			SubForm sf = MakeDialog(text, buttons);
			sf.select_ =defaultSelect;
			return sf;
		}
		/// <summary>
		/// value1_ carries the medal amount, and select_ starts at 0 from the constructor, so the
		/// first button ("是") is preselected.
		/// </summary>
		public static SubForm MakeMedalDialogYesNo(string text, int medal, int dialogId = -1) {
			return new SubForm(TYPE_DIALOG_MEDAL)
			{
				dialogId_ = dialogId,
				value1_ = medal,
				text_ = text,
				selectButtons_ = new String[] { LT("是"), LT("否") }
			};
		}
		public static SubForm MakeMedalDialogInfo(string text, int medal, int dialogId = -1) {
			return new SubForm(TYPE_DIALOG_MEDAL)
			{
				dialogId_ = dialogId,
				value1_ = medal,
				text_ = text,
				selectButtons_ = new String[] { LT("了解") }
			};
		}
		/// <summary>
		/// The second button's label is formatted from itemData_[450].GetMedalCost(), read when the
		/// dialog is built.
		/// </summary>
		public static SubForm MakeStaminaDialog() {
			main.AppData appData = main.AppData.GetInstance();
			return new SubForm(TYPE_DIALOG_STAMINA)
			{
				text_ = LT("耐力是不够"),
				selectButtons_ = new String[] { LT("了解"), LT("<pic=medal><0>枚回复", appData.itemData_[450].GetMedalCost()) }
			};
		} 
		public static SubForm MakeMoneyDialog(long money) {
			main.AppData appData = main.AppData.GetInstance();
			// Rounds up to whole thousands before casting to int. For example, 2500 becomes
			// (2500+999)/1000 = 3, 3000 stays 3, and 1 becomes 1.
			int moneyMedal = (int)((money + 1000 - 1) / 1000);
			return new SubForm(TYPE_DIALOG_MONEY)
			{
				text_ = LT("钱不够"),
				value1_ = moneyMedal,
				selectButtons_ = new String[] { LT("了解"), LT("", moneyMedal) }
			};
		}
		/// <summary>
		/// The package id is kept in object_ and appliName is passed into the LT text.
		/// </summary>
		public static SubForm MakeInstallDialog(string appliName, string packageid) {
			main.AppData appData = main.AppData.GetInstance();
			return new SubForm(TYPE_DIALOG_INSTALL)
			{
				text_ = LT("",appliName),
				object_ = packageid,
				selectButtons_ = new String[] { LT("是"), LT("否") }
			};
		}
		public static SubForm MakeNoMymenu(string text)
		{
			SubForm sf	= MakeDialog(text, LT( "是\t否"));
			// Overwrites the type 1 that MakeDialog assigned.
			sf.type_	= 14;
			return sf;
		}
		/// <summary>
		/// Type 12 holds wait_ and, in the second overload, waitArg_.
		/// </summary>
		public static SubForm MakeWait(int wait)
		{
			return new SubForm(12)
			{
				wait_ = wait
			};
		}
		public static SubForm MakeWait(int wait, int waitArg)
		{
			return new SubForm(12)
			{
				wait_ = wait,
				waitArg_ = waitArg
			};
		}
		/// <summary>
		/// msgId indexes the static AppData.talks_ table, and the entry goes through the string
		/// overload, which expects the tabbed header format.
		/// </summary>
		public static SubForm MakeTalkForm(int msgId, string arg) {
			return MakeTalkForm(main.AppData.talks_[msgId], arg);
		}
		public static SubForm MakeTalkForm(string text,string arg)
		{
			SubForm sf = new SubForm();
			sf.InitTalkWindow(text, arg);
			sf.x_				= 0;
			sf.y_				= 0;
			sf.select_			= 0;
			sf.type_			= 0;
			return sf;
		}
		/// <summary>
		/// After Replace, the text is split on tabs. Field 0 is the character index, field 2 the
		/// talk type, field 3 nextIndex_, and fields 4 onward are the pages. For example,
		/// "3\t5\t0\t-1\tHi\tBye" gives index 3, talkType_ 0, nextIndex_ -1 and pages ["Hi","Bye"].
		/// At least five fields are needed, because textAry_[0] is read at the end.
		/// </summary>
		public void InitTalkWindow(string text, string arg) {
			main.AppData appData = main.AppData.GetInstance();
			text = appData.Replace(text, arg);
			string[] talkPrams	=kairo.unity.util.StringUtil.Split(text, "\t");
			int index = JInteger.ParseInt(talkPrams[0]);
			if(index == -1){
				int vars = JInteger.ParseInt(talkPrams[1]);
			}
			// A -1 index takes the saved value, and if that is also -1 it becomes 0.
			if(index == -1){
				index = (int)appData.save_.ints[6];
			}
			if(index == -1){
				index = 0;
			}
			talkArg_ = arg;
			humanCharaIndex_ = index;
			talkType_			= (JInteger.ParseInt(talkPrams[2]));
			nextIndex_			= (JInteger.ParseInt(talkPrams[3]));
			// Types 99 and 0 become 2 when the character index is 1000 or more. For example, index
			// 1005 with type 0 gives talkType_ 2.
			if(talkType_ == 99 || talkType_ == 0)
			{
				if(index >= 1000){
					talkType_ = 2;
				}
			}
			textAry_			= new String[talkPrams.Length-4];
			JSystem.Arraycopy(talkPrams, 4, textAry_, 0, talkPrams.Length-4);
			textIdx_			= 0;
			// The layout holds only the page at textIdx_, which starts at 0.
			textLay_			= new kairo.unity.ui.TextLayout(true, false);
			textLay_.SetSize(174,60);
			textLay_.SetSpeed(3000);
			textLay_.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(7, 7, 7));
			textLay_.SetLineSpace(4);
			textLay_.SetText(textAry_[textIdx_]);
		}
		public static SubForm MakeTalkForm(int characterIndex, string text, string arg) {
			return MakeTalkForm(characterIndex, 0, text, arg);
		}
		/// <summary>
		/// Here the whole text is pages, with no header fields. An index of -1 is resolved only
		/// from the saved value, with no fallback to 0.
		/// </summary>
		public static SubForm MakeTalkForm(int characterIndex, int talkType, string text, string arg) {
			main.AppData appData = main.AppData.GetInstance();
			if(characterIndex == -1){
				characterIndex = (int)appData.save_.ints[6];
			}
			text = appData.Replace(text, arg);
			SubForm sf = new SubForm();
			sf.talkType_ = talkType;
			sf.talkArg_ = arg;
			sf.type_			= 0;
			sf.x_				= 0;
			sf.y_				= 0;
			sf.select_			= 0;
			sf.humanCharaIndex_	= characterIndex; //キャラ番号 (0:女の子　1:男の子)
			sf.nextIndex_ = -1;
			if(sf.talkType_ == 99 || sf.talkType_ == 0)
			{
				if(characterIndex >= 1000){
					sf.talkType_ = 2;
				}
			}
			// Each tab-separated segment becomes one page.
			sf.textAry_			= kairo.unity.util.StringUtil.Split(text, "\t");
			sf.textIdx_			= 0;
			sf.textLay_ = new kairo.unity.ui.TextLayout(true, false);
			sf.textLay_.SetSize(172, 60);
			sf.textLay_.SetSpeed(3000);
			sf.textLay_.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(7, 7, 7));
			sf.textLay_.SetLineSpace(4);
			sf.textLay_.SetText(sf.textAry_[sf.textIdx_]);
			return sf;
		}

		public static SubForm MakeTalkForm(int charaIndex, string[] textList, string arg) {
			return MakeTalkForm(charaIndex, 0, textList, arg);
		}

		/// <summary>
		/// Copies the entries up to the first empty string, which is where copying stops. For
		/// example, ["A","","B"] yields ["A"]. The kept entries are also rewritten with Replace in
		/// the caller's array.
		/// </summary>
		public static SubForm MakeTalkForm(int charaIndex, int talkType, string[] textList, string arg) {
			main.AppData appData = main.AppData.GetInstance();
			Vector tmp = new Vector();
			for (int i = 0; i < textList.Length; i++) {
				if (StringEx.Length(textList[i]) == 0) {
					break;
				}
				textList[i] = appData.Replace(textList[i], arg);
				tmp.AddElement(textList[i]);
			}
			// Guarantees at least one page, so textAry_[0] below exists.
			if (tmp.Size() == 0) {
				tmp.AddElement("");
			}
			if(charaIndex == -1){
				charaIndex = (int)appData.save_.ints[6];
			}
			if(charaIndex == -1){
				charaIndex = 0;
			}
			SubForm sf = new SubForm();
			sf.talkType_ = talkType;
			sf.talkArg_ = arg;
			sf.type_ = 0;
			sf.x_ = 0;
			sf.y_ = 0;
			sf.select_ = 0;
			sf.humanCharaIndex_ = charaIndex;//キャラ番号 (0:女の子　1:男の子)
			sf.nextIndex_ = -1;
			if(sf.talkType_ == 99 || sf.talkType_ == 0)
			{
				if(charaIndex >= 1000){
					sf.talkType_ = 2;
				}
			}
			sf.textAry_ = new String[tmp.Size()];
			for (int tmpLoop = 0; tmpLoop < tmp.Size(); tmpLoop++) {
				sf.textAry_[tmpLoop] = (String)tmp.ElementAt(tmpLoop);
			}
			sf.textIdx_ = 0;
			sf.textLay_ = CreateTextLayout(172, 60, 3000, kairo.unity.ui.Graphics.GetColorOfRGB(7, 7, 7), 4, sf.textAry_[sf.textIdx_]);
			sf.textLay_.SetLocalizeFontEnable(false);
			return sf;
		}
		/// <summary>
		/// Each tab-separated entry has the form "id&amp;text". For example, "3&amp;Go\t5&amp;Stay"
		/// gives eventIds_ [3,5] and eventTexts_ ["Go","Stay"]. The window gets type 7 and a
		/// four-slot eventAnim_ array.
		/// </summary>
		public static SubForm MakeEvent(string var_event, string arg) {
			main.AppData appData = main.AppData.GetInstance();
			var_event = appData.Replace(var_event, arg);
			string[] tmp = kairo.unity.util.StringUtil.Split(var_event, "\t");
			SubForm sf = new SubForm();
			sf.eventIds_ = new int[tmp.Length];
			sf.eventTexts_ = new string[tmp.Length];
			for (int i = 0; i < tmp.Length; i++) {
				string[] tmp1 = kairo.unity.util.StringUtil.Split(tmp[i], "&", false, false, false);
				sf.eventIds_[i] = JInteger.ParseInt(tmp1[0]);
				sf.eventTexts_[i] = tmp1[1];
			}
			sf.type_ = 7;
			sf.x_ = 0;
			sf.y_ = 0;
			sf.select_ = 0;
			sf.eventAnim_ = new int[4];
			return sf;
		}

		/// <summary>
		/// When newsTypes_[id] is 1, temp is 1. The layout then gets 18 more height and the page
		/// gets one more line in NEWS_LINES.
		/// </summary>
		public static SubForm MakeNews(int id, string arg) {
			main.AppData appData = main.AppData.GetInstance();
			string newsText = appData.Replace(appData.newsTexts_[id], arg);
			SubForm sf = new SubForm();
			sf.type_ = 11;
			sf.x_ = 0;
			sf.y_ = 0;
			sf.select_ = 0;
			sf.text_ = newsText;
			sf.textLay_ = new kairo.unity.ui.TextLayout(false, false);
			int temp = 0;
			if (appData.newsTypes_[id] == 1) {
				temp = 1;
			}
			sf.textLay_.SetSize(146, TYPE_CHOOSE_PARTS_SE + temp * 18);
			sf.textLay_.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(37, 35, TYPE_TARGET_SELECT));
			sf.textLay_.SetLineSpace(6);
			sf.textLay_.SetText(newsText);
			// The height used for paging is read after Flush.
			sf.textLay_.Flush();
			sf.NEWS_LINES += temp;
			sf.page_ = 0;
			// Lines are (height+6)/18, and pages are those lines divided by NEWS_LINES, rounded
			// up. For example, height 138 gives 8 lines, which is (8+5)/6 = 2 pages, or (8+6)/7 =
			// 2 pages when NEWS_LINES is 7.
			sf.pagesNum_ = ((sf.textLay_.GetHeight() + 6) / 18 + (sf.NEWS_LINES - 1)) / sf.NEWS_LINES;
			sf.value1_ = appData.newsTypes_[id];
			sf.object_ = appData.newsTitles_[id];
			return sf;
		}
		/// <summary>
		/// Lines per news page for this instance. MakeNews adds one for news type 1 before
		/// computing pagesNum_.
		/// </summary>
		private int NEWS_LINES = 6;
		private int[][] drawAirplaneView_result = new int[10][];
		private int[][] drawAirplaneView_buffer = java.util.JTool.MakeArray<int[][]>(10,2);
		private bool drawAirplaneViewRenderPlane_ = true;
		/// <summary>
		/// Starts from the base constant MENUHEIGHT_L.
		/// </summary>
		private int menuHeight_ = MENUHEIGHT_L;
	}
}
