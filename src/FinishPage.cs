/*
 * Drives the last page of a wizard that can create an IVI driver session, add assembly references
 * to a project and insert generated code. FinishTemplatePage holds the logic and reads every input
 * through virtual members, which throw NotImplementedException until a subclass overrides them.
 * FinishPage overrides all of them by reading from its parent NewDriverSessionWizard. Entering the
 * page forward builds a read-only summary and records whether an F1 help file should be copied.
 * Leaving it forward carries out the announced steps in a fixed order: session and logical name
 * into the config store, help file copy, references, drag-drop code insertion, and finally handing
 * the logical name back to the wizard.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Windows.Forms;
using Agilent.TMToolkit.Utils;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMFramework.InstrumentIO;

using Ivi.ConfigServer.Interop;
using EnvDTE;
using VSLangProj;


namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Keeps this page type out of COM type export even though it is public.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class FinishTemplatePage : Agilent.TMFramework.InternalUtils.WinForms.InteriorPage
	{
		private System.Windows.Forms.Label m_summaryLabel;
		/// <summary>
		/// Read-only and not a tab stop; OnEnteringPageForward replaces its Lines on every forward
		/// entry.
		/// </summary>
		private System.Windows.Forms.TextBox m_summaryTextBox;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Page this one was entered from; OnLeavingPageBackward sends the wizard back there, so it
		/// only has a value after a forward entry.
		/// </summary>
		private Agilent.TMFramework.InternalUtils.WinForms.WizardPage m_fromPage;
		/// <summary>
		/// Full path of a help file to copy on Finish, or empty for none. It is set in
		/// OnEnteringPageForward and read in OnLeavingPageForward, so the copy that happens matches
		/// the summary the user saw.
		/// </summary>
		private string m_copyVppF1HelpFileName;

		public FinishTemplatePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not on the finalizer
			// path.
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinishTemplatePage));
			this.m_summaryLabel = new System.Windows.Forms.Label();
			this.m_summaryTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_summaryLabel
			// 
			this.m_summaryLabel.AccessibleDescription = ((string)(resources.GetObject("m_summaryLabel.AccessibleDescription")));
			this.m_summaryLabel.AccessibleName = ((string)(resources.GetObject("m_summaryLabel.AccessibleName")));
			this.m_summaryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_summaryLabel.Anchor")));
			this.m_summaryLabel.AutoSize = ((bool)(resources.GetObject("m_summaryLabel.AutoSize")));
			this.m_summaryLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_summaryLabel.Dock")));
			this.m_summaryLabel.Enabled = ((bool)(resources.GetObject("m_summaryLabel.Enabled")));
			this.m_summaryLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_summaryLabel.Font")));
			this.m_summaryLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_summaryLabel.Image")));
			this.m_summaryLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_summaryLabel.ImageAlign")));
			this.m_summaryLabel.ImageIndex = ((int)(resources.GetObject("m_summaryLabel.ImageIndex")));
			this.m_summaryLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_summaryLabel.ImeMode")));
			this.m_summaryLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_summaryLabel.Location")));
			this.m_summaryLabel.Name = "m_summaryLabel";
			this.m_summaryLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_summaryLabel.RightToLeft")));
			this.m_summaryLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_summaryLabel.Size")));
			this.m_summaryLabel.TabIndex = ((int)(resources.GetObject("m_summaryLabel.TabIndex")));
			this.m_summaryLabel.Text = resources.GetString("m_summaryLabel.Text");
			this.m_summaryLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_summaryLabel.TextAlign")));
			this.m_summaryLabel.Visible = ((bool)(resources.GetObject("m_summaryLabel.Visible")));
			// 
			// m_summaryTextBox
			// 
			this.m_summaryTextBox.AccessibleDescription = ((string)(resources.GetObject("m_summaryTextBox.AccessibleDescription")));
			this.m_summaryTextBox.AccessibleName = ((string)(resources.GetObject("m_summaryTextBox.AccessibleName")));
			this.m_summaryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_summaryTextBox.Anchor")));
			this.m_summaryTextBox.AutoSize = ((bool)(resources.GetObject("m_summaryTextBox.AutoSize")));
			this.m_summaryTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_summaryTextBox.BackgroundImage")));
			this.m_summaryTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_summaryTextBox.Dock")));
			this.m_summaryTextBox.Enabled = ((bool)(resources.GetObject("m_summaryTextBox.Enabled")));
			this.m_summaryTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_summaryTextBox.Font")));
			this.m_summaryTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_summaryTextBox.ImeMode")));
			this.m_summaryTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_summaryTextBox.Location")));
			this.m_summaryTextBox.MaxLength = ((int)(resources.GetObject("m_summaryTextBox.MaxLength")));
			this.m_summaryTextBox.Multiline = ((bool)(resources.GetObject("m_summaryTextBox.Multiline")));
			this.m_summaryTextBox.Name = "m_summaryTextBox";
			this.m_summaryTextBox.PasswordChar = ((char)(resources.GetObject("m_summaryTextBox.PasswordChar")));
			this.m_summaryTextBox.ReadOnly = true;
			this.m_summaryTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_summaryTextBox.RightToLeft")));
			this.m_summaryTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_summaryTextBox.ScrollBars")));
			this.m_summaryTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_summaryTextBox.Size")));
			this.m_summaryTextBox.TabIndex = ((int)(resources.GetObject("m_summaryTextBox.TabIndex")));
			this.m_summaryTextBox.TabStop = false;
			this.m_summaryTextBox.Text = resources.GetString("m_summaryTextBox.Text");
			this.m_summaryTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_summaryTextBox.TextAlign")));
			this.m_summaryTextBox.Visible = ((bool)(resources.GetObject("m_summaryTextBox.Visible")));
			this.m_summaryTextBox.WordWrap = ((bool)(resources.GetObject("m_summaryTextBox.WordWrap")));
			// 
			// FinishTemplatePage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.m_summaryTextBox,
																		   this.m_summaryLabel});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HeaderText = resources.GetString("$this.HeaderText");
			this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
			this.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FinishTemplatePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.SubHeaderText = resources.GetString("$this.SubHeaderText");
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Inputs to the page. Each throws NotImplementedException until a subclass overrides it,
		/// so the base page cannot run on its own; FinishPage overrides every one of these members.
		/// </summary>
		protected virtual bool CreateDriverSession		{get{throw new System.NotImplementedException("Get Property CreateDriverSession was not Implemented");}}        
		protected virtual bool SaveConfigStore			{get{throw new System.NotImplementedException("Get Property SaveConfigStore was not Implemented");}}           
		protected virtual bool UseSessionFactory		{get{throw new System.NotImplementedException("Get Property UseSessionFactory was not Implemented");}}           
		protected virtual SessionDriverType	SessionDriverType	{get{throw new System.NotImplementedException("Get Property SessionDriverType was not Implemented");}}       
		protected virtual string Prefix					{get{throw new System.NotImplementedException("Get Property Prefix was not Implemented");}}                   
		protected virtual string[] ProjectReferences    {get{throw new NotImplementedException("Property ProjectReferences was not Implemented");}}
		protected virtual bool[] ProjectReferencesCopyLocal    {get{throw new NotImplementedException("Property ProjectReferencesCopyLocal was not Implemented");}}
                
		/// <summary>
		/// Fills both ref arguments. Callers pass nulls and then read the logical name's Name and
		/// Description, so an override must set a non-null logical name.
		/// </summary>
		[CLSCompliant(false)]
		protected virtual void GetIviSessionInfo(ref IviLogicalName logicalName,ref IviSession session){throw new System.NotImplementedException("Method GetIviSessionInfo was not Implemented");}

		[CLSCompliant(false)]
		protected virtual IviConfigStore IviConfigStore {get{throw new NotImplementedException("Property IviConfigStore was not Implemented");}}
        
		[CLSCompliant(false)]
		protected virtual EnvDTE.Project Project        {get { throw new NotImplementedException("Property Project was not Implemented"); }}

		/// <summary>
		/// AddReferencesAllowed gates the whole reference step. AddReferences then chooses between
		/// listing or adding the references and showing a single "none" line.
		/// </summary>
		protected virtual bool AddReferencesAllowed     {get{throw new NotImplementedException("Property AddReferencesAllowed was not Implemented");}}
		protected virtual bool AddReferences            {get{throw new NotImplementedException("Property AddReferences was not Implemented");}}

		// Specific To Code Gen and Drag Drop
		[CLSCompliant(false)]
		protected virtual EnvDTE.DTE DTE			    {get {throw new NotImplementedException("Property DTE was not Implemented");}}
		/// <summary>
		/// Selects between the drag-drop wording and insertion and the paste-tool-window wording.
		/// </summary>
		protected virtual bool CalledFromDragDrop	    {get {throw new NotImplementedException("Property CalledFromDragDrop was not Implemented");}}
        
		[CLSCompliant(false)]
		protected virtual EnvDTE.TextPoint DragDropStartPoint {get {throw new NotImplementedException("Property DragDropStartPoint was not Implemented");}}

		[CLSCompliant(false)]
		protected virtual EnvDTE.TextPoint DragDropStopPoint {get {throw new NotImplementedException("Property DragDropStopPoint was not Implemented");}}

		[CLSCompliant(false)]
		protected virtual string DragDropReplacementPattern {get {throw new NotImplementedException("Property DragDropReplacementPattern was not Implemented");}}

		// Specific To Code Gen
		protected virtual bool CodeGenAllowed           {get {	throw new NotImplementedException("Property CodeGenAllowed was not Implemented");}}
		protected virtual bool CopyToClipboard		    {get {	throw new NotImplementedException("Property CopyToClipboard was not Implemented");}}
		protected virtual string CopyToClipboardData	{get {throw new NotImplementedException("Property CopyToClipboardData was not Implemented");}}

		// Helpers
		protected virtual void SetContextParams() {throw new NotImplementedException("Method SetContextParams was not Implemented");}

		/// <summary>
		/// Rebuilds the header and summary from scratch on every forward entry, so values changed
		/// on earlier pages show up each time.
		/// </summary>
		protected override void OnEnteringPageForward(Agilent.TMFramework.InternalUtils.WinForms.WizardPage fromPage) 
		{
			m_fromPage = fromPage;

			// Fill in page according to the state of all of the available wizard pages
            string headerText = null;
            if (CreateDriverSession)
            {
                headerText = ResMgr.GetString("Finish_CreateDriverSession_Header");
            }
            else
            {
                headerText = ResMgr.GetString("Finish_GenerateCode_Header");
            }
            HeaderText = headerText;

            // Each entry becomes one line of the text box; a single-space entry serves as a blank
            // separator between sections.
            StringCollection strColl = new StringCollection();

			if (CreateDriverSession)
			{
                AddCreateSessionInfo(strColl);
                strColl.Add(" ");
			}
            // When references are allowed but AddReferences is false, or no project is open, the
            // summary shows the "none" line instead of a list.
            bool addRefsAllowed = AddReferencesAllowed;
            if (addRefsAllowed)
            {
                bool addReferences = AddReferences;
                if (addReferences)
                {
                    Project project = this.Project;
                    if (project != null)
                    {
                        string str = ResMgr.GetString("Finish_Add_Project_Reference_Header");
                        string header = string.Format(str, project.Name);
                        strColl.Add(header);
                        string indent = "  ";
                        string[] refs = ProjectReferences;
                        // Only file names are shown. For example, a reference "C:\lib\Foo.dll"
                        // appears as "  Foo.dll"; the full value is used later when the reference
                        // is added.
                        foreach (string r in refs)
                        {
                            string filename = System.IO.Path.GetFileName(r);
                            strColl.Add(indent + filename);
                        }
                    }
                    else
                    {
                        string txt = ResMgr.GetString("Finish_Add_Project_Reference_Header_None");
                        strColl.Add(txt);
                    }
                }
                else
                {
                    string txt = ResMgr.GetString("Finish_Add_Project_Reference_Header_None");
                    strColl.Add(txt);
                }
            }

			// The code-gen line describes either insertion at the drop point or launching a paste
			// tool window. A matching "not added" wording is used when CopyToClipboard is false.
			bool codeGenAllowed = CodeGenAllowed;
			if (codeGenAllowed)
			{
				strColl.Add(" ");
				string txt = null;
				if (CopyToClipboard)
				{
					if (this.CalledFromDragDrop)
						txt= ResMgr.GetString("Finish_DragDrop_Add");
					else
						txt= ResMgr.GetString("Finish_LaunchPasteToolWindow");

					strColl.Add(txt);
				}
				else
				{
					if (this.CalledFromDragDrop)
						txt= ResMgr.GetString("Finish_DragDrop_No_Add");
					else  
						txt= ResMgr.GetString("Finish_No_LaunchPasteToolWindow");
					strColl.Add(txt);
				}

			}

            // Reset on each entry so that a help file chosen on an earlier pass is not copied
            // after the user changes the driver type or the session choice.
            m_copyVppF1HelpFileName = string.Empty;
            if (this.CreateDriverSession)
            {
                SessionDriverType sdt = this.SessionDriverType;
                // The help copy is only considered for Vxipnp sessions. It also requires that the
                // prefix's pre-wrapped help file exists and that the F1 help directory exists.
                if (sdt == SessionDriverType.Vxipnp)
                {
                    string prefix = Prefix;
                    string existing = VxipnpWrapperUtils.PathToExistingWrapper(prefix);
                    string user = VxipnpWrapperUtils.UserCreatedWrapperFullFileName(prefix);

                    // if Wrapper doesn't exist, we need/want this stuff
                    if (existing != user)
                    {
                        // Reached only when the wrapper path found for the prefix differs from the
                        // user-created wrapper file name.
                        string f1pre = VxipnpWrapperUtils.F1HelpPreWrappedFullFileName(prefix);
                        if (System.IO.File.Exists(f1pre))
                        {
                            // With no DTE the directory is an empty string, Directory.Exists
                            // returns false, and the copy is not offered.
                            string dir = VisualStudioF1HelpDir(this.DTE);
                            if (System.IO.Directory.Exists(dir))
                            {
                                m_copyVppF1HelpFileName = f1pre;
                                strColl.Add(" ");
                                string file = System.IO.Path.GetFileName(m_copyVppF1HelpFileName);

                                string str = ResMgr.GetString("Finish_F1Help_CopyingFile");
                                string txt = string.Format(str, file, dir);

                                strColl.Add(txt);
                            }
                        }
                    }
                }
            }
            // Finally, do / set the text value
            {
                // StringCollection is copied into an array because TextBox.Lines takes string[];
                // an empty collection leaves the box empty.
                int n = strColl.Count;
                string[] strArray = new string[n];
                strColl.CopyTo(strArray, 0);
                m_summaryTextBox.Lines = strArray;
            }
        }

		/// <summary>
		/// Ignores the wizard's proposed target and always returns to the page recorded on forward
		/// entry; cancelLeave is left untouched.
		/// </summary>
		protected override void OnLeavingPageBackward(ref Agilent.TMFramework.InternalUtils.WinForms.WizardPage toPage, ref bool cancelLeave) 
		{
			toPage = m_fromPage;
		}

		/// <summary>
		/// Carries out what the summary announced, in this order: session and logical name, help
		/// file, references, code insertion, then SetContextParams. A config store failure cancels
		/// the leave and returns before any later step runs.
		/// </summary>
		protected override void OnLeavingPageForward(ref Agilent.TMFramework.InternalUtils.WinForms.WizardPage toPage, ref bool cancelLeave) 
		{
            if (CreateDriverSession)
            {
                SessionDriverType sdt = this.SessionDriverType;
                try
                {
                    IviLogicalName ln = null;
                    IviSession session = null;
                    GetIviSessionInfo(ref ln, ref session);

                    IviConfigStore cs = this.IviConfigStore;
                    try
                    {
                        // The session's driver-type data component is set before the session is
                        // added to the store, so the stored session already carries its type.
                        string type = ConfigStoreUtils.SessionDriverTypeString(sdt);
                        SessionDriverTypeManager.SetSessionTypeDataComponentValue(session, type);

                        cs.Sessions.Add(session);

                        // The logical name is linked to the session only after the session is in
                        // the store, and it is added to the store last.
                        ln.Session = session;
                        cs.LogicalNames.Add(ln);
                    }
                    catch (Exception exc)
                    {
                        // The store refused the session or the logical name: the session comes
                        // out again, the user is told and the wizard stays on this page.
                        cs.Sessions.Remove(session);
                        string msg = string.Format(ResMgr.GetString("Finish_AddSessionFailed"), ln.Name, exc.Message);
                        string title = ResMgr.GetString("Finish_AddSessionFailed_Title");
                        MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cancelLeave = true;
                        return;
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }

                // Uses the path picked on page entry. The file and the directory are checked again
                // because either may have changed since then.
                if (m_copyVppF1HelpFileName != string.Empty)
                {
                    try
                    {
                        if (System.IO.File.Exists(m_copyVppF1HelpFileName))
                        {
                            string dir = VisualStudioF1HelpDir(this.DTE);
                            if (System.IO.Directory.Exists(dir))
                            {
                                string file = System.IO.Path.GetFileName(m_copyVppF1HelpFileName);
                                string copyTo = System.IO.Path.Combine(dir, file);
                                // File.Copy without overwrite throws when the target already
                                // exists. That error and any other copy error is caught below and
                                // dropped, so the page still leaves.
                                System.IO.File.Copy(m_copyVppF1HelpFileName, copyTo);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

			bool addRefsAllowed = AddReferencesAllowed;
			if (addRefsAllowed)
			{
				bool addReferences = AddReferences;
				if (addReferences)
				{
					Project project = this.Project;
					if (project != null)
					{
						VSProject vsproj = project.Object as VSProject;
						if (vsproj != null)
						{
							string[] refs = ProjectReferences;
							bool[] copyLocals = ProjectReferencesCopyLocal;
							// The two arrays are paired by index, so differing lengths throw
							// before any reference is added.
							if (refs.Length != copyLocals.Length)
							    throw new System.InvalidOperationException("Internal Error: bad values for ProjectReferences and copyLocals");

							int len = copyLocals.Length;
							for (int z= 0; z < len; z++)
							{
								string r = refs[z];
								try
								{
									// The check ignores case, so "Foo" becomes "Foo.dll" while
									// "Foo.DLL" is left as is.
									if (r.EndsWith(".dll",true,null) == false)
										r+= ".dll";
									// A failure for one reference shows a warning and the loop
									// goes on with the next one; references already added stay in
									// the project.
									VSLangProj.Reference projRef = vsproj.References.Add(r);
									projRef.CopyLocal = copyLocals[z];
								}
								catch (System.Exception exc)
								{
									string msg = string.Format(ResMgr.GetString("Finish_AddReferenceFailed"), r, exc.Message);
									string title = ResMgr.GetString("Finish_AddReferenceFailed_Title");
									MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}

						}
					}
				}
			}

			// Only the drag-drop case inserts text here; without drag-drop this method writes no
			// code.
			bool codeGenAllowed = CodeGenAllowed;
			if (codeGenAllowed)
			{
                if (this.CalledFromDragDrop)
                {
                    TextPoint ps = DragDropStartPoint;
                    EditPoint ep = ps.CreateEditPoint();
                    string data = CopyToClipboardData;
                    // Collapses doubled carriage returns before inserting at the drop start point;
                    // for example, "a\r\r\nb" becomes "a\r\nb".
                    string replacement = data.Replace("\r\r\n", "\r\n");
                    ep.Insert(replacement);
                    // Reformats the text between the drop start point and the edit point used for
                    // the insert.
                    ep.SmartFormat(ps);
                }
			}

			// Runs last, after the session is in the store, so the wizard receives the logical
			// name of a session that was actually added.
			if (CreateDriverSession)
			{
				// save back the new lname
				this.SetContextParams();
			}

		}

		/// <summary>
		/// Builds &lt;directory of DTE.FullName&gt;\HTML\XMLLinks\1033. For example, a FullName of
		/// C:\VS\devenv.exe gives C:\VS\HTML\XMLLinks\1033; a null DTE yields an empty string.
		/// </summary>
		private string VisualStudioF1HelpDir(EnvDTE.DTE aDTE)
		{
            if (aDTE == null)
                return string.Empty;

			string path = System.IO.Path.GetDirectoryName(aDTE.FullName);
			string rel = System.IO.Path.Combine(System.IO.Path.Combine("HTML", "XMLLinks"), "1033");
			string ret = System.IO.Path.Combine(path, rel);
			return ret;
		}

		/// <summary>
		/// Adds the session section of the summary: a header, then the indented driver type,
		/// logical name and description, then whether the config store is saved automatically.
		/// </summary>
		private void AddCreateSessionInfo(System.Collections.Specialized.StringCollection coll)
		{
			string indent = "  ";
			string header = ResMgr.GetString("Creating_Session_Header");
			coll.Add(header);

			SessionDriverType sdt = this.SessionDriverType;
			string type = Agilent.TMFramework.InternalUtils.ConfigStoreUtils.SessionDriverTypeString(sdt);
			AddResString("Creating_Session_DriverType",coll, indent, type);

			IviLogicalName ln = null;
			IviSession ses = null;
			// GetIviSessionInfo must return a non-null logical name here, since its Name and
			// Description are read directly.
			GetIviSessionInfo(ref ln, ref ses);
			AddResString("Creating_Session_LogicalName",coll, indent, ln.Name);
			AddResString("Creating_Session_LogicalDescription",coll, indent, ln.Description);

			// The only caller has already checked CreateDriverSession, so this branch is always
			// taken there.
			if (CreateDriverSession)
			{
				if (SaveConfigStore)
				{
					coll.Add(" ");
					header = ResMgr.GetString("AutoSaveConfigStore_yes");
					coll.Add(header);
				}
				else
				{
					coll.Add(" ");
					header = ResMgr.GetString("AutoSaveConfigStore_no");
					coll.Add(header);

                    // The extra note about the unsaved store is formatted with the indent and is
                    // only added when code goes to the clipboard.
                    if (this.CopyToClipboard)
                    {
                        header = string.Format(ResMgr.GetString("AutoSaveConfigStore_no2"), indent); 
                        coll.Add(header);
                    }
				}
			}

		}

		/// <summary>
		/// Formats resource string res with the indent as placeholder {0} and val as {1}, then
		/// appends the result as one summary line.
		/// </summary>
		private void AddResString(string res,  System.Collections.Specialized.StringCollection coll, string indent, string val)
		{
			string str = ResMgr.GetString(res);
			string txt = string.Format(str,indent,val);
			coll.Add(txt);
		}
		
	}

    /// <summary>
    /// Binds every input of the template page to the parent wizard.
    /// </summary>
    internal class FinishPage : FinishTemplatePage
    {
        private System.ComponentModel.IContainer components;

        public FinishPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinishPage));
            this.SuspendLayout();
            // 
            // FinishPage
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.HeaderText = resources.GetString("$this.HeaderText");
            this.Image = ((System.Drawing.Bitmap)(resources.GetObject("$this.Image")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FinishPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SubHeaderText = resources.GetString("$this.SubHeaderText");
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each accessor casts ParentWizard with as and dereferences the result, so the page must
        /// be hosted by a NewDriverSessionWizard; any other parent gives a NullReferenceException.
        /// </summary>
        protected override bool CreateDriverSession
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CreatingNewSession; } }

        protected override bool SaveConfigStore
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.SaveConfigStore; } }

        protected override bool UseSessionFactory
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.UseSessionFactory; } } 
        
        protected override SessionDriverType SessionDriverType
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.SessionDriverTypeBeingCreated; } } 
        
        protected override string Prefix
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.Prefix; } }          
        
        protected override string[] ProjectReferences
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.ProjectReferencesForSessionDriverType(); } }

        protected override bool[] ProjectReferencesCopyLocal
        { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.ProjectReferencesCopyLocalForSessionDriverType(); } }
        
        [CLSCompliant(false)]
        protected override EnvDTE.DTE DTE
        { get{ NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.DTE;}}

        [CLSCompliant(false)]
        protected override void GetIviSessionInfo(ref IviLogicalName logicalName,ref IviSession session)
            {
                NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard;
                logicalName = myParent.IviLogicalName;
                session = myParent.IviSession;
            }
                
        [CLSCompliant(false)]
        protected override IviConfigStore IviConfigStore {get{NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.IviConfigStore;}}
        
        [CLSCompliant(false)]
        protected override EnvDTE.Project Project { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.Project; } }

        /// <summary>
        /// Reads the wizard's CodeGenAllowed, so adding references and generating code are allowed
        /// or refused together.
        /// </summary>
        protected override bool AddReferencesAllowed { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CodeGenAllowed; } }
        protected override bool AddReferences { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.AddReferences; } }


        protected override bool CodeGenAllowed{get{NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CodeGenAllowed;}}
        protected override bool CalledFromDragDrop { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CalledFromDragDrop; } }
        
        [CLSCompliant(false)]
        protected override EnvDTE.TextPoint DragDropStartPoint { get {NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.DragDropStartPoint;}}
        
        [CLSCompliant(false)]
        protected override EnvDTE.TextPoint DragDropStopPoint { get {NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.DragDropStopPoint;}}
        
        [CLSCompliant(false)]
        protected override string DragDropReplacementPattern { get { NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.DragDropReplacementPattern; } }

        protected override bool CopyToClipboard		    { get {NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CopyToClipboard;}}
        protected override string CopyToClipboardData	{ get {NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard; return myParent.CopyToClipboardData;}}

        /// <summary>
        /// Hands the logical name back to the wizard through ReturnIviLogicalName after Finish.
        /// </summary>
        protected override void SetContextParams() {NewDriverSessionWizard myParent = this.ParentWizard as NewDriverSessionWizard;	myParent.ReturnIviLogicalName();}

    }

}
