using Microsoft.Win32;

namespace CyraTro.Core
{
    /// <summary>
    /// Reads and writes string values under a per-user key that is derived from the parent of the
    /// key passed in.
    /// </summary>
    public class RegistryManager
    {
        RegistryKey rootKey;                    // registry root
        string keyName;                         // registry name root

        public RegistryManager(RegistryKey root)
        {
            // The parent key is opened read only and is used only for its full name, because the
            // static Registry methods take a path; it is closed once the name is read.
            this.rootKey = GetParent(root);
            this.keyName = rootKey.Name;
            rootKey.Close();
        }

        /// <summary>
        /// Get Windows registry item
        /// </summary>
        /// <param name="subKey">Windows registry value name</param>
        /// <param name="defaultValue">value returned when the item does not exist</param>
        public string GetValue(string subKey, string defaultValue)                 // get item from Windows registry
        {
            string returnValue;

            try
            {
                // A value that exists but is not a string fails the cast and yields an empty
                // string, not the default.
                returnValue = (string)Registry.GetValue(keyName, subKey, defaultValue);
            }
            catch (System.Exception)
            {
                return "";
            }
            return returnValue;
        }

        public void SetValue(string subKey, string value)      // set item from Windows registry
        {
            try
            {
                // Errors on writing are swallowed, so a failed write is silent.
                Registry.SetValue(keyName, subKey, value);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Strips the first segment (the hive) and the last segment from the name; for
        /// "HKEY_CURRENT_USER\A\B" this gives "A\" and opens HKCU\A.
        /// </summary>
        private RegistryKey GetParent(RegistryKey value)
        {
            int si = value.Name.IndexOf(@"\");
            int li = value.Name.LastIndexOf(@"\");
            string name = value.Name.Substring(si + 1, li - si);
            RegistryKey pr = Registry.CurrentUser.OpenSubKey(name);
            if (pr != null)
                return pr;
            else
                return null;
        }
    }
}
