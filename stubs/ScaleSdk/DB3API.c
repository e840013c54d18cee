/* Stand-in for DB3API.dll, the PLU download library of the 数衡格式2 label scales. Plain: logs the
 * call and writes an empty result (error) file. */
#include "stub_common.h"

void DB3DownloadPLUSimple(const char *defineFile, const char *resultFile)
{
    char path[4096];
    FILE *f;
    stub_unix_path(path, sizeof path, resultFile);
    stub_log("DB3API DB3DownloadPLUSimple %s", defineFile);
    if ((f = fopen(path, "w"))) fclose(f);
}
