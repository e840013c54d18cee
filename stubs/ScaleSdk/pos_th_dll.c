/* Stand-in for pos_th_dll.dll, the driver of the 寺岗RM5800 and 台衡ACS-S313/363 scales. Plain: opens
 * always succeed; a reading is "1<weight 7 chars>P" with return code 240 (SCALESDK_REPLY="1.250"
 * gives the plain form the RM5800 branch reads). The string is malloc'd: Mono frees it. */
#include "stub_common.h"

int OpenADCom(int port, int baud) { stub_log("pos_th OpenADCom %d %d", port, baud); return 1; }
int CloseADCom(void) { stub_log("pos_th CloseADCom"); return 1; }
int read_standard(char **buf)
{
    char text[32];
    snprintf(text, sizeof text, "1%07.3fP", stub_weight());
    *buf = stub_reply(text);
    return 240;
}
