using System;
using System.ComponentModel;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMFramework.InternalUtils;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// General Page for any page that allows input of a 'LogicalName'. This
	/// includes, a) an Existing Logical Name or b) A new Logical Name.
	/// 
	/// This is an Interior Page of the Hardware Connection Portion of the Driver
	/// Setup Wizard
	/// </summary>
	internal class IviCConfigSessionPage : InteriorPage
	{
        //=================================================================
        // constructor and cleanup

		public IviCConfigSessionPage()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        

        #region generated code
        //=================================================================
        // Windows Forms generated code
        //
        // Required designer variable.

        private System.ComponentModel.IContainer components;
    	private Agilent.TMToolkit.Utils.IviCLogicalNameSessionEditor m_iviCLogicalNameSessionEditor;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_SaveConfigFileCheckBox;  // handles whether or not to save Config Store to disk
        /// <summary>
        /// The page we came from. Going back always returns here, so back navigation does not
        /// depend on the wizard's back stack.
        /// </summary>
        private WizardPage m_fromPage;

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IviCConfigSessionPage));
            this.m_iviCLogicalNameSessionEditor = new Agilent.TMToolkit.Utils.IviCLogicalNameSessionEditor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_SaveConfigFileCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_iviCLogicalNameSessionEditor
            // 
            this.m_iviCLogicalNameSessionEditor.AccessibleDescription = resources.GetString("m_iviCLogicalNameSessionEditor.AccessibleDescription");
            this.m_iviCLogicalNameSessionEditor.AccessibleName = resources.GetString("m_iviCLogicalNameSessionEditor.AccessibleName");
            this.m_iviCLogicalNameSessionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_iviCLogicalNameSessionEditor.Anchor")));
            this.m_iviCLogicalNameSessionEditor.AutoScroll = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScroll")));
            this.m_iviCLogicalNameSessionEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScrollMargin")));
            this.m_iviCLogicalNameSessionEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.AutoScrollMinSize")));
            this.m_iviCLogicalNameSessionEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_iviCLogicalNameSessionEditor.BackgroundImage")));
            this.m_iviCLogicalNameSessionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_iviCLogicalNameSessionEditor.Dock")));
            this.m_iviCLogicalNameSessionEditor.Enabled = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.Enabled")));
            this.m_iviCLogicalNameSessionEditor.Font = ((System.Drawing.Font)(resources.GetObject("m_iviCLogicalNameSessionEditor.Font")));
            this.m_iviCLogicalNameSessionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_iviCLogicalNameSessionEditor.ImeMode")));
            this.m_iviCLogicalNameSessionEditor.Location = ((System.Drawing.Point)(resources.GetObject("m_iviCLogicalNameSessionEditor.Location")));
            this.m_iviCLogicalNameSessionEditor.Name = "m_iviCLogicalNameSessionEditor";
            this.m_iviCLogicalNameSessionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_iviCLogicalNameSessionEditor.RightToLeft")));
            this.m_iviCLogicalNameSessionEditor.Size = ((System.Drawing.Size)(resources.GetObject("m_iviCLogicalNameSessionEditor.Size")));
            this.m_iviCLogicalNameSessionEditor.TabIndex = ((int)(resources.GetObject("m_iviCLogicalNameSessionEditor.TabIndex")));
            this.m_iviCLogicalNameSessionEditor.Visible = ((bool)(resources.GetObject("m_iviCLogicalNameSessionEditor.Visible")));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // m_SaveConfigFileCheckBox
            // 
            this.m_SaveConfigFileCheckBox.AccessibleDescription = resources.GetString("m_SaveConfigFileCheckBox.AccessibleDescription");
            this.m_SaveConfigFileCheckBox.AccessibleName = resources.GetString("m_SaveConfigFileCheckBox.AccessibleName");
            this.m_SaveConfigFileCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_SaveConfigFileCheckBox.Anchor")));
            this.m_SaveConfigFileCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_SaveConfigFileCheckBox.Appearance")));
            this.m_SaveConfigFileCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_SaveConfigFileCheckBox.BackgroundImage")));
            this.m_SaveConfigFileCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_SaveConfigFileCheckBox.CheckAlign")));
            this.m_SaveConfigFileCheckBox.Checked = true;
            this.m_SaveConfigFileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_SaveConfigFileCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_SaveConfigFileCheckBox.Dock")));
            this.m_SaveConfigFileCheckBox.Enabled = ((bool)(resources.GetObject("m_SaveConfigFileCheckBox.Enabled")));
            this.m_SaveConfigFileCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_SaveConfigFileCheckBox.FlatStyle")));
            this.m_SaveConfigFileCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_SaveConfigFileCheckBox.Font")));
            this.m_SaveConfigFileCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_SaveConfigFileCheckBox.Image")));
            this.m_SaveConfigFileCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_SaveConfigFileCheckBox.ImageAlign")));
            this.m_SaveConfigFileCheckBox.ImageIndex = ((int)(resources.GetObject("m_SaveConfigFileCheckBox.ImageIndex")));
            this.m_SaveConfigFileCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_SaveConfigFileCheckBox.ImeMode")));
            this.m_SaveConfigFileCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_SaveConfigFileCheckBox.Location")));
            this.m_SaveConfigFileCheckBox.Name = "m_SaveConfigFileCheckBox";
            this.m_SaveConfigFileCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_SaveConfigFileCheckBox.RightToLeft")));
            this.m_SaveConfigFileCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_SaveConfigFileCheckBox.Size")));
            this.m_SaveConfigFileCheckBox.TabIndex = ((int)(resources.GetObject("m_SaveConfigFileCheckBox.TabIndex")));
            this.m_SaveConfigFileCheckBox.Text = resources.GetString("m_SaveConfigFileCheckBox.Text");
            this.m_SaveConfigFileCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_SaveConfigFileCheckBox.TextAlign")));
            this.m_SaveConfigFileCheckBox.Visible = ((bool)(resources.GetObject("m_SaveConfigFileCheckBox.Visible")));
            // 
            // IviCConfigSessionPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_SaveConfigFileCheckBox,
            this.groupBox1,
            this.m_iviCLogicalNameSessionEditor});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.HeaderText = resources.GetString("$this.HeaderText");
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "IviCConfigSessionPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SubHeaderText = resources.GetString("$this.SubHeaderText");
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new System.EventHandler(this.IviCConfigSessionPage_Load);
            this.ResumeLayout(false);

        }
		#endregion

        //==============================================================
        // Page overrides

        //----- OnEnteringPageForward -----
        protected override void OnEnteringPageForward(WizardPage fromPage)
        {
            // let base class do preliminary stuff
            base.OnEnteringPageForward(fromPage);

            // initialize class members
            m_fromPage = fromPage;

            // get data from the Parent Wizard we need to initialize our page
            NewDriverSessionWizard parentWiz = ParentWizard as NewDriverSessionWizard;
            // The checkbox is reloaded from the wizard on every forward entry, so a choice made
            // earlier survives going back and coming forward again. OnLeavingPageForward writes it
            // back.
            m_SaveConfigFileCheckBox.Checked = parentWiz.SaveConfigStore;
            IviConfigStore iviConfigStore = parentWiz.IviConfigStore;
            IviHardwareAsset iviHardwareAsset = parentWiz.IviHardwareAsset;
            SessionDriverType sessDrvrType = parentWiz.SessionDriverTypeBeingCreated;
            // Only IviC and IviCom sessions are configured here. Any other type means the wizard
            // routed here wrongly, so entering throws InvalidOperationException instead of setting
            // up a session of the wrong kind.
            if (sessDrvrType != SessionDriverType.IviCom && sessDrvrType != SessionDriverType.IviC)
            {
                string message =
                    "Internal Error: Bad SessionDriverType " +
                    ConfigStoreUtils.SessionDriverTypeString(sessDrvrType) +
                    "for this WizardPage";
                throw new InvalidOperationException(message);
            }

            // set HeaderText
            string prefix = parentWiz.Prefix;
            string hdrtxt = ResMgr.GetString("Ivi_ConfigSession_Header");
            string sdname = ConfigStoreUtils.SessionDriverTypeString(sessDrvrType);
            // The header resource is a format string whose {0} receives the session driver type
            // name.
            HeaderText = string.Format(hdrtxt,sdname);

            // initialize child control
            m_iviCLogicalNameSessionEditor.Setup(iviConfigStore, iviHardwareAsset, prefix, prefix);

        }   // OnEnteringPageForward


        //----- OnLeavingPageBackward -----
        protected override void OnLeavingPageBackward(
            ref WizardPage toPage, ref bool cancelLeave)
        {
            // Just go back to the page we were on.  We do not want to
            // leave anything there since the order in the back stack is
            // not deterministic.
            toPage = m_fromPage;
        }   // OnLeavingPageBackward


        //----- OnLeavingPageForward -----
        protected override void OnLeavingPageForward(
            ref WizardPage toPage, ref bool cancelLeave)
        {
            // verify values on this page are OK
            NewDriverSessionWizard parentWiz = ParentWizard as NewDriverSessionWizard;

            // should we save the config store
            parentWiz.SaveConfigStore = m_SaveConfigFileCheckBox.Checked;

            // Validation runs before Accept, so a rejected entry keeps the user on the page and
            // nothing reaches the wizard. The save-config choice above is already stored even when
            // leaving is cancelled here.
            bool success = m_iviCLogicalNameSessionEditor.ValidateValues();
            if (!success)
            {
                cancelLeave = true;
                return;
            }


            // Get the LogicalName and Session created
            IviLogicalName        iviLogicalName = null;
            IIviDriverSession iviSession = null;
            try
            {
                // Any exception from Accept propagates unchanged, and the wizard's logical name
                // and session stay as they were.
                m_iviCLogicalNameSessionEditor.Accept(ref iviLogicalName, ref iviSession);
            }
            catch (Exception)
            {
                throw;
            }
            IviHardwareAsset iviHardwareAsset = parentWiz.IviHardwareAsset;
            // The session gets the wizard's hardware asset here and its software module below.
            // Both must be set before it is handed to later pages.
            iviSession.HardwareAsset = iviHardwareAsset;

            // get the driver's IviC/IviComDriverSoftwareModule
            SessionDriverType sessDriverTypeBeingCreated = 
                parentWiz.SessionDriverTypeBeingCreated;
            string prefix = parentWiz.Prefix;
            IviSoftwareModule iviSoftwareModule = null;
            // Lookup failures propagate. The session then has its hardware asset but no software
            // module, and the wizard's logical name and session are not updated.
            try
            {
                // IviC drivers are looked up with the IviC finder. Every other type, which after
                // the entry check means IviCom, uses the COM driver finder. Both are keyed by
                // prefix.
                if (sessDriverTypeBeingCreated == SessionDriverType.IviC) {
                    iviSoftwareModule = 
                        parentWiz.IviCDriverFinder.GetIviSoftwareModule(prefix);
                } else{
                    iviSoftwareModule = 
                        parentWiz.IviComDriverFinder.GetIviSoftwareModule(prefix);
                }
			} 
            catch (System.Runtime.InteropServices.COMException)
			{
		
				throw;
			} 
            catch (Exception)
            {
				throw;
			}
            iviSession.SoftwareModule = iviSoftwareModule;

            // Now collect LogicalName and IviSession in a Wizard Class for
            // later searching by other pages.
			parentWiz.IviLogicalName = iviLogicalName;
            // Logical name and session are kept on the wizard so later pages can find them.
            parentWiz.IviSession = (IviSession)iviSession;

            // If this is an IviC, then we have some manipulation of the
            // newly created session that is necessary.  We need to add the
            // TypeName data component
            if (sessDriverTypeBeingCreated == SessionDriverType.IviC)
            {
                // first we need to see if the assembly has been handcrafted
                // and determine what the class-name should be.  This means
                // unregistering the .NET assembly with COM which requires
                // asking the user if they are sure they want to do this. If
                // the user says no, don't leave the page!
                string className = string.Empty;
                string nameSpace = string.Empty;
                parentWiz.GetClassNameNameSpaceFromAssembly(ref className, ref nameSpace);

                // An empty class name or namespace means no usable type was found in the assembly.
                // The user is told, Next is disabled and the page stays.
                if (className == string.Empty || nameSpace == string.Empty)
                {
                    parentWiz.MessageBoxBadAssembly(ref className, ref nameSpace);
                    base.NextButtonEnabled = false;
                    cancelLeave = true;
                    return;
                }

                // pass along the name of the Type to the Session via the
                // TypeNameDataComponent
                string typeName = nameSpace + '.' + className;
                // The type name is namespace plus '.' plus class, e.g. namespace "Drivers.Dmm" and
                // class "Driver" give "Drivers.Dmm.Driver".
                IviCSessionDriverTypeManager.SetTypeNameDataComponentValue(
                    (IviSession)iviSession, typeName);

            }

            // interpage data is all passed along

            // go to the correct page if we are or are not generating code
            if (parentWiz.CodeGenAllowed)
                toPage = parentWiz.GenCodePage;
            else
                toPage = parentWiz.FinishPage;
            

        }   // OnLeavingPageForward

        private void IviCConfigSessionPage_Load(object sender, System.EventArgs e)
        {
            
        }

    }  // end of  Page: IviCConfigSessionPage
}
