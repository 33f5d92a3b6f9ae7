/*
 * Item instance whose name comes from its shared ItemData.
 */
using data;

namespace game
{
	public class Item
	{
		public ItemData data_;

		public string GetName()
		{
			return this.data_.GetName();
		}
	}
}
