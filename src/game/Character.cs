/*
 * A character record. Its job is looked up in AppData.jobData_ by job_, so job_ must be a valid
 * index there. Type, level and job drive the mercenary and job-change checks, and status, skill
 * and equipment arrays are read by index.
 */
using System;
using data;
using main;

namespace game
{
	public class Character
	{
		public static int[] SUB_STATUS = { 0, 1 };
		public static int[] MAIN_STATUS = { 2, 3, 4, 5, 6 };
		public static string[] STATUSNAME = { "体力", "幸运", "格斗", "射击", "防御", "回避", "技术" };
		public static int[] EQUIP_TO_CATEGORY = { 0, 1, 2, 3 };
		private static string[] TYPENAMES = { "成员", "佣兵", "佣兵", "队长", "弟子" };

		public int id_;
		public int type_;
		public int state_;
		public string name_;
		public int job_;
		public int level_;
		public int energy_;
		public int energyMax_;
		public int sortieRemain_;
		public int belongTeamId_;
		public int mercenaryCount_;
		public int helperCount_;
		public int[] status_;
		public int[] estimation_;
		public int[] equipSkill_;
		public long[] skillLevel_;
		public long[] skillLevelMax_;
		public Item[] equips_;
		public Airplane plane_;

		public JobData GetJob()
		{
			return AppData.GetInstance().jobData_[this.job_];
		}

		public bool IsMercenary()
		{
			// Types 1 and 2 are mercenaries. TYPENAMES below gives both the same label.
			return this.type_ == 1 || this.type_ == 2;
		}

		public int GetEnergyMax()
		{
			return this.energyMax_;
		}

		public int GetNextJobLevel()
		{
			return this.GetJob().nextLevel_;
		}

		public bool CheckJobChange()
		{
			// Requires a non-mercenary whose job sets a next level and whose level has reached it:
			// level 12 against nextLevel_ 10 passes.
			return !this.IsMercenary() && this.GetNextJobLevel() != -1 && this.level_ >= this.GetNextJobLevel();
		}

		public int GetSortieRemain()
		{
			return this.sortieRemain_;
		}

		public string GetBelongTeamName()
		{
			return AppData.GetInstance().GetTeamName(this.belongTeamId_);
		}

		public int GetStatus(int statusId)
		{
			return this.status_[statusId];
		}

		public int GetEquipSkillMax()
		{
			return this.equipSkill_.Length;
		}

		public bool CheckEquipSkill(int skillId)
		{
			return Array.IndexOf(this.equipSkill_, skillId) >= 0;
		}

		/// <summary>
		/// A weighted average scaled by 100, where the count at index k is worth k+1: {1,2,1} gives
		/// 8*100/4 = 200. An all-zero array gives 0 instead of dividing by zero.
		/// </summary>
		public int GetEstimateRating()
		{
			int count = 0;
			int stars = 0;
			for (int k = 0; k < this.estimation_.Length; k++)
			{
				count += this.estimation_[k];
				stars += this.estimation_[k] * (k + 1);
			}
			return (count == 0) ? 0 : stars * 100 / count;
		}

		public int[][] GetSkillTable()
		{
			return this.GetJob().skillTable_;
		}

		public string GetTypeName()
		{
			// type_ must be in 0–4, the range of TYPENAMES.
			return TYPENAMES[this.type_];
		}
	}
}
