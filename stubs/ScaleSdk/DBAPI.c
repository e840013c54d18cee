/* Stand-in for DBAPI.dll, the PLU download library of the 数衡格式1 label scales. Plain: open and
 * close succeed (0); DB_Write_Plu_File returns 0 when the PLU file can be opened, 1 otherwise. */
#include "stub_common.h"

int DB_Open(const char *ip) { stub_log("DBAPI DB_Open %s", ip); return 0; }
int DB_Close(const char *ip) { stub_log("DBAPI DB_Close %s", ip); return 0; }
int DB_GetError(char *buf) { return 0; }
int DB_Write_Plu_File(const char *ipList, const char *file)
{
    int n = stub_lines(file);
    stub_log("DBAPI DB_Write_Plu_File %s %d", ipList, n);
    return n < 0 ? 1 : 0;
}
