/*
 * Airplane model data: shared name tables for types and specks, and per-model name, type, shape,
 * colour pattern and price. SPECKICONS holds -1 except at indices 14 to 17, the same indices
 * DEFSPECKSHOWS lists.
 */
namespace data
{
	public class AirplaneData
	{
		public static string[] TYPENAMES = { "战斗", "攻击", "支援" };
		public static string[] SPECKNAMES = { "重量", "耐久", "攻击", "防御", "速度", "机动", "格斗", "射击", "载重" };
		public static int[] MAINSPECKS = { 2, 3, 4, 5 };
		public static int[] COMPATI_SPECKS = { 6, 7 };
		public static int[] DEFSPECKSHOWS = { 14, 15, 16, 17 };
		public static int[] SPECKICONS = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 0, 1, 2, 3 };

		public string name_;
		public int type_;
		public int shape_;
		public int colorPattern_;
		public long price_;

		/// <summary>
		/// Counts how many descending limits the value falls below: 150 and up gives 0, 120–149
		/// gives 1, 100–119 gives 2, 80–99 gives 3, and below 80 gives 4.
		/// </summary>
		public static int GetCompatiFromValue(int value)
		{
			int[] limits = { 150, 120, 100, 80 };
			int grade = 0;
			while (grade < limits.Length && value < limits[grade])
			{
				grade++;
			}
			return grade;
		}

		public string GetName()
		{
			return this.name_;
		}
	}
}
