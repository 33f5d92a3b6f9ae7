// A small replacement for the maker's UI framework (kairo.unity.surface), written from this code's calls.
namespace kairo.unity.surface
{
	public class TouchOption
	{
		public int option_;
		public int[] values_;
		public int keys_;
		public int extendValue_;
		public int[] margin_ = new int[4];

		public static TouchOption Create(int option = 0)
		{
			return new TouchOption { option_ = option };
		}

		public static TouchOption Create(int[] values)
		{
			return new TouchOption { values_ = values };
		}

		public TouchOption Keys(int keys)
		{
			this.keys_ = keys;
			return this;
		}

		public TouchOption ExtendValues(int value)
		{
			this.extendValue_ = value;
			return this;
		}

		public TouchOption Margin(int left, int top, int right, int bottom)
		{
			this.margin_ = new int[] { left, top, right, bottom };
			return this;
		}
	}
}
