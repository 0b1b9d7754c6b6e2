// Stand-in for Mono.Android's Android.Runtime.TypeManager: the Java-package-to-managed-type lookups
// a binding registers, and the lookup in its "JavaName:ManagedName" tables.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public static class TypeManager
	{
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages) {
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages [packages [i]] = list = new List<Converter<string, Type>> ();
					list.Add (lookups [i]);
				}
			}
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			// Checks every mapping in turn, so, unlike Mono.Android's binary search, the mappings
			// need not be sorted.
			foreach (var mapping in mappings) {
				if (mapping.StartsWith (javaType + ":", StringComparison.Ordinal))
					return mapping.Substring (javaType.Length + 1);
			}
			return null;
		}
	}
}
