// Replacement for the Visual Studio helpers of the T&M framework's internal utilities (not
// available here).
using System;
using System.Globalization;

namespace Agilent.TMFramework.InternalUtils
{
	public class DteUtils
	{
		// True for a DTE.Version "major.minor" of 7.1 or later ("7.10" is Visual Studio .NET 2003,
		// "8.0" Visual Studio 2005); false for earlier versions and for text that is not a version.
		public static bool IsVisualStudioVersion71OrGreater(string version)
		{
			string[] parts = version == null ? new string[0] : version.Trim().Split('.');
			int major;
			int minor = 0;
			if (parts.Length < 1 || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out major) ||
				(parts.Length > 1 && !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out minor)))
			{
				return false;
			}
			return major > 7 || (major == 7 && minor >= 1);
		}
	}
}
