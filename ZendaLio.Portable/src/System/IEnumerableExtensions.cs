/*
 * Concatenates the selector results with the separator after every element, including the last.
 * Items "a" and "b" give "a|b|", and an empty sequence gives an empty string.
 */
#region using
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
#endregion

namespace System
{
	public static class IEnumerableExtensions
	{
		public static String ConcatenateAll<T>(this IEnumerable<T> This, Func<T, String> selector, Char separator = '|')
		{
			return This.Aggregate(new StringBuilder(), (acc, x) =>
			{
				acc.Append(selector(x));
				acc.Append(separator);
				return acc;
			}).ToString();
		}
	}
}
