/*
 * Ties the generic wrap status page to a VXIplug&play driver: it reads the prefix and XML-file
 * choice from the hosting NewDriverSessionWizard, creates the wrapper generator and keeps it on
 * the wizard, and Next leads to VxipnpConfigSessionPage, which throws unless the wizard's session
 * type is VXIplug&play.
 */
using System;
using Agilent.TMFramework.InternalUtils;
using Agilent.TMFramework.InternalUtils.WinForms;
using Agilent.TMFramework.InstrumentDriverInterop.Design;

namespace Agilent.TMToolkit.VSWizards
{
	/// <summary>
	/// Wrap status page for a VXIplug&play driver: reads its values from the parent
	/// NewDriverSessionWizard and keeps the generator it creates there.
	/// </summary>
	internal class VxipnpWrapStatusPage : WrapStatusTemplatePage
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

		protected override VxipnpWrapperGenerator NewVxipnpWrapperGenerator(string prefix)
		{
			NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
			// The generator looks for <prefix>.h in the driver base folder's <prefix> subfolder,
			// then in its include folder; a prefix that cannot name a .NET class makes generation
			// return 1.
			VxipnpWrapperGenerator generator = new VxipnpWrapperGenerator(prefix, this.GenerateXmlFile);
			// Stored so the wizard holds the instance the caller receives.
			parentNewDriverWizard.VxipnpWrapperGenerator = generator;
			return generator;
		}

		protected override WizardPage NextPage
		{
			get
			{
				NewDriverSessionWizard parentNewDriverWizard = this.ParentWizard as NewDriverSessionWizard;
				return parentNewDriverWizard.VxipnpConfigSessionPage;
			}
		}

		protected override SessionDriverType SessionDriverType
		{
			get
			{
				return SessionDriverType.Vxipnp;
			}
		}
	}
}
