/* Stand-in for ACS_FBd200.dll, the PLU download library of the 太航 (格式1/3/4) label scales. Plain: DownAllPLU
 * returns 1 (sent) when the PLU file can be opened, -5 (file missing) otherwise. */
#include "stub_common.h"

int DownAllPLU(void *hwnd, int scaleNo, const char *ip, const char *file, int comStyle, char flag, int sm, int fb)
{
    int n = stub_lines(file);
    stub_log("ACS_FBd200 DownAllPLU %d %s %d", scaleNo, ip, n);
    return n < 0 ? -5 : 1;
}
