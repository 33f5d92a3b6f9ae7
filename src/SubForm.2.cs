/*
 * Draws the SubForm popup for the current frame, choosing a layout from type_. Character windows,
 * character list windows and airplane windows are drawn inline in _draw2, while any other type
 * goes to _draw2a for talk, choice, news and message dialogs. Each button or selectable row is
 * drawn and then registered with GameView.AddTouch under a value that identifies the command or
 * row index. Drawing also changes a little state: frame2_ is counted up, and
 * drawAirplaneViewRenderPlane_ is set back to true after every airplane page, so DrawAirplaneView
 * renders the plane again on the next pass.
 */
namespace form
{
	using surface;
	using kairo.unity.surface;
	using main;
	using data;
	using game;
	using kairo.unity.ui;
	using kairo.unity.graph;

	public partial class SubForm : MyFormBase, java.lang.JRunnable
	{
		
		/// <summary>
		/// Branches on type_ into three layout families (character detail, character list, airplane
		/// detail) and sends everything else to _draw2a. Inside a family the page is
		/// tabs_[scrollValue_] and the shown record is picked by page_, so those fields must be
		/// valid indexes before a draw.
		/// </summary>
		private void _draw2(Graphics g)
		{
			Font font = g.GetFont(null);
			// Character detail family: profile viewing, operator and job selection, mercenary
			// contract, cancel and renewal, pupil call and delete, item use on a character and
			// arena opponent info all share this window, and differ only in title and footer.
			if (this.type_ == 15 || this.type_ == 44 || this.type_ == MyFormBase.TYPE_CHARA_JOB || this.type_ == 16 || this.type_ == 17 || this.type_ == MyFormBase.TYPE_MERCENARY_EXPIRED || this.type_ == MyFormBase.TYPE_PUPIL_SELECT || this.type_ == MyFormBase.TYPE_PUPIL_DELETE || this.type_ == MyFormBase.TYPE_USE_TOOL_CHARA || this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO)
			{
				// While thState_ is non-zero the whole character window is skipped for this frame,
				// and none of its touches are registered.
				if (this.thState_ != 0)
				{
					return;
				}
				string title = MyFormBase.LT("人物资料");
				if (this.type_ == 44)
				{
					title = MyFormBase.LT("选择操作者");
				}
				if (this.type_ == MyFormBase.TYPE_CHARA_JOB)
				{
					title = MyFormBase.LT("选择转职者");
				}
				if (this.type_ == 16)
				{
					title = MyFormBase.LT("佣兵契约");
				}
				if (this.type_ == 17)
				{
					title = MyFormBase.LT("佣兵解约");
				}
				if (this.type_ == MyFormBase.TYPE_MERCENARY_EXPIRED)
				{
					title = MyFormBase.LT("佣兵契约更新");
				}
				if (this.type_ == MyFormBase.TYPE_PUPIL_SELECT)
				{
					title = MyFormBase.LT("想呼叫哪位弟子？");
				}
				if (this.type_ == MyFormBase.TYPE_PUPIL_DELETE)
				{
					title = MyFormBase.LT("消除哪位弟子？");
				}
				if (this.type_ == MyFormBase.TYPE_USE_TOOL_CHARA)
				{
					title = MyFormBase.LT("对谁使用？");
				}
				if (this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO)
				{
					title = MyFormBase.LT("对方队伍的试点");
				}
				// toolEffect is true only while an item is being used on a character (mode_
				// non-zero). In that state the window gets the extra option bit 8, has no tab
				// scroll, and shows before/after status colours.
				bool toolEffect = this.type_ == MyFormBase.TYPE_USE_TOOL_CHARA && this.mode_ != 0;
				int windowOption = 4;
				if (toolEffect)
				{
					windowOption |= 8;
				}
				int windowWidth = 222;
				int windowHeight = 216;
				int headerHeight = 21;
				// The rect returned here gives the layout anchors used below: offsets from rect[9]
				// and rect[7] bound the content horizontally, rect[6] is the header/body line and
				// rect[8] the footer line.
				int[] rect = this.DrawWindow(g, windowWidth, windowHeight, title, 8, 24, headerHeight, windowOption, this.page_, this.list1_.Length);
				if (!toolEffect)
				{
					this.DrawScroll(g, rect, this.tabs_.Length, 1, 0, -1);
				}
				// The tab comes from the tab list at the scroll position. During the item
				// animation only tabs 0 and 1 are allowed; for example a tabs_ entry of 2 is
				// forced to 0 so the stats stay visible.
				int tab = this.tabs_[this.scrollValue_];
				if (toolEffect && tab != 0 && tab != 1)
				{
					tab = 0;
				}
				Character character = null;
				JobData jobData = null;
				int contractFee = 0;
				// The character source depends on type_. For contracts it is the DataPack at
				// page_, which also holds the fee in opt_[0]. For arena info, list1_[page_]
				// indexes ary1_. Otherwise list1_[page_] indexes apdat_.characters_, and -1 marks
				// an empty slot that leaves character null.
				if (this.type_ == 16)
				{
					DataPack dataPack = (DataPack)this.ary1_.ElementAt(this.page_);
					character = dataPack.GetChara();
					contractFee = dataPack.opt_[0];
				}
				else if (this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO)
				{
					character = (Character)this.ary1_.ElementAt(this.list1_[this.page_]);
				}
				else if (this.list1_[this.page_] != -1)
				{
					character = this.apdat_.characters_[this.list1_[this.page_]];
				}
				if (character != null)
				{
					jobData = character.GetJob();
				}
				int nameX = rect[9] + 10;
				int textY = MyFormBase.GetBoxHeaderY(rect[6]);
				textY = MyFormBase.GetBoxHeaderY(rect[6]);
				// Header row by tab: tab 0 shows job icon, job name, character name and level; tab
				// 1 shows the equipment caption; tab 2 shows the skill caption. A null character
				// shows dashes or an empty name.
				if (tab == 0)
				{
					if (jobData != null)
					{
						this.apdat_.resCom_.DrawSeb(g, (float)rect[9], (float)(textY - 3), TYPE_LVUP_TECHNOLOGY_LIST, jobData.icon_);
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawText(jobData.name_, (float)(rect[9] + 20), (float)textY, 48f, 0);
					}
					g.SetColor(30, 30, 30);
					g.DrawText((character != null) ? character.name_ : "--------", (float)(nameX + TYPE_TRAINING), (float)textY, 90f, 2);
					this.apdat_.resCom_.DrawSebAnchor(g, (float)(rect[7] - 30), (float)(textY + 4), 10, 0, 4);
					if (character != null)
					{
						this.apdat_.DrawNumImage(g, TYPE_CONTRACT_CONTINUE, (long)character.level_, (float)(rect[7] - 5), (float)textY, 0, 4);
					}
				}
				else if (tab == 1)
				{
					if (character != null)
					{
						this.apdat_.DrawHuman(g, rect[9] + 10, textY + 14, 1, 2, character, 0, 0, -1);
					}
					g.SetColor(30, 30, 30);
					// The Japanese layout draws the caption at a fixed x of 104. Other languages
					// use DrawText bounded by the window right edge, so long names are kept inside
					// the window.
					if (MyFormBase.Jp())
					{
						g.DrawString(MyFormBase.LT("<0> 装备", (character != null) ? character.name_ : string.Empty), 104f, (float)textY, 2);
					}
					else
					{
						g.DrawText(MyFormBase.LT("<0> 装备", (character != null) ? character.name_ : string.Empty), (float)(nameX + 10), (float)textY, (float)(rect[7] - (nameX + 10)), 2);
					}
				}
				else
				{
					if (character != null)
					{
						this.apdat_.DrawHuman(g, rect[9] + 10, textY + 14, 1, 2, character, 0, 0, -1);
					}
					g.SetColor(30, 30, 30);
					if (MyFormBase.Jp())
					{
						g.DrawString(MyFormBase.LT("<0> 学习技能", (character != null) ? character.name_ : string.Empty), 104f, (float)textY, 2);
					}
					else
					{
						g.DrawText(MyFormBase.LT("<0> 学习技能", (character != null) ? character.name_ : string.Empty), (float)(nameX + 10), (float)textY, (float)(rect[7] - (nameX + 10)), 2);
					}
				}
				// The body starts 10 pixels below rect[6]. Tabs 0 and 1 share the hanger, sub
				// status and main status layout, and differ only in the lower-left list (skills or
				// equipment).
				textY = rect[6] + 10;
				int curX = nameX;
				int curY = textY;
				if (tab == 0 || tab == 1)
				{
					// int.MaxValue marks that no row is selected. The selection cursor is drawn
					// only after the lists if one of the rows below replaced these values.
					int cursorX = int.MaxValue;
					int cursorY = int.MaxValue;
					g.PushFont(10);
					int hangerX = rect[9] + 10;
					int areaWidth = TYPE_NEW_FIELD;
					int hangerY = rect[6] + 10;
					int hangerHeight = 38;
					// In pupil call/delete windows, a slot that is empty or whose id differs from
					// the saved value at save_.ints[TYPE_TOWN] gets a framed, clipped sprite
					// instead of the hanger. The sprite is shifted 15 pixels left per page so each
					// page shows a different part of it.
					if ((this.type_ == MyFormBase.TYPE_PUPIL_SELECT || this.type_ == MyFormBase.TYPE_PUPIL_DELETE) && (character == null || character.id_ != (int)this.apdat_.save_.ints[TYPE_TOWN]))
					{
						g.SetColor(TYPE_REPAIR_FINISH, 19, 21);
						g.DrawRect2((float)(hangerX - 1), (float)(hangerY - 1), (float)(areaWidth + 2), (float)(hangerHeight + 2));
						g.SetClip((float)hangerX, (float)hangerY, (float)areaWidth, (float)hangerHeight);
						this.apdat_.resGame_.DrawSeb(g, (float)(hangerX - 40 - this.page_ * 15), (float)hangerY, TYPE_IMPROVE_FINISH);
						g.ClearClip();
					}
					else
					{
						this.DrawHanger(g, hangerX, hangerY, areaWidth, hangerHeight, hangerY + hangerHeight - 7, 1f, true);
					}
					// The character stands centred in the hanger: x is the hanger middle minus 18
					// and y is one pixel above the hanger bottom, and this point is also the
					// target of the item-flight animation.
					int humanX = hangerX + areaWidth / 2 - 18;
					int humanY = hangerY + hangerHeight - 1;
					if (character != null)
					{
						// Badge frame by kind: mercenaries get 2, type 3 gets 0, type 4 gets 1,
						// and others get none. Arena info keeps only frame 0, so for example an
						// arena mercenary shows no badge.
						int badge = -1;
						if (character.IsMercenary())
						{
							badge = 2;
						}
						else if (character.type_ == 3)
						{
							badge = 0;
						}
						else if (character.type_ == 4)
						{
							badge = 1;
						}
						if (this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO && badge != 0)
						{
							badge = -1;
						}
						if (badge != -1)
						{
							// The badge is drawn at half scale; the PushMatrix/PopMatrix pair must
							// stay balanced or every later draw in the frame would also be scaled.
							g.PushMatrix(Matrix.Scale(0.5f, 0.5f, 0f, 0f));
							this.apdat_.resGame_.DrawSebAnchor(g, (float)(hangerX + areaWidth - 1 - 17), (float)hangerY, 15, badge, 2);
							g.PopMatrix();
						}
						// The default idle motion 2 runs on loopCounter_. In item mode 1, from
						// frame3_ 15 onwards, motion 5 plays from its own start, so at frame3_ 20
						// the body frame is taken for motion frame 5.
						int motion = 2;
						int motionFrame = this.loopCounter_;
						if (toolEffect && this.mode_ == 1 && this.frame3_ >= 15)
						{
							motion = 5;
							motionFrame = this.frame3_ - 15;
						}
						g.SetClip((float)hangerX, (float)hangerY, (float)areaWidth, (float)hangerHeight);
						// For arena info the opponent's airplane is drawn behind the character. It
						// is centred in the hanger unless its render width is larger than the
						// area, in which case it is aligned to the right edge using renderRect[0]
						// and renderRect[2].
						if (this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO)
						{
							int[] renderRect = Fighter.GetRenderRect(character.plane_.GetShapePattern(0), 2, 1f, 0f, false);
							int planeX = hangerX + areaWidth / 2;
							if (renderRect[2] > areaWidth)
							{
								planeX = hangerX + areaWidth - renderRect[0] - renderRect[2];
							}
							this.apdat_.DrawAirplane(g, planeX, humanY - 15, 0, 2, character.plane_, 0, null, 3, TYPE_PAWN_SHOP, true, 0, false);
						}
						this.apdat_.DrawHuman(g, humanX, humanY, motion, this.apdat_.GetBodyFrame(motion, motionFrame), character, 0, 0, -1);
						g.ClearClip();
						// Mercenaries and arena opponents show no energy readout. Others get a
						// two-digit "current:max" number image above a gauge whose width is passed
						// through Graph.Easing with the maximum energy.
						if (!character.IsMercenary() && this.type_ != MyFormBase.TYPE_ARENA_CHARA_INFO)
						{
							int gaugeX = hangerX + 29;
							int gaugeWidth = hangerX + areaWidth - 1 - gaugeX;
							gaugeWidth = Graph.Easing(2, gaugeWidth, 99, character.GetEnergyMax(), 50);
							this.apdat_.DrawNumImage(g, TYPE_PUPIL_MANAGER, MyFormBase.Format(character.energy_, 2) + ":" + MyFormBase.Format(character.GetEnergyMax(), 2), (float)gaugeX, (float)(hangerY + hangerHeight - 14), 0f, 0);
							this.apdat_.DrawEnergyGauge(g, gaugeX, hangerY + hangerHeight - 1, gaugeWidth, character.energy_, character.GetEnergyMax(), 0, TYPE_ADVENTURE_RESULT);
						}
						// Characters from a friend's team get a blinking marker. Its alpha cycles
						// over 20 draws through loopCounter_ % 20 and Util.Easing2.
						if (this.apdat_.CheckFriend(character.belongTeamId_))
						{
							int alpha = Util.Easing2(TYPE_DECORATION_INFO, 0, 20, this.loopCounter_ % 20, 0);
							g.PushBlendMode(1, 255, 255, 255, alpha);
							this.apdat_.resCom_.DrawSebAnchor(g, (float)(hangerX + areaWidth - 1), (float)(hangerY + hangerHeight - 27), 99, 0, 4);
							g.PopBlendMode();
						}
						// In the profile window, a character that can change job shows a
						// job-change speech bubble for the first 40 draws only. frame2_ is counted
						// up on every draw while the condition holds, so the bubble does not come
						// back until frame2_ is reset elsewhere.
						if (character.CheckJobChange() && this.type_ == 15)
						{
							if (this.frame2_ < 40)
							{
								this.apdat_.DrawFukidashi(g, (float)humanX, (float)(humanY - 28), AppData.FUKIDASHI_JOBCHANGE, this.frame2_);
							}
							this.frame2_++;
						}
						// For mercenaries the remaining sortie count is drawn at 0.67 scale at the
						// hanger's top-left. The Japanese layout adds a ":" suffix to the number.
						if (character.IsMercenary() && this.type_ != MyFormBase.TYPE_ARENA_CHARA_INFO)
						{
							g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
							if (MyFormBase.Jp())
							{
								this.apdat_.DrawNumImage(g, TYPE_ANALYZE_FINISH, string.Empty, (long)character.GetSortieRemain(), ":", (float)(hangerX - 2), (float)(hangerY - 2), 0f, 0);
							}
							else
							{
								this.apdat_.DrawNumImage(g, TYPE_ANALYZE_FINISH, string.Empty, (long)character.GetSortieRemain(), string.Empty, (float)(hangerX - 2), (float)(hangerY - 2), 0f, 0);
							}
							g.PopMatrix();
						}
					}
					curX = hangerX + areaWidth + 8;
					curY = hangerY;
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("所属队伍"), (float)curX, (float)curY);
					if (character != null)
					{
						string teamName = character.GetBelongTeamName();
						g.SetColor(30, 30, 30);
						// Team name colour: type 1 is grey, type 2 dark, and characters with
						// state_ 2 blue. TextLayout clips the name to the space left before the
						// window edge.
						if (character.type_ == 1)
						{
							g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
						}
						else if (character.type_ == 2)
						{
							g.SetColor(30, 30, 30);
						}
						else if (character.state_ == 2)
						{
							g.SetColor(0, 0, 255);
						}
						int teamNameX = curX + 30 + 8;
						TextLayout.Draw(g, teamName, (float)teamNameX, (float)curY, (float)(rect[7] - 5 - teamNameX), 10f, g.GetColor(), 0, 32);
					}
					// One row per SUB_STATUS entry, 14 pixels apart, to the right of the hanger.
					// Each row has a label, a right-aligned value and a gauge scaled against 999;
					// an empty slot draws the gauge at 0.
					for (int i = 0; i < Character.SUB_STATUS.Length; i++)
					{
						int statusId = Character.SUB_STATUS[i];
						curY += 14;
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawString(Character.STATUSNAME[statusId], (float)curX, (float)curY);
						if (character != null)
						{
							g.SetColor(30, 30, 30);
							int status = character.GetStatus(statusId);
							// list2_ holds the values from before the item was used, indexed by
							// status id. A higher current value is drawn blue and a lower one red.
							if (toolEffect)
							{
								if (this.list2_[statusId] < status)
								{
									g.SetColor(0, 0, 255);
								}
								else if (status < this.list2_[statusId])
								{
									g.SetColor(255, 0, 0);
								}
							}
							g.DrawString((long)status, (float)(rect[7] - 10), (float)curY, 4);
							if (toolEffect && this.list2_[statusId] != status)
							{
								// The change is printed in a smaller font after the value, with
								// "+" only for gains. For example list2_ 40 and status 45 print
								// "+5", and 45 to 40 prints "-5" because the minus comes from the
								// number.
								int diff = status - this.list2_[statusId];
								g.PushFont(8);
								g.DrawString(((diff <= 0) ? string.Empty : "+") + diff, (float)(rect[7] - 10 + 1), (float)(curY + 2));
								g.PopFont();
							}
						}
						int statusGaugeX = curX + 30 + 8;
						this.apdat_.DrawGauge(g, statusGaugeX, curY, rect[7] - 10 - 18 - statusGaugeX, (character != null) ? character.GetStatus(statusId) : 0, 999, 1, TYPE_LVUP_TECHNOLOGY_CONFIRM);
					}
					g.SetColor(AppData.COLOR_RULED_LINE);
					g.FillRect((float)(rect[9] + 10 - 1), (float)(hangerY + hangerHeight + 5), (float)(rect[7] - rect[9] - 20 + 2), 1f);
					// From here areaWidth is the width of the lower-left list, not the hanger.
					// listTop sits 12 pixels under the hanger so the ruled line at +5 separates
					// the two areas.
					areaWidth = TYPE_PAWN_SHOP;
					int listTop = hangerY + hangerHeight + 12;
					curX = hangerX;
					curY = listTop;
					int listRight = hangerX + areaWidth;
					// Skill list: the row count is the character's equip-skill maximum, or 4 when
					// the slot is empty. The frame height is rowHeight*rowCount+1, so 4 rows of 19
					// pixels give a 77-pixel box.
					if (tab == 0)
					{
						this.apdat_.resCom_.DrawSeb(g, (float)(curX - 1), (float)curY, TYPE_PUPIL_SELECT_LIST, 0);
						curY += 9;
						int rowCount = 4;
						if (character != null)
						{
							rowCount = character.GetEquipSkillMax();
						}
						int rowHeight = 19;
						g.SetColor(245, 245, 245);
						// Mercenary lists use a different background colour, matching the fact
						// that their rows get no highlight or touch below.
						if (character != null && character.IsMercenary())
						{
							g.SetColor(TYPE_TRIAL_LIST, TYPE_TRIAL_LIST, TYPE_TRIAL_LIST);
						}
						g.FillRect((float)(curX - 1), (float)(curY - 2), (float)(listRight - curX + 2), (float)(rowHeight * rowCount + 1));
						g.SetColor(AppData.COLOR_LINE);
						g.DrawRect2((float)(curX - 2), (float)(curY - 3), (float)(listRight - curX + 4), (float)(rowHeight * rowCount + 3));
						g.SetColor(AppData.COLOR_RULED_LINE);
						g.DrawRect2((float)(curX - 1), (float)(curY - 2), (float)(listRight - curX + 2), (float)(rowHeight * rowCount + 1));
						if (character != null)
						{
							for (int slotMax = character.GetEquipSkillMax(), slot = 0; slot < slotMax; slot++)
							{
								int skillId = character.equipSkill_[slot];
								if (slot > 0)
								{
									g.SetColor(AppData.COLOR_RULED_LINE);
									g.DrawLine((float)(curX - 1 + 1), (float)(curY - 2), (float)(listRight + 1 - 1), (float)(curY - 2), 1f);
								}
								int textColor = AppData.COLOR_FONT_BLACK;
								// A row is highlighted, and the cursor placed 6 pixels to its
								// left, only in the profile and operator windows (types 15 and
								// 44), for non-mercenaries, and while focus_ is 0, which is the
								// list rather than the footer.
								if (this.type_ == 15 || this.type_ == 44)
								{
									if (this.scrollSelect_ == slot && !character.IsMercenary() && this.focus_ == 0)
									{
										g.SetColor(AppData.COLOR_SELECT_BG);
										g.FillRect((float)curX, (float)(curY - 1), (float)(listRight - curX), (float)(rowHeight - 2));
										textColor = AppData.COLOR_SELECT_TEXT;
										cursorX = curX - 6;
										cursorY = curY + 8;
									}
								}
								if (!character.IsMercenary() && (this.type_ == 15 || this.type_ == 44))
								{
									// The slot index is OR'd into the touch value, so the handler
									// can tell the equip-skill rows apart.
									surface.GameView.AddTouch(g, 3, curX, curY - 1, listRight - curX, rowHeight - 2, 1376256 | slot, TouchOption.Create().Keys(33554432).ExtendValues(1441792));
								}
								// skillId -1 marks an empty slot. Otherwise the icon, name and
								// level are drawn; the level comes from skillLevel_ indexed by the
								// skill's id and is drawn at 0.67 scale at the row's right end.
								if (skillId != -1)
								{
									SkillData skillData = this.apdat_.skillData_[skillId];
									this.apdat_.resCom_.DrawSeb(g, (float)(curX + 1), (float)(curY + 1 - 1), TYPE_LOTTERY_SELECT, skillData.icon_);
									this.apdat_.DrawIcon(g, curX + 1, curY, skillData, -1, true);
									int skillNameX = curX + 18;
									TextLayout.Draw(g, skillData.name_, (float)skillNameX, (float)(curY + 1 + 1), (float)(listRight - skillNameX - 2), 10f, textColor, 0, 32);
									g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
									this.apdat_.resCom_.DrawSeb(g, (float)(listRight - 17), (float)(curY + 10), 10, 0);
									this.apdat_.DrawSkillLevel(g, listRight - 1, (float)curY + 10f - 2.5f, skillData, character.skillLevel_[skillData.id_], 4);
									g.PopMatrix();
								}
								else
								{
									// Empty-slot labels are grey unless the row is highlighted, in
									// which case they take the highlight text colour.
									if (textColor == AppData.COLOR_FONT_BLACK)
									{
										g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
									}
									else
									{
										g.SetColor(textColor);
									}
									g.DrawString(MyFormBase.LT("(空)"), (float)(curX + (listRight - curX) / 2), (float)(curY + 1 + 1), 2);
								}
								curY += rowHeight;
							}
						}
						// Characters of type 4 get an extra block under the skills. The left half
						// shows mercenary count, helper count and rating, and the right half shows
						// one line per estimation_ entry.
						if (character != null && character.type_ == 4)
						{
							g.PushFont(10);
							int infoTop = curY + 5;
							// infoRight is the middle of the list width, minus 3 pixels. It is the
							// right edge for the left-column values and, after the +6 shift, the x
							// where the star rows begin.
							int infoRight = nameX + (listRight - nameX) / 2 - 3;
							int lineHeight = 12;
							curY = infoTop;
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("佣兵"), (float)nameX, (float)curY);
							g.SetColor(30, 30, 30);
							g.DrawText(string.Empty + character.mercenaryCount_, (float)(nameX + 20), (float)curY, (float)(infoRight - (nameX + 20)), 4);
							curY += lineHeight;
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("帮助"), (float)nameX, (float)curY);
							g.SetColor(30, 30, 30);
							g.DrawText(string.Empty + character.helperCount_, (float)(nameX + 20), (float)curY, (float)(infoRight - (nameX + 20)), 4);
							curY += lineHeight;
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("评价"), (float)nameX, (float)curY);
							int rating = character.GetEstimateRating();
							g.SetColor(30, 30, 30);
							// The rating is printed as the quotient by TYPE_PAWN_SHOP, a dot, and
							// the remainder padded to two digits with '0', so a remainder of 5
							// prints as "05".
							g.DrawText(string.Concat(new object[]
							{
								rating / TYPE_PAWN_SHOP,
								".",
								MyFormBase.Format(rating % TYPE_PAWN_SHOP, 2, '0')
							}), (float)(nameX + 20), (float)curY, (float)(infoRight - (nameX + 20)), 4);
							infoRight += 6;
							curY = infoTop;
							// Each estimation row draws three small marks, lit while l <= k. Row 0
							// lights one, row 1 two, and row 2 and later all three, followed by
							// that row's estimation value.
							for (int k = 0; k < character.estimation_.Length; k++)
							{
								g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
								for (int l = 0; l < 3; l++)
								{
									this.apdat_.resCom_.DrawSeb(g, (float)(infoRight + l * 6), (float)curY, TYPE_MEDAL_SHOP2, (l <= k) ? 1 : 0);
								}
								g.PopMatrix();
								g.SetColor(30, 30, 30);
								g.DrawText(string.Empty + character.estimation_[k], (float)(infoRight + 20), (float)curY, (float)(listRight - (infoRight + 20)), 4);
								curY += lineHeight;
							}
							g.PopFont();
						}
					}
					else if (tab == 1)
					{
						// Equipment list: four fixed 19-pixel rows with a narrow left column up to
						// itemX for the category name. The loop follows equips_.Length, so more
						// than four equip slots would run past the frame.
						this.apdat_.resCom_.DrawSeb(g, (float)(curX - 1), (float)curY, TYPE_PUPIL_SELECT_LIST, 1);
						curY += 9;
						int itemX = curX + 18;
						int rowCount = 4;
						int rowHeight = 19;
						g.SetColor(245, 245, 245);
						if (character != null && character.IsMercenary())
						{
							g.SetColor(TYPE_TRIAL_LIST, TYPE_TRIAL_LIST, TYPE_TRIAL_LIST);
						}
						g.FillRect((float)(curX - 1), (float)(curY - 2), (float)(listRight - curX + 2), (float)(rowHeight * rowCount + 1));
						g.SetColor(AppData.COLOR_LINE);
						g.DrawRect2((float)(curX - 2), (float)(curY - 3), (float)(listRight - curX + 4), (float)(rowHeight * rowCount + 3));
						g.SetColor(AppData.COLOR_RULED_LINE);
						g.DrawRect2((float)(curX - 1), (float)(curY - 2), (float)(listRight - curX + 2), (float)(rowHeight * rowCount + 1));
						g.DrawRect2((float)(curX - 1), (float)(curY - 2), (float)(itemX - (curX - 1)), (float)(rowHeight * rowCount + 1));
						if (character != null)
						{
							for (int m = 0; m < character.equips_.Length; m++)
							{
								Item item = character.equips_[m];
								if (m > 0)
								{
									g.SetColor(AppData.COLOR_RULED_LINE);
									g.DrawLine((float)(curX - 1 + 1), (float)(curY - 2), (float)(listRight + 1 - 1), (float)(curY - 2), 1f);
								}
								g.PushFont(8);
								// EQUIP_TO_CATEGORY maps the equip slot to an item category, whose
								// name is drawn at size-8 font, wrapped inside the narrow left
								// column.
								int category = Character.EQUIP_TO_CATEGORY[m];
								TextLayout.Draw(g, ItemData.CATEGORYNAMES[category], (float)curX, (float)curY, (float)(itemX - curX - 1), (float)(rowHeight - 2), Graphics.GetColorOfRGB(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST), 0, 34);
								g.PopFont();
								int textColor = AppData.COLOR_FONT_BLACK;
								if (this.type_ == 15 || this.type_ == 44)
								{
									if (this.scrollSelect_ == m && !character.IsMercenary() && this.focus_ == 0)
									{
										g.SetColor(AppData.COLOR_SELECT_BG);
										g.FillRect((float)itemX, (float)(curY - 1), (float)(listRight - itemX), (float)(rowHeight - 2));
										textColor = AppData.COLOR_SELECT_TEXT;
										cursorX = curX - 6;
										cursorY = curY + 8;
									}
								}
								if (!character.IsMercenary() && (this.type_ == 15 || this.type_ == 44))
								{
									// Equipment rows use the same touch value scheme as skill
									// rows, with the equip index in the low bits, but the touch
									// area starts at itemX and leaves out the category column.
									surface.GameView.AddTouch(g, 3, itemX, curY - 1, listRight - itemX, rowHeight - 2, 1376256 | m, TouchOption.Create().Keys(33554432).ExtendValues(1441792));
								}
								int iconX = curX + 20;
								if (item != null)
								{
									this.apdat_.DrawIcon(g, iconX, curY, item, false, true);
									iconX += 16;
									TextLayout.Draw(g, item.GetName(), (float)iconX, (float)(curY + 1 + 1), (float)(listRight - iconX - 2), 10f, textColor, 0, 32);
								}
								else
								{
									if (textColor == AppData.COLOR_FONT_BLACK)
									{
										g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
									}
									else
									{
										g.SetColor(textColor);
									}
									g.DrawString(MyFormBase.LT("(空)"), (float)(iconX + (listRight - iconX) / 2), (float)(curY + 1 + 1), 2);
								}
								curY += rowHeight;
							}
						}
					}
					// Main statuses go in the right column beside the lower list, 14 pixels apart,
					// with the same before/after colouring and difference marks as the sub
					// statuses above.
					curX = hangerX + areaWidth + 10;
					curY = listTop + 4;
					listRight = rect[7] - 10;
					int statusLineHeight = 14;
					for (int n = 0; n < Character.MAIN_STATUS.Length; n++)
					{
						int statusId = Character.MAIN_STATUS[n];
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawString(Character.STATUSNAME[statusId], (float)curX, (float)(curY + 1));
						if (character != null)
						{
							int status = character.GetStatus(statusId);
							g.SetColor(30, 30, 30);
							if (toolEffect)
							{
								if (this.list2_[statusId] < status)
								{
									g.SetColor(0, 0, 255);
								}
								else if (status < this.list2_[statusId])
								{
									g.SetColor(255, 0, 0);
								}
							}
							g.DrawString((long)status, (float)listRight, (float)(curY + 1), 4);
							if (toolEffect && this.list2_[statusId] != status)
							{
								int diff = status - this.list2_[statusId];
								g.PushFont(8);
								g.DrawString(((diff <= 0) ? string.Empty : "+") + diff, (float)(listRight + 1), (float)(curY + 1 + 2));
								g.PopFont();
							}
							this.apdat_.DrawGauge(g, curX + 24, curY + 1, listRight - 18 - (curX + 22), character.GetStatus(statusId), 999, 0, TYPE_LVUP_TECHNOLOGY_CONFIRM);
						}
						curY += statusLineHeight;
					}
					// The cursor is drawn last, so it sits over the highlighted row of whichever
					// list set it.
					if (cursorX != int.MaxValue)
					{
						this.apdat_.resCom_.DrawSeb(g, (float)cursorX, (float)cursorY, 2);
					}
					g.PopFont();
					// Item-use animation in two phases by frame3_. Frames 0 to 9 fly the item icon
					// along a quadratic Bezier from the footer to just above the character's head.
					// From frame 10 an effect sprite plays once.
					if (toolEffect)
					{
						int startX = rect[9] + 10 + 7;
						int startY = MyFormBase.GetBoxFooterY(rect[8]) - 1 + 7;
						int endX = humanX;
						int endY = humanY - 18;
						// The control point sits left of the start and a third of the way down
						// toward the target, so the icon arcs sideways. Progress is passed through
						// Graph.Easing over flyFrames-1 steps in a 0 to 4096 range.
						int controlX = startX - TYPE_LOTTERY_SELECT;
						int controlY = startY + (endY - startY) / 3;
						int flyFrames = 10;
						if (this.frame3_ < flyFrames)
						{
							int[] point = Graph.Bezier(startX, startY, controlX, controlY, endX, endY, Graph.Easing(0, 4096, flyFrames - 1, this.frame3_, -20), null);
							this.apdat_.DrawIcon(g, point[0] - 7, point[1] - 7, this.itemData_, false);
						}
						if (this.frame3_ >= flyFrames)
						{
							int effectFrame = this.frame3_ - flyFrames;
							// The effect sprite depends on whether the use produced any effects in
							// qlist1_. It is drawn only while effectFrame is below the sprite's
							// frame count, so it vanishes after one play instead of looping.
							int effectSeb = (this.qlist1_.Length == 0) ? TYPE_USE_INVENTORY_SELECT : TYPE_INVENTORY_SELECT;
							if (effectFrame < this.apdat_.resCom_.seb[effectSeb].GetMaxFrame())
							{
								this.apdat_.resCom_.DrawSeb(g, (float)endX, (float)endY, effectSeb, effectFrame);
							}
						}
					}
				}
				else if (tab == 2)
				{
					// Skill tab: a grid with three columns and 18-pixel rows. Each group of the
					// character's skill table takes nine cells (perRow/2), which is three rows.
					curX = rect[9] + 8;
					int perRow = 18;
					int columns = 3;
					int rowHeight = 18;
					if (character != null)
					{
						int[][] skillTable = character.GetSkillTable();
						for (int group = 0; group < skillTable.Length; group++)
						{
							// A group's first cell is group*9. For example group 1, index 4 gives
							// cell 13, drawn in row 13/3 = 4 and column 13%3 = 1.
							int cell = group * perRow / 2;
							int maxInGroup = perRow / 2;
							for (int index = 0; index < skillTable[group].Length; index++)
							{
								// Skills past the ninth in a group are not drawn, so a group never
								// spills into the next group's rows.
								if (index >= maxInGroup)
								{
									break;
								}
								curY = textY + cell / columns * rowHeight;
								int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9] + 5, rect[7] - 5, 2, cell % columns, columns);
								int skillId = skillTable[group][index];
								SkillData skillData = this.apdat_.skillData_[skillId];
								int boxX = area[0];
								int boxY = curY - 2;
								int boxWidth = area[1] - area[0];
								int boxHeight = 17;
								// Each cell gets a gradient box with a light top edge, a darker
								// left edge, and bottom/right shadow lines to give a raised look.
								AppData.FillGradientRect(g, boxX, boxY, boxWidth, boxHeight, 240, 240, 244, 224, 224, 224, 0);
								g.SetColor(245, 245, 248);
								g.FillRect((float)boxX, (float)boxY, (float)boxWidth, 1f);
								g.SetColor(224, 224, 224);
								g.FillRect((float)boxX, (float)boxY, 1f, (float)boxHeight);
								g.SetColor(TYPE_BUILD_CONFIRM, TYPE_TECHNOLOGY_LVUP, TYPE_ITEM_TEST);
								g.FillRect((float)(boxX + 1), (float)(boxY + boxHeight - 1), (float)(boxWidth - 1), 1f);
								g.FillRect((float)(boxX + boxWidth - 1), (float)boxY, 1f, (float)(boxHeight - 1));
								// An outline is added when the skill can be learned (maximum level
								// above 0) and is either type 0 or currently equipped.
								if (character.skillLevelMax_[skillId] > 0)
								{
									if (skillData.GetSkillType() == 0 || character.CheckEquipSkill(skillId))
									{
										g.SetColor(TYPE_PAWN_SHOP, 255, TYPE_TRIAL_LIST);
										g.DrawRect2((float)(boxX - 1), (float)(boxY - 1), (float)(boxWidth + 2), (float)(boxHeight + 2 - 1));
									}
								}
								int iconX = area[0] + 3;
								int levelLeft = iconX + 17;
								int levelRight = area[1] - 3;
								this.apdat_.resCom_.DrawSeb(g, (float)iconX, (float)(curY - 1), TYPE_LOTTERY_SELECT, skillData.icon_);
								g.PushFont(10);
								// Level text: level 0 shows the unlearned label, a level below
								// maximum shows the level number with a prefix sprite, and a level
								// at maximum shows a separate sprite instead of a number.
								if (character.skillLevel_[skillId] == 0)
								{
									g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
									g.DrawString(MyFormBase.LT("未习得"), (float)(levelLeft + (levelRight - levelLeft) / 2), (float)(curY + 1), 2);
								}
								else if (character.skillLevel_[skillId] < character.skillLevelMax_[skillId])
								{
									this.apdat_.resCom_.DrawSeb(g, (float)(levelRight - 26), (float)(curY + 5), 10);
									this.apdat_.DrawSkillLevel(g, levelRight, curY + 1, skillData, character.skillLevel_[skillId], 4);
								}
								else
								{
									this.apdat_.resCom_.DrawSebAnchor(g, (float)levelRight, (float)(curY + 4), 12, 0, 4);
								}
								g.PopFont();
								cell++;
							}
						}
					}
				}
				// Footer content is chosen by type_ first and by tab only for the profile and
				// operator windows. Several branches read character without a null check, so those
				// windows expect a filled slot.
				textY = MyFormBase.GetBoxFooterY(rect[8]);
				g.SetColor(30, 30, 30);
				if (this.type_ == MyFormBase.TYPE_ARENA_CHARA_INFO)
				{
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("搭乘姬"), (float)rect[9], (float)textY);
					g.SetColor(30, 30, 30);
					g.DrawText(character.plane_.GetName(), (float)(rect[9] + 36 + 10), (float)textY, 95f, 0);
				}
				else if (toolEffect)
				{
					// switch1_ shows the result message once the item use has resolved. An empty
					// qlist1_ gives the no-effect text, and otherwise the first effect's kind
					// picks the text: -1, -2, or any other value.
					if (this.switch1_)
					{
						if (this.qlist1_.Length == 0)
						{
							g.DrawString(MyFormBase.LT("没有影响效果…"), 120f, (float)textY, 2);
						}
						else
						{
							int effectKind = this.qlist1_[0][0];
							if (effectKind == -1)
							{
								g.DrawString2(MyFormBase.LT("气力回复了!!"), 120f, (float)textY, 2);
							}
							else if (effectKind == -2)
							{
								g.DrawString2(MyFormBase.LT("灵气发生了!!"), 120f, (float)textY, 2);
							}
							else
							{
								g.DrawString2(MyFormBase.LT("能力上升了!!"), 120f, (float)textY, 2);
							}
						}
						// Sprite 42 is stepped and drawn near the bottom-right, and a touch of
						// kind 2 with no area is registered so a tap anywhere can close the
						// result.
						this.apdat_.resCom_.seb[42].Frame();
						this.apdat_.resCom_.seb[42].Draw(g, (float)(rect[7] - 5), (float)(rect[2] - 5), this.apdat_.resCom_.img, -1);
						surface.GameView.AddTouch(2);
					}
				}
				else if (this.type_ == 15 && this.arg1_ == 1)
				{
					// Profile footer when arg1_ is 1: the team relationship depends on character
					// type (3, 4, or other), filled with the team name from GetTeamName(null).
					string belongText = string.Empty;
					if (character.type_ == 3)
					{
						belongText = MyFormBase.LT("<0>队长");
					}
					else if (character.type_ == 4)
					{
						belongText = MyFormBase.LT("<0>的弟子");
					}
					else
					{
						belongText = MyFormBase.LT("<0>的佣兵");
					}
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT(belongText, this.apdat_.GetTeamName(null)), 120f, (float)textY, 2);
				}
				else if (this.type_ == 16)
				{
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("契约金"), (float)rect[9], (float)textY);
					g.SetColor(30, 30, 30);
					// CheckMoney decides the fee colour: red when the fee cannot be paid. The
					// button is still drawn and registered either way.
					if (!this.apdat_.CheckMoney(contractFee))
					{
						g.SetColor(255, 0, 0);
					}
					g.DrawString(MyFormBase.YEN((long)contractFee), 110f, (float)textY, 4);
					// The command button is centred between TYPE_ACQUIRE_DECORATION and the window
					// right edge, leaving the left part for the fee.
					curX = TYPE_ACQUIRE_DECORATION;
					int[] button = this.DrawCommand(g, MyFormBase.LT("契约"), curX + (rect[7] - curX) / 2, textY, 2, true, 5, true);
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
				else if (this.type_ == MyFormBase.TYPE_MERCENARY_EXPIRED)
				{
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("契约金"), (float)rect[9], (float)textY);
					g.SetColor(30, 30, 30);
					if (!this.apdat_.CheckMoney(this.value1_))
					{
						g.SetColor(255, 0, 0);
					}
					g.DrawString(MyFormBase.YEN((long)this.value1_), 110f, (float)textY, 4);
					curX = TYPE_ACQUIRE_DECORATION;
					int[] button = this.DrawCommand(g, MyFormBase.LT("更新"), curX + (rect[7] - curX) / 2, textY, 2, true, 5, true);
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
				else if (this.type_ == 17)
				{
					int[] button = this.DrawCommand(g, MyFormBase.LT("解约"), 120, textY, 2, true, 10, true, Graphics.GetColorOfRGB(255, 0, 0));
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
				else if (this.type_ == MyFormBase.TYPE_PUPIL_SELECT)
				{
					// Pupil call: the pupil whose index equals the saved value is already present
					// and gets a text note instead of a button. An empty slot (-1) gets nothing.
					if (this.list1_[this.page_] == (int)this.apdat_.save_.ints[TYPE_TOWN])
					{
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawString(MyFormBase.LT("已在眼前"), 120f, (float)textY, 2);
					}
					else if (this.list1_[this.page_] != -1)
					{
						int[] button = this.DrawCommand(g, MyFormBase.LT("召回"), 120, textY, 2, true, 10, true);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
					}
				}
				else if (this.type_ == MyFormBase.TYPE_PUPIL_DELETE)
				{
					int[] button = this.DrawCommand(g, MyFormBase.LT("登陆消除"), 120, textY, 2, true, 10, true, Graphics.GetColorOfRGB(255, 0, 0));
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
				else if (this.type_ == MyFormBase.TYPE_USE_TOOL_CHARA)
				{
					this.apdat_.DrawIcon(g, rect[9] + 10, textY - 1, this.itemData_, false);
					g.DrawString(this.itemData_.GetName(), (float)(rect[9] + 10 + 20), (float)textY);
					curX = TYPE_ACQUIRE_DECORATION;
					int[] button = this.DrawCommand(g, MyFormBase.LT("使用"), curX + (rect[7] - curX) / 2, textY, 2, true, 5, true);
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
				else if (this.type_ == MyFormBase.TYPE_CHARA_JOB)
				{
					// Job-change footer, checked in order: mercenaries cannot change, -1 means no
					// next job, a level below the required one shows the requirement, and
					// otherwise the select button is shown.
					int nextJobLevel = character.GetNextJobLevel();
					g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
					if (character.IsMercenary())
					{
						g.DrawString(MyFormBase.LT("佣兵不能转职"), 120f, (float)textY, 2);
					}
					else if (nextJobLevel == -1)
					{
						g.DrawString(MyFormBase.LT("有没有可能转行的职业"), 120f, (float)textY, 2);
					}
					else if (character.level_ < nextJobLevel)
					{
						g.DrawString2(MyFormBase.LT("", (long)nextJobLevel), 120f, (float)textY, 2);
					}
					else
					{
						g.SetColor(30, 30, 30);
						int[] button = this.DrawCommand(g, MyFormBase.LT("选择转职"), 120, textY, 2, true, 10, true);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
					}
				}
				else if (tab == 0 || tab == 1)
				{
					if (this.type_ == 15)
					{
						curX = TYPE_ACQUIRE_DECORATION;
						if (character.IsMercenary())
						{
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString2(MyFormBase.LT(" <co=30,30,30><0>回</co>可以出击", (long)character.GetSortieRemain()), 120f, (float)textY, 2);
						}
						else
						{
							// Two commands split the width evenly. A command is highlighted only
							// when select2_ equals it and focus_ is 1 (footer focus), and its
							// touch value is OR'd with the command index.
							for (int command = 0; command < 2; command++)
							{
								if (character.IsMercenary())
								{
									g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
								}
								int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9] + 10, rect[7] - 10, 0, command, 2);
								int[] button = this.DrawCommand(g, (command == 0) ? MyFormBase.LT("成长能力") : MyFormBase.LT("训练"), area[2], textY, 2, this.select2_ == command && this.focus_ == 1, 5, this.select2_ == command && this.focus_ == 1);
								surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 786432 | command, TouchOption.Create(2).ExtendValues(1441793));
							}
						}
					}
					else if (this.type_ == 44)
					{
						string boardText = MyFormBase.LT("搭乘");
						int[] button;
						// The board button turns red for a mercenary with no sorties left, but it
						// is still registered as a touch.
						if (character.IsMercenary() && character.GetSortieRemain() <= 0)
						{
							button = this.DrawCommand(g, boardText, 120, textY, 2, this.focus_ == 1, 10, this.focus_ == 1, Graphics.GetColorOfRGB(255, 0, 0));
						}
						else
						{
							button = this.DrawCommand(g, boardText, 120, textY, 2, this.focus_ == 1, 10, this.focus_ == 1);
						}
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 0, TouchOption.Create(2).ExtendValues(1441793));
					}
				}
				else if (tab == 2)
				{
					// The skill tab always shows the develop-skill button, with grey text for
					// mercenaries.
					if (character.IsMercenary())
					{
						g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
					}
					int[] button = this.DrawCommand(g, MyFormBase.LT("发展技能"), 120, textY, 2, true, 10, true);
					surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3]);
				}
			}
			else if (this.type_ == 18 || this.type_ == TYPE_RECRUIT_LIST || this.type_ == MyFormBase.TYPE_PUPIL_SELECT_LIST || this.type_ == MyFormBase.TYPE_PUPIL_DELETE_LIST)
			{
				string title = MyFormBase.LT("成员名单");
				if (this.type_ == TYPE_RECRUIT_LIST)
				{
					title = MyFormBase.LT("应聘者一览");
				}
				if (this.type_ == MyFormBase.TYPE_PUPIL_SELECT_LIST)
				{
					title = MyFormBase.LT("弟子一览");
				}
				if (this.type_ == MyFormBase.TYPE_PUPIL_DELETE_LIST)
				{
					title = MyFormBase.LT("删除弟子？");
				}
				// List windows show 6 rows. Pupil lists show 4 and shrink the window by (4-6)*19 =
				// -38 pixels to match.
				int windowHeight = TYPE_BUILD_FINISH;
				int rowCount = 6;
				if (this.type_ == MyFormBase.TYPE_PUPIL_SELECT_LIST || this.type_ == MyFormBase.TYPE_PUPIL_DELETE_LIST)
				{
					rowCount = 4;
					windowHeight += (rowCount - 6) * 19;
				}
				int[] rect = this.DrawWindow(g, 222, windowHeight, title, 8, 24, 21, 4, this.page_, this.tabs_.Length);
				int textY = MyFormBase.GetBoxHeaderY(rect[6]);
				// The row list is drawn by DrawCharaList for the current tab, and textY then moves
				// to the footer line.
				this.DrawCharaList(g, rect, this.tabs_[this.page_], this.list1_, rowCount);
				textY = MyFormBase.GetBoxFooterY(rect[8]);
				// In the pupil list, -1 at the selected index marks the slot for a new pupil, so a
				// create prompt replaces the details.
				if (this.type_ == MyFormBase.TYPE_PUPIL_SELECT_LIST && this.list1_[this.select_] == -1)
				{
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("创建一个新弟子"), 120f, (float)textY, 2);
				}
				else if (this.tabs_[this.page_] == 1 || this.tabs_[this.page_] == 2)
				{
					// Tabs 1 and 2 show the selected character in the footer. It is taken from
					// apdat_.characters_ through list1_, or from the DataPack in ary1_ when list1_
					// is null.
					Character selected = null;
					if (this.list1_ != null)
					{
						selected = this.apdat_.characters_[this.list1_[this.select_]];
					}
					else
					{
						selected = ((DataPack)this.ary1_.ElementAt(this.select_)).GetChara();
					}
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(selected.GetTypeName(), (float)(rect[9] + 5), (float)textY);
					g.SetColor(30, 30, 30);
					g.DrawText(selected.name_, (float)(rect[9] + 5 + 42 + 5), (float)textY, 72f, 0);
					JobData job = selected.GetJob();
					this.apdat_.resCom_.DrawSeb(g, (float)(rect[7] - 5 - TYPE_LOTTERY_SELECT), (float)(textY - 3), TYPE_LVUP_TECHNOLOGY_LIST, job.icon_);
					int skillMax = selected.GetEquipSkillMax();
					// Equip-skill icons are aligned to the right edge, 15 pixels apart. With 4
					// slots, slot 3 is at rect[7]-19 and slot 0 at rect[7]-64.
					for (int slot = 0; slot < skillMax; slot++)
					{
						int iconX = rect[7] - 5 - 14 - 15 * (skillMax - slot - 1);
						int skillId = selected.equipSkill_[slot];
						if (skillId == -1)
						{
							this.apdat_.DrawIcon(g, iconX, textY - 1, (SkillData)null, 0, true);
						}
						else
						{
							this.apdat_.DrawIcon(g, iconX, textY - 1, this.apdat_.skillData_[skillId], (int)selected.skillLevel_[skillId], true);
						}
					}
				}
				else
				{
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(MyFormBase.LT("触摸看细节"), 120f, (float)textY, 2);
				}
			}
			else if (this.type_ == 19 || this.type_ == 23 || this.type_ == 34 || this.type_ == TYPE_SALE_PLANE_SELECT || this.type_ == TYPE_SALE_PLANE_SELECT2 || this.type_ == TYPE_BUY_PLANE_SELECT || this.type_ == TYPE_PAINT_PLANE || this.type_ == TYPE_COMPOSE_PLANE_SELECT || this.type_ == TYPE_LOST_PLANE || this.type_ == TYPE_TRUNK_PUSH_SELECT || this.type_ == TYPE_TRUNK_POP_SELECT || this.type_ == MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
			{
				// Airplane family: info, pilot choice, customizing, sale, purchase, painting,
				// compose, recovery, trunk storage and arena info share this window; the title and
				// footer depend on type_.
				string title = MyFormBase.LT("飞姬的情报");
				if (this.type_ == 23)
				{
					title = MyFormBase.LT("选择搭乘姬");
				}
				if (this.type_ == 34)
				{
					title = MyFormBase.LT("想定制飞姬？");
				}
				if (this.type_ == TYPE_SALE_PLANE_SELECT || this.type_ == TYPE_SALE_PLANE_SELECT2)
				{
					title = MyFormBase.LT("卖掉姬体？");
				}
				if (this.type_ == TYPE_BUY_PLANE_SELECT)
				{
					title = MyFormBase.LT("购买姬体？");
				}
				if (this.type_ == TYPE_PAINT_PLANE)
				{
					title = MyFormBase.LT("哪架姬体？");
				}
				if (this.type_ == TYPE_COMPOSE_PLANE_SELECT)
				{
					title = MyFormBase.LT("姬体合成？");
				}
				if (this.type_ == TYPE_LOST_PLANE)
				{
					title = MyFormBase.LT("确认姬体最终回收");
				}
				if (this.type_ == TYPE_TRUNK_PUSH_SELECT)
				{
					title = MyFormBase.LT("选择要寄存的飞姬吧");
				}
				if (this.type_ == TYPE_TRUNK_POP_SELECT)
				{
					title = MyFormBase.LT("选择去除发飞姬");
				}
				if (this.type_ == MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
				{
					title = MyFormBase.LT("对手队的飞姬");
				}
				// The sale window opened with arg1_ 1, once event 582 has happened, gets 22 extra
				// pixels and a second footer row for storing the airplane in the trunk.
				int extraHeight = 0;
				bool showTrunk = false;
				if (this.type_ == TYPE_SALE_PLANE_SELECT && this.arg1_ == 1 && this.apdat_.CheckAlreadyEvent(582))
				{
					extraHeight = 22;
					showTrunk = true;
				}
				int windowWidth = 230;
				int windowHeight = 225 + extraHeight;
				int headerHeight = 21 + extraHeight;
				int windowOption = 4;
				int tab = this.tabs_[this.scrollValue_];
				int[] rect = this.DrawWindow(g, windowWidth, windowHeight, title, 8, 24, headerHeight, windowOption, this.page_, this.list1_.Length);
				int curX = rect[9] + 10;
				int curY = MyFormBase.GetBoxHeaderY(rect[6]);
				// Tab scroll arrows are drawn only in mode 0 and only when there is at least one
				// airplane to page through.
				if (this.mode_ == 0 && this.list1_.Length > 0)
				{
					this.DrawScroll(g, rect, this.tabs_.Length, 1, 0, -1);
				}
				Airplane airplane = null;
				Character pilot = null;
				// For purchase the airplane comes from ary1_. For arena info it is the plane of
				// the pilot in ary1_. Otherwise it is looked up through list1_[page_], and a page_
				// past the list leaves it null.
				if (this.type_ == TYPE_BUY_PLANE_SELECT)
				{
					airplane = (Airplane)this.ary1_.ElementAt(this.page_);
				}
				else if (this.type_ == MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
				{
					pilot = (Character)this.ary1_.ElementAt(this.page_);
					airplane = pilot.plane_;
				}
				else if (this.page_ < this.list1_.Length)
				{
					airplane = this.GetPlane(this.list1_[this.page_]);
				}
				int[][] effectTable = null;
				// With no airplane, only a message with a resident character beside it is drawn,
				// and the whole body and footer are skipped.
				if (airplane == null)
				{
					string message = MyFormBase.LT("没有可购买的姬体");
					// The message is centred around x 120 by half its width plus 20. The resident
					// is drawn 12 pixels to the left of the text start.
					int messageY = rect[6] + rect[11] / 2 - 6 - 8;
					int messageWidth = g.GetFont(null).StringWidth(message) + 20;
					this.apdat_.DrawResident(g, 120 - messageWidth / 2 + 8, messageY + 12, 1, 1, this.apdat_.characters_[12]);
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(message, (float)(120 - messageWidth / 2 + 20), (float)messageY);
				}
				else
				{
					int planeType = airplane.GetPlaneType();
					this.apdat_.resCom_.DrawSeb(g, (float)rect[9], (float)(curY - 1), TYPE_ADD_FLOOR, planeType);
					g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
					g.DrawString(AirplaneData.TYPENAMES[planeType], (float)(rect[9] + 18), (float)curY);
					string planeName = airplane.GetName();
					if (this.type_ == TYPE_BUY_PLANE_SELECT)
					{
						planeName = airplane.GetData().GetName();
					}
					g.SetColor(30, 30, 30);
					int nameLeft = rect[9] + 18 + 36 + 10;
					int nameRight = rect[7] - 40;
					// On tab 0 the name box is highlighted while the name touch is being pressed,
					// and the name touch is not registered for arena opponents.
					if (tab == 0 && this.view_.CheckTouch(3, 0))
					{
						g.SetColor(AppData.COLOR_SELECT_BG);
						g.FillRect((float)(nameLeft - 1), (float)(curY - 1), (float)(nameRight - nameLeft + 2), 14f);
						g.SetColor(AppData.COLOR_SELECT_TEXT);
					}
					TextLayout.Draw(g, planeName, (float)nameLeft, (float)curY, (float)(nameRight - nameLeft), 12f, g.GetColor(), 0, 2);
					if (tab == 0 && this.type_ != MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
					{
						surface.GameView.AddTouch(g, 3, nameLeft - 1, curY - 1, nameRight - nameLeft + 2, 14, 0, TouchOption.Create(256).Keys(268435456).Margin(16, 16, 2, 8));
					}
					this.apdat_.resCom_.DrawSeb(g, (float)(rect[7] - 30), (float)(curY + 4), 10, 0);
					if (airplane != null)
					{
						this.apdat_.DrawNumImage(g, TYPE_CONTRACT_CONTINUE, (long)airplane.level_, (float)rect[7], (float)curY, 0, 4);
					}
					curY = rect[6] + 10;
					int viewY = rect[6] + 8;
					int viewHeight = 50;
					int viewX = rect[9] + 8;
					int viewWidth = rect[7] - 120 - viewX;
					bool selectable = false;
					// The finally block puts drawAirplaneViewRenderPlane_ back to true even if
					// drawing throws, so turning plane rendering off lasts only one pass.
					try
					{
						if (tab == 0)
						{
							// Tab 0: a small hanger view on the left and specs on the right.
							// Durability and payload are always shown; the main spec rows appear
							// only in mode 0.
							viewWidth = rect[7] - TYPE_POWERUP_CHARA_PLAN - viewX;
							int lineHeight = 14;
							this.DrawAirplaneView(g, viewX, viewY, viewWidth, viewHeight, airplane, TYPE_PAWN_SHOP);
							int right = rect[7] - 10;
							curX = viewX + viewWidth + 10;
							curY = viewY + 3;
							int gaugeX = curX + 24;
							int gaugeWidth = rect[7] - 10 - 18 - gaugeX;
							g.PushFont(10);
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("耐久度"), (float)curX, (float)curY);
							g.PushMatrix(Matrix.Scale(0.84f, 0.84f, 0f, 0f));
							this.apdat_.DrawDurabilityGauge(g, gaugeX + 10, curY, rect[7] - 10 - gaugeX - 10, airplane, true);
							g.PopMatrix();
							curY += lineHeight;
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("载重力"), (float)curX, (float)curY);
							g.SetColor(30, 30, 30);
							g.DrawString(this.apdat_.GetWeight(airplane.GetSpeck(8)), (float)(rect[7] - 10), (float)curY, 4);
							curY += lineHeight + 3;
							if (this.mode_ == 0)
							{
								for (int i = 0; i < AirplaneData.MAINSPECKS.Length; i++)
								{
									int speckId = AirplaneData.MAINSPECKS[i];
									g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
									g.DrawString(AirplaneData.SPECKNAMES[speckId], (float)curX, (float)curY);
									this.apdat_.DrawStatusGauge(g, gaugeX, curY + 1, gaugeWidth, airplane, speckId);
									g.SetColor(30, 30, 30);
									g.DrawString((long)airplane.GetSpeck(speckId), (float)(rect[7] - 10), (float)curY, 4);
									curY += lineHeight;
								}
							}
							// Compatibility marks are drawn at 0.84 scale in equal columns. Speck
							// 6 uses icon frame 0 and the others frame 1, with the rating from
							// GetCompatiFromValue right-aligned.
							g.PushMatrix(Matrix.Scale(0.84f, 0.84f, 0f, 0f));
							for (int j = 0; j < AirplaneData.COMPATI_SPECKS.Length; j++)
							{
								int speckId = AirplaneData.COMPATI_SPECKS[j];
								int[] area = this.apdat_.GetEvenlyDivisionArea(curX, right, 5, j, AirplaneData.COMPATI_SPECKS.Length);
								this.apdat_.resCom_.DrawSeb(g, (float)area[0], (float)(curY - 1), TYPE_TEAM_INFO, (speckId == 6) ? 0 : 1);
								this.apdat_.resCom_.DrawSebAnchor(g, (float)area[1], (float)(curY - 1), TYPE_FLOOR_BUILD, AirplaneData.GetCompatiFromValue(airplane.GetSpeck(speckId)), 4);
							}
							g.PopMatrix();
							g.PopFont();
							curX = viewX;
							curY = viewY + viewHeight + 5;
							right = viewX + viewWidth;
							int slotWidth = right - curX;
							lineHeight = 20;
							// In mode 1 the frame widens to rect[7]-7 to hold bullet meters, while
							// slotWidth stays at the narrow view width. The selected row's
							// highlight widens only when that slot is empty.
							if (this.mode_ == 1)
							{
								right = rect[7] - 7;
								if (airplane.parts_[1][this.scrollSelect_] == null)
								{
									slotWidth = right - curX;
								}
							}
							g.SetColor(245, 245, 245);
							g.FillRect((float)(curX - 1), (float)(curY - 2), (float)(right - curX + 2), (float)(lineHeight * 3 + 1));
							g.SetColor(AppData.COLOR_LINE);
							g.DrawRect2((float)(curX - 2), (float)(curY - 3), (float)(right - curX + 4), (float)(lineHeight * 3 + 3));
							g.SetColor(AppData.COLOR_RULED_LINE);
							g.DrawRect2((float)(curX - 1), (float)(curY - 2), (float)(right - curX + 2), (float)(lineHeight * 3 + 1));
							int cursorX = int.MaxValue;
							int cursorY = int.MaxValue;
							// The slot list takes input when focus_ is 0 or in mode 1. This flag
							// is flipped after the try block to decide footer highlighting.
							if (this.focus_ == 0 || this.mode_ == 1)
							{
								selectable = true;
							}
							for (int k = 0; k < 3; k++)
							{
								Parts parts = airplane.parts_[1][k];
								if (k > 0)
								{
									g.SetColor(AppData.COLOR_RULED_LINE);
									g.DrawLine((float)(curX - 1 + 1), (float)(curY - 2), (float)(right + 1 - 1), (float)(curY - 2), 1f);
								}
								int textColor = AppData.COLOR_FONT_BLACK;
								// Rows are highlighted only for usable airplanes (state_ 0)
								// outside the purchase window, so a listed or damaged plane shows
								// no cursor.
								if (this.scrollSelect_ == k && airplane.state_ == 0 && this.type_ != TYPE_BUY_PLANE_SELECT && selectable)
								{
									g.SetColor(AppData.COLOR_SELECT_BG);
									g.FillRect((float)curX, (float)(curY - 1), (float)slotWidth, (float)(lineHeight - 2));
									textColor = AppData.COLOR_SELECT_TEXT;
									cursorX = curX - 6;
									cursorY = curY + 8;
								}
								// Slot touches carry the slot index in the low bits. In mode 1,
								// filled slots get extra margins so taps near the meter arrows
								// still reach the row.
								if (airplane.state_ == 0 && this.type_ != TYPE_BUY_PLANE_SELECT && this.type_ != MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
								{
									if (this.mode_ == 0 || parts == null)
									{
										surface.GameView.AddTouch(g, 3, curX, curY - 1, slotWidth, lineHeight - 2, 1376256 | k, TouchOption.Create().Keys(33554432).ExtendValues(1441792));
									}
									else
									{
										surface.GameView.AddTouch(g, 3, curX, curY - 1, slotWidth, lineHeight - 2, 1376256 | k, TouchOption.Create().Keys(33554432).ExtendValues(1441792).Margin(10, 0, 10, 10));
									}
								}
								if (parts == null)
								{
									g.PushFont(10);
									if (textColor == AppData.COLOR_FONT_BLACK)
									{
										g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
									}
									else
									{
										g.SetColor(textColor);
									}
									g.DrawString(MyFormBase.LT("(空)"), (float)(curX + slotWidth / 2), (float)(curY + 3), 2);
									g.PopFont();
								}
								else
								{
									this.apdat_.DrawIconMagazine(g, curX + 1, curY, parts, true, true, true, airplane);
									if (airplane.IsArmsBonus(parts))
									{
										this.apdat_.resCom_.DrawSeb(g, (float)(right - 2), (float)(curY + 1), TYPE_ARENA_CHARA_INFO, 0);
									}
									int textX = curX + 24;
									int textY = curY + 3;
									g.PushFont(10);
									g.SetColor(textColor);
									g.DrawText(parts.GetName(), (float)textX, (float)textY, (float)(right - textX - 30), 0);
									g.PopFont();
									int shotNum = parts.GetSpeck(13);
									textX = curX + slotWidth - 13;
									// Parts with special effects have their numbers raised to the
									// row top so the effect icons fit under them. Parts without
									// effects draw the numbers 6 pixels lower, centred in the row.
									if (parts.specialEffects_.Size() > 0)
									{
										g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
										this.apdat_.DrawNumImage(g, TYPE_LOGIN, (long)parts.GetSpeck(12), (float)textX, (float)curY, 0, 4);
										this.apdat_.DrawArmsShotNum(g, textX, curY, shotNum);
										g.PopMatrix();
										g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
										this.DrawSpecialEffect(g, curX + slotWidth - 3, curY + 9 - 2, parts, 4, parts.GetSpecialEffectSlot(), 1);
										g.PopMatrix();
									}
									else
									{
										g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
										this.apdat_.DrawNumImage(g, TYPE_LOGIN, (long)parts.GetSpeck(12), (float)textX, (float)(curY + 6), 0, 4);
										this.apdat_.DrawArmsShotNum(g, textX, curY + 6, shotNum);
										g.PopMatrix();
									}
									// Mode 1 shows a bullet meter of GetUseMax against
									// GetSpeck(10) and the weight of the loaded use count. For
									// example GetSpeck(0) of 3 with 4 uses shows GetWeight(12).
									if (this.mode_ == 1)
									{
										int meterX = curX + slotWidth + 13;
										int meterWidth = 34;
										g.PushMatrix(Matrix.Scale(0.67f, 1f, 0f, 0f));
										this.apdat_.DrawBulletMeter(g, meterX, curY + 5, parts.GetUseMax(), parts.GetSpeck(10), 1);
										g.PopMatrix();
										if (airplane.state_ == 0)
										{
											g.PushMatrix(Matrix.Scale(0.84f, 0.84f, 0f, 0f));
											if (parts.GetUseMax() > 0)
											{
												// Left and right arrows appear only when the count
												// can go down (above 0) or up (below GetSpeck(10)).
												// Both bob by one pixel, alternating every 5 draws.
												surface.GameView.AddTouch(g, 27, meterX - 2 - this.loopCounter_ / 5 % 2, curY + 8, this.apdat_.resCom_.seb[44], 0, 1376256 | k, TouchOption.Create(4).Keys(67108864).Margin(-15, 0, 0, 0));
											}
											if (parts.GetUseMax() < parts.GetSpeck(10))
											{
												surface.GameView.AddTouch(g, 28, meterX + meterWidth + 2 + this.loopCounter_ / 5 % 2, curY + 8, this.apdat_.resCom_.seb[44], 1, 1376256 | k, TouchOption.Create(4).Keys(134217728));
											}
											g.PopMatrix();
										}
										g.PushFont(10);
										g.SetColor(30, 30, 30);
										g.DrawString(this.apdat_.GetWeight(parts.GetSpeck(0) * parts.GetUseMax()), (float)(right - 7), (float)textY, 4);
										g.PopFont();
									}
								}
								curY += lineHeight;
							}
							if (cursorX != int.MaxValue)
							{
								this.apdat_.resCom_.DrawSeb(g, (float)cursorX, (float)cursorY, 2);
							}
							// The payload bar gets the selected slot's part in both part arguments
							// so its share can be marked, and is drawn at 0.67 scale under the
							// list.
							Parts selectedParts = airplane.parts_[1][this.scrollSelect_];
							g.PushMatrix(Matrix.Scale(0.67f, 0.67f, 0f, 0f));
							this.apdat_.DrawPayload(g, null, curX - 2, curY + 2, right + 2, airplane.GetWeightParts(), airplane.GetWeightArms(), airplane.GetSpeck(8), selectedParts, selectedParts, true, 1, true);
							g.PopMatrix();
						}
						else if (tab == 1)
						{
							// Tab 1: a large hanger view with the parts grid over its top-left,
							// then elemental resistances below.
							viewWidth = rect[7] - 8 - viewX;
							viewHeight = rect[8] - 8 - viewY - TYPE_SKILL_SELECT;
							this.DrawAirplaneView(g, viewX, viewY, viewWidth, viewHeight, viewY + viewHeight - 10, airplane, true, rect[7] - 120 - viewX, TYPE_PAWN_SHOP);
							curX = rect[9] + 6;
							curY = viewY + viewHeight + 7;
							int slotCount = airplane.GetSpeck(10);
							int rowHeight = 17;
							// Parts slots form two columns of three rows: column l/3, row l%3, so
							// slot 4 is column 1, row 1. Backgrounds, separator lines and contents
							// are drawn in three separate passes so that no fill covers an earlier
							// line.
							for (int l = 0; l < slotCount; l++)
							{
								int[] area = this.apdat_.GetEvenlyDivisionArea(viewX + 1, viewX + viewWidth - 1, 0, l / 3, 2);
								int rowY = viewY + 1 + l % 3 * rowHeight;
								g.SetColor(0, 120, TYPE_PAWN_SHOP, TYPE_DECORATION_INFO);
								g.FillRect((float)area[0], (float)rowY, (float)(area[1] - area[0]), (float)rowHeight);
							}
							for (int m = 0; m < slotCount; m++)
							{
								int[] area = this.apdat_.GetEvenlyDivisionArea(viewX + 1, viewX + viewWidth - 1, 0, m / 3, 2);
								int rowY = viewY + 1 + m % 3 * rowHeight;
								float lineWidth = 0.8f;
								g.SetColor(255, 255, 255, TYPE_PAWN_SHOP);
								if (m / 3 == 1)
								{
									g.FillRect((float)area[0], (float)rowY, lineWidth, (float)rowHeight - lineWidth);
								}
								g.FillRect((float)area[0], (float)rowY + (float)rowHeight - lineWidth, (float)(area[1] - area[0]), lineWidth);
							}
							for (int n = 0; n < slotCount; n++)
							{
								int[] area = this.apdat_.GetEvenlyDivisionArea(viewX + 1, viewX + viewWidth - 1, 0, n / 3, 2);
								int rowY = viewY + 1 + n % 3 * rowHeight;
								Parts parts = null;
								// The slot count comes from GetSpeck(10), so parts_[0] is
								// bounds-checked before it is read.
								if (airplane != null && n < airplane.parts_[0].Length)
								{
									parts = airplane.parts_[0][n];
								}
								if (parts != null)
								{
									this.apdat_.DrawIcon(g, area[0] + 1, rowY, parts, true, true, true, true, null);
									int textX = area[0] + 18;
									int textY = rowY + 3;
									g.PushFont(10);
									g.SetColor(240, 255, 250);
									g.DrawString(parts.GetName(), (float)textX, (float)textY);
									g.PopFont();
								}
							}
							curY = viewY + viewHeight + 6;
							rowHeight = 15;
							g.PushFont(10);
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("属性耐性"), (float)(curX + 5), (float)curY);
							g.SetColor(30, 30, 30);
							g.DrawString2(MyFormBase.LT("<co=0,200,0>緑</co>:得意   <co=255,0,0>赤</co>:苦手"), (float)(rect[7] - 15), (float)curY, 4);
							g.PopFont();
							curY += 12;
							g.SetColor(AppData.COLOR_RULED_LINE);
							g.DrawLine((float)(rect[9] + 10), (float)curY, (float)(rect[7] - 10), (float)curY, 1f);
							curY += 4;
							int resistTop = curY;
							// One box per DEFSPECKSHOWS entry across the width: a clipped
							// background sprite in the top 18 pixels, a pale lower half, the
							// element icon and the resistance number.
							for (int index = 0; index < AirplaneData.DEFSPECKSHOWS.Length; index++)
							{
								int speckId = AirplaneData.DEFSPECKSHOWS[index];
								int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9] + 10, rect[7] - 10, 2, index, AirplaneData.DEFSPECKSHOWS.Length);
								int boxX = area[0];
								int boxY = resistTop - 2;
								int boxWidth = area[1] - area[0];
								int boxHeight = 32;
								int iconBottom = boxY + 18;
								g.SetColor(AppData.COLOR_LINE);
								g.DrawRect2((float)boxX, (float)boxY, (float)boxWidth, (float)boxHeight);
								g.SetColor(AppData.COLOR_RULED_LINE);
								g.FillRect((float)boxX, (float)boxY, 1f, (float)(boxHeight - 1));
								g.FillRect((float)boxX, (float)boxY, (float)(boxWidth - 1), 1f);
								g.FillRect((float)boxX, (float)(iconBottom - 1), (float)boxWidth, 1f);
								g.SetClip((float)(boxX + 1), (float)(boxY + 1), (float)(boxWidth - 2), (float)(iconBottom - boxY - 2));
								this.apdat_.resCom_.DrawSeb(g, (float)(boxX + 1), (float)(boxY + 1), TYPE_FIGHTER_STATUS_LIST);
								g.ClearClip();
								g.SetColor(230, 230, 230);
								g.FillRect((float)(boxX + 1), (float)iconBottom, (float)(boxWidth - 2), (float)(boxY + boxHeight - iconBottom - 1));
								int icon = AirplaneData.SPECKICONS[speckId];
								if (icon != -1)
								{
									this.apdat_.resCom_.DrawSebAnchor(g, (float)(area[0] + (area[1] - area[0]) / 2), (float)resistTop, TYPE_RECRUIT_LIST, icon, 2);
								}
								// The resistance is the spec minus TYPE_PAWN_SHOP, used as the
								// neutral baseline. Above it the number is green, below it red,
								// and only the magnitude is printed.
								int resist = airplane.GetSpeck(speckId) - TYPE_PAWN_SHOP;
								g.SetColor(30, 30, 30);
								if (resist > 0)
								{
									g.SetColor(0, TYPE_TRIAL_LIST, 0);
								}
								else if (resist < 0)
								{
									g.SetColor(255, 0, 0);
								}
								g.DrawString((long)java.lang.JMath.Abs(resist), (float)(area[0] + (area[1] - area[0]) / 2), (float)(resistTop + rowHeight + 2), 2);
							}
						}
						else if (tab == 2)
						{
							// Tab 2: a scrollable list of special effects, seven visible rows of
							// 21 pixels. The scroll touch is given rowCount-1, the visible count
							// 7, and a value for the handler.
							int rowCount = 7;
							if (airplane != null)
							{
								effectTable = airplane.GetSpecialEffectRenderTable();
								rowCount = AppData.ClampMin(rowCount, effectTable.Length);
							}
							surface.GameView.AddTouch(g, 18, rect[7] - 14, rect[6] + 4, 3, rect[8] - rect[6] - 7, 1310720, TouchOption.Create(new int[]
							{
								rowCount - 1,
								7,
								1245184
							}));
							int rowHeight = 21;
							curX = rect[9] + 10;
							curY = rect[6] + 10;
							// An airplane with no effects gets a two-line hint centred in the
							// body.
							if (effectTable.Length == 0)
							{
								int messageY = rect[6] + (rect[11] - 28) / 2;
								g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
								g.DrawString(MyFormBase.LT("装备零件、"), 120f, (float)messageY, 2);
								g.DrawString(MyFormBase.LT("产生的效果"), 120f, (float)(messageY + 16), 2);
							}
							for (int row = 0; row < 7; row++)
							{
								// qlist1_[tab][1] is this tab's scroll offset and qlist1_[tab][0]
								// its selected index. For example offset 3 puts effect 3 on the
								// first row and highlights the row whose index equals the
								// selection.
								int index = this.qlist1_[tab][1] + row;
								if (index < rowCount)
								{
									if (index < effectTable.Length)
									{
										SpecialEffectData effectData = null;
										int effectId = -1;
										int effectValue = 0;
										if (index < effectTable.Length)
										{
											int[] entry = effectTable[index];
											effectId = entry[0];
											effectValue = entry[1];
											effectData = this.apdat_.specialEffectData_[effectId];
										}
										int textColor = AppData.COLOR_FONT_BLACK;
										bool isSelected = index == this.qlist1_[tab][0];
										if (isSelected)
										{
											int selectLeft = curX + 40;
											int selectRight = rect[7] - 20;
											g.SetColor(AppData.COLOR_SELECT_BG);
											g.FillRect((float)(selectLeft - 1), (float)(curY - 1), (float)(selectRight - selectLeft + 2), 14f);
											textColor = AppData.COLOR_SELECT_TEXT;
										}
										this.apdat_.DrawSpeicalEffectIcon(g, curX, curY - 1, effectId, int.MaxValue, false);
										g.SetColor(textColor);
										g.DrawString((effectId == -1) ? string.Empty : this.apdat_.specialEffectData_[effectId].name_, (float)(curX + 40), (float)curY);
										// Effects with flag 2 show a value: image set 35 for
										// non-negative values without flag 4, otherwise 36. A
										// negative value is printed as its magnitude with a sign
										// glyph chosen for that image set.
										if (effectData != null && effectData.Check(2L))
										{
											if (isSelected)
											{
												g.SetColor(textColor);
											}
											else
											{
												g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
											}
											g.DrawString(MyFormBase.LT("效果"), (float)(rect[7] - 50), (float)curY, 4);
											int numImage = 36;
											if (!effectData.Check(4L) && effectValue >= 0)
											{
												numImage = 35;
											}
											string sign = string.Empty;
											if (effectValue < 0)
											{
												effectValue = -effectValue;
												if (numImage == 36)
												{
													sign = ";";
												}
												else
												{
													sign = "=";
												}
											}
											this.apdat_.DrawNumImage(g, numImage, sign, (long)java.lang.JMath.Abs(effectValue), string.Empty, (float)(rect[7] - 20), (float)(curY + 1), 0f, 4);
										}
										curY += rowHeight;
									}
								}
							}
						}
					}
					finally
					{
						this.drawAirplaneViewRenderPlane_ = true;
					}
					// Tab 0 also gets a strip at the bottom with the plane's special effects and
					// its parts_[0] icons, right-aligned and 17 pixels apart, or 14 with six or
					// more slots.
					if (tab == 0)
					{
						g.SetColor(AppData.COLOR_RULED_LINE);
						g.DrawLine((float)(rect[9] + 2), (float)(rect[8] - 24), (float)(rect[7] - 3), (float)(rect[8] - 24), 1f);
						this.DrawSpecialEffect(g, rect[9] + 5, rect[8] - 20, airplane, 3, 2);
						if (airplane != null)
						{
							int slotCount = airplane.GetSpeck(10);
							int iconStep = 17;
							if (slotCount >= 6)
							{
								iconStep = 14;
							}
							for (int slot = 0; slot < slotCount; slot++)
							{
								// With 6 slots and a step of 14, slot 5 lands at rect[7]-21 and
								// slot 0 at rect[7]-91.
								int iconX = rect[7] - 5 - (slotCount - 1) * iconStep - 16 + slot * iconStep;
								this.apdat_.DrawIcon(g, iconX, rect[8] - 20 - 1, airplane.parts_[0][slot], true, true, true, true, null);
							}
						}
					}
					curY = MyFormBase.GetBoxFooterY(rect[8]);
					g.SetColor(0, 0, 0);
					// Footer buttons are highlighted when the slot list is not taking input. On
					// tabs 1 and 2 the flag was never set, so the footer is highlighted there.
					selectable = !selectable;
					if (this.type_ == TYPE_TRUNK_PUSH_SELECT || this.type_ == TYPE_TRUNK_POP_SELECT)
					{
						string checkText = string.Empty;
						if (this.type_ == TYPE_TRUNK_PUSH_SELECT)
						{
							checkText = MyFormBase.LT("飞姬预存");
						}
						if (this.type_ == TYPE_TRUNK_POP_SELECT)
						{
							checkText = MyFormBase.LT("取出飞行姬");
						}
						// Trunk push/pop footer: a checkbox with its label centred at x 120.
						// selectList_[page_] marks this plane as chosen, and the whole checkbox is
						// one touch target.
						int checkWidth = g.StringWidth(checkText) + 14;
						int checkX = 120 - checkWidth / 2;
						bool isInitial = false;
						// A page that appears in ary3_ counts as chosen from the start, and its
						// chosen highlight uses a different colour from planes chosen afterwards.
						for (int i = 0; i < this.ary3_.Size(); i++)
						{
							if (this.page_ == (int)this.ary3_.ElementAt(i))
							{
								isInitial = true;
							}
						}
						if (this.selectList_[this.page_])
						{
							g.SetColor(TYPE_NEW_FIELD, 255, TYPE_TRIAL_LIST);
							if (isInitial)
							{
								g.SetColor(255, TYPE_AIRPLANE_BOOK, TYPE_NEW_FIELD);
							}
							g.FillRect((float)(checkX - 10), (float)(curY - 1), (float)(checkWidth + 20), 14f);
						}
						g.SetColor(0, 0, 0);
						g.FillRect((float)(checkX + 1), (float)(curY + 1), 10f, 10f);
						g.SetColor(245, 245, 245);
						g.FillRect((float)(checkX + 2), (float)(curY + 2), 8f, 8f);
						if (this.selectList_[this.page_])
						{
							this.apdat_.resCom_.DrawSeb(g, (float)(checkX + 2), (float)(curY - 1), TYPE_POWERUP_CHARA_PLAN);
						}
						g.SetColor(30, 30, 30);
						g.DrawString(checkText, (float)(checkX + 14), (float)curY);
						// The pointer sprite beside the checkbox loops through all its frames
						// using loopCounter_ modulo the frame count.
						this.apdat_.resCom_.DrawSeb(g, (float)(checkX - 8), (float)(curY + 6), 2, this.loopCounter_ % this.apdat_.resCom_.seb[2].GetMaxFrame());
						surface.GameView.AddTouch(g, 2, checkX, curY, checkWidth, 12, 1441793);
					}
					else if (this.type_ == TYPE_PAINT_PLANE)
					{
						// The paint button text turns grey when the airplane's data has
						// colorPattern_ 0 or the airplane's state_ is 1, but the touch is still
						// registered.
						if (airplane.GetData().colorPattern_ == 0)
						{
							g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
						}
						if (airplane.state_ == 1)
						{
							g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
						}
						int[] button = this.DrawCommand(g, MyFormBase.LT("选择颜色环"), 120, curY, 2, selectable, 10, selectable);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
					}
					else if (this.type_ == 23)
					{
						pilot = null;
						// qlist2_ holds pairs of character and airplane indexes. The last pair
						// naming this airplane gives its current pilot, and the button offers
						// boarding if there is none or it is chara_, otherwise a swap.
						for (int i = 0; i < this.qlist2_.Length; i++)
						{
							if (this.qlist2_[i][0] != -1 && this.qlist2_[i][1] != -1 && airplane == this.apdat_.airplanes_.ElementAt(this.qlist2_[i][1]))
							{
								pilot = this.apdat_.characters_[this.qlist2_[i][0]];
							}
						}
						g.SetColor(0, 0, 0);
						int[] button = this.DrawCommand(g, (pilot == this.chara_ || pilot == null) ? MyFormBase.LT("搭乘") : MyFormBase.LT("交换乘坐姬"), 120, curY, 2, selectable, 10, selectable);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
					}
					else if (this.type_ == 34)
					{
						// The customize footer lists the equipped parts icons 17 pixels apart from
						// the left edge, next to the next button.
						int slotCount = airplane.GetSpeck(10);
						for (int slot = 0; slot < slotCount; slot++)
						{
							int iconX = rect[9] + slot * 17;
							this.apdat_.DrawIcon(g, iconX, curY - 2, airplane.parts_[0][slot], true, true, true, true, null);
						}
						if (airplane.state_ == 1)
						{
							g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
						}
						int[] button = this.DrawCommand(g, MyFormBase.LT("下一次"), TYPE_PHOTO_BONUS, curY, 2, selectable, 10, selectable);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
					}
					else if (this.type_ == TYPE_COMPOSE_PLANE_SELECT)
					{
						this.apdat_.resCom_.DrawSeb(g, (float)rect[9], (float)(curY + 1), TYPE_SALVAGE);
						int expLeft = rect[9] + 18;
						int expRight = TYPE_ADVENTURE_PLAN;
						// The exp gauge spans from rect[9]+18 to TYPE_ADVENTURE_PLAN. The
						// "exp/next" numbers are left out when GetNextExp returns -1.
						this.apdat_.DrawExpGauge(g, expLeft, curY, expRight - expLeft, airplane.exp_, airplane.GetNextExp(), 0L);
						if (airplane.GetNextExp() != -1)
						{
							g.PushFont(10);
							g.SetColor(30, 30, 30);
							g.DrawString(string.Concat(new object[]
							{
								string.Empty,
								airplane.exp_,
								"/",
								airplane.GetNextExp()
							}), (float)(expRight + 2), (float)(curY + 1));
							g.PopFont();
						}
						g.SetColor(0, 0, 0);
						int[] button = this.DrawCommand(g, MyFormBase.LT("下一次"), TYPE_MEDAL_SHOP2, curY, 2, selectable, 10, selectable);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
					}
					else if (this.type_ == TYPE_BUY_PLANE_SELECT)
					{
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawString(MyFormBase.LT("购买费用"), (float)(rect[9] + 15), (float)curY);
						// The purchase price turns red when CheckMoney fails, and the buy button
						// stays registered either way.
						long price = airplane.GetPrice();
						g.SetColor(30, 30, 30);
						if (!this.apdat_.CheckMoney(price))
						{
							g.SetColor(255, 0, 0);
						}
						g.DrawString(MyFormBase.YEN(price), 145f, (float)curY, 4);
						g.SetColor(0, 0, 0);
						int[] button = this.DrawCommand(g, MyFormBase.LT("购买"), TYPE_DIALOG_STAMINA, curY, 2, selectable, 5, selectable);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
					}
					else if (this.type_ == TYPE_SALE_PLANE_SELECT || this.type_ == TYPE_SALE_PLANE_SELECT2)
					{
						// The sale footer moves down one pixel when the trunk row is shown. Sell
						// registers 786432 and store 786433, and each is highlighted only when
						// select2_ matches.
						if (showTrunk)
						{
							curY++;
						}
						this.apdat_.DrawResident(g, rect[9] + 3, curY + 13, 1, 1, this.apdat_.characters_[12]);
						g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
						g.DrawString(MyFormBase.LT("买进价格"), (float)(rect[9] + 15), (float)curY);
						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.YEN(airplane.GetPurchasePrice()), 145f, (float)curY, 4);
						int[] button = this.DrawCommand(g, MyFormBase.LT("卖出"), TYPE_DIALOG_STAMINA, curY, 2, selectable && this.select2_ == 0, 5, selectable && this.select2_ == 0, Graphics.GetColorOfRGB(255, 0, 0));
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 786432, TouchOption.Create().ExtendValues(1441793));
						if (showTrunk)
						{
							curY += extraHeight - 1;
							this.apdat_.DrawResident(g, rect[9] + 3, curY + 13, 1, 1, this.apdat_.characters_[34]);
							g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
							g.DrawString(MyFormBase.LT("姬库"), (float)(rect[9] + 15), (float)curY);
							g.SetColor(30, 30, 30);
							// The trunk count and capacity are joined with a tab into one argument
							// for the "<0>/<1>" template.
							g.DrawString(MyFormBase.LT("<0>/<1>姬", this.apdat_.trunkAirplanes_.Size() + "\t" + this.apdat_.GetTrunkMax()), 145f, (float)curY, 4);
							g.SetColor(30, 30, 30);
							button = this.DrawCommand(g, MyFormBase.LT("预备"), TYPE_DIALOG_STAMINA, curY, 2, selectable && this.select2_ == 1, 5, selectable && this.select2_ == 1);
							surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 786433, TouchOption.Create().ExtendValues(1441793));
						}
					}
					else if (this.type_ == MyFormBase.TYPE_ARENA_AIRPLANE_INFO)
					{
						g.SetColor(0, 0, 0);
						int[] button = this.DrawCommand(g, MyFormBase.LT("看见飞姬员"), 120, curY, 2, true, 10, true);
						surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1507328);
					}
					else if (tab == 0 || tab == 1)
					{
						// Usable planes (state_ 0) get tab-specific commands. Planes in other
						// states get recovery choices in the recovery window, or a single recover
						// button elsewhere.
						if (airplane.state_ == 0)
						{
							if (tab == 0)
							{
								if (this.mode_ == 1)
								{
									g.SetColor(TYPE_NEW_FIELD, TYPE_PAWN_SHOP, TYPE_TRIAL_LIST);
									g.DrawString(MyFormBase.LT("减少的重量"), 120f, (float)curY, 2);
								}
								else
								{
									for (int command = 0; command < 2; command++)
									{
										int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9], rect[7], 0, command, 2);
										string commandText = string.Empty;
										if (command == 0)
										{
											commandText = MyFormBase.LT("姬体修理");
											if (airplane.GetRepairCost() > 0)
											{
												commandText = MyFormBase.LT("姬体修理");
											}
										}
										else
										{
											commandText = MyFormBase.LT("强化");
										}
										int commandWidth = g.StringWidth(commandText);
										// The repair button is widened for its cost: 14 pixels for
										// the icon, 8 per digit, and 2 spare. A 1250 cost has 4
										// digits and adds 48 pixels.
										if (command == 0 && airplane.GetRepairCost() > 0)
										{
											commandWidth += (14 + Util.GetNumFigures(airplane.GetRepairCost()) * 8 + 2);
										}
										int commandX = area[2] - commandWidth / 2;
										int[] button = this.DrawCommand(g, string.Empty, commandX - 5, curY, commandWidth + 10, 2, selectable && this.select2_ == command, selectable && this.select2_ == command);
										g.SetColor(0, 0, 0);
										if (selectable && this.select2_ == command)
										{
											g.SetColor(AppData.COLOR_COMMAND_TEXT);
										}
										if (command == 0)
										{
											int repairCost = airplane.GetRepairCost();
											if (repairCost <= 0)
											{
												g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
											}
											else
											{
												this.apdat_.resCom_.DrawSeb(g, (float)commandX, (float)curY, TYPE_CHOOSE_PARTS_SE);
												commandX += 14;
												// The cost uses image set 38 when it does not exceed
												// save_.ints[15] and 41 otherwise. The label then
												// starts after the icon and the digits.
												this.apdat_.DrawNumImage(g, (repairCost <= (int)this.apdat_.save_.ints[15]) ? 38 : 41, (long)repairCost, (float)commandX, (float)curY, 0, 0);
												commandX += Util.GetNumFigures(repairCost) * 8 + 2;
											}
										}
										g.DrawString(commandText, (float)commandX, (float)curY);
										surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 786432 | command, TouchOption.Create().ExtendValues(1441793));
									}
								}
							}
							else
							{
								// Tab 1 footer: a payload bar to the left and the customize button
								// centred in the remaining width, greyed when flag 1024 is not
								// set.
								int payloadRight = rect[7] - TYPE_LVUP_TECHNOLOGY_CONFIRM;
								this.apdat_.DrawPayload(g, AirplaneData.SPECKNAMES[8], rect[9], curY, payloadRight - 5, airplane.GetWeightParts(), airplane.GetWeightArms(), airplane.GetSpeck(8), null, null, true, 1, false);
								if (!this.apdat_.Check(1024L))
								{
									g.SetColor(TYPE_DECORATION_INFO, TYPE_DECORATION_INFO, TYPE_DECORATION_INFO);
								}
								int[] button = this.DrawCommand(g, MyFormBase.LT("定制姬体"), payloadRight + (rect[7] - payloadRight) / 2, curY, 2, selectable, 5, selectable);
								surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
							}
						}
						else if (this.type_ == TYPE_LOST_PLANE)
						{
							for (int command = 0; command < 2; command++)
							{
								string commandText = (command == 0) ? MyFormBase.LT("<pic=gold>回收价格") : MyFormBase.LT("<pic=medal>奖牌回收");
								int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9], rect[7], 10, command, 2);
								g.SetColor(0, 0, 0);
								int[] button = this.DrawCommand(g, commandText, area[2], curY, 2, this.select2_ == command, 5, this.select2_ == command);
								surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 786432 | command, TouchOption.Create().ExtendValues(1441793));
							}
						}
						else
						{
							g.SetColor(0, 0, 0);
							int[] button = this.DrawCommand(g, MyFormBase.LT("姬体回收"), 120, curY, 2, true, 10, true);
							surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], 1441793);
						}
					}
					else if (tab == 2 && airplane != null && effectTable != null && this.qlist1_[tab][0] < effectTable.Length)
					{
						// Tab 2 footer: the selected effect's explanation, with its value put into
						// the text through StringUtil.Replace.
						int[] entry = effectTable[this.qlist1_[tab][0]];
						g.SetColor(30, 30, 30);
						g.DrawString2(kairo.unity.util.StringUtil.Replace(this.apdat_.specialEffectData_[entry[0]].explain_, java.lang.JString.ValueOf(entry[1])), 120f, (float)curY, 2);
					}
				}
			}
			else
			{
				this._draw2a(g);
			}
		}

		/// <summary>
		/// Every frame's drawing goes through _draw2.
		/// </summary>
		public override void Draw(Graphics g)
		{
			this._draw2(g);
		}

		/// <summary>
		/// Draws the simpler dialogs: a talk window, a stacked choice list, paged news, and text
		/// dialogs with a button row. Other types draw nothing.
		/// </summary>
		private void _draw2a(Graphics g)
		{
			if (this.type_ == 0)
			{
				// talkType_ 2 has no speaker, so the window has no title or portrait. Otherwise
				// humanCharaIndex_ picks the character whose name becomes the title.
				Character speaker = (this.talkType_ == 2) ? null : this.apdat_.characters_[this.humanCharaIndex_];
				int[] rect = this.DrawWindow(g, 222, 96, (speaker == null) ? null : speaker.name_, 8, 0, 0, 0, 0, 1);
				if (speaker != null)
				{
					this.apdat_.DrawHuman(g, rect[9] + 14, rect[8] - 8, 1, 0, speaker, 0, 0, -1);
				}
				// The text layout is aligned to the window's right edge, leaving room on the left
				// for the portrait.
				this.textLay_.Draw(g, (float)(rect[7] - this.textLay_.width_), (float)(rect[6] + 6));
			}
			else if (this.type_ == 7)
			{
				// The choice window grows by 24 pixels per choice, and each choice is centred at x
				// 120 in its own 24-pixel row.
				int[] rect = this.DrawWindow(g, 222, 36 + this.eventTexts_.Length * 24, null, 8, 0, 0, 0, 0, 1);
				for (int i = 0; i < this.eventTexts_.Length; i++)
				{
					this.DrawChoice(g, this.eventTexts_[i], 120, rect[6] + 8 + i * 24, i);
				}
			}
			else if (this.type_ == 11)
			{
				int[] rect = this.DrawWindow(g, 222, this.NEWS_LINES * 18 + 60, (string)this.object_, 8, 24, 0, 4, this.page_, this.pagesNum_);
				this.textLay_.Draw(g, (float)(120 - this.textLay_.width_ / 2), (float)(rect[6] + 6), this.page_ * this.NEWS_LINES, this.NEWS_LINES);
			}
			else if (this.type_ == 1 || this.type_ == 14 || this.type_ == MyFormBase.TYPE_DIALOG_MEDAL || this.type_ == MyFormBase.TYPE_DIALOG_STAMINA || this.type_ == MyFormBase.TYPE_DIALOG_MONEY || this.type_ == MyFormBase.TYPE_DIALOG_INSTALL)
			{
				// The message is laid out 190 pixels wide and the window is the text height plus
				// 80 pixels. Medal and money dialogs also show value1_ with an icon at the
				// bottom-right.
				TextLayout layout = MyFormBase.CreateTextLayout(190, 0, 0, AppData.COLOR_FONT_BLACK, 4, this.text_);
				int[] rect = this.DrawWindow(g, 222, layout.GetHeight() + 80, null, 8, 24, 0, 4, 0, 1);
				layout.Draw(g, (float)(rect[9] + 8), (float)(rect[6] + 8));
				if (this.type_ == MyFormBase.TYPE_DIALOG_MEDAL || this.type_ == MyFormBase.TYPE_DIALOG_MONEY)
				{
					this.apdat_.resCom_.DrawSeb(g, (float)(rect[7] - 48), (float)(rect[8] - 18), 38);
					g.SetColor(AppData.COLOR_FONT_BLACK);
					this.apdat_.DrawNumImage(g, 38, (long)this.value1_, (float)(rect[7] - 8), (float)(rect[8] - 18), 0, 4);
				}
				// Buttons split the width evenly and are centred in their part, and a button's
				// touch value is its index.
				for (int i = 0; i < this.selectButtons_.Length; i++)
				{
					int[] area = this.apdat_.GetEvenlyDivisionArea(rect[9], rect[7], 10, i, this.selectButtons_.Length);
					this.DrawChoice(g, this.selectButtons_[i], area[2], MyFormBase.GetBoxFooterY(rect[8]), i);
				}
			}
		}

		/// <summary>
		/// Draws one command button, highlighted when select_ equals index, and registers it as a
		/// touch whose value is the index, so the touch handler and keyboard selection use the same
		/// numbering.
		/// </summary>
		private void DrawChoice(Graphics g, string text, int x, int y, int index)
		{
			bool selected = this.select_ == index;
			g.SetColor(selected ? AppData.COLOR_COMMAND_TEXT : AppData.COLOR_FONT_BLACK);
			int[] button = this.DrawCommand(g, text, x, y, 2, selected, 10, selected);
			surface.GameView.AddTouch(g, 2, button[0], button[1], button[2], button[3], index);
		}

		/// <summary>
		/// Short form for a view with the ground 10 pixels above its bottom, scrolling on, and the
		/// plane placed across the full view width.
		/// </summary>
		private void DrawAirplaneView(Graphics g, int x, int y, int width, int height, Airplane airplane, int scale)
		{
			this.DrawAirplaneView(g, x, y, width, height, y + height - 10, airplane, true, width, scale);
		}

		/// <summary>
		/// Draws the hanger background at scale/100, then the airplane unless
		/// drawAirplaneViewRenderPlane_ is false. The plane is centred in viewWidth, or aligned to
		/// the right edge when wider than it, and clipped to the view.
		/// </summary>
		private void DrawAirplaneView(Graphics g, int x, int y, int width, int height, int groundY, Airplane airplane, bool scroll, int viewWidth, int scale)
		{
			this.DrawHanger(g, x, y, width, height, groundY, (float)scale / 100f, scroll);
			if (this.drawAirplaneViewRenderPlane_)
			{
				// The render rect is measured at the same scale as the drawing, so the width check
				// matches what will be drawn. It is also stored in drawAirplaneView_result[0] for
				// later use by the caller.
				int[] renderRect = Fighter.GetRenderRect(airplane.GetShapePattern(0), 2, (float)scale / 100f, 0f, false);
				int[] position = this.drawAirplaneView_buffer[0];
				position[0] = x + viewWidth / 2;
				position[1] = groundY;
				// For example with a 100-pixel viewWidth and a 140-pixel render width, x becomes
				// x+100-renderRect[0]-140, which puts the plane's right edge at the view's right
				// edge.
				if (renderRect[2] > viewWidth)
				{
					position[0] = x + viewWidth - renderRect[0] - renderRect[2];
				}
				this.drawAirplaneView_result[0] = renderRect;
				g.SetClip((float)x, (float)y, (float)width, (float)height);
				this.apdat_.DrawAirplane(g, position[0], position[1], 0, 2, airplane, 0, null, 3, scale, true, 0, false);
				g.ClearClip();
			}
		}
	}
}
