// Plain stand-in for the driver-header-to-.NET wrapper compilers of the T&M framework's driver
// interop design library (not available here).
using System;
using System.IO;
using Agilent.TMFramework.InternalUtils;

namespace Agilent.TMFramework.InstrumentDriverInterop.Design
{
	public class VxipnpWrapperGenerator
	{
		public VxipnpWrapperGenerator(string prefix, bool generateXmlFile) { throw new NotImplementedException(); }
		public event EventHandler<ProgressUpdateEventArgs> Progress;
		public int GenerateWrapper(string a, string b, string c, string d, TextWriter info, TextWriter warnings, TextWriter errors, TextWriter build) { throw new NotImplementedException(); }
		public void CancelWrapperGeneration() { throw new NotImplementedException(); }
	}

	public class IviCWrapperGenerator
	{
		public IviCWrapperGenerator(string prefix, bool generateXmlFile) { throw new NotImplementedException(); }
		public event EventHandler<ProgressUpdateEventArgs> Progress;
		public int GenerateWrapper(string a, string b, string c, string d, TextWriter info, TextWriter warnings, TextWriter errors, TextWriter build) { throw new NotImplementedException(); }
		public void CancelWrapperGeneration() { throw new NotImplementedException(); }
	}
}
