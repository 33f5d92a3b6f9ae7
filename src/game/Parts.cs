/*
 * Part or weapon record. specks_[0] is its weight, and specialEffects_ holds {effect id, value}
 * int arrays. bonusType_ defaults to -1 and is compared with the plane type in
 * Airplane.IsArmsBonus.
 */
using java.util;

namespace game
{
	public class Parts
	{
		public string name_;
		public int icon_;
		public int bonusType_ = -1;
		public int useMax_;
		public int effectSlot_;
		public int[] specks_;
		public Vector specialEffects_ = new Vector();

		public string GetName()
		{
			return this.name_;
		}

		public int GetSpeck(int speckId)
		{
			return this.specks_[speckId];
		}

		public int GetSpecialEffectSlot()
		{
			return this.effectSlot_;
		}

		public int GetUseMax()
		{
			return this.useMax_;
		}
	}
}
