/* Stand-in for TransferEth.dll, the PLU download library of the 托利多 label scales (reads
 * Transscale.ini). Plain: logs the call and returns 0. */
#include "stub_common.h"

int Transfer_Ethernet(const char *iniFile) { stub_log("TransferEth Transfer_Ethernet %s", iniFile); return 0; }
