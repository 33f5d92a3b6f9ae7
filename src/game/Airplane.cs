/*
 * An owned airplane that points at its AirplaneData model for type, shape and price and keeps its
 * own specks_ and parts. parts_[0] is the body group and parts_[1] the arms group. Weights and the
 * special-effect table are recomputed from the parts on each call.
 */
using System.Collections.Generic;
using data;

namespace game
{
	public class Airplane
	{
		public string name_;
		public AirplaneData data_;
		public int level_;
		public int state_;
		public long exp_;
		public long nextExp_ = -1;
		public int durability_;
		public int repairCost_;
		public long purchasePrice_;
		public int[] specks_;
		public Parts[][] parts_;

		/// <summary>
		/// The model's shape plus an offset; AppData.DrawAirplane passes 0.
		/// </summary>
		public int GetShapePattern(int index)
		{
			return this.data_.shape_ + index;
		}

		public string GetName()
		{
			return this.name_;
		}

		public AirplaneData GetData()
		{
			return this.data_;
		}

		public int GetPlaneType()
		{
			return this.data_.type_;
		}

		public int GetSpeck(int speckId)
		{
			return this.specks_[speckId];
		}

		public bool IsArmsBonus(Parts parts)
		{
			return parts.bonusType_ == this.GetPlaneType();
		}

		public int GetWeightParts()
		{
			int weight = 0;
			// Sums part speck 0 over the body group, counting null slots as zero. A part
			// referenced twice is counted twice.
			foreach (Parts parts in this.parts_[0])
			{
				weight += (parts == null) ? 0 : parts.GetSpeck(0);
			}
			return weight;
		}

		public int GetWeightArms()
		{
			int weight = 0;
			// Each weapon weighs speck 0 times its use count: weight 10 with useMax 20 adds 200.
			foreach (Parts parts in this.parts_[1])
			{
				weight += (parts == null) ? 0 : parts.GetSpeck(0) * parts.GetUseMax();
			}
			return weight;
		}

		public int[][] GetSpecialEffectRenderTable()
		{
			// Merges effects by id across all groups in first-seen order and sums their values:
			// {0,5},{0,5},{1,3} gives {0,10},{1,3}. New rows are copies, so the += below never
			// changes a part's own effect arrays.
			List<int[]> table = new List<int[]>();
			foreach (Parts[] group in this.parts_)
			{
				foreach (Parts parts in group)
				{
					for (int i = 0; parts != null && i < parts.specialEffects_.Size(); i++)
					{
						int[] effect = (int[])parts.specialEffects_.ElementAt(i);
						int[] row = table.Find(entry => entry[0] == effect[0]);
						if (row == null)
						{
							table.Add(new int[] { effect[0], effect[1] });
						}
						else
						{
							row[1] += effect[1];
						}
					}
				}
			}
			return table.ToArray();
		}

		public long GetNextExp()
		{
			return this.nextExp_;
		}

		public long GetPrice()
		{
			return this.data_.price_;
		}

		public long GetPurchasePrice()
		{
			return this.purchasePrice_;
		}

		public int GetRepairCost()
		{
			return this.repairCost_;
		}
	}
}
