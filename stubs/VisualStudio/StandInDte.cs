// A plain stand-in for the Visual Studio host (not Visual Studio itself), written for this
// project's tests and example host program. Only the members the wizard library calls do
// something; every other member throws NotImplementedException.
#pragma warning disable 618 // AddIns is obsolete in the EnvDTE package
using System;
using System.Collections;
using System.Collections.Generic;
using EnvDTE;

namespace VisualStudioStandIn
{
	/// <summary>
	/// The exception of the members that are not part of the stand-in.
	/// </summary>
	internal static class StandIn
	{
		internal static NotImplementedException NotImplemented => new NotImplementedException("Not part of the Visual Studio stand-in.");
	}

	/// <summary>
	/// The host handed to the wizard as EnvDTE.DTE: a solution of projects and an active document.
	/// </summary>
	public class StandInDte : _DTE
	{
		private string m_fullName;
		private string m_version;
		private StandInSolution m_solution = new StandInSolution();
		private StandInDocument m_activeDocument;

		/// <param name="fullName">path of the host program (Visual Studio: devenv.exe); the wizard looks for help next to it</param>
		/// <param name="version">Visual Studio version, e.g. "8.0"</param>
		public StandInDte(string fullName, string version)
		{
			m_fullName = fullName;
			m_version = version;
		}

		/// <summary>
		/// The project selected in the solution explorer, handed out by ActiveSolutionProjects: the
		/// first project added unless set; null for none.
		/// </summary>
		public StandInProject ActiveProject { get; set; }

		/// <summary>
		/// Adds a project to the solution. language is a CodeModelLanguageConstants value, or null
		/// for a project kind without a code model.
		/// </summary>
		public StandInProject AddProject(string name, string language)
		{
			StandInProject project = new StandInProject(name, language);
			m_solution.m_projects.m_list.Add(project);
			if (ActiveProject == null)
			{
				ActiveProject = project;
			}
			return project;
		}

		/// <summary>
		/// Opens a text document held in memory and makes it the active document.
		/// </summary>
		public StandInDocument OpenDocument(string path, string text)
		{
			m_activeDocument = new StandInDocument(path, text);
			return m_activeDocument;
		}

		string DTE.Version => m_version;
		string DTE.FullName => m_fullName;
		Solution DTE.Solution => m_solution;
		Document DTE.ActiveDocument => m_activeDocument;
		// Visual Studio hands an object[] of the selected projects, empty when none is selected.
		object DTE.ActiveSolutionProjects => ActiveProject == null ? new object[0] : new object[] { ActiveProject };

