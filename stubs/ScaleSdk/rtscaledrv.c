/* Stand-in for rtscaledrv.dll, the PLU download library of the 容大 / 顶尖 (RLS1000, LS6) label
 * scales. Plain: connect, clear, transfer and disconnect succeed (0) and are logged. */
#include "stub_common.h"

int rtscaleConnectEx(const char *zkFile, const char *cfgFile, const char *ip) { stub_log("rtscale ConnectEx %s", ip); return 0; }
int rtscaleDisConnectEx(const char *ip) { stub_log("rtscale DisConnectEx %s", ip); return 0; }
int rtscaleClearPLUData(void) { stub_log("rtscale ClearPLUData"); return 0; }
int rtscaleTransferPLUCluster(void *plu4) { stub_log("rtscale TransferPLUCluster"); return 0; }
int rtscaleTransferHotkey(int *keys, int page) { stub_log("rtscale TransferHotkey %d", page); return 0; }
