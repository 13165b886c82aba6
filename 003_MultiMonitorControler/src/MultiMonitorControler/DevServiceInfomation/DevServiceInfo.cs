/*
 * Takes a one-time snapshot of a device's driver parameters from the registry and exposes them
 * through getters. The constructor reads the values only when the key is non-empty and CheckKey
 * finds it; otherwise every field keeps its default of -1 or an empty string, and getEntryChk
 * reports false. Only getPartsType goes back to the registry on each read.
 */
using Calibration;
using MultiMonitorControler;
using MultiMonitorControler.RegstryAccess;

namespace MultiMonitorControler.DevServiceInfomation
{
    class DevServiceInfo
    {
        #region field
        /// <summary>
        /// Result of CheckKey at construction. It is also false when the key was empty.
        /// </summary>
        private bool entryChk = false;
        private string key = "";
        private string port = "";
        private string regFile = "";
        private int moniID = -1;
        private int status = -1;
        private int partsType = -1;
        private string moniSymbol = "";
        private int deviceType = -1;
        private int controllerType = -1;
        private int controllerState = -1;
        private int baudRate = -1;
        private int charSize = -1;
        private int parity = -1;
        private int stopBit = -1;
        #endregion

        #region constructor
        public DevServiceInfo( string key )
        {
            // A null key throws here; an empty key leaves every default in place.
            if( 0 < key.Length )
            {
                this.key = key;
                DriverRegAccessParts regParts = new DriverRegAccessParts( this.key, CalibrationCnst.REG_PARTS );
                entryChk = regParts.CheckKey();
                if( entryChk )
                {
                    port = regParts.PortEntry;
                    regFile = regParts.RegFileEntry;
                    moniID = regParts.MoniIDEntry;
                    status = regParts.StatusDriverEntry;
                    moniSymbol = regParts.MonitorSymbolEntry;
                    // Set to 0 once the key is found, giving getPartsType a fallback distinct from
                    // -1.
                    partsType = 0;
                    deviceType = regParts.DeviceTypeEntry;
                    controllerType = regParts.ControllerTypeEntry;
                    controllerState = regParts.ControllerStateEntry;
                    baudRate = regParts.BaudRateEntry;
                    charSize = regParts.CharSizeEntry;
                    parity = regParts.ParityEntry;
                    stopBit = regParts.StopBitEntry;
                }
            }
        }
        #endregion

        public string getKey
        {
            get{ return key; }
        }
        public string getPort
        {
            get{ return port; }
        }
        public string getRegFile
        {
            get{ return regFile; }
        }
        public int getMoniID
        {
            get { return moniID; }
        }
        /// <summary>
        /// Changes only this object's field; nothing here writes it back to the registry.
        /// </summary>
        public int setMoniID
        {
            set { moniID = value; }
        }
        public int getStatus
        {
            get{ return status; }
        }
        public bool getEntryChk
        {
            get { return entryChk; }
        }
        public string getMoniSymbol
        {
            get { return moniSymbol; }
        }
        public int getPartsType
        {
            get 
            {
                if ( 0 < key.Length )
                {
                    DriverRegAccessParts regParts = new DriverRegAccessParts( key, CalibrationCnst.REG_PARTS );
                    if( regParts.CheckKey() )
                    {
                        // HID, RS232C
                        int[] findData = { 1, 4 };
                        // Looked up again on every read and stored in partsType. If the key is
                        // empty or no longer found, the stored value is returned instead: the
                        // previous lookup, or 0 or -1 from construction.
                        partsType = regParts.FindPartsType( findData );
                    }
                }
                return partsType;
            }
        }
        public int getDeviceType
        {
            get { return deviceType; }
        }
        public int getControllerType
        {
            get { return controllerType; }
        }
        public int getBaudRate
        {
            get { return baudRate; }
        }
        public int getCharSize
        {
            get { return charSize; }
        }
        public int getParity
        {
            get { return parity; }
        }
        public int getStopBit
        {
            get { return stopBit; }
        }
    }
}
