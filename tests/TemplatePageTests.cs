/*
 * Tests the public template pages as another wizard would subclass them. PrefixPage derives from
 * SelectPrefixTemplatePage and VeePage from GenCodeTemplatePage; each answers the template's
 * overridable members from public fields the tests set. Show hosts pages in the framework's Wizard
 * and pumps messages so the pages' load logic runs. For the prefix page, the tests install drivers
 * through WizardHarness, then check the listed items, the model-based preselection, the Next
 * button state, and the prefix and driver type written back through the overrides. For the code
 * page, a StandInDte supplies projects, and the tests compare the generated preview lines for C#,
 * managed C++ and VB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMToolkit.VSWizards;
using EnvDTE;
using Ivi.ConfigServer.Interop;
using VisualStudioStandIn;
using Xunit;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// The public template pages as another wizard uses them: a derived page overriding what the
	// template asks for, hosted in the framework's Wizard.
	public class TemplatePageTests
	{
		/// <summary>
		/// Every override reads or writes a public field. A test sets the inputs before showing the
		/// page and reads Chosen and Type after Next.
		/// </summary>
		class PrefixPage : SelectPrefixTemplatePage
		{
			public IviConfigStore Store;
			public bool DirectIO = true, WrappersOnly;
			public string Model = "";
			/// <summary>
			/// The page Next leads to; a test checks that it became visible to know Next went
			/// through.
			/// </summary>
			public WizardPage Following = new WizardPage();
			protected override WizardPage NextPage { get { return Following; } }
			public SessionDriverType Type;
			/// <summary>
			/// The setter is where the page writes the chosen driver type on Next, and the getter
			/// lets a test preset a prior choice.
			/// </summary>
			protected override SessionDriverType SessionDriverType { get { return Type; } set { Type = value; } }
			public string Chosen = "";
			protected override string Prefix { get { return Chosen; } set { Chosen = value; } }
			protected override VxipnpDriverFinder VxipnpDriverFinder { get { return new VxipnpDriverFinder(false); } }
			/// <summary>
			/// Both IVI finders are built on the harness store on each read, so modules added after
			/// Install are still found.
			/// </summary>
			protected override IviCDriverFinder IviCDriverFinder { get { return new IviCDriverFinder(Store); } }
			protected override IviComDriverFinder IviComDriverFinder { get { return new IviComDriverFinder(Store); } }
			protected override bool AllowDirectIO { get { return DirectIO; } }
			protected override bool RequireDriverWrappersToAlreadyExist { get { return WrappersOnly; } }
			protected override string HardwareAssetModelNumber { get { return Model; } }
		}

		class VeePage : GenCodeTemplatePage
		{
			public DTE Host;
			protected override DTE DTE { get { return Host; } }
			protected override bool CalledFromDragDrop { get { return false; } }
			protected override bool HaveSessionDriverType { get { return false; } }
			protected override bool EnableBackButton { get { return true; } }
			protected override string VeeNamespace { get { return "Vendor.Vee"; } }
			protected override string ClassName { get { return "MathLib"; } }
			/// <summary>
			/// The template calls this to rebuild the preview. Routing it to
			/// GenerateVeeClipboardText makes the preview the library declaration and creation
			/// code.
			/// </summary>
			protected override void ReGenerateClipboardText() { GenerateVeeClipboardText(); }
		}

		static Wizard Show(params WizardPage[] pages)
		{
			Wizard wizard = new Wizard();
			foreach (WizardPage page in pages)
			{
				wizard.Pages.Add(page);
			}
			wizard.Show();
			// One DoEvents lets the load and show events run, so the first page fills its controls
			// before the test reads them.
			Application.DoEvents();
			return wizard;
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static void Click(Wizard wizard, string button)
		{
			// DoEvents after PerformClick lets the page change caused by the click finish before
			// the test asserts.
			Find<Button>(wizard, button).PerformClick();
			Application.DoEvents();
		}

		static string Items(ComboBox box)
		{
			List<string> items = new List<string>();
			foreach (object item in box.Items)
			{
				items.Add(item.ToString());
			}
			// Sorting ordinally makes the expected string independent of the page's insertion
			// order. Upper case sorts before lower case, which is why None comes before ag34410
			// and hp34401a.
			items.Sort(StringComparer.Ordinal);
			return string.Join("|", items.ToArray());
		}

		// The sample install: VXIplug&play hp34401a, IVI-C ag34410 (34410A), IVI-COM Agilent34401
		// (34401A) and Agilent34410 (34410A).
		static PrefixPage Install(WizardHarness h)
		{
			h.AddVxipnpDriver("hp34401a", "");
			// The arguments are name, DLL file (IVI-C), ProgID (IVI-COM) and the comma-separated
			// model list the finders match against.
			h.AddModule("ag34410", "ag34410.dll", null, "34410A, 34411A");
			h.AddModule("Agilent34401", null, "Agilent34401.Agilent34401", "34401A");
			h.AddModule("Agilent34410", null, "Agilent34410.Agilent34410", "34410A");
			PrefixPage page = new PrefixPage();
			page.Store = h.Store;
			return page;
		}

		[Fact]
		public void SelectPrefixListsDriversPicksTheModelsDriverAndHandsOnPrefixAndType()
		{
			using (WizardHarness h = new WizardHarness())
			{
				PrefixPage page = Install(h);
				page.Model = "34401A";
				using (Wizard wizard = Show(page, page.Following))
				{
					ComboBox box = Find<ComboBox>(page, "m_comboBox");
					// None is an item in its own right, listed alongside the drivers of all three
					// types.
					Assert.Equal("Agilent34401 - IVI-COM|Agilent34410 - IVI-COM|None|ag34410 - IVI-C|hp34401a - VXIplug&play", Items(box));
					// VXIplug&play comes before the IVI-COM driver that also supports 34401A.
					Assert.Equal("hp34401a - VXIplug&play", box.SelectedItem);
					Assert.True(Find<Button>(wizard, "m_nextButton").Enabled);
					Click(wizard, "m_nextButton");
					// Next writes back the prefix without the type suffix, and the type parsed
					// from the suffix, through the overridden setters.
					Assert.Equal("hp34401a", page.Chosen);
					Assert.Equal(SessionDriverType.Vxipnp, page.Type);
					Assert.True(page.Following.Visible);
				}
			}
		}

		[Fact]
		public void ModelMatchTakesIviCBeforeIviComAndSkipsDriversWithoutWrapperWhenWrappersAreRequired()
		{
			using (WizardHarness h = new WizardHarness())
			{
				PrefixPage page = Install(h);
				page.Model = "34410A";
				using (Wizard wizard = Show(page, page.Following))
				{
					// For 34410A, the IVI-C driver is chosen over the IVI-COM driver of the same
					// model.
					Assert.Equal("ag34410 - IVI-C", Find<ComboBox>(page, "m_comboBox").SelectedItem);
				}

				// Wrappers: VXIplug&play ag34970 pre-wrapped, IVI-C ag3446x user-created; hp34401a and
				// ag34410 have none. IVI-COM drivers need none.
				string dir = h.AddVxipnpDriver("ag34970", "");
				// A VXIplug&play wrapper counts as present if a file named prefix plus Wrapper.dll
				// is in the driver's folder; an empty file is enough.
				File.WriteAllText(Path.Combine(dir, "ag34970Wrapper.dll"), "");
				h.AddModule("ag3446x", "ag3446x.dll", null, "34460A");
				Directory.CreateDirectory(Path.Combine(h.IviRoot, "Wrappers"));
				// User-created IVI-C wrappers are looked for in the Wrappers folder under the IVI
				// root.
				File.WriteAllText(Path.Combine(Path.Combine(h.IviRoot, "Wrappers"), "ag3446xWrapper.dll"), "");
				// Another IVI-C driver for 34401A, but with no wrapper, so it must be left out
				// when wrappers are required.
				h.AddModule("ag34401c", "ag34401c.dll", null, "34401A");
				// A fresh page, since the first one already ran with WrappersOnly off.
				page = new PrefixPage();
				page.Store = h.Store;
				page.WrappersOnly = true;
				page.Model = "34401A";
				using (Wizard wizard = Show(page, page.Following))
				{
					ComboBox box = Find<ComboBox>(page, "m_comboBox");
					Assert.Equal("Agilent34401 - IVI-COM|Agilent34410 - IVI-COM|None|ag3446x - IVI-C|ag34970 - VXIplug&play", Items(box));
					// hp34401a and ag34401c support the model but are not listed: IVI-COM is next.
					Assert.Equal("Agilent34401 - IVI-COM", box.SelectedItem);
				}
			}
		}

		[Fact]
		public void NextStaysOffUntilADriverIsChosenAndComingBackReselectsTheChoiceOverTheModel()
		{
			using (WizardHarness h = new WizardHarness())
			{
				PrefixPage page = Install(h);
				page.DirectIO = false;
				using (Wizard wizard = Show(page, page.Following))
				{
					ComboBox box = Find<ComboBox>(page, "m_comboBox");
					// With Direct I/O off and no model, nothing is preselected and Next stays
					// disabled until an item is picked.
					Assert.Null(box.SelectedItem);
					Assert.False(Find<Button>(wizard, "m_nextButton").Enabled);
					box.SelectedItem = "ag34410 - IVI-C";
					Assert.True(Find<Button>(wizard, "m_nextButton").Enabled);
					Click(wizard, "m_nextButton");
					Assert.Equal("ag34410", page.Chosen);
					Assert.Equal(SessionDriverType.IviC, page.Type);

					// The model changes before going Back, so the reselection shows the earlier
					// choice winning over a new model match.
					page.Model = "34401A";
					Click(wizard, "m_backButton");
					Assert.True(page.Visible);
					Assert.Equal("ag34410 - IVI-C", box.SelectedItem);
					Assert.True(Find<Button>(wizard, "m_nextButton").Enabled);
				}
			}
		}

		[Fact]
		public void NoneGivesNoPrefixAndTypeNoneAndVxipnpObjectsThrows()
		{
			using (WizardHarness h = new WizardHarness())
			{
				PrefixPage page = Install(h);
				// A prior choice no longer installed is not reselected.
				page.Chosen = "gone";
				page.Type = SessionDriverType.IviC;
				using (Wizard wizard = Show(page, page.Following))
				{
					ComboBox box = Find<ComboBox>(page, "m_comboBox");
					// The None item's text is the Value_None resource; it is selected because the
					// prior choice matches no listed driver.
					Assert.Equal(WizardHarness.Res("Value_None"), box.SelectedItem);
					Assert.True(Find<Button>(wizard, "m_nextButton").Enabled);
					Click(wizard, "m_nextButton");
					// None writes an empty prefix and SessionDriverType.None.
					Assert.Equal("", page.Chosen);
					Assert.Equal(SessionDriverType.None, page.Type);

					Click(wizard, "m_backButton");
					// The Vxipnp_Objects item is added by hand. The page refuses that type on Next
					// with InvalidOperationException, leaving the page shown and the type
					// unchanged.
					box.Items.Add("hp34401a - Vxipnp_Objects");
					box.SelectedItem = "hp34401a - Vxipnp_Objects";
					Assert.Throws<InvalidOperationException>(() => Find<Button>(wizard, "m_nextButton").PerformClick());
					Assert.True(page.Visible);
					Assert.Equal(SessionDriverType.None, page.Type);
				}
			}
		}

		// The preview's lines for a language: comment prefix, the type as written, declaration and creation.
		static string[] Vee(string comment, string type, string declare, string create)
		{
			// Seven lines in all. Index i maps to resources COMMENT1 to COMMENT3, each formatted
			// with the type, followed by the declaration, the creation, a blank line and the
			// closing comment.
			string[] lines = new string[7];
			for (int i = 0; i < 3; i++)
			{
				lines[i] = comment + string.Format(WizardHarness.Res("LANG_CREATE_INIT_VEE_LIB_VARIABLE_COMMENT" + (i + 1)), type);
			}
			lines[3] = declare;
			lines[4] = create;
			lines[5] = "";
			lines[6] = comment + WizardHarness.Res("LANG_ADD_MORE_LIBRARY1");
			return lines;
		}

		static string[] Preview(VeePage page)
		{
			List<string> lines = new List<string>();
			foreach (string line in Find<TextBox>(page, "m_addToClipboardTextBox").Lines)
			{
				// Trimming \r and dropping trailing blank lines makes the comparison independent
				// of line endings and of how the text box ends.
				lines.Add(line.TrimEnd('\r'));
			}
			while (lines.Count > 0 && lines[lines.Count - 1] == "")
			{
				lines.RemoveAt(lines.Count - 1);
			}
			return lines.ToArray();
		}

		[Fact]
		public void VeePreviewIsWrittenInTheSelectedProjectsLanguage()
		{
			// At version 8.0, managed C++ projects are offered and use the ^ and gcnew syntax seen
			// below.
			StandInDte host = new StandInDte("/vs/devenv.exe", "8.0");
			host.AddProject("CsApp", CodeModelLanguageConstants.vsCMLanguageCSharp);
			host.AddProject("Native", CodeModelLanguageConstants.vsCMLanguageVC);
			host.AddProject("Setup", null);
			// Native has no ManagedExtensions and Setup has no code model language, so neither is
			// listed. CppApp has ManagedExtensions set to true.
			host.AddProject("CppApp", CodeModelLanguageConstants.vsCMLanguageVC).ConfigurationProperties["ManagedExtensions"] = true;
			host.AddProject("VbApp", CodeModelLanguageConstants.vsCMLanguageVB);
			VeePage page = new VeePage();
			page.Host = host;
			using (Wizard wizard = Show(page))
			{
				ComboBox projects = Find<ComboBox>(page, "m_projectReferencesComboBox");
				// Items are compared sorted, so this says nothing of the combo's order. The
				// selection is CsApp, the first project added.
				Assert.Equal("CppApp|CsApp|VbApp", Items(projects));
				Assert.Equal("CsApp", projects.SelectedItem);
				Assert.Equal(WizardHarness.Res("GenCode_Header_WithProject"), page.HeaderText);
				Assert.Equal(Vee("// ", "Vendor.Vee.MathLib", "Vendor.Vee.MathLib myMathLib;",
					"myMathLib = new Vendor.Vee.MathLib();"), Preview(page));

				// Selecting another project rewrites the preview at once in that language: C++
				// uses :: between namespace parts, ^ handles and gcnew.
				projects.SelectedItem = "CppApp";
				Assert.Equal(Vee("// ", "Vendor::Vee::MathLib", "Vendor::Vee::MathLib^ myMathLib;",
					"myMathLib = gcnew Vendor::Vee::MathLib();"), Preview(page));

				projects.SelectedItem = "VbApp";
				Assert.Equal(Vee("' ", "Vendor.Vee.MathLib", "Dim myMathLib as Vendor.Vee.MathLib",
					"myMathLib = New Vendor.Vee.MathLib()"), Preview(page));
			}
		}

		[Fact]
		public void ManagedCppNeedsVisualStudio71AndManagedExtensionsElseThePreviewFallsBackToVB()
		{
			string[] cpp = Vee("// ", "Vendor::Vee::MathLib", "Vendor::Vee::MathLib^ myMathLib;",
				"myMathLib = gcnew Vendor::Vee::MathLib();");
			string[] vb = Vee("' ", "Vendor.Vee.MathLib", "Dim myMathLib as Vendor.Vee.MathLib",
				"myMathLib = New Vendor.Vee.MathLib()");
			// ManagedExtensions as the int 1 counts as on; Visual Studio 7.0 offers no C++ project.
			string[] versions = { "7.10", "7.0" };
			// Row 0 is 7.10, where CppApp is listed and gets C++ code. Row 1 is 7.0, where the
			// list is empty and the preview falls back to VB lines under the no-project header.
			for (int i = 0; i < versions.Length; i++)
			{
				StandInDte host = new StandInDte("/vs/devenv.exe", versions[i]);
				// ManagedExtensions is given as the int 1 rather than the bool true.
				host.AddProject("CppApp", CodeModelLanguageConstants.vsCMLanguageVC).ConfigurationProperties["ManagedExtensions"] = 1;
				VeePage page = new VeePage();
				page.Host = host;
				using (Wizard wizard = Show(page))
				{
					ComboBox projects = Find<ComboBox>(page, "m_projectReferencesComboBox");
					Assert.Equal(i == 0 ? "CppApp" : "", Items(projects));
					Assert.Equal(i == 0 ? cpp : vb, Preview(page));
					Assert.Equal(WizardHarness.Res(i == 0 ? "GenCode_Header_WithProject" : "GenCode_Header_WithOutProject"), page.HeaderText);
				}
			}
		}
	}
}
