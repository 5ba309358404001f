// The example host: does the host's part of opening the New Driver Session wizard, as an I/O
// configuration tool (no Visual Studio) or, with --vs, as Visual Studio would, and no more.
//
//   Example.exe [--vs vb|cs|cpp DOCUMENT [--drop TEXT]] NAME [MODEL]
//
// NAME is a hardware asset of the store, or a logical name to generate code for. The store is
// $IVIROOTDIR/Data/IviConfigurationStore.xml. --vs hands the wizard the Visual Studio stand-in:
// a solution with one project of that language whose active document is the text file
// DOCUMENT. --drop drops TEXT at the end of that document, as dragging a logical name does.
// When the wizard closes the host saves the store if told to, prints the logical name it got
// back and, with --vs, waits for the paste dialog, then prints the document and the references.
using System;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using Ivi.ConfigServer.Interop;
using Agilent.TMToolkit.VSWizards;
using VisualStudioStandIn;

namespace Example
{
	internal class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			string language = null;
			string documentPath = null;
			string drop = null;
			int i = 0;
			for (; i < args.Length - 1 && args[i].StartsWith("--"); i++)
			{
				if (args[i] == "--vs" && i + 2 < args.Length)
				{
					language = args[++i];
					documentPath = args[++i];
				}
				else if (args[i] == "--drop")
				{
					drop = args[++i];
				}
			}
			if (i >= args.Length || (drop != null && documentPath == null))
			{
				Console.Error.WriteLine("usage: Example.exe [--vs vb|cs|cpp DOCUMENT [--drop TEXT]] NAME [MODEL]");
				return 2;
			}
			string name = args[i];
			string model = i + 1 < args.Length ? args[i + 1] : string.Empty;

			IviConfigStore store = new IviConfigStore();
			string storePath = store.MasterLocation;
			store.Deserialize(storePath);

			// 0 store, 1 store path, 2 hardware asset, 3 logical name (in and out), 4 model number,
			// 5 save flag (out), 6 to 8 drag and drop context.
			object[] parameters = new object[9];
			parameters[0] = store;
			parameters[1] = storePath;
			parameters[2] = store.HardwareAssets[name];
			parameters[3] = store.LogicalNames[name];
			parameters[4] = model;
			if (parameters[2] == null && parameters[3] == null)
			{
				Console.Error.WriteLine("no hardware asset or logical name " + name + " in " + storePath);
				return 2;
			}

			NewDriverSessionWizard wizard = new NewDriverSessionWizard();
			StandInDte host = null;
			StandInDocument document = null;
			StandInProject project = null;
			if (language != null)
			{
				documentPath = Path.GetFullPath(documentPath);
				host = new StandInDte(Path.Combine(Path.GetDirectoryName(documentPath), "devenv.exe"), "8.0");
				project = host.AddProject("ExampleProject", LanguageOf(language));
				if (language == "cpp")
				{
					// C++/CLI: a Visual C++ project with managed extensions on (the wizard lists no other).
					project.ConfigurationProperties["ManagedExtensions"] = true;
				}
				document = host.OpenDocument(documentPath, File.ReadAllText(documentPath));
				// The caret stands at the end of the document, where the paste tool inserts.
				document.Select(document.Text.Length, document.Text.Length);
				if (drop != null)
				{
					int start = document.Text.Length;
					((EditPoint)document.CreatePoint(start)).Insert(drop);
					parameters[6] = document.CreatePoint(start);
					parameters[7] = document.CreatePoint(start + drop.Length);
					parameters[8] = drop;
				}
				wizard.DTE = host;
			}
			wizard.ContextParams = parameters;
			DialogResult result = wizard.ShowDialog();

			IviLogicalName logicalName = parameters[3] as IviLogicalName;
			if (result == DialogResult.OK && parameters[5] is bool && (bool)parameters[5])
			{
				store.Serialize(storePath);
				Console.WriteLine("store saved: " + storePath);
			}
			Console.WriteLine("logical name: " + (logicalName != null ? logicalName.Name : "(none)"));

			if (host != null)
			{
				// The paste dialog, if the wizard opened one, is modeless: keep running until it closes.
				if (Application.OpenForms.Count > 0)
				{
					Application.Run(Application.OpenForms[0]);
				}
				Console.WriteLine("document:");
				Console.WriteLine(document.Text);
				Console.WriteLine("references:");
				foreach (VSLangProj.Reference reference in project.AddedReferences)
				{
					Console.WriteLine("  " + reference.Path + (reference.CopyLocal ? " (copy local)" : string.Empty));
				}
			}
			return 0;
		}

		private static string LanguageOf(string language)
		{
			switch (language)
			{
				case "vb":
					return CodeModelLanguageConstants.vsCMLanguageVB;
				case "cpp":
					return CodeModelLanguageConstants.vsCMLanguageVC;
				default:
					return CodeModelLanguageConstants.vsCMLanguageCSharp;
			}
		}
	}
}
