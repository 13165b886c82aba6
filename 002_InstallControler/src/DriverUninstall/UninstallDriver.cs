/*
 * Drives the uninstall of one COM or USB device and records its progress so another caller can
 * follow it. UninstallDriver is used in the order UninstallInit, UninstallBegin, UninstallMain and
 * UninstallEnd, and each phase switches on a flag in its UninstallDriverStep. Each ...StepOn call
 * sets an update mark and, with a positive update wait, blocks until getUninstallStepClone hands
 * out a copy of the state and clears the mark, or until the wait runs out. The main phase uses the
 * unmanaged device manager layer to disable and remove child devices and the device itself. For
 * USB it then rescans from the parent and can wait for a device. Last it clears registry entries,
 * and UninstallEnd turns the recorded error and reboot flags into messages and a reboot answer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using InstallControler.DeviceControler;
using InstallControler.DriverCommunication;
using InstallControler.RegstryAccess;
using InstallControler.Unmanaged;
using InstallControler.Properties;

namespace InstallControler.DriverUninstall {
    /// <summary>
    ///デバイスアンインストール結果管理クラス
    /// </summary>
    class UninstallDriverStep : ICloneable {
        /// <summary>
        /// Phase flags, each only ever switched on by its ...StepOn method, so a copy shows every
        /// phase reached so far rather than just the current one.
        /// </summary>
        private bool bStartStep;
        private bool bInitStep;
        private bool bBeginStep;
        private bool bMainStep;
        private bool bRescanStep;
        private bool bWaitStep;
        private bool bEndStep;
        private bool bFinishStep;
        private bool bError;
        private bool bStatusCheckTimeout;
        /// <summary>
        /// Set by every ...StepOn call and cleared only by updateOff; while it stays set, updateOn
        /// keeps waiting.
        /// </summary>
        private bool bUpdate;
        private bool bReboot;
        /// <summary>
        /// Longest time in milliseconds that updateOn waits for the mark to be cleared; zero or
        /// less means no waiting at all.
        /// </summary>
        private int iUpdateWait;
        /// <summary>
        /// Win32 error code captured by the latest errorOn call; UninstallEnd logs it when it is
        /// not 0.
        /// </summary>
        private int iWin32Err;
        public UninstallDriverStep() {
            // A new object starts with only the start flag set; init clears it again.
            this.bStartStep = true;
        }

        public object Clone() {
            // MemberwiseClone is enough because every field is a bool or an int, so the copy
            // shares nothing with this object.
            return (this.MemberwiseClone());
        }

        /// <summary>
        ///ワークの初期化
        /// </summary>
        public void init(int updateWait) {
            // Resets all phase, error, timeout and update flags before a run and stores the update
            // wait that later updateOn calls use.
            this.bStartStep = false;
            this.bInitStep = false;
            this.bBeginStep = false;
            this.bMainStep = false;
            this.bRescanStep = false;
            this.bWaitStep = false;
            this.bEndStep = false;
            this.bFinishStep = false;
            this.bError = false;
            this.bStatusCheckTimeout = false;
            this.bUpdate = false;
            this.iUpdateWait = updateWait;
            this.iWin32Err = 0;
            // Clears any error left in the unmanaged layer so the first errorOn of this run does
            // not pick up an older code.
            UnmanagedControler.exDevMgrWin32LastErrClear();
        }
        /// <summary>
        ///処理ステップ状態取得
        /// </summary>
        public bool startStep {
            get { return this.bStartStep; }
        }
        public bool initStep {
            get { return this.bInitStep; }
        }
        public bool beginStep {
            get { return this.bBeginStep; }
        }
        public bool mainStep {
            get { return this.bMainStep; }
        }
        public bool rescanStep {
            get { return this.bRescanStep; }
        }
        public bool waitStep {
            get { return this.bWaitStep; }
        }
        public bool endStep {
            get { return this.bEndStep; }
        }
        public bool finishStep {
            get { return this.bFinishStep; }
        }
        /// <summary>
        ///エラー発生状況処理
        /// </summary>
        public bool error {
            get { return (this.bError); }
        }
        public bool statusCheckTimeout {
            get { return (this.bStatusCheckTimeout); }
        }
        public bool update {
            get { return (this.bUpdate); }
        }
        public bool reboot {
            get { return (this.bReboot); }
        }
        /// <summary>
        ///エラーコード取得
        /// </summary>
        public int win32Err {
            get { return (this.iWin32Err); }
        }
        /// <summary>
        ///処理ステップ状態変更
        /// </summary>
        public void startStepOn() {
            this.bStartStep = true;
            // Marks the change so a watcher sees it, and may block here for up to iUpdateWait
            // milliseconds.
            updateOn();
        }
        public void initStepOn() {
            this.bInitStep = true;
            updateOn();
        }
        public void beginStepOn() {
            this.bBeginStep = true;
            updateOn();
        }
        public void mainStepOn() {
            this.bMainStep = true;
            updateOn();
        }
        public void rescanStepOn() {
            this.bRescanStep = true;
            updateOn();
        }
        public void waitStepOn() {
            this.bWaitStep = true;
            updateOn();
        }
        public void endStepOn() {
            this.bEndStep = true;
            updateOn();
        }
        public void finishStepOn() {
            this.bFinishStep = true;
            updateOn();
        }
        /// <summary>
        ///エラー発生状況処理
        /// </summary>
        public void errorOn() {
            // Reads the unmanaged last error and then clears it, so the next errorOn only reports
            // a newer failure; a second call overwrites the stored code.
            this.iWin32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
            UnmanagedControler.exDevMgrWin32LastErrClear();
            this.bError = true;
        }
        public void errorOff() {
            this.bError = false;
        }
        public void statusCheckTimeoutOn() {
            this.bStatusCheckTimeout = true;
        }
        public void statusCheckTimeoutOff() {
            this.bStatusCheckTimeout = false;
        }
        public void updateOn() {
            this.bUpdate = true;
            // Example: iUpdateWait 100 gives at most five 20 ms slices (100, 80, 60, 40, 20), and
            // 30 gives two, since the counter only has to stay above 0.
            if (0 < this.iUpdateWait) {
                int timeout = this.iUpdateWait;
                int waitKizami = 20;
                ProcessControler.FormSleep sleepTimer = new ProcessControler.FormSleep(waitKizami, 10);
                // The loop can end early only if updateOff runs while it sleeps, as
                // getUninstallStepClone does; otherwise it ends when the time runs out.
                while (this.bUpdate && 0 < timeout) {
                    sleepTimer.SleepStart();
                    timeout -= waitKizami;
                }
            }
        }
        public void updateOff() {
            // Releases any updateOn call that is still waiting.
            this.bUpdate = false;
        }
        public void rebootOn() {
            this.bReboot = true;
        }
        public void rebootOff() {
            this.bReboot = false;
        }
    }

    //アンインストールドライバ情報クラス
    class UninstallDriver {
        /// <summary>
        /// Private copy of the caller's parameters made in UninstallInit; every other method reads
        /// it, so UninstallInit must run first, and UninstallMainUsb writes waitInst into it.
        /// </summary>
        UninstallParam uParam;
        UninstallDriverStep Step;
        /// <summary>
        /// Defaults to true, so both main paths clean up the registry unless a caller switches this
        /// off.
        /// </summary>
        bool pRegDeleteEntry = true;
        public bool RegDeleteEntry {
            get { return this.pRegDeleteEntry; }
            set { this.pRegDeleteEntry = value; }
        }

        public UninstallDriver() {
            this.Step = new UninstallDriverStep();
        }
        public UninstallDriver(Boolean _RegDeleteEntry) {
            this.RegDeleteEntry = _RegDeleteEntry;
            this.Step = new UninstallDriverStep();
        }

        /// <summary>デバイス種別チェック</summary>
        public bool getUninstallTypeCom() {
            // Reads the copied parameters, so it only works after UninstallInit has run.
            return (this.uParam.TypeCom);
        }
        public bool getUninstallStepUpdate() {
            return (this.Step.update);
        }
        public String getUninstallWaitInst() {
            return (this.uParam.waitInst);
        }
        public object getUninstallStepClone() {
            // The copy is taken first and the mark cleared after, so the copy still shows update
            // as true and the next flag change can be told apart.
            object cln = this.Step.Clone();
            this.Step.updateOff();
            return (cln);
        }
        /// <summary>
        ///初期設定
        /// </summary>
        public void UninstallInit(UninstallParam uPrm, int updateWait) {
            this.Step.init(updateWait);
            this.Step.initStepOn();
            // Parameters are cloned after the step is reset, so later changes the caller makes to
            // uPrm do not reach this run.
            this.uParam = (UninstallParam)uPrm.Clone();
        }
        /// <summary>
        ///開始前処理
        /// </summary>
        public bool UninstallBegin() {
            this.Step.beginStepOn();
            UninstallMessage msg = new UninstallMessage();
            // A negative Selected value means nothing was chosen, and TypeInstall also ends the
            // run early with the same message; in both cases false tells the caller to stop.
            if (0 > this.uParam.Selected) {
                msg.UninstallNotSelect();
                return (false);
            }
            if (this.uParam.TypeInstall) {
                msg.UninstallNotSelect();
                return (false);
            }
            if (!(this.uParam.DeviceStarted)) {
                // From here on, the user's answer to the confirmation question decides whether to
                // go on; the question differs by whether the device has started.
                return (msg.UninstallQueryNotStart());
            }
            return (msg.UninstallQueryStart());
        }
        /// <summary>
        ///メイン処理
        /// </summary>
        public int UninstallMain() {
            // TypeCom picks the path; both return 0 on success or the first nonzero code met.
            int rc = (this.uParam.TypeCom) ? this.UninstallMainCom() : this.UninstallMainUsb();
            return (rc);
        }
        /// <summary>
        ///終了処理
        /// </summary>
        public bool UninstallEnd(bool msgMode) {
            // The result is true with no error when a reboot was recorded, or when msgMode is on;
            // with msgMode off and no reboot recorded, or after any error, it is false.
            bool bReboot = false;
            this.Step.endStepOn();
            UninstallMessage msg = new UninstallMessage();
            if (this.Step.error) {
                // A zero code means the error was flagged without a Win32 cause, so only the
                // message is shown; otherwise the code is logged as eight hex digits with its
                // text.
                if (0 != this.Step.win32Err) {
                    SetupDiApiConst.SetupDiApiError cerr = new SetupDiApiConst.SetupDiApiError();
                    String msgErr = cerr.getMsg((SetupDiApiConst.SetupDiApiECode)(this.Step.win32Err));
                    Trace.WriteLine("TRACE: UninstallDriver::UninstallEnd: Win32API=0x" + this.Step.win32Err.ToString("X8") + " [" + msgErr + "]");
                    if (msgMode) {
                        msg.UninstallError();
                    }
                } else {
                    if (msgMode) {
                        msg.UninstallError();
                    }
                }
            } else {
                // exDevMgrUninstall returned 1, so a reboot is reported even when msgMode is off.
                if (this.Step.reboot) {
                    Trace.WriteLine("TRACE: UninstallDriver::UninstallEnd: Reboot");
                    bReboot = true;
                    if (msgMode) {
                        msg.UninstallFinish();
                    }
                } else {
                    if (msgMode) {
                        bReboot = true;
                        msg.UninstallFinish();
                    }
                }
            }
            // Marked last so a watcher sees the run as finished only after all messages have been
            // shown.
            this.Step.finishStepOn();
            return (bReboot);
        }

        /// <summary>
        /// メイン処理(COMデバイス)
        /// </summary>
        public int UninstallMainCom() {
            // The COM path only disables, deletes and clears the registry; unlike the USB path it
            // does no rescan and no waiting.
            int rc = 0;
            {
                int uninstallrc;
                this.Step.mainStepOn();
                // Removes an attached raw input device first, while the device it belongs to is
                // still present to be looked up.
                if (Settings.Default.UninstallChildMouse) UninstallChildMouse(uParam.InfName, uParam.InstId);
                if (Settings.Default.UninstallChildDisable || Settings.Default.UninstallChildDelete) {
                    int i;
                    // chkChildDevice collects the child instances once, and both loops below walk
                    // that same list.
                    DeviceStatusCheck statChk = new DeviceStatusCheck(this.uParam.InstId);
                    statChk.chkChildDevice();
                    if (Settings.Default.UninstallChildDisable) {
                        for (i = 0; i < statChk.getSaveChildNum; i++) {
                            Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable(" + statChk.getSaveChildInst(i) + ") call");
                            UnmanagedControler.exDevMgrWin32LastErrClear();
                            int disablerc = UnmanagedControler.exDevMgrDeviceDisable(statChk.getSaveChildInst(i));
                            Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable() back");
                            // Disable failures are only logged; they never change rc or the error
                            // flag.
                            if (disablerc != 0) {
                                int win32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                                Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable() Disable NG No." + i.ToString() + " inst=" + statChk.getSaveChildInst(i) + " err=0x" + win32Err.ToString("x"));

                            }
                        }
                    }
                    if (Settings.Default.UninstallChildDelete) {
                        for (i = 0; i < statChk.getSaveChildNum; i++) {
                            Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDelete(" + statChk.getSaveChildInst(i) + ") call");
                            UnmanagedControler.exDevMgrWin32LastErrClear();
                            int tmpUninstallrc = UnmanagedControler.exDevMgrDeviceDelete(statChk.getSaveChildInst(i));
                            Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDelete() back");
                            if (tmpUninstallrc != 0) {
                                int win32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                                Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDelete() Delete NG No." + i.ToString() + " inst=" + statChk.getSaveChildInst(i) + " err=0x" + win32Err.ToString("x"));
                                // With UninstallError off, a failed child delete still sets rc but
                                // does not count as an error in UninstallEnd.
                                if (Settings.Default.UninstallError) {
                                    this.Step.errorOn();
                                }
                            }
                            // Keeps the first nonzero code: child results 0 then 5 give rc 5, and
                            // a later uninstall result of 3 leaves it at 5.
                            rc = (rc == 0) ? tmpUninstallrc : rc;
                        }
                    }
                }
                // Disabling before the uninstall is optional, and its failure is only logged.
                if (Settings.Default.UninstallDeviceDisable) {
                    Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable(" + this.uParam.InstId + ") call");
                    UnmanagedControler.exDevMgrWin32LastErrClear();
                    int disablerc = UnmanagedControler.exDevMgrDeviceDisable(this.uParam.InstId);
                    Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable() back");
                    if (disablerc != 0) {
                        int win32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                        Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrDeviceDisable() Disable NG  inst=" + this.uParam.InstId + " err=0x" + win32Err.ToString("x"));

                    }
                }
                Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrUninstall(" + this.uParam.InfName + "," + this.uParam.InstId + ") call");
                UnmanagedControler.exDevMgrWin32LastErrClear();
                uninstallrc = UnmanagedControler.exDevMgrUninstall(this.uParam.InfName, this.uParam.InstId);
                Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrUninstall() back");
                // 1 means success that needs a reboot; it is recorded for UninstallEnd and turned
                // into 0 so it never reaches rc.
                if (uninstallrc == 1) {
                    this.Step.rebootOn();
                    uninstallrc = 0;
                } else {
                    if (uninstallrc != 0) {
                        int win32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                        Trace.WriteLine("TRACE: UninstallMainCom::exDevMgrUninstall() Delete NG  inf=" + this.uParam.InfName + " inst=" + this.uParam.InstId + " err=0x" + win32Err.ToString("x"));
                        if (Settings.Default.UninstallError) {
                            this.Step.errorOn();
                        }
                    }
                }
                rc = (rc == 0) ? uninstallrc : rc;
            }
            // Runs even after failures above, so the registry is cleared even when the uninstall
            // did not succeed.
            if (RegDeleteEntry) {
                DriverRegAccess regDriver = new DriverRegAccess(this.uParam.InstId);
                // With UninstallRegDelete the whole key goes; otherwise the two type entries are
                // set to NONE and only the listed values are deleted, leaving the key in place.
                if (Settings.Default.UninstallRegDelete) {
                    regDriver.DeleteKey();
                } else {
                    //Inf生成通常コンポーネントレジストリエントリ削除
                    regDriver.ControllerTypeEntry = ControllerTypes.CONTROLLER_NONE;
                    regDriver.DeviceTypeEntry = DeviceTypes.DEVICE_NONE;
                    //下位共通下レジストリエントリ削除
                    regDriver.DeleteRegEntry("MonitorID");
                    regDriver.DeleteRegEntry("Port");
                    regDriver.DeleteRegEntry("InvertedX");
                    regDriver.DeleteRegEntry("InvertedY");
                    regDriver.DeleteRegEntry("Rotation");
                    regDriver.DeleteRegEntry("Adjustment");
                    regDriver.DeleteRegEntry("Correction");
                    regDriver.DeleteRegEntry("Ideal");
                    regDriver.DeleteRegEntry("MonitorMapping");
                    regDriver.DeleteRegEntry("MonitorSymbol");
                    regDriver.DeleteRegEntry("BaudRate");
                    regDriver.DeleteRegEntry("CharSize");
                    regDriver.DeleteRegEntry("Parity");
                    regDriver.DeleteRegEntry("StopBit");
                    regDriver.DeleteRegEntry("InputType");
                    regDriver.DeleteRegEntry("InputRange");
                    regDriver.DeleteRegEntry("InputArea");
                    regDriver.DeleteRegEntry("ChatteringTime");
                    regDriver.DeleteRegEntry("EnableBeep");
                    regDriver.DeleteRegEntry("BeepFreq");
                    regDriver.DeleteRegEntry("BeepDuration");
                }
            }
            return (rc);
        }

        /// <summary>
        /// メイン処理(USBデバイス)
        /// </summary>
        public int UninstallMainUsb() {
            // Same order as the COM path, followed by a rescan from the parent, an optional wait
            // and deletion of the registry key; these steps do not clear or log the Win32 last
            // error around their calls.
            int rc = 0;
            {
                int uninstallrc;
                this.Step.mainStepOn();
                if (Settings.Default.UninstallChildMouse) UninstallChildMouse(uParam.InfName, uParam.InstId);
                if (Settings.Default.UninstallChildDisable || Settings.Default.UninstallChildDelete) {
                    int i;
                    DeviceStatusCheck statChk = new DeviceStatusCheck(this.uParam.InstId);
                    statChk.chkChildDevice();
                    if (Settings.Default.UninstallChildDisable) {
                        for (i = 0; i < statChk.getSaveChildNum; i++) {
                            Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDisable(" + statChk.getSaveChildInst(i) + ") call");
                            // The result is ignored, so a failed disable has no effect on the
                            // outcome.
                            UnmanagedControler.exDevMgrDeviceDisable(statChk.getSaveChildInst(i));
                            Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDisable() back");
                        }
                    }
                    if (Settings.Default.UninstallChildDelete) {
                        for (i = 0; i < statChk.getSaveChildNum; i++) {
                            Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDelete(" + statChk.getSaveChildInst(i) + ") call");
                            uninstallrc = UnmanagedControler.exDevMgrDeviceDelete(statChk.getSaveChildInst(i));
                            Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDelete() back");
                            if (uninstallrc != 0) {
                                // Unlike the COM path, a failed child delete always counts as an
                                // error here, whatever the UninstallError setting is.
                                this.Step.errorOn();
                            }
                            rc = (rc == 0) ? uninstallrc : rc;
                        }
                    }
                }
                    // The result is ignored, as with the child disables.
                    if (Settings.Default.UninstallDeviceDisable) {
                        Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDisable(" + this.uParam.InstId + ") call");
                        UnmanagedControler.exDevMgrDeviceDisable(this.uParam.InstId);
                        Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrDeviceDisable() back");
                    }
                    Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrUninstall(" + this.uParam.InfName + "," + this.uParam.InstId + ") call");
                        uninstallrc = UnmanagedControler.exDevMgrUninstall(this.uParam.InfName, this.uParam.InstId);
                    Trace.WriteLine("TRACE: UninstallMainUsb::exDevMgrUninstall() back");
                    // 1 means success with a reboot needed. It is recorded for UninstallEnd, then
                    // turned into 0 so it never reaches rc; any other nonzero result is an error.
                    if (uninstallrc == 1) {
                        this.Step.rebootOn();
                        uninstallrc = 0;
                    } else if (uninstallrc != 0) {
                        this.Step.errorOn();
                    }
                    rc = (rc == 0) ? uninstallrc : rc;
            }
            // Rescans from the parent instance so the device tree is rebuilt after the removal;
            // this runs even when earlier steps failed.
            this.Step.rescanStepOn();
            {
                int rsrc;
                // A nonzero rescan result is an error, and it enters rc only if nothing failed
                // before it.
                if ((rsrc = UnmanagedControler.exDevMgrRescanInstSync(this.uParam.ParId)) != 0) {
                    this.Step.errorOn();
                }
                rc = (rc == 0) ? rsrc : rc;
            }
            if (Settings.Default.UninstallAfterWait) {
                // For a mouse type the parent instance is the one waited on and cleaned up later;
                // the choice is stored in the parameter copy, where getUninstallWaitInst reads it.
                this.uParam.waitInst = (this.uParam.MouseType) ? this.uParam.ParId : this.uParam.InstId;
                this.Step.waitStepOn();
                {
                    int avrc;
                    // A nonzero result from the wait sets both the timeout flag and the error
                    // flag.
                    if (0 != (avrc = UninstallWaitChildDevice(this.uParam.waitInst)) ){
                        this.Step.statusCheckTimeoutOn();
                        this.Step.errorOn();
                    }
                    rc = (rc == 0) ? avrc : rc;
                }
            }
            if (RegDeleteEntry) {
                // Uses the same parent-or-instance choice as the wait above, so for a mouse type
                // the parent's key is deleted.
                DriverRegAccess regDriver = new DriverRegAccess((this.uParam.MouseType) ? this.uParam.ParId : this.uParam.InstId);
                regDriver.DeleteKey();
            }
            return (rc);
        }
        private void UninstallChildMouse(String _InfName, String _InstId) {

            // Does nothing when no INF name is set.
            if (0 < _InfName.Length) {
                TouchDevice td = new TouchDevice(_InstId, true);
                string rawinput = td.rawInputDeviceInst;
                DeviceRegRead regRawInput = new DeviceRegRead(rawinput);
                string confitem = regRawInput.getDriverReg.InfPathEntry;
                String s = "oem";
                // Only an INF path longer than three characters that starts with "oem" in any case
                // matches: "OEM12.inf" matches, "input.inf" does not, and a path of exactly "oem"
                // gives an empty prefix and does not match.
                string sub = (s.Length < confitem.Length) ? confitem.Substring(0, s.Length) : "";
                if (s.CompareTo(sub.ToLower()) == 0) {
                    int uninstallrc;
                    Trace.WriteLine("TRACE: ::exDevMgrUninstall(" + confitem + "," + rawinput + ") call");
                    // The result is only logged; a failure here does not affect rc or the error
                    // flag.
                    uninstallrc = UnmanagedControler.exDevMgrUninstall(confitem, rawinput);
                    Trace.WriteLine("TRACE: ::exDevMgrUninstall() =" + uninstallrc.ToString());
                }
            }
        }
        private int UninstallWaitChildDevice(String instId) {
            // The setting is in seconds, so 3 becomes 3000 ms; this pause runs in full before the
            // device check starts.
            int timeout = Properties.Settings.Default.UninstallWaitSec * 1000;
            int waitKizami = 100;
            ProcessControler.FormSleep sleepTimer = new ProcessControler.FormSleep(timeout, waitKizami);
            sleepTimer.SleepStart();
            // Seconds are turned into milliseconds for the longest check time, while the interval
            // setting is already in milliseconds.
            int stateMax = (Properties.Settings.Default.UninstallStateCheckMaxSec * 1000);
            int stateSpan = (Properties.Settings.Default.UninstallStateCheckSpanMSec);
            WaitChildDevice wDevice = new WaitChildDevice(instId, stateMax, stateSpan);
            wDevice.CheckStart();
            // The caller treats 0 as success and any other value as a timeout.
            return (wDevice.Result);
        }
    }
}
