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
		CodeModel Project.CodeModel => m_language == null ? throw N.I : new StandInCodeModel(m_language);
		ConfigurationManager Project.ConfigurationManager => m_configurationManager;
		// Visual Studio hands a VCProject for Visual C++, which is not a VSProject; the stand-in null.
		object Project.Object => m_language == CodeModelLanguageConstants.vsCMLanguageVC ? null : m_vsProject;

		// Not part of the stand-in.
		string Project.FileName => throw N.I;
		bool Project.IsDirty { get => throw N.I; set => throw N.I; }
		Projects Project.Collection => throw N.I;
		DTE Project.DTE => throw N.I;
		string Project.Kind => throw N.I;
		ProjectItems Project.ProjectItems => throw N.I;
		Properties Project.Properties => throw N.I;
		string Project.UniqueName => throw N.I;
		object Project.get_Extender(string ExtenderName) => throw N.I;
		object Project.ExtenderNames => throw N.I;
		string Project.ExtenderCATID => throw N.I;
		string Project.FullName => throw N.I;
		bool Project.Saved { get => throw N.I; set => throw N.I; }
		Globals Project.Globals => throw N.I;
		ProjectItem Project.ParentProjectItem => throw N.I;
		void Project.SaveAs(string NewFileName) => throw N.I;
		void Project.Save(string FileName) => throw N.I;
		void Project.Delete() => throw N.I;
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
		DTE CodeModel.DTE => throw N.I;
		Project CodeModel.Parent => throw N.I;
		CodeElements CodeModel.CodeElements => throw N.I;
		bool CodeModel.IsCaseSensitive => throw N.I;
		CodeType CodeModel.CodeTypeFromFullName(string Name) => throw N.I;
		CodeNamespace CodeModel.AddNamespace(string Name, object Location, object Position) => throw N.I;
		CodeClass CodeModel.AddClass(string Name, object Location, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw N.I;
		CodeInterface CodeModel.AddInterface(string Name, object Location, object Position, object Bases, vsCMAccess Access) => throw N.I;
		CodeFunction CodeModel.AddFunction(string Name, object Location, vsCMFunction Kind, object Type, object Position, vsCMAccess Access) => throw N.I;
		CodeVariable CodeModel.AddVariable(string Name, object Location, object Type, object Position, vsCMAccess Access) => throw N.I;
		CodeStruct CodeModel.AddStruct(string Name, object Location, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw N.I;
		CodeEnum CodeModel.AddEnum(string Name, object Location, object Position, object Bases, vsCMAccess Access) => throw N.I;
		CodeDelegate CodeModel.AddDelegate(string Name, object Location, object Type, object Position, vsCMAccess Access) => throw N.I;
		CodeAttribute CodeModel.AddAttribute(string Name, object Location, string Value, object Position) => throw N.I;
		void CodeModel.Remove(object Element) => throw N.I;
		bool CodeModel.IsValidID(string Name) => throw N.I;
		CodeTypeRef CodeModel.CreateCodeTypeRef(object Type) => throw N.I;
	}

	internal class StandInConfigurationManager : ConfigurationManager
	{
		internal StandInConfiguration m_active = new StandInConfiguration();

		Configuration ConfigurationManager.ActiveConfiguration => m_active;

		// Not part of the stand-in.
		DTE ConfigurationManager.DTE => throw N.I;
		object ConfigurationManager.Parent => throw N.I;
		int ConfigurationManager.Count => throw N.I;
		object ConfigurationManager.ConfigurationRowNames => throw N.I;
		object ConfigurationManager.PlatformNames => throw N.I;
		object ConfigurationManager.SupportedPlatforms => throw N.I;
		IEnumerator ConfigurationManager.GetEnumerator() => throw N.I;
		Configuration ConfigurationManager.Item(object index, string Platform) => throw N.I;
		Configurations ConfigurationManager.ConfigurationRow(string Name) => throw N.I;
		Configurations ConfigurationManager.AddConfigurationRow(string NewName, string ExistingName, bool Propagate) => throw N.I;
		void ConfigurationManager.DeleteConfigurationRow(string Name) => throw N.I;
		Configurations ConfigurationManager.Platform(string Name) => throw N.I;
		Configurations ConfigurationManager.AddPlatform(string NewName, string ExistingName, bool Propagate) => throw N.I;
		void ConfigurationManager.DeletePlatform(string Name) => throw N.I;
		IEnumerator IEnumerable.GetEnumerator() => throw N.I;
	}

	internal class StandInConfiguration : Configuration
	{
		internal StandInProperties m_properties = new StandInProperties();

		Properties Configuration.Properties => m_properties;

		// Not part of the stand-in.
		DTE Configuration.DTE => throw N.I;
		ConfigurationManager Configuration.Collection => throw N.I;
		string Configuration.ConfigurationName => throw N.I;
		string Configuration.PlatformName => throw N.I;
		vsConfigurationType Configuration.Type => throw N.I;
		object Configuration.Owner => throw N.I;
		bool Configuration.IsBuildable => throw N.I;
		bool Configuration.IsRunable => throw N.I;
		bool Configuration.IsDeployable => throw N.I;
		object Configuration.Object => throw N.I;
		object Configuration.get_Extender(string ExtenderName) => throw N.I;
		object Configuration.ExtenderNames => throw N.I;
		string Configuration.ExtenderCATID => throw N.I;
		OutputGroups Configuration.OutputGroups => throw N.I;
	}

	internal class StandInProperties : Properties
	{
		internal Dictionary<string, object> m_values = new Dictionary<string, object>();

		int Properties.Count => m_values.Count;
		// Visual Studio throws ArgumentException for a name the configuration does not have.
		Property Properties.Item(object index) => index is string name && m_values.ContainsKey(name) ? new StandInProperty(this, name) : throw new ArgumentException("No property " + index);

		// Not part of the stand-in.
		object Properties.Application => throw N.I;
		object Properties.Parent => throw N.I;
		DTE Properties.DTE => throw N.I;
		IEnumerator Properties.GetEnumerator() => throw N.I;
		IEnumerator IEnumerable.GetEnumerator() => throw N.I;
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
		object Property.Value { get => m_parent.m_values[m_name]; set => m_parent.m_values[m_name] = value; }
		void Property.let_Value(object lppvReturn) => m_parent.m_values[m_name] = lppvReturn;

		// Not part of the stand-in.
		object Property.get_IndexedValue(object Index1, object Index2, object Index3, object Index4) => throw N.I;
		void Property.set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object value) => throw N.I;
		short Property.NumIndices => throw N.I;
		object Property.Application => throw N.I;
		Properties Property.Parent => throw N.I;
		Properties Property.Collection => throw N.I;
		object Property.Object { get => throw N.I; set => throw N.I; }
		DTE Property.DTE => throw N.I;
	}

	internal class StandInVSProject : VSProject
	{
		internal StandInReferences m_references = new StandInReferences();

		References VSProject.References => m_references;

		// Not part of the stand-in.
		BuildManager VSProject.BuildManager => throw N.I;
		DTE VSProject.DTE => throw N.I;
		Project VSProject.Project => throw N.I;
		ProjectItem VSProject.WebReferencesFolder => throw N.I;
		string VSProject.TemplatePath => throw N.I;
		bool VSProject.WorkOffline { get => throw N.I; set => throw N.I; }
		Imports VSProject.Imports => throw N.I;
		VSProjectEvents VSProject.Events => throw N.I;
		ProjectItem VSProject.CreateWebReferencesFolder() => throw N.I;
		ProjectItem VSProject.AddWebReference(string bstrUrl) => throw N.I;
		void VSProject.Refresh() => throw N.I;
		void VSProject.CopyProject(string bstrDestFolder, string bstrDestUNCPath, prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) => throw N.I;
		void VSProject.Exec(prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) => throw N.I;
		void VSProject.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) => throw N.I;
		string VSProject.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) => throw N.I;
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
		DTE References.DTE => throw N.I;
		object References.Parent => throw N.I;
		Project References.ContainingProject => throw N.I;
		Reference References.Item(object index) => throw N.I;
		Reference References.Find(string bstrIdentity) => throw N.I;
		Reference References.AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) => throw N.I;
		Reference References.AddProject(Project pProject) => throw N.I;
	}

	internal class StandInReference : Reference
	{
		private string m_path;
		private bool m_copyLocal = true;

		internal StandInReference(string path)
		{
			m_path = path;
		}

		string Reference.Path => m_path;
		string Reference.Name => System.IO.Path.GetFileNameWithoutExtension(m_path);
		bool Reference.CopyLocal { get => m_copyLocal; set => m_copyLocal = value; }

		// Not part of the stand-in.
		DTE Reference.DTE => throw N.I;
		References Reference.Collection => throw N.I;
		Project Reference.ContainingProject => throw N.I;
		prjReferenceType Reference.Type => throw N.I;
		string Reference.Identity => throw N.I;
		string Reference.Description => throw N.I;
		string Reference.Culture => throw N.I;
		int Reference.MajorVersion => throw N.I;
		int Reference.MinorVersion => throw N.I;
		int Reference.RevisionNumber => throw N.I;
		int Reference.BuildNumber => throw N.I;
		bool Reference.StrongName => throw N.I;
		Project Reference.SourceProject => throw N.I;
		object Reference.get_Extender(string ExtenderName) => throw N.I;
		object Reference.ExtenderNames => throw N.I;
		string Reference.ExtenderCATID => throw N.I;
		string Reference.PublicKeyToken => throw N.I;
		string Reference.Version => throw N.I;
		void Reference.Remove() => throw N.I;
	}
}
