/*
 * Builds a wizard page that lets the user pick an instrument driver prefix from a sorted drop-down
 * list and records the prefix and its session driver type. Each time the page is entered,
 * EnteringPageSetup fills the list from three driver finders as "prefix - type" strings. It then
 * selects the previously stored prefix if it is still listed, or else the first entry matching the
 * hardware model number. Leaving the page forward splits the chosen string back into Prefix and
 * SessionDriverType and moves to NextPage. A subclass supplies the finders, the stored values and
 * the options by overriding the virtual properties, most of which throw unless overridden.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Agilent.TMFramework;
using Agilent.TMFramework.InstrumentIO;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMToolkit.Utils;

#endregion //Using Directives

namespace Agilent.TMToolkit.VSWizards
{
	#region SelectPrefixTemplatePage

	/// <summary>
	/// Base page whose virtual properties a concrete wizard page overrides. Most throw
	/// NotImplementedException, so entering or leaving this page without overrides fails.
	/// </summary>
	[ComVisible(false)]
	public class SelectPrefixTemplatePage : Agilent.TMFramework.InternalUtils.WinForms.InteriorPage
	{
		#region Constructor

		/// <summary>
		/// Sorting keeps the list alphabetical whatever order the finders return. The link
		/// collection is replaced by one link spanning the whole label text, and
		/// m_linkLabel_LinkClicked starts that link's LinkData.
		/// </summary>
		public SelectPrefixTemplatePage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_comboBox.Sorted = true;
			m_linkLabel.Links.Clear();
			m_linkLabel.Links.Add(0, m_linkLabel.Text.Length, "www.vendor.example/find/inst_drivers");
		}

		#endregion //Constructor

		#region Dispose

		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

		#endregion //Dispose

		#region Private Data

		private System.ComponentModel.IContainer components;

		#endregion //Private Data

		#region Component Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof(SelectPrefixTemplatePage));
			this.m_longLabel = new System.Windows.Forms.Label();
			this.m_shortLabel = new System.Windows.Forms.Label();
			this.m_comboBox = new System.Windows.Forms.ComboBox();
			this.m_moreInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_linkLabel = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// m_longLabel
			// 
			this.m_longLabel.AccessibleDescription = ((string)(resources.GetObject ("m_longLabel.AccessibleDescription")));
			this.m_longLabel.AccessibleName = ((string)(resources.GetObject ("m_longLabel.AccessibleName")));
			this.m_longLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("m_longLabel.Anchor")));
			this.m_longLabel.AutoSize = ((bool)(resources.GetObject ("m_longLabel.AutoSize")));
			this.m_longLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("m_longLabel.Dock")));
			this.m_longLabel.Enabled = ((bool)(resources.GetObject ("m_longLabel.Enabled")));
			this.m_longLabel.Font = ((System.Drawing.Font)(resources.GetObject ("m_longLabel.Font")));
			this.m_longLabel.Image = ((System.Drawing.Image)(resources.GetObject ("m_longLabel.Image")));
			this.m_longLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_longLabel.ImageAlign")));
			this.m_longLabel.ImageIndex = ((int)(resources.GetObject ("m_longLabel.ImageIndex")));
			this.m_longLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("m_longLabel.ImeMode")));
			this.m_longLabel.Location = ((System.Drawing.Point)(resources.GetObject ("m_longLabel.Location")));
			this.m_longLabel.Name = "m_longLabel";
			this.m_longLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("m_longLabel.RightToLeft")));
			this.m_longLabel.Size = ((System.Drawing.Size)(resources.GetObject ("m_longLabel.Size")));
			this.m_longLabel.TabIndex = ((int)(resources.GetObject ("m_longLabel.TabIndex")));
			this.m_longLabel.Text = resources.GetString ("m_longLabel.Text");
			this.m_longLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_longLabel.TextAlign")));
			this.m_longLabel.Visible = ((bool)(resources.GetObject ("m_longLabel.Visible")));
			// 
			// m_shortLabel
			// 
			this.m_shortLabel.AccessibleDescription = ((string)(resources.GetObject ("m_shortLabel.AccessibleDescription")));
			this.m_shortLabel.AccessibleName = ((string)(resources.GetObject ("m_shortLabel.AccessibleName")));
			this.m_shortLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("m_shortLabel.Anchor")));
			this.m_shortLabel.AutoSize = ((bool)(resources.GetObject ("m_shortLabel.AutoSize")));
			this.m_shortLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("m_shortLabel.Dock")));
			this.m_shortLabel.Enabled = ((bool)(resources.GetObject ("m_shortLabel.Enabled")));
			this.m_shortLabel.Font = ((System.Drawing.Font)(resources.GetObject ("m_shortLabel.Font")));
			this.m_shortLabel.Image = ((System.Drawing.Image)(resources.GetObject ("m_shortLabel.Image")));
			this.m_shortLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_shortLabel.ImageAlign")));
			this.m_shortLabel.ImageIndex = ((int)(resources.GetObject ("m_shortLabel.ImageIndex")));
			this.m_shortLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("m_shortLabel.ImeMode")));
			this.m_shortLabel.Location = ((System.Drawing.Point)(resources.GetObject ("m_shortLabel.Location")));
			this.m_shortLabel.Name = "m_shortLabel";
			this.m_shortLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("m_shortLabel.RightToLeft")));
			this.m_shortLabel.Size = ((System.Drawing.Size)(resources.GetObject ("m_shortLabel.Size")));
			this.m_shortLabel.TabIndex = ((int)(resources.GetObject ("m_shortLabel.TabIndex")));
			this.m_shortLabel.Text = resources.GetString ("m_shortLabel.Text");
			this.m_shortLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_shortLabel.TextAlign")));
			this.m_shortLabel.Visible = ((bool)(resources.GetObject ("m_shortLabel.Visible")));
			// 
			// m_comboBox
			// 
			this.m_comboBox.AccessibleDescription = ((string)(resources.GetObject ("m_comboBox.AccessibleDescription")));
			this.m_comboBox.AccessibleName = ((string)(resources.GetObject ("m_comboBox.AccessibleName")));
			this.m_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("m_comboBox.Anchor")));
			this.m_comboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("m_comboBox.BackgroundImage")));
			this.m_comboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("m_comboBox.Dock")));
			this.m_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBox.Enabled = ((bool)(resources.GetObject ("m_comboBox.Enabled")));
			this.m_comboBox.Font = ((System.Drawing.Font)(resources.GetObject ("m_comboBox.Font")));
			this.m_comboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("m_comboBox.ImeMode")));
			this.m_comboBox.IntegralHeight = ((bool)(resources.GetObject ("m_comboBox.IntegralHeight")));
			this.m_comboBox.ItemHeight = ((int)(resources.GetObject ("m_comboBox.ItemHeight")));
			this.m_comboBox.Location = ((System.Drawing.Point)(resources.GetObject ("m_comboBox.Location")));
			this.m_comboBox.MaxDropDownItems = ((int)(resources.GetObject ("m_comboBox.MaxDropDownItems")));
			this.m_comboBox.MaxLength = ((int)(resources.GetObject ("m_comboBox.MaxLength")));
			this.m_comboBox.Name = "m_comboBox";
			this.m_comboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("m_comboBox.RightToLeft")));
			this.m_comboBox.Size = ((System.Drawing.Size)(resources.GetObject ("m_comboBox.Size")));
			this.m_comboBox.TabIndex = ((int)(resources.GetObject ("m_comboBox.TabIndex")));
			this.m_comboBox.Text = resources.GetString ("m_comboBox.Text");
			this.m_comboBox.Visible = ((bool)(resources.GetObject ("m_comboBox.Visible")));
			this.m_comboBox.SelectedIndexChanged += new System.EventHandler (this.m_comboBox_SelectedIndexChanged);
			// 
			// m_moreInfoTextBox
			// 
			this.m_moreInfoTextBox.AccessibleDescription = ((string)(resources.GetObject ("m_moreInfoTextBox.AccessibleDescription")));
			this.m_moreInfoTextBox.AccessibleName = ((string)(resources.GetObject ("m_moreInfoTextBox.AccessibleName")));
			this.m_moreInfoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("m_moreInfoTextBox.Anchor")));
			this.m_moreInfoTextBox.AutoSize = ((bool)(resources.GetObject ("m_moreInfoTextBox.AutoSize")));
			this.m_moreInfoTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("m_moreInfoTextBox.BackgroundImage")));
			this.m_moreInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_moreInfoTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("m_moreInfoTextBox.Dock")));
			this.m_moreInfoTextBox.Enabled = ((bool)(resources.GetObject ("m_moreInfoTextBox.Enabled")));
			this.m_moreInfoTextBox.Font = ((System.Drawing.Font)(resources.GetObject ("m_moreInfoTextBox.Font")));
			this.m_moreInfoTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("m_moreInfoTextBox.ImeMode")));
			this.m_moreInfoTextBox.Location = ((System.Drawing.Point)(resources.GetObject ("m_moreInfoTextBox.Location")));
			this.m_moreInfoTextBox.MaxLength = ((int)(resources.GetObject ("m_moreInfoTextBox.MaxLength")));
			this.m_moreInfoTextBox.Multiline = ((bool)(resources.GetObject ("m_moreInfoTextBox.Multiline")));
			this.m_moreInfoTextBox.Name = "m_moreInfoTextBox";
			this.m_moreInfoTextBox.PasswordChar = ((char)(resources.GetObject ("m_moreInfoTextBox.PasswordChar")));
			this.m_moreInfoTextBox.ReadOnly = true;
			this.m_moreInfoTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("m_moreInfoTextBox.RightToLeft")));
			this.m_moreInfoTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject ("m_moreInfoTextBox.ScrollBars")));
			this.m_moreInfoTextBox.Size = ((System.Drawing.Size)(resources.GetObject ("m_moreInfoTextBox.Size")));
			this.m_moreInfoTextBox.TabIndex = ((int)(resources.GetObject ("m_moreInfoTextBox.TabIndex")));
			this.m_moreInfoTextBox.TabStop = false;
			this.m_moreInfoTextBox.Text = resources.GetString ("m_moreInfoTextBox.Text");
			this.m_moreInfoTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject ("m_moreInfoTextBox.TextAlign")));
			this.m_moreInfoTextBox.Visible = ((bool)(resources.GetObject ("m_moreInfoTextBox.Visible")));
			this.m_moreInfoTextBox.WordWrap = ((bool)(resources.GetObject ("m_moreInfoTextBox.WordWrap")));
			// 
			// m_linkLabel
			// 
			this.m_linkLabel.AccessibleDescription = ((string)(resources.GetObject ("m_linkLabel.AccessibleDescription")));
			this.m_linkLabel.AccessibleName = ((string)(resources.GetObject ("m_linkLabel.AccessibleName")));
			this.m_linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("m_linkLabel.Anchor")));
			this.m_linkLabel.AutoSize = ((bool)(resources.GetObject ("m_linkLabel.AutoSize")));
			this.m_linkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("m_linkLabel.Dock")));
			this.m_linkLabel.Enabled = ((bool)(resources.GetObject ("m_linkLabel.Enabled")));
			this.m_linkLabel.Font = ((System.Drawing.Font)(resources.GetObject ("m_linkLabel.Font")));
			this.m_linkLabel.Image = ((System.Drawing.Image)(resources.GetObject ("m_linkLabel.Image")));
			this.m_linkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_linkLabel.ImageAlign")));
			this.m_linkLabel.ImageIndex = ((int)(resources.GetObject ("m_linkLabel.ImageIndex")));
			this.m_linkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("m_linkLabel.ImeMode")));
			this.m_linkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject ("m_linkLabel.LinkArea")));
			this.m_linkLabel.Location = ((System.Drawing.Point)(resources.GetObject ("m_linkLabel.Location")));
			this.m_linkLabel.Name = "m_linkLabel";
			this.m_linkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("m_linkLabel.RightToLeft")));
			this.m_linkLabel.Size = ((System.Drawing.Size)(resources.GetObject ("m_linkLabel.Size")));
			this.m_linkLabel.TabIndex = ((int)(resources.GetObject ("m_linkLabel.TabIndex")));
			this.m_linkLabel.TabStop = true;
			this.m_linkLabel.Text = resources.GetString ("m_linkLabel.Text");
			this.m_linkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject ("m_linkLabel.TextAlign")));
			this.m_linkLabel.Visible = ((bool)(resources.GetObject ("m_linkLabel.Visible")));
			this.m_linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler (this.m_linkLabel_LinkClicked);
			// 
			// SelectPrefixTemplatePage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject ("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject ("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject ("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("$this.BackgroundImage")));
			this.Controls.AddRange (new System.Windows.Forms.Control[] {
																		   this.m_linkLabel,
																		   this.m_moreInfoTextBox,
																		   this.m_comboBox,
																		   this.m_shortLabel,
																		   this.m_longLabel});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject ("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject ("$this.Font")));
			this.HeaderText = resources.GetString ("$this.HeaderText");
			this.Image = ((System.Drawing.Bitmap)(resources.GetObject ("$this.Image")));
			this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject ("$this.Location")));
			this.Name = "SelectPrefixTemplatePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject ("$this.Size")));
			this.SubHeaderText = resources.GetString ("$this.SubHeaderText");
			this.TabIndex = ((int)(resources.GetObject ("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject ("$this.Visible")));
			this.ResumeLayout(false);

		}

		#endregion //Component Designer Generated Code

		#region Page Properties
		/// <summary>
		/// True only while the current selection came from the model-number match in
		/// EnteringPageSetup. Any selection change clears it.
		/// </summary>
		protected bool UsingModelNumber
		{
			get
			{
				return m_usingModelNumber;
			}
		}

		[Category("Wizard"), Localizable(true), Description("Long description of what's going on.")]
		public string TopText
		{
			get
			{
				return m_longLabel.Text;
			}
			set
			{
				m_longLabel.Text = value;
			}
		}

		[Category("Wizard"), Localizable(true), Description("Bold label for 'Select a Prefix'")]
		public string SelectPrefixLabelText
		{
			get
			{
				return m_shortLabel.Text;
			}
			set
			{
				m_shortLabel.Text = value;
			}
		}
		#endregion //Page Properties

		#region Abstract Properties
		/// <summary>
		/// NextPage through HardwareAssetModelNumber are the values a subclass must supply. Only
		/// RequireDriverWrappersToAlreadyExist has a usable default.
		/// </summary>
		protected virtual WizardPage NextPage
		{
			get
			{
				throw new NotImplementedException("Property NextPage was not Implemented");
			}
		}

		/// <summary>
		/// Read when entering the page to reselect the earlier choice. Written when leaving
		/// forward, with None when the "None" entry was chosen.
		/// </summary>
		protected virtual SessionDriverType SessionDriverType
		{
			set
			{
				throw new NotImplementedException("Set Property SessionDriverType was not Implemented");
			}
			get
			{
				throw new NotImplementedException("Get Property SessionDriverType was not Implemented");
			}
		}

		/// <summary>
		/// Cleared to empty at the start of every forward leave. Only a real selection sets it
		/// again.
		/// </summary>
		protected virtual string Prefix
		{
			set
			{
				throw new NotImplementedException("Set Property Prefix was not Implemented");
			}
			get
			{
				throw new NotImplementedException("Get Property Prefix was not Implemented");
			}
		}

		protected virtual VxipnpDriverFinder VxipnpDriverFinder
		{
			get
			{
				throw new NotImplementedException("Property VxipnpDriverFinder was not Implemented");
			}
		}
 
		protected virtual IviCDriverFinder IviCDriverFinder
		{
			get
			{
				throw new NotImplementedException("Property IviCDriverFinder was not Implemented");
			}
		}

		/// <summary>
		/// This is the only finder the code checks for null. Returning null skips both the IVI-COM
		/// list entries and the IVI-COM model-number match.
		/// </summary>
		protected virtual IviComDriverFinder IviComDriverFinder
		{
			get
			{
				throw new NotImplementedException("Property IviComDriverFinder was not Implemented");
			}
		}

		protected virtual bool AllowMultipleDriversConfigured
		{
			get
			{
				throw new NotImplementedException("Property AllowMultipleDriversConfigured was not Implemented");
			}
		}

		/// <summary>
		/// When true, the localized "None" entry is added and selected before any driver entries.
		/// </summary>
		protected virtual bool AllowDirectIO
		{
			get
			{
				throw new NotImplementedException("Property AllowDirectIO was not Implemented");
			}
		}

		/// <summary>
		/// When true, VXI and IVI-C entries are listed only if a wrapper path is found for them.
		/// IVI-COM entries are never filtered.
		/// </summary>
		protected virtual bool RequireDriverWrappersToAlreadyExist
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// A null or empty model number skips the model-number match entirely.
        /// </summary>
        [CLSCompliant(false)]
		protected virtual string HardwareAssetModelNumber
		{
			get
			{
				throw new NotImplementedException("Property HardwareAssetModelNumber was not Implemented");
			}
		}
		#endregion //Abstract Properties

		#region Private Methods

		/// <summary>
		/// Going back rebuilds the list but keeps the stored Prefix and SessionDriverType, so the
		/// earlier choice is reselected.
		/// </summary>
		protected override void OnEnteringPageBackward(WizardPage fromPage)
		{
			EnteringPageSetup();
		}

		protected override void OnEnteringPageForward(WizardPage fromPage)
		{
			m_usingModelNumber = false;  // This will be reset in EnteringPageSetup, if it is true.
			EnteringPageSetup();
		}

		/// <summary>
		/// Turns the chosen "prefix - type" string back into Prefix and SessionDriverType. An
		/// unsupported type throws InvalidOperationException, and toPage is then not assigned.
		/// </summary>
		protected override void OnLeavingPageForward(ref WizardPage toPage, ref bool cancelLeave)
		{
			// Set the prefix to "" in case "None" or ""
			Prefix = String.Empty;

			string stringToUse = String.Empty;
			if (m_comboBox.SelectedItem != null)
				stringToUse = m_comboBox.SelectedItem.ToString();
			else
				stringToUse = m_comboBox.Text;

			// If it really is a prefix selected, then handle it...
			if (stringToUse != ResMgr.GetString("Value_None"))
			{
				// First parse out the prefix vs. driver type			
				int separatorPos = stringToUse.LastIndexOf(separatorString);
				// LastIndexOf splits at the final separator, so a prefix that itself contains " -
				// " stays whole. For "a - b - T", separatorPos is 5, Prefix is "a - b" and the
				// type string is "T".
				Prefix = stringToUse.Substring(0, separatorPos);
				string driverTypeString = stringToUse.Substring(separatorPos + separatorString.Length);

				// Now, we need to figure out the driver type corresponding to the
				// 'driverTypeString' member.
				SessionDriverType driverTypeToSet = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeOf(driverTypeString);
				// None and Vxipnp_Objects have no list entries of their own. A type string that
				// maps to either of them is rejected here rather than stored.
				switch (driverTypeToSet)
				{
					// Leave if the driver type is from a new type we don't support
					case SessionDriverType.None:
					case SessionDriverType.Vxipnp_Objects:
						throw new InvalidOperationException(String.Concat("Unsupported session type ", driverTypeString));
                    
                        // Right now, we support all of the others.
					default:
						SessionDriverType = driverTypeToSet;
						break;
				}
			}
            // Nothing, so the driver type is 'None'.
			else
			{
				SessionDriverType = SessionDriverType.None;
			}

			// Set the next page.
			toPage = NextPage;
		}

		#region EnteringPageSetup

		/// <summary>
		/// Fills and preselects the list in a fixed order: VXI, then IVI-C, then IVI-COM entries;
		/// then the stored prefix; then the model-number match. Each entry is a prefix, the
		/// separator and the type string from SessionDriverTypeString, so matches are exact string
		/// comparisons.
		/// </summary>
		private void EnteringPageSetup()
		{
			// The finders are read before the list is cleared, so a missing override throws while
			// the old list is still shown.
			VxipnpDriverFinder vxipnpDriverFinder = VxipnpDriverFinder;
			IviCDriverFinder iviCDriverFinder = IviCDriverFinder;
			IviComDriverFinder iviComDriverFinder = IviComDriverFinder;
			// A backward entry matches the model number afresh as well.
			m_usingModelNumber = false;
			// Clearing removes any selection, so nothing carried over from an earlier visit stays
			// selected unless it is matched again below.
			m_comboBox.Items.Clear();

			// Add the 'none'
			if (AllowDirectIO)
			{
				m_comboBox.Items.Add(ResMgr.GetString("Value_None"));
				m_comboBox.SelectedIndex = 0;
			}

			bool requireWrapperExists = RequireDriverWrappersToAlreadyExist;

			// Get the VXI entries, if there were any.
			vxipnpDriverFinder.GetVxipnpDriverDirectories();
			// GetVxipnpDriverDirectories is called first so that VxipnpDriverNames reflects the
			// current driver directories.
			String[] driverNames = vxipnpDriverFinder.VxipnpDriverNames;
			String driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.Vxipnp);
			foreach (string name in driverNames)
			{
				if (requireWrapperExists)
				{	// Make sure the wrapper exists ...
					string path = Agilent.TMFramework.InternalUtils.VxipnpWrapperUtils.PathToExistingWrapper(name);
					if (path != String.Empty)
						m_comboBox.Items.Add(name + separatorString + driverTypeString);
				}
				else m_comboBox.Items.Add(name + separatorString + driverTypeString);
			}

			// Get the IVI Entries
			driverNames = iviCDriverFinder.DriverPrefixes;
			driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviC);
			foreach (string prefix in driverNames)
			{
				if (requireWrapperExists)
				{	// Make sure the wrapper exists ...
					string path = Agilent.TMFramework.InternalUtils.IviCWrapperUtils.PathToExistingWrapper(prefix);
					if (path != String.Empty)
						m_comboBox.Items.Add(prefix + separatorString + driverTypeString);
				}
				else m_comboBox.Items.Add(prefix + separatorString + driverTypeString);
			}

			if (iviComDriverFinder != null)
			{
				// Get the IVI Com Entries
				driverNames = iviComDriverFinder.DriverPrefixes;
				driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviCom);
				foreach (string prefix in driverNames)
				{
					m_comboBox.Items.Add(prefix + separatorString + driverTypeString);
				}
			}
			
			// Try to select the previously configured prefix.
			bool matchFound = false;
			// An empty Prefix means nothing was chosen before, so only the model-number match can
			// preselect an entry.
			if (Prefix != String.Empty)
			{
				string driverType;
				switch (SessionDriverType)
				{
                    // A stored Vxipnp_Objects type cannot be reselected, because no entries of
                    // that type are ever listed.
                    case SessionDriverType.Vxipnp_Objects:
						break;
					default:
						driverType = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType);
						string prefixPlusDriverType = Prefix + separatorString + driverType;
						if (m_comboBox.Items.Contains(prefixPlusDriverType))
						{
							m_comboBox.SelectedItem = prefixPlusDriverType;
							matchFound = true;
						}
						break;
				}
			}

			// Now try to set the prefix string to the first encountered with the model number.
			if (!matchFound)
			{
				// The model number is tried against VXI, then IVI-C, then IVI-COM. The first
				// finder whose returned prefix forms a listed entry wins, and later finders are
				// not consulted.
				string modelNumberOfExistingInstrument = HardwareAssetModelNumber;
				if (modelNumberOfExistingInstrument != null && modelNumberOfExistingInstrument != String.Empty)
				{
					string prefix = vxipnpDriverFinder.VxipnpDriverForInstrument(modelNumberOfExistingInstrument);
					driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.Vxipnp);
					if (prefix != String.Empty)
					{
						string prefixPlusDriverType = String.Concat(prefix, separatorString,
                            driverTypeString);
						// A prefix the finder returns can still be absent from the list, for
						// example when it was filtered out for lacking a wrapper, so it is checked
						// before selecting.
						if (m_comboBox.Items.Contains(prefixPlusDriverType))
						{
							m_comboBox.SelectedItem = prefixPlusDriverType;
							m_usingModelNumber = true;
						}
					}
					if (!m_usingModelNumber)
					{
						prefix = iviCDriverFinder.IviCDriverPrefixForInstrument(modelNumberOfExistingInstrument);
						driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviC);
						if (prefix != String.Empty)
						{
							string prefixPlusDriverType = String.Concat(prefix, separatorString, driverTypeString);
							if (m_comboBox.Items.Contains(prefixPlusDriverType))
							{
								m_comboBox.SelectedItem = prefixPlusDriverType;
								m_usingModelNumber = true;
							}
						}
					}
					if (!m_usingModelNumber)
					{
						if (iviComDriverFinder != null)
						{
							prefix = iviComDriverFinder.IviComDriverPrefixForInstrument(modelNumberOfExistingInstrument);
							if (prefix != String.Empty)
							{
								driverTypeString = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(SessionDriverType.IviCom);
								string prefixPlusDriverType = String.Concat(prefix, separatorString, driverTypeString);
								if (m_comboBox.Items.Contains(prefixPlusDriverType))
								{
									m_comboBox.SelectedItem = prefixPlusDriverType;
									m_usingModelNumber = true;
								}
							}
						}
					}
				}
			}

			// An empty list, or a list with nothing selected, disables Next. Otherwise the button
			// keeps whatever state SelectedIndexChanged left it in.
			if (m_comboBox.Items.Count > 0)
			{
				if (m_comboBox.SelectedItem == null)
					NextButtonEnabled = false;
			}
			else
			{
				NextButtonEnabled = false;
			}
		}
	
		#endregion //EnteringPageSetup

		/// <summary>
		/// Fires for user choices and for SelectedItem assignments in EnteringPageSetup alike. It
		/// only ever enables Next, and only for a real prefix, never for empty text or "None".
		/// </summary>
		private void m_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A selection set by the model-number match sets the flag again right after this.
			m_usingModelNumber = false;
			// Set this to non-disabled unless its something else.
			string stringSelected;
			if (m_comboBox.SelectedItem != null)
				stringSelected = m_comboBox.SelectedItem.ToString();
			else
				stringSelected = m_comboBox.Text;
			if (stringSelected != String.Empty && stringSelected != ResMgr.GetString("Value_None"))
			{
				NextButtonEnabled = true;
			}
		}

		/// <summary>
		/// Marks the clicked link as visited, then starts its LinkData through the shell, which
		/// opens the address set in the constructor.
		/// </summary>
		private void m_linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Set the link to visited.
			m_linkLabel.Links[m_linkLabel.Links.IndexOf(e.Link)].Visited = true;

			// Navigate to a URL.
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}
		#endregion //Private Methods

		#region Private Data

		/// <summary>
		/// Written only by EnteringPageSetup, the forward-entry handler and the selection handler.
		/// It is exposed read-only to subclasses through UsingModelNumber.
		/// </summary>
		private bool m_usingModelNumber = false;
		
		private System.Windows.Forms.Label m_longLabel;
		private System.Windows.Forms.Label m_shortLabel;
		private System.Windows.Forms.ComboBox m_comboBox;
		private System.Windows.Forms.TextBox m_moreInfoTextBox;
		private System.Windows.Forms.LinkLabel m_linkLabel;

		#endregion //Private Data

		#region Constants

		// This constant is used to separate different pieces of info in the combo box.
		const string separatorString = " - ";

		#endregion //Constants
	}

	#endregion //SelectPrefixTemplatePage
}