		// Not part of the stand-in.
		string DTE.Name => throw StandIn.NotImplemented;
		string DTE.FileName => throw StandIn.NotImplemented;
		object DTE.CommandBars => throw StandIn.NotImplemented;
		Windows DTE.Windows => throw StandIn.NotImplemented;
		Events DTE.Events => throw StandIn.NotImplemented;
		AddIns DTE.AddIns => throw StandIn.NotImplemented;
		Window DTE.MainWindow => throw StandIn.NotImplemented;
		Window DTE.ActiveWindow => throw StandIn.NotImplemented;
		vsDisplay DTE.DisplayMode { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Commands DTE.Commands => throw StandIn.NotImplemented;
		Properties DTE.get_Properties(string Category, string Page) => throw StandIn.NotImplemented;
		SelectedItems DTE.SelectedItems => throw StandIn.NotImplemented;
		string DTE.CommandLineArguments => throw StandIn.NotImplemented;
		bool DTE.get_IsOpenFile(string ViewKind, string FileName) => throw StandIn.NotImplemented;
		DTE DTE.DTE => throw StandIn.NotImplemented;
		int DTE.LocaleID => throw StandIn.NotImplemented;
		WindowConfigurations DTE.WindowConfigurations => throw StandIn.NotImplemented;
		Documents DTE.Documents => throw StandIn.NotImplemented;
		Globals DTE.Globals => throw StandIn.NotImplemented;
		StatusBar DTE.StatusBar => throw StandIn.NotImplemented;
		bool DTE.UserControl { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		ObjectExtenders DTE.ObjectExtenders => throw StandIn.NotImplemented;
		Find DTE.Find => throw StandIn.NotImplemented;
		vsIDEMode DTE.Mode => throw StandIn.NotImplemented;
		ItemOperations DTE.ItemOperations => throw StandIn.NotImplemented;
		UndoContext DTE.UndoContext => throw StandIn.NotImplemented;
		Macros DTE.Macros => throw StandIn.NotImplemented;
		DTE DTE.MacrosIDE => throw StandIn.NotImplemented;
		string DTE.RegistryRoot => throw StandIn.NotImplemented;
		DTE DTE.Application => throw StandIn.NotImplemented;
		ContextAttributes DTE.ContextAttributes => throw StandIn.NotImplemented;
		SourceControl DTE.SourceControl => throw StandIn.NotImplemented;
		bool DTE.SuppressUI { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Debugger DTE.Debugger => throw StandIn.NotImplemented;
		string DTE.Edition => throw StandIn.NotImplemented;
		void DTE.Quit() => throw StandIn.NotImplemented;
		object DTE.GetObject(string Name) => throw StandIn.NotImplemented;
		Window DTE.OpenFile(string ViewKind, string FileName) => throw StandIn.NotImplemented;
		void DTE.ExecuteCommand(string CommandName, string CommandArgs) => throw StandIn.NotImplemented;
		wizardResult DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) => throw StandIn.NotImplemented;
		string DTE.SatelliteDllPath(string Path, string Name) => throw StandIn.NotImplemented;
	}

	internal class StandInSolution : Solution
	{
		internal StandInProjects m_projects = new StandInProjects();

		Projects _Solution.Projects => m_projects;

		// Not part of the stand-in.
		IEnumerator IEnumerable.GetEnumerator() => throw StandIn.NotImplemented;
		DTE _Solution.DTE => throw StandIn.NotImplemented;
		DTE _Solution.Parent => throw StandIn.NotImplemented;
		int _Solution.Count => throw StandIn.NotImplemented;
		string _Solution.FileName => throw StandIn.NotImplemented;
		Properties _Solution.Properties => throw StandIn.NotImplemented;
		bool _Solution.IsDirty { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		string _Solution.get_TemplatePath(string ProjectType) => throw StandIn.NotImplemented;
		string _Solution.FullName => throw StandIn.NotImplemented;
		bool _Solution.Saved { get => throw StandIn.NotImplemented; set => throw StandIn.NotImplemented; }
		Globals _Solution.Globals => throw StandIn.NotImplemented;
		AddIns _Solution.AddIns => throw StandIn.NotImplemented;
		object _Solution.get_Extender(string ExtenderName) => throw StandIn.NotImplemented;
		object _Solution.ExtenderNames => throw StandIn.NotImplemented;
		string _Solution.ExtenderCATID => throw StandIn.NotImplemented;
		bool _Solution.IsOpen => throw StandIn.NotImplemented;
		SolutionBuild _Solution.SolutionBuild => throw StandIn.NotImplemented;
		Project _Solution.Item(object index) => throw StandIn.NotImplemented;
		IEnumerator _Solution.GetEnumerator() => throw StandIn.NotImplemented;
		void _Solution.SaveAs(string FileName) => throw StandIn.NotImplemented;
		Project _Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => throw StandIn.NotImplemented;
		Project _Solution.AddFromFile(string FileName, bool Exclusive) => throw StandIn.NotImplemented;
		void _Solution.Open(string FileName) => throw StandIn.NotImplemented;
		void _Solution.Close(bool SaveFirst) => throw StandIn.NotImplemented;
		void _Solution.Remove(Project proj) => throw StandIn.NotImplemented;
		void _Solution.Create(string Destination, string Name) => throw StandIn.NotImplemented;
		ProjectItem _Solution.FindProjectItem(string FileName) => throw StandIn.NotImplemented;
		string _Solution.ProjectItemsTemplatePath(string ProjectKind) => throw StandIn.NotImplemented;
	}

	internal class StandInProjects : Projects
	{
		internal List<Project> m_list = new List<Project>();

		int Projects.Count => m_list.Count;
		IEnumerator Projects.GetEnumerator() => m_list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_list.GetEnumerator();

		// Not part of the stand-in.
		DTE Projects.Parent => throw StandIn.NotImplemented;
		DTE Projects.DTE => throw StandIn.NotImplemented;
		Properties Projects.Properties => throw StandIn.NotImplemented;
		string Projects.Kind => throw StandIn.NotImplemented;
		Project Projects.Item(object index) => throw StandIn.NotImplemented;
	}
}
