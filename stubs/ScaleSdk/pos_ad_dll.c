/* Stand-in for pos_ad_dll.dll, the driver of the 中科英泰 (ACS-S series / ACS-S373) scales with
 * built-in receipt printer and cash drawer. Plain: opens always succeed, a reading is
 * "1<weight 7 chars>P" padded to 18 bytes with return code 240, printing and the drawer are logged. */
#include "stub_common.h"

static void acs_read(char *buf, int size)
{
    char text[32];
    snprintf(text, sizeof text, "1%07.3fP", stub_weight());
    stub_fill(buf, size, text);
}

int OpenADCom_stdcall(unsigned port, unsigned baud) { stub_log("pos_ad OpenADCom_stdcall %u %u", port, baud); return 1; }
void CloseADCom_stdcall(void) { stub_log("pos_ad CloseADCom_stdcall"); }
int read_standard_stdcall(char *buf) { acs_read(buf, 18); return 240; }
int set_tare_bykey_stdcall(char *buf) { stub_log("pos_ad set_tare_bykey_stdcall"); return 0; }
int send_zero_stdcall(void) { stub_log("pos_ad send_zero_stdcall"); return 0; }
int PrintText_stdcall(const char *text, int fontSize) { stub_log("pos_ad PrintText %d %s", fontSize, text); return 0; }
int BeginPrint_stdcall(int printerType) { stub_log("pos_ad BeginPrint %d", printerType); return 0; }
int OpenCashDrawerEx_stdcall(void) { stub_log("pos_ad OpenCashDrawerEx"); return 0; }
int OpenADCom(unsigned port, unsigned baud) { stub_log("pos_ad OpenADCom %u %u", port, baud); return 1; }
void CloseADCom(void) { stub_log("pos_ad CloseADCom"); }
int read_standard(char *buf, int size) { acs_read(buf, size); return 240; }
