/* Shared helpers of the scale-SDK stand-ins in this folder (plain stand-ins for the vendor DLLs that
 * 003_ElecGetWeight calls through DllImport; each .c file here is built into lib<DllName>.so and mapped
 * by 003_ElecGetWeight/ElecGetWeight.dll.config).
 * SCALESDK_WEIGHT  the weight (kg) the stand-in scale shows, default 0;
 * SCALESDK_REPLY   if set, the raw reply text a weighing call returns instead;
 * SCALESDK_LOG     if set, a file each call is appended to (print text, drawer, downloads). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <dirent.h>
#include <strings.h>

static double stub_weight(void) { const char *w = getenv("SCALESDK_WEIGHT"); return w ? atof(w) : 0.0; }

static void stub_log(const char *fmt, ...)
{
    const char *path = getenv("SCALESDK_LOG");
    FILE *f;
    va_list ap;
    if (!path || !(f = fopen(path, "a"))) return;
    va_start(ap, fmt); vfprintf(f, fmt, ap); va_end(ap);
    fputc('\n', f); fclose(f);
}

/* Writes the reply (SCALESDK_REPLY or the given text) into a fixed-size buffer the caller filled
 * with '0', without a terminator past the buffer. */
static void stub_fill(char *buf, int size, const char *text)
{
    const char *r = getenv("SCALESDK_REPLY");
    size_t n = strlen(r ? r : text);
    memcpy(buf, r ? r : text, n < (size_t)size ? n : (size_t)size);
}

static char *stub_reply(const char *text) { const char *r = getenv("SCALESDK_REPLY"); return strdup(r ? r : text); }

/* Copies a path named the Windows way with its backslashes turned into slashes. */
static void stub_unix_path(char *path, size_t size, const char *winpath)
{
    snprintf(path, size, "%s", winpath);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
}

/* Opens a file named the Windows way (backslashes, any letter case of the file name). */
static FILE *stub_open(const char *winpath)
{
    char path[8192], dir[4096], *slash;
    FILE *f; DIR *d; struct dirent *e;
    if (!winpath) return NULL;
    stub_unix_path(path, sizeof path, winpath);
    if ((f = fopen(path, "r"))) return f;
    snprintf(dir, sizeof dir, "%s", path);
    slash = strrchr(dir, '/');
    if (!slash) return NULL;
    *slash = 0;
    if (!(d = opendir(*dir ? dir : "/"))) return NULL;
    while ((e = readdir(d)))
        if (!strcasecmp(e->d_name, slash + 1)) { snprintf(path, sizeof path, "%s/%s", dir, e->d_name); f = fopen(path, "r"); break; }
    closedir(d);
    return f;
}

/* Number of lines in a file, or -1 when it cannot be opened. */
static int stub_lines(const char *winpath)
{
    FILE *f = stub_open(winpath);
    int c, n = 0, last = '\n';
    if (!f) return -1;
    while ((c = fgetc(f)) != EOF) { if (c == '\n') n++; last = c; }
    fclose(f);
    return last == '\n' ? n : n + 1;
}
