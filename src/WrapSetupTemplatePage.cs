/*
 * A wizard page that builds its header, subheader and info text from the session driver type and
 * prefix, and offers a checkbox whose state is passed on through GenerateXmlFile. Prefix,
 * GenerateXmlFile, NextPage and SessionDriverType throw NotImplementedException here, so a derived
 * page has to override them before the page is entered or left forward. Entering forward records
 * the previous page, and leaving backward returns to it. Leaving forward writes the checkbox state
 * and moves to NextPage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;


namespace Agilent.TMToolkit.VSWizards
{
    /// <summary>
    /// This is the Wrapper for IviC Setup Page
    /// </summary>
    [ComVisible(false)]
    public class WrapSetupTemplatePage : InteriorPage
    {
        private System.Windows.Forms.CheckBox m_intellisenseCheckBox;
        private System.Windows.Forms.TextBox m_infoTextBox;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set on each forward entry and handed back as the target on backward exit, so going back
        /// always returns to the page this one was entered from.
        /// </summary>
        private WizardPage m_fromPage;

        public WrapSetupTemplatePage()
        {
            // reuired for Windows Form Designer support
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WrapSetupTemplatePage));
            this.m_intellisenseCheckBox = new System.Windows.Forms.CheckBox();
            this.m_infoTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_intellisenseCheckBox
            // 
            this.m_intellisenseCheckBox.AccessibleDescription = resources.GetString("m_intellisenseCheckBox.AccessibleDescription");
            this.m_intellisenseCheckBox.AccessibleName = resources.GetString("m_intellisenseCheckBox.AccessibleName");
            this.m_intellisenseCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_intellisenseCheckBox.Anchor")));
            this.m_intellisenseCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_intellisenseCheckBox.Appearance")));
            this.m_intellisenseCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_intellisenseCheckBox.BackgroundImage")));
            this.m_intellisenseCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_intellisenseCheckBox.CheckAlign")));
            this.m_intellisenseCheckBox.Checked = true;
            this.m_intellisenseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_intellisenseCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_intellisenseCheckBox.Dock")));
            this.m_intellisenseCheckBox.Enabled = ((bool)(resources.GetObject("m_intellisenseCheckBox.Enabled")));
            this.m_intellisenseCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_intellisenseCheckBox.FlatStyle")));
            this.m_intellisenseCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_intellisenseCheckBox.Font")));
            this.m_intellisenseCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_intellisenseCheckBox.Image")));
            this.m_intellisenseCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_intellisenseCheckBox.ImageAlign")));
            this.m_intellisenseCheckBox.ImageIndex = ((int)(resources.GetObject("m_intellisenseCheckBox.ImageIndex")));
            this.m_intellisenseCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_intellisenseCheckBox.ImeMode")));
            this.m_intellisenseCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_intellisenseCheckBox.Location")));
            this.m_intellisenseCheckBox.Name = "m_intellisenseCheckBox";
            this.m_intellisenseCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_intellisenseCheckBox.RightToLeft")));
            this.m_intellisenseCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_intellisenseCheckBox.Size")));
            this.m_intellisenseCheckBox.TabIndex = ((int)(resources.GetObject("m_intellisenseCheckBox.TabIndex")));
            this.m_intellisenseCheckBox.Text = resources.GetString("m_intellisenseCheckBox.Text");
            this.m_intellisenseCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_intellisenseCheckBox.TextAlign")));
            this.m_intellisenseCheckBox.Visible = ((bool)(resources.GetObject("m_intellisenseCheckBox.Visible")));
            this.m_intellisenseCheckBox.CheckedChanged += new System.EventHandler(this.m_intellisenseCheckBox_CheckedChanged);
            // 
            // m_infoTextBox
            // 
            this.m_infoTextBox.AccessibleDescription = resources.GetString("m_infoTextBox.AccessibleDescription");
            this.m_infoTextBox.AccessibleName = resources.GetString("m_infoTextBox.AccessibleName");
            this.m_infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_infoTextBox.Anchor")));
            this.m_infoTextBox.AutoSize = ((bool)(resources.GetObject("m_infoTextBox.AutoSize")));
            this.m_infoTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_infoTextBox.BackgroundImage")));
            this.m_infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_infoTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_infoTextBox.Dock")));
            this.m_infoTextBox.Enabled = ((bool)(resources.GetObject("m_infoTextBox.Enabled")));
            this.m_infoTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_infoTextBox.Font")));
            this.m_infoTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_infoTextBox.ImeMode")));
            this.m_infoTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_infoTextBox.Location")));
            this.m_infoTextBox.MaxLength = ((int)(resources.GetObject("m_infoTextBox.MaxLength")));
            this.m_infoTextBox.Multiline = ((bool)(resources.GetObject("m_infoTextBox.Multiline")));
            this.m_infoTextBox.Name = "m_infoTextBox";
            this.m_infoTextBox.PasswordChar = ((char)(resources.GetObject("m_infoTextBox.PasswordChar")));
            this.m_infoTextBox.ReadOnly = true;
            this.m_infoTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_infoTextBox.RightToLeft")));
            this.m_infoTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_infoTextBox.ScrollBars")));
            this.m_infoTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_infoTextBox.Size")));
            this.m_infoTextBox.TabIndex = ((int)(resources.GetObject("m_infoTextBox.TabIndex")));
            this.m_infoTextBox.TabStop = false;
            this.m_infoTextBox.Text = resources.GetString("m_infoTextBox.Text");
            this.m_infoTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_infoTextBox.TextAlign")));
            this.m_infoTextBox.Visible = ((bool)(resources.GetObject("m_infoTextBox.Visible")));
            this.m_infoTextBox.WordWrap = ((bool)(resources.GetObject("m_infoTextBox.WordWrap")));
            // 
            // WrapSetupTemplatePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_infoTextBox,
            this.m_intellisenseCheckBox});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.HeaderText = resources.GetString("$this.HeaderText");
            this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WrapSetupTemplatePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SubHeaderText = resources.GetString("$this.SubHeaderText");
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        //=================================================================
        // custom properties.  These are used to pass data to the derived
        // wrapper page.  Therefore the props should be protected in scope

        protected virtual string Prefix
        {
            get
            {
                throw new NotImplementedException("Property Prefix was not Implemented");
            }
        }

        // Should we generate Intellisense File Code?
        protected virtual bool GenerateXmlFile
        {
            set
            {
                throw new NotImplementedException("Property GenerateXmlFile was not Implemented");
            }
        }

        // this allows for a customized next page
        protected virtual WizardPage NextPage
        {
            get
            {
                throw new NotImplementedException("Property WizardPage was not Implemented");
            }
        }

        protected virtual SessionDriverType SessionDriverType
        {
            get
            {
                throw new NotImplementedException("Property SessionDriverType was not Implemented");
            }
        }

        //=================================================================
        // Page overrides

        protected override void OnEnteringPageForward(WizardPage fromPage)
        {
            m_fromPage = fromPage;
            // The property shares its name with its type, so this call reads the overridden
            // property; it throws unless a derived class supplies it.
            SessionDriverType sessionDriverType = this.SessionDriverType;

            // put together header text
            HeaderText = ResMgr.GetString("WrapSetup_Header");

            // put together subheader text
            string type = ConfigStoreUtils.SessionDriverTypeStringWinForms(sessionDriverType);
            string hdrtxt = ResMgr.GetString("WrapSetup_SubHeader_XY");
            // Prefix fills argument 0 and the WinForms form of the type name fills argument 1 of
            // the resource format string.
            SubHeaderText = string.Format(hdrtxt, this.Prefix, type);

            // put together info text
            type = ConfigStoreUtils.SessionDriverTypeString(sessionDriverType);
            // The type is fetched again in its plain string form for the info text, which is not
            // the WinForms form used in the subheader.
            hdrtxt = ResMgr.GetString("WrapperSetup_InfoLines");
            m_infoTextBox.Text = string.Format(hdrtxt, type);

        }


        protected override void OnLeavingPageForward(
            ref WizardPage toPage, ref bool cancelLeave)
        {
            // Written again on leaving because the handler only fires on a toggle; the designer
            // sets Checked to true before attaching the handler, so an untouched box would never
            // reach GenerateXmlFile.
            this.GenerateXmlFile = m_intellisenseCheckBox.Checked;
            toPage = this.NextPage;
        }

        protected override void OnLeavingPageBackward(
            ref WizardPage toPage, ref bool cancelLeave)
        {
            toPage = m_fromPage;
        }


        #region generic stuff

        /// <summary>
        /// Passes each toggle of the checkbox to the derived page at once.
        /// </summary>
        private void m_intellisenseCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.GenerateXmlFile = m_intellisenseCheckBox.Checked;
        }

        #endregion  // generic stuff

    }  // WrapSetupTemplatePage
}
