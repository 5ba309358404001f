/*
 * Walks the wizard from its start page to the session type page, and from there to the
 * configuration page chosen, using the sample store through WizardHarness. OpenSample loads the
 * sample and opens the wizard on a hardware asset with a model number, which the type page uses to
 * preselect a driver. The tests check the start page text, the driver list and its preselection
 * order, when Direct I/O and Next are disabled, and which configuration page each choice leads to
 * and back from.
 */
using System;
using System.Windows.Forms;
using Agilent.TMToolkit.VSWizards;
using Xunit;

namespace Agilent.TMToolkit.VSWizards.Tests
{
	// The wizard opens for a hardware asset and chooses a session type.
	public class SessionTypeTests
	{
		static WizardHarness OpenSample(string asset, string model)
		{
			WizardHarness h = new WizardHarness();
			h.LoadSample();
			h.Open(h.Store.HardwareAssets[asset], model);
			return h;
		}

		[Fact]
		public void OpensOnTheStartPageForTheAssetWithoutCodeGeneration()
		{
			// An empty model number gives nothing to match. This run has no code generation, so
			// the start page must leave out the open-project text, and Back is off on the first
			// page.
			using (WizardHarness h = OpenSample("Dmm1", ""))
			{
				Assert.Equal(string.Format(WizardHarness.Res("Wizard_Title_Create"), "Dmm1"), h.Wizard.Text);
				Assert.Equal("DriverStartPage", h.Page.GetType().Name);
				string body = h.Find<Label>("m_bodyLabel").Text;
				Assert.Contains(WizardHarness.Res("StartPage_Text_Intro"), body);
				Assert.Contains(WizardHarness.Res("StartPage_Text_ClickNext"), body);
				Assert.DoesNotContain(WizardHarness.Res("StartPage_Text_OpenProject"), body);
				Assert.False(h.Find<Button>("m_backButton").Enabled);
			}
		}

		[Fact]
		public void TypePageListsTheDriversAndPreselectsByModelNumber()
		{
			using (WizardHarness h = OpenSample("Dmm1", "34401A"))
			{
				h.Next();
				ComboBox combo = h.Find<ComboBox>("m_comboBox");
				Assert.Contains("hp34401a - VXIplug&play", combo.Items.Cast());
				Assert.Contains("ag34410 - IVI-C", combo.Items.Cast());
				Assert.Contains("Agilent34401 - IVI-COM", combo.Items.Cast());
				// IVI-COM before VXIplug&play, and both matches are shown.
				Assert.Equal("Agilent34401 - IVI-COM", combo.SelectedItem);
				// The drivers text box names every driver matching the model, in the same
				// preference order as the selection.
				Assert.Contains("Agilent34401 IVI-COM, hp34401a VXIplug&play", h.Find<TextBox>("m_driversTextBox").Text);
				Assert.True(h.Find<RadioButton>("m_directIoRadioButton").Enabled);
				Assert.True(h.Find<Button>("m_nextButton").Enabled);
			}
			using (WizardHarness h = new WizardHarness())
			{
				// VXIplug&play before IVI-C.
				h.LoadSample();
				// Adds a second VXIplug&play driver for the 34410A case. The expected selection
				// shows it is preferred over the sample's IVI-C driver for that model.
				h.AddVxipnpDriver("hp34410a", "ViStatus _VI_FUNC hp34410a_init (ViRsrc r);");
				h.Open(h.Store.HardwareAssets["Dmm1"], "34410A");
				h.Next();
				Assert.Equal("hp34410a - VXIplug&play", h.Find<ComboBox>("m_comboBox").SelectedItem);
			}
		}

		[Fact]
		public void NoDirectIoForAResourceItCannotOpenAndNoNextBeforeADriverIsChosen()
		{
			// Pxi1's resource cannot be opened with Direct I/O, so the radio button is disabled
			// with explanatory text. The combo shows a prompt item that does not count as a
			// choice, so Next stays off.
			using (WizardHarness h = OpenSample("Pxi1", ""))
			{
				h.Next();
				RadioButton directIo = h.Find<RadioButton>("m_directIoRadioButton");
				Assert.False(directIo.Enabled);
				Assert.Equal(WizardHarness.Res("SelectInstrumentType_DirectIO_NotAvailable"), directIo.Text);
				Assert.Equal(WizardHarness.Res("SelectInstrumentType_SelectADriver"), h.Find<ComboBox>("m_comboBox").SelectedItem);
				Assert.False(h.Find<Button>("m_nextButton").Enabled);
			}
		}

		[Fact]
		public void NextGoesToTheConfigurationPageOfTheChosenType()
		{
			using (WizardHarness h = OpenSample("Dmm1", ""))
			{
				h.Next();
				// Each row gives the combo item (empty for Direct I/O), the expected page type,
				// and text the header must contain. Both IVI types share IviCConfigSessionPage and
				// are told apart only by the header.
				string[,] cases = {
					{ "", "DirectIoConfigSessionPage", "" },
					{ "ag34410 - IVI-C", "IviCConfigSessionPage", "IVI-C" },
					{ "Agilent34401 - IVI-COM", "IviCConfigSessionPage", "IVI-COM" },
					{ "hp34401a - VXIplug&play", "VxipnpConfigSessionPage", "" } };
				for (int i = 0; i < cases.GetLength(0); i++)
				{
					if (cases[i, 0] == "")
					{
						h.Find<RadioButton>("m_directIoRadioButton").Checked = true;
					}
					else
					{
						h.Find<RadioButton>("m_driverRadioButton").Checked = true;
						h.Find<ComboBox>("m_comboBox").SelectedItem = cases[i, 0];
					}
					h.Next();
					Assert.Equal(cases[i, 1], h.Page.GetType().Name);
					Assert.Contains(cases[i, 2], h.OnPage<Label>("m_headerLabel").Text);
					// Back returns to the type page, so every row starts from the same place.
					h.Back();
					Assert.Equal("SelectSessionTypePage", h.Page.GetType().Name);
				}
			}
		}
	}

	internal static class ItemsExtensions
	{
		/// <summary>
		/// Turns the non-generic ObjectCollection into IEnumerable&lt;object&gt; so Assert.Contains
		/// can search it; items come out in list order.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<object> Cast(this ComboBox.ObjectCollection items)
		{
			foreach (object item in items)
			{
				yield return item;
			}
		}
	}
}
