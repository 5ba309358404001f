/*
 * Lets the user pick either an installed instrument driver or direct I/O as the session type, then
 * chooses the wizard page that comes next. Each time the page is entered, EnteringPageSetup
 * rebuilds a sorted drop-down of "prefix - type" items from three driver finders held by the
 * parent NewDriverSessionWizard. It restores the wizard's earlier Prefix and
 * SessionDriverTypeBeingCreated, or preselects a driver matching HardwareAssetModelNumber. On
 * leaving forward, OnLeavingPageForward splits the chosen item back into prefix and type, stores
 * both on the wizard and sets toPage. SetNextButtonStatus keeps Next disabled while the
 * placeholder or an empty item is chosen with the driver option on.
 */
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Agilent.TMToolkit.VSWizards
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SelectSessionTypePage : Agilent.TMFramework.InternalUtils.WinForms.InteriorPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox m_comboBox;
		private System.Windows.Forms.LinkLabel m_linkLabel;
		private System.Windows.Forms.RadioButton m_driverRadioButton;
		private System.Windows.Forms.RadioButton m_directIoRadioButton;
		private System.Windows.Forms.TextBox m_driversTextBox;
		private System.Windows.Forms.TextBox m_iviCAppearAsVppTextBox;
		private System.Windows.Forms.LinkLabel m_helpLinkLabel;
		private System.Windows.Forms.GroupBox m_leftGroupBox;
		private System.Windows.Forms.GroupBox m_rightGroupBox;
		private System.Windows.Forms.Label m_orLabel;
		private System.Windows.Forms.Label m_selectLabel;

		/// <summary>
		/// Joins prefix and type in every drop-down item, and OnLeavingPageForward splits on its
		/// last occurrence, so a prefix that itself contains " - " still parses. For example, "A -
		/// B - T" gives prefix "A - B" and type "T".
		/// </summary>
		private const string m_separatorString = " - ";
		/// <summary>
		/// Placeholder item added only when no matching driver was found; SetNextButtonStatus
		/// treats it like an empty selection.
		/// </summary>
		private readonly string m_selectADriverString;

		public SelectSessionTypePage()
		{
			InitializeComponent();
			// Items appear in alphabetical order, not in the Vxipnp, IVI-C, IVI-COM order they are
			// added. Selection works by value through Contains and SelectedItem, so the sort does
			// not affect it.
			m_comboBox.Sorted = true;
			// Replaces the designer's link areas with one link spanning the whole text; its
			// LinkData is what m_linkLabel_LinkClicked opens.
			m_linkLabel.Links.Clear();
			m_linkLabel.Links.Add(0, m_linkLabel.Text.Length, "www.driver-vendor.example/find/inst_drivers");

			m_selectADriverString = ResMgr.GetString("SelectInstrumentType_SelectADriver");
		}

		#region Component Designer generated code

		/// <summary>Clean up any resources being used.</summary>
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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectSessionTypePage));
			this.m_comboBox = new System.Windows.Forms.ComboBox();
			this.m_linkLabel = new System.Windows.Forms.LinkLabel();
			this.m_iviCAppearAsVppTextBox = new System.Windows.Forms.TextBox();
			this.m_driverRadioButton = new System.Windows.Forms.RadioButton();
			this.m_directIoRadioButton = new System.Windows.Forms.RadioButton();
			this.m_driversTextBox = new System.Windows.Forms.TextBox();
			this.m_helpLinkLabel = new System.Windows.Forms.LinkLabel();
			this.m_leftGroupBox = new System.Windows.Forms.GroupBox();
			this.m_rightGroupBox = new System.Windows.Forms.GroupBox();
			this.m_orLabel = new System.Windows.Forms.Label();
			this.m_selectLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_comboBox
			// 
			this.m_comboBox.AccessibleDescription = ((string)(resources.GetObject("m_comboBox.AccessibleDescription")));
			this.m_comboBox.AccessibleName = ((string)(resources.GetObject("m_comboBox.AccessibleName")));
			this.m_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBox.Anchor")));
			this.m_comboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBox.BackgroundImage")));
			this.m_comboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBox.Dock")));
			this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.Enabled = ((bool)(resources.GetObject("m_comboBox.Enabled")));
			this.m_comboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBox.Font")));
			this.m_comboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBox.ImeMode")));
			this.m_comboBox.IntegralHeight = ((bool)(resources.GetObject("m_comboBox.IntegralHeight")));
			this.m_comboBox.ItemHeight = ((int)(resources.GetObject("m_comboBox.ItemHeight")));
			this.m_comboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBox.Location")));
			this.m_comboBox.MaxDropDownItems = ((int)(resources.GetObject("m_comboBox.MaxDropDownItems")));
			this.m_comboBox.MaxLength = ((int)(resources.GetObject("m_comboBox.MaxLength")));
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBox.RightToLeft")));
			this.m_comboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBox.Size")));
			this.m_comboBox.TabIndex = ((int)(resources.GetObject("m_comboBox.TabIndex")));
			this.m_comboBox.Text = resources.GetString("m_comboBox.Text");
			this.m_comboBox.Visible = ((bool)(resources.GetObject("m_comboBox.Visible")));
			this.m_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_comboBox_SelectedIndexChanged);
			// 
			// m_linkLabel
			// 
			this.m_linkLabel.AccessibleDescription = ((string)(resources.GetObject("m_linkLabel.AccessibleDescription")));
			this.m_linkLabel.AccessibleName = ((string)(resources.GetObject("m_linkLabel.AccessibleName")));
			this.m_linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabel.Anchor")));
			this.m_linkLabel.AutoSize = ((bool)(resources.GetObject("m_linkLabel.AutoSize")));
			this.m_linkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabel.Dock")));
			this.m_linkLabel.Enabled = ((bool)(resources.GetObject("m_linkLabel.Enabled")));
			this.m_linkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabel.Font")));
			this.m_linkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabel.Image")));
			this.m_linkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabel.ImageAlign")));
			this.m_linkLabel.ImageIndex = ((int)(resources.GetObject("m_linkLabel.ImageIndex")));
			this.m_linkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabel.ImeMode")));
			this.m_linkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabel.LinkArea")));
			this.m_linkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabel.Location")));
			this.m_linkLabel.Name = "m_linkLabel";
			this.m_linkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabel.RightToLeft")));
			this.m_linkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabel.Size")));
			this.m_linkLabel.TabIndex = ((int)(resources.GetObject("m_linkLabel.TabIndex")));
			this.m_linkLabel.TabStop = true;
			this.m_linkLabel.Text = resources.GetString("m_linkLabel.Text");
			this.m_linkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabel.TextAlign")));
			this.m_linkLabel.Visible = ((bool)(resources.GetObject("m_linkLabel.Visible")));
			this.m_linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkLabel_LinkClicked);
			// 
			// m_iviCAppearAsVppTextBox
			// 
			this.m_iviCAppearAsVppTextBox.AccessibleDescription = ((string)(resources.GetObject("m_iviCAppearAsVppTextBox.AccessibleDescription")));
			this.m_iviCAppearAsVppTextBox.AccessibleName = ((string)(resources.GetObject("m_iviCAppearAsVppTextBox.AccessibleName")));
			this.m_iviCAppearAsVppTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_iviCAppearAsVppTextBox.Anchor")));
			this.m_iviCAppearAsVppTextBox.AutoSize = ((bool)(resources.GetObject("m_iviCAppearAsVppTextBox.AutoSize")));
			this.m_iviCAppearAsVppTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_iviCAppearAsVppTextBox.BackgroundImage")));
			this.m_iviCAppearAsVppTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_iviCAppearAsVppTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_iviCAppearAsVppTextBox.Dock")));
			this.m_iviCAppearAsVppTextBox.Enabled = ((bool)(resources.GetObject("m_iviCAppearAsVppTextBox.Enabled")));
			this.m_iviCAppearAsVppTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_iviCAppearAsVppTextBox.Font")));
			this.m_iviCAppearAsVppTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_iviCAppearAsVppTextBox.ImeMode")));
			this.m_iviCAppearAsVppTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_iviCAppearAsVppTextBox.Location")));
			this.m_iviCAppearAsVppTextBox.MaxLength = ((int)(resources.GetObject("m_iviCAppearAsVppTextBox.MaxLength")));
			this.m_iviCAppearAsVppTextBox.Multiline = ((bool)(resources.GetObject("m_iviCAppearAsVppTextBox.Multiline")));
			this.m_iviCAppearAsVppTextBox.Name = "m_iviCAppearAsVppTextBox";
			this.m_iviCAppearAsVppTextBox.PasswordChar = ((char)(resources.GetObject("m_iviCAppearAsVppTextBox.PasswordChar")));
			this.m_iviCAppearAsVppTextBox.ReadOnly = true;
			this.m_iviCAppearAsVppTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_iviCAppearAsVppTextBox.RightToLeft")));
			this.m_iviCAppearAsVppTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_iviCAppearAsVppTextBox.ScrollBars")));
			this.m_iviCAppearAsVppTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_iviCAppearAsVppTextBox.Size")));
			this.m_iviCAppearAsVppTextBox.TabIndex = ((int)(resources.GetObject("m_iviCAppearAsVppTextBox.TabIndex")));
			this.m_iviCAppearAsVppTextBox.TabStop = false;
			this.m_iviCAppearAsVppTextBox.Text = resources.GetString("m_iviCAppearAsVppTextBox.Text");
			this.m_iviCAppearAsVppTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_iviCAppearAsVppTextBox.TextAlign")));
			this.m_iviCAppearAsVppTextBox.Visible = ((bool)(resources.GetObject("m_iviCAppearAsVppTextBox.Visible")));
			this.m_iviCAppearAsVppTextBox.WordWrap = ((bool)(resources.GetObject("m_iviCAppearAsVppTextBox.WordWrap")));
			// 
			// m_driverRadioButton
			// 
			this.m_driverRadioButton.AccessibleDescription = ((string)(resources.GetObject("m_driverRadioButton.AccessibleDescription")));
			this.m_driverRadioButton.AccessibleName = ((string)(resources.GetObject("m_driverRadioButton.AccessibleName")));
			this.m_driverRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_driverRadioButton.Anchor")));
			this.m_driverRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_driverRadioButton.Appearance")));
			this.m_driverRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_driverRadioButton.BackgroundImage")));
			this.m_driverRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_driverRadioButton.CheckAlign")));
			this.m_driverRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_driverRadioButton.Dock")));
			this.m_driverRadioButton.Enabled = ((bool)(resources.GetObject("m_driverRadioButton.Enabled")));
			this.m_driverRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_driverRadioButton.FlatStyle")));
			this.m_driverRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("m_driverRadioButton.Font")));
			this.m_driverRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("m_driverRadioButton.Image")));
			this.m_driverRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_driverRadioButton.ImageAlign")));
			this.m_driverRadioButton.ImageIndex = ((int)(resources.GetObject("m_driverRadioButton.ImageIndex")));
			this.m_driverRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_driverRadioButton.ImeMode")));
			this.m_driverRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("m_driverRadioButton.Location")));
			this.m_driverRadioButton.Name = "m_driverRadioButton";
			this.m_driverRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_driverRadioButton.RightToLeft")));
			this.m_driverRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("m_driverRadioButton.Size")));
			this.m_driverRadioButton.TabIndex = ((int)(resources.GetObject("m_driverRadioButton.TabIndex")));
			this.m_driverRadioButton.Text = resources.GetString("m_driverRadioButton.Text");
			this.m_driverRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_driverRadioButton.TextAlign")));
			this.m_driverRadioButton.Visible = ((bool)(resources.GetObject("m_driverRadioButton.Visible")));
			this.m_driverRadioButton.CheckedChanged += new System.EventHandler(this.m_driverRadioButton_CheckedChanged);
			// 
			// m_directIoRadioButton
			// 
			this.m_directIoRadioButton.AccessibleDescription = ((string)(resources.GetObject("m_directIoRadioButton.AccessibleDescription")));
			this.m_directIoRadioButton.AccessibleName = ((string)(resources.GetObject("m_directIoRadioButton.AccessibleName")));
			this.m_directIoRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_directIoRadioButton.Anchor")));
			this.m_directIoRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_directIoRadioButton.Appearance")));
			this.m_directIoRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_directIoRadioButton.BackgroundImage")));
			this.m_directIoRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_directIoRadioButton.CheckAlign")));
			this.m_directIoRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_directIoRadioButton.Dock")));
			this.m_directIoRadioButton.Enabled = ((bool)(resources.GetObject("m_directIoRadioButton.Enabled")));
			this.m_directIoRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_directIoRadioButton.FlatStyle")));
			this.m_directIoRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("m_directIoRadioButton.Font")));
			this.m_directIoRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("m_directIoRadioButton.Image")));
			this.m_directIoRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_directIoRadioButton.ImageAlign")));
			this.m_directIoRadioButton.ImageIndex = ((int)(resources.GetObject("m_directIoRadioButton.ImageIndex")));
			this.m_directIoRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_directIoRadioButton.ImeMode")));
			this.m_directIoRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("m_directIoRadioButton.Location")));
			this.m_directIoRadioButton.Name = "m_directIoRadioButton";
			this.m_directIoRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_directIoRadioButton.RightToLeft")));
			this.m_directIoRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("m_directIoRadioButton.Size")));
			this.m_directIoRadioButton.TabIndex = ((int)(resources.GetObject("m_directIoRadioButton.TabIndex")));
			this.m_directIoRadioButton.Text = resources.GetString("m_directIoRadioButton.Text");
			this.m_directIoRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_directIoRadioButton.TextAlign")));
			this.m_directIoRadioButton.Visible = ((bool)(resources.GetObject("m_directIoRadioButton.Visible")));
			this.m_directIoRadioButton.CheckedChanged += new System.EventHandler(this.m_directIoRadioButton_CheckedChanged);
			// 
			// m_driversTextBox
			// 
			this.m_driversTextBox.AccessibleDescription = ((string)(resources.GetObject("m_driversTextBox.AccessibleDescription")));
			this.m_driversTextBox.AccessibleName = ((string)(resources.GetObject("m_driversTextBox.AccessibleName")));
			this.m_driversTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_driversTextBox.Anchor")));
			this.m_driversTextBox.AutoSize = ((bool)(resources.GetObject("m_driversTextBox.AutoSize")));
			this.m_driversTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_driversTextBox.BackgroundImage")));
			this.m_driversTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_driversTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_driversTextBox.Dock")));
			this.m_driversTextBox.Enabled = ((bool)(resources.GetObject("m_driversTextBox.Enabled")));
			this.m_driversTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_driversTextBox.Font")));
			this.m_driversTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_driversTextBox.ImeMode")));
			this.m_driversTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_driversTextBox.Location")));
			this.m_driversTextBox.MaxLength = ((int)(resources.GetObject("m_driversTextBox.MaxLength")));
			this.m_driversTextBox.Multiline = ((bool)(resources.GetObject("m_driversTextBox.Multiline")));
			this.m_driversTextBox.Name = "m_driversTextBox";
			this.m_driversTextBox.PasswordChar = ((char)(resources.GetObject("m_driversTextBox.PasswordChar")));
			this.m_driversTextBox.ReadOnly = true;
			this.m_driversTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_driversTextBox.RightToLeft")));
			this.m_driversTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_driversTextBox.ScrollBars")));
			this.m_driversTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_driversTextBox.Size")));
			this.m_driversTextBox.TabIndex = ((int)(resources.GetObject("m_driversTextBox.TabIndex")));
			this.m_driversTextBox.TabStop = false;
			this.m_driversTextBox.Text = resources.GetString("m_driversTextBox.Text");
			this.m_driversTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_driversTextBox.TextAlign")));
			this.m_driversTextBox.Visible = ((bool)(resources.GetObject("m_driversTextBox.Visible")));
			this.m_driversTextBox.WordWrap = ((bool)(resources.GetObject("m_driversTextBox.WordWrap")));
			// 
			// m_helpLinkLabel
			// 
			this.m_helpLinkLabel.AccessibleDescription = ((string)(resources.GetObject("m_helpLinkLabel.AccessibleDescription")));
			this.m_helpLinkLabel.AccessibleName = ((string)(resources.GetObject("m_helpLinkLabel.AccessibleName")));
			this.m_helpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_helpLinkLabel.Anchor")));
			this.m_helpLinkLabel.AutoSize = ((bool)(resources.GetObject("m_helpLinkLabel.AutoSize")));
			this.m_helpLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_helpLinkLabel.Dock")));
			this.m_helpLinkLabel.Enabled = ((bool)(resources.GetObject("m_helpLinkLabel.Enabled")));
			this.m_helpLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_helpLinkLabel.Font")));
			this.m_helpLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_helpLinkLabel.Image")));
			this.m_helpLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpLinkLabel.ImageAlign")));
			this.m_helpLinkLabel.ImageIndex = ((int)(resources.GetObject("m_helpLinkLabel.ImageIndex")));
			this.m_helpLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_helpLinkLabel.ImeMode")));
			this.m_helpLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_helpLinkLabel.LinkArea")));
			this.m_helpLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_helpLinkLabel.Location")));
			this.m_helpLinkLabel.Name = "m_helpLinkLabel";
			this.m_helpLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_helpLinkLabel.RightToLeft")));
			this.m_helpLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_helpLinkLabel.Size")));
			this.m_helpLinkLabel.TabIndex = ((int)(resources.GetObject("m_helpLinkLabel.TabIndex")));
			this.m_helpLinkLabel.TabStop = true;
			this.m_helpLinkLabel.Text = resources.GetString("m_helpLinkLabel.Text");
			this.m_helpLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpLinkLabel.TextAlign")));
			this.m_helpLinkLabel.Visible = ((bool)(resources.GetObject("m_helpLinkLabel.Visible")));
			this.m_helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_helpLinkLabel_LinkClicked);
			// 
			// m_leftGroupBox
			// 
			this.m_leftGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_leftGroupBox.AccessibleDescription")));
			this.m_leftGroupBox.AccessibleName = ((string)(resources.GetObject("m_leftGroupBox.AccessibleName")));
			this.m_leftGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_leftGroupBox.Anchor")));
			this.m_leftGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_leftGroupBox.BackgroundImage")));
			this.m_leftGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_leftGroupBox.Dock")));
			this.m_leftGroupBox.Enabled = ((bool)(resources.GetObject("m_leftGroupBox.Enabled")));
			this.m_leftGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_leftGroupBox.Font")));
			this.m_leftGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_leftGroupBox.ImeMode")));
			this.m_leftGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_leftGroupBox.Location")));
			this.m_leftGroupBox.Name = "m_leftGroupBox";
			this.m_leftGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_leftGroupBox.RightToLeft")));
			this.m_leftGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_leftGroupBox.Size")));
			this.m_leftGroupBox.TabIndex = ((int)(resources.GetObject("m_leftGroupBox.TabIndex")));
			this.m_leftGroupBox.TabStop = false;
			this.m_leftGroupBox.Text = resources.GetString("m_leftGroupBox.Text");
			this.m_leftGroupBox.Visible = ((bool)(resources.GetObject("m_leftGroupBox.Visible")));
			// 
			// m_rightGroupBox
			// 
			this.m_rightGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_rightGroupBox.AccessibleDescription")));
			this.m_rightGroupBox.AccessibleName = ((string)(resources.GetObject("m_rightGroupBox.AccessibleName")));
			this.m_rightGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_rightGroupBox.Anchor")));
			this.m_rightGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_rightGroupBox.BackgroundImage")));
			this.m_rightGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_rightGroupBox.Dock")));
			this.m_rightGroupBox.Enabled = ((bool)(resources.GetObject("m_rightGroupBox.Enabled")));
			this.m_rightGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_rightGroupBox.Font")));
			this.m_rightGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_rightGroupBox.ImeMode")));
			this.m_rightGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_rightGroupBox.Location")));
			this.m_rightGroupBox.Name = "m_rightGroupBox";
			this.m_rightGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_rightGroupBox.RightToLeft")));
			this.m_rightGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_rightGroupBox.Size")));
			this.m_rightGroupBox.TabIndex = ((int)(resources.GetObject("m_rightGroupBox.TabIndex")));
			this.m_rightGroupBox.TabStop = false;
			this.m_rightGroupBox.Text = resources.GetString("m_rightGroupBox.Text");
			this.m_rightGroupBox.Visible = ((bool)(resources.GetObject("m_rightGroupBox.Visible")));
			// 
			// m_orLabel
			// 
			this.m_orLabel.AccessibleDescription = ((string)(resources.GetObject("m_orLabel.AccessibleDescription")));
			this.m_orLabel.AccessibleName = ((string)(resources.GetObject("m_orLabel.AccessibleName")));
			this.m_orLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_orLabel.Anchor")));
			this.m_orLabel.AutoSize = ((bool)(resources.GetObject("m_orLabel.AutoSize")));
			this.m_orLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_orLabel.Dock")));
			this.m_orLabel.Enabled = ((bool)(resources.GetObject("m_orLabel.Enabled")));
			this.m_orLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_orLabel.Font")));
			this.m_orLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_orLabel.Image")));
			this.m_orLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_orLabel.ImageAlign")));
			this.m_orLabel.ImageIndex = ((int)(resources.GetObject("m_orLabel.ImageIndex")));
			this.m_orLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_orLabel.ImeMode")));
			this.m_orLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_orLabel.Location")));
			this.m_orLabel.Name = "m_orLabel";
			this.m_orLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_orLabel.RightToLeft")));
			this.m_orLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_orLabel.Size")));
			this.m_orLabel.TabIndex = ((int)(resources.GetObject("m_orLabel.TabIndex")));
			this.m_orLabel.Text = resources.GetString("m_orLabel.Text");
			this.m_orLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_orLabel.TextAlign")));
			this.m_orLabel.Visible = ((bool)(resources.GetObject("m_orLabel.Visible")));
			// 
			// m_selectLabel
			// 
			this.m_selectLabel.AccessibleDescription = ((string)(resources.GetObject("m_selectLabel.AccessibleDescription")));
			this.m_selectLabel.AccessibleName = ((string)(resources.GetObject("m_selectLabel.AccessibleName")));
			this.m_selectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_selectLabel.Anchor")));
			this.m_selectLabel.AutoSize = ((bool)(resources.GetObject("m_selectLabel.AutoSize")));
			this.m_selectLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_selectLabel.Dock")));
			this.m_selectLabel.Enabled = ((bool)(resources.GetObject("m_selectLabel.Enabled")));
			this.m_selectLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_selectLabel.Font")));
			this.m_selectLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_selectLabel.Image")));
			this.m_selectLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_selectLabel.ImageAlign")));
			this.m_selectLabel.ImageIndex = ((int)(resources.GetObject("m_selectLabel.ImageIndex")));
			this.m_selectLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_selectLabel.ImeMode")));
			this.m_selectLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_selectLabel.Location")));
			this.m_selectLabel.Name = "m_selectLabel";
			this.m_selectLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_selectLabel.RightToLeft")));
			this.m_selectLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_selectLabel.Size")));
			this.m_selectLabel.TabIndex = ((int)(resources.GetObject("m_selectLabel.TabIndex")));
			this.m_selectLabel.Text = resources.GetString("m_selectLabel.Text");
			this.m_selectLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_selectLabel.TextAlign")));
			this.m_selectLabel.Visible = ((bool)(resources.GetObject("m_selectLabel.Visible")));
			// 
			// SelectSessionTypePage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_rightGroupBox,
																		  this.m_selectLabel,
																		  this.m_orLabel,
																		  this.m_leftGroupBox,
																		  this.m_helpLinkLabel,
																		  this.m_driversTextBox,
																		  this.m_directIoRadioButton,
																		  this.m_driverRadioButton,
																		  this.m_linkLabel,
																		  this.m_iviCAppearAsVppTextBox,
																		  this.m_comboBox});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HeaderText = resources.GetString("$this.HeaderText");
			this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
			this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SelectSessionTypePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.SubHeaderText = resources.GetString("$this.SubHeaderText");
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Wizard Page NewDriverSessionWizard Methods and Events

		protected override void OnEnteringPageBackward(Agilent.TMFramework.InternalUtils.WinForms.WizardPage fromPage)
		{
			EnteringPageSetup();
		}

		protected override void OnEnteringPageForward(Agilent.TMFramework.InternalUtils.WinForms.WizardPage fromPage)
		{
			EnteringPageSetup();
		}

		protected override void OnLeavingPageForward(ref Agilent.TMFramework.InternalUtils.WinForms.WizardPage toPage, ref bool cancelLeave)
		{
			// Cleared first so a direct I/O choice leaves no old prefix behind. EnteringPageSetup
			// only restores a selection when Prefix is non-empty.
			NewDriverSessionWizard theWizard = ((NewDriverSessionWizard)ParentWizard);
			theWizard.Prefix = string.Empty;

			if (m_directIoRadioButton.Checked)
			{
				theWizard.SessionDriverTypeBeingCreated = SessionDriverType.DirectIO;
				toPage = theWizard.DirectIoConfigSessionPage;

			}
			else
			{
				// Example: item "P - T" has separatorIndex 1, so Prefix becomes "P" and typeString
				// starts at 1 + 3 = 4, giving "T".
				String typedString = m_comboBox.SelectedItem.ToString();
				int separatorIndex = typedString.LastIndexOf(m_separatorString);

				theWizard.Prefix = typedString.Substring(0, separatorIndex);
				String typeString = typedString.Substring(separatorIndex + m_separatorString.Length);
				
				// The type text is mapped back to the enum; any result other than IviC, IviCom or
				// Vxipnp reaches the default case and throws.
				SessionDriverType sessionType = ConfigStoreUtils.SessionDriverTypeOf(typeString);

				switch (sessionType)
				{
					case SessionDriverType.IviC :
						bool haveIviWrapper = HaveIviCWrapperFor(theWizard.Prefix);
						// With no DTE the wrapper setup page is skipped and configuration goes
						// straight ahead; the Vxipnp case follows the same rule.
						if (haveIviWrapper || (theWizard.DTE == null))
						{
							toPage = theWizard.IviCConfigSessionPage;
						}
						else
						{
							toPage = theWizard.IviCWrapSetupPage;
						}
                        break;

					case SessionDriverType.IviCom :
						toPage = theWizard.IviComConfigSessionPage;
						break;

					case SessionDriverType.Vxipnp :
						bool haveVppWrapper = HaveVppWrapperFor(theWizard.Prefix);
						if (haveVppWrapper || (theWizard.DTE == null))
						{
							toPage = theWizard.VxipnpConfigSessionPage;
						}
						else
						{
							toPage = theWizard.VxipnpWrapSetupPage;
						}
						break;

                    default :
						throw new InvalidOperationException("Unsupported session type " + typeString);

				}//switch

				// Set only after the switch picks a page, so an unsupported type throws before
				// this value changes, although Prefix is already updated.
				theWizard.SessionDriverTypeBeingCreated = sessionType;

			}//if

		}//OnLeavingPageForward()

		private void EnteringPageSetup()
		{
			NewDriverSessionWizard theWizard = ((NewDriverSessionWizard)ParentWizard);

			string instrType = theWizard.HardwareAssetModelNumber;
			// A null model number is treated as empty, so every later check against string.Empty
			// selects the generic header and texts.
			if (instrType == null)
				instrType = string.Empty;

			string thisHeaderText = null;
			if (instrType != string.Empty)
				thisHeaderText = string.Format(ResMgr.GetString("SelectInstrumentType_Header_For"), 
					instrType);
			else
				thisHeaderText = ResMgr.GetString("SelectInstrumentType_Header");
			HeaderText = thisHeaderText;

			// Update the instrument driver information
			VxipnpDriverFinder vxipnpDriverFinder = theWizard.VxipnpDriverFinder;
			IviCDriverFinder iviCDriverFinder = theWizard.IviCDriverFinder;
            IviComDriverFinder iviComDriverFinder = theWizard.IviComDriverFinder;

			// The page can be entered many times, so the list is rebuilt from scratch each time to
			// avoid duplicate items.
			m_comboBox.Items.Clear();
			
			bool driverWrappingAllowed = theWizard.DriverWrappingAllowed;

			vxipnpDriverFinder.GetVxipnpDriverDirectories();
			string[] prefixes = vxipnpDriverFinder.VxipnpDriverNames;
			string vxipnpTypeString = ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.Vxipnp);
			foreach (string prefix in prefixes)
				m_comboBox.Items.Add(prefix + m_separatorString + vxipnpTypeString);

			prefixes = iviCDriverFinder.DriverPrefixes;
			string iviCTypeString = ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviC);
			foreach (string prefix in prefixes)
				m_comboBox.Items.Add(prefix + m_separatorString + iviCTypeString);

			prefixes = iviComDriverFinder.DriverPrefixes;
			string iviComTypeString = ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviCom);
			foreach (string prefix in prefixes)
				m_comboBox.Items.Add(prefix + m_separatorString + iviComTypeString);


			// Fill out the driversTextBox
			string driversText = null;
			if (instrType != string.Empty)
				driversText = string.Format(ResMgr.GetString("SelectInstrumentType_InstalledDriversFor"), 
					instrType);
			else if (theWizard.DirectIOAllowed)
				driversText = ResMgr.GetString("SelectInstrumentType_InstalledDrivers_NoModelInfo");
            else
                driversText = ResMgr.GetString("SelectInstrumentType_InstalledDrivers_NoModelInfo_NoDirectIO");

			// Fill out the combo box
			bool gotSelectedItem = false;
			// Restores the choice from an earlier visit. If that item is no longer in the rebuilt
			// list, nothing is selected here and the model-number matching below may choose
			// instead.
			string previousPrefix = theWizard.Prefix;
			if (previousPrefix != string.Empty)
			{
				SessionDriverType type = theWizard.SessionDriverTypeBeingCreated;
                
                // No add-on items are ever added to the list, so such a type cannot be restored.
                if (SessionDriverType.CoreAddOnDriver == type )
                {
                    // Add-on drivers are not offered as an option on this screen.
                }
                else
                {
                    // A known type, update text box and combobox
                    string previousTypeString = ConfigStoreUtils.SessionDriverTypeString(type);
                    string item = previousPrefix + m_separatorString + previousTypeString;
                    if (m_comboBox.Items.Contains(item))
                    {
                        m_comboBox.SelectedItem = item;
                        gotSelectedItem = true;
                    }
                }

			}//if

			bool haveFoundDriver = false;

			// The three families are checked in a fixed order: IVI-COM, then Vxipnp, then IVI-C.
			// Every match found in the list is appended to driversText, but only the first one is
			// selected, and only if no earlier choice was restored. For example, if IVI-COM and
			// IVI-C both match, the text lists both and the IVI-COM item is selected.
			if (instrType != string.Empty)
			{
				// First, check for an IVI-COM driver
				string prefix = iviComDriverFinder.IviComDriverPrefixForInstrument(instrType); 
				if (prefix != string.Empty)
				{
					string item = prefix + m_separatorString + iviComTypeString;
					bool haveItem = m_comboBox.Items.Contains(item);
					if (haveItem)
					{
						if (haveFoundDriver)
							driversText = driversText + ", ";
						driversText = driversText + prefix + " " + iviComTypeString;
						haveFoundDriver = true;
						if (!gotSelectedItem)
						{
							m_comboBox.SelectedItem = item;
							gotSelectedItem = true;
						}
					}
				}

				// Second, check for a Vxipnp driver
				prefix = vxipnpDriverFinder.VxipnpDriverForInstrument(instrType);
				if (prefix != string.Empty)
				{
					string item = prefix + m_separatorString + vxipnpTypeString;
					bool haveItem = m_comboBox.Items.Contains(item);
					if (haveItem)
					{
						if (haveFoundDriver)
							driversText = driversText + ", ";
						driversText = driversText + prefix + " " + vxipnpTypeString;
						haveFoundDriver = true;
						if (!gotSelectedItem)
						{
							m_comboBox.SelectedItem = item;
							gotSelectedItem = true;
						}
					}	//if
				}	//if

				// Finally, look for an IVI-C driver
				prefix = iviCDriverFinder.IviCDriverPrefixForInstrument(instrType);
				if (prefix != string.Empty)
				{
					string item = prefix + m_separatorString + iviCTypeString;
					bool haveItem = m_comboBox.Items.Contains(item);
					if (haveItem)
					{
						if (haveFoundDriver)
							driversText = driversText + ", ";
						driversText = driversText + prefix + " " + iviCTypeString;
						haveFoundDriver = true;
						if (!gotSelectedItem)
						{
							m_comboBox.SelectedItem = item;
							gotSelectedItem = true;
						}
					}	//if
				}	//if

				// Fill out the driversText
				if (!haveFoundDriver)
				{
					if (theWizard.DirectIOAllowed)
						driversText = driversText + ResMgr.GetString("SelectInstrumentType_InstalledDrivers_None_DioOrDriver");
					else
						driversText = driversText + ResMgr.GetString("SelectInstrumentType_InstalledDrivers_None_Driver");
				}

			}//if

			m_driversTextBox.Text = driversText;

			//Get the instrument driver selections squared away
			m_driverRadioButton.Checked = true;
			// This method disables the direct I/O option and replaces its text, but it does not
			// re-enable it when direct I/O is allowed.
			if (!theWizard.DirectIOAllowed)
			{
				m_directIoRadioButton.Enabled = false;
				m_directIoRadioButton.Text = ResMgr.GetString("SelectInstrumentType_DirectIO_NotAvailable");
				m_orLabel.Enabled = false;
			}

			// When no driver matched, the placeholder is added and selected, and Next stays off
			// until a real item is chosen. Because the list is sorted, the placeholder lands at
			// its alphabetical position.
			if (haveFoundDriver)
				m_selectLabel.Text = ResMgr.GetString("SelectInstrumentType_SelectLabel_Verify");
			else
			{
				m_selectLabel.Text = ResMgr.GetString("SelectInstrumentType_SelectLabel_All");
				m_comboBox.Items.Add(m_selectADriverString);
				m_comboBox.SelectedItem = m_selectADriverString;
				NextButtonEnabled = false;
			}
		}//EnteringPageSetup()


		#endregion

		#region Events

		private void m_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetNextButtonStatus();
		}

		private void m_linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marks the clicked link as visited, then passes its LinkData to Process.Start, which
			// opens it through the shell.
			m_linkLabel.Links[m_linkLabel.Links.IndexOf(e.Link)].Visited = true;
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

		private void m_helpLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Shown modally with this page as owner, then disposed once it closes.
			HelpOnDriverTypesDialog helpDialog = new HelpOnDriverTypesDialog();
			helpDialog.ShowDialog(this);
			helpDialog.Dispose();
		}

		private void m_driverRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			SetNextButtonStatus();
		}

		private void m_directIoRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			SetNextButtonStatus();
		}

		private void SetNextButtonStatus()
		{
			// With no selected item, the Next button is left as it was.
			if (m_comboBox.SelectedItem != null) 
			{
				string selText = m_comboBox.SelectedItem.ToString();
				// With direct I/O checked, Next is enabled whatever item the combo box shows.
				if (m_driverRadioButton.Checked && ((selText == string.Empty) || (selText == m_selectADriverString)))
				{
					NextButtonEnabled = false;
				}
				else
				{
					NextButtonEnabled = true;
				}
			}//if
		}
		#endregion

		#region Utility Functions

		private bool HaveVppWrapperFor(string prefix)
		{
			// An empty path means no wrapper exists; OnLeavingPageForward then routes to the
			// wrapper setup page when DTE is available.
			string wrapperPath = VxipnpWrapperUtils.PathToExistingWrapper(prefix);
			if (wrapperPath != string.Empty)
				return true;

			return false;
		}

		private bool HaveIviCWrapperFor(string prefix)
		{
			// Same rule as HaveVppWrapperFor, applied to IVI-C wrappers.
			string wrapperPath = IviCWrapperUtils.PathToExistingWrapper(prefix);
			if (wrapperPath != string.Empty)
				return true;

			return false;
		}

		#endregion
	}
}
