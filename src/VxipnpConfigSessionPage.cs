using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMToolkit.Utils;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Page that collects the logical name and session of a VXIplug&amp;play driver, ties the
	/// session to the wizard's hardware asset, records the driver's prefix and wrapper type on
	/// the session and whether the config store is saved.
	/// </summary>
	internal class VxipnpConfigSessionPage : InteriorPage
	{
		private System.ComponentModel.IContainer components;
		private DirectIOLogicalNameSessionEditor m_directIOLogicalNameSessionEditor;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_SaveConfigFileCheckBox;
		private WizardPage m_fromPage;

		public VxipnpConfigSessionPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(VxipnpConfigSessionPage));
			this.m_directIOLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.DirectIOLogicalNameSessionEditor();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_SaveConfigFileCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			// m_directIOLogicalNameSessionEditor
			//
			this.m_directIOLogicalNameSessionEditor.Location = ((Point)(resources.GetObject("m_directIOLogicalNameSessionEditor.Location")));
			this.m_directIOLogicalNameSessionEditor.Name = "m_directIOLogicalNameSessionEditor";
			this.m_directIOLogicalNameSessionEditor.Size = ((Size)(resources.GetObject("m_directIOLogicalNameSessionEditor.Size")));
			this.m_directIOLogicalNameSessionEditor.TabIndex = ((int)(resources.GetObject("m_directIOLogicalNameSessionEditor.TabIndex")));
			//
			// groupBox1
			//
			this.groupBox1.Location = ((Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = ((Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			//
			// m_SaveConfigFileCheckBox
			//
			this.m_SaveConfigFileCheckBox.Checked = true;
			this.m_SaveConfigFileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_SaveConfigFileCheckBox.Location = ((Point)(resources.GetObject("m_SaveConfigFileCheckBox.Location")));
			this.m_SaveConfigFileCheckBox.Name = "m_SaveConfigFileCheckBox";
			this.m_SaveConfigFileCheckBox.Size = ((Size)(resources.GetObject("m_SaveConfigFileCheckBox.Size")));
			this.m_SaveConfigFileCheckBox.TabIndex = ((int)(resources.GetObject("m_SaveConfigFileCheckBox.TabIndex")));
			this.m_SaveConfigFileCheckBox.Text = resources.GetString("m_SaveConfigFileCheckBox.Text");
			//
			// VxipnpConfigSessionPage
			//
			this.Controls.Add(this.m_SaveConfigFileCheckBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_directIOLogicalNameSessionEditor);
			this.ImageSizeMode = PictureBoxSizeMode.CenterImage;
			this.Name = "VxipnpConfigSessionPage";
			this.HeaderText = resources.GetString("$this.HeaderText");
			this.SubHeaderText = resources.GetString("$this.SubHeaderText");
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnEnteringPageForward(WizardPage fromPage)
		{
			base.OnEnteringPageForward(fromPage);
			// Remembered so that going Back returns to whichever page led here.
			m_fromPage = fromPage;
			NewDriverSessionWizard theWizard = this.ParentWizard as NewDriverSessionWizard;
			m_SaveConfigFileCheckBox.Checked = theWizard.SaveConfigStore;

			SessionDriverType sessionDriverType = theWizard.SessionDriverTypeBeingCreated;
			// Only VXIplug&play sessions are handled here; any other type throws.
			if (sessionDriverType != SessionDriverType.Vxipnp)
			{
				throw new InvalidOperationException(
					"Internal Error: Bad SessionDriverType " +
					ConfigStoreUtils.SessionDriverTypeString(sessionDriverType) +
					" for this WizardPage");
			}

			// The header is a label, so the type name comes with its '&' doubled.
			string header = ResMgr.GetString("Ivi_ConfigSession_Header");
			HeaderText = string.Format(header, ConfigStoreUtils.SessionDriverTypeStringWinForms(sessionDriverType));

			// The names start from the driver's prefix, made unique in the store.
			m_directIOLogicalNameSessionEditor.Setup(theWizard.IviConfigStore, theWizard.IviHardwareAsset, theWizard.Prefix);
		}

		/// <summary>
		/// Back always goes to the page recorded on entry, not to a fixed previous page.
		/// </summary>
		protected override void OnLeavingPageBackward(ref WizardPage toPage, ref bool cancel)
		{
			toPage = m_fromPage;
		}

		protected override void OnLeavingPageForward(ref WizardPage toPage, ref bool cancel)
		{
			NewDriverSessionWizard theWizard = this.ParentWizard as NewDriverSessionWizard;
			theWizard.SaveConfigStore = m_SaveConfigFileCheckBox.Checked;

			// Invalid input keeps the wizard on this page; the save flag is already stored.
			if (!m_directIOLogicalNameSessionEditor.ValidateValues())
			{
				toPage = this;
				return;
			}

			// The wrapper's class gives the session's type name; without one the user is told
			// and the page stays.
			string className = string.Empty;
			string nameSpace = string.Empty;
			theWizard.GetClassNameNameSpaceFromAssembly(ref className, ref nameSpace);
			if (className == string.Empty || nameSpace == string.Empty)
			{
				theWizard.MessageBoxBadAssembly(ref className, ref nameSpace);
				toPage = this;
				return;
			}

			IviLogicalName logicalName = null;
			IviSession session = null;
			m_directIOLogicalNameSessionEditor.Accept(ref logicalName, ref session);
			session.HardwareAsset = theWizard.IviHardwareAsset;
			// SetupInfoForIviLogicalName reads the prefix back when code is generated later for
			// this logical name; GenCodePage reads the type name, e.g. "Ns.Drv".
			VxipnpSessionDriverTypeManager.SetPrefixDataComponentValue(session, theWizard.Prefix);
			VxipnpSessionDriverTypeManager.SetTypeNameDataComponentValue(session, nameSpace + "." + className);

			theWizard.IviLogicalName = logicalName;
			theWizard.IviSession = session;

			// Next page depends on whether sample code will be generated.
			if (theWizard.CodeGenAllowed)
			{
				toPage = theWizard.GenCodePage;
			}
			else
			{
				toPage = theWizard.FinishPage;
			}
		}
	}
}
