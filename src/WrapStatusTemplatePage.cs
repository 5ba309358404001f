/*
 * A wizard page that builds a driver wrapper on a background worker and reports the outcome.
 * Entering the page forward resets the display and formats the header texts. It then gets a
 * generator from an overridable factory and starts a WrapDriverThreadWorker that writes every log
 * stream into one StringWriter. Progress and completion events are raised on the worker thread and
 * handed to the GUI thread with BeginInvoke. On completion the log lines are sorted into the info,
 * warning, compile and error tabs. Next is enabled only when the worker has no Error and its exit
 * code is 0; otherwise the error report dialog opens.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Specialized;
using Agilent.TMFramework;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InstrumentDriverInterop.Design;
using Agilent.TMFramework.InternalUtils.WinForms;

#pragma warning disable 0168 // supress unused variable warning

namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Subclasses supply the prefix, driver type, generator factories and next page by overriding
	/// the virtual members below, whose base versions throw NotImplementedException.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class WrapStatusTemplatePage : Agilent.TMFramework.InternalUtils.WinForms.InteriorPage
	{
		#region Constructors
		public WrapStatusTemplatePage()
		{
			InitializeComponent();
			NextButtonInitiallyEnabled = false;	// We cannot leave this control until wrapping completes
		}

		#endregion

		#region Event/Threading-sensitive members
		/// <summary>
		/// Method to respond to WrapProgressEvent and deliver the GUI to the 
		/// correct thread by calling the delegate.
		/// </summary>
		private void WrapProgressEventHandler(object sender, ProgressUpdateEventArgs e)
		{
			// BeginInvoke queues the update and returns at once, so the generator keeps running
			// while the GUI thread redraws the status label and progress bar.
			BeginInvoke(new GuiThreadParseProgressDelegate(GuiThreadProgressUpdate), new object[] { e });
		}

		/// <summary>
		/// The Delegate that is used to communicate progress updates to the GUI. The 
		/// BeginInvoke method is used to run this delegate on the main thread and get 
		/// ahold of the GUI.
		/// </summary>
		private delegate void GuiThreadParseProgressDelegate(ProgressUpdateEventArgs e);

		/// <summary>
		/// Member of the worker thread
		/// </summary>
		WrapDriverThreadWorker m_wrapperWorker;

		#endregion

		#region Private Helper Methods
		/// <summary>
		/// Shows the error report dialog with information about what we were 
		/// doing when the failure occurred as well as pertinent files to assist
		/// in diagnosing the problem.
		/// </summary>
		private void SendErrorReportDialog(string typeStr)
		{
			// Any exception while building or showing the report is swallowed, so a missing or
			// unreadable file only means no report; the caller still goes on to disable Next.
			try
			{
				// The report body is built in order: headers, wrapper assembly version, result
				// label, errors tab text, compile tab text, then the attached files.
				string body = HeaderText + "\n" +
					SubHeaderText;
				body += "\nWrapper Version " + this.GetType().Assembly.GetName().Version;
				body += "\n" + m_resultsLabel.Text;
				body += "\n" + m_parseErrorsTextBox.Text;
				body += "\n" + m_compileTextBox.Text;
				// Attach the include file and fp file, if found
				string prefix = Prefix;
				string driverBaseDir = VxipnpDriverFinder.VxipnpDriverBaseDir;
				// The header is looked for first beside the driver, then in the shared include
				// folder; for prefix "abc" that is base\abc\abc.h, then base\include\abc.h.
				string driverDir = Path.Combine(driverBaseDir, prefix);
				string includeFileName = Path.Combine(driverDir, prefix + ".h");
				if (!System.IO.File.Exists(includeFileName))
				{
					// Check in the include folder
					string includeDir = Path.Combine(driverBaseDir, "include");
					includeFileName = Path.Combine(includeDir, prefix + ".h");
				}			
				// The .fp file is only looked for in the driver's own folder; there is no fallback
				// location.
				string fpFileName = Path.Combine(driverDir, prefix + ".fp");
				// Add the header file and the fp-file to the report where they are found.
				if (System.IO.File.Exists(includeFileName))
				{	
					// Just include the file as text
					FileStream filestream = System.IO.File.OpenRead(includeFileName);
					StreamReader reader = new StreamReader(filestream);
					string fileContents = reader.ReadToEnd();
					// Closing the reader closes the file as well.
					reader.Close();
					body += "\n\nInclude File " + includeFileName + "\n";
					body += fileContents;
				}
				if (System.IO.File.Exists(fpFileName))
				{
					// Add the fp file to the error report. Must convert binary to text though.
					FileStream filestream = System.IO.File.OpenRead(fpFileName);
					// The whole file is read in one call, so its length is cast to int for
					// ReadBytes and WriteBase64.
					long filelength = filestream.Length;	
					BinaryReader reader = new BinaryReader(filestream);
					// Convert to a base64 string by using StringWriter to store it
					byte[] bytes = reader.ReadBytes((int)filelength);
					reader.Close();
					StringWriter sw = new StringWriter();
					XmlTextWriter xtw = new XmlTextWriter(sw);
					// XmlTextWriter is used here only as a base64 encoder into the StringWriter;
					// every 3 input bytes become 4 characters, so a 300-byte file gives 400
					// characters.
					xtw.WriteBase64(bytes, 0, (int)filelength);			
					// The writer keeps the last one or two bytes back until it is closed (Flush
					// does not write them); the StringWriter keeps its text after closing.
					xtw.Close();
					string base64bytes = sw.ToString();
					body += "\n\nFp File " + fpFileName + " in Base64\n";
					body += base64bytes;
				}

				ErrorReporter er = new ErrorReporter("Toolkit:TMToolkit_ErrorReport@vendor.example", this.Name, body);
				ErrorReporterForm erf = new ErrorReporterForm(er);
				// The driver type string fills the {0} placeholder of the localized header format.
				string headString = string.Format(ResMgr.GetString("VppParseError_ReporterHeader"), typeStr);
				erf.HeaderLabel.Text = headString;
				erf.ShowDialog();
			}
			catch
			{
			}
		}

		/// <summary>
		/// This method is always run on the GUI thread by using the BeginInvoke method.
		/// </summary>
		private void GuiThreadProgressUpdate(ProgressUpdateEventArgs e)
		{
			// Update the GUI
			m_statusLabel.Text = e.Message;
			// The value is clamped so an out-of-range percentage cannot make the setter throw; 120
			// shows as 100 and -5 as 0.
			m_progressBar.Value = Math.Min(100, Math.Max(0, e.PercentComplete));
		}

		/// <summary>
		/// Helper method to handle change of GUI when the import is complete.
		/// </summary>
		private void ParseLogResults(string results, string typeStr, bool parseNonWarningInfo)
		{	
			// Log lines are classified by whether they start with these localized prefixes.
			string Warning = ResMgr.GetString("LOG_WARNING");
			string Information = ResMgr.GetString("LOG_INFORMATION");
			// Display the logs
			string[] logs = results.Split(new char[] {'\n'});
			StringCollection warningStrings = new StringCollection();
			StringCollection infoStrings = new StringCollection();
			StringCollection nonWarningInfoStrings = new StringCollection();
			// Look for warnings
			foreach (string log in logs) {
				string niceLog = log;
				// Splitting on '\n' leaves the '\r' of CRLF text at the end of each line, so one
				// trailing '\r' is removed before matching.
				if (niceLog.EndsWith("\r")) niceLog = niceLog.Substring(0, niceLog.Length-1);
				// A line matching the warning prefix goes only to warnings. Other non-empty lines
				// are kept only when parseNonWarningInfo is true; empty lines are always dropped.
				if (niceLog.StartsWith(Warning)) {
					warningStrings.Add(niceLog);
				} else if (niceLog.StartsWith(Information)) {
					infoStrings.Add(niceLog);
				} else if (parseNonWarningInfo && niceLog != "") {
					nonWarningInfoStrings.Add(niceLog); 
				}
			}
			// Update the result label
			if (warningStrings.Count > 0) {
				m_resultsLabel.Text = string.Format(ResMgr.GetString("WRAP_COMPLETED_RESULT_WARN_X"), typeStr, Prefix);
			} else {
				m_resultsLabel.Text = string.Format(ResMgr.GetString("WRAP_COMPLETED_RESULT_INFO_X"), typeStr, Prefix);
			}
			// Display the results
			m_tabControl.Visible = true;
			// Information
			if (infoStrings.Count > 0) {
				// The tabs are selected in increasing priority, and later assignments win. With
				// both warnings and other lines, the compile tab ends up selected.
				m_tabControl.SelectedTab = m_parseInfoTabPage;
				string[] infoArray = new string[infoStrings.Count];
				infoStrings.CopyTo(infoArray, 0);
				m_parseInfoTextBox.Lines = infoArray;
			}
			// Warning
			if (warningStrings.Count > 0) {
				m_tabControl.SelectedTab = m_parseWarningsTabPage;
				string[] warningArray = new string[warningStrings.Count];
				warningStrings.CopyTo(warningArray, 0);
				m_parseWarningsTextBox.Lines = warningArray;
			}
			// NonWarning Information
			if (parseNonWarningInfo && nonWarningInfoStrings.Count > 0) {
				m_tabControl.SelectedTab = m_compileTabPage;
				string[] nonWarningInfoArray = new string[nonWarningInfoStrings.Count];
				nonWarningInfoStrings.CopyTo(nonWarningInfoArray, 0);
				m_compileTextBox.Lines = nonWarningInfoArray;
			}
		}

		/// <summary>
		/// Called when the Cancel button is clicked.
		/// </summary>
		private void m_cancelParseButton_Click(object sender, System.EventArgs e)
		{
			// Cancel from other thread.
			if (m_wrapperWorker == null) return;
			// Cancel waits for the generator to stop, so it runs on a pool thread and the wizard
			// keeps answering; the end of the wrap reaches the page as usual.
			WrapDriverThreadWorker worker = m_wrapperWorker;
			// The worker is copied into a local so the pool thread keeps it even after completion
			// nulls the field.
			ThreadPool.QueueUserWorkItem(delegate(object state)
			{
				try
				{
					// Exceptions from Cancel are swallowed on the pool thread, so they cannot
					// reach the user or stop the wizard.
					worker.Cancel();
				}
				catch (System.Exception)
				{
					// Do not report the error to the user.
				}
			});
		}
		#endregion

		#region Required by WinForms Designer
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Button m_cancelParseButton;
		private System.Windows.Forms.Label m_statusLabel;
		private System.Windows.Forms.Label m_resultsLabel;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_compileTabPage;
		private System.Windows.Forms.TabPage m_parseErrorsTabPage;
		private System.Windows.Forms.TabPage m_parseWarningsTabPage;
		private System.Windows.Forms.TabPage m_parseInfoTabPage;
		private System.Windows.Forms.TextBox m_parseInfoTextBox;
		private System.Windows.Forms.TextBox m_parseWarningsTextBox;
		private System.Windows.Forms.TextBox m_parseErrorsTextBox;
		private System.Windows.Forms.TextBox m_compileTextBox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer's container is disposed only on an explicit Dispose, not when the
			// finalizer runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WrapStatusTemplatePage));
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_parseInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_cancelParseButton = new System.Windows.Forms.Button();
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.m_resultsLabel = new System.Windows.Forms.Label();
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_parseInfoTabPage = new System.Windows.Forms.TabPage();
			this.m_parseWarningsTabPage = new System.Windows.Forms.TabPage();
			this.m_parseWarningsTextBox = new System.Windows.Forms.TextBox();
			this.m_parseErrorsTabPage = new System.Windows.Forms.TabPage();
			this.m_parseErrorsTextBox = new System.Windows.Forms.TextBox();
			this.m_compileTabPage = new System.Windows.Forms.TabPage();
			this.m_compileTextBox = new System.Windows.Forms.TextBox();
			this.m_tabControl.SuspendLayout();
			this.m_parseInfoTabPage.SuspendLayout();
			this.m_parseWarningsTabPage.SuspendLayout();
			this.m_parseErrorsTabPage.SuspendLayout();
			this.m_compileTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			this.m_progressBar.AccessibleDescription = resources.GetString("m_progressBar.AccessibleDescription");
			this.m_progressBar.AccessibleName = resources.GetString("m_progressBar.AccessibleName");
			this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressBar.Anchor")));
			this.m_progressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_progressBar.BackgroundImage")));
			this.m_progressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressBar.Dock")));
			this.m_progressBar.Enabled = ((bool)(resources.GetObject("m_progressBar.Enabled")));
			this.m_progressBar.Font = ((System.Drawing.Font)(resources.GetObject("m_progressBar.Font")));
			this.m_progressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressBar.ImeMode")));
			this.m_progressBar.Location = ((System.Drawing.Point)(resources.GetObject("m_progressBar.Location")));
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressBar.RightToLeft")));
			this.m_progressBar.Size = ((System.Drawing.Size)(resources.GetObject("m_progressBar.Size")));
			this.m_progressBar.TabIndex = ((int)(resources.GetObject("m_progressBar.TabIndex")));
			this.m_progressBar.Text = resources.GetString("m_progressBar.Text");
			this.m_progressBar.Visible = ((bool)(resources.GetObject("m_progressBar.Visible")));
			// 
			// m_parseInfoTextBox
			// 
			this.m_parseInfoTextBox.AccessibleDescription = resources.GetString("m_parseInfoTextBox.AccessibleDescription");
			this.m_parseInfoTextBox.AccessibleName = resources.GetString("m_parseInfoTextBox.AccessibleName");
			this.m_parseInfoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseInfoTextBox.Anchor")));
			this.m_parseInfoTextBox.AutoSize = ((bool)(resources.GetObject("m_parseInfoTextBox.AutoSize")));
			this.m_parseInfoTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseInfoTextBox.BackgroundImage")));
			this.m_parseInfoTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseInfoTextBox.Dock")));
			this.m_parseInfoTextBox.Enabled = ((bool)(resources.GetObject("m_parseInfoTextBox.Enabled")));
			this.m_parseInfoTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_parseInfoTextBox.Font")));
			this.m_parseInfoTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseInfoTextBox.ImeMode")));
			this.m_parseInfoTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_parseInfoTextBox.Location")));
			this.m_parseInfoTextBox.MaxLength = ((int)(resources.GetObject("m_parseInfoTextBox.MaxLength")));
			this.m_parseInfoTextBox.Multiline = ((bool)(resources.GetObject("m_parseInfoTextBox.Multiline")));
			this.m_parseInfoTextBox.Name = "m_parseInfoTextBox";
			this.m_parseInfoTextBox.PasswordChar = ((char)(resources.GetObject("m_parseInfoTextBox.PasswordChar")));
			this.m_parseInfoTextBox.ReadOnly = true;
			this.m_parseInfoTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseInfoTextBox.RightToLeft")));
			this.m_parseInfoTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_parseInfoTextBox.ScrollBars")));
			this.m_parseInfoTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_parseInfoTextBox.Size")));
			this.m_parseInfoTextBox.TabIndex = ((int)(resources.GetObject("m_parseInfoTextBox.TabIndex")));
			this.m_parseInfoTextBox.TabStop = false;
			this.m_parseInfoTextBox.Text = resources.GetString("m_parseInfoTextBox.Text");
			this.m_parseInfoTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_parseInfoTextBox.TextAlign")));
			this.m_parseInfoTextBox.Visible = ((bool)(resources.GetObject("m_parseInfoTextBox.Visible")));
			this.m_parseInfoTextBox.WordWrap = ((bool)(resources.GetObject("m_parseInfoTextBox.WordWrap")));
			// 
			// m_cancelParseButton
			// 
			this.m_cancelParseButton.AccessibleDescription = resources.GetString("m_cancelParseButton.AccessibleDescription");
			this.m_cancelParseButton.AccessibleName = resources.GetString("m_cancelParseButton.AccessibleName");
			this.m_cancelParseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancelParseButton.Anchor")));
			this.m_cancelParseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancelParseButton.BackgroundImage")));
			this.m_cancelParseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancelParseButton.Dock")));
			this.m_cancelParseButton.Enabled = ((bool)(resources.GetObject("m_cancelParseButton.Enabled")));
			this.m_cancelParseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancelParseButton.FlatStyle")));
			this.m_cancelParseButton.Font = ((System.Drawing.Font)(resources.GetObject("m_cancelParseButton.Font")));
			this.m_cancelParseButton.Image = ((System.Drawing.Image)(resources.GetObject("m_cancelParseButton.Image")));
			this.m_cancelParseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelParseButton.ImageAlign")));
			this.m_cancelParseButton.ImageIndex = ((int)(resources.GetObject("m_cancelParseButton.ImageIndex")));
			this.m_cancelParseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancelParseButton.ImeMode")));
			this.m_cancelParseButton.Location = ((System.Drawing.Point)(resources.GetObject("m_cancelParseButton.Location")));
			this.m_cancelParseButton.Name = "m_cancelParseButton";
			this.m_cancelParseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancelParseButton.RightToLeft")));
			this.m_cancelParseButton.Size = ((System.Drawing.Size)(resources.GetObject("m_cancelParseButton.Size")));
			this.m_cancelParseButton.TabIndex = ((int)(resources.GetObject("m_cancelParseButton.TabIndex")));
			this.m_cancelParseButton.Text = resources.GetString("m_cancelParseButton.Text");
			this.m_cancelParseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelParseButton.TextAlign")));
			this.m_cancelParseButton.Visible = ((bool)(resources.GetObject("m_cancelParseButton.Visible")));
			this.m_cancelParseButton.Click += new System.EventHandler(this.m_cancelParseButton_Click);
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.AccessibleDescription = resources.GetString("m_statusLabel.AccessibleDescription");
			this.m_statusLabel.AccessibleName = resources.GetString("m_statusLabel.AccessibleName");
			this.m_statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusLabel.Anchor")));
			this.m_statusLabel.AutoSize = ((bool)(resources.GetObject("m_statusLabel.AutoSize")));
			this.m_statusLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusLabel.Dock")));
			this.m_statusLabel.Enabled = ((bool)(resources.GetObject("m_statusLabel.Enabled")));
			this.m_statusLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_statusLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_statusLabel.Font")));
			this.m_statusLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_statusLabel.Image")));
			this.m_statusLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_statusLabel.ImageAlign")));
			this.m_statusLabel.ImageIndex = ((int)(resources.GetObject("m_statusLabel.ImageIndex")));
			this.m_statusLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusLabel.ImeMode")));
			this.m_statusLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_statusLabel.Location")));
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusLabel.RightToLeft")));
			this.m_statusLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_statusLabel.Size")));
			this.m_statusLabel.TabIndex = ((int)(resources.GetObject("m_statusLabel.TabIndex")));
			this.m_statusLabel.Text = resources.GetString("m_statusLabel.Text");
			this.m_statusLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_statusLabel.TextAlign")));
			this.m_statusLabel.Visible = ((bool)(resources.GetObject("m_statusLabel.Visible")));
			// 
			// m_resultsLabel
			// 
			this.m_resultsLabel.AccessibleDescription = resources.GetString("m_resultsLabel.AccessibleDescription");
			this.m_resultsLabel.AccessibleName = resources.GetString("m_resultsLabel.AccessibleName");
			this.m_resultsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_resultsLabel.Anchor")));
			this.m_resultsLabel.AutoSize = ((bool)(resources.GetObject("m_resultsLabel.AutoSize")));
			this.m_resultsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_resultsLabel.Dock")));
			this.m_resultsLabel.Enabled = ((bool)(resources.GetObject("m_resultsLabel.Enabled")));
			this.m_resultsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_resultsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_resultsLabel.Font")));
			this.m_resultsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_resultsLabel.Image")));
			this.m_resultsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resultsLabel.ImageAlign")));
			this.m_resultsLabel.ImageIndex = ((int)(resources.GetObject("m_resultsLabel.ImageIndex")));
			this.m_resultsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_resultsLabel.ImeMode")));
			this.m_resultsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_resultsLabel.Location")));
			this.m_resultsLabel.Name = "m_resultsLabel";
			this.m_resultsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_resultsLabel.RightToLeft")));
			this.m_resultsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_resultsLabel.Size")));
			this.m_resultsLabel.TabIndex = ((int)(resources.GetObject("m_resultsLabel.TabIndex")));
			this.m_resultsLabel.Text = resources.GetString("m_resultsLabel.Text");
			this.m_resultsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resultsLabel.TextAlign")));
			this.m_resultsLabel.Visible = ((bool)(resources.GetObject("m_resultsLabel.Visible")));
			// 
			// m_tabControl
			// 
			this.m_tabControl.AccessibleDescription = resources.GetString("m_tabControl.AccessibleDescription");
			this.m_tabControl.AccessibleName = resources.GetString("m_tabControl.AccessibleName");
			this.m_tabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("m_tabControl.Alignment")));
			this.m_tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_tabControl.Anchor")));
			this.m_tabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("m_tabControl.Appearance")));
			this.m_tabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_tabControl.BackgroundImage")));
			this.m_tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.m_parseInfoTabPage,
																					   this.m_parseWarningsTabPage,
																					   this.m_parseErrorsTabPage,
																					   this.m_compileTabPage});
			this.m_tabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_tabControl.Dock")));
			this.m_tabControl.Enabled = ((bool)(resources.GetObject("m_tabControl.Enabled")));
			this.m_tabControl.Font = ((System.Drawing.Font)(resources.GetObject("m_tabControl.Font")));
			this.m_tabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_tabControl.ImeMode")));
			this.m_tabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("m_tabControl.ItemSize")));
			this.m_tabControl.Location = ((System.Drawing.Point)(resources.GetObject("m_tabControl.Location")));
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.Padding = ((System.Drawing.Point)(resources.GetObject("m_tabControl.Padding")));
			this.m_tabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_tabControl.RightToLeft")));
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.ShowToolTips = ((bool)(resources.GetObject("m_tabControl.ShowToolTips")));
			this.m_tabControl.Size = ((System.Drawing.Size)(resources.GetObject("m_tabControl.Size")));
			this.m_tabControl.TabIndex = ((int)(resources.GetObject("m_tabControl.TabIndex")));
			this.m_tabControl.Text = resources.GetString("m_tabControl.Text");
			this.m_tabControl.Visible = ((bool)(resources.GetObject("m_tabControl.Visible")));
			// 
			// m_parseInfoTabPage
			// 
			this.m_parseInfoTabPage.AccessibleDescription = resources.GetString("m_parseInfoTabPage.AccessibleDescription");
			this.m_parseInfoTabPage.AccessibleName = resources.GetString("m_parseInfoTabPage.AccessibleName");
			this.m_parseInfoTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseInfoTabPage.Anchor")));
			this.m_parseInfoTabPage.AutoScroll = ((bool)(resources.GetObject("m_parseInfoTabPage.AutoScroll")));
			this.m_parseInfoTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_parseInfoTabPage.AutoScrollMargin")));
			this.m_parseInfoTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_parseInfoTabPage.AutoScrollMinSize")));
			this.m_parseInfoTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseInfoTabPage.BackgroundImage")));
			this.m_parseInfoTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.m_parseInfoTextBox});
			this.m_parseInfoTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseInfoTabPage.Dock")));
			this.m_parseInfoTabPage.Enabled = ((bool)(resources.GetObject("m_parseInfoTabPage.Enabled")));
			this.m_parseInfoTabPage.Font = ((System.Drawing.Font)(resources.GetObject("m_parseInfoTabPage.Font")));
			this.m_parseInfoTabPage.ImageIndex = ((int)(resources.GetObject("m_parseInfoTabPage.ImageIndex")));
			this.m_parseInfoTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseInfoTabPage.ImeMode")));
			this.m_parseInfoTabPage.Location = ((System.Drawing.Point)(resources.GetObject("m_parseInfoTabPage.Location")));
			this.m_parseInfoTabPage.Name = "m_parseInfoTabPage";
			this.m_parseInfoTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseInfoTabPage.RightToLeft")));
			this.m_parseInfoTabPage.Size = ((System.Drawing.Size)(resources.GetObject("m_parseInfoTabPage.Size")));
			this.m_parseInfoTabPage.TabIndex = ((int)(resources.GetObject("m_parseInfoTabPage.TabIndex")));
			this.m_parseInfoTabPage.Text = resources.GetString("m_parseInfoTabPage.Text");
			this.m_parseInfoTabPage.ToolTipText = resources.GetString("m_parseInfoTabPage.ToolTipText");
			this.m_parseInfoTabPage.Visible = ((bool)(resources.GetObject("m_parseInfoTabPage.Visible")));
			// 
			// m_parseWarningsTabPage
			// 
			this.m_parseWarningsTabPage.AccessibleDescription = resources.GetString("m_parseWarningsTabPage.AccessibleDescription");
			this.m_parseWarningsTabPage.AccessibleName = resources.GetString("m_parseWarningsTabPage.AccessibleName");
			this.m_parseWarningsTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseWarningsTabPage.Anchor")));
			this.m_parseWarningsTabPage.AutoScroll = ((bool)(resources.GetObject("m_parseWarningsTabPage.AutoScroll")));
			this.m_parseWarningsTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_parseWarningsTabPage.AutoScrollMargin")));
			this.m_parseWarningsTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_parseWarningsTabPage.AutoScrollMinSize")));
			this.m_parseWarningsTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseWarningsTabPage.BackgroundImage")));
			this.m_parseWarningsTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.m_parseWarningsTextBox});
			this.m_parseWarningsTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseWarningsTabPage.Dock")));
			this.m_parseWarningsTabPage.Enabled = ((bool)(resources.GetObject("m_parseWarningsTabPage.Enabled")));
			this.m_parseWarningsTabPage.Font = ((System.Drawing.Font)(resources.GetObject("m_parseWarningsTabPage.Font")));
			this.m_parseWarningsTabPage.ImageIndex = ((int)(resources.GetObject("m_parseWarningsTabPage.ImageIndex")));
			this.m_parseWarningsTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseWarningsTabPage.ImeMode")));
			this.m_parseWarningsTabPage.Location = ((System.Drawing.Point)(resources.GetObject("m_parseWarningsTabPage.Location")));
			this.m_parseWarningsTabPage.Name = "m_parseWarningsTabPage";
			this.m_parseWarningsTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseWarningsTabPage.RightToLeft")));
			this.m_parseWarningsTabPage.Size = ((System.Drawing.Size)(resources.GetObject("m_parseWarningsTabPage.Size")));
			this.m_parseWarningsTabPage.TabIndex = ((int)(resources.GetObject("m_parseWarningsTabPage.TabIndex")));
			this.m_parseWarningsTabPage.Text = resources.GetString("m_parseWarningsTabPage.Text");
			this.m_parseWarningsTabPage.ToolTipText = resources.GetString("m_parseWarningsTabPage.ToolTipText");
			this.m_parseWarningsTabPage.Visible = ((bool)(resources.GetObject("m_parseWarningsTabPage.Visible")));
			// 
			// m_parseWarningsTextBox
			// 
			this.m_parseWarningsTextBox.AccessibleDescription = resources.GetString("m_parseWarningsTextBox.AccessibleDescription");
			this.m_parseWarningsTextBox.AccessibleName = resources.GetString("m_parseWarningsTextBox.AccessibleName");
			this.m_parseWarningsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseWarningsTextBox.Anchor")));
			this.m_parseWarningsTextBox.AutoSize = ((bool)(resources.GetObject("m_parseWarningsTextBox.AutoSize")));
			this.m_parseWarningsTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseWarningsTextBox.BackgroundImage")));
			this.m_parseWarningsTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseWarningsTextBox.Dock")));
			this.m_parseWarningsTextBox.Enabled = ((bool)(resources.GetObject("m_parseWarningsTextBox.Enabled")));
			this.m_parseWarningsTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_parseWarningsTextBox.Font")));
			this.m_parseWarningsTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseWarningsTextBox.ImeMode")));
			this.m_parseWarningsTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_parseWarningsTextBox.Location")));
			this.m_parseWarningsTextBox.MaxLength = ((int)(resources.GetObject("m_parseWarningsTextBox.MaxLength")));
			this.m_parseWarningsTextBox.Multiline = ((bool)(resources.GetObject("m_parseWarningsTextBox.Multiline")));
			this.m_parseWarningsTextBox.Name = "m_parseWarningsTextBox";
			this.m_parseWarningsTextBox.PasswordChar = ((char)(resources.GetObject("m_parseWarningsTextBox.PasswordChar")));
			this.m_parseWarningsTextBox.ReadOnly = true;
			this.m_parseWarningsTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseWarningsTextBox.RightToLeft")));
			this.m_parseWarningsTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_parseWarningsTextBox.ScrollBars")));
			this.m_parseWarningsTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_parseWarningsTextBox.Size")));
			this.m_parseWarningsTextBox.TabIndex = ((int)(resources.GetObject("m_parseWarningsTextBox.TabIndex")));
			this.m_parseWarningsTextBox.TabStop = false;
			this.m_parseWarningsTextBox.Text = resources.GetString("m_parseWarningsTextBox.Text");
			this.m_parseWarningsTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_parseWarningsTextBox.TextAlign")));
			this.m_parseWarningsTextBox.Visible = ((bool)(resources.GetObject("m_parseWarningsTextBox.Visible")));
			this.m_parseWarningsTextBox.WordWrap = ((bool)(resources.GetObject("m_parseWarningsTextBox.WordWrap")));
			// 
			// m_parseErrorsTabPage
			// 
			this.m_parseErrorsTabPage.AccessibleDescription = resources.GetString("m_parseErrorsTabPage.AccessibleDescription");
			this.m_parseErrorsTabPage.AccessibleName = resources.GetString("m_parseErrorsTabPage.AccessibleName");
			this.m_parseErrorsTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseErrorsTabPage.Anchor")));
			this.m_parseErrorsTabPage.AutoScroll = ((bool)(resources.GetObject("m_parseErrorsTabPage.AutoScroll")));
			this.m_parseErrorsTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_parseErrorsTabPage.AutoScrollMargin")));
			this.m_parseErrorsTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_parseErrorsTabPage.AutoScrollMinSize")));
			this.m_parseErrorsTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseErrorsTabPage.BackgroundImage")));
			this.m_parseErrorsTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.m_parseErrorsTextBox});
			this.m_parseErrorsTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseErrorsTabPage.Dock")));
			this.m_parseErrorsTabPage.Enabled = ((bool)(resources.GetObject("m_parseErrorsTabPage.Enabled")));
			this.m_parseErrorsTabPage.Font = ((System.Drawing.Font)(resources.GetObject("m_parseErrorsTabPage.Font")));
			this.m_parseErrorsTabPage.ImageIndex = ((int)(resources.GetObject("m_parseErrorsTabPage.ImageIndex")));
			this.m_parseErrorsTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseErrorsTabPage.ImeMode")));
			this.m_parseErrorsTabPage.Location = ((System.Drawing.Point)(resources.GetObject("m_parseErrorsTabPage.Location")));
			this.m_parseErrorsTabPage.Name = "m_parseErrorsTabPage";
			this.m_parseErrorsTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseErrorsTabPage.RightToLeft")));
			this.m_parseErrorsTabPage.Size = ((System.Drawing.Size)(resources.GetObject("m_parseErrorsTabPage.Size")));
			this.m_parseErrorsTabPage.TabIndex = ((int)(resources.GetObject("m_parseErrorsTabPage.TabIndex")));
			this.m_parseErrorsTabPage.Text = resources.GetString("m_parseErrorsTabPage.Text");
			this.m_parseErrorsTabPage.ToolTipText = resources.GetString("m_parseErrorsTabPage.ToolTipText");
			this.m_parseErrorsTabPage.Visible = ((bool)(resources.GetObject("m_parseErrorsTabPage.Visible")));
			// 
			// m_parseErrorsTextBox
			// 
			this.m_parseErrorsTextBox.AccessibleDescription = resources.GetString("m_parseErrorsTextBox.AccessibleDescription");
			this.m_parseErrorsTextBox.AccessibleName = resources.GetString("m_parseErrorsTextBox.AccessibleName");
			this.m_parseErrorsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_parseErrorsTextBox.Anchor")));
			this.m_parseErrorsTextBox.AutoSize = ((bool)(resources.GetObject("m_parseErrorsTextBox.AutoSize")));
			this.m_parseErrorsTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_parseErrorsTextBox.BackgroundImage")));
			this.m_parseErrorsTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_parseErrorsTextBox.Dock")));
			this.m_parseErrorsTextBox.Enabled = ((bool)(resources.GetObject("m_parseErrorsTextBox.Enabled")));
			this.m_parseErrorsTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_parseErrorsTextBox.Font")));
			this.m_parseErrorsTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_parseErrorsTextBox.ImeMode")));
			this.m_parseErrorsTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_parseErrorsTextBox.Location")));
			this.m_parseErrorsTextBox.MaxLength = ((int)(resources.GetObject("m_parseErrorsTextBox.MaxLength")));
			this.m_parseErrorsTextBox.Multiline = ((bool)(resources.GetObject("m_parseErrorsTextBox.Multiline")));
			this.m_parseErrorsTextBox.Name = "m_parseErrorsTextBox";
			this.m_parseErrorsTextBox.PasswordChar = ((char)(resources.GetObject("m_parseErrorsTextBox.PasswordChar")));
			this.m_parseErrorsTextBox.ReadOnly = true;
			this.m_parseErrorsTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_parseErrorsTextBox.RightToLeft")));
			this.m_parseErrorsTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_parseErrorsTextBox.ScrollBars")));
			this.m_parseErrorsTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_parseErrorsTextBox.Size")));
			this.m_parseErrorsTextBox.TabIndex = ((int)(resources.GetObject("m_parseErrorsTextBox.TabIndex")));
			this.m_parseErrorsTextBox.TabStop = false;
			this.m_parseErrorsTextBox.Text = resources.GetString("m_parseErrorsTextBox.Text");
			this.m_parseErrorsTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_parseErrorsTextBox.TextAlign")));
			this.m_parseErrorsTextBox.Visible = ((bool)(resources.GetObject("m_parseErrorsTextBox.Visible")));
			this.m_parseErrorsTextBox.WordWrap = ((bool)(resources.GetObject("m_parseErrorsTextBox.WordWrap")));
			// 
			// m_compileTabPage
			// 
			this.m_compileTabPage.AccessibleDescription = resources.GetString("m_compileTabPage.AccessibleDescription");
			this.m_compileTabPage.AccessibleName = resources.GetString("m_compileTabPage.AccessibleName");
			this.m_compileTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_compileTabPage.Anchor")));
			this.m_compileTabPage.AutoScroll = ((bool)(resources.GetObject("m_compileTabPage.AutoScroll")));
			this.m_compileTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_compileTabPage.AutoScrollMargin")));
			this.m_compileTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_compileTabPage.AutoScrollMinSize")));
			this.m_compileTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_compileTabPage.BackgroundImage")));
			this.m_compileTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.m_compileTextBox});
			this.m_compileTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_compileTabPage.Dock")));
			this.m_compileTabPage.Enabled = ((bool)(resources.GetObject("m_compileTabPage.Enabled")));
			this.m_compileTabPage.Font = ((System.Drawing.Font)(resources.GetObject("m_compileTabPage.Font")));
			this.m_compileTabPage.ImageIndex = ((int)(resources.GetObject("m_compileTabPage.ImageIndex")));
			this.m_compileTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_compileTabPage.ImeMode")));
			this.m_compileTabPage.Location = ((System.Drawing.Point)(resources.GetObject("m_compileTabPage.Location")));
			this.m_compileTabPage.Name = "m_compileTabPage";
			this.m_compileTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_compileTabPage.RightToLeft")));
			this.m_compileTabPage.Size = ((System.Drawing.Size)(resources.GetObject("m_compileTabPage.Size")));
			this.m_compileTabPage.TabIndex = ((int)(resources.GetObject("m_compileTabPage.TabIndex")));
			this.m_compileTabPage.Text = resources.GetString("m_compileTabPage.Text");
			this.m_compileTabPage.ToolTipText = resources.GetString("m_compileTabPage.ToolTipText");
			this.m_compileTabPage.Visible = ((bool)(resources.GetObject("m_compileTabPage.Visible")));
			// 
			// m_compileTextBox
			// 
			this.m_compileTextBox.AccessibleDescription = resources.GetString("m_compileTextBox.AccessibleDescription");
			this.m_compileTextBox.AccessibleName = resources.GetString("m_compileTextBox.AccessibleName");
			this.m_compileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_compileTextBox.Anchor")));
			this.m_compileTextBox.AutoSize = ((bool)(resources.GetObject("m_compileTextBox.AutoSize")));
			this.m_compileTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_compileTextBox.BackgroundImage")));
			this.m_compileTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_compileTextBox.Dock")));
			this.m_compileTextBox.Enabled = ((bool)(resources.GetObject("m_compileTextBox.Enabled")));
			this.m_compileTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_compileTextBox.Font")));
			this.m_compileTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_compileTextBox.ImeMode")));
			this.m_compileTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_compileTextBox.Location")));
			this.m_compileTextBox.MaxLength = ((int)(resources.GetObject("m_compileTextBox.MaxLength")));
			this.m_compileTextBox.Multiline = ((bool)(resources.GetObject("m_compileTextBox.Multiline")));
			this.m_compileTextBox.Name = "m_compileTextBox";
			this.m_compileTextBox.PasswordChar = ((char)(resources.GetObject("m_compileTextBox.PasswordChar")));
			this.m_compileTextBox.ReadOnly = true;
			this.m_compileTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_compileTextBox.RightToLeft")));
			this.m_compileTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_compileTextBox.ScrollBars")));
			this.m_compileTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_compileTextBox.Size")));
			this.m_compileTextBox.TabIndex = ((int)(resources.GetObject("m_compileTextBox.TabIndex")));
			this.m_compileTextBox.TabStop = false;
			this.m_compileTextBox.Text = resources.GetString("m_compileTextBox.Text");
			this.m_compileTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_compileTextBox.TextAlign")));
			this.m_compileTextBox.Visible = ((bool)(resources.GetObject("m_compileTextBox.Visible")));
			this.m_compileTextBox.WordWrap = ((bool)(resources.GetObject("m_compileTextBox.WordWrap")));
			// 
			// WrapStatusTemplatePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_tabControl,
																		  this.m_resultsLabel,
																		  this.m_statusLabel,
																		  this.m_cancelParseButton,
																		  this.m_progressBar});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HeaderText = resources.GetString("$this.HeaderText");
			this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WrapStatusTemplatePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.SubHeaderText = resources.GetString("$this.SubHeaderText");
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.m_tabControl.ResumeLayout(false);
			this.m_parseInfoTabPage.ResumeLayout(false);
			this.m_parseWarningsTabPage.ResumeLayout(false);
			this.m_parseErrorsTabPage.ResumeLayout(false);
			this.m_compileTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Used to Specialize Wrap Generator
		/// <summary>
		/// The prefix fills {0} of the header texts, names the driver files in the error report and
		/// goes into the result summary. It is also passed to the generator factories.
		/// </summary>
		protected virtual string Prefix
		{
			get
			{
				throw new System.NotImplementedException("Property Prefix was not Implemented");
			}
		}

		protected virtual bool GenerateXmlFile
		{
			get
			{
				throw new System.NotImplementedException("Property GenerateXmlFile was not Implemented");
			}
		}
		
		/// <summary>
		/// Called on each forward entry; the returned generator gets this page's progress handler
		/// and is run by a new worker.
		/// </summary>
		protected virtual Agilent.TMFramework.InstrumentDriverInterop.Design.VxipnpWrapperGenerator NewVxipnpWrapperGenerator(string prefix)
		{
			throw new System.NotImplementedException("Method NewWrapperGenerator was not Implemented");
		}

		protected virtual Agilent.TMFramework.InstrumentDriverInterop.Design.IviCWrapperGenerator NewIviCWrapperGenerator(string prefix)
		{
			throw new System.NotImplementedException("Method NewIviCWrapperGenerator was not Implemented");
		}

		/// <summary>
		/// Read only when leaving forward, to pick the destination page.
		/// </summary>
		protected virtual Agilent.TMFramework.InternalUtils.WinForms.WizardPage NextPage
		{
			get
			{
				throw new System.NotImplementedException("Property WizardPage was not Implemented");
			}
		}

		/// <summary>
		/// Read at the start of wrapping and again at completion; Vxipnp selects the Vxipnp
		/// generator, and any other value selects the IVI-C generator.
		/// </summary>
		protected virtual Agilent.TMFramework.InternalUtils.SessionDriverType SessionDriverType
		{
			get
			{
				throw new System.NotImplementedException("Property SessionDriverType was not Implemented");
			}
		}

		#endregion

		#region Moving Forward and Backward

		/// <summary>
		/// Starts wrapping the driver on a worker thread each time the page is entered forward.
		/// </summary>
		protected override void OnEnteringPageForward(WizardPage fromPage)
		{
			// Remembered so that leaving backward returns to whichever page led here.
			m_fromPage = fromPage;
			string prefix = Prefix;
			SessionDriverType sessionDriverType = this.SessionDriverType;
			string typeStr = ConfigStoreUtils.SessionDriverTypeStringWinForms(sessionDriverType);
			// The designer's texts hold {0} for the prefix and {1} for the driver type. They are
			// kept the first time, so entering again formats them afresh.
			if (m_origHeaderText == null)
			{
				m_origHeaderText = HeaderText;
				m_origSubHeaderText = SubHeaderText;
			}
			// For example, an original header "Wrapping {0} ({1})" with prefix "abc" becomes
			// "Wrapping abc (" followed by the type string and ")". Formatting the
			// already-formatted text again would find no placeholders.
			HeaderText = string.Format(m_origHeaderText, prefix, typeStr);
			SubHeaderText = string.Format(m_origSubHeaderText, prefix, typeStr);
			// Next stays off until the wrapper is built; the results of an earlier run go.
			NextButtonEnabled = false;
			// Clearing every output first means a second visit shows no leftovers from the earlier
			// run.
			m_progressBar.Value = 0;
			m_resultsLabel.Text = string.Empty;
			m_parseInfoTextBox.Text = string.Empty;
			m_parseWarningsTextBox.Text = string.Empty;
			m_parseErrorsTextBox.Text = string.Empty;
			m_compileTextBox.Text = string.Empty;
			m_tabControl.Visible = false;
			m_cancelParseButton.Enabled = true;
			// All four log streams of the generator go to this one writer.
			m_wrapLog = new StringWriter();
			if (sessionDriverType == SessionDriverType.Vxipnp)
			{
				VxipnpWrapperGenerator generator = NewVxipnpWrapperGenerator(prefix);
				generator.Progress += new EventHandler<ProgressUpdateEventArgs>(WrapProgressEventHandler);
				// A worker from an earlier visit is not stopped here; replacing the field makes
				// GuiThreadWrapCompleted ignore its completion.
				m_wrapperWorker = new WrapDriverThreadWorker(generator, m_wrapLog);
			}
			else
			{
				IviCWrapperGenerator generator = NewIviCWrapperGenerator(prefix);
				generator.Progress += new EventHandler<ProgressUpdateEventArgs>(WrapProgressEventHandler);
				m_wrapperWorker = new WrapDriverThreadWorker(generator, m_wrapLog);
			}
			// The completion handler is attached before Start, so a run that finishes at once
			// cannot be missed.
			m_wrapperWorker.WorkCompleted += new EventHandler(WrapCompletedEventHandler);
			m_wrapperWorker.Start();
		}

		/// <summary>
		/// Raised on the worker thread when wrapping ends; delivers the end to the GUI thread.
		/// </summary>
		private void WrapCompletedEventHandler(object sender, EventArgs e)
		{
			try
			{
				// The worker arrives as sender and is passed on so the GUI side can compare it
				// with the current m_wrapperWorker.
				BeginInvoke(new GuiThreadWrapCompletedDelegate(GuiThreadWrapCompleted), new object[] { sender });
			}
			catch
			{
				// The page is gone (the wizard was closed), so there is nobody to tell.
			}
		}

		private delegate void GuiThreadWrapCompletedDelegate(WrapDriverThreadWorker worker);

		/// <summary>
		/// Shows the log, and enables Next when the wrapper was built; else offers the error report.
		/// </summary>
		private void GuiThreadWrapCompleted(WrapDriverThreadWorker worker)
		{
			// A worker of an earlier visit to the page reports nothing.
			if (worker != m_wrapperWorker)
				return;
			// Clearing the field makes a later Cancel click return without doing anything.
			m_wrapperWorker = null;
			m_cancelParseButton.Enabled = false;
			string typeStr = ConfigStoreUtils.SessionDriverTypeStringWinForms(SessionDriverType);
			string results = m_wrapLog.ToString();
			// An exception held by the worker is appended as an "Error: " line, so it is
			// classified below like any logged error.
			if (worker.Error != null)
				results += "Error: " + worker.Error.Message + "\n";
			ParseLogResults(results, typeStr, true);
			// The error lines go to the errors tab as well.
			StringCollection errorStrings = new StringCollection();
			// A second pass collects lines starting with the literal, case-sensitive "Error".
			// These lines also land in the compile tab through ParseLogResults, unless they match
			// a warning or information prefix.
			foreach (string log in results.Split(new char[] {'\n'}))
			{
				// TrimEnd removes every trailing '\r', while ParseLogResults removes only one.
				string niceLog = log.TrimEnd('\r');
				if (niceLog.StartsWith("Error"))
					errorStrings.Add(niceLog);
			}
			if (errorStrings.Count > 0)
			{
				string[] errorArray = new string[errorStrings.Count];
				errorStrings.CopyTo(errorArray, 0);
				m_parseErrorsTextBox.Lines = errorArray;
				// This selection comes after ParseLogResults, so the errors tab wins over the tab
				// chosen there.
				m_tabControl.SelectedTab = m_parseErrorsTabPage;
			}
			// Either an Error or a nonzero exit code counts as failure. With exit code 1 and no
			// error lines, the summary label stays unchanged but the report dialog still opens.
			if (worker.Error != null || worker.ExitCode != 0)
			{
				// ParseLogResults wrote the "wrapped" summary; the first error replaces it.
				if (errorStrings.Count > 0)
					m_resultsLabel.Text = errorStrings[0].Replace("&", "&&");
				// The dialog is modal, so the GUI thread waits here until the user closes it.
				SendErrorReportDialog(typeStr);
				NextButtonEnabled = false;
			}
			else
			{
				NextButtonEnabled = true;
			}
		}

		/// <summary>
		/// The log of the running or last wrapping.
		/// </summary>
		private StringWriter m_wrapLog;

		/// <summary>
		/// Coming back from a later page does not rerun the wrap; the earlier result stands.
		/// </summary>
		protected override void OnEnteringPageBackward(WizardPage fromPage)
		{
			// Allow the user to move backwards at any time.
			NextButtonEnabled = true;
		}

		/// <summary>
		/// The page to return to when the user moves backward.
		/// </summary>
		private WizardPage m_fromPage;
		protected override void OnLeavingPageBackward(ref WizardPage toPage, 
									ref bool cancelLeave)
		{
			// This is the page recorded on the last forward entry; it stays null if the page was
			// never entered forward.
			toPage = m_fromPage;
		}

		protected override void OnLeavingPageForward(ref WizardPage toPage, 
									ref bool cancelLeave)
		{
			// Move on to the page that follows this one.
			toPage = NextPage;
		}

		#endregion

		#region Origional Header and Subheader values
		
		/// <summary>
		/// Temporary records of original values
		/// </summary>
		string m_origHeaderText;
		string m_origSubHeaderText;

		#endregion

		#region Private Definition for the Wizard Thread
		/// <summary>
		/// Runs one generator on the worker thread; m_parsingVpp records which constructor was used
		/// and therefore which generator field is set.
		/// </summary>
		private class WrapDriverThreadWorker : ThreadWorker
		{
			#region Constructors
			public WrapDriverThreadWorker(Agilent.TMFramework.InstrumentDriverInterop.Design.VxipnpWrapperGenerator wrapperGenerator,
										 TextWriter parseResults)
			{
				// The IVI-C field stays null in this instance.
				m_vppWrapperGenerator = wrapperGenerator;
				m_parseResults = parseResults;
				m_parsingVpp = true;
			}

			public WrapDriverThreadWorker(Agilent.TMFramework.InstrumentDriverInterop.Design.IviCWrapperGenerator wrapperGenerator,
										 TextWriter parseResults)
			{
				// The Vxipnp field stays null in this instance.
				m_iviCWrapperGenerator = wrapperGenerator;
				m_parseResults = parseResults;
				m_parsingVpp = false;
			}

			#endregion
			#region Members
			private Agilent.TMFramework.InstrumentDriverInterop.Design.VxipnpWrapperGenerator m_vppWrapperGenerator;
			private Agilent.TMFramework.InstrumentDriverInterop.Design.IviCWrapperGenerator m_iviCWrapperGenerator;
			private TextWriter m_parseResults;
			bool m_parsingVpp;
			int m_exitCode;

			#endregion Members

			#region ThreadWorker Member Overrides
			public override void Cancel()
			{
				// ThreadWorker Override

				if (m_cancelled || this.WorkerThread == null)
					return;
				// Setting the flag first makes a repeated Cancel return at the check above.
				m_cancelled = true;
				// Cancel Parse Operation
				if (m_parsingVpp)
				{
					m_vppWrapperGenerator.CancelWrapperGeneration();
				}
				else
				{
					m_iviCWrapperGenerator.CancelWrapperGeneration();
				}
				// Blocks the calling thread for ten seconds so the generator can stop on its own
				// before the thread is aborted. The Cancel button calls this on a pool thread, so
				// the GUI thread is not held.
				Thread.Sleep(10000);
				// After the ten-second wait the thread is aborted only if WorkerThread is still
				// set; the lock serializes this with other code that locks the worker.
				lock(this)
				{
					if (this.WorkerThread != null)
						this.WorkerThread.Abort();
				}
			}

			/// <summary>
			/// Runs on the worker thread. The four leading arguments are null, and all four writers
			/// are the same StringWriter, so every kind of message interleaves in one log.
			/// </summary>
			public override void PerformWork()
			{
				// Perform Parse
				if (m_parsingVpp)
                {
					// The result is kept so the GUI thread can read it through ExitCode once
					// completion has been reported.
					m_exitCode = m_vppWrapperGenerator.GenerateWrapper(null, null, null, null, m_parseResults, m_parseResults, m_parseResults, m_parseResults);
				}
                else
                {
					m_exitCode = m_iviCWrapperGenerator.GenerateWrapper(null, null, null, null, m_parseResults, m_parseResults, m_parseResults, m_parseResults);
				}
			}

			/// <summary>
			/// GuiThreadWrapCompleted treats 0 as success and any other value as failure.
			/// </summary>
			public int ExitCode
			{
				get
				{
					return m_exitCode;
				}
			}

			#endregion ThreadWorker Member Overrides
		}
	}
}


#pragma warning restore
#endregion
