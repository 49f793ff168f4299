using System;
using Microsoft.Win32;

namespace Client_Function
{
    /// <summary>
    /// Registry writes.
    /// </summary>
    public class RegisterTool
    {
        /// <summary>
        /// Writes the value under the full key path (such as "HKEY_LOCAL_MACHINE\..."), creating
        /// the key when missing; false when the write failed.
        /// </summary>
        public static bool SetValue(string keyPath, string name, string value)
        {
            try
            {
                Registry.SetValue(keyPath, name, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
