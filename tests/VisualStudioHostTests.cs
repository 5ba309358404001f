/*
 * Runs the wizard with a StandInDte as its DTE, so the code page and the Finish steps that touch
 * projects and documents can be checked. Host loads the sample, builds the pre-wrapped
 * VXIplug&play and IVI-C wrapper assemblies and attaches the host. ToCodePage then opens the
 * wizard on Dmm1, picks a driver, names the session MyDmm and advances to the code page. The tests
 * cover preview lines with and without the session factory, the references and help file Finish
 * adds, paste and drop insertion into documents, starting from an existing logical name in
 * Parameters[3], and which projects are listed by language and host version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using EnvDTE;
using Ivi.ConfigServer.Interop;
using VisualStudioStandIn;
using Xunit;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// The wizard with Visual Studio (the stand-in) as host.
	public class VisualStudioHostTests
	{
		const string CS = CodeModelLanguageConstants.vsCMLanguageCSharp;
		const string VB = CodeModelLanguageConstants.vsCMLanguageVB;
		const string VC = CodeModelLanguageConstants.vsCMLanguageVC;
		const string Interop = "Agilent.TMFramework.InstrumentDriverInterop.";
		const string Factory = "Agilent.TMFramework.InstrumentIO.Configuration.";
		/// <summary>
		/// Combo item texts of the sample's three drivers, as the session type page shows them.
		/// </summary>
		const string Vpp = "hp34401a - VXIplug&play", IviC = "ag34410 - IVI-C", IviCom = "Agilent34401 - IVI-COM";

		// A harness on the sample with the stand-in host (devenv.exe in Root/vs) as DTE; the
		// wrappers of the sample's VXIplug&play and IVI-C drivers are there pre-wrapped.
		static WizardHarness Host(out StandInDte host, string version = "8.0")
		{
			WizardHarness h = new WizardHarness();
			h.LoadSample();
			// Pre-wrapped wrappers sit in the driver's own folder, named prefix plus Wrapper.dll:
			// under WinNT for VXIplug&play, and under Drivers in the IVI root for IVI-C.
			WizardHarness.BuildWrapper(Path.Combine(Path.Combine(Path.Combine(h.VxipnpPath, "WinNT"), "hp34401a"), "hp34401aWrapper.dll"),
				Interop + "VxipnpWrappers", "hp34401a");
			WizardHarness.BuildWrapper(Path.Combine(Path.Combine(Path.Combine(h.IviRoot, "Drivers"), "ag34410"), "ag34410Wrapper.dll"),
				Interop + "IviCWrappers", "ag34410");
			// The host's devenv.exe sits in Root/vs. The F1 help test expects files copied under
			// this folder's HTML subtree.
			host = new StandInDte(Path.Combine(Path.Combine(h.Root, "vs"), "devenv.exe"), version);
			h.Dte = host;
			return h;
		}

		// Opens the wizard on Dmm1 and goes through the session type page with the driver item
		// (null: Direct I/O) and the configuration page with logical name MyDmm to the code page.
		static void ToCodePage(WizardHarness h, string driverItem)
		{
			h.OpenAndChoose(h.Store.HardwareAssets["Dmm1"], driverItem);
			h.OnPage<TextBox>("m_logicalNameTextBox").Text = "MyDmm";
			h.Next();
			Assert.Equal("GenCodePage", h.Page.Name);
		}

		static string Preview(WizardHarness h)
		{
			return h.Find<TextBox>("m_addToClipboardTextBox").Text;
		}

		static void AssertLines(string text, params string[] lines)
		{
			List<string> have = new List<string>();
			foreach (string line in text.Split('\n'))
				have.Add(line.TrimEnd('\r'));
			foreach (string line in lines)
				Assert.True(have.Contains(line), "missing line: " + line + "\nin:\n" + text);
		}

		static Form OpenForm(Type type)
		{
			// Only visible forms of exactly that type count.
			foreach (Form form in Application.OpenForms)
				if (form.GetType() == type && form.Visible)
					return form;
			return null;
		}

		/// <summary>
		/// Builds an IVI-COM session for Dmm1 and the logical name MyDmm directly in the store,
		/// bypassing the wizard, so tests can open it on an existing name. The module argument
		/// picks the software module the session uses.
		/// </summary>
		static IviLogicalName AddIviComLogicalName(WizardHarness h, string module = "Agilent34401")
		{
			IviDriverSession session = new IviDriverSession();
			session.Name = "Agilent34401";
			session.HardwareAsset = h.Store.HardwareAssets["Dmm1"];
			session.SoftwareModule = h.Store.SoftwareModules[module];
			session.DataComponents.Add(new IviDataComponent("SessionType", "IVI-COM"));
			session.DataComponents.Add(new IviDataComponent("IdQuery", "false"));
			h.Store.Sessions.Add(session);
			IviLogicalName name = new IviLogicalName();
			name.Name = "MyDmm";
			name.Session = session;
			h.Store.LogicalNames.Add(name);
			return name;
		}

		[Fact]
		public void PreviewIsTheCodeForTheSessionInTheProjectLanguage()
		{
			string dio = "Agilent.TMFramework.InstrumentIO.DirectIO", vpp = Interop + "VxipnpWrappers.hp34401a",
				ivic = Interop + "IviCWrappers.ag34410", com = "Agilent34401.Agilent34401.Interop.";
			// C++ names use :: between namespace parts.
			string vppCpp = vpp.Replace(".", "::");
			// language, driver item, lines without the session factory, lines with it ({0}: store path)
			object[][] cases =
			{
				new object[] { CS, null, new[] { "// Create and open the Direct I/O session.", dio + " myDirectIO;",
						"myDirectIO = new " + dio + "(\"GPIB0::22::INSTR\", true, 3000);", "myDirectIO.Timeout = 7000;",
						"// myDirectIO.WriteLine(\"*IDN?\");" },
					new[] { dio + " myDirectIO;", "myDirectIO =  " + Factory + "DirectIOSessionFactory.",
						"CreateDirectIO(\"MyDmm\", @\"{0}\");" } },
				new object[] { CS, Vpp, new[] { "// Create and open the VXIplug&play wrapper session.", vpp + " myhp34401a;",
						"myhp34401a = new " + vpp + "(\"GPIB0::22::INSTR\", false, true);", "// myhp34401a.Reset();" },
					new[] { vpp + " myhp34401a;", "myhp34401a = (" + vpp + ")",
						Factory + "VxipnpDriverSessionFactory.CreateDriver(\"MyDmm\", @\"{0}\");" } },
				new object[] { CS, IviC, new[] { ivic + " myag34410;", "myag34410 = new " + ivic + "(\"GPIB0::22::INSTR\", false, true);" },
					new[] { "myag34410 = (" + ivic + ")", Factory + "IviCDriverSessionFactory.CreateDriver(\"MyDmm\", @\"{0}\");" } },
				new object[] { CS, IviCom, new[] { com + "IAgilent34401 myIAgilent34401;", "myIAgilent34401 = new " + com + "Agilent34401();",
						"myIAgilent34401.Initialize(\"GPIB0::22::INSTR\", false, true, String.Empty);", "// myIAgilent34401.Utility.Reset();" },
					new[] { com + "IAgilent34401 myIAgilent34401;", "myIAgilent34401 = (" + com + "IAgilent34401)",
						Factory + "IviComDriverSessionFactory.CreateDriver(\"MyDmm\", @\"{0}\");" } },
				new object[] { VB, IviCom, new[] { "' Create and open the IVI-COM wrapper session.", "Dim myIAgilent34401 as " + com + "IAgilent34401",
						"myIAgilent34401 = New " + com + "Agilent34401()", "myIAgilent34401.Initialize(\"GPIB0::22::INSTR\", false, true, Nothing)" },
					new[] { "myIAgilent34401 = CType(" + Factory + "IviComDriverSessionFactory.CreateDriver( _",
						"\"MyDmm\", \"{0}\"), " + com + "IAgilent34401)" } },
				new object[] { VC, Vpp, new[] { vppCpp + "^ myhp34401a;", "myhp34401a = gcnew " + vppCpp + "(\"GPIB0::22::INSTR\", false, true);",
						"// myhp34401a->Reset();" },
					new[] { "myhp34401a = (" + vppCpp + "^)(",
						Factory.Replace(".", "::") + "VxipnpDriverSessionFactory::CreateDriver(\"MyDmm\", \"{0}\"));" } },
			};
			foreach (object[] c in cases)
			{
				StandInDte host;
				using (WizardHarness h = Host(out host))
				{
					StandInProject project = host.AddProject("Proj", (string)c[0]);
					// A VC project counts as managed C++ only with ManagedExtensions on; otherwise
					// it would not be offered.
					if ((string)c[0] == VC)
						project.ConfigurationProperties["ManagedExtensions"] = true;
					ToCodePage(h, (string)c[1]);
					// The code is written for the session's values: change them, then let the
					// session factory check box make the page write the code again.
					IviSession session = h.Wizard.IviSession;
					// These values surface in the expected lines. For example, Locked and
					// OpenTimeout become the Direct I/O constructor's true and 3000, and Timeout
					// the 7000 assignment.
					foreach (string[] value in new[] { new[] { "IdQuery", "false" }, new[] { "Locked", "true" },
						new[] { "OpenTimeout", "3000" }, new[] { "Timeout", "7000" } })
						session.DataComponents.Add(new IviDataComponent(value[0], value[1]));
					CheckBox factory = h.Find<CheckBox>("m_useSessionFactoryCheckBox");
					factory.Checked = true;
					// C# writes the store path into a verbatim @ string and VB takes backslashes
					// as they are, but C++ needs each one doubled; for example a\b becomes a\\b.
					string path = ((string)h.Parameters[1]).Replace(@"\", (string)c[0] == VC ? @"\\" : @"\");
					AssertLines(Preview(h), Array.ConvertAll((string[])c[3], line => string.Format(line, path)));
					factory.Checked = false;
					AssertLines(Preview(h), (string[])c[2]);
					// Without the factory, the code opens the resource address directly, so the
					// logical name must not appear anywhere.
					Assert.DoesNotContain("MyDmm", Preview(h));
					Assert.Empty(h.ClosedBoxes);
				}
			}
		}

		[Fact]
		public void FinishAddsTheDriverTypesReferencesToTheChosenProject()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				StandInProject active = host.AddProject("Active", CS);
				StandInProject chosen = host.AddProject("Chosen", VB);
				ToCodePage(h, IviCom);
				// Add references is on by default. The paste tool is switched off so Finish opens
				// no dialog.
				Assert.True(h.Find<CheckBox>("m_addReferencesCheckBox").Checked);
				h.Find<CheckBox>("m_launchPasteToolCheckBox").Checked = false;
				h.Find<ComboBox>("m_projectReferencesComboBox").SelectedItem = "Chosen";
				h.Next();
				h.Finish();
				Assert.Empty(active.AddedReferences);
				string[] paths = {
					Path.Combine(Path.Combine(Path.Combine(h.VxipnpPath, "WinNT"), "Bin"), "Agilent.TMFramework.InstrumentIO.dll"),
					Path.Combine(Path.Combine(h.IviRoot, "Bin"), "Ivi.Driver.Interop.dll"),
					Path.Combine(Path.Combine(h.IviRoot, "Bin"), "Agilent34401.dll") };
				// References go to the project chosen in the combo, not the active one, in this
				// order: the framework's InstrumentIO assembly from the VXIplug&play bin, the IVI
				// driver interop, then the driver's own interop. Only the second is not copied
				// locally.
				Assert.Equal(paths, chosen.AddedReferences.Select(r => r.Path));
				Assert.Equal(new[] { true, false, true }, chosen.AddedReferences.Select(r => r.CopyLocal));
				Assert.Null(OpenForm(typeof(PasteCodeDialog)));
				Assert.Empty(h.ClosedBoxes);
			}
		}

		[Fact]
		public void FinishingAPreWrappedVxipnpSessionCopiesItsF1HelpFile()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				host.AddProject("Proj", CS);
				// The F1 help file sits beside the pre-wrapped wrapper, named prefix plus
				// F1Help.xml.
				string help = Path.Combine(Path.Combine(Path.Combine(h.VxipnpPath, "WinNT"), "hp34401a"), "hp34401aF1Help.xml");
				File.WriteAllText(help, "<help/>");
				// The target folder lies under the host's install, in HTML/XMLLinks/1033. It is
				// created here, and Finish is expected to copy the help file into it.
				string dir = Path.Combine(Path.Combine(Path.Combine(Path.Combine(h.Root, "vs"), "HTML"), "XMLLinks"), "1033");
				Directory.CreateDirectory(dir);
				ToCodePage(h, Vpp);
				h.Find<CheckBox>("m_launchPasteToolCheckBox").Checked = false;
				h.Next();
				h.Finish();
				Assert.Equal(DialogResult.OK, h.Wizard.DialogResult);
				Assert.Equal("<help/>", File.ReadAllText(Path.Combine(dir, "hp34401aF1Help.xml")));
			}
		}

		[Fact]
		public void PasteDialogInsertsTheCodeIntoTheActiveDocument()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				host.AddProject("Proj", CS);
				StandInDocument document = host.OpenDocument("Program.cs", "class A {\n}\n");
				// Places the caret at offset 10, just after "class A {\n", so the pasted code
				// lands between the braces.
				document.Select(10, 10);
				ToCodePage(h, IviC);
				Assert.True(h.Find<CheckBox>("m_launchPasteToolCheckBox").Checked);
				string code = Preview(h);
				h.Next();
				// The paste tool needs the IVI-C bin folder in PATH, which it is not.
				Assert.Single(h.ClosedBoxes);
				Assert.StartsWith(WizardHarness.Res("IviCBin_NotInPath_Title") + ":", h.ClosedBoxes[0]);
				h.Finish();
				// With the paste tool on, Finish leaves a visible PasteCodeDialog; the finally
				// block disposes it.
				Form dialog = OpenForm(typeof(PasteCodeDialog));
				Assert.NotNull(dialog);
				try
				{
					// The link opens the code-paste help for the project's language.
					LinkLabel link = (LinkLabel)dialog.Controls.Find("m_linkLabel", true)[0];
					h.Run(delegate
					{
						// OnLinkClicked is protected, so it is invoked by reflection with the
						// first link to act as a click.
						typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
							.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
					});
					Form help = OpenForm(typeof(HelpOnCodePasteDialog));
					Assert.NotNull(help);
					using (RichTextBox box = new RichTextBox())
					{
						box.LoadFile(typeof(HelpOnCodePasteDialog).Assembly.GetManifestResourceStream(
							"Agilent.TMToolkit.VSWizards.PasteCodeCS.rtf"), RichTextBoxStreamType.RichText);
						Assert.Equal(box.Text, help.Controls.Find("m_richTextBox", true)[0].Text);
					}
					h.Run(delegate { help.Close(); });
					h.Run(delegate { ((Button)dialog.Controls.Find("m_pasteButton", true)[0]).PerformClick(); });
					// The preview's \r\r\n sequences are reduced to \r\n in the expected text
					// before comparing it with the document.
					Assert.Equal("class A {\n" + code.Replace("\r\r\n", "\r\n") + "}\n", document.Text);
					Assert.False(dialog.Visible);
				}
				finally
				{
					// Disposed in finally, so a failed assert does not leave the dialog open for
					// later tests.
					dialog.Dispose();
				}
			}
		}

		[Fact]
		public void ExistingLogicalNameStartsOnTheCodePageAndIsNotSaved()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				host.AddProject("Proj", CS);
				IviLogicalName name = AddIviComLogicalName(h);
				// Setting Parameters[3] and passing no asset starts the wizard on the code page
				// for that name, titled with it, and with Back disabled.
				h.Parameters[3] = name;
				h.Open(null, null);
				Assert.Equal(string.Format(WizardHarness.Res("Wizard_Title_GenCode"), "MyDmm"), h.Wizard.Text);
				Assert.Equal("GenCodePage", h.Page.Name);
				Assert.False(h.Find<Button>("m_backButton").Enabled);
				AssertLines(Preview(h), "myIAgilent34401.Initialize(\"GPIB0::22::INSTR\", false, true, String.Empty);");
				h.Find<CheckBox>("m_launchPasteToolCheckBox").Checked = false;
				h.Next();
				h.Finish();
				Assert.Equal(DialogResult.OK, h.Wizard.DialogResult);
				Assert.Same(name, h.Parameters[3]);
				// The save flag is not set to true, since no new name was made.
				Assert.NotEqual((object)true, h.Parameters[5]);
				// Still one name and one session, so Finish added nothing to the store.
				Assert.Single(h.Store.LogicalNames);
				Assert.Single(h.Store.Sessions);
			}
		}

		[Fact]
		public void IviComDriverWithoutInteropNamesIsReportedOnTheCodePage()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				host.AddProject("Proj", CS);
				// An IVI-COM session on a module without a ProgID: no interop names.
				h.Parameters[3] = AddIviComLogicalName(h, "ag34410");
				h.Open(null, null);
				Assert.Single(h.ClosedBoxes);
				Assert.StartsWith(WizardHarness.Res("GenCodePage_InvalidConfigStore_Title") + ":", h.ClosedBoxes[0]);
				// The page reports the bad store entry in one box, shows no code and keeps Next
				// off.
				Assert.Equal(string.Empty, Preview(h));
				Assert.False(h.Find<Button>("m_nextButton").Enabled);
			}
		}

		[Fact]
		public void DropRemovesTheDroppedTextAndFinishInsertsTheCodeThere()
		{
			StandInDte host;
			using (WizardHarness h = Host(out host))
			{
				host.AddProject("Proj", CS);
				string text = "class A {\n";
				StandInDocument document = host.OpenDocument("Program.cs", text);
				((EditPoint)document.CreatePoint(text.Length)).Insert("MyDmm");
				h.Parameters[3] = AddIviComLogicalName(h);
				h.Parameters[6] = document.CreatePoint(text.Length);
				h.Parameters[7] = document.CreatePoint(text.Length + 5);
				h.Parameters[8] = "MyDmm";
				h.Open(null, null);
				Assert.Equal(text, document.Text);
				// A drop shows no paste tool; on Finish the code goes in where the dropped text
				// was.
				Assert.False(h.Find<CheckBox>("m_launchPasteToolCheckBox").Visible);
				string code = Preview(h);
				h.Next();
				h.Finish();
				Assert.Equal(text + code.Replace("\r\r\n", "\r\n"), document.Text);
				Assert.Null(OpenForm(typeof(PasteCodeDialog)));
			}
		}

		[Fact]
		public void OnlyProjectsOfSupportedLanguagesAreListed()
		{
			// host version, expected list
			string[][] cases = { new[] { "8.0", "Managed", "ManagedInt", "CSharp", "Basic" }, new[] { "7.0", "CSharp", "Basic" } };
			foreach (string[] c in cases)
			{
				StandInDte host;
				using (WizardHarness h = Host(out host, c[0]))
				{
					host.AddProject("NoCodeModel", null);
					host.AddProject("Native", VC);
					host.AddProject("Managed", VC).ConfigurationProperties["ManagedExtensions"] = true;
					host.AddProject("ManagedInt", VC).ConfigurationProperties["ManagedExtensions"] = 1;
					host.AddProject("NotOne", VC).ConfigurationProperties["ManagedExtensions"] = 2;
					host.AddProject("CSharp", CS);
					host.AddProject("Basic", VB);
					host.AddProject("Idl", CodeModelLanguageConstants.vsCMLanguageIDL);
					ToCodePage(h, null);
					ComboBox projects = h.Find<ComboBox>("m_projectReferencesComboBox");
					// Cast<string> with a type argument is LINQ's Cast, so the combo's own order
					// is compared.
					Assert.Equal(c.Skip(1), projects.Items.Cast<string>());
					// The active project (the first) is not listed: no project to add references to.
					Assert.False(h.Find<CheckBox>("m_addReferencesCheckBox").Enabled);
				}
			}
		}
	}
}
