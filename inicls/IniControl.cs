// The settings files (inicls.IniControl): getIni/setIni on plain UTF-8 .ini files, as Win32's profile calls do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace dravalio.schoolmaster.inicls
{
    public static class IniControl
    {
        // Value of key in [section] of file; "error" when the file, section or key is missing.
        public static string getIni(this string file, string section, string key)
        {
            try
            {
                string[] lines = File.ReadAllLines(file.Replace('\\', '/'), Encoding.UTF8);
                int i = Find(lines, section, key, out _);
                return i < 0 ? "error" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
            catch (IOException) { return "error"; }
        }

        // Writes key=value in [section] of file, making the file, section or key as needed.
        public static void setIni(this string file, string section, string key, string value)
        {
            string path = file.Replace('\\', '/');
            try
            {
                string[] lines = File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0];
                var list = new List<string>(lines);
                int i = Find(lines, section, key, out int end);
                string line = key + "=" + value;
                if (i >= 0) list[i] = line;
                else if (end >= 0) list.Insert(end, line);
                else { list.Add("[" + section + "]"); list.Add(line); }
                File.WriteAllLines(path, list);
            }
            catch (IOException) { }
        }

        // Line of key in [section] (-1 if none); end: the line after the section's last entry (-1 if no section).
        static int Find(string[] lines, string section, string key, out int end)
        {
            end = -1;
            bool inside = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string l = lines[i].Trim();
                if (l.StartsWith("[") && l.Contains("]"))
                {
                    inside = Same(l.Substring(1, l.IndexOf(']') - 1), section);
                    if (inside && end < 0) end = i + 1;
                    continue;
                }
                if (!inside || l == "") continue;
                end = i + 1;
                int eq = l.IndexOf('=');
                if (eq > 0 && Same(l.Substring(0, eq), key)) return i;
            }
            return -1;
        }

        static bool Same(string a, string b) => string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
