/*
 * Previews, in a read-only text box, example code that creates an instrument session or library
 * object in the language of a project chosen from the open Visual Studio solution, and passes the
 * user's choices back through virtual members that a derived page must override, since each base
 * version here throws NotImplementedException. Entering the page forward fills the project combo
 * with supported projects and selects the active one. Changing the selection calls
 * ReGenerateClipboardText, the subclass hook, which can build the text through
 * GenerateIoClipboardText or GenerateVeeClipboardText using GetProjectLanguage and
 * SetLanguageValues. Leaving forward hands the chosen project, the checkbox states and the preview
 * text to the overridable setters, then checks PATH for the driver binaries.
 */
using System.Runtime.InteropServices;
using EnvDTE;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InstrumentIO;

namespace Agilent.TMToolkit.VSWizards
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel;

	using Agilent.TMFramework.InternalUtils.WinForms;
	using Agilent.TMFramework.InstrumentDriverInterop.Design;
	using Agilent.TMFramework.InternalUtils;
	using System.IO;
    using System.Threading;

	/// <summary>
	/// Base wizard page that previews example code for an instrument session.
	/// </summary>
    [ComVisible(false)]	
    public class GenCodeTemplatePage : InteriorPage
	{
        /// <summary>
        /// When checked and enabled, OnLeavingPageForward hands the selected project to the Project
        /// setter and sets AddReferences to true; its CheckedChanged handler enables or disables
        /// the project combo to match.
        /// </summary>
        private CheckBox m_addReferencesCheckBox;
        /// <summary>
        /// Drop-down list of the names of supported projects; its SelectedItem is the key into
        /// m_projects, and a change of selection regenerates the preview.
        /// </summary>
        private ComboBox m_projectReferencesComboBox;
        /// <summary>
        /// Read-only preview whose Lines are replaced by the generator methods; its Text is what
        /// OnLeavingPageForward passes to CopyToClipboardData.
        /// </summary>
        private TextBox m_addToClipboardTextBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Label between the paste-tool checkbox and the preview;
        /// ExtraSpaceBetweenLaunchToolAndPreviewLabel moves it and the text box together.
        /// </summary>
        private Label m_dicLabel;
        /// <summary>
        /// Its Checked and Enabled values together decide CopyToClipboard, and Checked alone backs
        /// LaunchPasteToolChecked, which gates the PATH check on leaving.
        /// </summary>
        private CheckBox m_launchPasteToolCheckBox;
        /// <summary>
        /// Maps each supported project's Name to its EnvDTE.Project, with the same keys as the
        /// combo items, so a selected name can be turned back into a project; Hashtable.Add throws
        /// ArgumentException if two supported projects share a name.
        /// </summary>
        private Hashtable m_projects;
        /// <summary>
        /// Page that last navigated forward into this one; OnLeavingPageBackward sends Back to it
        /// instead of to a fixed previous page.
        /// </summary>
        private WizardPage m_fromPage;
        /// <summary>
        /// Current layout state, compared in the setter so the 24-pixel shift is applied at most
        /// once per change and not stacked.
        /// </summary>
        private bool m_wantExtraSpaceBetweenLaunchToolAndPreviewLabel;

        /// <summary>
        /// The four language constants are compared by string equality with EnvDTE
        /// CodeModel.Language values to pick the syntax of the generated code.
        /// </summary>
        private const string LanguageVB = CodeModelLanguageConstants.vsCMLanguageVB;
        private const string LanguageCSharp = CodeModelLanguageConstants.vsCMLanguageCSharp;
        private const string LanguageVC = CodeModelLanguageConstants.vsCMLanguageVC;
        private const string LanguageMC = CodeModelLanguageConstants.vsCMLanguageMC;

        /// <summary>
        /// Controls must exist before anything else runs, because the navigation handlers read and
        /// change them.
        /// </summary>
        public GenCodeTemplatePage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Created here and only cleared afterwards, so OnEnteringPageForward can call Clear
            // without a null check.
            m_projects = new Hashtable();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are disposed through
            // the base Control disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GenCodeTemplatePage));
            this.m_addReferencesCheckBox = new System.Windows.Forms.CheckBox();
            this.m_projectReferencesComboBox = new System.Windows.Forms.ComboBox();
            this.m_launchPasteToolCheckBox = new System.Windows.Forms.CheckBox();
            this.m_addToClipboardTextBox = new System.Windows.Forms.TextBox();
            this.m_dicLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_addReferencesCheckBox
            // 
            this.m_addReferencesCheckBox.AccessibleDescription = ((string)(resources.GetObject("m_addReferencesCheckBox.AccessibleDescription")));
            this.m_addReferencesCheckBox.AccessibleName = ((string)(resources.GetObject("m_addReferencesCheckBox.AccessibleName")));
            this.m_addReferencesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_addReferencesCheckBox.Anchor")));
            this.m_addReferencesCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_addReferencesCheckBox.Appearance")));
            this.m_addReferencesCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_addReferencesCheckBox.BackgroundImage")));
            this.m_addReferencesCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addReferencesCheckBox.CheckAlign")));
            this.m_addReferencesCheckBox.Checked = true;
            this.m_addReferencesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_addReferencesCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_addReferencesCheckBox.Dock")));
            this.m_addReferencesCheckBox.Enabled = ((bool)(resources.GetObject("m_addReferencesCheckBox.Enabled")));
            this.m_addReferencesCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_addReferencesCheckBox.FlatStyle")));
            this.m_addReferencesCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_addReferencesCheckBox.Font")));
            this.m_addReferencesCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_addReferencesCheckBox.Image")));
            this.m_addReferencesCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addReferencesCheckBox.ImageAlign")));
            this.m_addReferencesCheckBox.ImageIndex = ((int)(resources.GetObject("m_addReferencesCheckBox.ImageIndex")));
            this.m_addReferencesCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_addReferencesCheckBox.ImeMode")));
            this.m_addReferencesCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_addReferencesCheckBox.Location")));
            this.m_addReferencesCheckBox.Name = "m_addReferencesCheckBox";
            this.m_addReferencesCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_addReferencesCheckBox.RightToLeft")));
            this.m_addReferencesCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_addReferencesCheckBox.Size")));
            this.m_addReferencesCheckBox.TabIndex = ((int)(resources.GetObject("m_addReferencesCheckBox.TabIndex")));
            this.m_addReferencesCheckBox.Text = resources.GetString("m_addReferencesCheckBox.Text");
            this.m_addReferencesCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_addReferencesCheckBox.TextAlign")));
            this.m_addReferencesCheckBox.Visible = ((bool)(resources.GetObject("m_addReferencesCheckBox.Visible")));
            this.m_addReferencesCheckBox.CheckedChanged += new System.EventHandler(this.m_addReferencesCheckBox_CheckedChanged);
            // 
            // m_projectReferencesComboBox
            // 
            this.m_projectReferencesComboBox.AccessibleDescription = ((string)(resources.GetObject("m_projectReferencesComboBox.AccessibleDescription")));
            this.m_projectReferencesComboBox.AccessibleName = ((string)(resources.GetObject("m_projectReferencesComboBox.AccessibleName")));
            this.m_projectReferencesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_projectReferencesComboBox.Anchor")));
            this.m_projectReferencesComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_projectReferencesComboBox.BackgroundImage")));
            this.m_projectReferencesComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_projectReferencesComboBox.Dock")));
            this.m_projectReferencesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_projectReferencesComboBox.Enabled = ((bool)(resources.GetObject("m_projectReferencesComboBox.Enabled")));
            this.m_projectReferencesComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_projectReferencesComboBox.Font")));
            this.m_projectReferencesComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_projectReferencesComboBox.ImeMode")));
            this.m_projectReferencesComboBox.IntegralHeight = ((bool)(resources.GetObject("m_projectReferencesComboBox.IntegralHeight")));
            this.m_projectReferencesComboBox.ItemHeight = ((int)(resources.GetObject("m_projectReferencesComboBox.ItemHeight")));
            this.m_projectReferencesComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_projectReferencesComboBox.Location")));
            this.m_projectReferencesComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_projectReferencesComboBox.MaxDropDownItems")));
            this.m_projectReferencesComboBox.MaxLength = ((int)(resources.GetObject("m_projectReferencesComboBox.MaxLength")));
            this.m_projectReferencesComboBox.Name = "m_projectReferencesComboBox";
            this.m_projectReferencesComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_projectReferencesComboBox.RightToLeft")));
            this.m_projectReferencesComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_projectReferencesComboBox.Size")));
            this.m_projectReferencesComboBox.TabIndex = ((int)(resources.GetObject("m_projectReferencesComboBox.TabIndex")));
            this.m_projectReferencesComboBox.Text = resources.GetString("m_projectReferencesComboBox.Text");
            this.m_projectReferencesComboBox.Visible = ((bool)(resources.GetObject("m_projectReferencesComboBox.Visible")));
            this.m_projectReferencesComboBox.SelectedIndexChanged += new System.EventHandler(this.m_projectReferencesComboBox_SelectedIndexChanged);
            // 
            // m_launchPasteToolCheckBox
            // 
            this.m_launchPasteToolCheckBox.AccessibleDescription = ((string)(resources.GetObject("m_launchPasteToolCheckBox.AccessibleDescription")));
            this.m_launchPasteToolCheckBox.AccessibleName = ((string)(resources.GetObject("m_launchPasteToolCheckBox.AccessibleName")));
            this.m_launchPasteToolCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_launchPasteToolCheckBox.Anchor")));
            this.m_launchPasteToolCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_launchPasteToolCheckBox.Appearance")));
            this.m_launchPasteToolCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_launchPasteToolCheckBox.BackgroundImage")));
            this.m_launchPasteToolCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_launchPasteToolCheckBox.CheckAlign")));
            this.m_launchPasteToolCheckBox.Checked = true;
            this.m_launchPasteToolCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_launchPasteToolCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_launchPasteToolCheckBox.Dock")));
            this.m_launchPasteToolCheckBox.Enabled = ((bool)(resources.GetObject("m_launchPasteToolCheckBox.Enabled")));
            this.m_launchPasteToolCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_launchPasteToolCheckBox.FlatStyle")));
            this.m_launchPasteToolCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_launchPasteToolCheckBox.Font")));
            this.m_launchPasteToolCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_launchPasteToolCheckBox.Image")));
            this.m_launchPasteToolCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_launchPasteToolCheckBox.ImageAlign")));
            this.m_launchPasteToolCheckBox.ImageIndex = ((int)(resources.GetObject("m_launchPasteToolCheckBox.ImageIndex")));
            this.m_launchPasteToolCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_launchPasteToolCheckBox.ImeMode")));
            this.m_launchPasteToolCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_launchPasteToolCheckBox.Location")));
            this.m_launchPasteToolCheckBox.Name = "m_launchPasteToolCheckBox";
            this.m_launchPasteToolCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_launchPasteToolCheckBox.RightToLeft")));
            this.m_launchPasteToolCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_launchPasteToolCheckBox.Size")));
            this.m_launchPasteToolCheckBox.TabIndex = ((int)(resources.GetObject("m_launchPasteToolCheckBox.TabIndex")));
            this.m_launchPasteToolCheckBox.Text = resources.GetString("m_launchPasteToolCheckBox.Text");
            this.m_launchPasteToolCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_launchPasteToolCheckBox.TextAlign")));
            this.m_launchPasteToolCheckBox.Visible = ((bool)(resources.GetObject("m_launchPasteToolCheckBox.Visible")));
            this.m_launchPasteToolCheckBox.CheckedChanged += new System.EventHandler(this.m_launchPasteToolCheckBox_CheckedChanged);
            // 
            // m_addToClipboardTextBox
            // 
            this.m_addToClipboardTextBox.AccessibleDescription = ((string)(resources.GetObject("m_addToClipboardTextBox.AccessibleDescription")));
            this.m_addToClipboardTextBox.AccessibleName = ((string)(resources.GetObject("m_addToClipboardTextBox.AccessibleName")));
            this.m_addToClipboardTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_addToClipboardTextBox.Anchor")));
            this.m_addToClipboardTextBox.AutoSize = ((bool)(resources.GetObject("m_addToClipboardTextBox.AutoSize")));
            this.m_addToClipboardTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_addToClipboardTextBox.BackgroundImage")));
            this.m_addToClipboardTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_addToClipboardTextBox.Dock")));
            this.m_addToClipboardTextBox.Enabled = ((bool)(resources.GetObject("m_addToClipboardTextBox.Enabled")));
            this.m_addToClipboardTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_addToClipboardTextBox.Font")));
            this.m_addToClipboardTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_addToClipboardTextBox.ImeMode")));
            this.m_addToClipboardTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_addToClipboardTextBox.Location")));
            this.m_addToClipboardTextBox.MaxLength = ((int)(resources.GetObject("m_addToClipboardTextBox.MaxLength")));
            this.m_addToClipboardTextBox.Multiline = ((bool)(resources.GetObject("m_addToClipboardTextBox.Multiline")));
            this.m_addToClipboardTextBox.Name = "m_addToClipboardTextBox";
            this.m_addToClipboardTextBox.PasswordChar = ((char)(resources.GetObject("m_addToClipboardTextBox.PasswordChar")));
            this.m_addToClipboardTextBox.ReadOnly = true;
            this.m_addToClipboardTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_addToClipboardTextBox.RightToLeft")));
            this.m_addToClipboardTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_addToClipboardTextBox.ScrollBars")));
            this.m_addToClipboardTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_addToClipboardTextBox.Size")));
            this.m_addToClipboardTextBox.TabIndex = ((int)(resources.GetObject("m_addToClipboardTextBox.TabIndex")));
            this.m_addToClipboardTextBox.TabStop = false;
            this.m_addToClipboardTextBox.Text = resources.GetString("m_addToClipboardTextBox.Text");
            this.m_addToClipboardTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_addToClipboardTextBox.TextAlign")));
            this.m_addToClipboardTextBox.Visible = ((bool)(resources.GetObject("m_addToClipboardTextBox.Visible")));
            this.m_addToClipboardTextBox.WordWrap = ((bool)(resources.GetObject("m_addToClipboardTextBox.WordWrap")));
            // 
            // m_dicLabel
            // 
            this.m_dicLabel.AccessibleDescription = ((string)(resources.GetObject("m_dicLabel.AccessibleDescription")));
            this.m_dicLabel.AccessibleName = ((string)(resources.GetObject("m_dicLabel.AccessibleName")));
            this.m_dicLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dicLabel.Anchor")));
            this.m_dicLabel.AutoSize = ((bool)(resources.GetObject("m_dicLabel.AutoSize")));
            this.m_dicLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dicLabel.Dock")));
            this.m_dicLabel.Enabled = ((bool)(resources.GetObject("m_dicLabel.Enabled")));
            this.m_dicLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_dicLabel.Font")));
            this.m_dicLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_dicLabel.Image")));
            this.m_dicLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dicLabel.ImageAlign")));
            this.m_dicLabel.ImageIndex = ((int)(resources.GetObject("m_dicLabel.ImageIndex")));
            this.m_dicLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dicLabel.ImeMode")));
            this.m_dicLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_dicLabel.Location")));
            this.m_dicLabel.Name = "m_dicLabel";
            this.m_dicLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dicLabel.RightToLeft")));
            this.m_dicLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_dicLabel.Size")));
            this.m_dicLabel.TabIndex = ((int)(resources.GetObject("m_dicLabel.TabIndex")));
            this.m_dicLabel.Text = resources.GetString("m_dicLabel.Text");
            this.m_dicLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_dicLabel.TextAlign")));
            this.m_dicLabel.Visible = ((bool)(resources.GetObject("m_dicLabel.Visible")));
            // 
            // GenCodeTemplatePage
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_dicLabel,
                                                                          this.m_addToClipboardTextBox,
                                                                          this.m_launchPasteToolCheckBox,
                                                                          this.m_projectReferencesComboBox,
                                                                          this.m_addReferencesCheckBox});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.HeaderText = resources.GetString("$this.HeaderText");
            this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
            this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "GenCodeTemplatePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SubHeaderText = resources.GetString("$this.SubHeaderText");
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool HaveSessionDriverType
        {
            get
            {
                 // Read when entering and when leaving the page forward, so a subclass that does
                 // not override it makes both navigations throw.
                 throw new System.NotImplementedException("Get Property HaveSessionDriverType was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual SessionDriverType SessionDriverType
        {
            get
            {
                // GenerateIoClipboardText and the PATH check branch on the getter; nothing in this
                // class calls the setter.
                throw new System.NotImplementedException("Get Property SessionDriverType was not Implemented");
            }
            set
            {
                throw new System.NotImplementedException("Set Property SessionDriverType was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual void GetClassNameNameSpace(ref string className, ref string nameSpace)
        {
             // Used for VXIplug&play and IVI-C; if either output comes back empty,
             // GenerateIoClipboardText disables Next and writes no preview.
             throw new System.NotImplementedException("Method GetClassNameNameSpace was not Implemented");
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool HaveConfigStoreCapability
        {
            get
            {
                // Only chooses which comment line heads the hard-coded constructor code for
                // VXIplug&play and IVI-C drivers.
                throw new System.NotImplementedException("Get Property HaveConfigStoreCapability was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string IviConfigStorePath
        {
            get
            {
                // Read only when UseSessionFactory is true; a null path leaves the factory call
                // with one argument, otherwise the path is quoted for the target language and
                // added as a second argument.
                throw new System.NotImplementedException("Get Property IviConfigStorePath was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string Prefix
        {
            get
            {
                // Passed to the wrapper path lookups and to the IVI-COM driver finder; for IVI-COM
                // an empty value disables Next and stops generation.
                throw new System.NotImplementedException("Set Property Prefix was not Implemented");
            }
            set
            {
                throw new System.NotImplementedException("Get Property Prefix was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string[] ProjectReferences
        {
            get
            {
                throw new System.NotImplementedException("Property ProjectReferences was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string[] ProjectImportNamespaces
        {
            get
            {
                throw new System.NotImplementedException("Property ProjectImportNamespaces was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string ClassName
        {
            get
            {
                // Combined with VeeNamespace to form the class name in the library preview and,
                // with a "my" prefix, the variable name.
                throw new System.NotImplementedException("Property ClassName was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual void SetAssemblyNameNamespace(string className, string nameSpace)
        {
             // Receives the wrapper or driver assembly path found for the current Prefix together
             // with the namespace derived for the generated type.
             throw new System.NotImplementedException("Method SetAssemblyNameNamespace was not Implemented");
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool UseSessionFactory
        {
            get
            {
                // Selects between code that creates the session through a configuration-store
                // factory by logical name and code that constructs it with hard-coded values.
                throw new System.NotImplementedException("Property UseSessionFactory was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual IviComDriverFinder IviComDriverFinder
        {
            get
            {
                // Supplies the driver path and the interop assembly information for the IVI-COM
                // branch of GenerateIoClipboardText.
                throw new System.NotImplementedException("Property IviComDriverFinder was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        [CLSCompliant(false)]
        protected virtual void GetIviInfo(ref IviHardwareAsset hwAsset, ref IviLogicalName logicalName, ref IviSession session)
        {
             // GenerateIoClipboardText reads hwAsset.IOResourceDescriptor and logicalName.Name
             // with no null check, so an override must fill both; session is passed on to the data
             // component lookups.
             throw new System.NotImplementedException("Method GetIviInfo was not Implemented");
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        [CLSCompliant(false)]
        protected virtual EnvDTE.DTE DTE
        {
            get
            {
                // A null DTE skips the project listing, which leaves no selection and so disables
                // reference adding and the paste tool.
                throw new System.NotImplementedException("Property DTE was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool EnableBackButton
        {
            get
            {
                // Checked each time the page is entered, in either direction, because navigation
                // can re-enable Back.
                throw new System.NotImplementedException("Property EnableBackButton was not Implemented");
            }
        }
        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        [CLSCompliant(false)]
        protected virtual EnvDTE.Project Project
        {
            set
            {
               // Receives the selected project when references are to be added, otherwise null.
               throw new System.NotImplementedException("Property Project was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool AddReferences
        {
            set
            {
                 // Receives true only when the add-references checkbox is both enabled and
                 // checked.
                 throw new System.NotImplementedException("Property DoAddReferences was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool CalledFromDragDrop
        {
            get
            {
                // When true, the paste-tool checkbox is hidden on entry; its Checked state still
                // feeds CopyToClipboard.
                throw new System.NotImplementedException("Property CalledFromDragDrop was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool CopyToClipboard
        {
            set
            {
                 // Receives true only when the paste-tool checkbox is both checked and enabled.
                 throw new System.NotImplementedException("Property DoCopyToClipboard was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string CopyToClipboardData
        {
            set
            {
                // Receives the full preview text at the moment the page is left forward.
                throw new System.NotImplementedException("Property CopyToClipboardData was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual bool CanLookupSessionDataComponents
        {
            get
            {
                // When false, VXIplug&play and IVI-C previews keep their id-query and reset
                // defaults of true instead of reading the session.
                throw new System.NotImplementedException("Property CanLookupSessionDataComponents was not Implemented");
            }
        }

        /// <summary>
        /// Subclasses need to override.
        /// </summary>
        protected virtual string VeeNamespace
        {
            get
            {
                // Prefix for the class name written by GenerateVeeClipboardText; dots become "::"
                // for C++ projects.
                throw new NotImplementedException("Property VeeNamespace was not Implemented");
            }
        }


        /// <summary>
        /// Runs on each forward entry: it records the source page, rebuilds the project list,
        /// selects the active project if it is supported, and then sets the header texts and option
        /// states to match whether a project was found.
        /// </summary>
        protected override void OnEnteringPageForward(WizardPage fromPage)
        {
            // Next starts enabled; GenerateIoClipboardText clears this when it finds nothing to
            // generate code for.
            base.NextButtonInitiallyEnabled = true;
            // Remembered so that Back returns to the page that actually led here.
            m_fromPage = fromPage;

            // Visible is cleared here and never set back, so once hidden the checkbox stays hidden
            // for later entries.
            if (CalledFromDragDrop)
            {
                m_launchPasteToolCheckBox.Visible = false;
            }

            if (this.HaveSessionDriverType)
            {
                SessionDriverType driverType = this.SessionDriverType;

                string instanceText = ConfigStoreUtils.SessionDriverTypeString(driverType);
                string formatString = ResMgr.GetString("GenCode_Label");

                if (driverType == SessionDriverType.DirectIO)
                {
                    instanceText = ConfigStoreUtils.SessionDriverTypeString(driverType);
                }
            }

            // Back is disabled only; it is not re-enabled when EnableBackButton is true.
            if (!EnableBackButton)
            {
                base.BackButtonEnabled = false;
            }
 
            // Set up the project combobox.
            m_projects.Clear();
            // Clearing the items also resets the selection, so a stale project from an earlier
            // visit cannot remain selected.
            m_projectReferencesComboBox.Items.Clear();

            // Stays false unless the active project is found among the supported ones; the block
            // after the lookup relies on it.
            bool selectedProjectFound = false;

            // Read once into a local, because each access goes through the virtual getter.
            EnvDTE.DTE dte = this.DTE;
            if (dte != null)
            {
                EnvDTE.Solution solution = dte.Solution;
                // With no projects there is nothing to reference, so the option is unchecked and
                // disabled; selectedProjectFound stays false, so the no-project branch below also
                // runs.
                if (solution.Projects.Count == 0)
                {
                    m_addReferencesCheckBox.Checked = false;
                    m_addReferencesCheckBox.Enabled = false;
                }
                else
                {
                    // Add only supported language projects to the list
                    foreach (EnvDTE.Project proj in solution.Projects)
                    {
                        // Only VB, C# and, on a new enough Visual Studio, managed C++ projects are
                        // listed, so every project in m_projects has a usable CodeModel.
                        bool isSupportedProj = IsSupportedLanguage(proj);
                        if (isSupportedProj)
                        {
                            m_projectReferencesComboBox.Items.Add(proj.Name);
                            // Keys match the combo text exactly, which lets GetProjectLanguage and
                            // OnLeavingPageForward recover the project from SelectedItem.
                            m_projects.Add(proj.Name, proj);
                        }
                    }

                    // Get the active project and find it in the combo
                    // and set the combo index to it.
                    Array activeProj = (Array)dte.ActiveSolutionProjects;
                    // Only the first active project is used; if several are selected the rest are
                    // ignored.
                    if (activeProj.Length > 0)
                    {
                        // The "as" cast gives null for an entry that is not an EnvDTE.Project, and
                        // that case is treated as no active project.
                        Project proj = activeProj.GetValue(0) as Project;
                        if (proj != null)
                        {
                            // IndexOf returns -1 when the active project was filtered out as
                            // unsupported, so it is then not selected.
                            int index = m_projectReferencesComboBox.Items.IndexOf(proj.Name);
                            if (index >= 0)
                            {
                                // The selection moves from -1 to a valid index, which raises
                                // SelectedIndexChanged and regenerates the preview for this
                                // project's language.
                                m_projectReferencesComboBox.SelectedIndex = index;
                                selectedProjectFound = true;
                            }
                        }
                    }
                } // if (solution.Projects.Count == 0)
            } // if (dte != null)

            // No selection means no SelectedIndexChanged has fired, so the preview is regenerated
            // here directly; GetProjectLanguage then falls back to VB.
            if (!selectedProjectFound)
            {
                m_addReferencesCheckBox.Checked = false;
                m_addReferencesCheckBox.Enabled = false;

                // Turn off launch paste tool and regenerate the text.
                m_launchPasteToolCheckBox.Checked = false;
                m_launchPasteToolCheckBox.Enabled = false;
                // Called after the paste tool is unchecked so the regenerated text matches the
                // final checkbox states.
                ReGenerateClipboardText();

                // Issue a warning the solution is invalid...
                if (SupportManagedCpp())
                {
                    // The wording depends on whether managed C++ is offered, so the header names
                    // the project kinds that would have been accepted.
                    this.SubHeaderText = ResMgr.GetString("GenCode_SubHeader_WithOutProject_VBCSMCpp");
                    this.HeaderText = ResMgr.GetString("GenCode_Header_WithOutProject");
                }
                else
                {
                    this.SubHeaderText = ResMgr.GetString("GenCode_SubHeader_WithOutProject_VBCS");
                    this.HeaderText = ResMgr.GetString("GenCode_Header_WithOutProject");
                }
            }
            else
            {
                // A supported active project was selected, so the with-project header texts are
                // shown.
                this.SubHeaderText = ResMgr.GetString("GenCode_SubHeader_WithProject");
                this.HeaderText = ResMgr.GetString("GenCode_Header_WithProject");
            }
        }

        /// <summary>
        /// Coming back from a later page does not rebuild the project list; only the Back button
        /// rule is applied again.
        /// </summary>
        protected override void OnEnteringPageBackward(WizardPage fromPage)
        {
            if (!EnableBackButton)
            {
                base.BackButtonEnabled = false;
            }
        }

        protected override void OnLeavingPageBackward( ref WizardPage toPage, ref bool cancelLeave)
        {
            // Overrides the wizard's default target so Back returns to the recorded source page.
            toPage = m_fromPage;
        }

        /// <summary>
        /// Publishes the page's choices through the virtual setters in a fixed order, then for
        /// VXIplug&amp;play or IVI-C drivers with the paste tool checked warns when the driver bin
        /// folder is not on PATH.
        /// </summary>
        protected override void OnLeavingPageForward(ref WizardPage toPage, ref bool cancelLeave)
        {
            // Should we add references?
            if (m_addReferencesCheckBox.Enabled && m_addReferencesCheckBox.Checked)
            {
                // The checkbox is disabled on entry whenever no project was selected, and the
                // combo is a drop-down list that cannot be emptied, so a selected name exists
                // here.
                string projName = (string)m_projectReferencesComboBox.SelectedItem;
                EnvDTE.Project proj = (EnvDTE.Project)m_projects[projName];
                Project = proj;
            }
            else
            {
                Project = null;
            }
            // Uses the same test as the branch above, so AddReferences is true exactly when a
            // non-null project was passed to Project.
            AddReferences = m_addReferencesCheckBox.Enabled && m_addReferencesCheckBox.Checked;

            // Should we copy to the clipboard?
            CopyToClipboard = m_launchPasteToolCheckBox.Checked && m_launchPasteToolCheckBox.Enabled;

            // If so, what do we copy?
            CopyToClipboardData = m_addToClipboardTextBox.Text;


            // Prompt the user if the session type is not in the path.
            if (this.HaveSessionDriverType)
            {
                // The PATH warning matters only when the paste tool will run, so it is skipped
                // when that checkbox is cleared.
                if (LaunchPasteToolChecked)
                {
                    SessionDriverType driverType = this.SessionDriverType;
                    // Only these two driver types are checked; DirectIO and IVI-COM sessions do
                    // not lead to a PATH check.
                    if (driverType == SessionDriverType.Vxipnp ||
                        driverType == SessionDriverType.IviC)
                    {
                        // A missing PATH variable gives null, and then no warning is shown.
                        string path = Environment.GetEnvironmentVariable("PATH");
                        if (path != null)
                        {
                            // Both PATH and the bin folder are lowercased, so the substring test
                            // ignores case.
                            string lpath = path.ToLower();
                            
                            if (driverType == SessionDriverType.Vxipnp)
                            {
                                // The VXIplug&play bin folder is read here from
                                // VxipnpDriverFinder.
                                string vxipnpDriverBinDir = VxipnpDriverFinder.VxipnpDriverBinDir;
                                
                                string vbinDir = vxipnpDriverBinDir.ToLower();
                                // IndexOf is a plain substring search, so the folder counts as
                                // present if it appears anywhere in PATH, even inside a longer
                                // entry.
                                if (lpath.IndexOf(vbinDir) < 0)
                                {
                                    // Also accepts the 8.3 short form of the Program Files folder
                                    // name, which a PATH entry may use instead of the long name.
                                    string avbinDir = vbinDir.Replace("program files", @"progra~1");
                                    if (lpath.IndexOf(avbinDir) < 0)
                                    {
                                        string fmt = ResMgr.GetString("VisaBin_NotInPath");
                                        // The full file path inside the bin folder fills {0} of
                                        // the message format and the folder itself fills {1}.
                                        string avisaprefix = Path.Combine(vxipnpDriverBinDir, "prefix_32.dll");
                                        string msg = String.Format(fmt, avisaprefix, vxipnpDriverBinDir);
                                        string title = ResMgr.GetString("VisaBin_NotInPath_Title");
                                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                                        MessageBoxIcon icon = MessageBoxIcon.Warning;
                                        MessageBox.Show(this, msg, title, buttons, icon);
                                        // Leaving happens after the warning, and the values
                                        // already set on the setters above stay in effect.
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Same check as the VXIplug&play branch, with the IVI-C bin folder
                                // and the IVI-C message resources.
                                string ivicDriverBinDir = IviCDriverFinder.IviCDriverBinDir;
                                string lbinDir = ivicDriverBinDir.ToLower();
                                if (lpath.IndexOf(lbinDir) < 0)
                                {
                                    // Same short-name fallback as the VXIplug&play branch.
                                    string albinDir = lbinDir.Replace("program files", @"progra~1");
                                    if (lpath.IndexOf(albinDir) < 0)
                                    {
                                        string fmt = ResMgr.GetString("IviCBin_NotInPath");
                                        string avisaprefix = Path.Combine(ivicDriverBinDir, "prefix_32.dll");
                                        string msg = String.Format(fmt, avisaprefix, ivicDriverBinDir);
                                        string title = ResMgr.GetString("IviCBin_NotInPath_Title");
                                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                                        MessageBoxIcon icon = MessageBoxIcon.Warning;
                                        MessageBox.Show(this, msg, title, buttons, icon);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Checked whatever the Enabled state is; entry with no project clears Checked so
        /// this is then false.
        /// </summary>
        protected bool LaunchPasteToolChecked
        {
            get
            {
                return m_launchPasteToolCheckBox.Checked;
            }
        }

        /// <summary>
        /// Design-time layout switch that moves the preview label down by one checkbox height and
        /// shortens the preview to match.
        /// </summary>
        [Localizable(true)]
        [Category("Wizard"), Description("Want extra space (1 checkbox height) between 'Launch Tool' and Preview Label.")]
        public bool ExtraSpaceBetweenLaunchToolAndPreviewLabel
        {
            get
            {
                return m_wantExtraSpaceBetweenLaunchToolAndPreviewLabel;
            }
            set
            {
                // Ignoring a repeated value keeps the 24-pixel adjustment from being applied
                // twice.
                if (value != m_wantExtraSpaceBetweenLaunchToolAndPreviewLabel)
                {
                    m_wantExtraSpaceBetweenLaunchToolAndPreviewLabel = value;
                    if (m_wantExtraSpaceBetweenLaunchToolAndPreviewLabel)
                    {
                        // The label sits 4 pixels below the checkbox plus 24 extra; for a checkbox
                        // bottom of 100 it moves to 128 instead of 104, the text box top moves
                        // down 24, and its height shrinks by 24, so its bottom edge stays where it
                        // was.
                        m_dicLabel.Top = m_launchPasteToolCheckBox.Bottom + 4 + 24;
                        m_addToClipboardTextBox.Top = m_dicLabel.Bottom;
                        m_addToClipboardTextBox.Height = m_addToClipboardTextBox.Height - 24;
                    }
                    else
                    {
                        // Reverses the shift: the label returns to 4 pixels below the checkbox and
                        // the text box regains the 24 pixels of height.
                        m_dicLabel.Top = m_launchPasteToolCheckBox.Bottom + 4;
                        m_addToClipboardTextBox.Top = m_dicLabel.Bottom;
                        m_addToClipboardTextBox.Height = m_addToClipboardTextBox.Height + 24;
                    }
                }
            }
        }
        /// <summary>
        /// Subclasses can override.
        /// </summary>
        protected virtual void m_launchPasteToolCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_addReferencesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The combo is usable only while references are to be added; its items and selection
            // are left unchanged.
            m_projectReferencesComboBox.Enabled = m_addReferencesCheckBox.Checked;
        }

        private void m_projectReferencesComboBox_SelectedIndexChanged(object sender, 
                                                                      System.EventArgs e)
        {
            // Each new selection can change the project language, so the preview is rebuilt in
            // that language's syntax.
            ReGenerateClipboardText();
        }

        /// <summary>
        /// Subclasses need to implement.
        /// </summary>
        protected virtual void ReGenerateClipboardText()
        {
            // The combo's SelectedIndexChanged handler and OnEnteringPageForward call this, so a
            // subclass must override it before the page is shown.
            throw new System.NotImplementedException("Set Property SessionDriverType was not Implemented");
        }

        /// <summary>
        /// Builds a short preview that declares and creates an instance of a library class named
        /// VeeNamespace plus ClassName, in the selected project's language, and puts it in the
        /// preview box.
        /// </summary>
        protected void GenerateVeeClipboardText()
        {
            StringWriter writer = new StringWriter();

            // Get the project language.
            string language = null;
            // Falls back to VB when no project is selected or its language is not one of the four
            // constants.
            GetProjectLanguage(out language);
            
            string langCommentPrefix = string.Empty;
            string langUsingImports = string.Empty;
            string langStatementSuffix = string.Empty;
            string langTypeNamePtr = string.Empty;
            string langInstanceMethodDeref = string.Empty;
            string langStaticMethodDeref = string.Empty;
            string langStringType = string.Empty;
            string langNewKeyWord = string.Empty;
            // The tokens start empty, and VB leaves the statement suffix, type pointer and new
            // keyword unset, so they add nothing to VB lines.
            SetLanguageValues(language, ref langCommentPrefix, ref langUsingImports, 
							  ref langStatementSuffix, ref langTypeNamePtr, ref langInstanceMethodDeref,
							  ref langStaticMethodDeref, ref langStringType, ref langNewKeyWord);
            
            // With VeeNamespace "A.B" and ClassName "C" this gives "A.B.C" and the variable "myC".
            string veeLibClassName = VeeNamespace + "." + ClassName;
            string veeLibObjectName = "my" + ClassName;

            if (language == LanguageMC || language == LanguageVC)
            {
                // C++ needs scope operators, so "A.B.C" becomes "A::B::C".
                veeLibClassName = veeLibClassName.Replace(".", "::");
            }

            // write lines.
            string formatString = langCommentPrefix + ResMgr.GetString("LANG_CREATE_INIT_VEE_LIB_VARIABLE_COMMENT1");
            // Each resource format takes the class name as {0} and is prefixed with the language's
            // comment marker, so the lines are comments in the generated code.
            writer.WriteLine( formatString, veeLibClassName);

            formatString = langCommentPrefix + ResMgr.GetString("LANG_CREATE_INIT_VEE_LIB_VARIABLE_COMMENT2");
            writer.WriteLine( formatString, veeLibClassName);

            formatString = langCommentPrefix + ResMgr.GetString("LANG_CREATE_INIT_VEE_LIB_VARIABLE_COMMENT3");
            writer.WriteLine( formatString, veeLibClassName);

            if (language == LanguageVB)
            {
                // VB needs separate Dim and New lines, for example "Dim myC as A.B.C" then "myC =
                // New A.B.C()".
                writer.WriteLine("Dim " + veeLibObjectName + " as " + veeLibClassName);
                writer.WriteLine(veeLibObjectName + " = New " + veeLibClassName + "()");
            }
            else
            {
                // For C# this writes "A.B.C myC;" and "myC = new A.B.C();"; for C++ it writes
                // "A::B::C^ myC;" and "myC = gcnew A::B::C();".
                writer.WriteLine(veeLibClassName + langTypeNamePtr + " " + veeLibObjectName + langStatementSuffix);
                writer.WriteLine(veeLibObjectName + " = " + langNewKeyWord + " " + veeLibClassName + "();");
            }

            writer.WriteLine(string.Empty);
            formatString = langCommentPrefix + ResMgr.GetString("LANG_ADD_MORE_LIBRARY1");
            writer.WriteLine(formatString);
            // Splitting the writer's text on '\n' turns it into the text box's Lines array.
            m_addToClipboardTextBox.Lines = writer.ToString().Split('\n');
            writer.Close();
        }

        /// <summary>
        /// Builds the session creation preview: first it resolves type, class and variable names
        /// for the driver type, then it picks language tokens, and finally it writes either a
        /// configuration-store factory call or a hard-coded constructor for that driver type.
        /// </summary>
        protected void GenerateIoClipboardText()
        {
            // Cleared first so that, on an early return below, the preview is left empty instead
            // of showing text for an earlier selection.
            m_addToClipboardTextBox.Clear();

            // Fetch the IVI configuration info.
            IviHardwareAsset hwasset = null;
            IviLogicalName logName = null;
            IviSession session = null;
            // hwasset, logName and session must all be filled by the override, since later code
            // reads them without null checks.
            GetIviInfo(ref hwasset, ref logName, ref session);

            StringWriter writer = new StringWriter();

            // Get the project language.
            string language = null;
            GetProjectLanguage(out language);
            
            // Get the session driver type.
            SessionDriverType driverType = this.SessionDriverType;

            // Intialize the driver type test values.
            string fullyQualifiedApiClassName = string.Empty;
            // Stay null until a branch of the switch sets them; a driver type that is not listed
            // throws instead of going on.
            string fullyQualifiedTypeName = null;
            string fullyQualifiedInstanceName = null;
            // Initialize wrapperAssemblyName and driverAssemblyName
            switch (driverType)
            {
                case SessionDriverType.DirectIO:
                    // Initialize the test type for DirectIO.
                    {
                        // DirectIO uses a fixed class, so type and API class names are the same
                        // and the variable is "myDirectIO".
                        const string nameSpace = "Agilent.TMFramework.InstrumentIO";
                        fullyQualifiedApiClassName = nameSpace + ".DirectIO";
                        fullyQualifiedTypeName = fullyQualifiedApiClassName;
                        fullyQualifiedInstanceName = "myDirectIO";
                    }

                    break;

                case SessionDriverType.Vxipnp:

                    {
                        // Initialize the test type for VXIplug&play.
                        string nameSpace = string.Empty;
                        // The ref outputs start as empty strings, so an override that leaves them
                        // unchanged hits the empty check and stops generation.
                        GetClassNameNameSpace(ref fullyQualifiedApiClassName, ref nameSpace);
                        if (fullyQualifiedApiClassName == string.Empty || nameSpace == string.Empty)
                        {
                            // disable Next as there's nothing to gen code for.
                            base.NextButtonInitiallyEnabled = false;
                            // Returning here keeps the preview empty and Next disabled, since
                            // there is no class to generate code for.
                            return;
                        }
                        // The wrapper assembly is located from Prefix and passed on with the
                        // namespace to the subclass.
                        string wrapperAssemblyPath = VxipnpWrapperUtils.PathToExistingWrapper(Prefix);
                        SetAssemblyNameNamespace(wrapperAssemblyPath, nameSpace);
                        // With namespace "N" and class "K" the type is "N.K" and the variable
                        // "myK".
                        fullyQualifiedTypeName = nameSpace + "." + fullyQualifiedApiClassName;
                        fullyQualifiedInstanceName = "my" + fullyQualifiedApiClassName;
                    }

                    break;

                case SessionDriverType.IviC:

                    {
                        // Initialize the test type for IVI-C
                        string nameSpace = null;
                        // Same steps as VXIplug&play, but with IVI-C wrapper lookup; the namespace
                        // starts as null here.
                        GetClassNameNameSpace(ref fullyQualifiedApiClassName, ref nameSpace);
                        if (fullyQualifiedApiClassName == string.Empty || nameSpace == string.Empty)
                        {
                            // disable Next as there's nothing to gen code for.
                            base.NextButtonInitiallyEnabled = false;
                            return;
                        }
                        string wrapperAssemblyPath = IviCWrapperUtils.PathToExistingWrapper(Prefix);
                        SetAssemblyNameNamespace(wrapperAssemblyPath, nameSpace);
                        fullyQualifiedTypeName = nameSpace + "." + fullyQualifiedApiClassName;
                        fullyQualifiedInstanceName = "my" + fullyQualifiedApiClassName;
                    }

                    break;

                case SessionDriverType.IviCom:
                    // Fetch the driver we are generating code for.
                    {
                        string prefix = Prefix;
                        // An empty prefix means no driver can be looked up, so Next is disabled
                        // and the preview stays empty.
                        if (prefix == string.Empty)
                        {
                            // Hmmm. Not sure what path we should take here.
                            // the writer is empty so just exit.
                            base.NextButtonInitiallyEnabled = false;
                            return;
                        }

                        IviComDriverFinder driverFinder = this.IviComDriverFinder;
                        // The file name of the driver path is computed here, while the full path
                        // is what goes to SetAssemblyNameNamespace below.
                        string driverPath = driverFinder.GetDriverPath(prefix);
                        string driverAssemblyName = Path.GetFileName(driverPath);

                        // Find the driver's interop assembly.
                        IviComDriverInteropAssemblyInfo assemblyInfo = null;
                        try
                        {
                            // Any exception from the lookup is turned into a warning naming the
                            // prefix and the exception message, and generation stops.
                            assemblyInfo = driverFinder.GetInteropAssemblyInfo(prefix);
                        }
                        catch (Exception ex)
                        {
                            string dlgCaption = ResMgr.GetString("GenCodePage_InvalidConfigStore_Title");
                            string msg = ResMgr.GetString("GenCodePage_InvalidConfigStore");
                            msg = string.Format(msg, prefix, ex.Message);

                            MessageBox.Show(msg, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // disable Next as there's nothing to gen code for.
                            base.NextButtonInitiallyEnabled = false;
                            // Next stays disabled after the warning, so the user cannot continue
                            // without a usable interop assembly.
                            return;
                        }

                        // TypeName is used in declarations and casts; CoclassName is what the
                        // hard-coded branch instantiates.
                        fullyQualifiedTypeName = assemblyInfo.TypeName;
                        fullyQualifiedApiClassName = assemblyInfo.CoclassName;

                        int lastPeriod = fullyQualifiedApiClassName.LastIndexOf('.');
                        string nameSpace;
                        // The namespace is everything before the last dot: "N.M.K" gives "N.M",
                        // and a name with no dot gives an empty namespace.
                        if (lastPeriod >= 0)
                        {
                            nameSpace = fullyQualifiedApiClassName.Substring(0, lastPeriod);
                        }
                        else
                        {
                            nameSpace = string.Empty;
                        }
                        SetAssemblyNameNamespace(driverPath, nameSpace);

                        // Create an instance name for the test we generate.
                        fullyQualifiedInstanceName = "my";
                        // The variable is "my" plus the last segment of the type name: "N.M.IK"
                        // gives "myIK"; a trailing dot adds nothing and leaves "my".
                        lastPeriod = fullyQualifiedTypeName.LastIndexOf('.');
                        if (lastPeriod >= 0)
                        {
                            int index = lastPeriod + 1;
                            if (index < fullyQualifiedTypeName.Length)
                            {
                                fullyQualifiedInstanceName += fullyQualifiedTypeName.Substring(index,
                                                                                               fullyQualifiedTypeName.Length -
                                                                                               index);
                            }
                        }
                        else
                        {
                            fullyQualifiedInstanceName += fullyQualifiedTypeName;
                        }
                    }
                    break;

                default:
                    // Only the four listed driver types have code templates, so any other value
                    // stops generation with an exception.
                    throw new InvalidOperationException("Internal Error: Bad DriverType " + driverType);
            } // switch (driverType)

            string langCommentPrefix = string.Empty;
            string langUsingImports = string.Empty;
            string langStatementSuffix = string.Empty;
            string langTypeNamePtr = string.Empty;
            string langInstanceMethodDeref = string.Empty;
            string langStaticMethodDeref = string.Empty;
            string langStringType = string.Empty;
            string langNewKeyWord = string.Empty;
            // Tokens are set after the switch because the early returns above need none of them.
            SetLanguageValues(language, ref langCommentPrefix, ref langUsingImports,
							  ref langStatementSuffix, ref langTypeNamePtr, ref langInstanceMethodDeref, 
							  ref langStaticMethodDeref, ref langStringType, ref langNewKeyWord);

            // Initialize the session factory path.
            string sessionFactoryNamespace = "Agilent.TMFramework.InstrumentIO.Configuration.";
            // C++ projects need "::" in every name, including the factory namespace and its
            // trailing separator.
            if (language == LanguageMC || language == LanguageVC)
            {
                fullyQualifiedTypeName = fullyQualifiedTypeName.Replace(".", "::");
                fullyQualifiedApiClassName = fullyQualifiedApiClassName.Replace(".", "::");
                sessionFactoryNamespace = sessionFactoryNamespace.Replace(".", "::");
            }

            // Generate the lines.
            // Add the initialization.
            string formatString = null;
            // The driver type name gets " wrapper" appended for the three types whose code goes
            // through a generated or interop assembly.
            string currentSessionDriverTypeString = ConfigStoreUtils.SessionDriverTypeString(driverType);
            if (driverType == SessionDriverType.Vxipnp ||
                driverType == SessionDriverType.IviC ||
                driverType == SessionDriverType.IviCom)
            {
                currentSessionDriverTypeString += " wrapper";
            }
            formatString = langCommentPrefix + ResMgr.GetString("LANG_CREATE_INIT_VARIABLE_COMMENT_X");
            writer.WriteLine(formatString, currentSessionDriverTypeString);

            // A missing or empty resource descriptor falls back to a fixed descriptor literal, so
            // the constructor call still has a quoted string.
            string resourceString = hwasset.IOResourceDescriptor;
            if (resourceString == null || resourceString == string.Empty)
            {
                resourceString = "GPIB0::??::INSTR";
            }
            // The logical name is what the factory calls pass to select the configuration-store
            // entry.
            string configureByName = logName.Name;

            string sessionFactoryConstructorParam = string.Empty;
            if (this.UseSessionFactory)
            {
                // Each language quotes the path differently: for "C:\x\y" VB gets , "C:\x\y", C#
                // gets , @"C:\x\y" as a verbatim literal, and C++ gets , "C:\\x\\y" with
                // backslashes doubled.
                string configStorePath = this.IviConfigStorePath;
                if (language == LanguageVB)
                {
                    // VB
                    sessionFactoryConstructorParam = configStorePath == null ? null : @", """ + configStorePath + @"""";
                }
                else if (language == LanguageCSharp)
                {
                    // C#
                    sessionFactoryConstructorParam = configStorePath == null ? null : @", @""" + configStorePath + @"""";
                }
                else
                {
                    // C++
                    if (configStorePath != null)
                    {
                        configStorePath = configStorePath.Replace(@"\", @"\\");
                    }
                    // A null path makes the whole parameter null, and string concatenation then
                    // adds nothing, so the factory call gets only the logical name.
                    sessionFactoryConstructorParam = configStorePath == null ? null : @", " + '"' + configStorePath + '"';
                }
            }

            switch (driverType)
            {
                case SessionDriverType.DirectIO:
                    // With a factory, DirectIO is created by CreateDirectIO on
                    // DirectIOSessionFactory, using the logical name and an optional store path.
                    if (this.UseSessionFactory)
                    {
                        formatString = ResMgr.GetString("LANG_Comment_UseConfigStore");
                        writer.WriteLine(langCommentPrefix + formatString);

                        string sessionFactoryTypeName = sessionFactoryNamespace + "DirectIOSessionFactory";
                        string methodName = "CreateDirectIO";
                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedTypeName);
                            writer.WriteLine(fullyQualifiedInstanceName + " =  " + sessionFactoryTypeName + langStaticMethodDeref + methodName + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + ")");
                        }
                        else
                        {
                            // For C# and C++ the assignment is split over two lines, the second
                            // starting with the method name.
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            writer.WriteLine(fullyQualifiedInstanceName + " =  " + sessionFactoryTypeName + langStaticMethodDeref);
                            writer.WriteLine(methodName + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + ");");
                        }
                    }
                    else
                    {
                        // Without a factory, the open timeout, lock flag and I/O timeout are read
                        // from the session so the constructor shows the configured values.
                        int timeoutValue = DirectIoSessionDriverTypeManager.GetOpenTimeoutDataComponentValue(session);
                        string timeoutValueString = timeoutValue.ToString();
                        bool isLocked = DirectIoSessionDriverTypeManager.GetLockedDataComponentValue(session);
                        // Written as lowercase literals; VB accepts true and false regardless of
                        // case.
                        string isLockedTrueFalseString = isLocked ? "true" : "false";
                        int ioTimeoutValue = DirectIoSessionDriverTypeManager.GetTimeoutDataComponentValue(session);
                        string ioTimeoutValueString = ioTimeoutValue.ToString();

                        formatString = ResMgr.GetString("LANG_Comment_UseHardCodedValues");
                        writer.WriteLine(langCommentPrefix + formatString);

                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedApiClassName);
                            writer.WriteLine(fullyQualifiedInstanceName + " = New " + fullyQualifiedApiClassName + @"(""" + resourceString + @""", " + isLockedTrueFalseString + ", " + timeoutValueString + ")");
                        }
                        else
                        {
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            writer.WriteLine(fullyQualifiedInstanceName + " = " + langNewKeyWord + " " + fullyQualifiedApiClassName + @"(""" + resourceString + @""", " + isLockedTrueFalseString + ", " + timeoutValueString + ");");
                        }

                        // The I/O timeout is set by a separate property assignment after
                        // construction, in both VB and the other languages.
                        writer.WriteLine(fullyQualifiedInstanceName + langInstanceMethodDeref + @"Timeout = " + ioTimeoutValueString + langStatementSuffix);
                    }

                    // The closing lines show, as comments, a write of an identification query and,
                    // for C# and C++, a read typed with the language's string type.
                    writer.WriteLine(string.Empty);
                    formatString = langCommentPrefix + ResMgr.GetString("LANG_ADD_MORE_DIRECTIO1");
                    writer.WriteLine(formatString, fullyQualifiedInstanceName);
                    writer.WriteLine(langCommentPrefix + @"{0}{1}WriteLine(""*IDN?"")" + langStatementSuffix, fullyQualifiedInstanceName, langInstanceMethodDeref);
                    if (language == LanguageVB)
                    {
                        writer.WriteLine(@"' Dim response As String = {0}.Read()" + langStatementSuffix, fullyQualifiedInstanceName);
                    }
                    else
                    {
                        writer.WriteLine(@"// {0}{1} response = {2}{3}Read()" + langStatementSuffix, langStringType, langTypeNamePtr, fullyQualifiedInstanceName, langInstanceMethodDeref);
                    }
                    break;

                case SessionDriverType.Vxipnp:
                case SessionDriverType.IviC:
                    // Both flags default to true and the factory type name to null; they change
                    // only when the session data components can be read.
                    bool idQueryDataComponentValue = true;

                    bool resetDataComponentValue = true;

                    string sessionFactoryTypeName2 = null;

                    const string createMethodName = "CreateDriver";

                    if (this.CanLookupSessionDataComponents)
                    {
                        // The data component manager and factory class depend on whether the
                        // driver is VXIplug&play or IVI-C.
                        if (driverType == SessionDriverType.Vxipnp)
                        {
                            idQueryDataComponentValue = VxipnpSessionDriverTypeManager.GetIdQueryDataComponentValue(session);
                            resetDataComponentValue = VxipnpSessionDriverTypeManager.GetResetDataComponentValue(session);
                            sessionFactoryTypeName2 = sessionFactoryNamespace + "VxipnpDriverSessionFactory";
                        }
                        else
                        {
                            // Assume SessionDriverType.IviC
                            idQueryDataComponentValue = IviCSessionDriverTypeManager.GetIdQueryDataComponentValue(session);
                            resetDataComponentValue = IviCSessionDriverTypeManager.GetResetDataComponentValue(session);
                            sessionFactoryTypeName2 = sessionFactoryNamespace + "IviCDriverSessionFactory";
                        }
                    }


                    string idQueryTrueFalseString = idQueryDataComponentValue ? "true" : "false";
                    string resetTrueFalseString = resetDataComponentValue ? "true" : "false";
                    // The factory result is cast to the wrapper type: CType in VB, a C-style cast
                    // in C#, and a cast to the handle type in C++.
                    if (this.UseSessionFactory)
                    {
                        formatString = ResMgr.GetString("LANG_Comment_UseConfigStore");
                        writer.WriteLine(langCommentPrefix + formatString);

                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedTypeName);
                            writer.WriteLine(fullyQualifiedInstanceName + " = CType(" + sessionFactoryTypeName2 + "." + createMethodName + "( _");
                            writer.WriteLine(@"""" + configureByName + @"""" + sessionFactoryConstructorParam + "), " + fullyQualifiedTypeName + ")");
                        }
                        else
                        {
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            if (language == LanguageCSharp)
                            {
                                writer.WriteLine(fullyQualifiedInstanceName + " = (" + fullyQualifiedTypeName + ")");
                                writer.WriteLine(sessionFactoryTypeName2 + langStaticMethodDeref + createMethodName + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + ");");
                            }
                            else // .NET Managed C++ and C++/CLI
                            {
                                writer.WriteLine(fullyQualifiedInstanceName + " = (" + fullyQualifiedTypeName + langTypeNamePtr + ")(");
                                writer.WriteLine(sessionFactoryTypeName2 + langStaticMethodDeref + createMethodName + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + "))" + langStatementSuffix);
                            }
                        }
                    }
                    else
                    {
                        // The lead comment differs depending on whether the values came from a
                        // configuration store.
                        if (HaveConfigStoreCapability)
                        {
                            formatString = ResMgr.GetString("LANG_Comment_UseHardCodedValues");
                            writer.WriteLine(langCommentPrefix + formatString);
                        }
                        else
                        {
                            formatString = ResMgr.GetString("LANG_Comment_Vpp_InsertYourValues");
                            writer.WriteLine(langCommentPrefix + formatString);
                        }


                        // The hard-coded constructor takes the resource descriptor, id-query flag
                        // and reset flag, for example ("GPIB0::??::INSTR", true, true) when
                        // nothing was configured.
                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedTypeName);
                            writer.WriteLine(fullyQualifiedInstanceName + " = New " + fullyQualifiedTypeName + @"(""" + resourceString + @""", " + idQueryTrueFalseString + ", " + resetTrueFalseString + ")");
                        }
                        else
                        {
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            writer.WriteLine(fullyQualifiedInstanceName + " = " + langNewKeyWord + " " + fullyQualifiedTypeName + @"(""" + resourceString + @""", " + idQueryTrueFalseString + ", " + resetTrueFalseString + ");");
                        }
                    }

                    writer.WriteLine(string.Empty);
                    formatString = langCommentPrefix + ResMgr.GetString("LANG_ADD_MORE_DRIVER");
                    writer.WriteLine(formatString, fullyQualifiedInstanceName);
                    // Shows, as a comment, a Reset call on the new instance using the language's
                    // member access operator.
                    writer.WriteLine(langCommentPrefix + "{0}{1}Reset()" + langStatementSuffix, fullyQualifiedInstanceName, langInstanceMethodDeref);
                    break;

                case SessionDriverType.IviCom:
                    bool idQueryDataComponentValue2 = true;
                    bool resetDataComponentValue2 = true;

                    string optionString;
                    string sessionFactoryTypeName3 = null;
                    const string createMethodName2 = "CreateDriver";

                    // Unlike the VXIplug&play and IVI-C branch, these values are always read from
                    // the session, whatever CanLookupSessionDataComponents returns.
                    idQueryDataComponentValue2 = IviComSessionDriverTypeManager.GetIdQueryDataComponentValue(session);
                    resetDataComponentValue2 = IviComSessionDriverTypeManager.GetResetDataComponentValue(session);


                    string idQueryTrueFalseString2 = idQueryDataComponentValue2 ? "true" : "false";
                    string resetTrueFalseString2 = resetDataComponentValue2 ? "true" : "false";
                    if (this.UseSessionFactory)
                    {
                        formatString = ResMgr.GetString("LANG_Comment_Vpp_UseConfigStore");
                        writer.WriteLine(langCommentPrefix + formatString);
                        // The IVI-COM factory name is set only on the factory path, where it is
                        // used.
                        sessionFactoryTypeName3 = sessionFactoryNamespace + "IviComDriverSessionFactory";

                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedTypeName);
                            writer.WriteLine(fullyQualifiedInstanceName + " = CType(" + sessionFactoryTypeName3 + "." + createMethodName2 + "( _");
                            writer.WriteLine(@"""" + configureByName + @"""" + sessionFactoryConstructorParam + "), " + fullyQualifiedTypeName + ")");
                        }
                        else
                        {
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            if (language == LanguageCSharp)
                            {
                                writer.WriteLine(fullyQualifiedInstanceName + " = (" + fullyQualifiedTypeName + ")");
                                writer.WriteLine(sessionFactoryTypeName3 + langStaticMethodDeref + createMethodName2 + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + ")" + langStatementSuffix);
                            }
                            else // .NET Managed C++ and C++/CLI
                            {
                                writer.WriteLine(fullyQualifiedInstanceName + " = (" + fullyQualifiedTypeName + langTypeNamePtr + ")(");
                                writer.WriteLine(sessionFactoryTypeName3 + langStaticMethodDeref + createMethodName2 + @"(""" + configureByName + @"""" + sessionFactoryConstructorParam + "))" + langStatementSuffix);
                            }
                        }
                    }
                    else
                    {
                        // Without a factory, the COM class is created with no arguments and then
                        // set up through a separate Initialize call.
                        formatString = ResMgr.GetString("LANG_Comment_Vpp_UseHardCodedValues");
                        writer.WriteLine(langCommentPrefix + formatString);
                        const string initMethodName = "Initialize";

                        if (language == LanguageVB)
                        {
                            writer.WriteLine("Dim " + fullyQualifiedInstanceName + " as " + fullyQualifiedTypeName);
                            writer.WriteLine(fullyQualifiedInstanceName + " = New " + fullyQualifiedApiClassName + "()");
                            // VB passes Nothing as the option string, while the other languages
                            // pass their string type's Empty field.
                            writer.WriteLine(fullyQualifiedInstanceName + langInstanceMethodDeref + initMethodName + @"(""" + resourceString + @""", " + idQueryTrueFalseString2 + ", " + resetTrueFalseString2 + ", Nothing)");
                        }
                        else
                        {
                            // Gives "String.Empty" for C# and "System::String::Empty" for C++.
                            optionString = langStringType + langStaticMethodDeref + "Empty";
                            writer.WriteLine(fullyQualifiedTypeName + langTypeNamePtr + " " + fullyQualifiedInstanceName + langStatementSuffix);
                            writer.WriteLine(fullyQualifiedInstanceName + " = " + langNewKeyWord + " " + fullyQualifiedApiClassName + @"();");
                            writer.WriteLine(fullyQualifiedInstanceName + langInstanceMethodDeref + initMethodName + @"(""" + resourceString + @""", " + idQueryTrueFalseString2 + ", " + resetTrueFalseString2 + ", " + optionString + ");");
                        }
                    } // if (UseSessionFactory)
                    writer.WriteLine(string.Empty);
                    formatString = langCommentPrefix + ResMgr.GetString("LANG_ADD_MORE_DRIVER");
                    writer.WriteLine(formatString, fullyQualifiedInstanceName);
                    // {1} appears twice, so for C# this writes "// myX.Utility.Reset();" and for
                    // C++ "// myX->Utility->Reset();".
                    writer.WriteLine(langCommentPrefix + "{0}{1}Utility{1}Reset()" + langStatementSuffix, fullyQualifiedInstanceName, langInstanceMethodDeref);
                    break;
            } // switch (driverType)

            // Reached only when no early return happened, so the preview is filled only when every
            // name was resolved.
            m_addToClipboardTextBox.Lines = writer.ToString().Split('\n');
            writer.Close();
        }

        private bool SupportManagedCpp()
        {
            // Managed C++ is offered only when the DTE version passes the DteUtils check; the
            // result comes from the DTE property on each call.
            return (DteUtils.IsVisualStudioVersion71OrGreater(DTE.Version));
        }

        /// <summary>
        /// Accepts VB and C# projects, and VC projects only when managed C++ is supported and
        /// managed extensions are on in the active configuration; LanguageMC is not accepted here.
        /// </summary>
        private bool IsSupportedLanguage(EnvDTE.Project proj)
        {
            bool isSupportedProj = false;
            EnvDTE.CodeModel cm = null;
            try
            {
                // A project whose CodeModel getter throws NotImplementedException is treated like
                // one with no code model and is left out.
                cm = proj.CodeModel;
            }
            catch (System.NotImplementedException)
            {
            }
            if (cm != null)
            {                
                string language = cm.Language;

                if (language == LanguageVB || language == LanguageCSharp)
                {
                    isSupportedProj = true;
                }
                else if (language == LanguageVC && SupportManagedCpp())
                {
                    // Only managed VC projects are kept, since the generated code uses managed
                    // types.
                    isSupportedProj = IsVCProjectManagedCpp(proj);
                }
            }

            return isSupportedProj;
        }

        /// <summary>
        /// Reads the ManagedExtensions property of the active configuration and treats a bool true
        /// or an int equal to 1 as managed; any other value, or a missing manager, configuration or
        /// property, gives false.
        /// </summary>
        private bool IsVCProjectManagedCpp(EnvDTE.Project proj)
        {
            EnvDTE.ConfigurationManager manager = proj.ConfigurationManager;
            if (manager != null)
            {
                EnvDTE.Configuration configuration = manager.ActiveConfiguration;
                if (configuration != null)
                {

                    EnvDTE.Properties props = configuration.Properties;
                    EnvDTE.Property prop = props.Item("ManagedExtensions");
                    if (prop != null)
                    {
                        object val = prop.Value;
                        if (val is bool)
                        {
                            return (bool)val;
                        }
                        else if (val is int)
                        {
                            // Only exactly 1 counts as managed: an int value of 2 or 0 returns
                            // false.
                            return ((int)val == 1);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fills the syntax tokens used to assemble generated lines; any language other than VB
        /// gets C-style tokens, and only the two C++ constants get the handle and pointer-style
        /// operators.
        /// </summary>
        private void SetLanguageValues(string language, ref string langCommentPrefix, ref string langUsingImports, 
									   ref string langStatementSuffix, ref string langTypeNamePtr,
									   ref string langInstanceMethodDeref, ref string langStaticMethodDeref, 
									   ref string langStringType, ref string langNewKeyWord)
        {
            if (language == LanguageVB)
            {
                // VB leaves the statement suffix, type pointer and new keyword as the caller
                // passed them, which every caller here passes as empty strings.
                langCommentPrefix = "' ";
                langUsingImports = "Imports";
                langInstanceMethodDeref = ".";
                langStaticMethodDeref = ".";
                langStringType = "String";
            }
            else
            {
                // also C++
                langCommentPrefix = "// ";
                langUsingImports = "using";
                langStatementSuffix = ";";

                if (language == LanguageMC || language == LanguageVC)
                {
                    // C++/CLI
                    langInstanceMethodDeref = "->";
                    // C++/CLI uses "->" for instance members, "::" for static members, "^" for
                    // handles and gcnew for managed objects.
                    langStaticMethodDeref = "::";
                    langTypeNamePtr = "^";
                    langNewKeyWord = "gcnew";
                    langStringType = "System::String";
                }
                else
                {
                    // C#
                    langInstanceMethodDeref = ".";
                    langStaticMethodDeref = ".";
                    langStringType = "String";
                    langNewKeyWord = "new";
                }
            }
        }


        /// <summary>
        /// Derives the output language from the combo selection: an unrecognized language, or no
        /// selection at all, falls back to VB.
        /// </summary>
        private void GetProjectLanguage(out string language)
        {
            language = null;

            // Look up the language of the selected project.
            string projName = (string)m_projectReferencesComboBox.SelectedItem;
            Project proj = null;
            if (projName != null)
            {
                // Every listed project passed IsSupportedLanguage, so its CodeModel was non-null
                // when the list was built.
                proj = (Project)m_projects[projName];
                language = proj.CodeModel.Language;
                if (language != LanguageVB &&
                    language != LanguageCSharp &&
                    language != LanguageMC &&
                    language != LanguageVC)
                {
                    // assume Visual Basic for unsupported languages
                    language = LanguageVB;
                }
            }
            else
            {
                // This is bad.  We should have already exited with an error msg.
                // It means that there are no projects in the solution and 
                // that the user screwed up...
                language = LanguageVB;
            }
        } // private void GetProjectLanguage(string language)
	}
}
