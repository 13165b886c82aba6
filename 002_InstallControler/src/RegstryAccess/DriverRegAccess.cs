/*
 * Reads and writes one device's settings in the registry through the native UnmanagedControler
 * calls. Each call takes a REG_ACCESS by ref and reports back through its result, value and str
 * fields. The device key is the root, parameters and device paths from settings, plus the instance
 * ID with every '\' turned into '#', plus an optional parts subkey. Named properties use ra for
 * single entries, StatusDriverEntry uses ra_status for the STATUS subkey, and key creation,
 * deletion and checks use ra_other. The class also rewrites a .reg template for the instance and
 * imports it with reg.
 */
using System;
using InstallControler.Unmanaged;
using InstallControler.ControllerParameter;
using InstallControler.AppInformation;
using System.Diagnostics;
using InstallControler.Properties;
using System.Security.Permissions;
using InstallControler.FileControler;
using InstallControler.ProcessControler;
using System.Threading;

namespace InstallControler.RegstryAccess
{
    // -------------------------------------------
    // レジストリ操作クラス
    // -------------------------------------------
    internal class DriverRegAccess
    {
        // - インスタンス変数 -
        string path;
        string rootPath;
        string paramPath ;
        string devicePath ;
        string inst;
        string parts;
        /// <summary>
        /// Shared by every entry property and delete call. Each one sets entry, and exByte for
        /// numbers, before the call, then reads result and value or str, so each call's output
        /// overwrites the one before it.
        /// </summary>
        UnmanagedControler.REG_ACCESS ra ;
        UnmanagedControler.REG_ACCESS ra_status ;
        /// <summary>
        /// Scratch access whose key, str and result are reset before each key create, delete or
        /// check.
        /// </summary>
        UnmanagedControler.REG_ACCESS ra_other ;
        string regPath;
        string filePath;

        // - (内部用)コンストラクタ -
        private void DriverRegAccessInit(string _inst, string _parts)
        {
            // A failure here only writes a trace line and leaves the later fields unset, so
            // members used afterwards can meet null fields.
            try
            {
                // - レジストリフルパス構築 -
                this.rootPath = Settings.Default.InstallServiceRegPath;
                this.paramPath = Settings.Default.InstallServiceRegPathParameters;
                this.devicePath = Settings.Default.InstallServiceRegPathDevice;
                // Example: root A, parameters B and device C give the path A\B\C.
                this.path = this.rootPath + @"\" + this.paramPath + @"\" + this.devicePath;

                // - インスタンス名処理 -
                this.inst = _inst;
                this.parts = _parts;

                // - REG_ACCESS to initialize - 
                this.ra = new UnmanagedControler.REG_ACCESS();
                // Example: instance ROOT\X\0000 with parts P gives path\ROOT#X#0000\P; with empty
                // parts the subkey is left off. Parts must not be null, since its Length is read.
                this.ra.key = path + @"\" + inst.Replace('\\', '#') + ((0 < this.parts.Length) ? @"\" + parts : "");
                // exHKY and exByte start at 0; each numeric accessor sets exByte again before its
                // call.
                this.ra.result = 0;
                this.ra.exHKY = 0;
                this.ra.exByte = 0;
                this.ra.data = new Byte[1024];

                this.ra_status = new UnmanagedControler.REG_ACCESS();
                // The STATUS subkey sits directly under the full instance key, including parts
                // when given.
                this.ra_status.key = this.ra.key + @"\STATUS";
                this.ra_status.result = 0;

                this.ra_other = new UnmanagedControler.REG_ACCESS();

                // - AppInfo::処理 -
                AppInfo ai = new AppInfo();
                // regPath receives the generated .reg files, and filePath holds the templates that
                // RegFileCreate reads.
                this.regPath = ai.getRegPath;
                this.filePath = ai.getMfdPath;
            }
            catch
            {
                Trace.WriteLine("CATCH: DriverRegAccess::DriverRegAccessInit()");
            }
        }

        // - コンストラクタ -
        public DriverRegAccess(string inst)
        {
            DriverRegAccessInit(inst, "");
        }

        // - コンストラクタ -
        public DriverRegAccess(string inst,string parts)
        {
            DriverRegAccessInit(inst, parts);
        }

        /***********************
         * RA（REG_ACCESS）
         ***********************/
        public UnmanagedControler.REG_ACCESS RA
        {
            get
            {
                return this.ra;
            }
        }

