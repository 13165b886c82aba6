using InstallControler.Unmanaged;
using InstallControler.ControllerParameter;

namespace InstallControler.RegstryAccess
{
    // -------------------------------------------
    // レジストリ操作クラス（パーツ）
    // -------------------------------------------
    /// <summary>
    /// The driver's entries of one device. A parts name (such as CalibrationCnst.REG_PARTS)
    /// names a set of entries that the driver keeps in the device's own key, so every parts
    /// name addresses that key.
    /// </summary>
    internal class DriverRegAccessParts : DriverRegAccess
    {
        public DriverRegAccessParts(string inst, string parts)
            : base(inst, "")
        {
        }

        private UnmanagedControler.REG_ACCESS ra = new UnmanagedControler.REG_ACCESS();

        /// <summary>
        /// Reads a numeric entry of this key; -1 when the read fails, like the base entries.
        /// </summary>
        private int GetVal(string entry)
        {
            ra.key = RA.key;
            ra.entry = entry;
            ra.exByte = (int)IoParam.ByteType.CHARBIT;
            UnmanagedControler.exGetRegEntryVal(ref ra);
            return (ra.result != 0) ? -1 : ra.value;
        }

        private void SetVal(string entry, int value)
        {
            ra.key = RA.key;
            ra.entry = entry;
            ra.exByte = (int)IoParam.ByteType.CHARBIT;
            ra.value = value;
            UnmanagedControler.exSetRegEntryVal(ref ra);
        }

        /// <summary>
        /// Reads a string entry of this key; "" when the read fails.
        /// </summary>
        private string GetStr(string entry)
        {
            ra.key = RA.key;
            ra.entry = entry;
            UnmanagedControler.exGetRegEntryStr(ref ra);
            return (ra.result != 0) ? "" : ra.str;
        }

        private void SetStr(string entry, string value)
        {
            ra.key = RA.key;
            ra.entry = entry;
            ra.str = value;
            UnmanagedControler.exSetRegEntryStr(ref ra);
        }

        /// <summary>
        /// The display the device is mapped to, e.g. "\\.\DISPLAY1".
        /// </summary>
        public string MonitorSymbolEntry
        {
            get { return GetStr("MonitorSymbol"); }
            set { SetStr("MonitorSymbol", value); }
        }

        /// <summary>
        /// The device's parts type (the PartsType entry) when it is one of the types, else -1.
        /// </summary>
        public int FindPartsType(int[] types)
        {
            int type = GetVal("PartsType");
            return (0 <= System.Array.IndexOf(types, type)) ? type : -1;
        }

        public int EnableBeepEntry
        {
            get { return GetVal("EnableBeep"); }
            set { SetVal("EnableBeep", value); }
        }

        public int BeepFreqEntry
        {
            get { return GetVal("BeepFreq"); }
            set { SetVal("BeepFreq", value); }
        }

        public int BeepDurationEntry
        {
            get { return GetVal("BeepDuration"); }
            set { SetVal("BeepDuration", value); }
        }
    }
}
