/*
 * Ties the generic wrap setup page to an IVI-C driver: each value it reads or writes lives on the
 * hosting NewDriverSessionWizard, and Next leads to the IVI-C wrap status page.
 */
using System;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;

namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Wrap setup page for a IVI-C driver: reads and writes its values on the parent
	/// NewDriverSessionWizard.
	/// </summary>
	internal class IviCWrapSetupPage : WrapSetupTemplatePage
	{
		protected override string Prefix
		{
			get
			{
				// Any other parent makes the as-cast yield null, so this access throws.
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.Prefix;
			}
		}

		protected override bool GenerateXmlFile
		{
			set
			{
				// The IVI-C pages share this VxipnpGenerateXmlFile flag with the VXIplug&play
				// pages; IviCWrapStatusPage reads it back.
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				parentNewDriverWizard.VxipnpGenerateXmlFile = value;
			}
		}

		protected override WizardPage NextPage
		{
			get
			{
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.IviCWrapStatusPage;
			}
		}

		protected override SessionDriverType SessionDriverType
		{
			get
			{
				return SessionDriverType.IviC;
			}
		}
	}
}
