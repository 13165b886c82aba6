using System;
using System.Windows.Forms;

namespace Calibration.CabInfo.Panel
{
    /// <summary>
    /// Event data for one raw-input mouse report, with constants for testing its flag bits.
    /// </summary>
    public class CalibrationRawInputMouseEvent : EventArgs
    {
        public CalibrationRawInputMouseEvent()
        {
        }

        public string inputDevName { set; get; }
        /// <summary>
        /// Mouse move flags
        /// </summary>
        public const int MOUSE_ATTRIBUTES_CHANGED = 0x04;

        /// <summary>
        /// Mouse move flags
        /// </summary>
        public const int MOUSE_MOVE_RELATIVE = 0;

        /// <summary>
        /// Mouse move flags
        /// </summary>
        public const int MOUSE_MOVE_ABSOLUTE = 1;

        /// <summary>
        /// Mouse move flags
        /// </summary>
        public const int MOUSE_VIRTUAL_DESKTOP = 0x02;

        /// <summary>
        /// Left button changed to down.
        /// </summary>
        public const int RI_MOUSE_LEFT_BUTTON_DOWN = 0x0001;

        /// <summary>
        /// Left button changed to up.
        /// </summary>
        public const int RI_MOUSE_LEFT_BUTTON_UP = 0x0002;

        /// <summary>
        /// Right button changed to down.
        /// </summary>
        public const int RI_MOUSE_RIGHT_BUTTON_DOWN = 0x0004;

        /// <summary>
        /// Right button changed to up.
        /// </summary>
        public const int RI_MOUSE_RIGHT_BUTTON_UP = 0x0008;

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>        
        public int Flags
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the button's flags.
        /// </summary>        
        public int ButtonFlags
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the button data.
        /// </summary>        
        public int ButtonData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the raw buttons.
        /// </summary>        
        public uint RawButtons
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last X.
        /// </summary>        
        public int LastX
        {
            // Read together with the MOUSE_MOVE_ABSOLUTE bit of Flags: an absolute position when
            // it is set, relative motion otherwise.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last Y.
        /// </summary>        
        public int LastY
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the extra.
        /// </summary>        
        public uint Extra
        {
            get;
            set;
        }

        public Boolean cursor
        {
            get;
            set;
        }

        public int cursorX
        {
            get;
            set;
        }

        public int cursorY
        {
            get;
            set;
        }

        /// <summary>
        /// True if any bit of _mask is set in Flags. MOUSE_MOVE_RELATIVE is 0, so testing it always
        /// gives false; test that MOUSE_MOVE_ABSOLUTE is clear instead.
        /// </summary>
        public Boolean chkBitFlags(int _mask)
        {
            if (0 == (Flags & _mask))
                return false;
            return true;                
        }

        /// <summary>
        /// Same test on ButtonFlags; down and up are separate bits, so one report can carry both.
        /// </summary>
        public Boolean chkBitButtonFlags(int _mask)
        {
            if (0 == (ButtonFlags & _mask))
                return false;
            return true;
        }

    }


}
