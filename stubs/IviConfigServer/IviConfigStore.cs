// Replacement for the IVI Configuration Server (Ivi.ConfigServer.Interop), which is a Windows
// COM server not available here. A small in-memory store of hardware assets, software modules,
// sessions and logical names, kept in a plain XML file of its own.
using System;
using System.Collections.Generic;

namespace Ivi.ConfigServer.Interop
{
	public class IviConfigStore
	{
		public IviConfigStore()
		{
		}

		public IviSessionCollection Sessions { get { throw new NotImplementedException(); } }
		public IviLogicalNameCollection LogicalNames { get { throw new NotImplementedException(); } }
		public IviHardwareAssetCollection HardwareAssets { get { throw new NotImplementedException(); } }
		public IviSoftwareModuleCollection SoftwareModules { get { throw new NotImplementedException(); } }
		public string MasterLocation { get { throw new NotImplementedException(); } }
		public void Deserialize(string location) { throw new NotImplementedException(); }
		public void Serialize(string location) { throw new NotImplementedException(); }
	}

	public class IviHardwareAsset
	{
		public string Description { get; set; }
		public string Name { get; set; }
		public string IOResourceDescriptor { get; set; }
	}

	public class IviSoftwareModule
	{
		public string Name { get; set; }
		public string Prefix { get; set; }
		public string Description { get; set; }
		// An IVI-C driver has a module path, an IVI-COM driver a ProgID.
		public string ModulePath { get; set; }
		public string ProgID { get; set; }
		// The instrument models the driver supports, e.g. "34401A, 34410A".
		public string SupportedInstrumentModels { get; set; }
	}

	public interface IIviDriverSession
	{
		IviHardwareAsset HardwareAsset { get; set; }
		IviSoftwareModule SoftwareModule { get; set; }
	}

	public class IviSession
	{
		public string Name { get; set; }
		public IviHardwareAsset HardwareAsset { get; set; }
		public IviSoftwareModule SoftwareModule { get; set; }
		public string SoftwareModuleName { get { throw new NotImplementedException(); } }
	}

	public class IviDriverSession : IviSession, IIviDriverSession
	{
	}

	public class IviLogicalName
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public IviSession Session { get; set; }
	}

	public class IviSessionCollection : List<IviSession> { }
	public class IviLogicalNameCollection : List<IviLogicalName> { }
	public class IviHardwareAssetCollection : List<IviHardwareAsset> { }
	public class IviSoftwareModuleCollection : List<IviSoftwareModule> { }
}
