/* Stand-in for the vendor library ZMPrnSaleDLL.dll (LoadDataAndPrint: prints a sale from the local
 * database with a report layout). No printer here: it checks that the database and layout files exist
 * (paths named the Windows way, backslashes turned into slashes as in stubs/ScaleSdk), appends one line
 * naming the job to $ZMPRNSALE_LOG when that is set, and returns 1 (0 when a file is missing). */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

static int readable(const char *winpath)
{
    char path[4096];
    snprintf(path, sizeof path, "%s", winpath);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    return access(path, R_OK) == 0;
}

int LoadDataAndPrint(const char *db, const char *printer, const char *rep, const char *billno, double vipye, int fenye, const char *store)
{
    int ok = readable(db) && readable(rep);
    const char *log = getenv("ZMPRNSALE_LOG");
    if (log) {
        FILE *f = fopen(log, "a");
        if (f) { fprintf(f, "%s|%s|%s|%.2f|%d|%s|%d\n", printer, rep, billno, vipye, fenye, store, ok); fclose(f); }
    }
    return ok;
}
