using Microsoft.Win32;
using InstallControler.Properties;

namespace InstallControler.OEMControlerClass
{
    /// <summary>
    /// The driver's registry root (the service key, HKLM); it holds the driver-store names of the
    /// INFs, e.g. "oemTouchInf".
    /// </summary>
    public static class DriverRegistryAccess
    {
        public static bool SetRegInfo(string entry, string value)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Settings.Default.InstallServiceRegPath))
                {
                    key.SetValue(entry, value);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// "" when the entry or the root is missing.
        /// </summary>
        public static string GetRegInfo(string entry)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Settings.Default.InstallServiceRegPath))
                {
                    return (null != key) ? (key.GetValue(entry, "") as string ?? "") : "";
                }
            }
            catch
            {
                return "";
            }
        }

        public static void DeleteRegRoot()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Settings.Default.InstallServiceRegPath, false);
        }
    }
}
