// Replacement for the configuration store helpers of the T&M framework's internal utilities
// (not available here): driver type names and the default project references and namespaces
// of the code the wizard generates.
using System;
using System.IO;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMFramework.InternalUtils
{
	public class ConfigStoreUtils
	{
		private const string InstrumentIO = "Agilent.TMFramework.InstrumentIO";
		private const string Configuration = "Agilent.TMFramework.InstrumentIO.Configuration";

		// "Direct I/O", "VXIplug&play", "IVI-C", "IVI-COM"; the enum name for the other kinds.
		public static string SessionDriverTypeString(SessionDriverType type)
		{
			switch (type)
			{
				case SessionDriverType.DirectIO:
					return "Direct I/O";
				case SessionDriverType.Vxipnp:
					return "VXIplug&play";
				case SessionDriverType.IviC:
					return "IVI-C";
				case SessionDriverType.IviCom:
					return "IVI-COM";
				default:
					return type.ToString();
			}
		}

		// The same for label texts, '&' doubled so it is not taken for a mnemonic.
		public static string SessionDriverTypeStringWinForms(SessionDriverType type)
		{
			return SessionDriverTypeString(type).Replace("&", "&&");
		}

		// The inverse of SessionDriverTypeString (ignoring case); other text gives Unknown.
		public static SessionDriverType SessionDriverTypeOf(string typeString)
		{
			foreach (SessionDriverType t in Enum.GetValues(typeof(SessionDriverType)))
			{
				if (string.Equals(SessionDriverTypeString(t), typeString, StringComparison.OrdinalIgnoreCase))
				{
					return t;
				}
			}
			return SessionDriverType.Unknown;
		}

		// From the session type data component of the logical name's session; Unknown when there
		// is no session or no such component.
		public static SessionDriverType SessionDriverTypeOf(IviLogicalName logicalName)
		{
			IviSession session = logicalName == null ? null : logicalName.Session;
			return SessionDriverTypeOf(SessionDriverTypeManager.GetValue(session, SessionDriverTypeManager.SessionType));
		}

		// Each CopyDefaultProjectInfo gives fresh arrays: the namespaces the generated code imports,
		// the assemblies it references (file names; see SetupProjectReferencesDirectories) and
		// whether each is copied to the output. For every kind but direct I/O the last reference and
		// namespace stand for the driver's assembly and are replaced by SetAssemblyNameNamespace.
		public static void CopyDefaultProjectInfoDirectIO(ref string[] namespaces, ref string[] references, ref bool[] copyLocal)
		{
			namespaces = new string[] { InstrumentIO, Configuration };
			references = new string[] { InstrumentIO + ".dll" };
			copyLocal = new bool[] { true };
		}

		public static void CopyDefaultProjectInfoVpp(ref string[] namespaces, ref string[] references, ref bool[] copyLocal)
		{
			namespaces = new string[] { Configuration, "Agilent.TMFramework.InstrumentDriverInterop.VxipnpWrappers" };
			references = new string[] { InstrumentIO + ".dll", "VxipnpWrapper.dll" };
			copyLocal = new bool[] { true, true };
		}

		public static void CopyDefaultProjectInfoIviC(ref string[] namespaces, ref string[] references, ref bool[] copyLocal)
		{
			namespaces = new string[] { Configuration, "Agilent.TMFramework.InstrumentDriverInterop.IviCWrappers" };
			references = new string[] { InstrumentIO + ".dll", "IviCWrapper.dll" };
			copyLocal = new bool[] { true, true };
		}

		// The IVI shared interop assembly is installed with the IVI shared components, not copied;
		// the last reference and namespace stand for the IVI-COM driver itself.
		public static void CopyDefaultProjectInfoIviCom(ref string[] namespaces, ref string[] references, ref bool[] copyLocal)
		{
			namespaces = new string[] { Configuration, "Ivi.Driver.Interop", "IviComDriver" };
			references = new string[] { InstrumentIO + ".dll", "Ivi.Driver.Interop.dll", "IviComDriver.dll" };
			copyLocal = new bool[] { true, false, true };
		}

		// Turns each bare reference name into a full path: "Ivi.*" (IVI shared components) under
		// $IVIROOTDIR/Bin, "Agilent.TMFramework.*" under $VXIPNPPATH/WinNT/Bin (the VXIplug&play
		// bin folder). Other names (the wrapper placeholders), rooted paths and names whose setting
		// is unset stay as they are.
		public static void SetupProjectReferencesDirectories(params string[][] references)
		{
			string iviBin = Folder("IVIROOTDIR", "Bin");
			string vxipnpBin = Folder("VXIPNPPATH", Path.Combine("WinNT", "Bin"));
			foreach (string[] refs in references)
			{
				for (int i = 0; refs != null && i < refs.Length; i++)
				{
					string r = refs[i];
					string dir = null;
					if (string.IsNullOrEmpty(r) || Path.IsPathRooted(r))
					{
						continue;
					}
					if (r.StartsWith("Ivi.", StringComparison.OrdinalIgnoreCase))
					{
						dir = iviBin;
					}
					else if (r.StartsWith("Agilent.TMFramework.", StringComparison.OrdinalIgnoreCase))
					{
						dir = vxipnpBin;
					}
					if (dir != null)
					{
						refs[i] = Path.Combine(dir, r);
					}
				}
			}
		}

		// Whether the last reference / namespace is the driver's own assembly (the wrapper of a
		// VXIplug&play or IVI-C driver, an IVI-COM driver): every kind but direct I/O.
		public static bool ProjectReferencesNeedsAssemblyName(SessionDriverType type)
		{
			return type == SessionDriverType.Vxipnp || type == SessionDriverType.IviC || type == SessionDriverType.IviCom;
		}

		public static bool ProjectImportNamespacesNeedsNameSpace(SessionDriverType type)
		{
			return ProjectReferencesNeedsAssemblyName(type);
		}

		private static string Folder(string variable, string sub)
		{
			string root = Environment.GetEnvironmentVariable(variable);
			return string.IsNullOrEmpty(root) ? null : Path.Combine(root, sub);
		}
	}
}
