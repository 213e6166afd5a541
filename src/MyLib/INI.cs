/*
 * Reads an INI file as Shift_JIS text and rereads the whole file on every call. Section names come
 * from bracketed lines, and key lookups go through ReadSection, which gathers the key=value pairs
 * filed under a given section name.
 */
namespace MyLib.INI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    // INIファイルの読み込み (channels.iniはShift_JIS)
    public class INI
    {
        private string sFileName;

        public INI(string path)
        {
            sFileName = path;
        }

        /// <summary>
        /// Returns null when no header matches. Because now is compared by name, pairs under a
        /// later header with the same name are appended as well. Lines without an '=' after the
        /// first character, or starting with ';', are skipped. Keys and values are trimmed, so "ch
        /// = 27" gives ("ch", "27").
        /// </summary>
        private List<KeyValuePair<string, string>> ReadSection(string section)
        {
            List<KeyValuePair<string, string>> list = null;
            string now = null;
            foreach (string line in File.ReadAllLines(sFileName, Encoding.GetEncoding("shift_jis")))
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    now = s.Substring(1, s.Length - 2);
                    if (now == section && list == null)
                    {
                        list = new List<KeyValuePair<string, string>>();
                    }
                }
                else if (now == section && list != null && s.IndexOf('=') > 0 && !s.StartsWith(";"))
                {
                    int i = s.IndexOf('=');
                    list.Add(new KeyValuePair<string, string>(s.Substring(0, i).Trim(), s.Substring(i + 1).Trim()));
                }
            }
            return list;
        }

        public string[] GetAllSection()
        {
            List<string> ret = new List<string>();
            foreach (string line in File.ReadAllLines(sFileName, Encoding.GetEncoding("shift_jis")))
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    ret.Add(s.Substring(1, s.Length - 2));
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// For a missing section, ReadSection's null makes the foreach throw, so the catch returns
        /// the single entry "Error"; a failed file read gives the same result.
        /// </summary>
        public string[] GetAllKey(string section)
        {
            try
            {
                List<string> ret = new List<string>();
                foreach (KeyValuePair<string, string> kv in ReadSection(section))
                {
                    ret.Add(kv.Key);
                }
                return ret.ToArray();
            }
            catch
            {
                return new string[] { "Error" };
            }
        }

        /// <summary>
        /// A missing section or key gives an empty string; among duplicate keys the first wins.
        /// </summary>
        public string GetKeyWord(string section, string key)
        {
            foreach (KeyValuePair<string, string> kv in ReadSection(section) ?? new List<KeyValuePair<string, string>>())
            {
                if (kv.Key == key)
                {
                    return kv.Value;
                }
            }
            return "";
        }
    }
}
