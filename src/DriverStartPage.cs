/*
 * The opening page of the new driver session wizard. On forward entry it chooses its body text
 * from resource strings according to the wizard's CodeGenAllowed flag, then runs the base handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;

namespace Agilent.TMToolkit.VSWizards
{
	internal class DriverStartPage : StartPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DriverStartPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverStartPage));
            this.SuspendLayout();
            // 
            // DriverStartPage
            // 
            resources.ApplyResources(this, "$this");
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.ImageBackColor = Color.White;
            this.Name = "DriverStartPage";
            this.BodyText = ((System.String[])(resources.GetObject("$this.BodyText")));
            this.TitleText = resources.GetString("$this.TitleText");
            this.ResumeLayout(false);

		}
		#endregion


		protected override void OnEnteringPageForward(WizardPage fromPage)
		{
			// The as-cast yields null if the parent is another wizard type, and the next line
			// would then throw NullReferenceException.
			NewDriverSessionWizard theWizard = (this.ParentWizard as NewDriverSessionWizard);
			if (theWizard.CodeGenAllowed)
			{
				// With code generation allowed, the body is the code generation intro, the
				// open-project text and the click-next text.
				string[] bodyString = new string[3];
				bodyString[0] = ResMgr.GetString("StartPage_Text_Intro_GenCode");
				bodyString[1] = ResMgr.GetString("StartPage_Text_OpenProject");
				bodyString[2] = ResMgr.GetString("StartPage_Text_ClickNext");
				BodyText = bodyString;
			}
			else
			{
				// Without code generation, the body is the plain intro followed by the click-next
				// text.
				string[] bodyString = new string[3];
				bodyString[0] = ResMgr.GetString("StartPage_Text_Intro");
				bodyString[1] = ResMgr.GetString("StartPage_Text_ClickNext");
				BodyText = bodyString;
			}

			// The base handler runs only after BodyText has been replaced.
			base.OnEnteringPageForward(fromPage);
		}

	}
}
