/* Stand-in for SyncSDK.dll, the SDK of the 壹佳一C-L1 label scale. Plain: any non-zero address is a
 * scale; a task reads its file at once and reports through the callback: code 0 with the line
 * count, or 0x102 (cannot open input file). */
#include "stub_common.h"

typedef void (*progress_cb)(unsigned err, unsigned index, unsigned total, void *user);
typedef struct { unsigned Addr, Port, ProtocolType; } device_info; /* the leading fields */

int SDK_Initialize(void *adjunct) { return 1; }
void SDK_Finalize(void) { }
int SDK_GetDevicesInfo(unsigned addr, device_info *info)
{
    if (!addr) return 0;
    info->Addr = addr;
    return 1;
}
void *SDK_ExecTaskA(unsigned addr, unsigned procType, unsigned dataType, const char *file, progress_cb cb, void *user)
{
    int n = stub_lines(file);
    stub_log("SyncSDK ExecTaskA %u %u %d", addr, dataType, n);
    if (cb) { if (n < 0) cb(0x102, 0, 0, user); else cb(0, (unsigned)n, (unsigned)n, user); }
    return (void *)1;
}
void SDK_WaitForTask(void *task) { }
