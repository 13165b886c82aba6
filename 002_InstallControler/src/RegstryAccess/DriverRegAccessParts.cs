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

        /// <summary>
        /// Reads an entry of count 16-bit values; null when it is absent or of another size.
        /// </summary>
        private ushort[] GetShorts(string entry, int count)
        {
            ra.key = RA.key;
            ra.entry = entry;
            ra.exByte = count * 2;
            ra.data = new byte[1024];
            UnmanagedControler.exGetRegEntryVal(ref ra);
            return (ra.result != 0) ? null : ByteToShort(count, ra.data);
        }

        private void SetShorts(string entry, ushort[] values)
        {
            ra.key = RA.key;
            ra.entry = entry;
            ra.exByte = values.Length * 2;
            ra.data = ShortToByte(values.Length, values);
            UnmanagedControler.exSetRegEntryVal(ref ra);
        }

        public int InvertedXEntry
        {
            get { return GetVal("InvertedX"); }
            set { SetVal("InvertedX", value); }
        }

        public int InvertedYEntry
        {
            get { return GetVal("InvertedY"); }
            set { SetVal("InvertedY", value); }
        }

        /// <summary>
        /// The rotation in degrees: 0, 90, 180 or 270.
        /// </summary>
        public int RotationEntry
        {
            get { return GetVal("Rotation"); }
            set { SetVal("Rotation", value); }
        }

        /// <summary>
        /// The measured points of the four calibration marks: x,y for left-top, right-top,
        /// left-bottom, right-bottom.
        /// </summary>
        public ushort[] CorrectionEntry
        {
            get { return GetShorts("Correction", 8); }
            set { SetShorts("Correction", value); }
        }

        /// <summary>
        /// The ideal points of the four marks, in the order of CorrectionEntry.
        /// </summary>
        public ushort[] IdealEntry
        {
            get { return GetShorts("Ideal", 8); }
            set { SetShorts("Ideal", value); }
        }

        /// <summary>
        /// The multi-touch calibration's points, in the order of CorrectionEntry and IdealEntry.
        /// </summary>
        public ushort[] CorrectionMTREntry
        {
            get { return GetShorts("CorrectionMTR", 8); }
        }

        public ushort[] IdealMTREntry
        {
            get { return GetShorts("IdealMTR", 8); }
        }

        public ushort[] CorrectionOriginalEntry
        {
            get { return GetShorts("CorrectionOriginal", 8); }
            set { SetShorts("CorrectionOriginal", value); }
        }

        public bool CorrectionEntryCheck()
        {
            return null != CorrectionEntry;
        }

        public bool IdealEntryCheck()
        {
            return null != IdealEntry;
        }

        /// <summary>
        /// The part of the desktop the device is mapped to: left, top, right, bottom in 0 to 65535.
        /// </summary>
        public ushort[] MonitorMappingEntry
        {
            get { return GetShorts("MonitorMapping", 4); }
            set { SetShorts("MonitorMapping", value); }
        }

        /// <summary>
        /// True when the stored mapping equals the one given.
        /// </summary>
        public bool MonitorMappingCompare(ushort[] mapping)
        {
            ushort[] stored = MonitorMappingEntry;
            return null != stored && null != mapping && System.Linq.Enumerable.SequenceEqual(stored, mapping);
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
