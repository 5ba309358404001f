/*
 * Ties the generic wrap status page to an IVI-C driver: it reads the prefix and XML-file choice
 * the setup page left on the hosting NewDriverSessionWizard, creates the IVI-C wrapper generator
 * and keeps it on the wizard, and Next leads to the IVI-C session configuration page.
 */
using System;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMFramework.InstrumentDriverInterop.Design;

namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Wrap status page for a IVI-C driver: reads its values from the parent
	/// NewDriverSessionWizard and keeps the generator it creates there.
	/// </summary>
	internal class IviCWrapStatusPage : WrapStatusTemplatePage
	{
		protected override string Prefix
		{
			get
			{
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.Prefix;
			}
		}

		protected override bool GenerateXmlFile
		{
			get
			{
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.VxipnpGenerateXmlFile;
			}
		}

		protected override IviCWrapperGenerator NewIviCWrapperGenerator(string prefix)
		{
			NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
			// The generator reads $IVIROOTDIR/Include/<prefix>.h; with the flag true it also
			// writes an .xml documentation file beside the wrapper.
			IviCWrapperGenerator generator = new IviCWrapperGenerator(prefix, this.GenerateXmlFile);
			// Stored before returning, so the wizard holds the instance the caller receives.
			parentNewDriverWizard.IviCWrapperGenerator = generator;
			return generator;
		}

		protected override WizardPage NextPage
		{
			get
			{
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.IviCConfigSessionPage;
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
