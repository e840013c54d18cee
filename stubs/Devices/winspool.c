/* Stand-in for the winspool.drv calls the checkout makes: RawPrinterHelper's raw print job
 * (OpenPrinterA, StartDocPrinterA, StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter,
 * ClosePrinter) and SetDefaultPrinter. The "printer queue" is a plain file named by the printer name
 * (it must exist, as an installed printer must); the raw bytes are appended to it for a test to read back. */
#include <fcntl.h>
#include <stdint.h>
#include <unistd.h>

int32_t OpenPrinterA(const char *name, intptr_t *handle, void *defaults)
{
    (void)defaults;
    int fd = name ? open(name, O_WRONLY | O_APPEND) : -1;
    *handle = fd < 0 ? 0 : (intptr_t)fd + 1; /* 0 = no handle */
    return fd >= 0;
}
int32_t ClosePrinter(intptr_t h) { return h > 0 && close((int)(h - 1)) == 0; }
int32_t StartDocPrinterA(intptr_t h, int32_t level, void *docinfo) { (void)level; (void)docinfo; return h > 0; }
int32_t EndDocPrinter(intptr_t h) { return h > 0; }
int32_t StartPagePrinter(intptr_t h) { return h > 0; }
int32_t EndPagePrinter(intptr_t h) { return h > 0; }
int32_t WritePrinter(intptr_t h, const void *bytes, int32_t count, int32_t *written)
{
    ssize_t w = h > 0 ? write((int)(h - 1), bytes, (size_t)count) : -1;
    *written = w < 0 ? 0 : (int32_t)w;
    return w == count;
}
int32_t SetDefaultPrinter(const char *name) { return name != 0; }
