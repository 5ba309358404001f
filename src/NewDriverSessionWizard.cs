/*
 * Runs a Windows Forms wizard that either creates a new IVI logical name and session for a
 * hardware asset, or generates code for an existing logical name. The caller passes a context
 * array: the constructor registers the pages and fills the per-driver-type reference and namespace
 * defaults, and OnLoad reads the context to decide the mode, title and starting page. The pages
 * share state through the internal properties and use the selectors that key on
 * SessionDriverTypeBeingCreated. A file watcher flags outside writes to the config store file,
 * after which every navigation button warns and closes the wizard. ReturnIviLogicalName writes the
 * results back into the same context array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using Ivi.ConfigServer.Interop;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMFramework.InstrumentDriverInterop.Design;
using Agilent.TMFramework.InstrumentIO;
using Agilent.TMToolkit.Utils;

namespace Agilent.TMToolkit.VSWizards
{
	public class NewDriverSessionWizard : Wizard	
	{
		#region Members

		/// <summary>
		/// Comes from context slot 4 in OnLoad and is only read afterwards, through
		/// HardwareAssetModelNumber.
		/// </summary>
		string m_hardwareAssetModelNumber = string.Empty;

		/// <summary>
		/// Driver prefix used to find wrapper assemblies and to build the fallback class name. For
		/// an existing logical name it is set in SetupInfoForIviLogicalName; otherwise the pages
		/// set it through Prefix.
		/// </summary>
		string m_prefix = string.Empty;

		// VXIplug&play wrapper driver
		SessionDriverType        m_sessionDriverTypeBeingCreated = SessionDriverType.Unknown;
		/// <summary>
		/// Defaults to true until a page changes it through VxipnpGenerateXmlFile.
		/// </summary>
		bool                     m_vppGenerateXmlFile = true;
		/// <summary>
		/// Created in OnLoad, so it is null for the lifetime of the constructor.
		/// </summary>
		VxipnpDriverFinder       m_vppDriverFinder;
		/// <summary>
		/// Stays null until a page assigns it through the VxipnpWrapperGenerator property.
		/// </summary>
		VxipnpWrapperGenerator   m_vppWrapperGenerator;
        //
        // ReferencesProject and "Import Namespace" project information
        //

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These start null and are filled by the constructor's CopyDefaultProjectInfoDirectIO
        /// call. The selector methods hand the array objects themselves to callers, so changes made
        /// through them, such as SetAssemblyNameNamespace writing the last element, persist here.
        /// </summary>
        private string[]          m_projectReferencesDirectIO  		= null;
        private bool[]            m_projectReferencesCopyLocalDirectIO  = null;
        private string[]          m_projectImportNamespacesDirectIO  	= null;

        /// <summary>
        /// Vxipnp defaults, filled in the constructor. The last element of the references and
        /// namespaces arrays may be overwritten with the wrapper's class name and namespace.
        /// </summary>
        private string[]          m_projectReferencesVxipnp  		     = null;
        private bool[]            m_projectReferencesCopyLocalVxipnp     = null;
        private string[]          m_projectImportNamespacesVxipnp  	   = null;


        //
        // IviC wrapper driver
        //
        IviCDriverFinder         m_iviCDriverFinder;
        /// <summary>
        /// Assigned by the wrapping pages through IviCWrapperGenerator; not created here.
        /// </summary>
        IviCWrapperGenerator     m_iviCWrapperGenerator;
        private string[]          m_projectReferencesIviC  		         = null;
        private bool[]            m_projectReferencesCopyLocalIviC       = null;
        private string[]          m_projectImportNamespacesIviC  	       = null;

        //
        // IviCom driver
        //
        IviComDriverFinder       m_iviComDriverFinder;
        /// <summary>
        /// IviCom defaults, filled in the constructor like the other three driver types.
        /// </summary>
        private string[]          m_projectReferencesIviCom  		       = null;
        private bool[]            m_projectReferencesCopyLocalIviCom     = null;
        private string[]          m_projectImportNamespacesIviCom  	   = null;
  
		// config store
        bool                     m_configStoreModified = false;
        /// <summary>
        /// Stays null when no config file path can be resolved or on Win32Windows/Win32S platforms,
        /// which is why Dispose checks it.
        /// </summary>
        System.IO.FileSystemWatcher m_fileSysWatcher = null;
		/// <summary>
		/// Taken from context slot 0; OnLoad throws ArgumentNullException when it is null.
		/// </summary>
		IviConfigStore           m_configStore;
		/// <summary>
		/// Taken from context slot 1. A null or empty path means the store's master location is the
		/// one being watched and reported.
		/// </summary>
		string                   m_configStorePath; // error message, context info

		// session info		
		bool                     m_useSessionFactory;
		/// <summary>
		/// Sent back to the caller in context slot 5 only when a new session is being created.
		/// </summary>
		bool                     m_saveConfigStore = true;
		IviHardwareAsset         m_hardwareAsset  = null;
		IviLogicalName           m_logicalName    = null;
		IviSession               m_session        = null;


		/// <summary>
		/// True when OnLoad received no logical name, meaning a new session is being created. It
		/// decides the window title and whether the save flag is passed back.
		/// </summary>
		bool                     m_creatingNewSession; // bad but works: for code gen

		// different pages for each session type (IO config or Vpp driver name/path), 
		// User ends up going to one of these pages
		//
	    WizardPage               m_vxipnpWrapSetupPage        = null;	
	    WizardPage               m_vxipnpWrapStatusPage       = null;
	    WizardPage               m_ivicWrapSetupPage          = null;	
	    WizardPage               m_ivicWrapStatusPage         = null;
	    WizardPage               m_directIoConfigSessionPage  = null; 
		WizardPage               m_vxipnpConfigSessionPage    = null;
		WizardPage               m_iviCConfigSessionPage      = null;
		/// <summary>
		/// The same object as the IviC config page; the constructor aliases it rather than adding a
		/// separate page.
		/// </summary>
		WizardPage               m_iviComConfigSessionPage    = null;

		// Same page for all session types
	    WizardPage               m_genCodePage   = null;
	    /// <summary>
	    /// The code generation and finish pages are shared by every session type. StartingPageIndex
	    /// jumps straight to m_genCodePage when a logical name is supplied.
	    /// </summary>
	    WizardPage               m_finishPage    = null;

		// true if "Drag and Drop" of full instrument, false otherwise
		bool                     m_calledFromDragDrop;

		// info from "Drag and Drop"
		TextPoint                m_dragDropStartPoint;
		/// <summary>
		/// Both points are only set in drag-and-drop mode (context slot 6 non-null); otherwise they
		/// stay null.
		/// </summary>
		TextPoint                m_dragDropStopPoint;
		/// <summary>
		/// Find pattern whose matches between the drag-drop start and stop points OnLoad removes.
		/// </summary>
		string                   m_dragDropReplacementPattern;
  

		// info to see if its ok to generate code and wrap a VXIplug&play driver
		// 
		bool                     m_codeGenAllowed;   

		// true if wrapping and code gen is OK
		// 
		bool                     m_driverWrappingAllowed; 

		// info to generate driver wrapper
		bool m_addReferences = false;
		/// <summary>
		/// Project, clipboard flag and clipboard text are set by the pages. OnClosed reads them to
		/// pick the language for the paste dialog and to supply its code.
		/// </summary>
		Project m_project = null;
		bool m_copyToClipboard = false;
		string m_copyToClipboardData = null;

		#endregion

		/// <summary>
		/// Builds the page list in display order and copies the default project information for all
		/// four driver types. This happens before OnLoad, so nothing here depends on the context
		/// parameters.
		/// </summary>
		public NewDriverSessionWizard()
		{
			// Applies the form properties first, so the pages are added to an already configured
			// form.
			InitializeComponent();    

			//
			// wizard pages
			//

					Pages.Add(new DriverStartPage			());
					// The page order in Pages is the navigation order, and StartingPageIndex
					// relies on IndexOf into this list.
					Pages.Add(new SelectSessionTypePage		());

					m_vxipnpWrapSetupPage 			= new VxipnpWrapSetupPage();
					Pages.Add(m_vxipnpWrapSetupPage);
					m_vxipnpWrapStatusPage			= new VxipnpWrapStatusPage();
					Pages.Add(m_vxipnpWrapStatusPage);

					m_ivicWrapSetupPage 			= new IviCWrapSetupPage();
					Pages.Add(m_ivicWrapSetupPage);
					m_ivicWrapStatusPage			= new IviCWrapStatusPage();
					Pages.Add(m_ivicWrapStatusPage);

					m_directIoConfigSessionPage = new DirectIoConfigSessionPage();
					Pages.Add(m_directIoConfigSessionPage);
					m_vxipnpConfigSessionPage = new VxipnpConfigSessionPage();
					Pages.Add(m_vxipnpConfigSessionPage);
					m_iviCConfigSessionPage = new IviCConfigSessionPage();
					Pages.Add(m_iviCConfigSessionPage);
                    // IviCom sessions reuse the IviC config page instance, so
                    // IviComConfigSessionPage and IviCConfigSessionPage return the same object and
                    // Pages holds it only once.
                    m_iviComConfigSessionPage = m_iviCConfigSessionPage;

					m_genCodePage			= new GenCodePage();
					Pages.Add(m_genCodePage);
					m_finishPage			= new FinishPage();
					Pages.Add(m_finishPage);

        //
        // ReferencesProject and "Import Namespace" project information
        //

        ConfigStoreUtils.CopyDefaultProjectInfoDirectIO(ref m_projectImportNamespacesDirectIO,
                                               ref m_projectReferencesDirectIO,
                                               ref m_projectReferencesCopyLocalDirectIO);


        // Each Copy call fills three arrays through ref. Until these calls run, the fields are
        // null and the selector methods would return null.
        ConfigStoreUtils.CopyDefaultProjectInfoVpp(ref m_projectImportNamespacesVxipnp, 
                                           ref m_projectReferencesVxipnp,
                                           ref m_projectReferencesCopyLocalVxipnp);

        ConfigStoreUtils.CopyDefaultProjectInfoIviC(ref m_projectImportNamespacesIviC,
                                          ref m_projectReferencesIviC,
                                          ref m_projectReferencesCopyLocalIviC);

        ConfigStoreUtils.CopyDefaultProjectInfoIviCom(
            ref m_projectImportNamespacesIviCom,
            ref m_projectReferencesIviCom,
            ref m_projectReferencesCopyLocalIviCom);


        // Must run after the four Copy calls, because it receives the reference arrays themselves
        // and they are null before then.
        ConfigStoreUtils.SetupProjectReferencesDirectories( 
          m_projectReferencesDirectIO,
          m_projectReferencesVxipnp,
          m_projectReferencesIviC,
          m_projectReferencesIviCom);

        }
		 
		#region Dispose

		/// <summary>
		/// Releases the designer container and the file watcher along with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
        if(m_fileSysWatcher != null)
        {
          // Event raising is turned off before disposal, so no Changed callback reaches a form
          // that is being torn down.
          m_fileSysWatcher.EnableRaisingEvents = false;
          m_fileSysWatcher.Dispose();
        }
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent

		/// <summary>
		/// Reads layout, size, font and text from the class's resource file. AppendStepStatus is
		/// the only wizard-specific setting made directly here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewDriverSessionWizard));
			this.SuspendLayout();
			// 
			// NewDriverSessionWizard
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AppendStepStatus = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "NewDriverSessionWizard";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion


        #region SetupWizard
        //
		[Browsable(false)]
		public override int StartingPageIndex
		{ 
			// OnLoad sets m_logicalName before it calls base.OnLoad, so the mode is already known
			// when the base load runs. Example: opened from an existing logical name, the index is
			// that of GenCodePage; otherwise the base start page is used.
			get 
			{ 
				if(m_logicalName != null)				
				{
					return this.Pages.IndexOf(m_genCodePage);      // generating code
				}
				else 
				{                    
					return base.StartingPageIndex;  // creating new session
				}
			}
		}

		/// <summary>
		/// Context slots: 0 config store, 1 store path, 2 hardware asset, 3 logical name, 4 model
		/// number, 6–8 drag-drop start, stop and pattern. Slots 3 and 5 are written back by
		/// ReturnIviLogicalName.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
            bool exit = false;

            //
            // Get data passed through the SetupForm API.
            //
			object[] parameters = (object[]) this.ContextParams;

            // Checked before anything else, because the watcher, the IviC and IviCom finders and
            // SetupInfoForIviLogicalName all use the store.
            m_configStore   = (IviConfigStore) parameters[0];
			if(m_configStore == null)
			{
				throw new ArgumentNullException("configStore");
			}

			m_configStorePath = (string) parameters[1];
      // Installed before the user can navigate, so outside writes to the store during the whole
      // session set m_configStoreModified.
      InstallFileSystemWatcher(m_configStorePath);

			// The Vxipnp finder is built without the config store, unlike the IviC and IviCom
			// finders that follow.
			m_vppDriverFinder = new VxipnpDriverFinder( false ); 

			m_iviCDriverFinder = new IviCDriverFinder(m_configStore);

            m_iviComDriverFinder = new IviComDriverFinder(m_configStore);

			// In the create path the hardware asset comes from this slot. In the code-gen path
			// SetupInfoForIviLogicalName replaces it with the session's own asset.
			m_hardwareAsset = (IviHardwareAsset) parameters[2];
			m_logicalName = (IviLogicalName) parameters[3];

			m_hardwareAssetModelNumber = (string) parameters[4];

      //
      // Drag and Drop support
      //
			if(parameters[6] == null)
			{
				// Slot 6 alone decides the mode; slots 7 and 8 are only read when it is non-null.
				m_calledFromDragDrop = false; // called from Tools menu "New Driver Session Wizard" item
			}
			else
			{
				m_calledFromDragDrop = true;        // called from drag and drop
				
				// encapsulate the drag drop context
				m_dragDropStartPoint          = (TextPoint) parameters[6];
				m_dragDropStopPoint           = (TextPoint) parameters[7];
				m_dragDropReplacementPattern  = (string) parameters[8];

				// The text matching the replacement pattern between the two points is replaced
				// with an empty string at once, on load. The zero is passed as the find-options
				// argument of EditPoint.ReplacePattern.
				EditPoint sp = m_dragDropStartPoint.CreateEditPoint();
				EditPoint ep = m_dragDropStopPoint.CreateEditPoint();
				TextRanges textRanges = null;
				int errorLevel = 0;
				sp.ReplacePattern(ep, m_dragDropReplacementPattern,
					string.Empty, errorLevel, ref textRanges);
			}  // drag drop content

			//
			// create or modify logical name
			//
			if(m_logicalName != null ) // generating code for an existing logical name
			{
				// An existing logical name means code generation only: the title uses the logical
				// name, and the session data is recovered from the store.
				m_creatingNewSession = false;

				string str = ResMgr.GetString("Wizard_Title_GenCode");
				string logicalName = m_logicalName.Name;
				this.Text = string.Format(str, logicalName);

				// May set exit when the session has no software module; the flag block below then
				// disables code generation and wrapping.
				SetupInfoForIviLogicalName(ref exit);
			}
			else // create logical name
			{
				// Creating a new session needs a hardware asset from slot 2, because its Name is
				// read unguarded here.
				m_creatingNewSession = true;

				string str = ResMgr.GetString("Wizard_Title_Create");
				string hwName = m_hardwareAsset.Name;
				this.Text = string.Format(str, hwName);
			}

			//
			// set flags to control one-time code gen and wrapping pages
			// 
			if(base.DTE != null && !exit)
			{
				// Both flags are true only with a host development environment (DTE) and no exit
				// request. Example: a standalone run with DTE null gives both false.
				m_codeGenAllowed = true;
				m_driverWrappingAllowed = true;
			}
			else  //CodeGenAllowed = false ergo  DriverWrappingAllowed = false;
			{
				m_codeGenAllowed = false;
				m_driverWrappingAllowed = false;
			}

			// Called last, so the base load sees the mode, the title and the flags already set.
			base.OnLoad (e);

		}  // OnLoad


		///////
		//
		// Info from the wizard class 
		//
		//
		internal bool CreatingNewSession
		{
			get 
			{
				return m_creatingNewSession; 
			}
		}

		internal bool CalledFromDragDrop
		{
			get  
			{
				return m_calledFromDragDrop; 
			}
		}

		internal bool CodeGenAllowed
		{
			get 
			{ 
				return m_codeGenAllowed;
			}
		}

		internal bool DriverWrappingAllowed
		{
			get 
			{ 
				return m_driverWrappingAllowed; 
			}
		}

		/// <summary>
		/// Recomputed on each read from the current hardware asset's IO resource descriptor, so it
		/// follows any change to the asset.
		/// </summary>
		internal bool DirectIOAllowed
		{
			get
			{
				IviHardwareAsset hwAsset = this.IviHardwareAsset;
				string resourceDescriptor = hwAsset.IOResourceDescriptor;
				return DirectIO.SupportsVisaResourceName(resourceDescriptor);
			}
		}


		internal TextPoint DragDropStartPoint
		{
			get 
			{ 
				return m_dragDropStartPoint;
			}
		}

		internal TextPoint DragDropStopPoint
		{
			get 
			{ 
				return m_dragDropStopPoint;
			}
		}
		
		internal string DragDropReplacementPattern
		{
			get 
			{ 
				return m_dragDropReplacementPattern;
			}
		}


		internal IviConfigStore IviConfigStore
		{
			get 
			{ 
				return m_configStore;
			}
		}

		internal string IviConfigStorePath
		{
			get 
			{ 
				return m_configStorePath;
			}
		}

		internal bool UseSessionFactory
		{
			get 
			{ 
				return m_useSessionFactory;
			}
			set 
			{ 
				m_useSessionFactory = value;
			}
		}

		internal bool SaveConfigStore
		{
			get 
			{ 
				return m_saveConfigStore;
			}
			set 
			{ 
				m_saveConfigStore = value;
			}
		}

		internal IviHardwareAsset IviHardwareAsset
		{
			get 
			{ 
				return m_hardwareAsset;
			}
		}

		internal string HardwareAssetModelNumber
		{
			get 
			{ 
				return m_hardwareAssetModelNumber;
			}
		}

        [CLSCompliant(false)]
		public IviLogicalName IviLogicalName
		{
			get 
			{ 
				return m_logicalName;
			}
            set 
			{ 
				m_logicalName = value;
			}
		}

        [CLSCompliant(false)]
        public IviSession IviSession
		{
			get 
			{ 
				return m_session;
			}
            set 
			{ 
				m_session = value;
			}
		}

		internal String Prefix
		{
			get 
			{ 
				return m_prefix;
			}
			set 
			{ 
				m_prefix = value;
			}
		}

		internal SessionDriverType SessionDriverTypeBeingCreated
		{
			get 
			{ 
				return m_sessionDriverTypeBeingCreated;
			}
			set 
			{ 
				m_sessionDriverTypeBeingCreated = value;
			}
		}

		internal WizardPage DirectIoConfigSessionPage
		{
			get 
			{ 
				return m_directIoConfigSessionPage;
			}
		}

		internal WizardPage VxipnpConfigSessionPage
		{
			get 
			{ 
				return m_vxipnpConfigSessionPage;
			}
		}

		internal WizardPage IviCConfigSessionPage
		{
			get 
			{ 
				return m_iviCConfigSessionPage;
			}
		}
		internal WizardPage IviComConfigSessionPage
		{
			get 
			{ 
				return m_iviComConfigSessionPage;
			}
		}

		internal WizardPage VxipnpWrapSetupPage
		{
			get 
			{ 
				return m_vxipnpWrapSetupPage;
			}
		}

		internal WizardPage VxipnpWrapStatusPage
		{
			get 
			{ 
				return m_vxipnpWrapStatusPage;
			}
		}

		internal WizardPage IviCWrapSetupPage
		{
			get 
			{ 
				return m_ivicWrapSetupPage;
			}
		}

		internal WizardPage IviCWrapStatusPage
		{
			get 
			{ 
				return m_ivicWrapStatusPage;
			}
		}

		internal WizardPage GenCodePage
		{
			get 
			{ 
				return m_genCodePage;
			}
		}

		internal WizardPage FinishPage
		{
			get 
			{ 
				return m_finishPage;
			}
		}

		internal bool VxipnpGenerateXmlFile
		{
			get 
			{ 
				return m_vppGenerateXmlFile;
			}
			set 
			{ 
				m_vppGenerateXmlFile = value;
			}
		}

		internal VxipnpWrapperGenerator VxipnpWrapperGenerator
		{
			get 
			{ 
				return m_vppWrapperGenerator;
			}
			set 
			{ 
				m_vppWrapperGenerator = value;
			}
		}

		internal IviCWrapperGenerator IviCWrapperGenerator
		{
			get 
			{ 
				return m_iviCWrapperGenerator;
			}
			set 
			{ 
				m_iviCWrapperGenerator = value;
			}
		}

		internal VxipnpDriverFinder VxipnpDriverFinder
		{
			get 
			{ 
				return m_vppDriverFinder;
			}
		}

		internal IviCDriverFinder IviCDriverFinder
		{
			get 
			{ 
				return m_iviCDriverFinder;
			}
		}

		internal IviComDriverFinder IviComDriverFinder
		{
			get 
			{ 
				return m_iviComDriverFinder;
			}
		}

		internal bool AddReferences
		{
			get 
			{ 
				return m_addReferences;
			}
			set 
			{ 
				m_addReferences = value;
			}
		}

		internal Project Project
		{
			get 
			{ 
				return m_project;
			}
			set 
			{ 
				m_project = value;
			}
		}

		internal bool CopyToClipboard
		{
			get 
			{ 
				return m_copyToClipboard;
			}
			set 
			{ 
				m_copyToClipboard = value;
			}
		}

		internal string CopyToClipboardData
		{
			get 
			{ 
				return m_copyToClipboardData;
			}
			set 
			{ 
				m_copyToClipboardData = value;
			}
		}

		///////
		//
		// private
		//
		//

		//
		// return iviLogicalName from this wizard,
		// if creating the session this may also
		// save the config store
		//
		internal void ReturnIviLogicalName()
		{	
			// return logical name to client
			object[] parameters = (object[]) this.ContextParams;
			// Writes into the same array object the caller passed, so the caller sees the result
			// in slot 3, where it supplied its input.
			parameters[3] = m_logicalName;

			// Example: creating a session with SaveConfigStore left true puts true in slot 5. Code
			// generation for an existing name always puts false.
			if(m_creatingNewSession)
			{
				// return config store to client
				parameters[5] = m_saveConfigStore; // save config store!
			}
			else
			{
				parameters[5] = false;     //DON'T SAVE THE CONFIG STORE!
			}

		}


		/// <summary>
		/// Throws for SessionDriverType.Unknown, the initial value, so a page or
		/// SetupInfoForIviLogicalName must set the type before this is called.
		/// </summary>
		internal string[] ProjectReferencesForSessionDriverType()
		{   
			SessionDriverType sessionDriverType = SessionDriverTypeBeingCreated;
			string [] references = null;
			switch(sessionDriverType)    
			{
				case Agilent.TMFramework.InternalUtils.SessionDriverType.DirectIO:  // direct IO
					references = this.m_projectReferencesDirectIO;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.Vxipnp:  // Vxi plug & play
					references = this.m_projectReferencesVxipnp;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviC:  // IviC
					references = m_projectReferencesIviC;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviCom:  // IviCom
					references = this.m_projectReferencesIviCom;
					break;
				default: 
					throw new InvalidOperationException("Unknown value for SessionDriverType");
			}
			
			return references;
		} // ProjectReferencesForSessionDriverType()

		/// <summary>
		/// Same type-to-array mapping as ProjectReferencesForSessionDriverType, over the copy-local
		/// flags, and it also throws on Unknown.
		/// </summary>
		internal bool[] ProjectReferencesCopyLocalForSessionDriverType()
		{   
			SessionDriverType sessionDriverType = SessionDriverTypeBeingCreated;
			bool [] copyLocalDefaults = null;
			switch(sessionDriverType)    
			{
				case Agilent.TMFramework.InternalUtils.SessionDriverType.DirectIO:  // direct IO
					copyLocalDefaults = this.m_projectReferencesCopyLocalDirectIO;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.Vxipnp:  // Vxi plug & play
					copyLocalDefaults = this.m_projectReferencesCopyLocalVxipnp;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviC:  // IviC
					copyLocalDefaults = this.m_projectReferencesCopyLocalIviC;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviCom:  // IviCom
					copyLocalDefaults = this.m_projectReferencesCopyLocalIviCom;
					break;
				default: 
					throw new InvalidOperationException("Unknown value for SessionDriverType");
			}
			
			return copyLocalDefaults;
		} // ProjectReferencesCopyLocalForSessionDriverType()
		

		/// <summary>
		/// Same mapping over the import-namespace arrays. The returned array is the stored field,
		/// so writes to it persist.
		/// </summary>
		internal string[] ProjectImportNamespacesForSessionDriverType()
		{   
			SessionDriverType sessionDriverType = SessionDriverTypeBeingCreated;
			string [] namespaces = null;
			switch(sessionDriverType)    
			{
				case Agilent.TMFramework.InternalUtils.SessionDriverType.DirectIO:  // direct IO
					namespaces = this.m_projectImportNamespacesDirectIO;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.Vxipnp:  // Vxi plug & play
					namespaces = this.m_projectImportNamespacesVxipnp;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviC:  // IviC
					namespaces = m_projectImportNamespacesIviC;
					break;
				case Agilent.TMFramework.InternalUtils.SessionDriverType.IviCom:  // IviCom
					namespaces = this.m_projectImportNamespacesIviCom;
					break;
				default: 
					throw new InvalidOperationException("Unknown value for SessionDriverType");
			}
			
			return namespaces;
		} // ProjectImportNamespacesForSessionDriverType()

		/// <summary>
		/// Overwrites in place the last element of the stored arrays. Example: a three-element
		/// references array gets index 2 set to className. An empty array would throw
		/// IndexOutOfRangeException.
		/// </summary>
		internal void SetAssemblyNameNamespace(string className, string nameSpace)
		{ 
			//
			// if there is a wrapper driver, we needto put the assemblyname="foo" in the <reference> tag
			// Convention: assemblyName is last element in the array
			//
			SessionDriverType sessionDriverType = SessionDriverTypeBeingCreated;
			
			bool useAssemblyName = ConfigStoreUtils.ProjectReferencesNeedsAssemblyName(sessionDriverType);
			bool useNamespace    = ConfigStoreUtils.ProjectImportNamespacesNeedsNameSpace(sessionDriverType);
			// The driver type may need neither value, in which case the arrays are left untouched.
			if(!useAssemblyName && !useNamespace)
			{
				return;
			}
		
			if(useAssemblyName)
			{
				string[] references = ProjectReferencesForSessionDriverType();
				int lastindex = references.Length - 1;
				references[lastindex] = className;
			}

			if(useNamespace)
			{
				string[] namespaces = ProjectImportNamespacesForSessionDriverType();
				int lastindex = namespaces.Length - 1;
				namespaces[lastindex] = nameSpace;
			}

		}

		/// <summary>
		/// Any type other than Vxipnp, DirectIO and IviCom included, takes the IviC branch.
		/// className and nameSpace come back empty when the wrapper cannot be found or the user
		/// cancels.
		/// </summary>
		internal void GetClassNameNameSpaceFromAssembly(
			ref string className, 
			ref string nameSpace)
		{
			SessionDriverType sessionDriverType = this.SessionDriverTypeBeingCreated;
			string prefix = this.Prefix;
			string fileName = null;
			string pathToAssembly = null;
			if(sessionDriverType == SessionDriverType.Vxipnp)
			{   
				// VXIplug&play
				fileName = 
					VxipnpWrapperUtils.WrapperFileName(prefix);
				pathToAssembly = 
					VxipnpWrapperUtils.PathToExistingWrapper(prefix);
			}   
			else 
			{   
				// IviC
				fileName = 
					IviCWrapperUtils.WrapperFileName(prefix);
				pathToAssembly = 
					IviCWrapperUtils.PathToExistingWrapper(prefix);
			}
			//	
			//	Wrapper assemblies can be user created... Hard to get a hold of
			//		that file.
			//
			if(!(File.Exists(pathToAssembly)))
			{
                // A missing wrapper is handled two ways. Without a DTE host the user is asked to
                // locate the DLL; inside the development environment a warning is shown and empty
                // results are returned.
                if (base.DTE == null)
                {
                    //
                    // Create file Open dialog box 
                    //
                    OpenFileDialog fd = new OpenFileDialog();
                    fd.InitialDirectory = "C:\\";
                    fd.Filter = "Dll files (*.dll)|*.dll|All files (*.*)|*.*";
                    fd.FilterIndex = 1;
                    fd.RestoreDirectory = true;
                    fd.FileName = fileName;
                    // Cleared so it stays null when the dialog is cancelled; the null check below
                    // then returns empty results.
                    fileName = null;

                    fd.Title = ResMgr.GetString("FileOpen_FindWrapperDll");

                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        pathToAssembly = fd.FileName;
                        // The chosen file's path and file name replace the computed ones, so the
                        // lookup below uses the user's DLL.
                        fileName = Path.GetFileName(pathToAssembly);
                    }
                    fd.Dispose();

                    if (fileName == null)
                    {
                        className = string.Empty;
                        nameSpace = string.Empty;
                        return;
                    }
                    
              
                }
                else
                {
                    string sdt = ConfigStoreUtils.SessionDriverTypeString(sessionDriverType);
                    string pattern = ResMgr.GetString("Assembly_Deleted");
                    string message = string.Format(pattern, sdt, pathToAssembly);
                    string caption = ResMgr.GetString("Assembly_Deleted_Title");
                    MessageBoxButtons buttons = MessageBoxButtons.OK; 
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    MessageBox.Show(this, message, caption, buttons, icon);
                    className = string.Empty;
                    nameSpace = string.Empty;
                    return;
                }


			}
			// Fills className and nameSpace from the prefix, the file name and the path.
			ToolkitUtils.GetClassNameNameSpaceFromWrapper
				(prefix, fileName, pathToAssembly,
				ref className, ref nameSpace);

		} // GetClassNameAndNameSpaceFromAssembly


		/// <summary>
		/// Warns about a missing wrapper or missing class information, then fills className with
		/// the prefix and nameSpace with the fixed wrapper namespace for the driver type, so code
		/// generation still has values.
		/// </summary>
		internal void MessageBoxBadAssembly( ref string className, ref string nameSpace )
		{   
			SessionDriverType sessionDriverType = SessionDriverTypeBeingCreated;
			string sdType = ConfigStoreUtils.SessionDriverTypeString(sessionDriverType);
			string prefix = Prefix;

			string pathToAssembly = null;
			if(sessionDriverType == SessionDriverType.Vxipnp)
			{ 
				pathToAssembly  = VxipnpWrapperUtils.PathToExistingWrapper(prefix);
			}
			else
			{ 
				pathToAssembly  = IviCWrapperUtils.PathToExistingWrapper(prefix);
			}

			string message;
			string caption;
			//
			//======================================================
			// Inform the user that the wrapper is missing
			//				
			if(pathToAssembly == string.Empty)
			{
				string pattern = ResMgr.GetString("Assembly_Deleted");
				if(sessionDriverType == SessionDriverType.Vxipnp)
				{
					pathToAssembly = VxipnpWrapperUtils.
						UserCreatedWrapperFullFileName(prefix);
				}
				else
				{
					pathToAssembly = IviCWrapperUtils.
						UserCreatedWrapperFullFileName(prefix);
				}
				message = string.Format(pattern, sdType, pathToAssembly);
				// Without a DTE host, a note is appended saying that generation cannot happen in
				// this mode.
				if(this.DTE == null)
				{
					string str = ResMgr.GetString("Assembly_CannotGenerateFromStandaloneIE");
					message = message + "\n" + str;
				}
				caption = ResMgr.GetString("Assembly_Deleted_Title");

			}
				//======================================================
				// Inform the user that we didn't find the ClassName
				//
			else
			{
				string pattern = ResMgr.GetString("Assembly_NoClassNameInfo");
				message = string.Format(pattern, sdType, pathToAssembly);
				caption = ResMgr.GetString("Assembly_NoClassNameInfo_Title");
			}

			MessageBoxButtons buttons = MessageBoxButtons.OK;
			MessageBoxIcon icon = MessageBoxIcon.Warning;
			MessageBox.Show(this, message, caption, buttons, icon);
				
			// set the references block to the output parms of this function
			className = prefix;
			if(sessionDriverType == SessionDriverType.Vxipnp)
			{ 
				// VXIplug&play
				nameSpace = "Agilent.TMFramework.InstrumentDriverInterop.VxipnpWrappers";
			}
			else
			{   
				// IviC
				nameSpace = "Agilent.TMFramework.InstrumentDriverInterop.IviCWrappers";
			}

		} // MessageBoxBadAssembly


        /// <summary>
        /// Back, Finish and Next share the rule: after an outside write to the store, the user is
        /// warned and the wizard closes instead of moving on, so no page works on stale data.
        /// </summary>
        protected override void OnBackButtonClick(object sender, EventArgs e)
        {
            if (m_configStoreModified) // display message box, and close wizard
            {
                ShowMessageBoxConfigStoreModified();
                this.Close();
            }
            else
            {
                base.OnBackButtonClick(sender, e);
            }
        }
        protected override void OnFinishButtonClick(object sender, EventArgs e)
        {
            if (m_configStoreModified) // display message box, and close wizard
            {
                ShowMessageBoxConfigStoreModified();
                this.Close();
            }
            else
            {
                base.OnFinishButtonClick(sender, e);
            }
        }

        protected override void OnNextButtonClick(object sender, EventArgs e)
        {
            if (m_configStoreModified) // display message box, and close wizard
            {
                ShowMessageBoxConfigStoreModified();
                this.Close();
            }
            else
            {
                base.OnNextButtonClick(sender, e);
            }
        }


        /// <summary>
        /// The message names the watched file, or the master location when no explicit path was
        /// given, matching the path InstallFileSystemWatcher chose.
        /// </summary>
        private void ShowMessageBoxConfigStoreModified()
        {
            String message = null;
            if ((m_configStorePath == null ||
                m_configStorePath == string.Empty))
            {
                // the master location was modified
                message = ResMgr.GetString("Wizard_ConfigStoreModified_Master");
            }
            else
            {
                string pattern =
                   ResMgr.GetString("Wizard_ConfigStoreModified");
                message = string.Format(pattern, m_configStorePath);
            }
            string caption =
                ResMgr.GetString("Wizard_ConfigStoreModified_Title");
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            MessageBox.Show(this, message, caption, buttons, icon);
        }
		/*////////////////
		On 'load' of the wizard, make variables to drive the state machine for which pages are displayed
	*/////////////////
		private void SetupInfoForIviLogicalName(ref bool exit)
		{
			// exit is set true only on the path where an IviC or IviCom session has no software
			// module.
			exit = false;
			m_session       = m_logicalName.Session;
			m_hardwareAsset = m_session.HardwareAsset;

			// The type comes from the stored logical name, so the selector methods work without a
			// user choice in code-gen mode.
			SessionDriverType sessionDriverType = ConfigStoreUtils.SessionDriverTypeOf(m_logicalName);
			m_sessionDriverTypeBeingCreated = sessionDriverType;

			//
			// In the OnLoad() we're here extracting what session type this is
			// before we go to page 0!
			//
			if( sessionDriverType == SessionDriverType.Vxipnp )
			{      
				// Vxipnp sessions keep the prefix in a session data component. A missing or empty
				// value throws InvalidOperationException.
				string prefix = VxipnpSessionDriverTypeManager.GetPrefixDataComponentValue( m_session );  
				if(prefix != null && prefix != string.Empty)
				{
					Prefix = prefix;
				}
				else
				{ 
					// ERROR!: SHOULD FIND PREFIX IN SESSION OR LOGICAL NAME!
					throw new InvalidOperationException("Internal Error: "+
						"Bad Config Store: No Session DataComponent 'Prefix' for "+
						"IviLogicalName " + m_logicalName);
				}
			}
			else if(sessionDriverType == SessionDriverType.IviC ||
						sessionDriverType == SessionDriverType.IviCom)
			{  
				//
				// IviC and IviCom sessions ALWAYS have a backwards pointer to the software module.
				//
				string prefix = null;

				// IviC and IviCom sessions take the prefix from their software module rather than
				// from a data component.
				IviSoftwareModule softwareModule	= m_session.SoftwareModule;
				if(softwareModule == null)
				{
					string pattern = ResMgr.GetString("ConfigStore_InvalidSession_NoSofwareModule");
					string message = string.Format(pattern, m_session.SoftwareModuleName, m_session.Name);
					string caption = ResMgr.GetString ("ConfigStore_InvalidSession_Title");
					// A missing module is a warning, not an exception; returning with exit set
					// makes OnLoad turn off code generation and wrapping.
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					exit = true;
					return;
				}
				else
				{
					prefix = softwareModule.Prefix;
				}
					
					
				// A module whose Prefix is null or empty throws, like the Vxipnp case.
				if(prefix !=null && prefix != string.Empty)
				{
					Prefix = prefix;
				}
				else
				{ 
					// ERROR: SHOULD FIND PREFIX IN SESSION OR LOGICAL NAME!
					throw new InvalidOperationException("Internal Error: "+
						"  Bad Config Store: No Session DataComponent 'Prefix' for "+
						"IviLogicalName " + m_logicalName);
				}
			}
			return;
		}  // SetupInfoForIviLogicalName

        private void InstallFileSystemWatcher(string configFilePath)
        {
          // An empty path falls back to the store's master location; if that is also null, no
          // watcher is installed.
          if(configFilePath == null || configFilePath == string.Empty)
            configFilePath = m_configStore.MasterLocation;
          if(configFilePath == null)
          {
            return;
          }

          OperatingSystem os = System.Environment.OSVersion;
          // Win32Windows and Win32S are skipped, so m_fileSysWatcher can remain null there.
          if (os.Platform == PlatformID.Win32Windows ||
              os.Platform == PlatformID.Win32S)
          { // IO file system watcher not supported on this platform
            return;
          }

          if (m_fileSysWatcher == null)
            m_fileSysWatcher = new System.IO.FileSystemWatcher();
          
          // Events are off while Path and Filter change, so no callback fires for a
          // half-configured watch.
          m_fileSysWatcher.EnableRaisingEvents = false;

          // Splitting the path into directory and file name filter limits events to LastWrite
          // changes of that one file.
          m_fileSysWatcher.Path = System.IO.Path.GetDirectoryName(configFilePath);
          m_fileSysWatcher.Filter = System.IO.Path.GetFileName(configFilePath);
          m_fileSysWatcher.NotifyFilter = 
             NotifyFilters.LastWrite;

          // The handler only sets m_configStoreModified; the navigation button handlers read it
          // later.
          m_fileSysWatcher.Changed +=
             new FileSystemEventHandler(this.ConfigFile_Changed);

          m_fileSysWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// The paste dialog appears only when the wizard ended with OK, was not started by drag and
        /// drop, asked for clipboard output, and runs inside a DTE host.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed (e);

          if (this.DialogResult == DialogResult.OK)
          {

            if (this.m_calledFromDragDrop == false)
            {

              if (this.CopyToClipboard)
              {
                if (this.DTE != null)
                {
                  string language = null;
                  if (this.Project != null)
                  {
                    Project project = this.Project;
                    if (project != null)
                    {
                      language = project.CodeModel.Language;
                      // Languages other than VB, VC and C#, a missing project, or a missing
                      // CodeModel language choice all fall back to VB. Example: a project in
                      // another language gets VB code.
                      if (language != 
                        CodeModelLanguageConstants.vsCMLanguageVB &&
                        language !=
                        CodeModelLanguageConstants.vsCMLanguageVC &&
                        language !=
                        CodeModelLanguageConstants.vsCMLanguageCSharp)
                      {
                        language = CodeModelLanguageConstants.vsCMLanguageVB;
                      }
                    }
                    else
                    {
                      language = CodeModelLanguageConstants.vsCMLanguageVB;
                    }
                  }
                  else
                  {
                    language = CodeModelLanguageConstants.vsCMLanguageVB;
                  }

                  // Shown modelessly and topmost, so it stays open after the wizard has closed.
                  PasteCodeDialog dialog = new PasteCodeDialog();
                  dialog.Setup(this.CopyToClipboardData, this.DTE, language);
                  dialog.TopMost = true;                  
                  dialog.Show();
                }
              }
            }
          }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// May be called from a file watcher thread; it only sets a flag that the button handlers
        /// check.
        /// </summary>
        public void ConfigFile_Changed(object sender, FileSystemEventArgs e)
        {
            m_configStoreModified = true;
        }


        #endregion
    }
}
