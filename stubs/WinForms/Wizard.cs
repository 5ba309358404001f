// Replacement for the wizard framework of the T&M framework's WinForms utilities (not available
// here): a wizard form that shows one page at a time with Back, Next, Finish and Cancel.
// Rules: the pages of Pages sit docked in the page area, only the current one visible. Next goes
// to the page after the current one in Pages unless its OnLeavingPageForward picks another
// toPage or cancels; a null toPage or the current page itself also stays. Back goes to the page
// the wizard came from (a stack of pages left by Next) unless OnLeavingPageBackward picks
// another. All four buttons are always visible; Finish is enabled only on the last page of
// Pages and Next never there: the page's NextButtonEnabled drives whichever is its way forward.
// Entering a page first sets Next (or Finish) to NextButtonInitiallyEnabled and Back to "there
// is a page to go back to", then runs the page's OnEntering method, which may change them.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFramework.InternalUtils.WinForms
{
	public class Wizard : Form
	{
		private WizardPageCollection m_pages;
		private ArrayList m_backStack = new ArrayList();	// pages left by Next, newest last
		private Panel m_pageArea = new Panel();
		private Button m_backButton, m_nextButton, m_finishButton, m_cancelButton;
		internal WizardPage m_current;

		public Wizard()
		{
			m_pages = new WizardPageCollection(this);
			ClientSize = new Size(600, 460);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Panel bar = Place(this, new Panel(), "m_buttonBar", 0, 410, 600, 50);
			bar.Dock = DockStyle.Bottom;
			Label line = Place(bar, new Label(), "m_etchedLine", 0, 0, 600, 2);
			line.BorderStyle = BorderStyle.Fixed3D;
			line.Dock = DockStyle.Top;
			m_backButton = AddButton(bar, "m_backButton", "< &Back", 265, new EventHandler(OnBackButtonClick));
			m_nextButton = AddButton(bar, "m_nextButton", "&Next >", 340, new EventHandler(OnNextButtonClick));
			m_finishButton = AddButton(bar, "m_finishButton", "&Finish", 427, new EventHandler(OnFinishButtonClick));
			m_cancelButton = AddButton(bar, "m_cancelButton", "Cancel", 514, new EventHandler(OnCancelButtonClick));
			CancelButton = m_cancelButton;
			m_pageArea.Name = "m_pageArea";
			m_pageArea.Dock = DockStyle.Fill;
			Controls.Add(m_pageArea);
			m_pageArea.BringToFront();	// docked last, so it fills what the button bar leaves
		}

		public WizardPageCollection Pages { get { return m_pages; } }
		public virtual int StartingPageIndex { get { return 0; } }
		public object ContextParams { get; set; }
		public EnvDTE.DTE DTE { get; set; }
		// Stored only: this replacement shows no step status.
		public bool AppendStepStatus { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (m_pages.Count > 0)
				ShowPage(m_pages[StartingPageIndex], null, true);
		}

		protected virtual void OnBackButtonClick(object sender, EventArgs e)
		{
			WizardPage from = m_current;
			int n = m_backStack.Count;
			WizardPage to = n > 0 ? (WizardPage)m_backStack[n - 1] : null;
			bool cancel = false;
			if (from != null)
				from.LeavePage(ref to, ref cancel, false);
			if (cancel || to == null || to == from)
				return;
			// Drop the stack down to the page gone back to (one entry when it is not on the stack).
			int i = m_backStack.LastIndexOf(to);
			if (i < 0)
				i = Math.Max(n - 1, 0);
			m_backStack.RemoveRange(i, n - i);
			ShowPage(to, from, false);
		}

		protected virtual void OnNextButtonClick(object sender, EventArgs e)
		{
			WizardPage from = m_current;
			int i = m_pages.IndexOf(from);
			WizardPage to = i >= 0 && i + 1 < m_pages.Count ? m_pages[i + 1] : null;
			bool cancel = false;
			if (from != null)
				from.LeavePage(ref to, ref cancel, true);
			if (cancel || to == null || to == from)
				return;
			m_backStack.Add(from);
			ShowPage(to, from, true);
		}

		// The page's OnLeavingPageForward runs with toPage null; cancel (or toPage = the page
		// itself) keeps the wizard open, else it closes with OK.
		protected virtual void OnFinishButtonClick(object sender, EventArgs e)
		{
			WizardPage from = m_current;
			WizardPage to = null;
			bool cancel = false;
			if (from != null)
				from.LeavePage(ref to, ref cancel, true);
			if (cancel || (to != null && to == from))
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ShowPage(WizardPage to, WizardPage from, bool forward)
		{
			if (from != null)
				from.Visible = false;
			m_current = to;
			to.Visible = true;
			to.BackButtonEnabled = m_backStack.Count > 0;
			to.NextButtonEnabled = to.NextButtonInitiallyEnabled;
			to.EnterPage(from, forward);
		}

		// Next, or Finish on the last page, follows the current page's NextButtonEnabled.
		internal void SetForward(bool enabled)
		{
			bool last = m_pages.IndexOf(m_current) == m_pages.Count - 1;
			m_nextButton.Enabled = enabled && !last;
			m_finishButton.Enabled = enabled && last;
		}

		internal void SetBack(bool enabled)
		{
			m_backButton.Enabled = enabled;
		}

		internal void AddPage(WizardPage page)
		{
			page.m_wizard = this;
			page.Visible = false;
			page.Dock = DockStyle.Fill;
			m_pageArea.Controls.Add(page);
		}

		private static Button AddButton(Control bar, string name, string text, int x, EventHandler click)
		{
			Button b = Place(bar, new Button(), name, x, 14, 75, 23);
			b.Text = text;
			b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			b.Click += click;
			return b;
		}

		internal static T Place<T>(Control parent, T c, string name, int x, int y, int w, int h) where T : Control
		{
			c.Name = name;
			c.SetBounds(x, y, w, h);
			parent.Controls.Add(c);
			return c;
		}
	}

	// Pages of a wizard; a page added gets the wizard as ParentWizard and joins its page area.
	public class WizardPageCollection : CollectionBase
	{
		private Wizard m_wizard;

		internal WizardPageCollection(Wizard wizard)
		{
			m_wizard = wizard;
		}

		public WizardPage this[int index] { get { return (WizardPage)List[index]; } }
		public int Add(WizardPage page) { return List.Add(page); }
		public int IndexOf(WizardPage page) { return List.IndexOf(page); }

		protected override void OnInsertComplete(int index, object value)
		{
			m_wizard.AddPage((WizardPage)value);
		}
	}

	public class WizardPage : UserControl
	{
		internal Wizard m_wizard;
		private bool m_nextEnabled = true;
		private bool m_backEnabled;
		private bool m_nextInitiallyEnabled = true;

		public WizardPage()
		{
			Size = new Size(600, 410);
		}

		public Wizard ParentWizard { get { return m_wizard; } }

		private bool IsCurrent { get { return m_wizard != null && m_wizard.m_current == this; } }

		// Next (Finish on the last page) while this page is shown.
		public bool NextButtonEnabled
		{
			get { return m_nextEnabled; }
			set
			{
				m_nextEnabled = value;
				if (IsCurrent)
					m_wizard.SetForward(value);
			}
		}

		public bool BackButtonEnabled
		{
			get { return m_backEnabled; }
			set
			{
				m_backEnabled = value;
				if (IsCurrent)
					m_wizard.SetBack(value);
			}
		}

		// Next's state on entering the page; set while the page is shown it changes Next at once.
		public bool NextButtonInitiallyEnabled
		{
			get { return m_nextInitiallyEnabled; }
			set
			{
				m_nextInitiallyEnabled = value;
				if (IsCurrent)
					NextButtonEnabled = value;
			}
		}

		protected virtual void OnEnteringPageForward(WizardPage fromPage) { }
		protected virtual void OnEnteringPageBackward(WizardPage fromPage) { }
		protected virtual void OnLeavingPageForward(ref WizardPage toPage, ref bool cancel) { }
		protected virtual void OnLeavingPageBackward(ref WizardPage toPage, ref bool cancel) { }

		internal void EnterPage(WizardPage fromPage, bool forward)
		{
			if (forward)
				OnEnteringPageForward(fromPage);
			else
				OnEnteringPageBackward(fromPage);
		}

		internal void LeavePage(ref WizardPage toPage, ref bool cancel, bool forward)
		{
			if (forward)
				OnLeavingPageForward(ref toPage, ref cancel);
			else
				OnLeavingPageBackward(ref toPage, ref cancel);
		}
	}

	// A page with a white header band (header, sub-header, image at right) docked on top;
	// the derived page's own controls go below it (y >= 76).
	public class InteriorPage : WizardPage
	{
		private Label m_headerLabel = new Label();
		private Label m_subHeaderLabel = new Label();
		private PictureBox m_pictureBox = new PictureBox();

		public InteriorPage()
		{
			Panel band = Wizard.Place(this, new Panel(), "m_headerPanel", 0, 0, 600, 64);
			band.BackColor = Color.White;
			band.Dock = DockStyle.Top;
			Label line = Wizard.Place(band, new Label(), "m_headerLine", 0, 62, 600, 2);
			line.BorderStyle = BorderStyle.Fixed3D;
			line.Dock = DockStyle.Bottom;
			Wizard.Place(band, m_headerLabel, "m_headerLabel", 16, 8, 500, 20);
			Wizard.Place(band, m_subHeaderLabel, "m_subHeaderLabel", 32, 32, 480, 28);
			Wizard.Place(band, m_pictureBox, "m_pictureBox", 540, 8, 48, 48).Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_headerLabel.Font = new Font(Font, FontStyle.Bold);
		}

		public string HeaderText { get { return m_headerLabel.Text; } set { m_headerLabel.Text = value; } }
		public string SubHeaderText { get { return m_subHeaderLabel.Text; } set { m_subHeaderLabel.Text = value; } }
		public Image Image { get { return m_pictureBox.Image; } set { m_pictureBox.Image = value; } }
		public PictureBoxSizeMode ImageSizeMode { get { return m_pictureBox.SizeMode; } set { m_pictureBox.SizeMode = value; } }

		protected override void OnFontChanged(EventArgs e)
		{
			m_headerLabel.Font = new Font(Font, FontStyle.Bold);
			base.OnFontChanged(e);
		}
	}

	// A welcome page: image band at left, large title and body paragraphs at right.
	public class StartPage : WizardPage
	{
		private Panel m_imagePanel;
		private PictureBox m_pictureBox = new PictureBox();
		private Label m_titleLabel = new Label();
		private Label m_bodyLabel = new Label();
		private string[] m_bodyText;

		public StartPage()
		{
			BackColor = Color.White;
			m_imagePanel = Wizard.Place(this, new Panel(), "m_imagePanel", 0, 0, 164, 410);
			m_imagePanel.Dock = DockStyle.Left;
			m_imagePanel.BackColor = Color.White;
			Wizard.Place(m_imagePanel, m_pictureBox, "m_pictureBox", 0, 0, 164, 410).Dock = DockStyle.Fill;
			Wizard.Place(this, m_titleLabel, "m_titleLabel", 180, 16, 400, 48);
			Wizard.Place(this, m_bodyLabel, "m_bodyLabel", 180, 80, 400, 300);
			m_titleLabel.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
		}

		public string TitleText { get { return m_titleLabel.Text; } set { m_titleLabel.Text = value; } }
		public Image Image { get { return m_pictureBox.Image; } set { m_pictureBox.Image = value; } }
		public Color ImageBackColor { get { return m_imagePanel.BackColor; } set { m_imagePanel.BackColor = value; } }

		// Paragraphs separated by a blank line; null entries are skipped.
		public string[] BodyText
		{
			get { return m_bodyText; }
			set
			{
				m_bodyText = value;
				ArrayList parts = new ArrayList();
				if (value != null)
				{
					foreach (string s in value)
					{
						if (s != null)
							parts.Add(s);
					}
				}
				string nl = Environment.NewLine;
				m_bodyLabel.Text = string.Join(nl + nl, (string[])parts.ToArray(typeof(string)));
			}
		}
	}
}
