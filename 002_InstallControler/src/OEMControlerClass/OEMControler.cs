using System.Text;
using InstallControler.AppInformation;

namespace InstallControler.OEMControlerClass
{
    /// <summary>
    /// Puts the driver INFs into the system's driver store and takes them out again.
    /// </summary>
    public static class OEMControler
    {
        private const int SPOST_PATH = 1;

        /// <summary>
        /// Copies the INF into the driver store; oem receives the name the system gave it
        /// (oemNN.inf).
        /// </summary>
        public static bool CallSetupCopyOEMInf(string inf, ref string oem)
        {
            StringBuilder dest = new StringBuilder(260);
            int size = 0;
            if (!SetupApi.SetupCopyOEMInf(inf, "", SPOST_PATH, 0, dest, dest.Capacity, ref size, System.IntPtr.Zero))
            {
                return false;
            }
            oem = System.IO.Path.GetFileName(dest.ToString());
            return true;
        }

        public static bool CallSetupUninstallOEMInf(string oemInf)
        {
            return SetupApi.SetupUninstallOEMInf(oemInf, 0, System.IntPtr.Zero);
        }

        /// <summary>
        /// The system's INF folder, where the driver store puts oemNN.inf.
        /// </summary>
        public static string GetOEMPath()
        {
            return System.Environment.GetEnvironmentVariable("windir") + @"\inf";
        }

        /// <summary>
        /// The application's driver folder, which holds the driver INFs.
        /// </summary>
        public static string GetInfPath()
        {
            return new AppInfo().getDriverPath;
        }
    }
}
