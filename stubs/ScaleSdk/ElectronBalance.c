/* Stand-in for ElectronBalance.dll, the driver of the 安仕达3代 scale. Plain: the device always opens,
 * ReadWeight gives the weight with the stable light on and returns 0. */
#include "stub_common.h"

int OpenDevice(long long port, long long baud) { stub_log("ElectronBalance OpenDevice %lld %lld", port, baud); return 1; }
long long InitImplement(void) { return 0; }
long long ReadWeight(double *weight, long long *light) { *weight = stub_weight(); *light = 1; return 0; }
int CloseDevice(void) { stub_log("ElectronBalance CloseDevice"); return 1; }
