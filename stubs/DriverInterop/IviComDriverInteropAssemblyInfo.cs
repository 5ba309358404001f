// Replacement for the IVI-COM interop assembly information of the T&M framework's driver interop
// design library (not available here).
using System;

namespace Agilent.TMFramework.InstrumentDriverInterop.Design
{
	public class IviComDriverInteropAssemblyInfo
	{
		public string TypeName { get { throw new NotImplementedException(); } }
		public string CoclassName { get { throw new NotImplementedException(); } }
	}
}
