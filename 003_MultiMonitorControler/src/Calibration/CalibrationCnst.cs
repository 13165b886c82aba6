/*
 * Two string constants: a registry subpath passed along with device keys, and a device path.
 */
using MultiMonitorControler;

namespace Calibration
{
    class CalibrationCnst
    {
        // calbtation parts name
        public const string REG_PARTS = @"\Parameters\\Device";
        public const string TEST_MTR_HID_DEVICE = @"MTR\HID\0\";
    }
}
