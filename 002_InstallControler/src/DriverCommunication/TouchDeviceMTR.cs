/*
 * Extends TouchDeviceDUS by keeping four output-point flags and sending them to the device as one
 * bitmask packet. The setScanStop, setOutputPointArea and SendOutputPointAdjustment setters each
 * change one flag, then resend all four through SendOutputPointControl. The outcome of that send
 * is stored and read back through getResult. SendReset sends a fixed two-byte command. The setup,
 * UART, touch-area, calibration and parameter overrides send nothing and return false.
 */
using System.Security;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;
using InstallControler.Unmanaged;

namespace InstallControler.DriverCommunication
{
    public class TouchDeviceMTR : TouchDeviceDUS
    {
        /// <summary>
        /// These public fields back the properties below, so writing a field directly changes what
        /// the next setter-driven send carries, without sending anything itself.
        /// </summary>
        public bool bScanStop;
        public bool bTouchArea;
        public bool bAdjustment;
        public bool bAutoOutputFormat;
        public bool bSetResult;

        /// <summary>
        /// Constructor
        /// </summary>
        public TouchDeviceMTR(string _parDev)
            : base(_parDev)
        {
            // All three constructors call initMTR after the base constructor, but its body is
            // empty, so construction adds no state beyond the base class.
            initMTR();
        }

        public TouchDeviceMTR(string _parDev, bool _mouse)
            : base(_parDev, _mouse)
        {
            initMTR();
        }

        public TouchDeviceMTR(string _parDev, int _type)
            : base(_parDev, _type)
        {
            initMTR();
        }

        public bool scanStop
        {
            get { return bScanStop; }
            set { bScanStop = value; }
        }

        public bool touchArea
        {
            get { return bTouchArea; }
            set { bTouchArea = value; }
        }

        public bool adjustment
        {
            get { return bAdjustment; }
            set { bAdjustment = value; }
        }

        /// <summary>
        /// No setter sends on a change to autoOutputFormat alone, so a new value only reaches the
        /// device with the next call to setOutputPointScanStop, setOutputPointArea or
        /// SendOutputPointAdjustment.
        /// </summary>
        public bool autoOutputFormat
        {
            get { return bAutoOutputFormat; }
            set { bAutoOutputFormat = value; }
        }

        public bool getResult
        {
            // Reads false until one of the send setters has run, because bool fields default to
            // false, and afterwards holds only the result of the most recent send.
            get { return bSetResult; }
        }

        /// <summary>
        /// Output Point Sets
        /// </summary>
        public bool setOutputPointScanStop
        {
            set 
            {
                scanStop = value;
                // Resends the current values of all four flags, not only the one just changed, so
                // the other three are taken from whatever they were left at.
                bSetResult = SendOutputPointControl(scanStop, touchArea, adjustment, autoOutputFormat);
            }
        }

        /// <summary>
        /// Output Point Sets
        /// </summary>
        public bool setOutputPointArea
        {
            set
            {
                touchArea = value;
                bSetResult = SendOutputPointControl(scanStop, touchArea, adjustment, autoOutputFormat);
            }
        }

        /// <summary>
        /// Output Point Sets
        /// </summary>
        public bool SendOutputPointAdjustment
        {
            set
            {
                adjustment = value;
                bSetResult = SendOutputPointControl(scanStop, touchArea, adjustment, autoOutputFormat);
            }
        }


        /// <summary>
        /// Output Point Sets
        /// </summary>
        public override bool SendOutputPointControl(bool _scanStop, bool _area, bool _adjustment, bool _autoOutputFormat)
        {
            // Sets responceType before CallSendData, in the same order SendReset uses.
            responceType = PacketType.DUS;

            // Each flag owns one bit. For example, scanStop and adjustment true with the others
            // false give 0x01 | 0x04 = 0x05, and autoOutputFormat adds the high bit 0x80.
            int sendON =
                ((_scanStop) ? 0x01 : 0) |
                ((_area) ? 0x02 : 0) |
                ((_adjustment) ? 0x04 : 0) |
                ((_autoOutputFormat) ? 0x80 : 0);

            // Send Data
            char[] sendData = new char[getDriverRW.maxSize];
            // The buffer is a new zero-filled array of getDriverRW.maxSize chars, so every
            // position after the flag byte stays zero and the whole buffer is passed to
            // CallSendData.
            sendData[0] = packetHeader;
            sendData[1] = packetCommand;
            sendData[2] = (char)0x02;
            sendData[3] = (char)0x08;
            sendData[4] = (char)sendON;
            return CallSendData(sendData.Length, sendData);
        }


        /// <summary>
        /// Output Setup
        /// </summary>
        public override bool SendSetupData()
        {
            // Returns false without building or sending a packet, so a caller cannot tell this
            // from a failed send.
            return false;
        }


        /// <summary>
        /// RS232 Baud rate control
        /// </summary>
        public override bool SendUARTControl()
        {
            return false;
        }


        /// <summary>
        /// RESET
        /// </summary>
        public override bool SendReset()
        {
            responceType = PacketType.DUS;

            // Send Data
            char[] sendData = new char[getDriverRW.maxSize];
            sendData[0] = packetHeader;
            sendData[1] = packetCommand;
            // Same header and command as the output-point packet, followed by the two fixed bytes
            // 0x01 and 0x90 and no flag data.
            sendData[2] = (char)0x01;
            sendData[3] = (char)0x90;
            return CallSendData(sendData.Length, sendData);
        }


        /// <summary>
        /// Output Points Area Data Send
        /// </summary>
        public override bool SendTouchAreaData()
        {
            return false;
        }


        /// <summary>
        /// Cablibration Data Send
        /// </summary>
        public override bool SendCablibrationData()
        {
            return false;
        }


        /// <summary>
        /// Param
        /// </summary>
        public override bool SendParamData()
        {
            return false;
        }


        /// <summary>
        /// Initialize
        /// </summary>
        private void initMTR()
        {
            // Nothing
        }
    }
}
