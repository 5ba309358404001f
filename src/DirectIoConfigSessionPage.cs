/*
 * A wizard page that creates a DirectIO logical name and session for NewDriverSessionWizard.
 * Forward entry remembers the page it came from, loads the save-config checkbox from the wizard,
 * requires that a DirectIO session is being created, and prepares the editor with the wizard's
 * config store and hardware asset. Leaving backward returns to the remembered page. Leaving
 * forward stores the checkbox value and validates the editor, staying on this page if validation
 * fails. Otherwise it takes the editor's logical name and session, attaches the hardware asset,
 * stores both on the wizard and moves to the code generation page or the finish page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMToolkit.Utils;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.VSWizards
{
	internal class DirectIoConfigSessionPage : InteriorPage
	{
		private System.ComponentModel.IContainer components;
		private DirectIOLogicalNameSessionEditor m_directIOLogicalNameSessionEditor;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_SaveConfigFileCheckBox;
		/// <summary>
		/// Set on each forward entry so that backward navigation goes to whichever page led here.
		/// </summary>
		private WizardPage m_fromPage;

		public DirectIoConfigSessionPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectIoConfigSessionPage));
            this.m_directIOLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.DirectIOLogicalNameSessionEditor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_SaveConfigFileCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_directIOLogicalNameSessionEditor
            // 
            resources.ApplyResources(this.m_directIOLogicalNameSessionEditor, "m_directIOLogicalNameSessionEditor");
            this.m_directIOLogicalNameSessionEditor.Name = "m_directIOLogicalNameSessionEditor";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // m_SaveConfigFileCheckBox
            // 
            resources.ApplyResources(this.m_SaveConfigFileCheckBox, "m_SaveConfigFileCheckBox");
            this.m_SaveConfigFileCheckBox.Checked = true;
            this.m_SaveConfigFileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_SaveConfigFileCheckBox.Name = "m_SaveConfigFileCheckBox";
            // 
            // DirectIoConfigSessionPage
            // 
            this.Controls.Add(this.m_SaveConfigFileCheckBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_directIOLogicalNameSessionEditor);
            resources.ApplyResources(this, "$this");
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.ImageSizeMode = PictureBoxSizeMode.CenterImage;
            this.Name = "DirectIoConfigSessionPage";
            this.SubHeaderText = resources.GetString("$this.SubHeaderText");
            this.HeaderText = resources.GetString("$this.HeaderText");
            this.ResumeLayout(false);

		}
		#endregion

		protected override void OnEnteringPageForward(WizardPage fromPage)
		{
			m_fromPage = fromPage;
			NewDriverSessionWizard theWizard = (this.ParentWizard as NewDriverSessionWizard) ;


			// Set controls to the initial values. 
			m_SaveConfigFileCheckBox.Checked = theWizard.SaveConfigStore;

			IviHardwareAsset iviHardwareAsset = theWizard.IviHardwareAsset;
			IviConfigStore iviConfigStore = theWizard.IviConfigStore;

			SessionDriverType sessionDriverType = theWizard.SessionDriverTypeBeingCreated;
			// Only DirectIO is handled here; any other session driver type throws before the
			// editor is set up.
			if (sessionDriverType != SessionDriverType.DirectIO)
			{
				throw new System.InvalidOperationException( 
					"Internal Error:  Bad SessionDriverType " + ConfigStoreUtils.SessionDriverTypeString(
					sessionDriverType) +
					"for this WizardPage");
			}


			// The editor must be set up here before OnLeavingPageForward calls ValidateValues and
			// Accept on it.
			m_directIOLogicalNameSessionEditor.Setup(iviConfigStore,iviHardwareAsset,"DirectIO");
		}

		/// <summary>
		/// Going back always uses the page recorded in OnEnteringPageForward.
		/// </summary>
		protected override void OnLeavingPageBackward(ref WizardPage toPage, ref bool cancel)
		{
			// We always return to the same page where we first entered this page.
			toPage = m_fromPage;
		}

		protected override void OnLeavingPageForward(ref WizardPage toPage, ref bool cancel)
		{
			NewDriverSessionWizard theWizard = (this.ParentWizard as NewDriverSessionWizard) ;


			// Collect the values from the Control and store them into TheWizard.
			// Actually, everything one needs to get back DirectIO logical name
			// is accessible via theWizard.IviConfigStore and
			// theWizard.IviHardwareAsset.  Controls only hold the names of the 
			// items in the ConfigStore and in the HardwareAsset.


			theWizard.SaveConfigStore = m_SaveConfigFileCheckBox.Checked;

			// SaveConfigStore has already been written above, so it is kept even when validation
			// fails and the wizard stays on this page.
			bool validate = m_directIOLogicalNameSessionEditor.ValidateValues();
			if (!validate)
			{
				toPage = this;
				return;
			}
			IviLogicalName logicalName = null;
			IviSession session = null;
			try
			{
				// Accept must fill in session, because the next lines set its HardwareAsset
				// without a null check.
				m_directIOLogicalNameSessionEditor.Accept(
					ref logicalName, ref session);
			}
			catch (Exception)
			{
				throw;
			}
			
			IviHardwareAsset theIviHardwareAsset = theWizard.IviHardwareAsset;
			session.HardwareAsset = theIviHardwareAsset;

			theWizard.IviLogicalName = logicalName;
			theWizard.IviSession = session;

			// When code generation is allowed the wizard continues to its code generation page;
			// otherwise it goes straight to the finish page.
			if (theWizard.CodeGenAllowed)
			{
				toPage = theWizard.GenCodePage;
			}
			else
			{
				toPage = theWizard.FinishPage;

			}

		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}

	}
}
