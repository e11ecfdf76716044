/*
 * Lowercases the first character using the invariant culture. Null, empty and one-character
 * strings come back unchanged.
 */
namespace System
{
	public static class StringExtensions
	{
		public static String ToCamelCase(this String str)
		{
			if(!String.IsNullOrEmpty(str) && str.Length > 1)
				return Char.ToLowerInvariant(str[0]) + str.Substring(1);
			return str;
		}
	}
}
