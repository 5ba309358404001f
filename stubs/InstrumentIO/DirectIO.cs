// Replacement for the direct I/O class of the T&M framework's instrument I/O library (not
// available here): only what the wizard asks of it, whether a VISA resource name can be opened.
using System;

namespace Agilent.TMFramework.InstrumentIO
{
	public class DirectIO
	{
		public static bool SupportsVisaResourceName(string resourceName)
		{
			throw new NotImplementedException();
		}
	}
}
