// Replacement for the configuration store helpers of the T&M framework's internal utilities
// (not available here): driver type names and the default project references and namespaces.
using System;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InternalUtils
{
	public class ConfigStoreUtils
	{
		public static string SessionDriverTypeString(SessionDriverType type) { throw new NotImplementedException(); }
		public static string SessionDriverTypeStringWinForms(SessionDriverType type) { throw new NotImplementedException(); }
		public static SessionDriverType SessionDriverTypeOf(string typeString) { throw new NotImplementedException(); }
		public static SessionDriverType SessionDriverTypeOf(IviLogicalName logicalName) { throw new NotImplementedException(); }
		public static void CopyDefaultProjectInfoDirectIO(ref string[] namespaces, ref string[] references, ref bool[] copyLocal) { throw new NotImplementedException(); }
		public static void CopyDefaultProjectInfoVpp(ref string[] namespaces, ref string[] references, ref bool[] copyLocal) { throw new NotImplementedException(); }
		public static void CopyDefaultProjectInfoIviC(ref string[] namespaces, ref string[] references, ref bool[] copyLocal) { throw new NotImplementedException(); }
		public static void CopyDefaultProjectInfoIviCom(ref string[] namespaces, ref string[] references, ref bool[] copyLocal) { throw new NotImplementedException(); }
		public static void SetupProjectReferencesDirectories(params string[][] references) { throw new NotImplementedException(); }
		public static bool ProjectReferencesNeedsAssemblyName(SessionDriverType type) { throw new NotImplementedException(); }
		public static bool ProjectImportNamespacesNeedsNameSpace(SessionDriverType type) { throw new NotImplementedException(); }
	}
}
