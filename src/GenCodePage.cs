/*
 * Wizard page that lets the user choose whether generated session code uses a session factory.
 * Most of its overrides read from or write to the NewDriverSessionWizard that owns it, so the base
 * GenCodeTemplatePage reaches the wizard's state only through these members. The checkbox is
 * loaded from the wizard when the page is entered forward and written back to it when the page is
 * left forward. Each change of the checkbox regenerates the clipboard text through the base class.
 * The class name and namespace come from the IVI session's type name, split at its last period.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VSLangProj;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Ivi.ConfigServer.Interop;
using Agilent.TMToolkit;
using Agilent.TMToolkit.Utils;


namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Summary description for GenCodePage.
	/// </summary>
    internal class GenCodePage : Agilent.TMToolkit.VSWizards.GenCodeTemplatePage
    {
      /// <summary>
      /// Its checked state feeds UseSessionFactory and, on leaving the page forward, the wizard's
      /// UseSessionFactory; its text, layout and visibility come from the resource file.
      /// </summary>
      private System.Windows.Forms.CheckBox m_useSessionFactoryCheckBox;
      /// <summary>
      /// Designer container, released in Dispose only when disposing is true and it is not null.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Builds the checkbox from resources only; its checked state is loaded from the wizard
      /// later, in OnEnteringPageForward.
      /// </summary>
      public GenCodePage()
      {
         //
         // Required for Windows Form Designer support
         //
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
      private void InitializeComponent() {
          System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GenCodePage));
          this.m_useSessionFactoryCheckBox = new System.Windows.Forms.CheckBox();
          this.SuspendLayout();
          // 
          // m_useSessionFactoryCheckBox
          // 
          this.m_useSessionFactoryCheckBox.AccessibleDescription = ((string)(resources.GetObject("m_useSessionFactoryCheckBox.AccessibleDescription")));
          this.m_useSessionFactoryCheckBox.AccessibleName = ((string)(resources.GetObject("m_useSessionFactoryCheckBox.AccessibleName")));
          this.m_useSessionFactoryCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_useSessionFactoryCheckBox.Anchor")));
          this.m_useSessionFactoryCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_useSessionFactoryCheckBox.Appearance")));
          this.m_useSessionFactoryCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_useSessionFactoryCheckBox.BackgroundImage")));
          this.m_useSessionFactoryCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_useSessionFactoryCheckBox.CheckAlign")));
          this.m_useSessionFactoryCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_useSessionFactoryCheckBox.Dock")));
          this.m_useSessionFactoryCheckBox.Enabled = ((bool)(resources.GetObject("m_useSessionFactoryCheckBox.Enabled")));
          this.m_useSessionFactoryCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_useSessionFactoryCheckBox.FlatStyle")));
          this.m_useSessionFactoryCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_useSessionFactoryCheckBox.Font")));
          this.m_useSessionFactoryCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_useSessionFactoryCheckBox.Image")));
          this.m_useSessionFactoryCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_useSessionFactoryCheckBox.ImageAlign")));
          this.m_useSessionFactoryCheckBox.ImageIndex = ((int)(resources.GetObject("m_useSessionFactoryCheckBox.ImageIndex")));
          this.m_useSessionFactoryCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_useSessionFactoryCheckBox.ImeMode")));
          this.m_useSessionFactoryCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_useSessionFactoryCheckBox.Location")));
          this.m_useSessionFactoryCheckBox.Name = "m_useSessionFactoryCheckBox";
          this.m_useSessionFactoryCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_useSessionFactoryCheckBox.RightToLeft")));
          this.m_useSessionFactoryCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_useSessionFactoryCheckBox.Size")));
          this.m_useSessionFactoryCheckBox.TabIndex = ((int)(resources.GetObject("m_useSessionFactoryCheckBox.TabIndex")));
          this.m_useSessionFactoryCheckBox.Text = resources.GetString("m_useSessionFactoryCheckBox.Text");
          this.m_useSessionFactoryCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_useSessionFactoryCheckBox.TextAlign")));
          this.m_useSessionFactoryCheckBox.Visible = ((bool)(resources.GetObject("m_useSessionFactoryCheckBox.Visible")));
          this.m_useSessionFactoryCheckBox.CheckedChanged += new System.EventHandler(this.m_useSessionFactoryCheckBox_CheckedChanged);
          // 
          // GenCodePage
          // 
          this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
          this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
          this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
          this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
          this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
          this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
          this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
          this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                       this.m_useSessionFactoryCheckBox});
          this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
          this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
          this.ExtraSpaceBetweenLaunchToolAndPreviewLabel = ((bool)(resources.GetObject("$this.ExtraSpaceBetweenLaunchToolAndPreviewLabel")));
          this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
          this.HeaderText = resources.GetString("$this.HeaderText");
          this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
          this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
          this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
          this.Name = "GenCodePage";
          this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
          this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
          this.SubHeaderText = resources.GetString("$this.SubHeaderText");
          this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
          this.Visible = ((bool)(resources.GetObject("$this.Visible")));
          this.ResumeLayout(false);

      }
		#endregion

        /// <summary>
        /// Always true, so the base class treats this page as having a session driver type, which
        /// is read and written through SessionDriverType below.
        /// </summary>
        protected override bool HaveSessionDriverType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Stored on the parent wizard rather than on the page, so a value set here is what the
        /// wizard reports afterwards. Every wizard-backed member casts ParentWizard with as; if the
        /// parent is not a NewDriverSessionWizard, the cast yields null and the member access
        /// throws NullReferenceException.
        /// </summary>
        protected override Agilent.TMFramework.InternalUtils.SessionDriverType SessionDriverType
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.SessionDriverTypeBeingCreated;
            }
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.SessionDriverTypeBeingCreated = value;
            }
        }

        /// <summary>
        /// Constant true, paired with IviConfigStorePath, whose value comes from the wizard.
        /// </summary>
        protected override bool HaveConfigStoreCapability
        {
            get
            {
                return true;
            }
        }

        protected override string IviConfigStorePath
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.IviConfigStorePath;
            }
        }

        /// <summary>
        /// Both read and written on the wizard, so the page keeps no copy of its own.
        /// </summary>
        protected override string Prefix
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.Prefix;
            }
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.Prefix = value;
            }
        }

        /// <summary>
        /// Splits the session's fully qualified type name at its last period. For a type name
        /// A.B.Drv, lastPeriod is 3, so nameSpace becomes A.B and className becomes Drv.
        /// </summary>
        protected override void GetClassNameNameSpace(ref string className, ref string nameSpace)
        {
            NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
            IviSession session = parentNewDriverWizard.IviSession;
            SessionDriverType sessionDriverType = parentNewDriverWizard.SessionDriverTypeBeingCreated;
            string typeName = null;
            // Only Vxipnp sessions read the type name through
            // VxipnpSessionDriverTypeManager; every other driver type goes through
            // IviCSessionDriverTypeManager.
            if (sessionDriverType == SessionDriverType.Vxipnp)
            {
                typeName = VxipnpSessionDriverTypeManager.GetTypeNameDataComponentValue(session);
            }
            else
            {
                typeName = IviCSessionDriverTypeManager.GetTypeNameDataComponentValue(session);
            }

            // determine namespace name and class name
            int lastPeriod = typeName.LastIndexOf(".");
            // With no period in the type name, lastPeriod is -1 and Substring(0, -1) throws
            // ArgumentOutOfRangeException; a trailing period gives an empty className.
            nameSpace = typeName.Substring(0, lastPeriod);
            className = typeName.Substring(lastPeriod + 1);
        }

        /// <summary>
        /// Each read calls into the wizard again, so the reference list is not cached on this page;
        /// ProjectImportNamespaces below works the same way.
        /// </summary>
        protected override string[] ProjectReferences
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.ProjectReferencesForSessionDriverType();
            }
        }
        protected override string[] ProjectImportNamespaces
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.ProjectImportNamespacesForSessionDriverType();
            }
        }

        /// <summary>
        /// Forwards the class name and namespace to the wizard unchanged.
        /// </summary>
        protected override void SetAssemblyNameNamespace(string className, string nameSpace)
        {
            NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
            parentNewDriverWizard.SetAssemblyNameNamespace(className, nameSpace);
        }


        /// <summary>
        /// Reads the checkbox directly and ignores Enabled, whereas OnLeavingPageForward stores the
        /// flag only when the box is also enabled.
        /// </summary>
        protected override bool UseSessionFactory
        {
            get
            {
                return m_useSessionFactoryCheckBox.Checked;
            }
        }
        protected override IviComDriverFinder IviComDriverFinder
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.IviComDriverFinder;
            }
        }

        /// <summary>
        /// Fills all three ref parameters from the wizard, overwriting whatever the caller passed
        /// in.
        /// </summary>
        [CLSCompliant(false)]
        protected override void GetIviInfo(ref IviHardwareAsset hwAsset, ref IviLogicalName logicalName, ref IviSession session)
        {
            NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
            
            hwAsset = parentNewDriverWizard.IviHardwareAsset;
            logicalName = parentNewDriverWizard.IviLogicalName;
            session = parentNewDriverWizard.IviSession;
        }

        [CLSCompliant(false)]
        protected override EnvDTE.DTE DTE
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.DTE;
            }
        }


        /// <summary>
        /// Mirrors CreatingNewSession: true when the wizard is creating a new session, false
        /// otherwise.
        /// </summary>
        protected override bool EnableBackButton
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                if (parentNewDriverWizard.CreatingNewSession)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Write-only: the base page hands over the project and only the wizard keeps it.
        /// </summary>
        [CLSCompliant(false)]
        protected override EnvDTE.Project Project
        {
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.Project = value;
            }
        }

        /// <summary>
        /// Write-only; the value is stored on the wizard.
        /// </summary>
        protected override bool AddReferences
        {
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.AddReferences = value;
            }
        }


        protected override bool CalledFromDragDrop
        {
            get
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                return parentNewDriverWizard.CalledFromDragDrop;
            }
        }

        /// <summary>
        /// CopyToClipboard and CopyToClipboardData are both write-only and go straight to the
        /// wizard, which holds the clipboard flag and its text.
        /// </summary>
        protected override bool CopyToClipboard
        {
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.CopyToClipboard = value;
            }
        }

        protected override string CopyToClipboardData
        {
            set
            {
                NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
                parentNewDriverWizard.CopyToClipboardData = value;
            }
        }

        protected override bool CanLookupSessionDataComponents
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Delegates to the base class's GenerateIoClipboardText; the checkbox handler calls this
        /// on every change.
        /// </summary>
        protected override void ReGenerateClipboardText()
        {
            // clipboard text generation is in the base class
            GenerateIoClipboardText();
        }


        /// <summary>
        /// Runs the base entry logic first, then loads the checkbox from the wizard. Assigning
        /// Checked raises CheckedChanged only when the value differs, so the clipboard text is
        /// regenerated here only if the stored choice changes the box.
        /// </summary>
        protected override void OnEnteringPageForward(WizardPage fromPage)
        {
            base.OnEnteringPageForward (fromPage);

            NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
            m_useSessionFactoryCheckBox.Checked = parentNewDriverWizard.UseSessionFactory;

        }


        /// <summary>
        /// The base may change toPage or set cancelLeave, but the flag is written back to the
        /// wizard either way. It is stored as Checked &amp;&amp; Enabled, so a checked but disabled
        /// box saves false.
        /// </summary>
        protected override void OnLeavingPageForward(ref WizardPage toPage, ref bool cancelLeave)
        {
            base.OnLeavingPageForward (ref toPage, ref cancelLeave);

            NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
            parentNewDriverWizard.UseSessionFactory = (m_useSessionFactoryCheckBox.Checked) && m_useSessionFactoryCheckBox.Enabled;
        }

        /// <summary>
        /// Fires for user clicks and also when OnEnteringPageForward sets the box from code.
        /// </summary>
        private void m_useSessionFactoryCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ReGenerateClipboardText();
        }
    }
}
