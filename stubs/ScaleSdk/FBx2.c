/* Stand-in for FBx2.dll, the PLU download library of the 商盛SS01 label scale. Plain: DownAllPLU
 * returns 1 (sent) when the PLU file can be opened, -5 (file missing) otherwise. */
#include "stub_common.h"

int DownAllPLU(void *hwnd, int scaleNo, const char *ip, const char *file, int comStyle, char flag, int sm, int fb)
{
    int n = stub_lines(file);
    stub_log("FBx2 DownAllPLU %d %s %d", scaleNo, ip, n);
    return n < 0 ? -5 : 1;
}
