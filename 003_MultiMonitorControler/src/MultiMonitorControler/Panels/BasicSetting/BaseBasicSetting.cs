/*
 * Keeps the state of the touch device picked in the basic-settings form and applies setting
 * changes to both the driver registry and the device. cbDataUpdate builds the combo-box list from
 * a fresh DeviceListCtl. Setting cbCurIndex then resolves the chosen entry to a registry key, a
 * device type and a controller type, resets the cached now* values and rebuilds the SOLRAREL
 * option tables. The common*, DUS_* and SOLRAREL_* methods share one sequence: write the registry
 * where needed, update the cache, open a device through TouchDeviceStart, send one command, call
 * Finish, and record the outcome in errMsgStr through errMsg. Serial-port settings are written to
 * the registry and then applied by disabling and re-enabling the device in deviseRestart, so
 * cbDataUpdate and cbCurIndex must run before any of these calls.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using MultiMonitorControler.DeviceInfomation;
using MultiMonitorControler.DeviceRestart;
using MultiMonitorControler.RegstryAccess;
using MultiMonitorControler.TabPageManager;
using MultiMonitorControler.ComboBoxManager;
using MultiMonitorControler.Unmanaged;
using Calibration.DriverCommunication;

namespace MultiMonitorControler.Panels.BasicSetting
{
    /// <summary>
    /// 基本設定部、基本情報クラス
    /// </summary>
    public class BaseBasicSetting {
    
        #region クラス
        /// <summary>
        /// ＭＥＥ情報値、文字列グループ
        /// </summary>
        public class SettingInfoBase {
            /// <summary>
            /// Leaves iValue at 0 and sValue null; the derived SOLRAREL_HWSettingInfo constructor
            /// sets both.
            /// </summary>
            public SettingInfoBase() {
            }
            /// <summary>
            /// 値
            /// </summary>
            public int iValue { get; set; }
            /// <summary>
            /// 文字列
            /// </summary>
            public string sValue { get; set; }
        }

        /// <summary>
        /// ＭＥＥ情報値、文字列グループ
        /// </summary>
        public class SOLRAREL_HWSettingInfo : SettingInfoBase {
            /// <summary>
            /// 値、文字列、設定
            /// </summary>
            public SOLRAREL_HWSettingInfo(int _code, string _str) {
                // Pairs the raw value sent to the device with the label shown in the combo box, so
                // a combo position can be turned into a device value and back.
                iValue = _code;
                sValue = _str;
            }
        }

        ///<summary>
        /// ＭＥＥ情報値、文字列グループコントロール
        ///</summary>
        public class SOLRAREL_HWSettings {
    
            /// <summary>
            /// The index in SOLRAREL_SPValues of the user-entered millisecond option, or -1 when that
            /// option is not offered.
            /// </summary>
            public int SPValueSetIndex = -1;
    
            /// <summary>
            /// All four tables start null. SetSOLRARELValues fills every one of them, and the
            /// lookup helpers read Length with no null check, so a lookup before a selection
            /// throws.
            /// </summary>
            public SOLRAREL_HWSettings() {
            }

            /// <summary>
            /// サンプリング時間
            /// </summary>
            public SOLRAREL_HWSettingInfo[] SOLRAREL_SPValues { get; set; }

            /// <summary>
            /// 検出モード
            /// </summary>
            public SOLRAREL_HWSettingInfo[] SOLRAREL_DetectValues { get; set; }

            /// <summary>
            /// 動作設定
            /// </summary>
            public SOLRAREL_HWSettingInfo[] SOLRAREL_ActionValues { get; set; }

            /// <summary>
            /// 動作設定
            /// </summary>
            public SOLRAREL_HWSettingInfo[] SOLRAREL_Action2Values { get; set; }
    
            /// <summary>
            /// SOLRAREL・サンプリング時間
            /// </summary>
            public int GetSOLRAREL_SPValueIndex(int _iValue) {
                // Turns a device value into its combo position. With all three sampling options
                // configured, the value read for the "Slow" option gives 1.
                return (GetValueIndex(SOLRAREL_SPValues, _iValue));
            }
            /// <summary>
            /// SOLRAREL・検出モード
            /// </summary>
            public int GetSOLRAREL_DetectValueIndex(int _iValue) {
                // With the SOLRAREL tables, detect value 4 ("Multi") gives 1, and a value not in
                // the table, such as 2, gives -1.
                return (GetValueIndex(SOLRAREL_DetectValues, _iValue));
            }
            /// <summary>
            /// SOLRAREL・動作設定
            /// </summary>
            public int GetSOLRAREL_ActionValueIndex(int _iValue) {
                // With the SOLRAREL tables, action value 18 (0x12) gives 5 and 0 gives 0.
                return (GetValueIndex(SOLRAREL_ActionValues, _iValue));
            }
            /// <summary>
            /// SOLRAREL・動作設定
            /// </summary>
            public int GetSOLRAREL_Action2ValueIndex(int _iValue) {
                // With the SOLRAREL tables, value 1 gives 1. For a controller of any other type
                // the only entry is 0, so any other value gives -1.
                return (GetValueIndex(SOLRAREL_Action2Values, _iValue));
            }
            /// <summary>
            /// SOLRAREL・サンプリング時間
            /// </summary>
            public int GetSOLRAREL_SPStringndex(string _sValue) {
                // Finds a combo position from its label. "Normal" gives 0 only when the Normal
                // option was kept by the filtering in SetSOLRARELValues.
                return (GetStringIndex(SOLRAREL_SPValues, _sValue));
            }
            /// <summary>
            /// SOLRAREL・検出モード
            /// </summary>
            public int GetSOLRAREL_DetectStringIndex(string _sValue) {
                // Only "Single" or "Multi" match for the SOLRAREL controller. For other
                // controllers only the empty string matches.
                return (GetStringIndex(SOLRAREL_DetectValues, _sValue));
            }
            /// <summary>
            /// SOLRAREL・動作設定
            /// </summary>
            public int GetSOLRAREL_ActionStringIndex(string _sValue) {
                // The label must match one of the seven action strings exactly for a position
                // other than -1 to come back.
                return (GetStringIndex(SOLRAREL_ActionValues, _sValue));
            }
            /// <summary>
            /// SOLRAREL・動作設定２
            /// </summary>
            public int GetSOLRAREL_Action2StringIndex(string _sValue) {
                // Matches "データ構造１" or "データ構造２" for the SOLRAREL controller and returns -1 for any
                // other label.
                return (GetStringIndex(SOLRAREL_Action2Values, _sValue));
            }

            /// <summary>
            /// SOLRAREL・サンプリング時間
            /// </summary>
            public string[] GetSOLRAREL_SPStrings {
                get {
                    // Builds a new array on every read, in table order, so each position lines up
                    // with the indexes returned by the lookup methods above.
                    return (GetStrings(SOLRAREL_SPValues));
                }
            }
            /// <summary>
            /// SOLRAREL・検出モード
            /// </summary>
            public string[] GetSOLRAREL_DetectStrings {
                get {
                    // For a controller that is not SOLRAREL this returns a single empty string, so
                    // a combo box bound to it still has one item.
                    return (GetStrings(SOLRAREL_DetectValues));
                }
            }
            /// <summary>
            /// SOLRAREL・動作設定
            /// </summary>
            public string[] GetSOLRAREL_ActionStrings {
                get {
                    // The labels come out in table order, with the three "出力なし" entries before the
                    // three "出力あり" ones.
                    return (GetStrings(SOLRAREL_ActionValues));
                }
            }
            /// <summary>
            /// SOLRAREL・動作設定２
            /// </summary>
            public string[] GetSOLRAREL_Action2Strings {
                get {
                    // The list has two entries for the SOLRAREL controller and one empty entry
                    // otherwise.
                    return (GetStrings(SOLRAREL_Action2Values));
                }
            }
            /// <summary>
            /// Scans linearly and stops at the first hit, so a duplicate value returns its earliest
            /// position. Returns -1 when nothing matches and throws when _infos is null.
            /// </summary>
            private int GetValueIndex(SOLRAREL_HWSettingInfo[] _infos, int _iValue) {
                int ret = -1;
                for(int i=0; i < _infos.Length; i++) {
                    if (_iValue == _infos[i].iValue) {
                        ret = i;
                        break;
                    }
                }
                return (ret);
            }
            /// <summary>
            /// String.CompareTo compares under the current culture, so a match is culture-equal
            /// rather than ordinal. A null _sValue sorts after any string and never matches.
            /// </summary>
            private int GetStringIndex(SOLRAREL_HWSettingInfo[] _infos, string _sValue) {
                int ret = -1;
                for(int i=0; i < _infos.Length; i++) {
                    if (_infos[i].sValue.CompareTo(_sValue) == 0) {
                        ret = i;
                        break;
                    }
                }
                return (ret);
            }
            /// <summary>
            /// Copies only the labels into a new array of the same length. Changing the returned
            /// array does not touch the table.
            /// </summary>
            private string[] GetStrings(SOLRAREL_HWSettingInfo[] _infos) {
                string[] outs = new string[ _infos.Length ];
                for(int i=0; i < _infos.Length; i++) {
                    outs[i] = _infos[i].sValue;
                }
                return (outs);
            }
        }
        #endregion
    
        #region 列挙型
        /// <summary>
        /// コントロールと設定フラグの結合基本値
        /// </summary>
        public enum TabPageTag {
            /// <summary>
            /// The high byte of each tag names a page group and the low byte a page within it;
            /// GetTagGroup separates them. Under the 0xFF00 fallback mask, HardwareSetting_EXC
            /// 0x2001 falls in group 0x2000, while SoftwareSetting_2 0x5000 forms its own group
            /// apart from SoftwareSetting 0x1000.
            /// </summary>
            NONE				= 0,
            /// <summary>
            /// ソフトウェア　グループ
            /// </summary>
            SoftwareSetting		= 0x1000,
            /// <summary>
            /// ソフトウェア　２　グループ
            /// </summary>
            SoftwareSetting_2	= 0x5000,
            /// <summary>
            /// ソフトウェア　３　グループ
            /// </summary>
            SoftwareSetting_3	= 0x6000,
            /// <summary>
            /// ハードウェア（ＤＵＳ）　グループ
            /// </summary>
            HardwareSetting_DUS	= 0x2000,
            /// <summary>
            /// ハードウェア（ＥＸＣ）　グループ
            /// </summary>
            HardwareSetting_EXC	= 0x2001,
            /// <summary>
            /// ハードウェア（ＭＴＲ）　グループ
            /// </summary>
            HardwareSetting_MTR	= 0x2002,
            /// <summary>
            /// The tag convControllerType2HWSettingTag returns for the SOLRAREL controller type.
            /// </summary>
            HardwareSetting_SOLRAREL	= 0x2003,
            /// <summary>
            /// Under the 0xFF00 fallback mask, 0x2103 falls in group 0x2100, not in the 0x2000
            /// group of the other hardware pages.
            /// </summary>
            HardwareSetting_Info	= 0x2103,
            /// <summary>
            /// Still inside group 0x2000. convControllerType2HWSettingTag returns it for unknown,
            /// other and unlisted controller types.
            /// </summary>
            HardwareSetting_NONE	= 0x20FF,
            /// <summary>
            /// ファイル設定　グループ
            /// </summary>
            FileSetting			= 0x3000,
            /// <summary>
            /// 通信設定（ＵＳＢ）　グループ
            /// </summary>
            CommnucationUSBSetting	= 0x4000,
            /// <summary>
            /// 通信設定（ＣＯＭ）　グループ
            /// </summary>
            CommnucationCOMSetting		= 0x4001,
            /// <summary>
            /// Returned by convDeviceType2CommnucationSettingTag for the Mtr device type.
            /// </summary>
            CommnucationI2CSetting		= 0x4002,
            /// <summary>
            /// Returned for the unknown and other device types. Device types missing from that
            /// switch get NONE (0) instead.
            /// </summary>
            CommnucationNONE	= 0x40FF,
            /// <summary>
            /// A group of its own at 0x8000, apart from every settings group.
            /// </summary>
            Debug				= 0x8000,
        }
    
        /// <summary>
        /// 回転表示のデグリ種類 0,90,180,270deg
        /// </summary>
        public enum RotationDegTypeValue {
            /// <summary>
            /// 0deg の値
            /// </summary>
            RotationDegTypeValue0 = 0,
            /// <summary>
            /// 90deg の値
            /// </summary>
            RotationDegTypeValue1 = 90,
            /// <summary>
            /// 180deg の値
            /// </summary>
            RotationDegTypeValue2 = 0xB4,
            /// <summary>
            /// 270deg の値
            /// </summary>
            RotationDegTypeValue3 = 0x10E,
        }
        #endregion

        #region パブリックなプロパティ、メソッド
    
        /// <summary>
        /// Number of usable device entries found by the last cbDataUpdate. It stays 0 when no entry
        /// is usable.
        /// </summary>
        public int cbDataNum { get; set;}
        /// <summary>
        /// Combo-box labels, trimmed to cbDataNum entries when at least one device is usable.
        /// </summary>
        public string[] cbDataDD { get; set; }
        /// <summary>
        /// Maps a combo position to the device-list index, e.g. [0, 2] when device-list entry 1 was
        /// skipped. The cbCurIndex setter reads it.
        /// </summary>
        public int[] cbDataIndex { get; set; }
        /// <summary>
        /// The owning form. It supplies appInfo, the XML default tables, the composite instance-id
        /// helper and the hex formatter used below.
        /// </summary>
        private BasicSettingForm BF;
        /// <summary>
        /// Backing value for cbCurIndex; -1 means nothing is selected.
        /// </summary>
        private int cbCurIndexValue = -1;
    
        public string filePath { get; set; }
    
    
        #endregion
    
        /// <summary>
        /// Starts with an empty registry key and -1 types, so the regAccess* getters return -1
        /// until a device is chosen. dlCtl stays null until cbDataUpdate runs.
        /// </summary>
        public BaseBasicSetting(BasicSettingForm _form) {
            try
            {
                BF = _form;
                SOLRAREL_ComboBoxCtl = new ComboBoxManager.ComboBoxManager();
                COM_ComboBoxCtl = new ComboBoxManager.ComboBoxManager();
                cbCurRegKey = "";
                cbCurDeviceType = -1;
                cbCurControllerType = -1;
                cbCurComPortType = false;
                cbCurInstall = false;
            }
            catch
            {
                // Any exception during setup is only traced, so the object can be left partly
                // initialized.
                Trace.WriteLine("CATCH: BaseBasicSetting()");
            }
        }
    
        #region パブリックなメソッド

        #region cbDataUpdate
        /// <summary>
        /// 最新の接続デバイス情報で cbData を更新する
        /// </summary>
        public int cbDataUpdate(string _selectKey) {
            int keyIndex = -1;
            // A new DeviceListCtl is built on every call, so the list reflects the devices
            // connected right now. It replaces the one the cbCurIndex setter reads, so a selection
            // has to be reapplied after an update.
            dlCtl = new DeviceListCtl(BF, null, 4352, 1, Properties.Settings.Default.StateListSortType);
            int entry = dlCtl.GetEntryListNum();
            cbDataNum = 0;
            // Both arrays get at least one slot, so the placeholder at index 0 fits even when no
            // device is listed.
            cbDataDD = new string[ (0 < entry) ? entry : 1 ];
            cbDataIndex = new int[ (0 < entry) ? entry : 1 ];
            // The placeholder is overwritten by the first usable entry. When no entry is usable it
            // stays as the only label.
            cbDataDD[ 0 ] = Properties.Resources.ThereIsNoAppropriateDriver;	// "該当するドライバーがない"
            cbDataIndex[ 0 ] = 0;
        
            if (0 < entry)
            {
                for (int i = 0; i < entry; i++)
                {
                    // Entries marked not used are skipped. cbDataNum counts only the kept ones, so
                    // for entries 0..2 with entry 1 skipped, cbDataDD gets the labels of 0 and 2
                    // and cbDataIndex becomes [0, 2].
                    if (!dlCtl.getIndexToNotUsed(i))
                    {
                        cbDataDD[ cbDataNum ] = dlCtl.GetEntryListStr(i);
                        cbDataIndex[ cbDataNum ] = i;
                        cbDataNum++;
                        // _selectKey must not be null. An empty key skips matching and the method
                        // returns -1.
                        if (0 < _selectKey.Length)
                        {
                            // Each '#' in the key becomes a backslash before the comparison with
                            // the instance id. There is no break, so when several entries match,
                            // the last one wins.
                            string key = _selectKey.Replace('#', '\\');
                            if (Misc.CompareStringToUpper(key, dlCtl.getIndexToInstId(i))) {
                                // keyIndex is the combo position, not the device-list index,
                                // because cbDataNum was already incremented for this entry.
                                keyIndex = cbDataNum - 1;
                            }
                        }
                    }
                }
            }
            // Trims cbDataDD to the usable count; cbDataIndex keeps its full length. When none is
            // usable, cbDataDD keeps the placeholder at index 0 and its original length.
            if (0 < cbDataNum) {
                string[] dummy = new string[ cbDataNum ];
                for (int i=0; i < cbDataNum; ++i) {
                    dummy[i] = cbDataDD[ i ];
                }
                cbDataDD = dummy;
            }
            // Returns the combo position to select, or -1 when the key was empty or no listed
            // device matched.
            return (keyIndex);
        }
        #endregion
    
        #region cbCurIndex
        /// <summary>
        /// The setter requires that cbDataUpdate has run, since it reads dlCtl and cbDataIndex; the
        /// value must be -1 or below cbDataIndex.Length. Setting -1 clears the key and types.
        /// </summary>
        public int cbCurIndex {
            get { return (cbCurIndexValue); }
            set { 
                cbCurIndexValue = value;
                // cbCurIndexValue is a combo position; cbDataIndex maps it to the device list index
                // for each lookup.
                cbCurInstall = (0 <= cbCurIndexValue) ? dlCtl.getIndexToTypeUninstall(cbDataIndex[cbCurIndexValue]) : false;
                cbCurRegKey = (0 <= cbCurIndexValue) ? dlCtl.getIndexToInstId(cbDataIndex[cbCurIndexValue]) : "";
                cbCurDeviceType = (0 <= cbCurIndexValue) ? dlCtl.getIndexToDeviceType(cbDataIndex[cbCurIndexValue]) : -1;
                cbCurComPortType = (0 <= cbCurIndexValue) ? dlCtl.chkIndexToComConnect(cbDataIndex[cbCurIndexValue]) : false;
                // When cbCurInstall is true the controller type comes from the device list. COM
                // entries get -1, which makes SetDefValues fill -1 defaults and SetSOLRARELValues
                // build the empty tables. Any other entry takes the type recorded in appInfo.
                if (cbCurInstall) {
                    cbCurControllerType = (0 <= cbCurIndexValue) ? dlCtl.getIndexToControllerType(cbDataIndex[cbCurIndexValue]) : -1;
                } else if (cbCurComPortType) {
                    cbCurControllerType = -1;
                } else {
                    cbCurControllerType = BF.appInfo.data().getInstallControllerType;
                }
                // cbCurMouse is true only when FindPartsType returns the same value passed in
                // types[0]. For entries that are not installed it is always false.
                if (cbCurInstall) {
                    int[] types = new int[] {0x4};
                    DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
                    int retType = regAccess.FindPartsType(types);
                    cbCurMouse = ((types[0] == retType) ? true : false);
                }
                else
                {
                    cbCurMouse = false;
                }
                // Both value sets are rebuilt on every selection, so cached now* state and SOLRAREL
                // tables always match the newly chosen device.
                SetDefValues(cbCurControllerType);
                SetSOLRARELValues(cbCurControllerType);
            }
        }
        #endregion
    
        /// <summary>
        /// Instance id of the selected device. An empty string makes the regAccess* properties
        /// return -1 and ignore writes.
        /// </summary>
        public string cbCurRegKey { get; set; }
        /// <summary>
        /// Device type from the device list, or -1 with no selection.
        /// convDeviceType2CommnucationSettingTag turns it into a communication tab tag.
        /// </summary>
        public int cbCurDeviceType { get; set; }
        /// <summary>
        /// Controller type that picks the packet type, the default serial values and the SOLRAREL
        /// tables. It is -1 for a COM entry that is not installed.
        /// </summary>
        public int cbCurControllerType { get; set; }
        /// <summary>
        /// True for a COM-connected entry. TouchDeviceStart then opens the instance id directly
        /// instead of the composite &amp;MI_01 id.
        /// </summary>
        public bool cbCurComPortType { get; set; }
        public bool cbCurInstall { get; set; }
        public bool cbCurMouse { get; set; }
        /// <summary>
        /// The now* values cache what the common* methods last wrote. SetDefValues resets only the
        /// flip, rotation, touch, 3D, version and status fields.
        /// </summary>
        public bool nowInvertedX { get; set; }
        public bool nowInvertedY { get; set; }
        public int nowRotation { get; set; }
        public bool nowTouchOn { get; set; }
        public bool now3DOn { get; set; }
        /// <summary>
        /// Raw version reply from commonVersion, or null when no device could be opened.
        /// </summary>
        public char[] nowVersion { get; set; }
        public char[] nowStatus { get; set; }
        /// <summary>
        /// Display text built by convVersionResponse, or an empty string before any version read.
        /// </summary>
        public string nowVersionStr { get; set; }
        public string nowStatusStr { get; set; }
        public int nowTouchInputType { get; set; }
        /// <summary>
        /// Kept zero-based. The registry entry holds this value plus one, e.g. combo position 0 is
        /// stored as 1.
        /// </summary>
        public int nowTouchInputRange { get; set; }
        public int nowTouchInputArea { get; set; }
        public int nowTouchChatteringTime { get; set; }
        /// <summary>
        /// Sound type that commonTouchSoundEntry packs into the high nibble of the EnableBeep
        /// entry.
        /// </summary>
        public int nowTouchSoundType { get; set; }
        public int nowTouchBeepType { get; set; }
        public int nowTouchBeepFreq { get; set; }
        public int nowTouchBeepDuration { get; set; }
        public string nowTouchSoundFileName { get; set; }
        public int nowRightClickInputType { get; set; }
        public int nowRightClickTime { get; set; }
        public int nowRightClickArea { get; set; }
        /// <summary>
        /// The def* values come from BF.XMLComm for the selected controller type, or -1 when that
        /// type is negative. TouchDeviceStart applies the two timeouts to every device it opens.
        /// </summary>
        public int defBaudRate { get; set; }
        public int defCharSize { get; set; }
        public int defParity { get; set; }
        public int defStopBit { get; set; }
        public int defReadTimeOut { get; set; }
        public int defWriteTimeOut { get; set; }
    
        /// <summary>
        /// Replaced with new tables on every selection, so table indexes from an earlier device are
        /// invalid afterwards.
        /// </summary>
        public SOLRAREL_HWSettings SOLRAREL_HWSS { get; set; }
        /// <summary>
        /// Set by convSOLRARELStatusResponse. True only after a status reply long enough to fill
        /// the SOLRAREL_* fields below.
        /// </summary>
        public bool SOLRAREL_ReadStatus { get; set; }
        public int SOLRAREL_PointStart { get; set; }
        public int SOLRAREL_SPmsec { get; set; }
        public int SOLRAREL_DetectMode { get; set; }
        /// <summary>
        /// Raw action byte from the status reply. The three properties below decode it, e.g. 0x12
        /// gives stabilization on, power level 2 and output point on.
        /// </summary>
        public int SOLRAREL_ActionMode { get; set; }
        public int SOLRAREL_TouchDataType { get; set; }
        /// <summary>
        /// MEE動作モード
        /// </summary>
        public bool SOLRAREL_ActionStabilization {	// 読込モード、ステータスからの設定値
            // Recomputed from SOLRAREL_ActionMode on every read, so it changes as soon as a new
            // status is parsed.
            get { return(GetSOLRAREL_ActionStabilization(SOLRAREL_ActionMode)); }
        }

        /// <summary>
        /// MEE動作モード
        /// </summary>
        public int SOLRAREL_ActionPowerLevel {	// 座標ぶれ補正強弱、読込モード、ステータスからの設定値
            // Returns the low nibble only, so 0x13 gives 3 and 0x10 gives 0.
            get { return(GetSOLRAREL_ActionPowerLevel(SOLRAREL_ActionMode)); }
        }

        /// <summary>
        /// MEE動作モード
        /// </summary>
        public bool SOLRAREL_ActionOutputPoint {	// 読込モード、ステータスからの設定値
            // Reads bit 0x10 only: 17 gives true and 1 gives false.
            get { return(GetSOLRAREL_ActionOutputPoint(SOLRAREL_ActionMode)); }
        }

        /// <summary>
        /// Replaced by each cbDataUpdate call; the cbCurIndex setter reads it.
        /// </summary>
        public DeviceListCtl dlCtl { get; set; }
        /// <summary>
        /// Must be assigned before commonSettingFile runs. Without it that method throws, catches
        /// the exception and returns false.
        /// </summary>
        public RegisterConfigFile ConfigFile { get; set; }
        /// <summary>
        /// Must be assigned before tabPageGroupVisible or tabPageSelect runs. GetTagGroup alone
        /// copes with null.
        /// </summary>
        public TabPageManager.TabPageManager TabPageCtl { get; set; }
        public ComboBoxManager.ComboBoxManager SOLRAREL_ComboBoxCtl { get; set; }
        public ComboBoxManager.ComboBoxManager COM_ComboBoxCtl { get; set; }
    
        #region errCheck errMsgStr
        /// <summary>
        /// Pass/fail flag kept alongside errMsgStr.
        /// </summary>
        public bool errCheck { get; set; }
        /// <summary>
        /// Cleared at the start of errMsg and deviseRestart, so it only describes the most recent
        /// device or restart operation.
        /// </summary>
        public string errMsgStr { get; set; }
        /// <summary>
        /// Maps a controller type to its hardware page tag; A2D shares the DUS page. Types not in
        /// the switch keep the initial HardwareSetting_NONE.
        /// </summary>
        public TabPageTag convControllerType2HWSettingTag(int _controllerType) {
            TabPageTag retTag = TabPageTag.HardwareSetting_NONE;
            switch (_controllerType)
            {
                case (int)DeviceListCtl.controllerTypeCode.DUS:
                    retTag = TabPageTag.HardwareSetting_DUS;
                    break;
                case (int)DeviceListCtl.controllerTypeCode.EXC:
                    retTag = TabPageTag.HardwareSetting_EXC;
                    break;
                case (int)DeviceListCtl.controllerTypeCode.A2D:
                    retTag = TabPageTag.HardwareSetting_DUS;
                    break;
                case (int)DeviceListCtl.controllerTypeCode.SOLRAREL:
                    retTag = TabPageTag.HardwareSetting_SOLRAREL;
                    break;
                case (int)DeviceListCtl.controllerTypeCode.unknown:
                    retTag = TabPageTag.HardwareSetting_NONE ;
                    break;
                case (int)DeviceListCtl.controllerTypeCode.other:
                    retTag = TabPageTag.HardwareSetting_NONE ;
                    break;
            }
            return(retTag);
        }
    
        /// <summary>
        /// Maps a device type to its communication page tag. A type not in the switch keeps NONE
        /// (0), which differs from CommnucationNONE (0x40FF).
        /// </summary>
        public TabPageTag convDeviceType2CommnucationSettingTag(int _deviceType) {
            TabPageTag retTag = TabPageTag.NONE;
            switch (_deviceType)
            {
                case (int)DeviceListCtl.deviceTypeCode.hid:
                    retTag = TabPageTag.CommnucationUSBSetting;
                    break;
                case (int)DeviceListCtl.deviceTypeCode.com:
                    retTag = TabPageTag.CommnucationCOMSetting;
                    break;
                case (int)DeviceListCtl.deviceTypeCode.Mtr:
                    retTag = TabPageTag.CommnucationI2CSetting;
                    break;
                case (int)DeviceListCtl.deviceTypeCode.unknown:
                    retTag = TabPageTag.CommnucationNONE;
                    break;
                case (int)DeviceListCtl.deviceTypeCode.other:
                    retTag = TabPageTag.CommnucationNONE;
                    break;
            }
            return(retTag);
        }
    
        /// <summary>
        /// タグのグループのみを返す
        /// </summary>
        public int GetTagGroup(TabPageTag _tag) {
            // 0xFF00 is the fallback mask, used before a TabPageManager is set. For example
            // HardwareSetting_SOLRAREL 0x2003 maps to group 0x2000.
            int mask = 0xFF00;
            // The manager's own mask replaces the fallback, so group boundaries follow
            // TabGroupMask once a TabPageManager is assigned.
            if (TabPageCtl != null) {
                mask = TabPageCtl.TabGroupMask;
            }
            return((int)_tag & mask);
        }
        /// <summary>
        /// グループ単位でタグのページを表示する
        /// </summary>
        public void tabPageGroupVisible(TabPageTag _tagType, TabPageTag _group) {
            // A zero _tagType hides the whole group of _group and returns without showing any
            // page.
            if (_tagType == 0) {
                TabPageCtl.SetGroupToVisible(GetTagGroup(_group), false);	// type指定せずグループ単位を非表示にする、_group指定でGetTagGroup(type)
                TabPageCtl.UpdateVisible();
                return;
            }
            // Runs only when the target page is hidden: the target's group is hidden, then the
            // target is shown. When it is already visible, nothing in the group changes.
            if (TabPageCtl.GetTagToVisible((int)_tagType) == false) {
                TabPageCtl.SetGroupToVisible(GetTagGroup(_tagType), false);	// 指定グループを非表示にする
                TabPageCtl.SetTagToVisible((int)_tagType, true);			// 指定ＩＤを表示する
                TabPageCtl.UpdateVisible();
            }
        }
        /// <summary>
        /// タグ名のタブページを選択状態にする
        /// </summary>
        public void tabPageSelect(string _tag) {
            // Passes the tag string through unchanged; matching the tag to a page is left to
            // TabPageManager.
            TabPageCtl.SelectTab2Tag(_tag);
        }
        #endregion

        #endregion
    
        #region レジストリ 共通
    
        #region 結果を反映させずに最新の値を取得
        /// <summary>
        /// 左右反転
        /// </summary>
        public int regAccessInvertedX {
            // Each get or set builds a new DriverRegAccessParts for the current key, so it reads
            // or writes the live registry value without touching nowInvertedX. With no key
            // selected the getter returns -1 and the setter does nothing.
            get {
                DriverRegAccessParts regAccess = (0 < cbCurRegKey.Length) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return (-1);
                }
                return (regAccess.InvertedXEntry);
            }
            set {
                DriverRegAccessParts regAccess = (0 < cbCurRegKey.Length) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.InvertedXEntry = value;
                }
            }
        }

        /// <summary>
        /// 上下反転
        /// </summary>
        public int regAccessInvertedY {
            // Same pattern for the vertical flag. commonRotationY writes it as 1 or 0.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.InvertedYEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.InvertedYEntry = value;
                }
            }
        }
        /// <summary>
        /// 回転表示のデグリ種類
        /// </summary>
        public int regAccessRotation {
            // Holds whatever commonDegChanged was given, unchanged; the RotationDegTypeValue
            // members list the degree values.
            get {
                DriverRegAccessParts regAccess = (0 < cbCurRegKey.Length) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return (-1);
                }
                return (regAccess.RotationEntry);
            }
            set {
                DriverRegAccessParts regAccess = (0 < cbCurRegKey.Length) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.RotationEntry = value;
                }
            }
        }
    
        /// <summary>
        /// タッチ入力方式
        /// </summary>
        public int regAccessInputType {
            // Same key check as the other accessors. commonTouchInputType writes this entry before
            // telling the device.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.InputTypeEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.InputTypeEntry = value;
                }
            }
        }
    
        /// <summary>
        /// タッチ入力領域
        /// </summary>
        public int regAccessInputArea {
            // Holds the area value exactly as the caller passed it to commonTouchInputArea or
            // commonTouchInputEntry.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.InputAreaEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.InputAreaEntry = value;
                }
            }
        }
    
        /// <summary>
        /// チャタリングタイム
        /// </summary>
        public int regAccessChatteringTime {
            // Reads the chattering time entry written by commonTouchChatteringTime and
            // commonTouchInputEntry.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.ChatteringTimeEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.ChatteringTimeEntry = value;
                }
            }
        }
    
        /// <summary>
        /// タッチ音の種類
        /// </summary>
        public int regAccessEnableBeep {
            // After commonTouchSoundEntry the value packs the beep type in the low nibble and the
            // sound type in bits 4-7, e.g. 0x11.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.EnableBeepEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.EnableBeepEntry = value;
                }
            }
        }
    
        /// <summary>
        /// ビープ音の周波数
        /// </summary>
        public int regAccessBeepFreq {
            // Holds the frequency as passed to commonTouchBeepFreq or commonTouchSoundEntry.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.BeepFreqEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.BeepFreqEntry = value;
                }
            }
        }
    
        /// <summary>
        /// ビープ音の再生
        /// </summary>
        public int regAccessBeepDuration {
            // Holds the duration as passed to commonTouchBeepDuration or commonTouchSoundEntry.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.BeepDurationEntry); 
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.BeepDurationEntry = value;
                }
            }
        }
    
        /// <summary>
        /// ボーレート
        /// </summary>
        public int regAccessBaudRate {
            // Writing through this setter only changes the registry. commonBaudRate follows the
            // write with a device restart so the value takes effect.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.BaudRateEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.BaudRateEntry = value;
                }
            }
        }
    
        /// <summary>
        /// キャラクタサイズ
        /// </summary>
        public int regAccessCharSize {
            // Serial character size entry; commonCharSize writes it and then restarts the device.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.CharSizeEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.CharSizeEntry = value;
                }
            }
        }
    
        /// <summary>
        /// パリティ
        /// </summary>
        public int regAccessParity {
            // Parity entry; commonParity writes it and then restarts the device.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.ParityEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.ParityEntry = value;
                }
            }
        }
    
        /// <summary>
        /// ストップビット
        /// </summary>
        public int regAccessStopBit {
            // Stop-bit entry; commonStopBit writes it and then restarts the device.
            get {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess == null) {
                    return(-1);
                }
                return(regAccess.StopBitEntry);
            }
            set {
                DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
                if (regAccess != null) {
                    regAccess.StopBitEntry = value;
                }
            }
        }
        #endregion
    
        #region 結果を反映させる
    
        /// <summary>
        /// デバイス詳細のデフォルト通信値設定
        /// </summary>
        public bool SetRegCommnicationSettingsDefalt() {
            // Uses the def* values from the last selection, so with a negative controller type all
            // four entries are written as -1.
            return (SetRegCommnicationSettings(defBaudRate, defCharSize, defParity, defStopBit));
        }
        /// <summary>
        /// デバイス詳細の個別通信値設定
        /// </summary>
        public bool SetRegCommnicationSettings(int _baudRate, int _charSize, int _parity, int _stopBit) {
            // Writes all four entries in order and returns false only when no key is selected. It
            // does not restart the device; commonComEntry adds the restart.
            bool result = false;
            DriverRegAccessParts regAccess = ( 0 < cbCurRegKey.Length ) ? new DriverRegAccessParts(cbCurRegKey, "") : null;
            if (regAccess != null) {
                regAccess.BaudRateEntry = _baudRate;
                regAccess.CharSizeEntry = _charSize;
                regAccess.ParityEntry = _parity;
                regAccess.StopBitEntry = _stopBit;
                result = true;
            }
            return (result);
        }
    
        #endregion
    
        #endregion
    
        #region コントロール共通の動作

        #region 接続デバイスが操作可能な際に使用される共通処理
        /// <summary>
        /// 接続デバイスが操作可能な際に使用される共通処理（左右反転）
        /// </summary>
        public bool commonRotationX(bool _onoff) {
            // Writes the registry, then the cache, then the device. The registry write happens
            // even when the device cannot be opened, in which case the method returns false.
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            regAccess.InvertedXEntry = (_onoff) ? (int)1 : (int)0;
            nowInvertedX = _onoff;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                // Both flags go out together, so nowInvertedY must already hold the real vertical
                // state. SetDefValues resets it to false on every selection.
                success = tdBase.SendReverseXY(nowInvertedX, nowInvertedY);
                tdBase.Finish();
            }
            // Passes _display false, so a failure only sets errMsgStr and no message box is shown.
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// 接続デバイスが操作可能な際に使用される共通処理（上下反転）
        /// </summary>
        public bool commonRotationY(bool _onoff) {
            // Mirror of commonRotationX for the vertical axis: registry, then cache, then a
            // SendReverseXY carrying both cached flags.
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            regAccess.InvertedYEntry = (_onoff) ? (int)1 : (int)0;
            nowInvertedY = _onoff;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendReverseXY(nowInvertedX, nowInvertedY);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// 回転
        /// </summary>
        public bool commonDegChanged(int _deg) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // The degree value goes unchanged to the registry, the cache and SendRotation.
            regAccess.RotationEntry = _deg;
            nowRotation = _deg;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendRotation(_deg);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// タッチ入出力
        /// </summary>
        public bool commonTouchOnOff(bool _onoff) {
            bool success = false;
            DriverRegAccess regAccess = new DriverRegAccess(cbCurRegKey);
            // The registry entry is inverted: touch on is stored as 0 and off as 1. The device
            // receives the same inverted 0/1.
            regAccess.DisableTouchEntry = (_onoff) ? (uint)0 : (uint)1;
            nowTouchOn = _onoff;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendTouchEnable( (_onoff) ? (int)0 : (int)1 );
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// ３Ｄ入出力
        /// </summary>
        public bool common3DOnOff(bool _onoff) {
            bool success = false;
            DriverRegAccess regAccess = new DriverRegAccess(cbCurRegKey);
            // Same inversion for the Z axis: 3D on is written as 0 to DisableZAxisEntry and sent
            // as 0.
            regAccess.DisableZAxisEntry = (_onoff) ? (uint)0 : (uint)1;
            now3DOn = _onoff;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.Send3DInputEnable( (_onoff) ? (int)0 : (int)1 );
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// タッチ入力方式
        /// </summary>
        public bool commonTouchInputType(int _type) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            regAccess.InputTypeEntry = _type;
            nowTouchInputType = _type;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                // SendChangeTouchInput passes no value; before the call the new type is recorded
                // only in the registry entry and nowTouchInputType.
                success = tdBase.SendChangeTouchInput();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// タッチ入力範囲
        /// </summary>
        public bool commonTouchInputRange(int _range) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Stored one above the combo position, e.g. 2 becomes 3, while nowTouchInputRange
            // keeps 2.
            regAccess.InputRangeEntry = _range + 1;
            nowTouchInputRange = _range;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchInput();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// タッチ入力領域
        /// </summary>
        public bool commonTouchInputArea(int _area) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Area value is stored as given; the device call that follows is the same one used for
            // type, range and chattering time.
            regAccess.InputAreaEntry = _area;
            nowTouchInputArea = _area;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchInput();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// チャタリング
        /// </summary>
        public bool commonTouchChatteringTime(int _time) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Only the chattering entry changes; the other input entries keep their registry
            // values when SendChangeTouchInput is sent.
            regAccess.ChatteringTimeEntry = _time;
            nowTouchChatteringTime = _time;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchInput();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// タッチ入力方式
        /// </summary>
        public bool commonTouchInputEntry(int _type, int _range, int _area, int _time) {
            // Writes all four input entries before one SendChangeTouchInput, instead of one device
            // call per value as in the single-value methods.
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            regAccess.InputTypeEntry = _type;
            // Same one-above storage as commonTouchInputRange, so the cached range and the
            // registry entry differ by one.
            regAccess.InputRangeEntry = _range + 1;
            regAccess.InputAreaEntry = _area;
            regAccess.ChatteringTimeEntry = _time;
            nowTouchInputType = _type;
            nowTouchInputRange = _range;
            nowTouchInputArea = _area;
            nowTouchChatteringTime = _time;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchInput();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// ビープ音の種類
        /// </summary>
        public bool commonTouchBeepType(int _btype) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // The value is written as given, so sound-type bits that commonTouchSoundEntry packed
            // above the low nibble are replaced.
            regAccess.EnableBeepEntry = _btype;
            nowTouchBeepType = _btype;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchBeep();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// 音の周波数変更
        /// </summary>
        public bool commonTouchBeepFreq(int _freq) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Frequency goes to the registry and the cache; SendChangeTouchBeep carries no value.
            regAccess.BeepFreqEntry = _freq;
            nowTouchBeepFreq = _freq;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchBeep();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// ビープ音の長さ
        /// </summary>
        public bool commonTouchBeepDuration(int _duration) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Duration is written before the shared beep-change command, like the other sound
            // settings.
            regAccess.BeepDurationEntry = _duration;
            nowTouchBeepDuration = _duration;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchBeep();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// カスタムファイル名
        /// </summary>
        public bool commonTouchPlaySoundFile(string _sfname) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // The file name is stored as given; an empty or null name is not checked here.
            regAccess.PlaySoundFileEntry = _sfname;
            nowTouchSoundFileName = _sfname;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchBeep();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// 音設定保存
        /// </summary>
        public bool commonTouchSoundEntry(int _stype, int _btype, int _freq, int _duration, string _sfname) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // Packs sound type and beep type into one entry. With _stype 2 and _btype 1, soundOn
            // goes 2 then 1, so the entry is 1 + 0x10 = 0x11. A _btype of 0 forces soundOn to 0,
            // giving 0, and a _stype of 0 also leaves the high nibble 0.
            int soundOn = _stype;
            soundOn = (0 == _btype) ? 0 : soundOn;
            soundOn -= ((0 < soundOn) ? 1 : 0);
            // The & 0xF0 keeps only four bits of the sound type, so soundOn 16 or more wraps; only
            // values 0-15 survive.
            regAccess.EnableBeepEntry = _btype + ((soundOn << 4) & 0xF0);
            regAccess.BeepFreqEntry = _freq;
            regAccess.BeepDurationEntry = _duration;
            regAccess.PlaySoundFileEntry = _sfname;
            nowTouchSoundType = _stype;
            nowTouchBeepType = _btype;
            nowTouchBeepFreq = _freq;
            nowTouchBeepDuration = _duration;
            nowTouchSoundFileName = _sfname;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                success = tdBase.SendChangeTouchBeep();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        /// <summary>
        /// 右クリックエミュレーション設定
        /// </summary>
        public bool commonRightClickSettingEntry(int _itype, int _time, int _area) {
            bool success = false;
            DriverRegAccessParts regAccess = new DriverRegAccessParts(cbCurRegKey, "");
            // All three right-click entries are written before the device call; only the input
            // type reaches the device directly.
            regAccess.EnableRightButtonEntry = _itype;
            regAccess.PressAndHoldTimeEntry = _time;
            regAccess.PressAndHoldRangeEntry = _area;
            nowRightClickInputType = _itype;
            nowRightClickTime = _time;
            nowRightClickArea = _area;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
            if (tdBase != null)
            {
                // Time and area are not sent, so the registry entries written above are the only
                // record of them.
                success = tdBase.SendRightClickEnable(_itype);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return (success);
        }
        #endregion
        #endregion

        #region （ＤＵＳ）専用の動作
        /// <summary>
        /// SPレート変更
        /// </summary>
        public bool DUS_SP(int _spRate) {
            bool success = false;
            // GetTouchDeviceType(false) picks the SOLRAREL packet type for the SOLRAREL controller
            // and the DUS type otherwise. _spRate is sent as a raw rate, unlike SOLRAREL_SP.
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                success = tdBase.SendSamplingRate(_spRate);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// ＳＰＩ周波数変更
        /// </summary>
        public bool DUS_SPI(int _method, int _freq) {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // Sends one method/frequency pair; DUS_Entry sends up to two in one session.
                success = tdBase.SendSPIFreq(_method, _freq);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// ＳＰ、ＳＰＩ周波数変更
        /// </summary>
        public bool DUS_Entry(int _spRate, int[] _method, int[] _freq) {
            // These traces index [0] and [1] before the device is opened, so both arrays need at
            // least two elements or the method throws.
            Trace.WriteLine("TRACE: DUS_Entry() _spRate    =" + _spRate.ToString());
            Trace.WriteLine("TRACE: DUS_Entry() _method[0] =" + _method[0].ToString());
            Trace.WriteLine("TRACE: DUS_Entry() _freq[0]   =" + _freq[0].ToString());
            Trace.WriteLine("TRACE: DUS_Entry() _method[1] =" + _method[1].ToString());
            Trace.WriteLine("TRACE: DUS_Entry() _freq[1]   =" + _freq[1].ToString());
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                success = true;
                bool subSucc = false;
                // Negative inputs skip a send. success combines the results so the first failure
                // sticks, but every requested send still runs.
                bool[] errBools = tdBase.getRWErrors.writeErr.other0;	// index sample base DUS_Entry In 3 => index 0-2
    
                if (0 <= _spRate)
                {
                    subSucc = tdBase.SendSamplingRate(_spRate);
                    // Same as success && subSucc, written so the send above always runs first.
                    success = (success) ? subSucc : success;
                    errBools[0] = !subSucc;
                    Trace.WriteLine("TRACE: DUS_Entry() SendSamplingRate" );
                }
                for (int n = 0; n < 2; n++) {
                    if (0 <= _method[n])
                    {
                        subSucc = tdBase.SendSPIFreq(_method[n], _freq[n]);
                        success = (success) ? subSucc : success;
                        errBools[1+n] = !subSucc;
                        Trace.WriteLine("TRACE: DUS_Entry() SendSPIFreq" );
                    }
                    else
                    {
                        // A skipped SPI slot is flagged true just like a failed one, while a
                        // skipped sampling rate leaves slot 0 as it was.
                        errBools[1+n] = true;	// 何も送信（処理）しなかった要素に対して是とする。
                    }
                }
                // The flags are written back after every send has run and before Finish releases
                // the device.
                tdBase.getRWErrors.writeErr.other0 = errBools;
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// キャリブレーション
        /// </summary>
        public bool DUS_Cab() {
            // DUS calibration and reset reuse the SOLRAREL routines. The packet type is still chosen
            // from cbCurControllerType.
            return(SOLRAREL_Cab());
        }
        /// <summary>
        /// ソフトウェアリセット
        /// </summary>
        public bool DUS_Reset() {
            // Shares the SOLRAREL reset path; the packet type still follows cbCurControllerType.
            return(SOLRAREL_Reset());
        }
        #endregion
    
        #region （ＭＥＥ）専用の動作
        /// <summary>
        /// SPレート変更
        /// </summary>
        public bool SOLRAREL_SP(int _spRate) {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // _spRate is a table index, not a rate. Entering a rate directly is only handled
                // in SOLRAREL_Entry.
                int sampling = this.SOLRAREL_HWSS.SOLRAREL_SPValues[_spRate].iValue;
                // The first argument is always -1 and the second is the table value, the same form
                // used in SOLRAREL_Entry.
                success = tdBase.SendSamplingRate( (int)(-1), sampling );
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// 検出モード変更
        /// </summary>
        public bool SOLRAREL_Detect(int _dMode) {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // _dMode goes to the device as a raw value, e.g. 4 for Multi, not as a table
                // index.
                success = tdBase.SendDetectModeChange(_dMode);
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// 動作設定変更
        /// </summary>
        public bool SOLRAREL_Action(int _aMode) {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // _aMode must be a valid index into SOLRAREL_ActionValues; for a controller that
                // is not SOLRAREL only 0 exists.
                int action = this.SOLRAREL_HWSS.SOLRAREL_ActionValues[_aMode].iValue;
                success = tdBase.SendActionSetting( (int)(-1), action );
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// 動作設定２変更
        /// </summary>
        public bool SOLRAREL_Action2(int _a2Mode) {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // Index into the two-entry Action2 table; any other index throws before anything
                // is sent.
                int action = this.SOLRAREL_HWSS.SOLRAREL_Action2Values[_a2Mode].iValue;
                success = tdBase.SendAction2Setting( (int)(-1), action );
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// 全ての動作設定反映
        /// </summary>
        public bool SOLRAREL_Entry(int _spRate, int _dMode, int _aMode, int _a2Mode, int _rate) {
            Trace.WriteLine("TRACE: SOLRAREL_Entry() _spRate =" + _spRate.ToString());
            Trace.WriteLine("TRACE: SOLRAREL_Entry() _dMode  =" + _dMode.ToString());
            Trace.WriteLine("TRACE: SOLRAREL_Entry() _aMode  =" + _aMode.ToString());
            Trace.WriteLine("TRACE: SOLRAREL_Entry() _a2Mode =" + _a2Mode.ToString());
            Trace.WriteLine("TRACE: SOLRAREL_Entry() _rate   =" + _rate.ToString());
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                success = true;
                bool subSucc = false;
                // Slots 0-3 record failures of sampling, detect, action and action2, in that
                // order. Skipped sends leave their slot unchanged.
                bool[] errBools = tdBase.getRWErrors.writeErr.other3;
                if (0 <= _spRate) {
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendSamplingRate ##### START #####");
                    int sampling;
                    // When _spRate selects the user-entered option, _rate is sent instead of the
                    // table value. With all three options kept, SPValueSetIndex is 2, so (_spRate
                    // 2, _rate 25) sends 25 and _spRate 0 sends the Normal value. With
                    // SPValueSetIndex -1 this branch is never taken.
                    if (this.SOLRAREL_HWSS.SPValueSetIndex != _spRate)
                    {
                        sampling = this.SOLRAREL_HWSS.SOLRAREL_SPValues[_spRate].iValue;
                    }
                    else
                    {
                        sampling = _rate;
                    }
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() spRate   =" + sampling.ToString());
                    subSucc = tdBase.SendSamplingRate( (int)(-1), sampling );
                    success = (success) ? subSucc : success;
                    errBools[0] = !subSucc;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendSamplingRate ##### FINISH #####");
                }
                if (0 <= _dMode) {
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendDetectModeChange ##### START #####");
                    // Unlike the action values, _dMode is not looked up in SOLRAREL_DetectValues;
                    // callers pass the raw mode, e.g. 0 or 4.
                    subSucc = tdBase.SendDetectModeChange(_dMode);
                    success = (success) ? subSucc : success;
                    errBools[1] = !subSucc;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendDetectModeChange ##### FINISH #####");
                }
                if (0 <= _aMode) {
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendActionSetting ##### START #####");
                    // _aMode is an index into SOLRAREL_ActionValues, not the raw mode value. An index
                    // past the table throws.
                    int action = this.SOLRAREL_HWSS.SOLRAREL_ActionValues[_aMode].iValue;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() aValue   =" + action.ToString());
                    subSucc = tdBase.SendActionSetting( (int)(-1), action );
                    success = (success) ? subSucc : success;
                    errBools[2] = !subSucc;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendActionSetting ##### FINISH #####");
                }
                if (0 <= _a2Mode) {
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendAction2Setting ##### START #####");
                    // Indexes the two-entry table; the raw value 0 or 1 is what reaches the
                    // device.
                    int action = this.SOLRAREL_HWSS.SOLRAREL_Action2Values[_a2Mode].iValue;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() a2Value   =" + action.ToString());
                    subSucc = tdBase.SendAction2Setting( (int)(-1), action );
                    success = (success) ? subSucc : success;
                    errBools[3] = !subSucc;
                    Trace.WriteLine("TRACE: SOLRAREL_Entry() SendAction2Setting ##### FINISH #####");
                }
                tdBase.getRWErrors.writeErr.other3 = errBools;
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// キャリブレーション
        /// </summary>
        public bool SOLRAREL_Cab() {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // Opens the device with the controller-specific packet type and sends the
                // calibration command once.
                success = tdBase.SendCablibration();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// ソフトウェアリセット
        /// </summary>
        public bool SOLRAREL_Reset() {
            bool success = false;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                // Sends the reset command once per call.
                success = tdBase.SendSoftwareReset();
                tdBase.Finish();
            }
            errMsg(success, tdBase, false);
            return(success);
        }
        #endregion
    
        #region コントロール共通
        /// <summary>
        /// バージョンの取得
        /// </summary>
    	[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        public bool commonVersion() {
            bool success = false;
            // Cleared first, so it stays null when the device cannot be opened.
            // convVersionResponse then returns an empty string.
            nowVersion = null;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                if (tdBase.SendRequestVersion()) {
                    nowVersion = tdBase.getResponce;
                    success = true;
                } else if (0 < tdBase.getResponceSize) {	// 異常時のレスポンスは別タイプの読込
                    nowVersion = tdBase.getResponce;
                }
                tdBase.Finish();
            }
            // The packet type picks the parser: the SOLRAREL parser for the SOLRAREL controller,
            // the DUS parser for every other type.
            nowVersionStr = convVersionResponse(GetTouchDeviceType(false), nowVersion);
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// ステータスの取得
        /// </summary>
        public bool commonStatus() {
            bool success = false;
            // Cleared first, so a device that cannot be opened gives an empty status string.
            nowStatus = null;
            TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(false));
            if (tdBase != null) {
                if (tdBase.SendRequestStatus()) {
                    nowStatus = tdBase.getResponce;
                    success = true;
                }
                tdBase.Finish();
            }
            // For the SOLRAREL type, parsing also fills SOLRAREL_ReadStatus and the SOLRAREL_*
            // status fields.
            nowStatusStr = convStatusResponse(GetTouchDeviceType(false), nowStatus);
        
            // Controller type 3 is the SOLRAREL type in SetSOLRARELValues. An empty status string means
            // convSOLRARELStatusResponse rejected the reply or no reply came. The driver's
            // ControllerStateEntry then picks the message: 0xFF means the port failed to open,
            // 0xFE means communication failed, and anything else is a generic abnormal status.
            if ((3 == BF.appInfo.data().getInstallControllerType) && (0 >= nowStatusStr.Length)) {	// ＭＥＥかつ、異常ステータス
                DriverRegAccess regs = new DriverRegAccess(cbCurRegKey);
                int ret = regs.ControllerStateEntry;
                if (0xFF == ret) {
                    nowStatusStr = "ポートオープン失敗";
                } else if (0xFE == ret) {
                    nowStatusStr = "通信失敗";
                } else {
                    nowStatusStr = "異常ステータス";
                }
            }
        
            errMsg(success, tdBase, false);
            return(success);
        }
        /// <summary>
        /// ボーレートの変更
        /// </summary>
        public bool commonBaudRate(int _rate) {
            bool success = false;
            // The registry write is not checked. The result is that of the restart, which disables
            // and re-enables the device so the new value is applied.
            regAccessBaudRate = _rate;
            success = deviseRestart(false);
            return(success);
        }
        /// <summary>
        /// キャラクタサイズ
        /// </summary>
        public bool commonCharSize(int _size) {
            bool success = false;
            // Same write-then-restart sequence as commonBaudRate.
            regAccessCharSize = _size;
            success = deviseRestart(false);
            return(success);
        }
        /// <summary>
        /// パリティ
        /// </summary>
        public bool commonParity(int _parity) {
            bool success = false;
            // Writes the parity entry, then restarts; false means the re-enable call failed.
            regAccessParity = _parity;
            success = deviseRestart(false);
            return(success);
        }
        /// <summary>
        /// ストップビット
        /// </summary>
        public bool commonStopBit(int _bit) {
            bool success = false;
            // Writes the stop-bit entry, then restarts the device.
            regAccessStopBit = _bit;
            success = deviseRestart(false);
            return(success);
        }
        /// <summary>
        /// 個別値設定
        /// </summary>
        public bool commonComEntry(int _rate, int _size, int _parity, int _bit) {
            bool success = false;
            // The return of SetRegCommnicationSettings is ignored; only the restart result decides
            // success.
            SetRegCommnicationSettings(_rate, _size, _parity, _bit);
            success = deviseRestart(false);
            return(success);
        }
        /// <summary>
        /// 動作設定ファイルの読み込み
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    	[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        public bool commonSettingFile(int _index) {
            bool success = false;
            try {
                // The device is told to reload only when ConfigFile.Entry succeeds. An exception
                // returns false without touching errMsgStr, and a false Entry also leaves
                // errMsgStr unchanged.
                success = ConfigFile.Entry(_index);
                if (success) {
                    TouchDeviceBase tdBase = TouchDeviceStart(GetTouchDeviceType(true));
                    if (tdBase != null) {
                        success = tdBase.SendChangePartsConfig();
                        tdBase.Finish();
                    }
                    errMsg(success, tdBase, false);
                }
            } catch {
                success = false;
            }
            return (success);
        }
    
        #region ＭＥＥ関連値算出処理
        /// <summary>
        /// MEE動作モード
        /// </summary>
        public bool GetSOLRAREL_ActionStabilization(int _a) {
            // True when any bit of the low nibble is set, e.g. 0x11 gives true and 0x10 gives
            // false.
            return( ((0xF & _a) == 0) ? false : true );
        }
        /// <summary>
        /// MEE動作モード
        /// </summary>
        public int GetSOLRAREL_ActionPowerLevel(int _a) {
            // Masks to the low nibble: 19 (0x13) gives 3.
            return( 0xF & _a );
        }
        /// <summary>
        /// MEE動作モード
        /// </summary>
        public bool GetSOLRAREL_ActionOutputPoint(int _a) {
            // Tests bit 0x10 only: 18 gives true and 2 gives false.
            return( ((0x10 & _a) == 0) ? false : true );
        }
        #endregion
    
        #endregion
    
        #region private
        /// <summary>
        /// Resets flip, rotation, touch, 3D, version and status to their defaults; the touch-input,
        /// sound and right-click now* values keep their old values. nowVersion and nowStatus become
        /// one-char arrays, not null.
        /// </summary>
        private void SetDefValues(int _controllerType) {	// デバイスが起動していると、Clickイベントが動作してしまう。
            nowInvertedX = false;
            nowInvertedY = false;
            nowTouchOn = true;
            now3DOn = true;
            nowRotation = 0;
            nowVersion = (char[]) new char[1];
            nowStatus = (char[]) new char[1];
            nowVersionStr = "";
            nowStatusStr = "";
        
            // Default 通信値
            defBaudRate = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrBaudRate(_controllerType) : -1;
            defCharSize = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrCharSize(_controllerType) : -1;
            defParity = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrParity(_controllerType) : -1;
            defStopBit = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrStopBit(_controllerType) : -1;
            defReadTimeOut = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrReadTimeOut(_controllerType) : -1;
            defWriteTimeOut = (0 <= _controllerType) ? BF.XMLComm.GetDefaultOrWriteTimeOut(_controllerType) : -1;
        }
        /// <summary>
        /// Rebuilds the SOLRAREL option tables for the selected controller. Type 3 (SOLRAREL) gets real
        /// tables. Any other type gets single empty entries, so index 0 stays valid and the string
        /// lists are never empty.
        /// </summary>
        private void SetSOLRARELValues(int _controllerType) {
            // Status fields are cleared so the previous device's status does not show before a new
            // status read.
            SOLRAREL_ReadStatus = false;
            SOLRAREL_PointStart = 0;
            SOLRAREL_SPmsec = 0;
            SOLRAREL_DetectMode = 0;
            SOLRAREL_ActionMode = 0;
            SOLRAREL_TouchDataType = 0;
            // A new settings object also resets SPValueSetIndex to -1.
            SOLRAREL_HWSS = new SOLRAREL_HWSettings();
    
            if (3 == _controllerType) { // SOLRAREL
                // Default sampling table. Its labels are reused by position when the configured
                // values replace the numbers below.
                SOLRAREL_HWSS.SOLRAREL_SPValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(2, "Normal"), 
                    new SOLRAREL_HWSettingInfo(3, "Slow"), 
                    new SOLRAREL_HWSettingInfo(4, "出力間隔(ms)"), 
                };
                // A negative configured value drops that option; cnt counts the options kept.
                int[] ver = new int[]{ BF.XMLHWSS.GetSOLRAREL_SPNormal(_controllerType), 
                                       BF.XMLHWSS.GetSOLRAREL_SPSlow(_controllerType),
                                       BF.XMLHWSS.GetSOLRAREL_SPValue(_controllerType)	}; 
                int cnt = ((0 <= ver[0]) ? 1 : 0) + 
                          ((0 <= ver[1]) ? 1 : 0) +
                          ((0 <= ver[2]) ? 1 : 0); 
                // When none is configured, the three-entry default table stays and SPValueSetIndex
                // stays -1. With ver {10, -1, 50} the table becomes [(10, "Normal"), (50,
                // "出力間隔(ms)")] and SPValueSetIndex is 1.
                if (0 < cnt) {
                    SOLRAREL_HWSettingInfo[] iDummy = new SOLRAREL_HWSettingInfo[cnt];
                    for (int i=0, j=0; i < ver.Length; i++) {
                        if (0 <= ver[i]) {
                            // The label is taken from the default table at position i, so labels
                            // follow their option through the filtering.
                            iDummy[j] = new SOLRAREL_HWSettingInfo(ver[i], SOLRAREL_HWSS.SOLRAREL_SPValues[i].sValue);
                            // Position 2 is the entry whose value the user types in as
                            // milliseconds. SOLRAREL_Entry sends _rate instead of the table value when
                            // this index is chosen.
                            if (2 == i) {
                                SOLRAREL_HWSS.SPValueSetIndex = j;
                            }
                            j++;
                        }    
                    }
                    // Replaces the default table only when at least one option was kept.
                    SOLRAREL_HWSS.SOLRAREL_SPValues = iDummy;
                }
                // Detect values are fixed and are not read from the XML tables.
                SOLRAREL_HWSS.SOLRAREL_DetectValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, "Single"), 
                    new SOLRAREL_HWSettingInfo(4, "Multi"), 
                };
                // The low nibble is the correction strength (0-3) and bit 0x10 is same-point
                // output. For example 18 = 0x12 means medium correction with output on.
                // GetSOLRAREL_ActionPowerLevel and GetSOLRAREL_ActionOutputPoint decode these bits.
                SOLRAREL_HWSS.SOLRAREL_ActionValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, "補正なし"), 
                    new SOLRAREL_HWSettingInfo(1, "補正あり（弱）、同一座標出力なし"), 
                    new SOLRAREL_HWSettingInfo(2, "補正あり（中）、同一座標出力なし"), 
                    new SOLRAREL_HWSettingInfo(3, "補正あり（強）、同一座標出力なし"), 
                    new SOLRAREL_HWSettingInfo(17, "補正あり（弱）、同一座標出力あり"), 
                    new SOLRAREL_HWSettingInfo(18, "補正あり（中）、同一座標出力あり"), 
                    new SOLRAREL_HWSettingInfo(19, "補正あり（強）、同一座標出力あり"), 
                };
                // Two fixed data-layout options, sent raw as 0 or 1 by SOLRAREL_Action2 and
                // SOLRAREL_Entry.
                SOLRAREL_HWSS.SOLRAREL_Action2Values = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, "データ構造１"), 
                    new SOLRAREL_HWSettingInfo(1, "データ構造２"), 
                };
            } else {
                // Every table gets one entry (0, ""), so index 0 is valid and each string list has
                // one empty item.
                SOLRAREL_HWSS.SOLRAREL_SPValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, ""), 
                };
                SOLRAREL_HWSS.SOLRAREL_DetectValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, ""), 
                };
                SOLRAREL_HWSS.SOLRAREL_ActionValues = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, ""), 
                };
                SOLRAREL_HWSS.SOLRAREL_Action2Values = new SOLRAREL_HWSettingInfo[]{
                    new SOLRAREL_HWSettingInfo(0, ""), 
                };
            }
        }
    
        /// <summary>
        /// デバイスの再起動
        /// </summary>
    	[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
    	[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        private bool deviseRestart(bool _display) {
            // Disables and then re-enables the device by its instance id, waiting on a state check
            // after each step. The disable result in ret is overwritten, so only the enable result
            // decides the return value.
            errMsgStr = "";
            string strings = "";
            string caption = Properties.Resources.TITLE_SettingChanged;
            int ret = 0;
            DeviceRestart.DeviceRestart dvRestart = new DeviceRestart.DeviceRestart(null);
            Trace.WriteLine("TRACE: deviseRestart::exDevMgrDeviceDisable(" + cbCurRegKey + ") call");
            // The last-error state is cleared before each unmanaged call.
            UnmanagedControler.exDevMgrWin32LastErrClear();
            ret = UnmanagedControler.exDevMgrDeviceDisable(cbCurRegKey);
            Trace.WriteLine("TRACE: deviseRestart::exDevMgrDeviceDisable() back");
            dvRestart.StateCheckDisable( cbCurRegKey, 3000, 100);
            Trace.WriteLine("TRACE: deviseRestart::exDevMgrDeviceEnable(" + cbCurRegKey + ") call");
            UnmanagedControler.exDevMgrWin32LastErrClear();
            ret = UnmanagedControler.exDevMgrDeviceEnable(cbCurRegKey);
            Trace.WriteLine("TRACE: deviseRestart::exDevMgrDeviceEnable() back");
            dvRestart.StateCheckEnable( cbCurRegKey, 3000, 100);
    
            // A message box is shown only when _display is true and the app is not running as an
            // external resident. Every caller here passes false.
            if (0 != ret) {
                strings = Properties.Resources.DeviceRestartFailed;
                if (_display && !AppGlobal.externalResident) {
                    MessageBox.Show(strings, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // An empty string on success, the restart-failed resource text otherwise.
            errMsgStr = strings;
            if (0 == ret) {
                return(true);
            }
            return(false);
        }

        #region ＋ＴｏｕｃｈＤｅｖｉｃｅのインスタンス生成、解放とセットボーレートのエラー検出
        /// <summary>
        /// _basic=true always selects the Basic packet type used by the shared settings commands.
        /// Otherwise SOLRAREL is chosen for the SOLRAREL controller type, and DUS for everything else, COM or
        /// not.
        /// </summary>
        private TouchDevice.PacketType GetTouchDeviceType(bool _basic) {
            // Basic is the default whenever _basic is true.
            TouchDevice.PacketType rett = TouchDevice.PacketType.Basic;
            if (false == _basic) {	// 基本系ではない場合
                if ((int)DeviceListCtl.controllerTypeCode.SOLRAREL == cbCurControllerType) {
                    rett = TouchDevice.PacketType.SOLRAREL;
                } else if (cbCurComPortType) {
                    rett = TouchDevice.PacketType.DUS;
                } else {
                    rett = TouchDevice.PacketType.DUS;
                }
            }
            return(rett);
        }
    
        /// <summary>
        /// TouchDeviceのインスタンス生成と接続状態確認
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private TouchDeviceBase TouchDeviceStart(TouchDevice.PacketType _type) {
            // The instance id is the current registry key, and mi_num 0 is passed to the Basic and
            // COM cases.
            bool success = false;
            TouchDeviceBase tdBase = null;
            string InstancepID = cbCurRegKey;
            int mi_num = 0;
            switch (_type) {
                case TouchDevice.PacketType.SOLRAREL:
                    tdBase = new TouchDeviceSOLRAREL(InstancepID);
                    break;
                case TouchDevice.PacketType.Basic:
                    tdBase = new TouchDeviceBase(InstancepID, mi_num);
                    break;
                default:
                    // For a non-COM DUS device the composite id with "&MI_01" is opened, with
                    // mi_num -1. A COM device uses the key directly.
                    if (!cbCurComPortType){
                        string instId = BF.GetCompositInstId(InstancepID, "&MI_01");
                        mi_num = -1;
                        tdBase = new TouchDeviceMTR(instId, mi_num);
                    } else {
                        tdBase = new TouchDeviceMTR(InstancepID, mi_num);
                    }
                    break;
            }

            if (tdBase != null) {
                // On a successful Start the default timeouts are applied; on failure the object is
                // finished here and null is returned. Every caller above calls Finish on a
                // non-null result.
                if (tdBase.Start()) {
                    tdBase.readTimeout = defReadTimeOut;
                    tdBase.writeTimeout = defWriteTimeOut;
                    success = true;
                } else {
                    tdBase.Finish();
                }
            }
            return( (success) ? tdBase : null );
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        private void errMsg(bool _finish, TouchDeviceBase _tdBase, bool _display) {
            // Cleared on every call, so success leaves errMsgStr empty and failure sets the
            // generic failure text. _display is false at every call site, so no box appears.
            errMsgStr = "";
            if (_finish) {
                return;
            }
            string caption = Properties.Resources.TITLE_BasicSetting;
            string errMsg = Properties.Resources.FaildFinish;
            errMsgStr = errMsg;
            if (_display) {
                if (!AppGlobal.externalResident) {
                    MessageBox.Show(errMsg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion
    
        /// <summary>
        /// A null reply gives an empty string. Basic and every type other than SOLRAREL go to the
        /// DUS parser.
        /// </summary>
        private string convVersionResponse(TouchDevice.PacketType _type, char[] _response) {
            string retStr = "";
            if (_response != null) {
                switch (_type) {
                    case TouchDevice.PacketType.SOLRAREL:
                        retStr = convSOLRARELVersionResponse(_response);
                        break;
                    case TouchDevice.PacketType.Basic:
                    default:
                        retStr = convDUSVersionResponse(_response);
                        break;
                }
            }
            return(retStr);
        }
        private string convStatusResponse(TouchDevice.PacketType _type, char[] _response) {
            string retStr = "";
            if (_response != null) {
                switch (_type) {
                    case TouchDevice.PacketType.SOLRAREL:
                        retStr = convSOLRARELStatusResponse(_response);
                        break;
                    case TouchDevice.PacketType.Basic:
                    default:
                        retStr = convDUSStatusResponse(_response);
                        break;
                }
            }
            return(retStr);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private string convSOLRARELVersionResponse(char[] _response) {
            // Falls back to a hex dump of the whole reply. More than five chars are needed, and
            // chars 3 and 4 then give the major and minor numbers, e.g. 1 and 2 give "バージョン：1.2".
            string stngs = BF.Byte2HexString(_response, _response.Length);
            try {
                if (5 < _response.Length) {
                    int vMajor = (int)_response[3];
                    int vMinor = (int)_response[4];
                    stngs = "バージョン：" + ((int)vMajor).ToString() + "." + ((int)vMinor).ToString();
                }
            } catch {
                stngs = BF.Byte2HexString(_response, _response.Length);
            }
            return(stngs);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private string convSOLRARELStatusResponse(char[] _response) {
            // Parses an SOLRAREL status reply. At least 13 chars are required before fields 3..7 are
            // read. On success SOLRAREL_ReadStatus and the SOLRAREL_* status fields are filled and "正常" is
            // returned. A shorter reply returns an empty string, and commonStatus treats an empty
            // string as an abnormal status.
            string strings = "";
            try {
                if (12 < _response.Length) {
                    SOLRAREL_ReadStatus = true;
                    // Each field is the numeric code of one char at a fixed position; char 6
                    // becomes SOLRAREL_ActionMode, which the action getters decode.
                    SOLRAREL_PointStart = (int)_response[3];
                    SOLRAREL_SPmsec = (int)_response[4];
                    SOLRAREL_DetectMode = (int)_response[5];
                    SOLRAREL_ActionMode = (int)_response[6];
                    SOLRAREL_TouchDataType = (int)_response[7];
                    strings = "正常";
                } else {
                    // Too short a reply marks the status as unread but leaves the other SOLRAREL_*
                    // fields as they were.
                    SOLRAREL_ReadStatus = false;
                    strings = "";
                }
            } catch {
                strings = "";
            }
            return(strings);
        }
    
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Performance", "CA1821:RemoveEmptyFinalizers")]
    	[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        private string convDUSVersionResponse(char[] _response) {
            // isError stays true unless the text parses, so any failure sets the malformed-message
            // text below. The hex dump is the fallback result.
            bool isError = true;
            string stngs = BF.Byte2HexString(_response, _response.Length);
            try {
                if (4 <= _response.Length) {
                    // Char 2 holds the length and the payload starts at index 4; e.g. 9 gives 8
                    // bytes from index 4 to 11. A reply shorter than that throws, and the catch
                    // returns the hex dump.
                    int dataCnt = (int)_response[2] - 1;
                    if (0 < dataCnt) {
                        bool flag = true;
                        byte[] dummy = new byte[dataCnt];
                        for (int i = 0; i < dataCnt; i++) {
                            // Each char is masked to its low byte and the bytes are decoded as
                            // ASCII.
                            dummy[i] = (byte)(_response[4 + i] & 0xFF);
                        }
                        string ans = System.Text.Encoding.ASCII.GetString(dummy);
                        stngs = ans;
                        if (flag) {
                            DusRegexStatusCommand drsc = new DusRegexStatusCommand();
                            // When the first match fails, test_none is called on the parser and
                            // the match is retried once.
                            if (!drsc.Match(ans)) {drsc.test_none(); flag = drsc.Match(ans);}
                            if (flag) {
                                // Builds three labelled lines from the parsed product, program
                                // version and data version.
                                string sss = "";
                                sss += Properties.Resources.HW_VERSTION_ProductName + " : ";
                                sss += drsc.PRODUCT;
                                sss += Environment.NewLine;
                                sss += Properties.Resources.HW_VERSTION_ProgramVersion + " : ";
                                sss += drsc.PROG;
                                sss += Environment.NewLine;
                                sss += Properties.Resources.HW_VERSTION_DataVersion + " : ";
                                sss += drsc.DATA;
                                sss += Environment.NewLine;
                                stngs = sss;
                                isError = false;
                            }
                        }
                    }
                }
            } catch {
                stngs = BF.Byte2HexString(_response, _response.Length);
            }
            if (isError) { errMsgStr = "異常な電文です"; }
            return(stngs);
        }
        private string convDUSStatusResponse(char[] _response) {
            string stngs = BF.Byte2HexString(_response, _response.Length);
            try {
                if (4 <= _response.Length) {
                    // A 4- or 5-char reply passes the check, but indexing [4] or [5] then throws,
                    // so the catch returns the hex dump.
                    int result = (int)_response[4];
                    int error = (int)_response[5];
                    stngs = "";
                    stngs += Properties.Resources.HW_STATUS_ProcessingResult + " : ";
                    // Exactly one label is added: 1 gives normal, 0 abnormal, any other value
                    // unknown.
                    stngs += ( 1 == result ) ? Properties.Resources.HW_STATUS_Normal : "";
                    stngs += ( 0 == result ) ? Properties.Resources.HW_STATUS_Abnormal : "";
                    stngs += ( ( 0 > result ) || ( 1 < result ) ) ? Properties.Resources.HW_STATUS_Unknown : "";
                    stngs += Environment.NewLine;
                }
            } catch {
                stngs = BF.Byte2HexString(_response, _response.Length);
            }
            return(stngs);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private string cutFromTo(string _str, string _from, string _to, string _none) {
            string ret = (_none != null) ? _none : "";
            try {
                int fIndex = (_from != null) ? _str.IndexOf(_from) : 0;
                int tIndex = 0;
                if (0 <= fIndex) {
                    tIndex = (_to != null) ? _str.IndexOf(_to, fIndex) : 0;
                    // tIndex equal to fIndex, or a null _to leaving tIndex at 0, also falls
                    // through to the _none result.
                    if (fIndex < tIndex) {
                        ret = _str.Substring(fIndex, tIndex - fIndex);
                    }
                }
            } catch {
                ret = (_none != null) ? _none : "";
            }
            return(ret);
        }

        #endregion
    }
}
