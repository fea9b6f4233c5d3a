using Microsoft.Win32;

namespace PWUtil5
{
    /// <summary>
    /// String settings in the registry.
    /// </summary>
    public static class clsRegistry
    {
        /// <summary>
        /// The value key under HKEY_CURRENT_USER\path\section, or defaultvalue when it is absent.
        /// </summary>
        public static string GetSettingExt(string path, string section, string key, string defaultvalue)
        {
            return GetRegValueString(Registry.CurrentUser, path, section, key, defaultvalue);
        }

        public static void SaveSettingExt(string path, string section, string key, string value)
        {
            SetRegValue(Registry.CurrentUser, path, section, key, value);
        }

        /// <summary>
        /// The value valuename under root\name\subkey (subkey "" for none), or defaultvalue when
        /// it is absent.
        /// </summary>
        public static string GetRegValueString(RegistryKey root, string name, string subkey, string valuename, string defaultvalue)
        {
            using (RegistryKey key = root.OpenSubKey(GetKeyPath(name, subkey)))
            {
                object value = (key == null) ? null : key.GetValue(valuename);
                return (value == null) ? defaultvalue : value.ToString();
            }
        }

        public static void SetRegValue(RegistryKey root, string name, string subkey, string valuename, string value)
        {
            using (RegistryKey key = root.CreateSubKey(GetKeyPath(name, subkey)))
            {
                key.SetValue(valuename, value);
            }
        }

        private static string GetKeyPath(string name, string subkey)
        {
            return string.IsNullOrEmpty(subkey) ? name : name + "\\" + subkey;
        }
    }
}
