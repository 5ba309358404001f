// Replacement for the direct I/O class of the T&M framework's instrument I/O library (not
// available here): only what the wizard asks of it, whether a VISA resource name can be opened.
using System;
using System.Text.RegularExpressions;

namespace Agilent.TMFramework.InstrumentIO
{
	public class DirectIO
	{
		// Direct I/O talks to message-based instruments, so it opens the INSTR resources of
		// GPIB, VXI, GPIB-VXI, TCPIP, USB and ASRL (serial) interfaces and TCPIP sockets, each
		// in its VISA form (board numbers optional, case ignored):
		//   GPIB0::22[::5]::INSTR, VXI0::1::INSTR, GPIB-VXI0::1::INSTR, TCPIP0::host[::inst0]::INSTR,
		//   TCPIP0::host::5025::SOCKET, USB0::0x0957::0x0607::serial[::0]::INSTR, ASRL1::INSTR.
		// Anything else (INTFC, BACKPLANE, SERVANT, MEMACC, RAW, PXI, aliases, empty text) is false.
		private static readonly Regex s_resourceName = new Regex(
			@"^(GPIB\d*::\d+(::\d+)?::INSTR" +
			@"|(GPIB-VXI|VXI)\d*::\d+::INSTR" +
			@"|TCPIP\d*::(\[[^\]]+\]|[^:\s]+)(::[^:\s]+)?::INSTR" +
			@"|TCPIP\d*::(\[[^\]]+\]|[^:\s]+)::\d+::SOCKET" +
			@"|USB\d*::(0x[0-9A-F]+|\d+)::(0x[0-9A-F]+|\d+)::[^:\s]+(::\d+)?::INSTR" +
			@"|ASRL\d*::INSTR)$",
			RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

		public static bool SupportsVisaResourceName(string resourceName)
		{
			return resourceName != null && s_resourceName.IsMatch(resourceName.Trim());
		}
	}
}
