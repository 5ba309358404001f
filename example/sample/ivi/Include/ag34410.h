/* Sample IVI-C driver header for the example host. */
#include <visa.h>

ViStatus _VI_FUNC ag34410_init (ViRsrc resourceName, ViBoolean idQuery, ViBoolean reset, ViSession *vi);
ViStatus _VI_FUNC ag34410_Read (ViSession vi, ViInt32 maxTime, ViReal64 *reading);
ViStatus _VI_FUNC ag34410_close (ViSession vi);
