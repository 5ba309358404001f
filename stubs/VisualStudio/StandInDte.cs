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
	/// N.I: the exception of the members that are not part of the stand-in.
	/// </summary>
	internal static class N
	{
		internal static NotImplementedException I => new NotImplementedException("Not part of the Visual Studio stand-in.");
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
		string DTE.Name => throw N.I;
		string DTE.FileName => throw N.I;
		object DTE.CommandBars => throw N.I;
		Windows DTE.Windows => throw N.I;
		Events DTE.Events => throw N.I;
		AddIns DTE.AddIns => throw N.I;
		Window DTE.MainWindow => throw N.I;
		Window DTE.ActiveWindow => throw N.I;
		vsDisplay DTE.DisplayMode { get => throw N.I; set => throw N.I; }
		Commands DTE.Commands => throw N.I;
		Properties DTE.get_Properties(string Category, string Page) => throw N.I;
		SelectedItems DTE.SelectedItems => throw N.I;
		string DTE.CommandLineArguments => throw N.I;
		bool DTE.get_IsOpenFile(string ViewKind, string FileName) => throw N.I;
		DTE DTE.DTE => throw N.I;
		int DTE.LocaleID => throw N.I;
		WindowConfigurations DTE.WindowConfigurations => throw N.I;
		Documents DTE.Documents => throw N.I;
		Globals DTE.Globals => throw N.I;
		StatusBar DTE.StatusBar => throw N.I;
		bool DTE.UserControl { get => throw N.I; set => throw N.I; }
		ObjectExtenders DTE.ObjectExtenders => throw N.I;
		Find DTE.Find => throw N.I;
		vsIDEMode DTE.Mode => throw N.I;
		ItemOperations DTE.ItemOperations => throw N.I;
		UndoContext DTE.UndoContext => throw N.I;
		Macros DTE.Macros => throw N.I;
		DTE DTE.MacrosIDE => throw N.I;
		string DTE.RegistryRoot => throw N.I;
		DTE DTE.Application => throw N.I;
		ContextAttributes DTE.ContextAttributes => throw N.I;
		SourceControl DTE.SourceControl => throw N.I;
		bool DTE.SuppressUI { get => throw N.I; set => throw N.I; }
		Debugger DTE.Debugger => throw N.I;
		string DTE.Edition => throw N.I;
		void DTE.Quit() => throw N.I;
		object DTE.GetObject(string Name) => throw N.I;
		Window DTE.OpenFile(string ViewKind, string FileName) => throw N.I;
		void DTE.ExecuteCommand(string CommandName, string CommandArgs) => throw N.I;
		wizardResult DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) => throw N.I;
		string DTE.SatelliteDllPath(string Path, string Name) => throw N.I;
	}

	internal class StandInSolution : Solution
	{
		internal StandInProjects m_projects = new StandInProjects();

		Projects _Solution.Projects => m_projects;

		// Not part of the stand-in.
		IEnumerator IEnumerable.GetEnumerator() => throw N.I;
		DTE _Solution.DTE => throw N.I;
		DTE _Solution.Parent => throw N.I;
		int _Solution.Count => throw N.I;
		string _Solution.FileName => throw N.I;
		Properties _Solution.Properties => throw N.I;
		bool _Solution.IsDirty { get => throw N.I; set => throw N.I; }
		string _Solution.get_TemplatePath(string ProjectType) => throw N.I;
		string _Solution.FullName => throw N.I;
		bool _Solution.Saved { get => throw N.I; set => throw N.I; }
		Globals _Solution.Globals => throw N.I;
		AddIns _Solution.AddIns => throw N.I;
		object _Solution.get_Extender(string ExtenderName) => throw N.I;
		object _Solution.ExtenderNames => throw N.I;
		string _Solution.ExtenderCATID => throw N.I;
		bool _Solution.IsOpen => throw N.I;
		SolutionBuild _Solution.SolutionBuild => throw N.I;
		Project _Solution.Item(object index) => throw N.I;
		IEnumerator _Solution.GetEnumerator() => throw N.I;
		void _Solution.SaveAs(string FileName) => throw N.I;
		Project _Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => throw N.I;
		Project _Solution.AddFromFile(string FileName, bool Exclusive) => throw N.I;
		void _Solution.Open(string FileName) => throw N.I;
		void _Solution.Close(bool SaveFirst) => throw N.I;
		void _Solution.Remove(Project proj) => throw N.I;
		void _Solution.Create(string Destination, string Name) => throw N.I;
		ProjectItem _Solution.FindProjectItem(string FileName) => throw N.I;
		string _Solution.ProjectItemsTemplatePath(string ProjectKind) => throw N.I;
	}

	internal class StandInProjects : Projects
	{
		internal List<Project> m_list = new List<Project>();

		int Projects.Count => m_list.Count;
		IEnumerator Projects.GetEnumerator() => m_list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_list.GetEnumerator();

		// Not part of the stand-in.
		DTE Projects.Parent => throw N.I;
		DTE Projects.DTE => throw N.I;
		Properties Projects.Properties => throw N.I;
		string Projects.Kind => throw N.I;
		Project Projects.Item(object index) => throw N.I;
	}
}
