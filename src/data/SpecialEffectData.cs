/*
 * Special-effect definition whose flags_ is tested bit by bit.
 */
namespace data
{
	public class SpecialEffectData
	{
		public string name_;
		public string explain_;
		public long flags_;

		/// <summary>
		/// True when any bit of flag is set: flags_ 6 with flag 2 gives true, flag 8 gives false.
		/// </summary>
		public bool Check(long flag)
		{
			return (this.flags_ & flag) != 0;
		}
	}
}
