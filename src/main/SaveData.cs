/*
 * Saved values, sized TYPE_TOWN + 1 = 26, so valid slots are 0–25.
 */
namespace main
{
	public class SaveData
	{
		public long[] ints = new long[form.MyFormBase.TYPE_TOWN + 1];
	}
}
