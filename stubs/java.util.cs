// A small replacement for the maker's Java-compatibility layer (java.util), written from this code's calls.
using System;
using System.Collections.Generic;

namespace java.util
{
	/// <summary>
	/// Unlike Java's Vector, this list is not synchronized.
	/// </summary>
	public class Vector
	{
		private List<object> items_ = new List<object>();

		public void AddElement(object obj)
		{
			this.items_.Add(obj);
		}

		public int Size()
		{
			return this.items_.Count;
		}

		public object ElementAt(int index)
		{
			return this.items_[index];
		}
	}

	public static class JTool
	{
		public static T MakeArray<T>(params int[] lengths)
		{
			return (T)(object)MakeArray(typeof(T), lengths, 0);
		}

		private static Array MakeArray(Type type, int[] lengths, int depth)
		{
			Type elementType = type.GetElementType();
			Array array = Array.CreateInstance(elementType, lengths[depth]);
			if (depth + 1 < lengths.Length)
			{
				for (int i = 0; i < lengths[depth]; i++)
				{
					array.SetValue(MakeArray(elementType, lengths, depth + 1), i);
				}
			}
			return array;
		}
	}
}
