/* Stand-in for ElectronBalance.dll, the driver of the 安仕达3代 scale. Plain: the device always opens,
 * ReadWeight gives the weight with the stable light on and returns 0. Its longs are 32 bits, as on Windows. */
#include "stub_common.h"

int OpenDevice(int port, int baud) { stub_log("ElectronBalance OpenDevice %d %d", port, baud); return 1; }
int InitImplement(void) { return 0; }
int ReadWeight(double *weight, int *light) { *weight = stub_weight(); *light = 1; return 0; }
int CloseDevice(void) { stub_log("ElectronBalance CloseDevice"); return 1; }
