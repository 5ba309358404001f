// Plain stand-in for the error report mailer of the T&M framework's internal utilities: the
// form shows the header label and the report body; nothing is sent anywhere.
using System;
using System.Windows.Forms;

namespace Agilent.TMFramework.InternalUtils
{
	public class ErrorReporter
	{
		public ErrorReporter(string address, string name, string body) { throw new NotImplementedException(); }
	}

	public class ErrorReporterForm : Form
	{
		public ErrorReporterForm(ErrorReporter reporter) { throw new NotImplementedException(); }
		public Label HeaderLabel { get { throw new NotImplementedException(); } }
	}
}
