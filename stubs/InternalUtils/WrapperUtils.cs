// Replacement for the wrapper assembly helpers of the T&M framework's internal utilities (not
// available here): where the .NET wrapper of a VXIplug&play or IVI-C driver lives.
using System;

namespace Agilent.TMFramework.InternalUtils
{
	public class VxipnpWrapperUtils
	{
		public static string WrapperFileName(string prefix) { throw new NotImplementedException(); }
		public static string PathToExistingWrapper(string prefix) { throw new NotImplementedException(); }
		public static string UserCreatedWrapperFullFileName(string prefix) { throw new NotImplementedException(); }
		public static string F1HelpPreWrappedFullFileName(string prefix) { throw new NotImplementedException(); }
	}

	public class IviCWrapperUtils
	{
		public static string WrapperFileName(string prefix) { throw new NotImplementedException(); }
		public static string PathToExistingWrapper(string prefix) { throw new NotImplementedException(); }
		public static string UserCreatedWrapperFullFileName(string prefix) { throw new NotImplementedException(); }
	}
}
