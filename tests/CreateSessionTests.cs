/*
 * Drives the session wizard through WizardHarness from the session type page to Finish, then
 * checks what each driver type leaves in the configuration store. ToConfigPage loads the sample
 * store and moves to the configuration page for Dmm1. FinishSession then steps to the finish page
 * and clicks Finish. Before returning the new session, it confirms that the logical name in
 * Parameters[3] and its session are the same objects the store holds. The IVI-C and VXIplug&play
 * tests build the driver's wrapper assembly first, so the session can record the wrapper's type
 * name. The remaining tests cover refusals: a blank logical name, a name taken between pages, and
 * the store file changing on disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Ivi.ConfigServer.Interop;
using Xunit;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// Creating a session with no Visual Studio, from the session type page to Finish.
	public class CreateSessionTests
	{
		/// <summary>
		/// Namespace prefix shared by the generated wrapper assemblies. An expected type name is
		/// this prefix, then the wrapper namespace, then the driver prefix, for example
		/// IviCWrappers.ag34410 after it.
		/// </summary>
		const string Wrappers = "Agilent.TMFramework.InstrumentDriverInterop.";

		// Opens the wizard on the sample's Dmm1 and goes past the session type page with the
		// driver item chosen (null: Direct I/O) to its configuration page.
		static WizardHarness ToConfigPage(string driverItem)
		{
			WizardHarness h = new WizardHarness();
			h.LoadSample();
			h.OpenAndChoose(h.Store.HardwareAssets["Dmm1"], driverItem);
			return h;
		}

		// Next to the finish page, then Finish; the session of the logical name handed back,
		// checked to be the one the store holds.
		static IviSession FinishSession(WizardHarness h)
		{
			h.Next();
			Assert.Equal("FinishPage", h.Page.Name);
			h.Finish();
			Assert.Equal(DialogResult.OK, h.Wizard.DialogResult);
			// Assert.Same rather than Equal checks that the handed-back name is the instance
			// registered in the store, not merely one with the same name.
			IviLogicalName name = (IviLogicalName)h.Parameters[3];
			Assert.Same(name, h.Store.LogicalNames[name.Name]);
			Assert.Same(name.Session, h.Store.Sessions[name.Session.Name]);
			Assert.Same(h.Store.HardwareAssets["Dmm1"], name.Session.HardwareAsset);
			return name.Session;
		}

		static string Data(IviSession session, string name)
		{
			IviDataComponent data = session.DataComponents[name];
			// The null check makes a missing component read as null instead of failing on .Value.
			return data == null ? null : data.Value;
		}

		[Fact]
		public void DirectIoSessionGoesToTheStoreWithTheSaveFlagAsChecked()
		{
			using (WizardHarness h = ToConfigPage(null))
			{
				// With saving unchecked, Parameters[5] is expected to come back false. The IVI-COM
				// test leaves the default and sees true.
				h.Find<CheckBox>("m_SaveConfigFileCheckBox").Checked = false;
				IviSession session = FinishSession(h);
				Assert.Equal("DirectIO", ((IviLogicalName)h.Parameters[3]).Name);
				Assert.Equal("Direct I/O", Data(session, "SessionType"));
				Assert.Equal(false, h.Parameters[5]);
				// ClosedBoxes collects the message boxes the harness dismissed, so an empty list
				// means this run raised no error box.
				Assert.Empty(h.ClosedBoxes);
			}
		}

		[Fact]
		public void EmptyLogicalNameKeepsTheWizardOnThePage()
		{
			using (WizardHarness h = ToConfigPage(null))
			{
				// A single space counts as an empty name. Next must show one box, stay on the page
				// and add nothing to the store.
				h.Find<TextBox>("m_logicalNameTextBox").Text = " ";
				h.Next();
				Assert.Single(h.ClosedBoxes);
				Assert.Equal("DirectIoConfigSessionPage", h.Page.Name);
				Assert.Empty(h.Store.LogicalNames);
			}
		}

		[Fact]
		public void IviCSessionGetsItsModuleAndTheWrapperTypeName()
		{
			using (WizardHarness h = ToConfigPage("ag34410 - IVI-C"))
			{
				// The IVI-C session records the wrapper's type name, so a wrapper assembly has to
				// exist at the user-created location before Finish.
				WizardHarness.BuildWrapper(IviCWrapperUtils.UserCreatedWrapperFullFileName("ag34410"), Wrappers + "IviCWrappers", "ag34410");
				IviSession session = FinishSession(h);
				Assert.IsType<IviDriverSession>(session);
				Assert.Same(h.Store.SoftwareModules["ag34410"], session.SoftwareModule);
				Assert.Equal(Wrappers + "IviCWrappers.ag34410", Data(session, "TypeName"));
				Assert.Equal("IVI-C", Data(session, "SessionType"));
			}
		}

		[Fact]
		public void IviComSessionGetsItsModule()
		{
			using (WizardHarness h = ToConfigPage("Agilent34401 - IVI-COM"))
			{
				IviSession session = FinishSession(h);
				Assert.Same(h.Store.SoftwareModules["Agilent34401"], session.SoftwareModule);
				Assert.Equal("IVI-COM", Data(session, "SessionType"));
				Assert.Equal(true, h.Parameters[5]);
			}
		}

		[Fact]
		public void VxipnpSessionGetsPrefixAndTheWrapperTypeName()
		{
			using (WizardHarness h = ToConfigPage("hp34401a - VXIplug&play"))
			{
				WizardHarness.BuildWrapper(VxipnpWrapperUtils.UserCreatedWrapperFullFileName("hp34401a"), Wrappers + "VxipnpWrappers", "hp34401a");
				IviSession session = FinishSession(h);
				Assert.Equal("hp34401a", Data(session, "Prefix"));
				Assert.Equal(Wrappers + "VxipnpWrappers.hp34401a", Data(session, "TypeName"));
				Assert.Equal("VXIplug&play", Data(session, "SessionType"));
			}
		}

		[Fact]
		public void StoreRefusingTheLogicalNameOnFinishIsShownAndTheWizardStays()
		{
			using (WizardHarness h = ToConfigPage(null))
			{
				// Counted before Finish so the test can show that a refused Finish adds no session
				// either.
				int sessions = h.Store.Sessions.Count;
				h.Next();
				Assert.Equal("FinishPage", h.Page.Name);
				// Another writer takes the name after the configuration page checked it.
				IviLogicalName other = new IviLogicalName();
				other.Name = "DirectIO";
				h.Store.LogicalNames.Add(other);
				// The store now holds DirectIO, so adding the wizard's own DirectIO name fails at
				// Finish even though the configuration page passed it.
				h.Finish();
				Assert.Single(h.ClosedBoxes);
				Assert.StartsWith(WizardHarness.Res("Finish_AddSessionFailed_Title"), h.ClosedBoxes[0]);
				Assert.Equal("FinishPage", h.Page.Name);
				Assert.Null(h.Parameters[3]);
				Assert.Equal(sessions, h.Store.Sessions.Count);
			}
		}

		[Fact]
		public void TouchingTheStoreFileClosesTheWizardOnNext()
		{
			using (WizardHarness h = new WizardHarness())
			{
				h.LoadSample();
				h.Open(h.Store.HardwareAssets["Dmm1"], string.Empty);
				// Parameters[1] is the store file path. Moving its write time a minute ahead makes
				// the file look changed since the wizard opened it.
				File.SetLastWriteTime((string)h.Parameters[1], DateTime.Now.AddMinutes(1));
				System.Reflection.FieldInfo modified = typeof(NewDriverSessionWizard).GetField("m_configStoreModified",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				// The wizard notices the change outside this call. The loop pumps messages up to
				// 100 times at 50 ms (about five seconds) until the private m_configStoreModified
				// flag turns true.
				for (int i = 0; i < 100 && !(bool)modified.GetValue(h.Wizard); i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
				// With the flag set, Next reports the modification in one box and closes the
				// wizard; either a disposed or a hidden form counts as closed.
				h.Next();
				Assert.Single(h.ClosedBoxes);
				Assert.StartsWith(WizardHarness.Res("Wizard_ConfigStoreModified_Title"), h.ClosedBoxes[0]);
				Assert.True(h.Wizard.IsDisposed || !h.Wizard.Visible);
			}
		}
	}
}
