using System;
using System.Collections.Generic;
using System.IO;

namespace WINAPI
{
    /// <summary>
    /// The private profile functions of kernel32, which is not here: reads and writes an INI text
    /// file of [section] and key=value lines. Names match without case; the file name is taken as
    /// given, relative to the working directory.
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// Returns nDefault when the file, the section or the key is missing or the value is not a
        /// number.
        /// </summary>
        public static int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
        {
            List<string> lines = ReadLines(lpFileName);
            int iEnd, iValue;
            int iKey = FindKey(lines, lpAppName, lpKeyName, out iEnd);

            if (iKey < 0 || !int.TryParse(lines[iKey].Substring(lines[iKey].IndexOf('=') + 1).Trim(), out iValue))
                return nDefault;
            return iValue;
        }

        /// <summary>
        /// Replaces the key's line, or adds it at the end of its section, adding the section at the
        /// end of the file when it is missing.
        /// </summary>
        public static bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            List<string> lines = ReadLines(lpFileName);
            int iEnd;
            int iKey = FindKey(lines, lpAppName, lpKeyName, out iEnd);
            string szLine = lpKeyName + "=" + lpString;

            if (iKey >= 0)
            {
                lines[iKey] = szLine;
            }
            else
            {
                if (iEnd < 0)
                {
                    lines.Add("[" + lpAppName + "]");
                    iEnd = lines.Count;
                }
                lines.Insert(iEnd, szLine);
            }
            File.WriteAllLines(lpFileName, lines);
            return true;
        }

        static List<string> ReadLines(string lpFileName)
        {
            return File.Exists(lpFileName) ? new List<string>(File.ReadAllLines(lpFileName)) : new List<string>();
        }

        /// <summary>
        /// Returns the line of the key, or -1. iEnd is the line after the section's last entry, or
        /// -1 when there is no such section.
        /// </summary>
        static int FindKey(List<string> lines, string lpAppName, string lpKeyName, out int iEnd)
        {
            bool bInSection = false;

            iEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string szLine = lines[i].Trim();
                if (szLine.StartsWith("["))
                {
                    bInSection = string.Equals(szLine.Trim('[', ']'), lpAppName, StringComparison.OrdinalIgnoreCase);
                    if (bInSection)
                        iEnd = i + 1;
                }
                else if (bInSection && szLine.Length > 0)
                {
                    iEnd = i + 1;
                    int p = szLine.IndexOf('=');
                    if (p > 0 && string.Equals(szLine.Substring(0, p).Trim(), lpKeyName, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
