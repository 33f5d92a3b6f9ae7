/*
 * Skill definition; DrawIcon draws icon_ from sprite set 76.
 */
namespace data
{
	public class SkillData
	{
		public int id_;
		public int icon_;
		public string name_;
		public int type_;

		public int GetSkillType()
		{
			return this.type_;
		}
	}
}
