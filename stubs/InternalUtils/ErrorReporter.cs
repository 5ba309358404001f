// Plain stand-in for the error report mailer of the T&M framework's internal utilities: the
// form shows the header label and the report body; nothing is sent anywhere.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFramework.InternalUtils
{
	/// <summary>
	/// The report: the address it would go to, the name of what reports it, and the text.
	/// </summary>
	public class ErrorReporter
	{
		public ErrorReporter(string address, string name, string body)
		{
			m_address = address;
			m_name = name;
			m_body = body;
		}

		private string m_address;
		private string m_name;
		private string m_body;

		internal string Address { get { return m_address; } }
		internal string Name { get { return m_name; } }
		internal string Body { get { return m_body; } }
	}

	/// <summary>
	/// Shows a report: the header label, the body read-only and a Close button.
	/// </summary>
	public class ErrorReporterForm : Form
	{
		public ErrorReporterForm(ErrorReporter reporter)
		{
			m_headerLabel = new Label();
			m_headerLabel.Name = "m_headerLabel";
			m_headerLabel.Location = new Point(12, 12);
			m_headerLabel.Size = new Size(496, 40);
			m_addressLabel = new Label();
			m_addressLabel.Name = "m_addressLabel";
			m_addressLabel.Location = new Point(12, 56);
			m_addressLabel.Size = new Size(496, 20);
			m_addressLabel.Text = "Report from " + reporter.Name + " for " + reporter.Address + " (not sent)";
			m_bodyTextBox = new TextBox();
			m_bodyTextBox.Name = "m_bodyTextBox";
			m_bodyTextBox.Location = new Point(12, 80);
			m_bodyTextBox.Size = new Size(496, 260);
			m_bodyTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_bodyTextBox.Multiline = true;
			m_bodyTextBox.ReadOnly = true;
			m_bodyTextBox.ScrollBars = ScrollBars.Both;
			m_bodyTextBox.WordWrap = false;
			// The body is built with "\n" line ends; the text box wants "\r\n". Mono's text box takes
			// about 10 ms a line to show, so a long body (it holds the driver header) is cut.
			string[] lines = reporter.Body.Replace("\r\n", "\n").Split('\n');
			if (lines.Length > MaxLines)
			{
				string more = "(" + (lines.Length - MaxLines) + " more lines of the report are not shown)";
				Array.Resize(ref lines, MaxLines + 1);
				lines[MaxLines] = more;
			}
			m_bodyTextBox.Lines = lines;
			m_closeButton = new Button();
			m_closeButton.Name = "m_closeButton";
			m_closeButton.Text = "Close";
			m_closeButton.Location = new Point(433, 350);
			m_closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_closeButton.DialogResult = DialogResult.OK;
			m_closeButton.TabIndex = 0;	// focus on Close, not on the body, when shown
			m_bodyTextBox.TabIndex = 1;
			Text = "Error Report";
			ClientSize = new Size(520, 385);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			AcceptButton = m_closeButton;
			CancelButton = m_closeButton;
			Controls.AddRange(new Control[] { m_headerLabel, m_addressLabel, m_bodyTextBox, m_closeButton });
		}

		private const int MaxLines = 200;
		private Label m_headerLabel;
		private Label m_addressLabel;
		private TextBox m_bodyTextBox;
		private Button m_closeButton;

		public Label HeaderLabel { get { return m_headerLabel; } }
	}
}
