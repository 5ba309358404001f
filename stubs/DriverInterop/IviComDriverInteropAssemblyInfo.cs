// Replacement for the IVI-COM interop assembly information of the T&M framework's driver interop
// design library (not available here): the interop type and coclass names of an IVI-COM driver,
// as IviComDriverFinder.GetInteropAssemblyInfo derives them from the driver's ProgID.
using System;

namespace Agilent.TMFramework.InstrumentDriverInterop.Design
{
	public class IviComDriverInteropAssemblyInfo
	{
		string m_typeName;
		string m_coclassName;

		public IviComDriverInteropAssemblyInfo(string typeName, string coclassName)
		{
			m_typeName = typeName;
			m_coclassName = coclassName;
		}

		// The driver's interface, e.g. "Vendor.Driver34401.Interop.IDriver34401".
		public string TypeName
		{
			get { return m_typeName; }
		}

		// The class to create, e.g. "Vendor.Driver34401.Interop.Driver34401".
		public string CoclassName
		{
			get { return m_coclassName; }
		}
	}
}
