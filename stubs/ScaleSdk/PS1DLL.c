/* Stand-in for PS1DLL.dll, the driver of the 顶尖PS1XD scale. Plain: the port always opens and
 * GetAllValue answers "0;<weight>KG" (a malloc'd string: Mono frees it). */
#include "stub_common.h"

void CreateComm(void) { stub_log("PS1 CreateComm"); }
int openport(const char *port, int baud) { stub_log("PS1 openport %s %d", port, baud); return 1; }
char *GetAllValue(void) { char text[32]; snprintf(text, sizeof text, "0;%.3fKG", stub_weight()); return stub_reply(text); }
void closeport(void) { stub_log("PS1 closeport"); }
void destoryComm(void) { stub_log("PS1 destoryComm"); }
