/*
 * Edits one key of an INI file by rewriting the whole file. IniWriteValue reads every line in the
 * system code page, finds the section header and the key inside that section, replaces or inserts
 * the key=value line, then writes all the lines back. Nothing is cached between calls, so each
 * write sees the file as it stands on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>An INI file ([section] / key=value lines), read and written as plain text in the system code page.</summary>
    public class INIFileService
    {
        private readonly string path;

        public INIFileService(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>Sets key=value in the section, adding the section or key when missing.</summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // A missing file counts as empty, so the first write creates the file with the section
            // and the key.
            var lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            int sectionLine = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    // The matched section ends at the next header; when no header follows it, end
                    // stays at the line count.
                    if (sectionLine >= 0) { end = i; break; }
                    if (string.Equals(t.Substring(1, t.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase)) sectionLine = i;
                }
            }
            string entry = Key + "=" + Value;
            if (sectionLine < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(entry);
            }
            else
            {
                int keyLine = -1;
                for (int i = sectionLine + 1; i < end; i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase)) { keyLine = i; break; }
                }
                if (keyLine >= 0) lines[keyLine] = entry;
                else
                {
                    // After the section's last non-blank line.
                    int at = end;
                    while (at > sectionLine + 1 && lines[at - 1].Trim().Length == 0) at--;
                    // Example: with lines [A], x=1, a blank line and [B], writing y=2 to A gives
                    // end 3, and the loop moves at back to 2, so y=2 lands right after x=1.
                    lines.Insert(at, entry);
                }
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }
    }
}
