using System;

namespace Calibration.CabInfo.Panel
{
    /// <summary>
    /// A key of the raw keyboard input.
    /// </summary>
    public class CalibrationRawInputKeyboardEvent : EventArgs
    {
        /// <summary>
        /// 0 for a key going down.
        /// </summary>
        public int Flags { get; set; }

        /// <summary>
        /// The virtual key code: 13 Enter, 27 Esc, 32 Space.
        /// </summary>
        public int VKey { get; set; }
    }
}
