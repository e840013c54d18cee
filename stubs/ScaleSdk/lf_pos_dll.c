/* Stand-in for lf_pos_dll.dll, the driver of the 龙飞PC秤 scale. Plain: a reading is
 * "1 <weight 5 chars>" (1 = stable) padded to 18 bytes; zero and tare are logged. */
#include "stub_common.h"

int read_standard(char *buf)
{
    char text[32];
    snprintf(text, sizeof text, "1 %05.3f", stub_weight());
    stub_fill(buf, 18, text);
    return 0;
}
int send_zero(void) { stub_log("lf_pos send_zero"); return 0; }
int clear_tare(char *buf) { stub_log("lf_pos clear_tare"); return 0; }
