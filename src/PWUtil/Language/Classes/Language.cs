using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PWUtil.Language.Classes
{
    /// <summary>
    /// A language file in INI form: "[section]" lines, each followed by "key=value" lines.
    /// </summary>
    public class Language
    {
        private Dictionary<string, string> m_Entries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads path\filename.languagecode as UTF-8. Without that file every lookup gives its
        /// default. Name and LCID identify the language for the caller and are not kept.
        /// </summary>
        public Language(string path, string filename, string languagecode, string languagename, int lcid)
        {
            string file = Path.Combine(path, filename + "." + languagecode);
            if (File.Exists(file))
            {
                string section = "";
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string entry = line.TrimStart();
                    int separator = entry.IndexOf('=');
                    if (entry.StartsWith("[") && entry.TrimEnd().EndsWith("]"))
                    {
                        section = entry.Trim().Trim('[', ']');
                    }
                    else if (separator > 0)
                    {
                        // Values stay as written; callers split "text|tooltip" themselves.
                        m_Entries[GetEntryKey(section, entry.Substring(0, separator).TrimEnd())] = entry.Substring(separator + 1);
                    }
                }
            }
        }

        /// <summary>
        /// The value of key in section, or defaultvalue when the file has no such entry.
        /// </summary>
        public string GetString(string section, string key, string defaultvalue)
        {
            string value;
            if (m_Entries.TryGetValue(GetEntryKey(section, key), out value))
            {
                return value;
            }

            return defaultvalue;
        }

        private static string GetEntryKey(string section, string key)
        {
            // Section and key names hold no line breaks, so this joins them without ambiguity.
            return section + "\n" + key;
        }
    }
}
