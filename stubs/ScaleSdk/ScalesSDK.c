/* Stand-in for ScalesSDK.dll, the driver of the 壹佳一C-P1 scale. Plain: open, zero, tare and close
 * succeed (1); OPO_GetResult answers "0,0,0,0,<weight>,0" into the caller's 1024-byte buffer. */
#include "stub_common.h"

int OPO_Open(const char *connect) { stub_log("ScalesSDK OPO_Open %s", connect); return 1; }
int OPO_Close(void) { stub_log("ScalesSDK OPO_Close"); return 1; }
int OPO_GetResult(char *buf)
{
    char text[64];
    const char *r = getenv("SCALESDK_REPLY");
    snprintf(text, sizeof text, "0,0,0,0,%.3f,0", stub_weight());
    snprintf(buf, 1024, "%s", r ? r : text);
    return 1;
}
int OPO_Zero(void) { stub_log("ScalesSDK OPO_Zero"); return 1; }
int OPO_Tare(void) { stub_log("ScalesSDK OPO_Tare"); return 1; }
