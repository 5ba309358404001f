/*
 * Checks that the help dialogs show the right embedded RTF document: one per driver type radio
 * button, and one per project language for code paste help. RtfText loads a resource into a
 * RichTextBox, so expected and actual text are compared in the same plain-text form. The assembly
 * attribute turns off parallel test runs, so tests that create WinForms windows run one at a time.
 */
using System;
using System.Windows.Forms;
using Agilent.TMToolkit.VSWizards;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.TMToolkit.VSWizards.Tests
{
	public class HelpDialogTests
	{
		// The plain text of an embedded RTF document, as a RichTextBox shows it.
		static string RtfText(string name)
		{
			using (RichTextBox box = new RichTextBox())
			{
				// Resource names are the assembly's namespace, then the document name, then .rtf.
				box.LoadFile(typeof(HelpOnCodePasteDialog).Assembly.GetManifestResourceStream(
					"Agilent.TMToolkit.VSWizards." + name + ".rtf"), RichTextBoxStreamType.RichText);
				return box.Text;
			}
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void EachDriverTypeRadioButtonShowsItsOwnDocument()
		{
			// CreateInstance with nonPublic true also reaches a constructor that is not public.
			using (Form dialog = (Form)Activator.CreateInstance(typeof(HelpOnDriverTypesDialog), true))
			{
				dialog.Show();
				RichTextBox box = Find<RichTextBox>(dialog, "m_richTextBox");
				// Direct I/O is the document shown before any radio button is clicked.
				Assert.Equal(RtfText("DirectIO"), box.Text);
				string[,] cases = { { "m_vppRadioButton", "Vxipnp" }, { "m_iviCRadioButton", "IviC" },
					{ "m_iviComRadioButton", "IviCom" }, { "m_directIORadioButton", "DirectIO" } };
				for (int i = 0; i < cases.GetLength(0); i++)
				{
					Find<RadioButton>(dialog, cases[i, 0]).Checked = true;
					Assert.Equal(RtfText(cases[i, 1]), box.Text);
				}
				// Requires four distinct texts; without this, identical documents could pass every
				// per-button check above.
				Assert.Equal(4, new System.Collections.Generic.HashSet<string>(new string[] {
					RtfText("DirectIO"), RtfText("Vxipnp"), RtfText("IviC"), RtfText("IviCom") }).Count);
			}
		}

		[Fact]
		public void CodePasteHelpFollowsTheLanguage()
		{
			using (HelpOnCodePasteDialog dialog = new HelpOnCodePasteDialog())
			{
				RichTextBox box = Find<RichTextBox>(dialog, "m_richTextBox");
				dialog.Setup(EnvDTE.CodeModelLanguageConstants.vsCMLanguageCSharp);
				Assert.Equal(RtfText("PasteCodeCS"), box.Text);
				dialog.Setup(EnvDTE.CodeModelLanguageConstants.vsCMLanguageVB);
				Assert.Equal(RtfText("PasteCodeVB"), box.Text);
				// C++ projects get the VB paste help rather than a document of their own.
				dialog.Setup(EnvDTE.CodeModelLanguageConstants.vsCMLanguageVC);
				Assert.Equal(RtfText("PasteCodeVB"), box.Text);
				Assert.NotEqual(RtfText("PasteCodeVB"), RtfText("PasteCodeCS"));
				Assert.Throws<InvalidOperationException>(() => dialog.Setup("{00000000-0000-0000-0000-000000000000}"));
			}
		}
	}
}
