using System;
using Agilent.TMFramework.InternalUtils.WinForms;

namespace Agilent.TMToolkit.VSWizards
{
	internal class VxipnpConfigSessionPage : InteriorPage
	{
		public VxipnpConfigSessionPage()
		{
		}
	}
}
