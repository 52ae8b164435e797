// IniFiles: the POS account link's settings file (Windows profile-string style .ini), read and
// written from managed code so it works off Windows too. Sections and keys match without regard to
// letter case, as Windows' profile functions do; values are trimmed and lose one pair of
// surrounding quotes. A missing file, section or key gives the caller's default.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace POSAcctLink
{
    public static class IniFiles
    {
        public static string ReadValue(string sSection, string sKey, string sPath, string sDefault = "")
        {
            // A null or empty path, or one that does not exist, returns the default without
            // touching the file system further.
            if (string.IsNullOrEmpty(sPath) || !File.Exists(sPath)) return sDefault;
            string sCurrent = null;
            // Reading and writing both use Encoding.Default, so a value written by WriteValue
            // reads back with the same characters.
            foreach (string sRaw in File.ReadAllLines(sPath, Encoding.Default))
            {
                string sLine = sRaw.Trim();
                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    sCurrent = sLine.Substring(1, sLine.Length - 2).Trim();
                    continue;
                }
                // Lines before the first header, and lines in other sections, are skipped; if a
                // section name appears twice, both copies are searched.
                if (sCurrent == null || !string.Equals(sCurrent, sSection, StringComparison.OrdinalIgnoreCase)) continue;
                int iEq = sLine.IndexOf('=');
                // A line with no '=' or starting with '=' has no key and is skipped. A ';' comment
                // such as ";KEY=x" does contain '=', so it needs the separate StartsWith check.
                if (iEq <= 0 || sLine.StartsWith(";")) continue;
                if (!string.Equals(sLine.Substring(0, iEq).Trim(), sKey, StringComparison.OrdinalIgnoreCase)) continue;
                string sValue = sLine.Substring(iEq + 1).Trim();
                // One matching pair of quotes is removed, so "abc" gives abc; 'abc" keeps both
                // marks, and a lone " is kept because it is shorter than two characters.
                if (sValue.Length >= 2 && (sValue[0] == '"' || sValue[0] == '\'') && sValue[sValue.Length - 1] == sValue[0])
                    sValue = sValue.Substring(1, sValue.Length - 2);
                return sValue;
            }
            return sDefault;
        }

        /// <summary>
        /// The whole file is read, changed in memory and written back. The first matching key in
        /// the first matching section is replaced; otherwise a new line is added.
        /// </summary>
        public static void WriteValue(string sSection, string sKey, string sValue, string sPath)
        {
            List<string> lines = File.Exists(sPath) ? new List<string>(File.ReadAllLines(sPath, Encoding.Default)) : new List<string>();
            string sNew = sKey + "=" + sValue;
            int iSection = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string sLine = lines[i].Trim();
                bool bHeader = sLine.StartsWith("[") && sLine.EndsWith("]");
                if (bHeader)
                {
                    // Reaching the next header after the found section ends the search, so later
                    // copies of the same section are never changed.
                    if (iSection >= 0) break;
                    if (string.Equals(sLine.Substring(1, sLine.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase)) iSection = i;
                    continue;
                }
                int iEq = sLine.IndexOf('=');
                if (iSection >= 0 && iEq > 0 && string.Equals(sLine.Substring(0, iEq).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = sNew;
                    File.WriteAllLines(sPath, lines.ToArray(), Encoding.Default);
                    return;
                }
            }
            if (iSection < 0)
            {
                // A section that is not found is added at the end of the file, along with the key.
                lines.Add("[" + sSection + "]");
                lines.Add(sNew);
            }
            else
            {
                // After the section's last non-blank line.
                int iAt = iSection + 1;
                while (iAt < lines.Count && !lines[iAt].Trim().StartsWith("[")) iAt++;
                while (iAt > iSection + 1 && lines[iAt - 1].Trim() == "") iAt--;
                // With the header at index 2, "a=1" at 3, a blank line at 4 and "[X]" at 5, iAt
                // goes forward to 5 and back to 4. The new key goes in at 4, so the blank line
                // stays before [X].
                lines.Insert(iAt, sNew);
            }
            File.WriteAllLines(sPath, lines.ToArray(), Encoding.Default);
        }
    }
}
