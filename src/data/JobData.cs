/*
 * Job definition; a nextLevel_ of -1, the default, makes Character.CheckJobChange false.
 */
namespace data
{
	public class JobData
	{
		public int icon_;
		public string name_;
		public int nextLevel_ = -1;
		public int[][] skillTable_;
	}
}
