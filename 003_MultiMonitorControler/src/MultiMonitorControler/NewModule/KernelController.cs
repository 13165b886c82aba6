/*
 * Maps Environment.OSVersion to the OS enum: on the NT platform, major 5 gives WindowsXP, 6.1
 * gives Windows7 and 6.2 gives Windows8. Everything else, including other platforms, gives
 * NotSupported, and Windows8_1 is never returned here.
 */
using System;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// OSバージョン
    /// </summary>
    public static class KernelController
    {
        /// <summary>
        /// OSバージョン
        /// </summary>
        public enum OS
        {
            NotSupported,
            WindowsXP,
            Windows7,
            Windows8,
            Windows8_1
        }

        /// <summary>
        /// OSバージョン確認
        /// </summary>
        /// <returns></returns>
        public static OS KernelVersion()
        {
            OperatingSystem OSVer = Environment.OSVersion;
            OS UseOS = OS.NotSupported;


            if (OSVer.Platform == PlatformID.Win32NT)
            {
                int major = OSVer.Version.Major;

                switch (major)
                {
                    // Minor is not checked for major 5, so 5.0 and 5.2 also map to WindowsXP.
                    case 5: { UseOS = OS.WindowsXP; break; }
                    case 6:
                        switch (OSVer.Version.Minor)
                        {
                            case 1: { UseOS = OS.Windows7; break; }
                            case 2: { UseOS = OS.Windows8; break; }
                            // 6.0 and 6.3 fall here and stay NotSupported.
                            default: break;
                        }
                        break;
                    default: break;
                }
            }


            return UseOS;
        }
    }
}
