// A small replacement for the maker's UI framework (kairo.unity.util), written from this code's calls.
namespace kairo.unity.util
{
	public static class StringUtil
	{
		public static string[] Split(string text, string separator, bool option1 = false, bool option2 = false, bool option3 = false)
		{
			return text.Split(separator);
		}

		public static string Replace(string text, string arg)
		{
			if (arg == null)
			{
				return text;
			}
			string[] args = arg.Split("\t");
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", args[i]);
			}
			return text;
		}
	}
}
