// Replacement for the logical name and session editors of the T&M toolkit utilities (not
// available here): user controls that take a new logical name, its description and a session
// name for a hardware asset, checked against the configuration store.
using System;
using System.Drawing;
using System.Windows.Forms;
using Ivi.ConfigServer.Interop;

namespace Agilent.TMToolkit.Utils
{
	// What both editors share: three text boxes (about 560 x 150) and the store checks.
	public abstract class LogicalNameSessionEditor : UserControl
	{
		private TextBox m_logicalNameTextBox;
		private TextBox m_descriptionTextBox;
		private TextBox m_sessionNameTextBox;
		private Label m_hardwareAssetLabel;
		private IviConfigStore m_store;

		protected LogicalNameSessionEditor()
		{
			SuspendLayout();
			Size = new Size(560, 150);
			m_logicalNameTextBox = AddRow("m_logicalNameLabel", "&Logical name:", "m_logicalNameTextBox", 4, 0);
			m_descriptionTextBox = AddRow("m_descriptionLabel", "&Description:", "m_descriptionTextBox", 36, 2);
			m_sessionNameTextBox = AddRow("m_sessionNameLabel", "&Session name:", "m_sessionNameTextBox", 68, 4);
			m_hardwareAssetLabel = new Label();
			m_hardwareAssetLabel.Name = "m_hardwareAssetLabel";
			m_hardwareAssetLabel.Bounds = new Rectangle(0, 104, 560, 40);
			m_hardwareAssetLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_hardwareAssetLabel.UseMnemonic = false;
			Controls.Add(m_hardwareAssetLabel);
			ResumeLayout(false);
		}

		private TextBox AddRow(string labelName, string labelText, string textBoxName, int y, int tabIndex)
		{
			Label label = new Label();
			label.Name = labelName;
			label.Text = labelText;
			label.Bounds = new Rectangle(0, y + 3, 112, 20);
			label.TabIndex = tabIndex;
			TextBox textBox = new TextBox();
			textBox.Name = textBoxName;
			textBox.Bounds = new Rectangle(120, y, 440, 20);
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textBox.TabIndex = tabIndex + 1;
			Controls.Add(label);
			Controls.Add(textBox);
			return textBox;
		}

		// Fills the boxes: the names made unique in the store ("DirectIO", "DirectIO2", ...;
		// "ag34401", "ag34401_2", ...).
		protected void SetupNames(IviConfigStore store, IviHardwareAsset asset, string logicalName, string sessionName)
		{
			m_store = store;
			m_logicalNameTextBox.Text = UniqueName(logicalName, true);
			m_descriptionTextBox.Text = string.Empty;
			m_sessionNameTextBox.Text = UniqueName(sessionName, false);
			m_hardwareAssetLabel.Text = asset == null ? string.Empty :
				"Hardware asset: " + asset.Name + " (" + asset.IOResourceDescriptor + ")";
		}

		private bool Taken(string name, bool logicalName)
		{
			if (m_store == null)
			{
				return false;
			}
			return logicalName ? m_store.LogicalNames.Contains(name) : m_store.Sessions.Contains(name);
		}

		private string UniqueName(string name, bool logicalName)
		{
			name = name == null ? string.Empty : name.Trim();
			// A name ending in a digit gets "_2", "_3", ... so the count stays readable.
			string separator = name.Length > 0 && char.IsDigit(name[name.Length - 1]) ? "_" : string.Empty;
			string unique = name;
			for (int n = 2; name.Length > 0 && Taken(unique, logicalName); n++)
			{
				unique = name + separator + n;
			}
			return unique;
		}

		// False, after a message, for an empty name or one the store already holds.
		public bool ValidateValues()
		{
			return Check(m_logicalNameTextBox, true, "logical name") && Check(m_sessionNameTextBox, false, "session name");
		}

		private bool Check(TextBox textBox, bool logicalName, string what)
		{
			string name = textBox.Text.Trim();
			string message = null;
			if (name.Length == 0)
			{
				message = "Enter a " + what + ".";
			}
			else if (Taken(name, logicalName))
			{
				message = "The configuration store already holds the " + what + " \"" + name + "\". Enter another one.";
			}
			if (message == null)
			{
				return true;
			}
			MessageBox.Show(this, message, "New Driver Session", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			textBox.Focus();
			textBox.SelectAll();
			return false;
		}

		// The new logical name, linked to the given new session; neither is added to the store.
		protected IviLogicalName AcceptNames(IviSession session)
		{
			session.Name = m_sessionNameTextBox.Text.Trim();
			IviLogicalName logicalName = new IviLogicalName();
			logicalName.Name = m_logicalNameTextBox.Text.Trim();
			logicalName.Description = m_descriptionTextBox.Text.Trim();
			logicalName.Session = session;
			return logicalName;
		}
	}

	// Logical name and session for a Direct I/O or VXIplug&play session (a plain IviSession).
	public class DirectIOLogicalNameSessionEditor : LogicalNameSessionEditor
	{
		// name pre-fills both the logical name and the session name.
		public void Setup(IviConfigStore store, IviHardwareAsset asset, string name)
		{
			SetupNames(store, asset, name, name);
		}

		public void Accept(ref IviLogicalName logicalName, ref IviSession session)
		{
			IviSession s = new IviSession();
			logicalName = AcceptNames(s);
			session = s;
		}
	}

	// Logical name and session for an IVI driver (an IviDriverSession).
	public class IviCLogicalNameSessionEditor : LogicalNameSessionEditor
	{
		public void Setup(IviConfigStore store, IviHardwareAsset asset, string logicalName, string sessionName)
		{
			SetupNames(store, asset, logicalName, sessionName);
		}

		public void Accept(ref IviLogicalName logicalName, ref IIviDriverSession session)
		{
			IviDriverSession s = new IviDriverSession();
			logicalName = AcceptNames(s);
			session = s;
		}
	}
}
