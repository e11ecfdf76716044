// Stands in for Mono.Android (Java.Interop.TypeManager): there is no JVM here to hand Java class
// names over, so registered packages are never asked; a mapping table is still read as it is.
using System;

namespace Java.Interop {
	public static class TypeManager {
		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups) {}

		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			string prefix = javaType + ":";
			foreach (string mapping in mappings)
				if (mapping.StartsWith (prefix, StringComparison.Ordinal))
					return mapping.Substring (prefix.Length);
			return null;
		}
	}
}
