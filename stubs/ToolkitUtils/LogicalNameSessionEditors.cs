// Replacement for the logical name and session editors of the T&M toolkit utilities (not
// available here): user controls that take a logical name and a session name.
using System;
using System.Windows.Forms;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.Utils
{
	public class DirectIOLogicalNameSessionEditor : UserControl
	{
		public void Setup(IviConfigStore store, IviHardwareAsset asset, string name) { throw new NotImplementedException(); }
		public bool ValidateValues() { throw new NotImplementedException(); }
		public void Accept(ref IviLogicalName logicalName, ref IviSession session) { throw new NotImplementedException(); }
	}

	public class IviCLogicalNameSessionEditor : UserControl
	{
		public void Setup(IviConfigStore store, IviHardwareAsset asset, string logicalName, string sessionName) { throw new NotImplementedException(); }
		public bool ValidateValues() { throw new NotImplementedException(); }
		public void Accept(ref IviLogicalName logicalName, ref IIviDriverSession session) { throw new NotImplementedException(); }
	}

	public class ToolkitUtils
	{
		public static void GetClassNameNameSpaceFromWrapper(string prefix, string fileName, string path, ref string className, ref string nameSpace) { throw new NotImplementedException(); }
	}
}