        /***********************
         * 処理インスタンス文字列を返す
         ***********************/
        public string Inst
        {
            get
            {
                // The instance ID as given to the constructor, still with backslashes.
                return this.inst;
            }
        }

        // パスを返す
        public string Path
        {
            get
            {
                // The device-level path, without the instance or parts levels.
                return this.path;
            }
        }

        /***********************
         * レジストリアクセス（汎用）
         ***********************/
        //
        // 0x00: ポート名
        //
        public String PortEntry
        {
            get
            {
                this.ra.entry = "Port";
                UnmanagedControler.exGetRegEntryStr(ref this.ra);

                // - インスタンス名：「\」は「#」で書き込み - 
                // Stored with '#' in place of '\', and reading turns every '#' back. A failed read
                // returns "".
                this.ra.str = this.ra.str.Replace('#', '\\');

                if (ra.result != 0)
                {
                    return "";
                }
                return this.ra.str;
            }
            set
            {
                // - インスタンス名：「#」は「\」で書き込み - 
                this.ra.str = value.Replace('\\', '#');

                this.ra.entry = "Port";
                // Setters return nothing; whether a write worked shows only in RA.result
                // afterwards.
                UnmanagedControler.exSetRegEntryStr(ref ra);
            }
        }

        //
        // 0x04: ポートパラメータ-ボーレート
        //
        public int BaudRateEntry
        {
            get
            {
                // BaudRate is read and written with the SHORTBIT width, while the other numeric
                // entries use CHARBIT. Every numeric getter returns -1 whenever result is nonzero.
                this.ra.entry = "BaudRate";
                this.ra.exByte = (int)IoParam.ByteType.SHORTBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "BaudRate";
                this.ra.exByte = (int)IoParam.ByteType.SHORTBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x02: ポートパラメータ-キャラクタ・サイズ
        //
        public int CharSizeEntry
        {
            get
            {
                this.ra.entry = "CharSize";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "CharSize";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x03: ポートパラメータ-パリティ・ビット
        //
        public int ParityEntry
        {
            get
            {

                this.ra.entry = "Parity";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "Parity";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x01: ポートパラメータ-ストップ・ビット
        //
        public int StopBitEntry
        {
            get
            {
                this.ra.entry = "StopBit";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "StopBit";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }

        }

        //
        // 0x08: 番号モニタリングID
        //
        public int MoniIDEntry
        {
            get
            {
                this.ra.entry = "MonitorID";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "MonitorID";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x11: レジストリ登録ファイル名
        //
        public String RegFileEntry
        {
            get
            {
                this.ra.entry = "RegFile";
                UnmanagedControler.exGetRegEntryStr(ref ra);

                if (ra.result != 0)
                {
                    return "";
                }
                return ra.str;
            }
            set
            {
                this.ra.entry = "RegFile";
                this.ra.str = value;
                // The value is written as given, without the '\' to '#' swap that PortEntry
                // applies.
                Trace.WriteLine("DEBUG: RegFileEntry() call exSetRegEntryStr: [" + this.ra.str + "]");
                UnmanagedControler.exSetRegEntryStr(ref ra);
                Trace.WriteLine("DEBUG: RegFileEntry() end  exSetRegEntryStr: [" + this.ra.str + "]");
            }
        }

        //
        // ドライバー処理-ステータス
        //
        public int StatusDriverEntry
        {
            get
            {
                // Uses ra_status, so it reads the STATUS subkey and leaves the entry, value and
                // str fields of ra untouched.
                this.ra_status.entry = "driver";
                this.ra_status.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra_status);
                if (this.ra_status.result != 0)
                {
                    return -1;
                }

                return this.ra_status.value;
            }
            set
            {
                this.ra_status.entry = "driver";
                this.ra_status.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra_status.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra_status);
            }
        }

        //
        // NEW(REG:0x14) - ControllerType
        //
        public int ControllerTypeEntry
        {
            get
            {
                this.ra.entry = "ControllerType";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "ControllerType";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x1B: DeviceType
        //
        public int DeviceTypeEntry
        {
            get
            {
                this.ra.entry = "DeviceType";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "DeviceType";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x1f: Adjustment
        //
        public int AdjustmentEntry
        {
            get
            {
                this.ra.entry = "Adjustment";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "Adjustment";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x20: DisableZAxis
        //
        public int DisableZAxisEntry
        {
            get
            {
                this.ra.entry = "DisableZAxis";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "DisableZAxis";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x22: DisableTouch
        //
        public int DisableTouchEntry
        {
            get
            {
                this.ra.entry = "DisableTouch";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "DisableTouch";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        //
        // 0x23: ControllerState
        //
        public int ControllerStateEntry
        {
            get
            {
                this.ra.entry = "ControllerState";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                UnmanagedControler.exGetRegEntryVal(ref this.ra);
                if (this.ra.result != 0)
                {
                    return -1;
                }
                return this.ra.value;
            }
            set
            {
                this.ra.entry = "ControllerState";
                this.ra.exByte = (int)IoParam.ByteType.CHARBIT;
                this.ra.value = value;
                UnmanagedControler.exSetRegEntryVal(ref this.ra);
            }
        }

        /****************************
         * ShortとBiteの変換
         ***************************/
        public UInt16[] ByteToShort(int _sSize,Byte[] _bdata)
        {
            UInt16[] sdata = new UInt16[_sSize];
            try
            {
                // Little-endian pairing: the bytes {0x34, 0x12} give 0x1234. _bdata needs at least
                // 2 * _sSize bytes; if it is shorter, the exception is caught and the remaining
                // elements stay 0.
                for (int i = 0, j = 0; i < _sSize; i++)
                {
                    sdata[i] = _bdata[j];
                    j++;
                    sdata[i] += (UInt16)(_bdata[j] << 8);
                    j++;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: ByteToShort()");
            }
            return sdata;
        }

        /****************************
         * ShortとBiteの変換
         * ひと固まりをコピーする
         ***************************/
        public Byte[] ShortToByte(int _sSize, UInt16[] _sdata)
        {
            // Inverse of ByteToShort: 0x1234 is written as 0x34 then 0x12, so the result is always
            // 2 * _sSize bytes long. If _sdata has fewer than _sSize items, the caught exception
            // leaves the remaining bytes at 0.
            Byte[] bdata = new Byte[_sSize * 2];
            try
            {
                for (int i = 0, j = 0; i < _sSize; i++)
                {
                    bdata[j] = (Byte)(0xFF & _sdata[i]);
                    j++;
                    bdata[j] = (Byte)(0xFF & (_sdata[i] >> 8));
                    j++;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: ShortToByte()");
            }
            return bdata;
        }
        public void ShortToByteCopy(int _sSize, UInt16[] _sdata,ref Byte[] _bdata)
        {
            try
            {
                Byte[] bdata = ShortToByte(_sSize, _sdata);
                // Copies into the caller's existing array starting at index 0. Bytes past the
                // converted length keep their values, and a shorter target stops the copy at the
                // caught exception.
                for (int i = 0; i < bdata.Length; i++)
                {
                    _bdata[i] = bdata[i];
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: ShortToByteCopy()");
            }
        }

        // -----------------------
        // レジストリの蹴り
        // -----------------------
        // - 指定キーの指定ネストを削除 -
        public int DeleteRegKey(String keyName)
        {
            // - 指定キーネスト下をすべて削除 -
            this.ra.entry = keyName;
            // keyName goes into entry, while ra.key still names the instance key built at
            // construction. Returns -1 on a nonzero result, otherwise whatever value the call left
            // in ra.
            UnmanagedControler.exDeleteRegKey(ref this.ra);

            if (ra.result != 0)
            {
                return -1;
            }
            return this.ra.value;

        }

        // - 指定エントリの削除 -
        public int DeleteRegEntry(String entryName)
        {
            this.ra.entry = entryName;
            // Deletes the single entry entryName under ra.key, with the same -1 or value return
            // rule.
            UnmanagedControler.exDeleteRegEntry(ref this.ra);

            if (ra.result != 0)
            {
                return -1;
            }
            return this.ra.value;
        }

        // - DIGIMONエントリの削除 -
        public int DeleteDigimonEntry(String entryName)
        {
            this.ra.entry = entryName;
            // value is set to 1 before this call, unlike DeleteRegEntry; the return rule is the
            // same.
            this.ra.value = 1;
            UnmanagedControler.exDeleteDigimonEntry(ref this.ra);

            if (ra.result != 0)
            {
                return -1;
            }
            return this.ra.value;
        }

        // -----------------------
        // キーを生成
        // -----------------------
        // - ドライバーのインストール用レジストリ作成 -
        public virtual Boolean CreateKey()
        {
            // -- createkey --
            // MultiFunctionDriver
            ra_other.str = "MultiFunctionDriver";
            // Creates the chain of keys one level at a time; each step runs only if the previous
            // result was 0. Example: a rootPath ending in services\MultiFunctionDriver gives the
            // key ...\services and the subkey MultiFunctionDriver.
            ra_other.key = this.rootPath.Replace(@"services\" + ra_other.str, "services");
            ra_other.result = 0;
            UnmanagedControler.exCreateRegKey(ref ra_other);

            // -------------------
            // Control Device Driver > Services
            // Parameters
            // -------------------
            if (ra_other.result == 0)
            {
                ra_other.key = this.rootPath;
                ra_other.str = this.paramPath;
                ra_other.result = 0;
                UnmanagedControler.exCreateRegKey(ref ra_other);
            }

            // -------------------
            // Devices
            // -------------------
            if (ra_other.result == 0)
            {
                ra_other.key = this.rootPath + @"\" + this.paramPath;
                ra_other.str = this.devicePath;
                ra_other.result = 0;
                UnmanagedControler.exCreateRegKey(ref ra_other);
            }

            // -------------------
            // inst-id
            // -------------------
            if (ra_other.result == 0)
            {
                // The instance subkey uses the same '#' form as ra.key, so CreateKey builds
                // exactly the key that the entry properties address.
                ra_other.key = this.rootPath + @"\" + this.paramPath + @"\" + this.devicePath;
                // - インスタンス名：「\」は「#」で書き込み - 
                ra_other.str = this.inst.Replace('\\', '#');
                ra_other.result = 0;
                UnmanagedControler.exCreateRegKey(ref ra_other);
            }

            // -------------------
            // parts-id
            // -------------------
            if (ra_other.result == 0 && 0 < this.parts.Length)
            {
                // The parts level is created only when parts is nonempty; with empty parts the
                // chain stops at the instance key.
                ra_other.key = this.rootPath + @"\" + this.paramPath + @"\" + this.devicePath + @"\" + this.inst.Replace('\\', '#') ;
                ra_other.str = this.parts;
                ra_other.result = 0;
                UnmanagedControler.exCreateRegKey(ref ra_other);
            }

            // ra_other.result still holds the last step attempted, so an earlier failure falls
            // through to here and gives false.
            if (ra_other.result != 0)
            {
                return false;
            }
            return true;
        }

        // -----------------------
        // キーを削除
        // -----------------------
        public virtual Boolean DeleteKey()
        {
            // With the UninstallDeleteRegKey setting on, the instance key named by ra_other.str is
            // deleted under the device path. Otherwise the key stays and only Port and MonitorID
            // are cleared.
            if (Settings.Default.UninstallDeleteRegKey)
            {
                ra_other.key = this.rootPath + @"\" + this.paramPath + @"\" + this.devicePath;
                // - インスタンス名：「\」は「#」で書き込み - 
                ra_other.str = this.inst.Replace('\\', '#');
                // result is reset so a value left by an earlier ra_other call cannot decide the
                // outcome.
                ra_other.result = 0;
                UnmanagedControler.exDeleteRegKey(ref ra_other);

                // In this branch, false comes only from a failed delete.
                if (ra_other.result != 0)
                {
                    return false;
                }
            }
            else
            {
                // PortEntry returns an empty string after a failed read, so only a nonempty port
                // is overwritten.
                if (0 < this.PortEntry.Length)
                {
                    this.PortEntry = "";
                }

                // MoniIDEntry is -1 on a failed read, so the 0 < test writes 0 only when a
                // positive ID was read. This branch returns true whatever the writes did.
                if (0 < this.MoniIDEntry)
                {
                    this.MoniIDEntry = 0;
                }
            }
            return true;
        }
        // -- key を確認する --
        public virtual Boolean CheckKey()
        {
            // Rebuilds the same key string as ra.key and returns true only when the native check
            // reports result 0.
            ra_other.key = this.path + "\\" + inst.Replace('\\', '#') + ((0 < parts.Length) ? "\\" + parts : "");
            ra_other.result = 0;
            UnmanagedControler.exCheckRegKey(ref ra_other);

            if (ra_other.result != 0)
            {
                return false;
            }
            return true;
        }

        private Boolean RegEntryCheck(String strLine,string chk)
        {
            // Case-insensitive prefix test on the trimmed line: '  "port"=...' matches the check
            // "Port, and so does any entry whose name only begins with that keyword. Empty, blank
            // or too-short lines give false.
            if (strLine.Length <= 0) { return false; }

            // - 空調行カット -
            string line = strLine.Trim();
            if (line.Length <= 0) { return false; }
            if (line.Length < chk.Length) { return false; }

            // - 大文字で比較する -
            string keyword = chk.ToUpper();

            string reg = line.Substring(0, chk.Length);
            if (keyword.CompareTo(reg.ToUpper()) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the line names one of the three entries that RegDataEntryFileCreateCB strips.
        /// </summary>
        private Boolean RegEntryTargetCheck(String strLine)
        {
            // Each keyword carries a leading double quote, to match .reg entry lines that start
            // with a quoted name.
            if (RegEntryCheck(strLine, @"""Port")) { return true; }
            if (RegEntryCheck(strLine, @"""MonitorID")) { return true; }
            if (RegEntryCheck(strLine, @"""RegFile")) { return true; }
            return false;
        }

        // -----------------------
        // callback to READ
        // 正対を読み込んで target に一致した属性を削除する
        // -----------------------
        public String RegDataEntryFileCreateCB(String strLine,object ob)
        {
            // -- 対象行にマッチしていたら、削除 --
            if (RegEntryTargetCheck(strLine)) 
            { 
                // Lines naming Port, MonitorID or RegFile come back as an empty string.
                return "";
            }
            // Checked only after the entry test, so a line is either blanked or rewritten, never
            // both.
            if (RegEntryCheck(strLine, @"[HKEY_"))
            {
                // Section headers starting with [HKEY_ get every \Default replaced by \ plus ob,
                // which must be a string. For example, ob ROOT#X#0000 turns ...\Default] into
                // ...\ROOT#X#0000].
                return strLine.Replace(@"\Default", @"\" + (string)ob);
            }

            // -- 対象行以外はそのまま返却する --
            return strLine;
        }

        // -----------------------
        // 与えられたファイルにインスタンスキーを書き込んで別ファイルを作成
        // -----------------------
        private Boolean RegFileCreate(String target_fname,String instID, FileLineCopy.FileLineCopyCB cb)
        {
            // The template is read from filePath, and the output keeps its base name with a .reg
            // extension under regPath.
            FileIO ftar = new FileIO(this.filePath + @"\" + target_fname);
            FileIO freg = new FileIO(this.regPath + @"\" + ftar.getNameBody + @".reg");

            FileDelete fdel = new FileDelete(freg.getFullName);
            // Any old output is deleted first; if that fails, nothing is generated or imported and
            // false is returned.
            if (!fdel.getResult) { return false; }

            // -- インスタンスIDをホスト名に --
            FileLineCopy copyFile = new FileLineCopy(ftar.getFullName, freg.getFullName, cb ,instID.Replace('\\', '#'));
            // The callback gets instID, with '\' turned into '#', as its ob argument. The .reg
            // path is quoted so that a path with spaces stays one argument to reg import.
            string regF = "\"" + freg.getFullName + "\"";

            // --------------------
            // ファイル削除モードの場合、インストール直後の処理
            // FileNotFoundExceptionが発生するので、対策
            // --
            int mode = Settings.Default.RegFileChangeMode;
            // RegFileChangeMode 0 and 1 both run reg import, and mode 1 then blocks the thread for
            // RegFileChangeWait ms. Mode 2 passes a .bat path to NewProcess together with the
            // import, then deletes that .bat. Any other mode skips the import.
            switch (mode)
            {
                case 1:
                case 0:
                    NewProcess np1 = new NewProcess("reg", "import " + regF, true);
                    if (1 == mode)
                    {
                        Thread.Sleep(Settings.Default.RegFileChangeWait);
                    }
                    break;
                case 2:
                    string batf = freg.getFullName + ".bat";
                    NewProcess np2 = new NewProcess("reg", "import " + regF, true, batf, regF, freg.getFullName);
                    FileDelete batd = new FileDelete(batf);
                    break;
            }
            // true means the file was written and the mode was handled; the outcome of reg import
            // is not checked.
            return true;
        }
        public Boolean EntryRegFile(String regFile)
        {
            // The instance goes in already in '#' form, so the second Replace in RegFileCreate
            // changes nothing.
            return RegFileCreate(regFile, this.inst.Replace('\\', '#'), RegDataEntryFileCreateCB);
        }
    }
}
