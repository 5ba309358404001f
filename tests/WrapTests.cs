using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using EnvDTE;
using VisualStudioStandIn;
using Xunit;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// Wrapping a VXIplug&play or IVI-C driver that has no wrapper yet, with Visual
	// Studio (the stand-in) as host.
	public class WrapTests
	{
		/// <summary>
		/// Expected type names join this prefix, the wrapper kind and the driver prefix, for
		/// example Interop + "VxipnpWrappers.ag1234".
		/// </summary>
		const string Interop = "Agilent.TMFramework.InstrumentDriverInterop.";

		// A header declaring prefix_<name>(ViSession vi) for each name.
		static string Header(string prefix, params string[] names)
		{
			// Header("ag1234", "init") gives "#include <visa.h>\n" then "ViStatus _VI_FUNC
			// ag1234_init (ViSession vi);\n", with one line per name in the order given.
			return "#include <visa.h>\n" + string.Concat(names.Select(n => "ViStatus _VI_FUNC " + prefix + "_" + n + " (ViSession vi);\n"));
		}

		// Opens the wizard on the sample's Dmm1 with a C# project in the host, chooses the driver
		// item and goes from the wrap setup page (IntelliSense as given) to the status page, then
		// runs whileWrapping, if given, and waits until wrapping has ended (the status page's
		// Cancel turns off).
		static WizardHarness Wrap(string driverItem, bool intellisense, Action<WizardHarness> drivers, Action<WizardHarness> whileWrapping = null)
		{
			WizardHarness h = new WizardHarness();
			h.LoadSample();
			drivers(h);
			// The host's devenv path lies under the harness root, so Dispose deletes it with the
			// rest.
			StandInDte host = new StandInDte(Path.Combine(Path.Combine(h.Root, "vs"), "devenv.exe"), "8.0");
			host.AddProject("Project1", CodeModelLanguageConstants.vsCMLanguageCSharp);
			h.Dte = host;
			h.OpenAndChoose(h.Store.HardwareAssets["Dmm1"], driverItem);
			Assert.EndsWith("WrapSetupPage", h.Page.GetType().Name);
			h.OnPage<CheckBox>("m_intellisenseCheckBox").Checked = intellisense;
			h.Next();
			Assert.EndsWith("WrapStatusPage", h.Page.GetType().Name);
			Button cancel = h.OnPage<Button>("m_cancelParseButton");
			// whileWrapping runs before the wait, so it can act while wrapping may still be going
			// on.
			if (whileWrapping != null)
				whileWrapping(h);
			// The wait runs inside Run so that any modal box shown during wrapping is closed and
			// recorded; it polls at most 600 times 50 ms, about 30 seconds, before the assert
			// below fails.
			h.Run(delegate
			{
				for (int i = 0; i < 600 && cancel.Enabled; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
			});
			Assert.False(cancel.Enabled, "wrapping did not end");
			return h;
		}

		// The information tab's lines naming the functions found.
		static string[] Functions(WizardHarness h)
		{
			// Lines keep the text box's order, so the tests check the order of the functions as
			// well.
			return h.OnPage<TextBox>("m_parseInfoTextBox").Lines.Where(l => l.StartsWith("Information: Found function ")).ToArray();
		}

		// Next on the status page, then on the configuration page; the session's type name.
		static string TypeNameAfterConfigPage(WizardHarness h, string configPage)
		{
			Assert.True(h.Find<Button>("m_nextButton").Enabled);
			h.Next();
			Assert.Equal(configPage, h.Page.GetType().Name);
			h.Next();
			Assert.Equal("GenCodePage", h.Page.Name);
			return h.Wizard.IviSession.DataComponents["TypeName"].Value;
		}

		[Fact]
		public void VxipnpDriverIsWrappedAndItsClassBecomesTheSessionTypeName()
		{
			using (WizardHarness h = Wrap("ag1234 - VXIplug&play", true,
				x => x.AddVxipnpDriver("ag1234", Header("ag1234", "init", "reset", "close"))))
			{
				Assert.Equal(new[] { "Information: Found function ag1234_init(ViSession vi)",
					"Information: Found function ag1234_reset(ViSession vi)",
					"Information: Found function ag1234_close(ViSession vi)" }, Functions(h));
				Assert.Empty(h.ClosedBoxes);
				Assert.Equal(Interop + "VxipnpWrappers.ag1234", TypeNameAfterConfigPage(h, "VxipnpConfigSessionPage"));
				string wrapper = VxipnpWrapperUtils.UserCreatedWrapperFullFileName("ag1234");
				Assert.True(File.Exists(Path.ChangeExtension(wrapper, ".xml")), "no IntelliSense file beside " + wrapper);
			}
		}

		[Fact]
		public void IviCDriverIsWrappedAndItsClassBecomesTheSessionTypeName()
		{
			// File.WriteAllText creates no folders, so this relies on the copied sample supplying
			// the ivi Include folder.
			using (WizardHarness h = Wrap("ag34410 - IVI-C", false,
				x => File.WriteAllText(Path.Combine(Path.Combine(x.IviRoot, "Include"), "ag34410.h"), Header("ag34410", "init", "Read"))))
			{
				Assert.Equal(new[] { "Information: Found function ag34410_init(ViSession vi)",
					"Information: Found function ag34410_Read(ViSession vi)" }, Functions(h));
				Assert.Equal(Interop + "IviCWrappers.ag34410", TypeNameAfterConfigPage(h, "IviCConfigSessionPage"));
				string wrapper = IviCWrapperUtils.UserCreatedWrapperFullFileName("ag34410");
				Assert.False(File.Exists(Path.ChangeExtension(wrapper, ".xml")), "IntelliSense file though unchecked");
			}
		}

		[Fact]
		public void DriverWithoutHeaderEndsWithErrorsAndTheReportAndNextOff()
		{
			using (WizardHarness h = Wrap("ag9999 - VXIplug&play", true, x =>
				{
					string dir = Path.Combine(Path.Combine(x.VxipnpPath, "WinNT"), "ag9999");
					Directory.CreateDirectory(dir);
					// The driver folder holds only an .fp file and no .h header.
					File.WriteAllBytes(Path.Combine(dir, "ag9999.fp"), new byte[] { 1, 2, 3, 4 });
				}))
			{
				string errors = h.OnPage<TextBox>("m_parseErrorsTextBox").Text;
				Assert.StartsWith("Error: ", errors);
				Assert.Contains("ag9999", errors);
				// The label shows the first error line with each & doubled, because a WinForms
				// Label otherwise reads a single & as a mnemonic marker.
				Assert.Equal(errors.Split('\r', '\n')[0].Replace("&", "&&"), h.OnPage<Label>("m_resultsLabel").Text);
				Assert.False(h.Find<Button>("m_nextButton").Enabled);
				Assert.Single(h.ClosedBoxes);
				Assert.StartsWith("Error Report", h.ClosedBoxes[0]);
				Assert.Contains("in Base64 AQIDBA==", h.ClosedBoxes[0].Replace("\r", "").Replace('\n', ' '));
				// A failed wrap must leave no wrapper file behind.
				Assert.False(File.Exists(VxipnpWrapperUtils.UserCreatedWrapperFullFileName("ag9999")));
			}
		}

		[Fact]
		public void CancelWhileWrappingAnswersAtOnceAndEndsTheWrapWithAnError()
		{
			TimeSpan took = TimeSpan.Zero;
			// 20000 declared functions keep the wrap busy long enough for the Cancel click to land
			// while it still runs.
			string[] names = Enumerable.Range(0, 20000).Select(i => "f" + i).ToArray();
			using (WizardHarness h = Wrap("ag1234 - VXIplug&play", false, x => x.AddVxipnpDriver("ag1234", Header("ag1234", names)), x =>
				{
					x.Run(delegate
					{
						System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
						x.OnPage<Button>("m_cancelParseButton").PerformClick();
						took = watch.Elapsed;
					});
				}))
			{
				// took measures only how long PerformClick blocks, not how long wrapping takes to
				// stop.
				Assert.True(took < TimeSpan.FromSeconds(5), "Cancel held the wizard for " + took);
				Assert.Contains("Error: Wrapping ag1234 was cancelled", h.OnPage<TextBox>("m_parseErrorsTextBox").Text);
				Assert.False(h.Find<Button>("m_nextButton").Enabled);
			}
		}
	}
}
