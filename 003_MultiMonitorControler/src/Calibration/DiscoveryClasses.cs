namespace Calibration
{
    /// <summary>
    /// The device list of the mapping and calibration: the driver entries (target 8192) listed as
    /// devices (list type 1).
    /// </summary>
    static class DiscoveryClasses
    {
        public static class DEVICECLASS
        {
            public const int MONITOR = 8192;
        }

        public static class CONFIGRET
        {
            public const int CR_DEFAULT = 1;
        }
    }
}
