// A plain stand-in for the Visual Studio host (not Visual Studio itself), written for this
// project's tests and example host program. Only the members the wizard library calls do
// something; every other member throws NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using EnvDTE;
using VSLangProj;

namespace VisualStudioStandIn
{
	/// <summary>
	/// A project of the solution: name, code model language, active configuration and references.
	/// </summary>
	public class StandInProject : Project
	{
		private string m_name;
		private string m_language;
		private StandInVSProject m_vsProject = new StandInVSProject();
		private StandInConfigurationManager m_configurationManager = new StandInConfigurationManager();

		/// <summary>
		/// For any language other than Visual C++ the active configuration starts with no
		/// properties, so reading any configuration property by name throws ArgumentException. A
		/// Visual Studio project configuration already exposes many properties.
		/// </summary>
		internal StandInProject(string name, string language)
		{
			m_name = name;
			m_language = language;
			// A Visual C++ configuration always has ManagedExtensions: 0 (off) until a test sets it.
			if (language == CodeModelLanguageConstants.vsCMLanguageVC)
			{
				ConfigurationProperties["ManagedExtensions"] = 0;
			}
		}

		/// <summary>
		/// The active configuration's properties by name, as Properties.Item(name).Value reads them;
		/// the wizard reads "ManagedExtensions" (bool, or int 1 for on) of Visual C++ projects.
		/// </summary>
		public IDictionary<string, object> ConfigurationProperties => m_configurationManager.m_active.m_properties.m_values;

		/// <summary>
		/// The references added through VSProject.References.Add, in order, with Path and CopyLocal.
		/// </summary>
		public IList<Reference> AddedReferences => m_vsProject.m_references.m_added;

		string Project.Name { get => m_name; set => m_name = value; }
		// Some project kinds have no code model, and Visual Studio throws NotImplementedException then.
		CodeModel Project.CodeModel => m_language == null ? throw StandIn.NotImplemented : new StandInCodeModel(m_language);
		ConfigurationManager Project.ConfigurationManager => m_configurationManager;
		// Visual Studio hands a VCProject for Visual C++, which is not a VSProject; the stand-in null.
		object Project.Object => m_language == CodeModelLanguageConstants.vsCMLanguageVC ? null : m_vsProject;

