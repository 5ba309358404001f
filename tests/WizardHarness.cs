using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMToolkit.VSWizards;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// Opens NewDriverSessionWizard as a host does, over a store and driver folders made in a
	// temporary folder, and drives it through its buttons.
	internal class WizardHarness : IDisposable
	{
		public readonly string Root;
		public readonly string VxipnpPath;
		public readonly string IviRoot;
		public readonly IviConfigStore Store = new IviConfigStore();
		public readonly object[] Parameters = new object[9];
		public NewDriverSessionWizard Wizard;
		// The host handed to the wizard as its DTE when Open creates it (null: no Visual Studio).
		public EnvDTE.DTE Dte;
		// Texts of the modal boxes that were closed while a step ran.
		public readonly List<string> ClosedBoxes = new List<string>();

		public WizardHarness()
		{
			Root = Path.Combine(Path.GetTempPath(), "wiztest" + Guid.NewGuid().ToString("N"));
			VxipnpPath = Path.Combine(Root, "vxipnp");
			IviRoot = Path.Combine(Root, "ivi");
			Directory.CreateDirectory(Path.Combine(VxipnpPath, "WinNT"));
			Directory.CreateDirectory(Path.Combine(IviRoot, "Data"));
			Environment.SetEnvironmentVariable("VXIPNPPATH", VxipnpPath);
			Environment.SetEnvironmentVariable("IVIROOTDIR", IviRoot);
		}

		public static string Res(string name)
		{
			ResourceManager rm = new ResourceManager("Agilent.TMToolkit.VSWizards.Res", typeof(NewDriverSessionWizard).Assembly);
			return rm.GetString(name);
		}

		public string AddVxipnpDriver(string prefix, string header)
		{
			string dir = Path.Combine(Path.Combine(VxipnpPath, "WinNT"), prefix);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, prefix + ".h"), header);
			return dir;
		}

		// Copies the example's sample (store, VXIplug&play and IVI folders) into this harness's
		// folders and loads its store.
		public void LoadSample()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "example")))
			{
				dir = Path.GetDirectoryName(dir);
			}
			string sample = Path.Combine(Path.Combine(dir, "example"), "sample");
			Copy(Path.Combine(sample, "vxipnp"), VxipnpPath);
			Copy(Path.Combine(sample, "ivi"), IviRoot);
			Store.Deserialize(Path.Combine(Path.Combine(IviRoot, "Data"), "IviConfigurationStore.xml"));
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
			}
			foreach (string sub in Directory.GetDirectories(from))
			{
				Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
			}
		}

		// Builds a small wrapper assembly at path whose public class is named after the prefix.
		public static void BuildWrapper(string path, string nameSpace, string prefix)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			string code = "namespace " + nameSpace + " { public class " + prefix +
				" { public " + prefix + "(string resourceName, bool idQuery, bool reset) { } } }";
			System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters();
			options.OutputAssembly = path;
			System.CodeDom.Compiler.CompilerResults results =
				new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, code);
			if (results.Errors.HasErrors)
			{
				throw new InvalidOperationException(results.Errors[0].ToString());
			}
		}

		public IviHardwareAsset AddAsset(string name, string resource)
		{
			IviHardwareAsset asset = new IviHardwareAsset();
			asset.Name = name;
			asset.IOResourceDescriptor = resource;
			Store.HardwareAssets.Add(asset);
			return asset;
		}

		public IviSoftwareModule AddModule(string prefix, string modulePath, string progId, string models)
		{
			IviSoftwareModule module = new IviSoftwareModule();
			module.Name = prefix;
			module.Prefix = prefix;
			module.ModulePath = modulePath;
			module.ProgID = progId;
			module.SupportedInstrumentModels = models;
			Store.SoftwareModules.Add(module);
			return module;
		}

		// Saves the store to its master location and opens the wizard on it.
		public NewDriverSessionWizard Open(IviHardwareAsset asset, string model)
		{
			string path = Path.Combine(Path.Combine(IviRoot, "Data"), "IviConfigurationStore.xml");
			Store.Serialize(path);
			Parameters[0] = Store;
			Parameters[1] = path;
			Parameters[2] = asset;
			Parameters[4] = model;
			Wizard = new NewDriverSessionWizard();
			Wizard.ContextParams = Parameters;
			Wizard.DTE = Dte;
			Run(delegate { Wizard.Show(); });
			return Wizard;
		}

		// Opens the wizard on the asset, chooses the driver item on the session type page (null:
		// direct I/O) and presses Next.
		public void OpenAndChoose(IviHardwareAsset asset, string driverItem)
		{
			Open(asset, string.Empty);
			Next();
			if (driverItem == null)
			{
				Find<RadioButton>("m_directIoRadioButton").Checked = true;
			}
			else
			{
				Find<ComboBox>("m_comboBox").SelectedItem = driverItem;
			}
			Next();
		}

		// A control of the shown page (pages hold controls of the same names).
		public T OnPage<T>(string name) where T : Control
		{
			return (T)Page.Controls.Find(name, true)[0];
		}

		public T Find<T>(string name) where T : Control
		{
			Control[] found = Wizard.Controls.Find(name, true);
			return found.Length == 0 ? null : (T)found[0];
		}

		// The page now shown.
		public WizardPage Page
		{
			get
			{
				foreach (object page in Wizard.Pages)
				{
					WizardPage p = (WizardPage)page;
					if (p.Visible)
					{
						return p;
					}
				}
				return null;
			}
		}

		public void Next() { Click("m_nextButton"); }
		public void Back() { Click("m_backButton"); }
		public void Finish() { Click("m_finishButton"); }

		public void Click(string button)
		{
			Run(delegate { Find<Button>(button).PerformClick(); });
		}

		// Runs a step; any modal box it opens is closed and its text kept in ClosedBoxes.
		public void Run(MethodInvoker step)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(OpenForms()))
				{
					if (form.Modal)
					{
						ClosedBoxes.Add(form.Text + ": " + AllText(form));
						form.Close();
					}
				}
			};
			timer.Start();
			try
			{
				step();
				Application.DoEvents();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form form in Application.OpenForms)
			{
				yield return form;
			}
		}

		static string AllText(Control control)
		{
			string text = control.Text;
			foreach (Control child in control.Controls)
			{
				text += " " + AllText(child);
			}
			return text;
		}

		public void Dispose()
		{
			if (Wizard != null && !Wizard.IsDisposed)
			{
				Wizard.Dispose();
			}
			Environment.SetEnvironmentVariable("VXIPNPPATH", null);
			Environment.SetEnvironmentVariable("IVIROOTDIR", null);
			try
			{
				Directory.Delete(Root, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
