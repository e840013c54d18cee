/* Stand-in for Pethnet.dll, the PLU download library of the 太航格式2 label scale. Plain: dnallprice
 * returns 1 (downloaded) when the PLU file can be opened, -1 (open error) otherwise. */
#include "stub_common.h"

int dnallprice(void *hwnd, const char *ip, const char *file)
{
    int n = stub_lines(file);
    stub_log("Pethnet dnallprice %s %d", ip, n);
    return n < 0 ? -1 : 1;
}
