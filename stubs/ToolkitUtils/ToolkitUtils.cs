// Replacement for the helpers of the T&M toolkit utilities (not available here): what the
// wizard asks of a driver's .NET wrapper assembly.
using System;
using System.IO;
using System.Reflection;

namespace Agilent.TMToolkit.Utils
{
	public class ToolkitUtils
	{
		// Name and namespace of the wrapper's public class named after the prefix (ignoring case);
		// both empty when the assembly cannot be loaded or has no such class. path is the
		// assembly file, or its folder with fileName in it.
		public static void GetClassNameNameSpaceFromWrapper(string prefix, string fileName, string path, ref string className, ref string nameSpace)
		{
			className = string.Empty;
			nameSpace = string.Empty;
			if (string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(path))
			{
				return;
			}
			if (Directory.Exists(path) && !string.IsNullOrEmpty(fileName))
			{
				path = Path.Combine(path, fileName);
			}
			Type[] types;
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			ResolveEventHandler resolve = delegate(object sender, ResolveEventArgs e)
			{
				// Dependencies of the wrapper are looked for beside it.
				string dependency = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(dependency) ? Assembly.LoadFrom(dependency) : null;
			};
			AppDomain.CurrentDomain.AssemblyResolve += resolve;
			try
			{
				// Loaded from its bytes: no file lock, and a wrapper rebuilt (or another one of
				// the same assembly name) is read afresh rather than taken from an earlier load.
				types = Assembly.Load(File.ReadAllBytes(path)).GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// Types whose dependencies are missing come back null; the others still count.
				types = e.Types;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				AppDomain.CurrentDomain.AssemblyResolve -= resolve;
			}
			foreach (Type t in types)
			{
				if (t != null && t.IsClass && t.IsPublic && string.Equals(t.Name, prefix, StringComparison.OrdinalIgnoreCase))
				{
					className = t.Name;
					nameSpace = t.Namespace == null ? string.Empty : t.Namespace;
					return;
				}
			}
		}
	}
}
