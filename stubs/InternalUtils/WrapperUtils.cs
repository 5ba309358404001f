// Replacement for the wrapper assembly helpers of the T&M framework's internal utilities (not
// available here): where the .NET wrapper of a VXIplug&play or IVI-C driver lives. The wrapper is
// <prefix>Wrapper.dll; one shipped with the driver (pre-wrapped) is used before one the wrapper
// generator built (user-created).
using System;
using System.IO;

namespace Agilent.TMFramework.InternalUtils
{
	public class VxipnpWrapperUtils
	{
		public static string WrapperFileName(string prefix)
		{
			return prefix + "Wrapper.dll";
		}

		// Pre-wrapped: $VXIPNPPATH/WinNT/<prefix>/<prefix>Wrapper.dll
		static string PreWrappedFullFileName(string prefix)
		{
			return Path.Combine(Path.Combine(VxipnpDriverFinder.VxipnpDriverBaseDir, prefix), WrapperFileName(prefix));
		}

		// The F1 help file beside the pre-wrapped wrapper: <prefix>F1Help.xml
		public static string F1HelpPreWrappedFullFileName(string prefix)
		{
			return Path.Combine(Path.GetDirectoryName(PreWrappedFullFileName(prefix)), prefix + "F1Help.xml");
		}

		// Where the wrapper generator writes: $VXIPNPPATH/WinNT/Wrappers/<prefix>Wrapper.dll
		public static string UserCreatedWrapperFullFileName(string prefix)
		{
			return Path.Combine(Path.Combine(VxipnpDriverFinder.VxipnpDriverBaseDir, "Wrappers"), WrapperFileName(prefix));
		}

		public static string PathToExistingWrapper(string prefix)
		{
			return IviCWrapperUtils.FirstExisting(PreWrappedFullFileName(prefix), UserCreatedWrapperFullFileName(prefix));
		}
	}

	public class IviCWrapperUtils
	{
		static string IviRoot
		{
			get { return VxipnpDriverFinder.Setting("IVIROOTDIR"); }
		}

		public static string WrapperFileName(string prefix)
		{
			return prefix + "Wrapper.dll";
		}

		// Where the wrapper generator writes: $IVIROOTDIR/Wrappers/<prefix>Wrapper.dll
		public static string UserCreatedWrapperFullFileName(string prefix)
		{
			return Path.Combine(Path.Combine(IviRoot, "Wrappers"), WrapperFileName(prefix));
		}

		// Pre-wrapped: $IVIROOTDIR/Drivers/<prefix>/<prefix>Wrapper.dll; else the user-created one.
		public static string PathToExistingWrapper(string prefix)
		{
			string preWrapped = Path.Combine(Path.Combine(Path.Combine(IviRoot, "Drivers"), prefix), WrapperFileName(prefix));
			return FirstExisting(preWrapped, UserCreatedWrapperFullFileName(prefix));
		}

		// The first of the files that exists; "" when none does.
		internal static string FirstExisting(params string[] files)
		{
			foreach (string file in files)
			{
				if (File.Exists(file))
					return file;
			}
			return string.Empty;
		}
	}
}
