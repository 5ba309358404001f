/* Sample VXIplug&play driver header for the example host. */
#include <visa.h>

ViStatus _VI_FUNC hp34401a_init (ViRsrc resourceName, ViBoolean idQuery, ViBoolean resetDevice, ViSession *vi);
ViStatus _VI_FUNC hp34401a_reset (ViSession vi);
ViStatus _VI_FUNC hp34401a_measureVoltage (ViSession vi, ViInt16 function, ViReal64 *reading);
ViStatus _VI_FUNC hp34401a_close (ViSession vi);