		// Not part of the stand-in.
		string Project.FileName => throw StandIn.NotImplemented;
		bool Project.IsDirty { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Projects Project.Collection => throw StandIn.NotImplemented;
		DTE Project.DTE => throw StandIn.NotImplemented;
		string Project.Kind => throw StandIn.NotImplemented;
		ProjectItems Project.ProjectItems => throw StandIn.NotImplemented;
		Properties Project.Properties => throw StandIn.NotImplemented;
		string Project.UniqueName => throw StandIn.NotImplemented;
		object Project.get_Extender(string ExtenderName) => throw StandIn.NotImplemented;
		object Project.ExtenderNames => throw StandIn.NotImplemented;
		string Project.ExtenderCATID => throw StandIn.NotImplemented;
		string Project.FullName => throw StandIn.NotImplemented;
		bool Project.Saved { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Globals Project.Globals => throw StandIn.NotImplemented;
		ProjectItem Project.ParentProjectItem => throw StandIn.NotImplemented;
		void Project.SaveAs(string NewFileName) => throw StandIn.NotImplemented;
		void Project.Save(string FileName) => throw StandIn.NotImplemented;
		void Project.Delete() => throw StandIn.NotImplemented;
	}

	internal class StandInCodeModel : CodeModel
	{
		private string m_language;

		internal StandInCodeModel(string language)
		{
			m_language = language;
		}

		string CodeModel.Language => m_language;

		// Not part of the stand-in.
		DTE CodeModel.DTE => throw StandIn.NotImplemented;
		Project CodeModel.Parent => throw StandIn.NotImplemented;
		CodeElements CodeModel.CodeElements => throw StandIn.NotImplemented;
		bool CodeModel.IsCaseSensitive => throw StandIn.NotImplemented;
		CodeType CodeModel.CodeTypeFromFullName(string Name) => throw StandIn.NotImplemented;
		CodeNamespace CodeModel.AddNamespace(string Name, object Location, object Position) => throw StandIn.NotImplemented;
		CodeClass CodeModel.AddClass(string Name, object Location, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeInterface CodeModel.AddInterface(string Name, object Location, object Position, object Bases, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeFunction CodeModel.AddFunction(string Name, object Location, vsCMFunction Kind, object Type, object Position, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeVariable CodeModel.AddVariable(string Name, object Location, object Type, object Position, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeStruct CodeModel.AddStruct(string Name, object Location, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeEnum CodeModel.AddEnum(string Name, object Location, object Position, object Bases, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeDelegate CodeModel.AddDelegate(string Name, object Location, object Type, object Position, vsCMAccess Access) => throw StandIn.NotImplemented;
		CodeAttribute CodeModel.AddAttribute(string Name, object Location, string Value, object Position) => throw StandIn.NotImplemented;
		void CodeModel.Remove(object Element) => throw StandIn.NotImplemented;
		bool CodeModel.IsValidID(string Name) => throw StandIn.NotImplemented;
		CodeTypeRef CodeModel.CreateCodeTypeRef(object Type) => throw StandIn.NotImplemented;
	}

	internal class StandInConfigurationManager : ConfigurationManager
	{
		/// <summary>
		/// There is a single configuration, always the active one, with no configuration or
		/// platform names. Visual Studio keeps a configuration for each configuration-and-platform
		/// pair.
		/// </summary>
		internal StandInConfiguration m_active = new StandInConfiguration();

		Configuration ConfigurationManager.ActiveConfiguration => m_active;

		// Not part of the stand-in.
		DTE ConfigurationManager.DTE => throw StandIn.NotImplemented;
		object ConfigurationManager.Parent => throw StandIn.NotImplemented;
		int ConfigurationManager.Count => throw StandIn.NotImplemented;
		object ConfigurationManager.ConfigurationRowNames => throw StandIn.NotImplemented;
		object ConfigurationManager.PlatformNames => throw StandIn.NotImplemented;
		object ConfigurationManager.SupportedPlatforms => throw StandIn.NotImplemented;
		IEnumerator ConfigurationManager.GetEnumerator() => throw StandIn.NotImplemented;
		Configuration ConfigurationManager.Item(object index, string Platform) => throw StandIn.NotImplemented;
		Configurations ConfigurationManager.ConfigurationRow(string Name) => throw StandIn.NotImplemented;
		Configurations ConfigurationManager.AddConfigurationRow(string NewName, string ExistingName, bool Propagate) => throw StandIn.NotImplemented;
		void ConfigurationManager.DeleteConfigurationRow(string Name) => throw StandIn.NotImplemented;
		Configurations ConfigurationManager.Platform(string Name) => throw StandIn.NotImplemented;
		Configurations ConfigurationManager.AddPlatform(string NewName, string ExistingName, bool Propagate) => throw StandIn.NotImplemented;
		void ConfigurationManager.DeletePlatform(string Name) => throw StandIn.NotImplemented;
		IEnumerator IEnumerable.GetEnumerator() => throw StandIn.NotImplemented;
	}

	internal class StandInConfiguration : Configuration
	{
		internal StandInProperties m_properties = new StandInProperties();

		Properties Configuration.Properties => m_properties;

		// Not part of the stand-in.
		DTE Configuration.DTE => throw StandIn.NotImplemented;
		ConfigurationManager Configuration.Collection => throw StandIn.NotImplemented;
		string Configuration.ConfigurationName => throw StandIn.NotImplemented;
		string Configuration.PlatformName => throw StandIn.NotImplemented;
		vsConfigurationType Configuration.Type => throw StandIn.NotImplemented;
		object Configuration.Owner => throw StandIn.NotImplemented;
		bool Configuration.IsBuildable => throw StandIn.NotImplemented;
		bool Configuration.IsRunable => throw StandIn.NotImplemented;
		bool Configuration.IsDeployable => throw StandIn.NotImplemented;
		object Configuration.Object => throw StandIn.NotImplemented;
		object Configuration.get_Extender(string ExtenderName) => throw StandIn.NotImplemented;
		object Configuration.ExtenderNames => throw StandIn.NotImplemented;
		string Configuration.ExtenderCATID => throw StandIn.NotImplemented;
		OutputGroups Configuration.OutputGroups => throw StandIn.NotImplemented;
	}

	internal class StandInProperties : Properties
	{
		/// <summary>
		/// Only names stored here exist. Item accepts only a string name, so an integer index also
		/// throws ArgumentException, whereas Visual Studio's Properties.Item accepts a 1-based
		/// number as well as a name.
		/// </summary>
		internal Dictionary<string, object> m_values = new Dictionary<string, object>();

		int Properties.Count => m_values.Count;
		// Visual Studio throws ArgumentException for a name the configuration does not have.
		Property Properties.Item(object index) => index is string name && m_values.ContainsKey(name) ? new StandInProperty(this, name) : throw new ArgumentException("No property " + index);

		// Not part of the stand-in.
		object Properties.Application => throw StandIn.NotImplemented;
		object Properties.Parent => throw StandIn.NotImplemented;
		DTE Properties.DTE => throw StandIn.NotImplemented;
		IEnumerator Properties.GetEnumerator() => throw StandIn.NotImplemented;
		IEnumerator IEnumerable.GetEnumerator() => throw StandIn.NotImplemented;
	}

	internal class StandInProperty : Property
	{
		private StandInProperties m_parent;
		private string m_name;

		internal StandInProperty(StandInProperties parent, string name)
		{
			m_parent = parent;
			m_name = name;
		}

		string Property.Name => m_name;
		/// <summary>
		/// Value reads and writes the shared dictionary directly, so a write through one Property
		/// object is seen by every other object made for the same name.
		/// </summary>
		object Property.Value { get => m_parent.m_values[m_name]; set => m_parent.m_values[m_name] = value; }
		void Property.let_Value(object lppvReturn) => m_parent.m_values[m_name] = lppvReturn;

		// Not part of the stand-in.
		object Property.get_IndexedValue(object Index1, object Index2, object Index3, object Index4) => throw StandIn.NotImplemented;
		void Property.set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object value) => throw StandIn.NotImplemented;
		short Property.NumIndices => throw StandIn.NotImplemented;
		object Property.Application => throw StandIn.NotImplemented;
		Properties Property.Parent => throw StandIn.NotImplemented;
		Properties Property.Collection => throw StandIn.NotImplemented;
		object Property.Object { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		DTE Property.DTE => throw StandIn.NotImplemented;
	}

	internal class StandInVSProject : VSProject
	{
		internal StandInReferences m_references = new StandInReferences();

		References VSProject.References => m_references;

		// Not part of the stand-in.
		BuildManager VSProject.BuildManager => throw StandIn.NotImplemented;
		DTE VSProject.DTE => throw StandIn.NotImplemented;
		Project VSProject.Project => throw StandIn.NotImplemented;
		ProjectItem VSProject.WebReferencesFolder => throw StandIn.NotImplemented;
		string VSProject.TemplatePath => throw StandIn.NotImplemented;
		bool VSProject.WorkOffline { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Imports VSProject.Imports => throw StandIn.NotImplemented;
		VSProjectEvents VSProject.Events => throw StandIn.NotImplemented;
		ProjectItem VSProject.CreateWebReferencesFolder() => throw StandIn.NotImplemented;
		ProjectItem VSProject.AddWebReference(string bstrUrl) => throw StandIn.NotImplemented;
		void VSProject.Refresh() => throw StandIn.NotImplemented;
		void VSProject.CopyProject(string bstrDestFolder, string bstrDestUNCPath, prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) => throw StandIn.NotImplemented;
		void VSProject.Exec(prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) => throw StandIn.NotImplemented;
		void VSProject.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) => throw StandIn.NotImplemented;
		string VSProject.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) => throw StandIn.NotImplemented;
	}

	internal class StandInReferences : References
	{
		internal List<Reference> m_added = new List<Reference>();

		int References.Count => m_added.Count;
		// Records the path; the file need not exist.
		Reference References.Add(string bstrPath)
		{
			Reference reference = new StandInReference(bstrPath);
			m_added.Add(reference);
			return reference;
		}
		IEnumerator References.GetEnumerator() => m_added.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_added.GetEnumerator();

		// Not part of the stand-in.
		DTE References.DTE => throw StandIn.NotImplemented;
		object References.Parent => throw StandIn.NotImplemented;
		Project References.ContainingProject => throw StandIn.NotImplemented;
		Reference References.Item(object index) => throw StandIn.NotImplemented;
		Reference References.Find(string bstrIdentity) => throw StandIn.NotImplemented;
		Reference References.AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) => throw StandIn.NotImplemented;
		Reference References.AddProject(Project pProject) => throw StandIn.NotImplemented;
	}

	internal class StandInReference : Reference
	{
		private string m_path;
		/// <summary>
		/// Every reference here starts with CopyLocal true whatever its path. Visual Studio sets it
		/// false for an assembly it finds in the global assembly cache.
		/// </summary>
		private bool m_copyLocal = true;

		internal StandInReference(string path)
		{
			m_path = path;
		}

		string Reference.Path => m_path;
		/// <summary>
		/// The name here is just the file name without its extension, so "lib/Foo.Bar.dll" gives
		/// "Foo.Bar". Visual Studio takes a reference's name from the referenced component itself.
		/// </summary>
		string Reference.Name => System.IO.Path.GetFileNameWithoutExtension(m_path);
		bool Reference.CopyLocal { get => m_copyLocal; set => m_copyLocal = value; }

		// Not part of the stand-in.
		DTE Reference.DTE => throw StandIn.NotImplemented;
		References Reference.Collection => throw StandIn.NotImplemented;
		Project Reference.ContainingProject => throw StandIn.NotImplemented;
		prjReferenceType Reference.Type => throw StandIn.NotImplemented;
		string Reference.Identity => throw StandIn.NotImplemented;
		string Reference.Description => throw StandIn.NotImplemented;
		string Reference.Culture => throw StandIn.NotImplemented;
		int Reference.MajorVersion => throw StandIn.NotImplemented;
		int Reference.MinorVersion => throw StandIn.NotImplemented;
		int Reference.RevisionNumber => throw StandIn.NotImplemented;
		int Reference.BuildNumber => throw StandIn.NotImplemented;
		bool Reference.StrongName => throw StandIn.NotImplemented;
		Project Reference.SourceProject => throw StandIn.NotImplemented;
		object Reference.get_Extender(string ExtenderName) => throw StandIn.NotImplemented;
		object Reference.ExtenderNames => throw StandIn.NotImplemented;
		string Reference.ExtenderCATID => throw StandIn.NotImplemented;
		string Reference.PublicKeyToken => throw StandIn.NotImplemented;
		string Reference.Version => throw StandIn.NotImplemented;
		void Reference.Remove() => throw StandIn.NotImplemented;
	}
}
