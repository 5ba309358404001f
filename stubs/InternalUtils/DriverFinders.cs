// Replacement for the driver finders of the T&M framework's internal utilities (not available
// here): which VXIplug&play, IVI-C and IVI-COM drivers are installed.
using System;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InstrumentDriverInterop.Design;

namespace Agilent.TMFramework.InternalUtils
{
	public class VxipnpDriverFinder
	{
		public VxipnpDriverFinder(bool unused) { }
		public void GetVxipnpDriverDirectories() { throw new NotImplementedException(); }
		public string[] VxipnpDriverNames { get { throw new NotImplementedException(); } }
		public string VxipnpDriverForInstrument(string model) { throw new NotImplementedException(); }
		public static string VxipnpDriverBaseDir { get { throw new NotImplementedException(); } }
		public static string VxipnpDriverBinDir { get { throw new NotImplementedException(); } }
	}

	public class IviCDriverFinder
	{
		public IviCDriverFinder(IviConfigStore store) { }
		public string[] DriverPrefixes { get { throw new NotImplementedException(); } }
		public string IviCDriverPrefixForInstrument(string model) { throw new NotImplementedException(); }
		public IviSoftwareModule GetIviSoftwareModule(string prefix) { throw new NotImplementedException(); }
		public static string IviCDriverBinDir { get { throw new NotImplementedException(); } }
	}

	public class IviComDriverFinder
	{
		public IviComDriverFinder(IviConfigStore store) { }
		public string[] DriverPrefixes { get { throw new NotImplementedException(); } }
		public string IviComDriverPrefixForInstrument(string model) { throw new NotImplementedException(); }
		public IviSoftwareModule GetIviSoftwareModule(string prefix) { throw new NotImplementedException(); }
		public string GetDriverPath(string prefix) { throw new NotImplementedException(); }
		public IviComDriverInteropAssemblyInfo GetInteropAssemblyInfo(string prefix) { throw new NotImplementedException(); }
	}
}
