/* Stand-in for the vendor library ZMPrnSaleDLL.dll (LoadDataAndPrint: prints a sale from the local
 * database with a report layout). No printer here: it checks that the database and layout files exist,
 * appends one line naming the job to $ZMPRNSALE_LOG when that is set, and returns 1 (0 when a file is missing). */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

int LoadDataAndPrint(const char *db, const char *printer, const char *rep, const char *billno, double vipye, int fenye, const char *store)
{
    int ok = access(db, R_OK) == 0 && access(rep, R_OK) == 0;
    const char *log = getenv("ZMPRNSALE_LOG");
    if (log) {
        FILE *f = fopen(log, "a");
        if (f) { fprintf(f, "%s|%s|%s|%.2f|%d|%s|%d\n", printer, rep, billno, vipye, fenye, store, ok); fclose(f); }
    }
    return ok;
}
