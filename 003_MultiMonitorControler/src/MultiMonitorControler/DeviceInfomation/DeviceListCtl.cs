/*
 * Builds and serves the list of touch devices shown in a WinForms ListBox by joining three
 * collections: a DevServiceList of service or registry entries, a MonitorOfTouchList built from
 * copies of those entries, and a DeviceList whose entries become the visible rows. Entry rebuilds
 * all three in that order, formats one string per row and may sort the rows. Display then copies
 * those strings into the ListBox, and Update runs Entry, Clear and Display in sequence. Most
 * getters take a row index, read its instance ID from DeviceList and look that ID up in the
 * service or monitor list, returning -1, 0, an empty string or MonitorState(-1) when nothing
 * matches. Other members find stale registry entries, detect duplicated panels or monitors and
 * pick the next free monitor ID.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using MultiMonitorControler.Panels;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.MonitorInfomation;
using MultiMonitorControler.ServiceInfomation;
using MultiMonitorControler.DevServiceInfomation;
using MultiMonitorControler.Unmanaged;
using MultiMonitorControler.RegstryAccess;

namespace MultiMonitorControler.DeviceInfomation
{
    /// <summary>
    /// Every index parameter is a position in DeviceList. It equals the ListBox row only while the
    /// ListBox holds what Display added after the latest Entry.
    /// </summary>
    public class DeviceListCtl
    {
        /// <summary>The ControllerType entry of a device.</summary>
        public enum controllerTypeCode { DUS = 0, EXC = 1, A2D = 2, SOLRAREL = 3, other = 0xFE, unknown = 0xFF }

        /// <summary>The DeviceType entry of a device.</summary>
        public enum deviceTypeCode { hid = 0, com = 1, Mtr = 2, other = 0xFE, unknown = 0xFF }

        /// <summary>
        /// May stay null when no form is given; it is still passed to DeviceList as is.
        /// </summary>
        private BaseForm BF;
        /// <summary>
        /// Taken from the form when one is given, otherwise a new AppInfo; read only to get the
        /// install controller type when formatting unpaired rows.
        /// </summary>
        private AppInfo pAppInfo;
        /// <summary>
        /// Replaced on every Entry call, so an index taken before a rebuild may point at a
        /// different device afterwards.
        /// </summary>
        private DeviceList         dlaMain;
        private MonitorOfTouchList miaMain;
        private DevServiceList     dsaMain;
        private ListBox            lbox;
	    /// <summary>
	    /// Passed unchanged to the DeviceList constructor.
	    /// </summary>
	    private int target;
	    /// <summary>
	    /// 1 selects the device-list format, 2 the status format, and any other value labels every
	    /// row "UNKOWN DEVICE".
	    /// </summary>
	    private int listType;
	    /// <summary>
	    /// 0 sorts with SortArrToDevType, 1 with SortArr, and any other value leaves the rows in
	    /// the order DeviceList built them.
	    /// </summary>
	    private int sortType;

	    /// <summary>
	    /// 画面上のデバイスリストで使用しているクラスの初期化
	    /// </summary>
        /// <param name="_BF">Form1.csのインスタンス</param>
        /// <param name="lbox">デバイスリストのListBoxへの参照</param>
	    /// <param name="target">SerialとUSBのデバイス取得モード</param>
	    /// <param name="listType">UIに表示するフォーマット</param>
	    /// <param name="sortType">ListBoxに表示する時のソートモードの指示</param>
	
	    public DeviceListCtl(BaseForm _BF, ListBox lbox, int target, int listType, int sortType)
	    {
		    // With no form, a default AppInfo is created and BF stays null.
		    if(_BF != null) {
                BF = _BF;
                pAppInfo = BF.appInfo;
            }
            else {
                pAppInfo = new AppInfo();
            }
            this.lbox = lbox;
		    this.target = target;
		    this.listType = listType;
		    this.sortType = sortType;
            // Fills the lists immediately, but the ListBox stays empty until Display or Update
            // runs.
            Entry();
	    }

        public int getSelected
        {
            // Returns -1 when nothing is selected; the getSelect* properties below pass that value
            // straight to the list lookups.
            get { return this.lbox.SelectedIndex; }
        }

        public string getSelectInstId 
        {
            get { return this.dlaMain.getInstId(this.lbox.SelectedIndex); }
        }
        public string getSelectComName
        {
            get { return this.dlaMain.getName(this.lbox.SelectedIndex); }
        }
        public string getSelectInfFile
        {
            get { return this.dlaMain.getInfFile(this.lbox.SelectedIndex); }
        }
        public DeviceNodeStatus getSelectNodeStatus
        {
            get { return this.dlaMain.getNodeStatus(this.lbox.SelectedIndex); }
        }
        public MonitorState getSelectMonitorStatus
        {
            get { return this.getIndexToMonitorState(this.lbox.SelectedIndex); }
        }
        public int getSelectMouseType
        {
            get { return this.dlaMain.getMouseType(this.lbox.SelectedIndex); }
        }
        public bool getSelectTypeInstall
        {
            get { return this.getIndexToTypeInstall(this.lbox.SelectedIndex); }
        }
        public bool getSelectTypeUninstall
        {
            get { return this.getIndexToTypeUninstall(this.lbox.SelectedIndex); }
        }
        public bool getSelectTypeUsb
        {
            get {
                // Bit test: the row counts as USB if any bit of DEVICE_TYPE_USB_TOUCH is set in
                // its device type.
                if (((int)DEVICE_TYPE.DEVICE_TYPE_USB_TOUCH & this.dlaMain.getDevType(this.lbox.SelectedIndex)) == 0) {
                    return false;
                }
                return true;
            }
        }
        public bool getSelectTypeCom
        {
            get {
                // Same bit test as getSelectTypeUsb, against the COM touch mask.
                if (((int)DEVICE_TYPE.DEVICE_TYPE_COM_TOUCH & this.dlaMain.getDevType(this.lbox.SelectedIndex)) == 0) {
                    return false;
                }
                return true;
            }
        }
        public bool getSelectTypeComDriver
        {
            get { return this.checkComDriver(this.lbox.SelectedIndex); }
        }

        // 選択されたデバイスのデバイステーブル情報の取得
        // デバイスのSubTypeを取得（ControllerType+DeviceType） index:lboxから取得したindex
        public int getIndexToDeviceType(int index)
        {
            // Two-step lookup: row to instance ID in DeviceList, then instance ID to an index in
            // the service list. A negative index means the device has no service entry, and -1 is
            // returned. The five getters that follow use the same pattern.
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getDeviceType(d);
        }

        // コントローラータイプを取得
        public int getIndexToControllerType(int index)
        {
            // Returns -1 when the row's device has no service entry.
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getControllerType(d);
        }

        // ボーレートを取得
        public int getIndexToBaudRate(int index)
        {
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getBaudRate(d);
        }

        // キャラクタサイズを取得
        public int getIndexToCharSize(int index)
        {
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getCharSize(d);
        }

        // パリティを取得
        public int getIndexToParity(int index)
        {
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getParity(d);
        }

        // ストップビントを取得
        public int getIndexToStopBit(int index)
        {
            int d = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
            if (0 > d) {
                return -1;
            }
            return this.dsaMain.getStopBit(d);
        }

        // モニター情報を取得
        public MonitorState getIndexToMonitorState(int index)
        {
            string instId = this.dlaMain.getInstId(index);
            // The monitor list is searched by touch-panel instance ID; MonitorState(-1) is
            // returned when no monitor is paired with the row.
            int monitorIndex = this.miaMain.getTpInstToIndex(instId);
            if (0 > monitorIndex) {
                return new MonitorState(-1);
            }
            return this.miaMain.getMonitorState(monitorIndex);
        }

        // モニターのデバイス名を取得
        public string getIndexToMonitorDeviceName(int index)
        {
            string instId = this.dlaMain.getInstId(index);
            int monitorIndex = this.miaMain.getTpInstToIndex(instId);
            if (0 > monitorIndex) {
                // An unpaired row yields an empty name rather than null.
                return "";
            }
            return this.miaMain.getDeviceName(monitorIndex);
        }

        public int getIndexToMonitorOrientation(int index)
        {
		    string instId = this.dlaMain.getInstId(index);
            int monitorIndex = this.miaMain.getTpInstToIndex(instId);
     	    if (0 > monitorIndex) {
            	// An unpaired row reports orientation 0.
            	return 0;
    	    }
            return this.miaMain.getDisplayOrientation(monitorIndex);
        }

        // デバイステーブルから取得した総デバイス数
	    public int getDeviceCount()
	    {
            return this.dlaMain.Count();
	    }
        public string getDeviceTypeStr(int no)
        {
            return this.dlaMain.DeviceTypeStr(no);
        }
        // LEVEL0デバイス（USBアダプタ）およびLEVEL1デバイス（タッチパネル）のデバイステーブルから抽出したデバイスののNo番目デバイスのインスタンスID取得
        public string getIndexToInstId(int index)
	    {
            return this.dlaMain.getInstId(index);
        }

        public bool getIndexToNotUsed(int index)
        {
            return this.dlaMain.getNotUsed(index);
        }
 	    // LEVEL0デバイス（USBアダプタ）およびLEVEL1デバイス（タッチパネル）のデバイステーブルから抽出したデバイスののNo番目デバイスの通信デバイス取得
        public string getIndexToComName(int index)
        {
            return this.dlaMain.getName(index);
        }
        // No.番目のデバイスのINFファイル名取得
	    public string getIndexToInfFile(int index)
	    {
            return this.dlaMain.getInfFile(index);
	    }

        // No.番目のデバイスのマウスタイプ取得
	    public int getIndexToMouseType(int index)
	    {
            return this.dlaMain.getMouseType(index);
	    }

        // No.番目のデバイスのインストール可能フラグ取得
	    public bool getIndexToTypeInstall(int index)
	    {
		    // A COM touch row that has a port entry in the service list is refused for both
		    // install and uninstall. Otherwise install needs the LEVEL0 bit.
		    if(this.checkComInstall(index)) {
                return false;
            }
            if (((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL0 & this.dlaMain.getDevType(index)) == 0) {
                return false;
            }
            return true;
	    }
        // No.番目のデバイスのアンインストール可能フラグ取得
        public bool getIndexToTypeUninstall(int index)
        {
		    if(this.checkComInstall(index)) {
                return false;
            }
            // Uninstall needs the LEVEL1 bit, after the same COM exclusion as install.
            if (((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL1 & this.dlaMain.getDevType(index)) == 0) {
                return false;
            }
            return true;
        }

        public bool chkIndexToComConnect(int index)
	    {
            bool bRtn = false;

            // True when the COM touch bit is set, or otherwise when the service entry's device
            // type is above 0. For example type 1 gives true, while type 0 or -1 (no entry) gives
            // false.
            if (((int)DEVICE_TYPE.DEVICE_TYPE_COM_TOUCH & this.dlaMain.getDevType(index)) != 0) {
                bRtn = true;
            }
            else if(0 < getIndexToDeviceType(index)) {
                bRtn = true;
            }
            return bRtn;
	    }

        //　デバイステーブルから抽出したデバイスから、指定のInfファイルを持つデバイスの個数
        public int getCountInfFile(string inf)
	    {
            int j = 0;
            // Counts every row whose INF file matches inf according to Misc.CompareStringToUpper.
            for (int i = 0; i < this.dlaMain.getNumber(); i++){
                if(Misc.CompareStringToUpper(inf, this.dlaMain.getInfFile(i))) {
                    j++;
                }
            }
            return j;
        }

        // シリアルデバイスの情報取得
	    public void Entry()
	    {
            // A new service list is read on every call, and the monitor and device lists below are
            // rebuilt from it.
            this.dsaMain = new DevServiceList();

            DevServiceInfo[] dsa;
            // Each service entry is copied with getArrCopy. When there are none, a one-element
            // placeholder array is passed instead, while the count argument stays 0.
            if (0 < this.dsaMain.getNumber()) {
                dsa = new DevServiceInfo[this.dsaMain.getNumber()];
                for (int i = 0; i < this.dsaMain.getNumber(); i++){
                    dsa[i] = this.dsaMain.getArrCopy(i);
                 }
            }
            else {
                dsa = new DevServiceInfo[1];
                dsa[0] = new DevServiceInfo("");
            }

            System.Diagnostics.Trace.WriteLine("TRACE: DeviceListCtl MonitorOfTouchList() call");
            // Built before DeviceList because the row formatting below queries miaMain for monitor
            // pairing.
            this.miaMain = new MonitorOfTouchList(this.dsaMain.getNumber(), dsa);

            System.Diagnostics.Trace.WriteLine("TRACE: DeviceListCtl DeviceList() call");
		    this.dlaMain = new DeviceList(this.BF, this.target, this.dsaMain.getNumber(), dsa);

            // One builder is reused for every row; each make method and the fallback reset Length
            // to 0 before writing.
            StringBuilder sb = new StringBuilder(1024);
            for (int i = 0; i < this.dlaMain.getNumber(); i++){
                if(1 == this.listType) {
                    this.makeDeviceListStr(sb, i);
                }
                else if(2 == this.listType) {
                    this.makeStatusListStr(sb, i);
                }
                else {
                    sb.Length = 0;
                    sb.Append("UNKOWN DEVICE");
                }
                // Each formatted string is stored on its DeviceList entry before any sorting takes
                // place.
                this.dlaMain.setListStr(i, sb.ToString());
            }
            Trace.WriteLine("TRACE: DeviceListCtl makeStatusListStr() ");

            // Sorting is skipped for zero or one row, and runs only after all row strings have
            // been set.
            if(1 < this.dlaMain.getNumber()) {
                if(0 == this.sortType) {
                    Trace.WriteLine("TRACE: DeviceListCtl SortArrToDevType() call");
                    this.dlaMain.SortArrToDevType();
                }
                else if(1 == this.sortType) {
                    Trace.WriteLine("TRACE: DeviceListCtl SortArr() call");
                    this.dlaMain.SortArr();
                }
            }
	    }

        public void Clear()
	    {
            // Removes from the front until the ListBox is empty.
            while(0 < this.lbox.Items.Count) {
                this.lbox.Items.RemoveAt(0);
            }
	    }

        public void Display()
	    {
            // Rows are added in DeviceList order, which keeps the ListBox index equal to the index
            // every getter expects.
            for (int i = 0; i < this.dlaMain.getNumber(); i++){
                lbox.Items.Add(this.dlaMain.getListStr(i));
            }
        }

        public void Update()
        {
            // Data is rebuilt first, then the old rows are removed and the new ones added;
            // clearing the items also drops the current selection.
            this.Entry();
            this.Clear();
            this.Display();
        }

        public void UpdateReselect()
	    {
		    // Restores the row position, not the device. If the list order changed, a different
		    // device may end up selected; a row past the new end leaves none selected.
		    int index = this.lbox.SelectedIndex;
            this.Update();
            this.lbox.SelectedIndex = (index < this.lbox.Items.Count) ? index : -1;
	    }

        // 同期が不正なレジストリデバイスのエントリーを開始時に削除するための確認過程
        public bool CheckNotUsed(bool cleanMode)
	    {
            // Uses the non-short-circuit |, so the registry check, and any deletion it makes in
            // cleanMode, runs even when a stale device was already found.
            return (this.CheckNotUsedDevice() | this.CheckNotUsedReg(cleanMode));
        }
        public bool CheckNotUsedDevice()
	    {
            // True if any row is flagged not-used, or if any row's device type equals
            // DEVTYPE_TABLET_HID_DEVICE exactly; this is an equality test, not a bit test.
            bool bNotUsed = false;

            for (int i = 0; i < this.dlaMain.getNumber(); i++){
                if(this.dlaMain.getNotUsed(i)) {
                    bNotUsed = true;
                    break;
                }
            }
            // Add for Tablet family (Windows8 certificatification support) 2014/05/17 
            for (int i = 0; i < this.dlaMain.getNumber(); i++){
                if((int)DEVICE_TYPE.DEVTYPE_TABLET_HID_DEVICE == this.dlaMain.getDevType(i)) {
                    bNotUsed = true;
                    break;
                }
            }
            return bNotUsed;
	    }

        public bool CheckNotUsedReg(bool cleanMode)
	    {
            bool bNotUsed = false;

            // bNotUsed is still false here, so the block always runs; cleanMode decides only
            // whether unmatched keys are deleted.
            if(false == bNotUsed || cleanMode) {

                string instId;
                // ucount counts service entries that are accounted for. Any entry left uncounted
                // has a port but no matching row, and makes the result true.
                int ucount = 0;
                for (int i = 0; i < this.dsaMain.getNumber(); i++){
                    // When the UninstallRegDelete setting is false, entries with controller or
                    // device type 255 count as accounted for and are never compared or deleted.
                    if(false == MultiMonitorControler.Properties.Settings.Default.UninstallRegDelete) {
                        if(255 == this.dsaMain.getControllerType(i) ||
                           255 == this.dsaMain.getDeviceType(i)) {
                            ucount++;
                            continue;
                        }
                    }
                    if (0 < dsaMain.getPort(i).Length) {
				        // Service keys hold '#' where instance IDs hold '\', so a key such as
				        // "A#B#C" becomes "A\B\C" before it is compared with each row.
				        instId = this.dsaMain.getKey(i).Replace('#', '\\');

				        for(int j=0; j < this.dlaMain.getNumber() ; j++) {
					        if(Misc.CompareStringToUpper(instId, this.dlaMain.getInstId(j))){
						        // Clearing instId marks the entry as matched, which makes the
						        // deletion below skip it.
						        instId = "";
						        ucount++;
						        break;
					        }
				        }

				        // Only unmatched entries are deleted, and only in cleanMode.
				        if(cleanMode && 0 < instId.Length) {
                            DriverRegAccess d = new DriverRegAccess(instId);
                            d.DeleteKey();
				        }
                    }
				    else {
					    // COM接続の場合PORTもないことがある
					    ucount++;
				    }
                }
                // Example: 5 service entries with 4 accounted for gives true.
                if(this.dsaMain.getNumber() != ucount ) {
                    bNotUsed = true;
                }
            }

            return bNotUsed;
        }

        // 複数のデジモンを検知したか探知
        public bool CheckDuplicationTouchPanel()
        {
            bool bRet = false;

            int iCount = 0;

            try {
                Trace.WriteLine("TRACE: exCheckDigimon() call");
                // A native call; an exception is logged and treated as a count of 0. Any positive
                // count reports duplication.
                iCount = UnmanagedControler.exCheckDigimon();
                Trace.WriteLine("TRACE: exCheckDigimon() = " + iCount.ToString());
            }
            catch {
                Trace.WriteLine("CATCH: exCheckDigimon() call");
                iCount = 0;
            }

            if(0 < iCount) {
                bRet = true;
            }

            return bRet;
        }

        public bool CheckDuplicationMonitor()
        {
            bool duplicated = false;
            // True if any monitor has more than one touch panel. The loop goes on after a hit so
            // every monitor's count is traced.
            int monitorCount = this.miaMain.getNumber();

            for (int i = 0; i < monitorCount; i++) {
                Trace.WriteLine("TRACE: DeviceListCtl::CheckDuplicationMonitor: [" + i.ToString() + "] " + this.miaMain.getTpCount(i).ToString());
                if(1 < this.miaMain.getTpCount(i)) {
                    duplicated = true;
                }
            }

            return duplicated;
        }

        // サブフォームへデータ表示用に公開（小タイトル一覧）
        public int GetEntryListNum()
        {
            // Row count and row strings exposed for sub-forms; indices follow the DeviceList
            // order.
            return dlaMain.getNumber();
        }
        public string GetEntryListStr(int no)
        {
            return dlaMain.getListStr(no);
        }

        // ListView画面用
        public string GetListViewDevName(int no)
        {
            // The list-view name, followed by a second line from makeListViewInfo for LEVEL1 rows.
            string rc = "";
            rc = this.dlaMain.getListViewName(no);
            rc += this.makeListViewInfo(no);
            return rc;
        }

        public bool GetListViewMoniLink(int no)
        {
            bool rc = false;
            // A negative index gives false. True only for a LEVEL1 row that is in use and paired
            // with a monitor.
            int i = no;
            if(0 <= i) {
                if(((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL1 & this.dlaMain.getDevType(i)) != 0) {
                    if(false == this.dlaMain.getNotUsed(i)) {
                        int j = this.miaMain.getTpInstToIndex(this.dlaMain.getInstId(i));
                        if(0 <= j) {
                            rc = true;
                        }
                    }
                }
            }
            return rc;
        }

        private string makeListViewInfo(int index)
        {
            string sRet = "";

            // Only LEVEL1 rows get extra text. A not-used row shows the unknown status. Otherwise
            // the text defaults to "ID:" plus Unregistered, and a paired monitor with an EDID or
            // physical name shows its ID when registered and above 0, or IDNotSet.
            if (((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL1 & this.dlaMain.getDevType(index)) != 0) {
                if(this.dlaMain.getNotUsed(index)) {
                    sRet = MultiMonitorControler.Properties.Resources.HW_STATUS_Unknown;
                }
                else {
                    sRet = "ID:" + MultiMonitorControler.Properties.Resources.Unregistered;
                    int i = this.miaMain.getTpInstToIndex(this.dlaMain.getInstId(index));
                    if(0 <= i) {
                        if((0 < this.miaMain.getEdidName(i).Length || 0 < this.miaMain.getPhysicalName(i).Length)) {
                            if(this.miaMain.getRegEntryChk(i) && 0 < this.miaMain.getMoniID(i))
                                sRet = "ID:" + this.miaMain.getMoniID(i).ToString();
                            else
                                sRet = "ID:" + MultiMonitorControler.Properties.Resources.IDNotSet;
                        }
                    }
                }
                // The text is placed on its own line below the name whenever it is non-empty.
                if (0 < sRet.Length)
                    sRet = Environment.NewLine + sRet;
            }
            return sRet;
        }

        // リスト文字列の生成より
        private void makeDeviceListStr(StringBuilder str, int index)
        {
            // The row is assembled as name, monitor part, status, then the bracketed instance ID,
            // which is the order of the Append calls at the end.
            str.Length = 0;
            string Str1 = this.dlaMain.getDeviceListName(index);
            string Str4 = "  [" + this.dlaMain.getInstId(index) + "]  ";

            string Str2 = "";
            if(((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL1 & this.dlaMain.getDevType(index)) != 0) {

                // The monitor part is built only for LEVEL1 rows, looked up by the row's instance
                // ID.
                int id_no = this.miaMain.getTpInstToIndex(this.dlaMain.getInstId(index));

                Trace.WriteLine("DEBUG: makeDeviceListStr::makeDeviceListStr() mia_no=" + id_no.ToString());

                if(0 <= id_no) {
                    StringBuilder sb = new StringBuilder(1024);
                    sb.Append(" (");
                    // The EDID name is preferred over the physical name; with neither, an
                    // Unregistered marker is written inside the " (" already appended.
                    if (0 < miaMain.getEdidName(id_no).Length) {
                        Trace.WriteLine("TRACE: makeDeviceListStr() EdidName=" + this.miaMain.getEdidName(id_no));
                        sb.Append(this.miaMain.getEdidName(id_no));
                    }
                    else if(0 < miaMain.getPhysicalName(id_no).Length) {
                        Trace.WriteLine("TRACE: makeDeviceListStr() PhysicalName=" + this.miaMain.getPhysicalName(id_no));
                        sb.Append(this.miaMain.getPhysicalName(id_no));
                    }
                    else {
                        Trace.WriteLine("TRACE: makeDeviceListStr() Unregistered");
                        sb.Append(" (" +  MultiMonitorControler.Properties.Resources.Unregistered + ") ");
                    }
                    // Example: a registered monitor "M" with ID 3 gives " (M : 3)    ". An
                    // unregistered monitor or an ID of 0 or less gives IDNotSet in place of the
                    // number.
                    if (false == miaMain.getRegEntryChk(id_no)) {
                        sb.Append(" : ");
                        sb.Append(MultiMonitorControler.Properties.Resources.IDNotSet);
                    }
                    else {
                        if (0 < miaMain.getMoniID(id_no)) {
                            sb.Append(" : ");
                            sb.Append(this.miaMain.getMoniID(id_no).ToString());
                        }
                        else {
                            sb.Append(" : ");
                            sb.Append(MultiMonitorControler.Properties.Resources.IDNotSet);
                        }
                    }
                    sb.Append(")    ");
                    Str2 = sb.ToString();
                }
                else if (AppInfo.InstallController.MATECatNet == pAppInfo.data().getInstallControllerType) {

                    // Add for Windows8 Tablet or Generic USB HID support 2014/05/17 
                    DriverRegAccess r = new DriverRegAccess(this.dlaMain.getInstId(index));
                    // An unpaired row under the MATECatNet install controller shows the monitor ID
                    // read from the driver registry for its instance ID, as a plain number.
                    int iMid = r.MoniIDEntry;

                    Str2 = " (" + iMid.ToString() + ")   ";
                }
                else {
                    // Under any other controller an unpaired LEVEL1 row shows NotSet.
                    Str2 = " (" +  MultiMonitorControler.Properties.Resources.NotSet + ")   ";
                }
            }
            
            string Str5 = "";
            // A status text is added only for not-used rows. COM touch rows are always reported as
            // failing to install, while USB rows are checked again with DeviceStatusCheck.
            if(this.dlaMain.getNotUsed(index)) {
                if(((int)DEVICE_TYPE.DEVICE_TYPE_COM_TOUCH & this.dlaMain.getDevType(index)) != 0) {
                    Trace.WriteLine("TRACE: makeDeviceListStr::makeDeviceListStr() NotUsed Install NG COM");
                    Str5 = MultiMonitorControler.Properties.Resources.InstallIsFailing;
                }
                else {
                    DeviceStatusCheck st = new DeviceStatusCheck(this.dlaMain.getInstId(index));

                    // If the fresh check passes, the row shows no status and keeps its monitor
                    // part.
                    if(st.chkDevice()) {
                        Trace.WriteLine("TRACE: makeDeviceListStr::makeDeviceListStr() NotUsed ReCheck OK USB Pr=" + st.getSaveProb().ToString("X8") + " St=" + st.getSaveSt().ToString("X8"));
                        Str5 = "";
                    }
                    else if(0 == st.getSaveCr()) {
                        // When getSaveCr() is 0, a set STARTED bit gives Invalidated and a clear
                        // one gives InstallIsFailing. Both failure branches drop the monitor part.
                        if(((int)DEVICE_NODE_STATUS.DEVICE_NODE_STARTED & st.getSaveSt()) != 0) {
                            Trace.WriteLine("TRACE: makeDeviceListStr::makeDeviceListStr() NotUsed NotStart USB Pr=" + st.getSaveProb().ToString("X8") + " St=" + st.getSaveSt().ToString("X8"));
                            Str5 = MultiMonitorControler.Properties.Resources.Invalidated;
                        }
                        else {
                            Trace.WriteLine("TRACE: makeDeviceListStr::makeDeviceListStr() NotUsed Install NG USB Pr=" + st.getSaveProb().ToString("X8") + " St=" + st.getSaveSt().ToString("X8"));
                            Str5 = MultiMonitorControler.Properties.Resources.InstallIsFailing;
                        }
                        Str2 = "";
                    }
                    else {
                        Trace.WriteLine("TRACE: makeDeviceListStr::makeDeviceListStr() NotUsed Status NG USB");
                        // A nonzero getSaveCr() result means the status cannot be confirmed; the
                        // monitor part is dropped here as well.
                        Str5 = MultiMonitorControler.Properties.Resources.StatusCannotBeConfirmed;
                        Str2 = "";
                    }
                }
            }

            str.Append(Str1);
            str.Append(Str2);
            str.Append(Str5);
            str.Append(Str4);
        }

        // 状態表示リスト文字列の生成
        private void makeStatusListStr(StringBuilder str, int index)
        {
            // Format: name, then " (", the monitor name and ID, the device health, the
            // communication flag, and ") ".
            str.Length = 0;
            string Str1 = this.dlaMain.getStatusListName(index);
            string Str2 = "";
            string Str3 = "";
            string Str4 = "";

            // Unlike the device-list format, there is no LEVEL1 check here, so any row paired with
            // a monitor gets the full status.
            int id_no = this.miaMain.getTpInstToIndex(this.dlaMain.getInstId(index));
            Trace.WriteLine("DEBUG: makeDeviceListStr::makeStatusListStr() mia_no=" + id_no.ToString());
            if(0 <= id_no) {

                StringBuilder sb = new StringBuilder(1024);
                if (0 < miaMain.getEdidName(id_no).Length) {
                    sb.Append(this.miaMain.getEdidName(id_no));
                }
                else if(0 < this.miaMain.getPhysicalName(id_no).Length) {
                    sb.Append(this.miaMain.getPhysicalName(id_no));
                }
                else {
                    sb.Append(" (" + MultiMonitorControler.Properties.Resources.Unregistered + ") ");
                }
                if (false == miaMain.getRegEntryChk(id_no)) {
                    sb.Append(" : ");
                    sb.Append(MultiMonitorControler.Properties.Resources.IDNotSet);
                }
                else {
                    if(0 < this.miaMain.getMoniID(id_no)) {
                        sb.Append(" : ");
                        sb.Append(this.miaMain.getMoniID(id_no).ToString());
                    }
                    else {
                        sb.Append(" : ");
                        sb.Append(MultiMonitorControler.Properties.Resources.IDNotSet);
                    }
                }
                Str2 = sb.ToString();

                // デバイス状態【正常・異常】を表示
                DeviceStatusCheck dt = new DeviceStatusCheck(this.dlaMain.getInstId(index));
                // Health comes from the device's child nodes. On failure, every child's state,
                // problem code and result is traced.
                bool b = dt.chkChildDevice();

                if(b) {
                    Str3 = " : " + MultiMonitorControler.Properties.Resources.DeviceNormal;
                }
                else {
                    Str3 = " : " + MultiMonitorControler.Properties.Resources.DeviceAbnormal;

                    for (int i = 0; i < dt.getSaveChildNum; i++) {
                        Trace.WriteLine("TRACE: DeviceListCtl::makeStatusListStr: [" + i.ToString() + "] " +
                                        "INST:" + dt.getSaveChildInst(i)           +
                                        " ST:0x" + dt.getSaveChildSt(i).ToString("X8")   +
                                        " PROB:0x" + dt.getSaveChildProb(i).ToString("X8") +
                                        " CR:0x" + dt.getSaveChildCr(i).ToString("X8")   +
                                        " CHK:" + dt.getSaveChildChk(i));
                    }

                }

                // CommunicationEnabled is added for every paired row, whatever its health.
                Str4 = " : " + MultiMonitorControler.Properties.Resources.CommunicationEnabled;
            }
            else if (AppInfo.InstallController.MATECatNet == pAppInfo.data().getInstallControllerType) {

                // Add for Windows8 Tablet or Generic USB HID support 2014/05/17 
                DriverRegAccess r = new DriverRegAccess(this.dlaMain.getInstId(index));
                int iMid = r.MoniIDEntry;

                // The registry monitor ID takes the place of the monitor name and ID; health and
                // communication are reported the same way as for a paired row.
                Str2 = iMid.ToString();

                // デバイス状態【正常・異常】を表示
                DeviceStatusCheck dt = new DeviceStatusCheck(this.dlaMain.getInstId(index));
                bool b = dt.chkChildDevice();

                if(b) {
                    Str3 = " : " + MultiMonitorControler.Properties.Resources.DeviceNormal;
                }
                else {
                    Str3 = " : " + MultiMonitorControler.Properties.Resources.DeviceAbnormal;

                    for (int i = 0; i < dt.getSaveChildNum; i++) {
                        Trace.WriteLine("TRACE: DeviceListCtl::makeStatusListStr: [" + i.ToString() + "] " +
                                        "INST:" + dt.getSaveChildInst(i)           +
                                        " ST:0x" + dt.getSaveChildSt(i).ToString("X8")   +
                                        " PROB:0x" + dt.getSaveChildProb(i).ToString("X8") +
                                        " CR:0x" + dt.getSaveChildCr(i).ToString("X8")   +
                                        " CHK:" + dt.getSaveChildChk(i));
                    }
                }

                Str4 = " : " + MultiMonitorControler.Properties.Resources.CommunicationEnabled;
            }
            else {
                // Every other row shows only NotSet, giving "name (NotSet) ".
                Str2 = MultiMonitorControler.Properties.Resources.NotSet;
            }

            str.Append(Str1);
            str.Append(" (");
            str.Append(Str2);
            str.Append(Str3);
            str.Append(Str4);
            str.Append(") ");
        }

        // 個別デバイス状態チェック
        private bool checkComInstall(int index)
        {
            // True only for a COM touch row whose instance ID getPortToIndex finds in the service
            // list.
            if(((int)DEVICE_TYPE.DEVICE_TYPE_COM_TOUCH & this.dlaMain.getDevType(index)) != 0) {
                if(0 <= dsaMain.getPortToIndex(this.dlaMain.getInstId(index))) {
                    return true;
                }
            }
            return false;
        }

        private bool checkComDriver(int index)
        {
            try {
                // True if the instance ID matches a multiple-COM key, if the row's type equals the
                // tablet HID type, or if its service entry has a non-empty port. Any exception is
                // logged and gives false.
                if(checkInstallMultipleCOMDriver(this.dlaMain.getInstId(index))) {
                    Trace.WriteLine("TRACE: DeviceListCtl::checkComDriver() = true");
                    return true;
                }
                // Add for Tablet family (Windows8 certificatification support) 2014/05/17 
                else if((int)DEVICE_TYPE.DEVTYPE_TABLET_HID_DEVICE == this.dlaMain.getDevType(index)) {
                    Trace.WriteLine("TRACE: DeviceListCtl::checkComDriver() = true");
                    return true;
                }

                int i = this.dsaMain.getInstToIndex(this.dlaMain.getInstId(index));
                
                if(0 <= i) {
                    if(0 < this.dsaMain.getPort(i).Length) {
                        Trace.WriteLine("TRACE: DeviceListCtl::checkComDriver() = true");
                        return true;
                    }
                }
            }
            catch {
                Trace.WriteLine("CATCH: DeviceListCtl::checkComDriver()");
            }
            Trace.WriteLine("TRACE: DeviceListCtl::checkComDriver() = false");
            return false;
        }

        private bool checkInstallMultipleCOMDriver(string _target_org)
        {
            bool hRet = false;

            try {
                GetMultipleSettings msInfo = new GetMultipleSettings();

                // Keys are examined only when CheckCount is true; otherwise, or on any exception,
                // the result is false.
                if(msInfo.CheckCount) {
                    // Both sides are normalized by replacing '\' with '#' and upper-casing, and a
                    // key matches only as a prefix. Example: target "a\b\c" becomes "A#B#C" and
                    // key "a\b" becomes "A#B", which matches at position 0.
                    string tg = _target_org.Replace('\\', '#').ToUpper();

                    string[] lReg = msInfo.InstallMultipleCOMKeys;
                    if(lReg != null) {
                        foreach(string elm in lReg) {
                            // Keys longer than the target are skipped, since they cannot be a
                            // prefix of it.
                            if(tg.Length >= elm.Length) {
                                if(0 == tg.IndexOf(elm.Replace('\\', '#').ToUpper())) {
                                    hRet = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch {
                Trace.WriteLine("CATCH: DeviceListCtl::checkInstallMultipleCOMDriver()");
            }

            return hRet;
        }

        // ドライバーに設定すべきモニターIDを探査して返す
        public int getNewMoniID
        {
            get {
                // Returns the smallest positive monitor ID not used by any service entry, capped
                // at 99. Example: used IDs 1, 2 and 4 give maxid 4 with flags set at slots 0, 1
                // and 3, so slot 2 yields 3.
                int mid = 0;
                int maxid = 0;
                int i;

                // 登録済みIDの内の最大値を採り
                for(i = 0; i < this.dsaMain.getNumber(); i++) {
                    if(0 < this.dsaMain.getMoniID(i) && maxid < this.dsaMain.getMoniID(i)) {
                        maxid = this.dsaMain.getMoniID(i);
                    }
                }

                // Sized maxid + 1 and indexed by ID - 1; a duplicate ID only sets the same flag
                // again.
                int[] mids = new int[maxid + 1];
                if(0 < maxid) {
                    // Clears the first maxid slots.
                    for (int j = 0; j < maxid; j++) {
                        mids[j] = 0;
                    }
                    // 登録済みIDの存在フラグを入れる
                    for (int k = 0; k < this.dsaMain.getNumber(); k++) {
                        if(0 < this.dsaMain.getMoniID(k)) {
                            mids[this.dsaMain.getMoniID(k) - 1] = 1;
                        }
                    }
                }

                // 登録済みIDから一番小さい登録されていないIDを採る
                if(0 < maxid) {
                    for(i = 0; i < maxid; i++) {
                        if(0 == mids[i]) {
                            mid = i+1;
                            break;
                        }
                    }
                    // When IDs 1 to maxid are all taken, the next ID after maxid is used; for
                    // example 1, 2 and 3 give 4.
                    if(0 == mid)
                        mid = maxid + 1;
                    // Anything above 99 is returned as 99, even when 99 is already in use.
                    if(99 < mid)
                        mid = 99;
                }
                else {
                    // With no positive ID registered, the first ID is 1.
                    mid = 1;
                }

                return mid;
            }
        }
    }
}
