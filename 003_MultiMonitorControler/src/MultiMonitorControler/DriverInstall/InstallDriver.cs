/*
 * Runs a device driver installation in ordered stages and records progress in an InstallDriverStep
 * object. InstallInit must run first: it resets the step flags and copies the parameters that
 * every later stage reads. InstallBegin or InstallMouseBegin then checks preconditions and asks
 * the user, InstallMain picks the single, COM or USB path, and InstallEnd turns the step flags
 * into a result and a message. Each install path writes the device's registry parameters and calls
 * the unmanaged device-manager install, treating a return of 1 as success that needs a reboot. On
 * failure it marks the error and removes the device's registry key.
 */
using System;
using System.Text;
using System.Diagnostics;

using MultiMonitorControler.FileControler;
using MultiMonitorControler.DeviceContoroler;
using MultiMonitorControler.RegstryAccess;
using MultiMonitorControler.ProcessControler;
using MultiMonitorControler.Unmanaged;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.DriverInstall
{
    /// <summary>
    /// INSTALLを担当する。対して、UNINSTALLは、UninstallDriverが担当。
    /// INSTALLのための各種情報の入手もここで行う。
    /// </summary>
    class InstallDriver : InstallDriverBase
    {
        #region メンバフィールド
        /// <summary>
        /// Assigned only in InstallInit. The getters and install paths all read it, and waitInst,
        /// MouseType and ParId are also written to it later.
        /// </summary>
        InstallParam iParam;                        // INSTALLのためのベース情報
        /// <summary>
        /// Every *StepOn call sets the update flag and, when InstallInit gave a positive wait,
        /// blocks until the flag is cleared or the wait runs out.
        /// </summary>
        InstallDriverStep Step;                     // ステップ管理用オブジェクト
        #endregion

        #region 生成
        public InstallDriver()
        {
            // 実行中のInstall実行状態を保持するのオブジェクトのインスタンス生成
            Step = new InstallDriverStep();
        }
        public bool getInstallTypeCom() { return iParam.TypeCom; }
        public bool getInstallStepUpdate() { return Step.update; }
        public string getInstallWaitInst() { return iParam.waitInst; }
        public int getInstallType() { return iParam.TargetType; }
        public string getInstallInstId() { return iParam.InstId; }
        public bool installMouseType { get { return iParam.MouseType; } set { iParam.MouseType = value; } }
        public string installParId { get { return iParam.ParId; } set { iParam.ParId = value; } }
        /// <summary>
        /// Hands out a memberwise copy of the step flags, then clears update on the live object so
        /// that any updateOn wait loop ends at its next check. The copy still shows update as true
        /// if it was set. Example: with updateWait 100, updateOn sleeps 20 ms at a time, at most
        /// five times, unless this call clears the flag first.
        /// </summary>
        public object getInstallStepClone()
        {
            object obj = Step.Clone();
            Step.updateOff();
            return obj;
        }
        /// <summary>
        /// init clears every flag, clears the device manager's last error and stores updateWait.
        /// initStepOn can therefore already wait here.
        /// </summary>
        public void InstallInit(InstallParam iPm, int updateWait)
        {
            Step.init(updateWait);
            Step.initStepOn();
            // 解析する選択肢の情報のコピー
            iParam = (InstallParam)iPm.Clone();
        }
        /// <summary>
        /// Install前読込
        /// 事前のチェックだけを処理可能
        /// </summary>
        /// <returns>①進行前の失敗通知は起こさないのでcancelフラグは立てない
        /// ②ユーザーが開始を承認したときはtrueを返す</returns>
        public bool InstallBegin()
        {
            Step.beginStepOn();
            MultiMonitorControler.DriverInstall.InstallMessage im = new InstallMessage();
            // The checks run in a fixed order and stop at the first failure, each with its own
            // message: a selection, an install type, a started device, a COM connection, the INF
            // file and the default registry file. A negative Selected means nothing is chosen.
            if (0 > iParam.Selected) {
                im.InstallNotSelect();
                return false;
            }
            if (!iParam.TypeInstall) {
                im.InstallNotSelect();
                return false;
            }
            if (!iParam.DeviceStarted) {
                im.InstallNotStart();
                return false;
            }
            if (!iParam.ComConnect) {
                im.InstallNotComPortConnect();
                return false;
            }
            FileIO infFile = new FileIO(iParam.InfName);
            if (!infFile.getExists) {
                im.InstallInfFileNone();
                return false;
            }
            string docmentStr = appInfo.data().getMfdPath;
            // The default registry file name depends on the connection type and TargetType, and
            // the file is looked for in the getMfdPath folder.
            string regfilename = iParam.TypeCom ? appInfo.data().GetInstallDefaultCOMRegFileName(iParam.TargetType) : appInfo.data().GetInstallDefaultUSBRegFileName(iParam.TargetType);
            FileIO regFile = new FileIO(docmentStr + "\\" + regfilename);
            if (!regFile.getExists) {
                im.InstallDefaultRegFile();
                return false;
            }
            // Reached only when every check passed; the user's answer becomes the result.
            return im.InstallQueryStart();
        }
        /// <summary>
        /// 未インストール時のマウス機能有効化の場合
        /// </summary>
        /// <param name="onlyMode">マウス機能だけModeか</param>
        /// <param name="stdMode">標準機能なら有効可能か</param>
        public bool InstallMouseBegin(bool onlyMode, bool stdMode)
        {
            Step.beginStepOn();
            InstallMessage im = new InstallMessage();
            FileIO infFile = new FileIO(iParam.InfName);
            if (!infFile.getExists) {
                im.InstallInfFileNone();
                return false;
            }
            bool flag = false;
            // onlyMode asks the user. stdMode skips the question and needs only a COM connection.
            // Otherwise a different question is asked. The INF check above applies to all three
            // cases.
            if (onlyMode) {
                flag = im.InstallMouseOnlyQueryStart();
            } else if (stdMode) {
                if (!iParam.ComConnect) {
                    im.InstallNotComPortConnect();
                } else {
                    flag = true;
                }
            } else {
                flag = im.InstallMouseQueryStart();
            }
            return flag;
       }
        /// <summary>
        /// Install処理本体
        /// </summary>
        /// <returns>0はOK、それ以外はNG</returns>
        public int InstallMain()
        {
            int r = 0;
            // TargetSingle takes precedence over TypeCom, and USB is the fallback. A result of 0
            // means success.
            if (iParam.TargetSingle) { r = InstallMainSingle(); }
            else if (iParam.TypeCom) { r = InstallMainCom(); }
            else { r = InstallMainUsb(); }
            return r;
        }
        /// <summary>
        /// Install終了処理
        /// </summary>
        /// <returns>trueはOK、falseはNG</returns>
        public bool InstallEnd(bool msgMode)
        {
            bool ret = false;
            // With msgMode false, no message box appears and the end and finish step flags stay
            // unset; only the result is returned.
            if (msgMode)
            {
                //設定変更――――ここから
                Step.endStepOn();
                //設定変更――――ここまで
            }
            InstallMessage im = new InstallMessage();
            if (Step.error)
            {
                // cancel is set only by errorOn, so it is tested inside the error branch.
                if (Step.cancel)
                {
                    Trace.WriteLine("TRACE: InstallDriver::InstallEnd: CANCEL");
                    if (msgMode) im.InstallCancel();
                }
                else if (0 != Step.win32Err) {
                    SetupDiApiError s32E = new SetupDiApiError();
                    // The Win32 code is decoded for the trace only; the user sees the same general
                    // error message.
                    string emsg = s32E.getMsg((SetupDiApiECode)Step.win32Err);
                    Trace.WriteLine("TRACE: InstallDriver::InstallEnd: Win32API=0x" + Step.win32Err.ToString("X8") + " [" + emsg + "]");
                    if (msgMode) im.InstallError();
                }
                else
                {
                    Trace.WriteLine("TRACE: InstallDriver::InstallEnd: ERROR");
                    if (msgMode) im.InstallError();
                }
            }
            else
            {
                if (Step.reboot)
                {
                    Trace.WriteLine("TRACE: InstallDriver::InstallEnd: OK(REBOOT)");
                    // A reboot request still counts as success.
                    ret = true;
                    if (msgMode)
                        im.InstallReboot();
                }
                else
                {
                    Trace.WriteLine("TRACE: InstallDriver::InstallEnd: OK");
                    ret = true;
                    if (msgMode) im.InstallFinish();
                }
            }
            if (msgMode)
            {
                //設定変更――――ここから
                Step.finishStepOn();
                //設定変更――――ここまで
            }
            return ret;
        }
        #endregion

        #region シングル版インストール関連
        private int InstallMainSingle()
        {
            int ret = 0;
            int result = 0;
            Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainSingle() START");
            Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            if (0 == ret)
            {
                Step.mainStepOn();
                Trace.WriteLine("TRACE: InstallMainSingle() MouseType=" + iParam.MouseType);
                // With MouseType set, the registry key under ParId is created and filled before
                // the driver install. It gets the USB default registry file, MoniID, beep
                // defaults, the controller type and DeviceTypeEntry 0, which are the same values
                // the USB path writes.
                if (iParam.MouseType)
                {   // ComでもUSB型でも標準マウスを積む処理
                    DriverRegAccessParts drp = new DriverRegAccessParts(iParam.ParId, "");
                    drp.CreateKey();
                    string regFile = appInfo.data().GetInstallDefaultUSBRegFileName(iParam.TargetType);
                    drp.RegFileEntry = regFile;
                    drp.EntryRegFile(regFile);
                    drp.MoniIDEntry = iParam.NewMoniID;
                    drp.EnableBeepEntry = 0;
                    drp.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
                    drp.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
                    drp.ControllerTypeEntry = iParam.TargetType;
                    drp.DeviceTypeEntry = 0;
                }
                Trace.WriteLine("TRACE: InstallMainSingle::exDevMgrInstall(" + iParam.InfName + "," + iParam.InstId + ") call");
                // The install is done by InstId, while the registry key above is under ParId.
                result = UnmanagedControler.exDevMgrInstall(iParam.InfName, iParam.InstId);
                Trace.WriteLine("TRACE: InstallMainSingle::exDevMgrInstall() back=" + result + " (0:/OK1:REBOOT/2:FAIL)");

                // Result codes, as traced: 0 is success, 1 is success needing a reboot (recorded
                // in Step and mapped to 0), and anything else is a failure. Example: 1 sets reboot
                // and the method returns 0; 2 sets error and the method returns 2.
                if (0 == result || 1 == result)
                {
                    if (1 == result)
                    {
                        Step.rebootOn();
                        result = 0;
                    }
                }
                else
                {
                    Step.errorOn();
                    DriverRegAccess drtmp = new DriverRegAccess(iParam.ParId);
                    // The key under ParId is removed on failure, whether or not MouseType created
                    // it above.
                    drtmp.DeleteKey();
                }
                ret = (0 == ret) ? result : ret;
            }
            Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainSingle() FINISH");
            Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            return ret;
        }
        #endregion

        #region COM(3steps)+INSTANCE版インストール関連
        private int InstallMainCom()
        {
            int ret = 0;
            int result = 0;
            string inf = iParam.InfName;
            // The hardware ID comes from settings, not from iParam.
            string hwid = Settings.Default.InstallSerialInfGUID;
            StringBuilder targetInst = new StringBuilder(1024);
            // Filled by InstallMainComRegCreate. It stays empty if device node creation fails, and
            // the cleanup at the end is then skipped.
            targetInst.Length = 0;
            Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainCom() START");
            Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            // Optional device-manager restart before and after the install, controlled by
            // TestInstallDevMgrReset.
            if (Settings.Default.TestInstallDevMgrReset){
                UnmanagedControler.exDevMgrFinish();
                UnmanagedControler.exDevMgrInit();
            }
            if (0 == ret)
            {
                result = InstallMainCom2Step(inf,hwid,targetInst);
                ret = (0 == ret) ? result : ret;
            }
            if (Settings.Default.TestInstallDevMgrReset){
                UnmanagedControler.exDevMgrFinish();
                UnmanagedControler.exDevMgrInit();
            }
            // The wait for the child device is skipped after a user cancel but still runs after
            // other failures. A wait failure marks a timeout and an error, while ret keeps any
            // earlier failure code.
            if (!Step.cancel && Settings.Default.InstallAfterWait)
            {
                iParam.waitInst = targetInst.ToString();
                // rescanStepOn and waitStepOn can each block for the update wait set in
                // InstallInit.
                Step.rescanStepOn();
                UnmanagedControler.exDevMgrWin32LastErrGet();
                Step.waitStepOn();
                UnmanagedControler.exDevMgrWin32LastErrGet();
                if (0 != (result = InstallWaitChildDevice(iParam.waitInst)))
                {
                    Step.statusCheckTimeoutOn();
                    Step.errorOn();
                }
                ret = (0 == ret) ? result : ret;
            }

            // Runs only when an instance ID was obtained.
            if (0 < targetInst.Length)
                InstallToDeleteDigimonEntry(targetInst.ToString());
            Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainCom() FINISH");
            Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            return ret;
        }
        private void InstallToDeleteDigimonEntry(string deleteTarget)
        {
            // Does nothing unless the InstallToDeleteDigimonEntry setting is on. It reads
            // rawInputDeviceSymbol for the installed instance from TouchDevice and passes it to
            // DeleteDigimonEntry; an empty symbol is only traced.
            if (Settings.Default.InstallToDeleteDigimonEntry){
                Trace.WriteLine("TRACE: InstallMainCom() InstallToDeleteDigimonEntry=true");
                Calibration.DriverCommunication.TouchDevice td = new Calibration.DriverCommunication.TouchDevice(deleteTarget,false);
                DriverRegAccessParts drp = new DriverRegAccessParts(deleteTarget, "");
                if (0 < td.rawInputDeviceSymbol.Length){
                    Trace.WriteLine("TRACE: InstallMainCom() DeleteDigimonEntry START " + td.rawInputDeviceSymbol);
                    drp.DeleteDigimonEntry(td.rawInputDeviceSymbol);
                    Trace.WriteLine("TRACE: InstallMainCom() DeleteDigimonEntry END");
                }
                else{
                    Trace.WriteLine("TRACE: InstallMainCom() rawInputDeviceSymbol none !!!");
                }
            }
        }
        private int InstallMainCom2Step(string inf, string hwid, StringBuilder targetInst)
        {
            int ret = 0;
            Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDevNodeCreate(" + inf + "," + hwid + ") call");
            // A nonzero result here ends the step before any registry key is created, so there is
            // nothing to remove.
            ret = UnmanagedControler.exDevMgrDevNodeCreate(inf, hwid);
            Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDevNodeCreate() back");
            UnmanagedControler.exDevMgrWin32LastErrGet();
            if (0 != ret){
                Step.errorOn();
                return ret;
            }
            InstallMainComRegCreate(targetInst);
            // A TestComRegDmy value of 1 installs by the instance ID just found; any other value
            // installs by hardware ID.
            if (1 == Settings.Default.TestComRegDmy){
                Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstall(" + inf + "," + targetInst.ToString() + ") call");
                ret = UnmanagedControler.exDevMgrInstall(inf, targetInst.ToString());
                Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstall() back=" + ret + " (0:/OK1:REBOOT/2:FAIL)");
            }
            else{
                Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstallToHwId(" + inf + "," + hwid + ") call");
                ret = UnmanagedControler.exDevMgrInstallToHwId(inf, hwid);
                Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstallToHwId() back=" + ret + " (0:/OK1:REBOOT/2:FAIL)");
            }
            if (0 == ret || 1 == ret)
            {
                if (1 == ret)
                {
                    Step.rebootOn();
                    ret = 0;
                }
            }
            else
            {
                Step.errorOn();
                // After a cancel, the instance is disabled if UninstallChildDisable is set and is
                // then uninstalled. Its registry key is removed on every failure.
                if (Step.cancel){
                    if (Settings.Default.UninstallChildDisable){
                        Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDeviceDisable(" + targetInst.ToString() + ") call");
                        UnmanagedControler.exDevMgrDeviceDisable(targetInst.ToString());
                        Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDeviceDisable() back");
                    }
                    Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrUninstall( ," + targetInst.ToString() + ") call");
                    UnmanagedControler.exDevMgrUninstall("", targetInst.ToString());
                    Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrUninstall() back");
                }
                DriverRegAccess drtmp = new DriverRegAccess(targetInst.ToString());
                drtmp.DeleteKey();
            }
            return ret;
        }
        /// <summary>
        /// Reads the DeviceInstance value from the interface key for the class GUID below. The
        /// instance ID has its backslashes turned into '#' and is tried first with a '##?#' prefix
        /// and then with '#??#'. Example: ROOT\X\0000 becomes ##?#ROOT#X#0000#{guid}. If neither
        /// key holds a string value, or anything throws, the input is returned unchanged.
        /// </summary>
        public string getPortDeviceInstance(string _target)
        {
            string ret = _target;
            try
            {
                string classGuid = "{4d36e978-e325-11ce-bfc1-08002be10318}";
                string key = "SYSTEM\\CurrentControlSet\\Control\\DeviceClasses";
                string keyName = key + "\\" + classGuid + "\\";
                string SearchStr = "";
                Microsoft.Win32.RegistryKey regkey;
                string value;
                SearchStr = keyName + "##?#" + _target.Replace('\\', '#') + "#" + classGuid;
                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SearchStr);
                value = (null != regkey) ? regkey.GetValue("DeviceInstance") as string : null;
                if (null != regkey) { regkey.Close(); }
                if (null != value)
                {
                    ret = value;
                }
                else
                {
                    SearchStr = keyName + "#??#" + _target.Replace('\\', '#') + "#" + classGuid;
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SearchStr);
                    value = (null != regkey) ? regkey.GetValue("DeviceInstance") as string : null;
                    if (null != regkey) { regkey.Close(); }
                    if (null != value)
                    {
                        ret = value;
                    }
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: getPortDeviceInstance()");
            }
            return ret;
        }
        /// <summary>
        /// Gets the new instance ID into targetInst from the device manager, then creates its
        /// registry key and fills it like the USB path. The differences are the COM default
        /// registry file, the port instance from getPortDeviceInstance(InstId) and DeviceTypeEntry
        /// 1.
        /// </summary>
        private void InstallMainComRegCreate(StringBuilder targetInst)
        {
            UnmanagedControler.exDevMgrFindInfoInstId(targetInst);
            DriverRegAccessParts drp = new DriverRegAccessParts(targetInst.ToString(), "");
            drp.CreateKey();
            string regFile = appInfo.data().GetInstallDefaultCOMRegFileName(iParam.TargetType);
            drp.RegFileEntry = regFile;
            drp.EntryRegFile(regFile);
            drp.MoniIDEntry = iParam.NewMoniID;
            drp.PortEntry = getPortDeviceInstance(iParam.InstId);
            drp.EnableBeepEntry = 0;
            drp.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
            drp.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
            drp.ControllerTypeEntry = iParam.TargetType;
            drp.DeviceTypeEntry = 1;
            int key = iParam.TargetType;  // Default
            // Serial settings come from the communication XML, keyed by TargetType. If reading
            // throws, entries written before the failure stay, the rest are left unset and only a
            // trace records it.
            try
            {
                MultiMonitorControler.XML.CommnunicationSetting cmSetting = new MultiMonitorControler.XML.CommnunicationSetting();
                drp.BaudRateEntry = cmSetting.GetDefaultOrBaudRate(key);
                drp.CharSizeEntry = cmSetting.GetDefaultOrCharSize(key);
                drp.ParityEntry = cmSetting.GetDefaultOrParity(key);
                drp.StopBitEntry = cmSetting.GetDefaultOrStopBit(key);
            }
            catch
            {
                Trace.WriteLine("CATCH: InstallMainComRegCreate XML read");
            }
            return;
        }
        #endregion

        #region USB版インストール関連
        private int InstallMainUsb()
        {
            int ret = 0;
            int result = 0;
            Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainUsb() START");
            Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            if (0 == ret)
            {
                Step.mainStepOn();
                // The registry key goes under InstId before the install, and the driver is
                // installed by that same ID.
                DriverRegAccessParts drp = new DriverRegAccessParts(iParam.InstId, "");
                drp.CreateKey();
                string regFile = appInfo.data().GetInstallDefaultUSBRegFileName(iParam.TargetType);
                drp.RegFileEntry = regFile;
                drp.EntryRegFile(regFile);
                drp.MoniIDEntry = iParam.NewMoniID;
                drp.EnableBeepEntry = 0;
                drp.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
                drp.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
                drp.ControllerTypeEntry = iParam.TargetType;
                drp.DeviceTypeEntry = 0;
                Trace.WriteLine("TRACE: InstallMainUsb::exDevMgrInstall(" + iParam.InfName + "," + iParam.InstId + ") call");
                result = UnmanagedControler.exDevMgrInstall(iParam.InfName, iParam.InstId);
                Trace.WriteLine("TRACE: InstallMainUsb::exDevMgrInstall() back=" + result + " (0:/OK1:REBOOT/2:FAIL)");
                if (0 == result || 1 == result)
                {
                    if (1 == result)
                    {
                        Step.rebootOn();
                        result = 0;
                    }
                }
                else
                {
                    Step.errorOn();
                    drp.DeleteKey();
                }
                ret = (0 == ret) ? result : ret;
            }
            // Here the wait runs even after a cancel; the COM path checks Step.cancel first.
            if (Settings.Default.InstallAfterWait)
            {
				iParam.waitInst = iParam.InstId;
				Step.rescanStepOn();
				Step.waitStepOn();
                if (0 != (result = InstallWaitChildDevice(iParam.waitInst)))
                {
                    Step.statusCheckTimeoutOn();
                    Step.errorOn();
                }
                ret = (0 == ret) ? result : ret;
            }
            if (0 < iParam.InstId.Length)
                InstallToDeleteDigimonEntry(iParam.InstId);
            Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            Trace.WriteLine("TRACE: InstallMainUsb() FINISH");
            Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            return ret;
        }
        /// <summary>
        /// Sleeps InstallWaitSec seconds through FormSleep, then has WaitChildDevice check instId
        /// at the InstallStateCheckSpanMSec interval for up to InstallStateCheckMaxSec seconds.
        /// Example: an InstallWaitSec of 5 gives a 5000 ms first wait. Callers treat any nonzero
        /// Result as a status-check timeout and an error.
        /// </summary>
        private int InstallWaitChildDevice(string instId)
        {
            // 個別機器のインストールチェック前の最低待ち時間（秒）
            int beforeMSec = Settings.Default.InstallWaitSec * 1000;

            FormSleep fswait = new FormSleep(beforeMSec, 100);
            fswait.SleepStart();
            UnmanagedControler.exDevMgrWin32LastErrGet();
            
            // 個別機器のインストールのステート(ProblemNumber)をチェックしに来る最大待ち時間（秒）
            int maxMSec = Settings.Default.InstallStateCheckMaxSec * 1000;
            // 個別機器のインストールのステート(ProblemNumber)を定期的にチェックする間隔（ミリ秒）
            int spanMSec = Settings.Default.InstallStateCheckSpanMSec;
            MultiMonitorControler.DeviceContoroler.WaitChildDevice wc = new MultiMonitorControler.DeviceContoroler.WaitChildDevice(instId, maxMSec, spanMSec);
            wc.CheckStart();
            UnmanagedControler.exDevMgrWin32LastErrGet();
            return wc.Result;
        }
        #endregion
    }
}
