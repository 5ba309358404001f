// Replacement for the driver finders of the T&M framework's internal utilities (not available
// here): which VXIplug&play, IVI-C and IVI-COM drivers are installed. VXIplug&play drivers are
// the folders $VXIPNPPATH/WinNT/<prefix>/ holding <prefix>.h or <prefix>.fp; IVI drivers are the
// configuration store's software modules (IVI-C: a ModulePath, IVI-COM: a ProgID). An unset
// VXIPNPPATH / IVIROOTDIR counts as "".
using System;
using System.Collections.Generic;
using System.IO;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InstrumentDriverInterop.Design;

namespace Agilent.TMFramework.InternalUtils
{
	public class VxipnpDriverFinder
	{
		string[] m_names;

		// scanNow: scan the driver folders at once rather than on GetVxipnpDriverDirectories().
		public VxipnpDriverFinder(bool scanNow)
		{
			if (scanNow)
				GetVxipnpDriverDirectories();
		}

		internal static string Setting(string name)
		{
			return Environment.GetEnvironmentVariable(name) ?? string.Empty;
		}

		public static string VxipnpDriverBaseDir
		{
			get { return Path.Combine(Setting("VXIPNPPATH"), "WinNT"); }
		}

		public static string VxipnpDriverBinDir
		{
			get { return Path.Combine(VxipnpDriverBaseDir, "Bin"); }
		}

		// Scans the driver folders; the prefixes found go to VxipnpDriverNames.
		public void GetVxipnpDriverDirectories()
		{
			List<string> names = new List<string>();
			string baseDir = VxipnpDriverBaseDir;
			if (Setting("VXIPNPPATH") != string.Empty && Directory.Exists(baseDir))
			{
				foreach (string dir in Directory.GetDirectories(baseDir))
				{
					string prefix = Path.GetFileName(dir);
					foreach (string file in Directory.GetFiles(dir))
					{
						string name = Path.GetFileName(file);
						if (string.Equals(name, prefix + ".h", StringComparison.OrdinalIgnoreCase) ||
							string.Equals(name, prefix + ".fp", StringComparison.OrdinalIgnoreCase))
						{
							names.Add(prefix);
							break;
						}
					}
				}
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			m_names = names.ToArray();
		}

		public string[] VxipnpDriverNames
		{
			get
			{
				if (m_names == null)
					GetVxipnpDriverDirectories();
				return m_names;
			}
		}

		// Rule: the prefix without its first two letters (the VXIplug&play vendor code, "ag34401"
		// gives "34401") must occur in the model number, ignoring case ("34401A"). Of several,
		// the longest such rest wins, then the first in sorted order. "" when none.
		public string VxipnpDriverForInstrument(string model)
		{
			string found = string.Empty;
			if (model == null)
				return found;
			string lmodel = model.Trim().ToLowerInvariant();
			int best = 0;
			foreach (string prefix in VxipnpDriverNames)
			{
				string rest = prefix.Length > 2 ? prefix.Substring(2).ToLowerInvariant() : string.Empty;
				if (rest.Length > best && lmodel.Contains(rest))
				{
					best = rest.Length;
					found = prefix;
				}
			}
			return found;
		}
	}

	// The store's IVI drivers of one kind: IVI-C modules have a ModulePath, IVI-COM a ProgID.
	internal class IviDriverList
	{
		IviConfigStore m_store;
		bool m_com;

		internal IviDriverList(IviConfigStore store, bool com)
		{
			m_store = store;
			m_com = com;
		}

		IEnumerable<IviSoftwareModule> Drivers()
		{
			if (m_store == null)
				yield break;
			foreach (IviSoftwareModule module in m_store.SoftwareModules)
			{
				if (module != null && !string.IsNullOrEmpty(module.Prefix) &&
					!string.IsNullOrEmpty(m_com ? module.ProgID : module.ModulePath))
					yield return module;
			}
		}

		// The prefixes, sorted, without duplicates.
		internal string[] Prefixes()
		{
			List<string> prefixes = new List<string>();
			foreach (IviSoftwareModule module in Drivers())
			{
				if (!prefixes.Exists(p => string.Equals(p, module.Prefix, StringComparison.OrdinalIgnoreCase)))
					prefixes.Add(module.Prefix);
			}
			prefixes.Sort(StringComparer.OrdinalIgnoreCase);
			return prefixes.ToArray();
		}

