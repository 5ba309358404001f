// Replacement for the IVI Configuration Server (Ivi.ConfigServer.Interop), which is a Windows
// COM server not available here. A small in-memory store of hardware assets, software modules,
// sessions and logical names, kept in a plain XML file of its own (format in WriteStore).
// Names are unique in each collection and compared ignoring case; the file refers by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Ivi.ConfigServer.Interop
{
	public class IviConfigStore
	{
		private IviSessionCollection m_sessions = new IviSessionCollection();
		private IviLogicalNameCollection m_logicalNames = new IviLogicalNameCollection();
		private IviHardwareAssetCollection m_hardwareAssets = new IviHardwareAssetCollection();
		private IviSoftwareModuleCollection m_softwareModules = new IviSoftwareModuleCollection();

		public IviSessionCollection Sessions { get { return m_sessions; } }
		public IviLogicalNameCollection LogicalNames { get { return m_logicalNames; } }
		public IviHardwareAssetCollection HardwareAssets { get { return m_hardwareAssets; } }
		public IviSoftwareModuleCollection SoftwareModules { get { return m_softwareModules; } }

		// $IVIROOTDIR/Data/IviConfigurationStore.xml; null when IVIROOTDIR is not set.
		public string MasterLocation
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("IVIROOTDIR");
				return string.IsNullOrEmpty(root) ? null : Path.Combine(Path.Combine(root, "Data"), "IviConfigurationStore.xml");
			}
		}

		// Replaces the whole content with the file's. A reference to a missing item reads as null
		// (a session keeps the name of a missing software module in SoftwareModuleName).
		public void Deserialize(string location)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(location);
			XmlElement root = doc.DocumentElement;
			if (root.Name != "IviConfigurationStore")
			{
				throw new XmlException("Not an IVI configuration store: " + location);
			}
			// Read into a new store first, so a bad file leaves this one as it was.
			IviConfigStore t = new IviConfigStore();
			foreach (XmlElement e in root.SelectNodes("HardwareAssets/HardwareAsset"))
			{
				IviHardwareAsset a = new IviHardwareAsset();
				ReadComponent(e, a);
				a.IOResourceDescriptor = Attr(e, "IOResourceDescriptor");
				t.m_hardwareAssets.Add(a);
			}
			foreach (XmlElement e in root.SelectNodes("SoftwareModules/SoftwareModule"))
			{
				IviSoftwareModule m = new IviSoftwareModule();
				ReadComponent(e, m);
				m.Prefix = Attr(e, "Prefix");
				m.ModulePath = Attr(e, "ModulePath");
				m.ProgID = Attr(e, "ProgID");
				m.SupportedInstrumentModels = Attr(e, "SupportedInstrumentModels");
				t.m_softwareModules.Add(m);
			}
			foreach (XmlElement e in root.SelectNodes("Sessions/*[self::Session or self::DriverSession]"))
			{
				IviSession s = e.Name == "DriverSession" ? new IviDriverSession() : new IviSession();
				ReadComponent(e, s);
				s.HardwareAsset = t.m_hardwareAssets[Attr(e, "HardwareAsset")];
				s.SoftwareModuleName = Attr(e, "SoftwareModule");
				IviSoftwareModule module = t.m_softwareModules[s.SoftwareModuleName];
				if (module != null)
				{
					s.SoftwareModule = module;
				}
				foreach (XmlElement d in e.SelectNodes("DataComponent"))
				{
					s.DataComponents.Add(new IviDataComponent(Attr(d, "Name"), Attr(d, "Value")));
				}
				t.m_sessions.Add(s);
			}
			foreach (XmlElement e in root.SelectNodes("LogicalNames/LogicalName"))
			{
				IviLogicalName l = new IviLogicalName();
				ReadComponent(e, l);
				l.Session = t.m_sessions[Attr(e, "Session")];
				t.m_logicalNames.Add(l);
			}
			Replace(m_hardwareAssets, t.m_hardwareAssets);
			Replace(m_softwareModules, t.m_softwareModules);
			Replace(m_sessions, t.m_sessions);
			Replace(m_logicalNames, t.m_logicalNames);
		}

		private static void Replace<T>(List<T> to, List<T> from)
		{
			to.Clear();
			to.AddRange(from);
		}

		// Writes the whole store to location (its folder is created when missing).
		public void Serialize(string location)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(location));
			Directory.CreateDirectory(dir);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			using (XmlWriter w = XmlWriter.Create(location, settings))
			{
				WriteStore(w);
			}
		}

		// <IviConfigurationStore>
		//   <HardwareAssets><HardwareAsset Name Description IOResourceDescriptor/></HardwareAssets>
		//   <SoftwareModules><SoftwareModule Name Description Prefix ModulePath ProgID SupportedInstrumentModels/></SoftwareModules>
		//   <Sessions><Session|DriverSession Name Description HardwareAsset SoftwareModule>
		//     <DataComponent Name Value/>...</Session></Sessions>
		//   <LogicalNames><LogicalName Name Description Session/></LogicalNames>
		// </IviConfigurationStore>   (an attribute is left out when its value is null)
		private void WriteStore(XmlWriter w)
		{
			w.WriteStartElement("IviConfigurationStore");
			w.WriteStartElement("HardwareAssets");
			foreach (IviHardwareAsset a in m_hardwareAssets)
			{
				WriteComponent(w, "HardwareAsset", a);
				WriteAttr(w, "IOResourceDescriptor", a.IOResourceDescriptor);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteStartElement("SoftwareModules");
			foreach (IviSoftwareModule m in m_softwareModules)
			{
				WriteComponent(w, "SoftwareModule", m);
				WriteAttr(w, "Prefix", m.Prefix);
				WriteAttr(w, "ModulePath", m.ModulePath);
				WriteAttr(w, "ProgID", m.ProgID);
				WriteAttr(w, "SupportedInstrumentModels", m.SupportedInstrumentModels);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteStartElement("Sessions");
			foreach (IviSession s in m_sessions)
			{
				WriteComponent(w, s is IviDriverSession ? "DriverSession" : "Session", s);
				WriteAttr(w, "HardwareAsset", s.HardwareAsset == null ? null : s.HardwareAsset.Name);
				WriteAttr(w, "SoftwareModule", s.SoftwareModuleName);
				foreach (IviDataComponent d in s.DataComponents)
				{
					w.WriteStartElement("DataComponent");
					WriteAttr(w, "Name", d.Name);
					WriteAttr(w, "Value", d.Value);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteStartElement("LogicalNames");
			foreach (IviLogicalName l in m_logicalNames)
			{
				WriteComponent(w, "LogicalName", l);
				WriteAttr(w, "Session", l.Session == null ? null : l.Session.Name);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteEndElement();
		}

		private static string Attr(XmlElement e, string name)
		{
			XmlAttribute a = e.Attributes[name];
			return a == null ? null : a.Value;
		}

		private static void ReadComponent(XmlElement e, IviComponent c)
		{
			c.Name = Attr(e, "Name");
			c.Description = Attr(e, "Description");
		}

		private static void WriteAttr(XmlWriter w, string name, string value)
		{
			if (value != null)
			{
				w.WriteAttributeString(name, value);
			}
		}

		private static void WriteComponent(XmlWriter w, string element, IviComponent c)
		{
			w.WriteStartElement(element);
			WriteAttr(w, "Name", c.Name);
			WriteAttr(w, "Description", c.Description);
		}
	}

	// What every item of the store has.
	public abstract class IviComponent
	{
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public class IviHardwareAsset : IviComponent
	{
		// The VISA resource name, e.g. "GPIB0::22::INSTR".
		public string IOResourceDescriptor { get; set; }
	}

	public class IviSoftwareModule : IviComponent
	{
		public string Prefix { get; set; }
		// An IVI-C driver has a module path, an IVI-COM driver a ProgID.
		public string ModulePath { get; set; }
		public string ProgID { get; set; }
		// The instrument models the driver supports, e.g. "34401A, 34410A".
		public string SupportedInstrumentModels { get; set; }
	}

	// A named string value kept on a session.
	public class IviDataComponent : IviComponent
	{
		public IviDataComponent()
		{
		}

		public IviDataComponent(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Value { get; set; }
	}

	public interface IIviDriverSession
	{
		IviHardwareAsset HardwareAsset { get; set; }
		IviSoftwareModule SoftwareModule { get; set; }
	}

	public class IviSession : IviComponent
	{
		private IviSoftwareModule m_softwareModule;
		private string m_softwareModuleName;
		private IviDataComponentCollection m_dataComponents = new IviDataComponentCollection();

		public IviHardwareAsset HardwareAsset { get; set; }

		// Setting the module also sets SoftwareModuleName.
		public IviSoftwareModule SoftwareModule
		{
			get { return m_softwareModule; }
			set
			{
				m_softwareModule = value;
				m_softwareModuleName = value == null ? null : value.Name;
			}
		}

		// The name the session refers to, kept even when no such module is in the store.
		public string SoftwareModuleName
		{
			get { return m_softwareModuleName; }
			set
			{
				m_softwareModuleName = value;
				if (m_softwareModule != null && !string.Equals(m_softwareModule.Name, value, StringComparison.OrdinalIgnoreCase))
				{
					m_softwareModule = null;
				}
			}
		}

		public IviDataComponentCollection DataComponents { get { return m_dataComponents; } }
	}

	public class IviDriverSession : IviSession, IIviDriverSession
	{
	}

	public class IviLogicalName : IviComponent
	{
		public IviSession Session { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	// A list with lookup by name (ignoring case). Add throws for a null item or a name the
	// collection already holds.
	public class IviCollection<T> : List<T> where T : IviComponent
	{
		// The item of that name, null when there is none.
		public T this[string name]
		{
			get
			{
				int i = IndexOf(name);
				return i < 0 ? null : this[i];
			}
		}

		public bool Contains(string name)
		{
			return IndexOf(name) >= 0;
		}

		public int IndexOf(string name)
		{
			return name == null ? -1 : FindIndex(delegate(T c) { return string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase); });
		}

		public new void Add(T item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			if (Contains(item.Name))
			{
				throw new ArgumentException("The collection already holds an item named " + item.Name);
			}
			base.Add(item);
		}
	}

	public class IviSessionCollection : IviCollection<IviSession> { }
	public class IviLogicalNameCollection : IviCollection<IviLogicalName> { }
	public class IviHardwareAssetCollection : IviCollection<IviHardwareAsset> { }
	public class IviSoftwareModuleCollection : IviCollection<IviSoftwareModule> { }
	public class IviDataComponentCollection : IviCollection<IviDataComponent> { }
}
