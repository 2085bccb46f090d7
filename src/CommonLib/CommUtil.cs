/*
 * Reads string settings from the current user's registry under one fixed root, and gives the
 * program folder; Language's constructor reads its language setting through GetRegValueEx.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace CommonLib
{
    public static class CommUtil
    {
        private const string REG_ROOT = @"Software\CMS\";

        /// <summary>
        /// HKEY_CURRENT_USER\Software\CMS\[section] 의 문자열 값. 없으면 null.
        /// </summary>
        public static string GetRegValueEx(string section, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_ROOT + section))
            {
                if (key == null)
                {
                    return null;
                }

                object value = key.GetValue(name);
                // Other value kinds come back through ToString, e.g. a DWORD 1 becomes "1".
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>
        /// CONSOLE_SYSTEM.xml이 있는 폴더 (실행 프로그램의 폴더).
        /// </summary>
        public static string GetDBPath()
        {
            // Trailing separators are trimmed, e.g. C:\App\ becomes C:\App.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
