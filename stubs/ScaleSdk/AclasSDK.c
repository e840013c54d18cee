/* Stand-in for AclasSDK.dll, the SDK of the 顶尖 (新SDK格式) label scales. Plain: any non-zero
 * address is a scale; a task reads its file at once and reports through the callback: code 0 with
 * the line count, or 0x102 (cannot open input file). */
#include "stub_common.h"

typedef void (*progress_cb)(unsigned err, unsigned index, unsigned total, void *user);
typedef struct { unsigned ProtocolType, Addr, Port; } device_info; /* the leading fields */

int AclasSDK_Initialize(void *adjunct) { return 1; }
void AclasSDK_Finalize(void) { }
int AclasSDK_GetDevicesInfo(unsigned addr, unsigned port, unsigned protocol, device_info *info)
{
    if (!addr) return 0;
    info->ProtocolType = protocol; info->Addr = addr; info->Port = port;
    return 1;
}
void *AclasSDK_ExecTaskA(unsigned addr, unsigned port, unsigned protocol, unsigned procType, unsigned dataType,
                         const char *file, progress_cb cb, void *user)
{
    int n = stub_lines(file);
    stub_log("AclasSDK ExecTaskA %u %d", addr, n);
    if (cb) { if (n < 0) cb(0x102, 0, 0, user); else cb(0, (unsigned)n, (unsigned)n, user); }
    return (void *)1;
}
void AclasSDK_WaitForTask(void *task) { }
