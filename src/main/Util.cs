/*
 * Easing2 offsets a zero-based Graph.Easing curve by from. GetNumFigures counts decimal digits of
 * the absolute value, widened to long so int.MinValue works.
 */
using System;
using kairo.unity.graph;

namespace main
{
	public static class Util
	{
		public static int Easing2(int from, int to, int frames, int frame, int power)
		{
			return from + Graph.Easing(0, to - from, frames, frame, power);
		}

		public static int GetNumFigures(int value)
		{
			return Math.Abs((long)value).ToString().Length;
		}
	}
}