		// The prefix of the first driver in store order whose SupportedInstrumentModels (comma
		// separated) has an entry equal to the model, ignoring case and spaces; "" when none.
		internal string PrefixFor(string model)
		{
			string wanted = Squeeze(model);
			if (wanted != string.Empty)
			{
				foreach (IviSoftwareModule module in Drivers())
				{
					foreach (string entry in (module.SupportedInstrumentModels ?? string.Empty).Split(','))
					{
						if (string.Equals(Squeeze(entry), wanted, StringComparison.OrdinalIgnoreCase))
							return module.Prefix;
					}
				}
			}
			return string.Empty;
		}

		static string Squeeze(string text)
		{
			return text == null ? string.Empty : string.Concat(text.Split(' ', '\t'));
		}

		// The driver with this prefix (case ignored); throws InvalidOperationException when the
		// store holds none.
		internal IviSoftwareModule Module(string prefix)
		{
			foreach (IviSoftwareModule module in Drivers())
			{
				if (string.Equals(module.Prefix, prefix, StringComparison.OrdinalIgnoreCase))
					return module;
			}
			throw new InvalidOperationException(string.Format(
				"The IVI configuration store has no {0} driver with the prefix \"{1}\".", m_com ? "IVI-COM" : "IVI-C", prefix));
		}
	}

	public class IviCDriverFinder
	{
		IviDriverList m_drivers;

		public IviCDriverFinder(IviConfigStore store)
		{
			m_drivers = new IviDriverList(store, false);
		}

		public static string IviCDriverBinDir
		{
			get { return Path.Combine(VxipnpDriverFinder.Setting("IVIROOTDIR"), "Bin"); }
		}

		public string[] DriverPrefixes
		{
			get { return m_drivers.Prefixes(); }
		}

		public string IviCDriverPrefixForInstrument(string model)
		{
			return m_drivers.PrefixFor(model);
		}

		public IviSoftwareModule GetIviSoftwareModule(string prefix)
		{
			return m_drivers.Module(prefix);
		}
	}

	public class IviComDriverFinder
	{
		IviDriverList m_drivers;

		public IviComDriverFinder(IviConfigStore store)
		{
			m_drivers = new IviDriverList(store, true);
		}

		public string[] DriverPrefixes
		{
			get { return m_drivers.Prefixes(); }
		}

		public string IviComDriverPrefixForInstrument(string model)
		{
			return m_drivers.PrefixFor(model);
		}

		public IviSoftwareModule GetIviSoftwareModule(string prefix)
		{
			return m_drivers.Module(prefix);
		}

		// Always $IVIROOTDIR/Bin/<prefix>.dll (a ModulePath is the IVI-C DLL); never throws.
		public string GetDriverPath(string prefix)
		{
			return Path.Combine(IviCDriverFinder.IviCDriverBinDir, prefix + ".dll");
		}

		// Stands in for the COM registry. From the ProgID P (a trailing ".<digits>" version
		// dropped): Class = text after the last dot of P, Namespace = P + ".Interop",
		// TypeName = Namespace.IClass, CoclassName = Namespace.Class. "Vendor.Driver34401" gives
		// "Vendor.Driver34401.Interop.IDriver34401" and "Vendor.Driver34401.Interop.Driver34401".
		public IviComDriverInteropAssemblyInfo GetInteropAssemblyInfo(string prefix)
		{
			string progId = m_drivers.Module(prefix).ProgID.Trim();
			int dot = progId.LastIndexOf('.');
			if (dot > 0 && IsNumber(progId.Substring(dot + 1)))
				progId = progId.Substring(0, dot);
			string cls = progId.Substring(progId.LastIndexOf('.') + 1);
			if (cls == string.Empty)
			{
				throw new InvalidOperationException(string.Format(
					"The ProgID \"{0}\" of the IVI-COM driver \"{1}\" names no class.", progId, prefix));
			}
			string ns = progId + ".Interop";
			return new IviComDriverInteropAssemblyInfo(ns + ".I" + cls, ns + "." + cls);
		}

		static bool IsNumber(string text)
		{
			foreach (char c in text)
			{
				if (!char.IsDigit(c))
					return false;
			}
			return text != string.Empty;
		}
	}
}
