// A small replacement for the maker's Java-compatibility layer (java.lang), written from this code's calls.
using System;
using System.Globalization;

namespace java.lang
{
	/// <summary>
	/// The stubbed Math.Abs throws OverflowException for int.MinValue, where Java's Math.abs
	/// returns int.MinValue.
	/// </summary>
	public interface JRunnable
	{
	}

	public static class JInteger
	{
		public static int ParseInt(string s)
		{
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}

	public static class JSystem
	{
		public static void Arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			Array.Copy((Array)src, srcPos, (Array)dest, destPos, length);
		}
	}

	public static class JMath
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public static class JString
	{
		public static string ValueOf(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}

	public static class StringEx
	{
		public static int Length(string s)
		{
			return (s == null) ? 0 : s.Length;
		}
	}
}
