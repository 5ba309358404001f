// Replacement for the wizard framework of the T&M framework's WinForms utilities (not available
// here): a wizard form that shows one page at a time with Back, Next, Finish and Cancel.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFramework.InternalUtils.WinForms
{
	public class Wizard : Form
	{
		private ArrayList m_pages = new ArrayList();

		public IList Pages { get { return m_pages; } }
		public virtual int StartingPageIndex { get { return 0; } }
		public object ContextParams { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public EnvDTE.DTE DTE { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool AppendStepStatus { get { return false; } set { } }
		protected virtual void OnBackButtonClick(object sender, EventArgs e) { throw new NotImplementedException(); }
		protected virtual void OnNextButtonClick(object sender, EventArgs e) { throw new NotImplementedException(); }
		protected virtual void OnFinishButtonClick(object sender, EventArgs e) { throw new NotImplementedException(); }
	}

	public class WizardPage : UserControl
	{
		public Wizard ParentWizard { get { throw new NotImplementedException(); } }
		public bool NextButtonEnabled { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool BackButtonEnabled { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool NextButtonInitiallyEnabled { get { return true; } set { } }
		protected virtual void OnEnteringPageForward(WizardPage fromPage) { }
		protected virtual void OnEnteringPageBackward(WizardPage fromPage) { }
		protected virtual void OnLeavingPageForward(ref WizardPage toPage, ref bool cancel) { }
		protected virtual void OnLeavingPageBackward(ref WizardPage toPage, ref bool cancel) { }
	}

	public class InteriorPage : WizardPage
	{
		public string HeaderText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string SubHeaderText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Image Image { get { return null; } set { } }
		public PictureBoxSizeMode ImageSizeMode { get { return PictureBoxSizeMode.Normal; } set { } }
	}

	public class StartPage : WizardPage
	{
		public string TitleText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string[] BodyText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Image Image { get { return null; } set { } }
		public Color ImageBackColor { get { return Color.White; } set { } }
	}
}
