using System;

namespace Calibration.CabInfo.Panel
{
    /// <summary>
    /// A report of the touch device's HID collection: one entry a contact.
    /// </summary>
    public class CalibrationRawInputHidEvent : EventArgs
    {
        public string inputDevName { get; set; }

        public int[] EETI_IDs { get; set; }

        /// <summary>
        /// Bit 0 is set while the contact touches.
        /// </summary>
        public int[] EETI_STATUSs { get; set; }

        public int[] EETI_Xs { get; set; }
        public int[] EETI_Ys { get; set; }
    }
}
