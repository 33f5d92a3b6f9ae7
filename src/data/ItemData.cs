/*
 * Item definition: name, icon frame for AppData.DrawIcon, and the medal cost, which defaults to 0.
 */
namespace data
{
	public class ItemData
	{
		public static string[] CATEGORYNAMES = { "帽子", "衣服", "饰品", "护符" };

		public string name_;
		public int icon_;
		public int medalCost_;

		public string GetName()
		{
			return this.name_;
		}

		public int GetMedalCost()
		{
			return this.medalCost_;
		}
	}
}
