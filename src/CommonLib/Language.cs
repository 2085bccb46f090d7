/*
 * Builds, once through the static m_instance, an id-to-text table for each LANGUAGE_TYPE that has
 * an embedded resource, and resolves ids in the current language. The constructor reads the
 * registry language first, then each resource; GetText only reads the tables, so CurrentLanguage
 * can be switched later without reloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CommonLib
{
    /// <summary>
    /// 언어별 문자열 테이블 (어셈블리에 포함된 Strings/[LANGUAGE_TYPE].txt, 한 줄에 "ID=문자열").
    /// </summary>
    public class Language
    {
        private static readonly Language m_instance = new Language();

        private readonly Dictionary<LANGUAGE_TYPE, Dictionary<string, string>> m_dicTables = new Dictionary<LANGUAGE_TYPE, Dictionary<string, string>>();

        private Language()
        {
            // 레지스트리 Common/Language, 없으면 ENGLISH
            string strLanguage = CommUtil.GetRegValueEx("Common", "Language");
            // The setting is a number, e.g. "1" gives KOREAN and "0" ENGLISH.
            CurrentLanguage = strLanguage != null ? (LANGUAGE_TYPE)Convert.ToInt32(strLanguage) : LANGUAGE_TYPE.ENGLISH;
            foreach (LANGUAGE_TYPE lang in Enum.GetValues(typeof(LANGUAGE_TYPE)))
            {
                // The resource name comes from the enum name, e.g. CommonLib.Strings.KOREAN.txt; a
                // language without one gets no table and is left out of Languages.
                Stream stream = typeof(Language).Assembly.GetManifestResourceStream("CommonLib.Strings." + lang + ".txt");
                if (stream == null)
                {
                    continue;
                }

                Dictionary<string, string> table = new Dictionary<string, string>();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    string strLine;
                    while ((strLine = reader.ReadLine()) != null)
                    {
                        int nSeparator = strLine.IndexOf('=');
                        // Lines without '=' or starting with it are skipped; only the first '='
                        // splits, so "A=b=c" maps A to "b=c", and a repeated id keeps its last
                        // value.
                        if (nSeparator > 0)
                        {
                            table[strLine.Substring(0, nSeparator).Trim()] = strLine.Substring(nSeparator + 1).Trim();
                        }
                    }
                }
                m_dicTables[lang] = table;
            }
        }

        public static Language GetInstance()
        {
            return m_instance;
        }

        public LANGUAGE_TYPE CurrentLanguage { get; set; }

        /// <summary>
        /// 문자열 테이블이 있는 언어들.
        /// </summary>
        public IEnumerable<LANGUAGE_TYPE> Languages
        {
            get { return m_dicTables.Keys; }
        }

        /// <summary>
        /// 현재 언어의 문자열. 테이블에 없는 id는 id 그대로 돌려줌.
        /// </summary>
        public string GetText(string id)
        {
            Dictionary<string, string> table;
            string strText;
            // A null id, no table for the current language, or an unknown id all return the id,
            // e.g. "IDS_X" stays "IDS_X".
            if (id != null && m_dicTables.TryGetValue(CurrentLanguage, out table) && table.TryGetValue(id, out strText))
            {
                return strText;
            }
            return id;
        }
    }
}
