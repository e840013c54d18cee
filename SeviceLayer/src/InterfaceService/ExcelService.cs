/*
 * ExportExcel picks the separator from the file extension and makes sure the target folder exists.
 * It then writes the header and each row, sending every value through Cell, which quotes it for
 * CSV or flattens it for tab-separated output.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Writes a table as a text sheet that Excel opens: comma-separated for a .csv path,
    /// tab-separated otherwise; header row first, UTF-8 with BOM.</summary>
    public static class ExcelService
    {
        public static void ExportExcel(DataTable table, string path)
        {
            bool csv = string.Equals(Path.GetExtension(path), ".csv", System.StringComparison.OrdinalIgnoreCase);
            string sep = csv ? "," : "\t";
            // GetFullPath resolves a bare file name against the current directory, so the folder
            // name is never empty.
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            // The false argument overwrites any existing file. The byte order mark lets Excel
            // recognise the file as UTF-8, so non-ASCII text displays correctly.
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(true)))
            {
                writer.WriteLine(string.Join(sep, table.Columns.Cast<DataColumn>().Select(c => Cell(c.ColumnName, csv))));
                foreach (DataRow row in table.Rows)
                {
                    // A DBNull cell's ToString is empty, so database nulls are written as empty
                    // cells.
                    writer.WriteLine(string.Join(sep, row.ItemArray.Select(v => Cell(v == null ? "" : v.ToString(), csv))));
                }
            }
        }

        private static string Cell(string value, bool csv)
        {
            if (csv)
            {
                // A value containing a comma, quote or line break is wrapped in quotes with each
                // quote doubled; for example, a"b becomes "a""b".
                return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
            }
            // Tabs and line breaks become spaces, so each row stays on one line with the same
            // number of columns.
            return value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
