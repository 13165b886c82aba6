using InstallControler.Unmanaged;
using InstallControler.ControllerParameter;

namespace InstallControler.RegstryAccess
{
    // -------------------------------------------
    // レジストリ操作クラス（パーツ）
    // -------------------------------------------
    internal class DriverRegAccessParts : DriverRegAccess
    {
        public DriverRegAccessParts(string inst, string parts)
            : base(inst, parts)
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
