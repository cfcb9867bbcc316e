using System;
using System.Collections;
using System.Reflection;

namespace SelraRex
{
	/// <summary>
	/// Handles loading and caching of all assemblies loaded by DALLELIA scenes.
	/// </summary>
	internal static class AssemblyManager
	{
		private static Hashtable loadedAssemblies;

		/// <summary>
		///  Loads the given assembly with the associated debug database.
		/// </summary>
		/// <returns>
		/// A <see cref="Type"/>
		/// </returns>
		/// <param name='LoaderTypeName'>
		/// Loader type name.
		/// </param>
		/// <param name='AssemblyBytes'>
		/// Assembly bytes.
		/// </param>
		/// <param name='AssemblyBytesDB'>
		/// Assembly bytes db.
		/// </param>
		public static Type GetLoader(string LoaderTypeName, byte[] AssemblyBytes, byte[] AssemblyBytesDB)
		{
			// The cache is created lazily, so the first call builds it.
			if (loadedAssemblies == null)
			{
				loadedAssemblies = new Hashtable();
			}
			
			Assembly assembly = null;
			
			// Keyed by loader type name, not by the bytes: a second bundle naming the same loader
			// type reuses the first assembly and its bytes are ignored.
			if (loadedAssemblies.ContainsKey(LoaderTypeName))
			{
				assembly = (Assembly)loadedAssemblies[LoaderTypeName];
			}
			else 
			{
				if (AssemblyBytesDB == null)
				{
					assembly = Assembly.Load(AssemblyBytes);
				}
				else
				{
					assembly = Assembly.Load(AssemblyBytes, AssemblyBytesDB);
				}
				
				// Cache assembly
				loadedAssemblies.Add(LoaderTypeName, assembly);
			}
			
			// Returns null when the assembly has no type of that name; callers must check.
			return assembly.GetType(LoaderTypeName);
		}
	}
}
