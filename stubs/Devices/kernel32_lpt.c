/* Stand-in for the three kernel32.dll calls PrnModelBusiness makes to write to a parallel (LPT) port:
 * CreateFile / WriteFile / CloseHandle. The "port" is a plain file named by the port setting (it must
 * exist, as OPEN_EXISTING asks); the bytes the code sends are appended to it, so a test can read them back. */
#include <fcntl.h>
#include <stdint.h>
#include <unistd.h>

int32_t CreateFile(const char *name, uint32_t access, int32_t share, int32_t sec, int32_t disposition, int32_t flags, int32_t tmpl)
{
    (void)access; (void)share; (void)sec; (void)flags; (void)tmpl;
    int mode = O_WRONLY | O_APPEND;
    if (disposition != 3) mode |= O_CREAT; /* 3 = OPEN_EXISTING */
    return open(name, mode, 0644);         /* -1 = INVALID_HANDLE_VALUE */
}

int32_t WriteFile(int32_t h, const void *buf, int32_t n, int32_t *written, void *overlapped)
{
    (void)overlapped;
    ssize_t w = h < 0 ? -1 : write(h, buf, (size_t)n);
    if (written) *written = w < 0 ? 0 : (int32_t)w;
    return w == n;
}

int32_t CloseHandle(int32_t h)
{
    return h >= 0 && close(h) == 0;
}
