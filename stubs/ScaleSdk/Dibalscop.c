/* Stand-in for Dibalscop.dll, the PLU download library of the 迪宝 label scales (reads
 * dibalscopScales.ini and dibalscopItems.txt). Plain: DataSend answers "OK" (malloc'd: Mono frees
 * it). */
#include "stub_common.h"

char *DataSend(void) { stub_log("Dibalscop DataSend"); return strdup("OK"); }
