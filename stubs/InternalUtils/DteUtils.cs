// Replacement for the Visual Studio helpers of the T&M framework's internal utilities (not
// available here).
using System;

namespace Agilent.TMFramework.InternalUtils
{
	public class DteUtils
	{
		public static bool IsVisualStudioVersion71OrGreater(string version) { throw new NotImplementedException(); }
	}
}
