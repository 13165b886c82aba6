/*
 * Runs a device driver install for one target, choosing among a single-device path, a serial path
 * that first creates a device node, and a USB path. Callers run InstallInit, which resets the step
 * tracker and keeps a private copy of the parameters, then InstallMain, then InstallEnd, which
 * turns the tracked state into a result and copies the parameters back. Each path writes the
 * driver's registry entries, calls the unmanaged install, marks reboot or error in Step, and on
 * failure removes what it created. The serial and USB paths can then wait for a child device and
 * remove raw-input entries.
 */
using System;
using System.Text;

namespace InstallControler.DriverInstall
{
    class InstallDriver : InstallDriverBase
    {
        /// <summary>
        /// When true, which is the default, the install paths write the full registry set (reg
        /// file, monitor id, beep values) and delete the key if the install fails; the serial path
        /// still writes a smaller set when it is false.
        /// </summary>
        public bool RegCreateEntry { get { return pRegCreateEntry; } set { pRegCreateEntry = value; } }
        private bool pRegCreateEntry = true;
        /// <summary>
        /// Private copy of the caller's parameters made by InstallInit; the install paths change
        /// it, for example waitInst, and InstallEnd hands it back.
        /// </summary>
        private InstallParam iParam;
        /// <summary>
        /// Progress and outcome tracker shared by all paths; its error, cancel, reboot and win32Err
        /// values decide what InstallEnd returns and traces.
        /// </summary>
        private InstallDriverStep Step;

        //------------------------------------------------------------------------------------------
        public InstallDriver()
        {
            Step = new InstallDriverStep();
        }

        //------------------------------------------------------------------------------------------
        public InstallDriver(bool _RegCreateEntry)
        {
            RegCreateEntry = _RegCreateEntry;
            Step = new InstallDriverStep();
        }

        //------------------------------------------------------------------------------------------
        public bool getInstallTypeCom() { return (iParam.TypeCom); }
        //------------------------------------------------------------------------------------------
        public bool getInstallStepUpdate() { return (Step.update); }
        //------------------------------------------------------------------------------------------
        public string getInstallWaitInst() { return (iParam.waitInst); }
        //------------------------------------------------------------------------------------------
        public int getInstallType() { return (iParam.TargetType); }
        //------------------------------------------------------------------------------------------
        public string getInstallInstId() { return (iParam.InstId); }
        //------------------------------------------------------------------------------------------
        public bool installMouseType { get { return (iParam.MouseType); } set { iParam.MouseType = value; } }
        /// <summary>
        /// These setters change only the internal copy, so they affect InstallMain when called
        /// after InstallInit, and InstallEnd returns the changed values to the caller.
        /// </summary>
        public string installParId { get { return (iParam.ParId); } set { iParam.ParId = value; } }
        //------------------------------------------------------------------------------------------
        public object getInstallStepClone()
        {
            // The snapshot is taken before updateOff, so the returned copy keeps the update state
            // that is then cleared on the live tracker.
            object ret = Step.Clone();
            Step.updateOff();
            return (ret);
        }

        //------------------------------------------------------------------------------------------
        public void InstallInit(InstallParam iPm, int updateWait)
        {
            //  StepInit -------------------------
            Step.init(updateWait);
            //  StepInit -------------------------

            Step.initStepOn();
            // Cloned so that changes made during the install stay away from the caller's object
            // until InstallEnd copies them back.
            iParam = (InstallParam)iPm.Clone();
        }

        //------------------------------------------------------------------------------------------
        public int InstallMain()
        {
            int ret = 0;
            // TargetSingle is checked first, so a single target goes through InstallMainSingle
            // even when TypeCom is also set.
            if (iParam.TargetSingle)
            {
                ret = InstallMainSingle();
            }
            else if (iParam.TypeCom)
            {
                ret = InstallMainCom();
            }
            else
            {
                ret = InstallMainUsb();
            }
            return (ret);
        }

        //------------------------------------------------------------------------------------------
        public bool InstallEnd(ref InstallParam ip, bool msgMode)
        {
            bool ret = false;
            // Only an error makes the result false; a reboot request and a plain success both
            // return true. Among errors, cancel is traced first, then a nonzero Win32 code with
            // its message (a code of 5 is traced as Win32API=0x00000005), then a plain error.
            Step.endStepOn();
            if (Step.error)
            {
                if (Step.cancel)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd: CANCEL");
                }
                else if (0 != Step.win32Err)
                {
                    SetupDiApiConst.SetupDiApiError err = new SetupDiApiConst.SetupDiApiError();
                    string msg = err.getMsg((SetupDiApiConst.SetupDiApiECode)Step.win32Err);
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd: Win32API=0x" + Step.win32Err.ToString("X8") + " [" + msg + "]");
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd: ERROR");
                }
            }
            else if (Step.reboot)
            {
                System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd: OK(REBOOT)");
                ret = true;
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd: OK");
                ret = true;
            }
            Step.finishStepOn();

            System.Diagnostics.Trace.WriteLine("TRACE: InstallDriver::InstallEnd:  waitInst  now[" + ip.waitInst + "]  new[" + iParam.waitInst + "]");
            // The caller's object is replaced by a clone of the internal copy, so the waitInst
            // found during the install reaches the caller, and Cancel is taken from the tracker.
            ip = (InstallParam)iParam.Clone();
            ip.Cancel = Step.cancel;

            return (ret);
        }

        //------------------------------------------------------------------------------------------
        private int InstallMainSingle()
        {
            int ret = 0;
            int err;
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() START");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            // ----------------------------------------
            if (0 == ret)
            {
                // SetupDi status --------------------
                Step.mainStepOn();
                // SetupDi status --------------------

                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() MouseType="+iParam.MouseType);
                // On this path the registry entries are keyed by ParId, while the install itself
                // targets InstId.
                if ((iParam.MouseType) && (RegCreateEntry))
                {
                    RegstryAccess.DriverRegAccessParts regAccess;

                    regAccess = new RegstryAccess.DriverRegAccessParts(iParam.ParId, "");
                    regAccess.CreateKey();
                    String regFile = appInfo.data().GetInstallDefaultUSBRegFileName(iParam.TargetType);
                    regAccess.RegFileEntry = regFile;
                    regAccess.EntryRegFile(regFile);
                    regAccess.MoniIDEntry = iParam.NewMoniID;
                    regAccess.EnableBeepEntry = 0;
                    regAccess.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
                    regAccess.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
                    regAccess.ControllerTypeEntry = iParam.TargetType;
                    regAccess.DeviceTypeEntry = 0;
                }

                // Kernel Call ----------------------
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle::exDevMgrInstall(" + iParam.InfName + "," + iParam.InstId + ") call");
                // Return codes follow the trace text: 0 is success, 1 is success that needs a
                // reboot, and any other value is a failure.
                err = Unmanaged.UnmanagedControler.exDevMgrInstall(iParam.InfName, iParam.InstId);
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle::exDevMgrInstall() back=" + err + " (0:/OK1:REBOOT/2:FAIL)");
                // Kernel Call ----------------------
                if (0 == err)
                {
                }
                else if (1 == err)
                {
                    // SetupDi status --------------------
                    Step.rebootOn();
                    // SetupDi status --------------------

                    err = 0;
                }
                else
                {
                    // SetupDi status --------------------
                    Step.errorOn();
                    // SetupDi status --------------------

                    if ((iParam.MouseType) && (RegCreateEntry))
                    {
                        // Rollback removes the key created above. It only runs when MouseType and
                        // RegCreateEntry are set, the only case in which the key was created.
                        RegstryAccess.DriverRegAccess reg = new RegstryAccess.DriverRegAccess(iParam.ParId);
                        reg.DeleteKey();
                    }
                }
                // Keeps an earlier nonzero code; ret is still 0 here, so the result is err, which
                // is 0 after a reboot and the failure code otherwise.
                ret = (0 == ret) ? err : (ret);
            }

            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() FINISH");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainSingle() ---------------------------------------");
            return (ret);
        }

        //------------------------------------------------------------------------------------------
        private int InstallMainCom()
        {
            int ret = 0;
            int err;
            string comInf = iParam.InfName;
            // The hardware id for the new serial device node comes from application settings, not
            // from the parameters.
            string comHwid = Properties.Settings.Default.InstallSerialInfGUID;
            StringBuilder comInst = new StringBuilder(1024);
            comInst.Length = 0;
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() START");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            // ----------------------------------------
            err = InstallMainCom2Step(comInf, comHwid, comInst);
            // Creates the node, fills comInst with the new instance id and installs it; comInst
            // stays empty when node creation fails.
            ret = (0 == ret) ? err : (ret);

            // Stored even on failure, so InstallEnd passes the new instance id, or an empty
            // string, back to the caller.
            iParam.waitInst = comInst.ToString();
            // The wait runs only when the install step neither failed nor was cancelled.
            if ((!Step.error) && (!Step.cancel))
            {
                if (Properties.Settings.Default.InstallAfterWait)
                {
                    // SetupDi status --------------------
                    Step.rescanStepOn();
                    Unmanaged.UnmanagedControler.exDevMgrWin32LastErrGet();

                    Step.waitStepOn();
                    Unmanaged.UnmanagedControler.exDevMgrWin32LastErrGet();
                    // SetupDi status --------------------

                    err = InstallWaitChildDevice(iParam.waitInst);
                    // A nonzero wait result marks a status-check timeout and an error, then
                    // uninstalls the new instance and deletes its registry key so the created node
                    // does not remain.
                    if (err != 0)
                    {
                        // SetupDi status --------------------
                        Step.statusCheckTimeoutOn();
                        Step.errorOn();
                        // SetupDi status --------------------

                        System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom::exDevMgrUninstall( ," + iParam.waitInst + ") call");
                        Unmanaged.UnmanagedControler.exDevMgrUninstall("", iParam.waitInst);
                        System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom::exDevMgrUninstall() back");
                        RegstryAccess.DriverRegAccess reg = new RegstryAccess.DriverRegAccess(iParam.waitInst);
                        reg.DeleteKey();
                    }
                    ret = (0 == ret) ? (err) : (ret);

                }
            }
            // Runs whenever an instance id was found, whether or not the install and the wait
            // succeeded.
            if (0 < comInst.Length)
            {
                InstallToDeleteDigimonEntry(comInst.ToString());
            }
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() FINISH");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() ---------------------------------------");
            return (ret);
        }

        private void InstallToDeleteDigimonEntry(string deleteTarget)
        {
            // Does nothing unless the setting is on; an entry is deleted only when the device
            // reports a non-empty rawInputDeviceSymbol, which is passed to DeleteDigimonEntry.
            if (Properties.Settings.Default.InstallToDeleteDigimonEntry)
            {
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() InstallToDeleteDigimonEntry=true");

                DriverCommunication.TouchDevice dev = new DriverCommunication.TouchDevice(deleteTarget, false);
                RegstryAccess.DriverRegAccessParts reg = new RegstryAccess.DriverRegAccessParts(deleteTarget, "");
                if (0 < dev.rawInputDeviceSymbol.Length)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() DeleteDigimonEntry START " + dev.rawInputDeviceSymbol);
                    reg.DeleteDigimonEntry(dev.rawInputDeviceSymbol);
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() DeleteDigimonEntry END");
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom() rawInputDeviceSymbol none !!!");
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private int InstallMainCom2Step(string inf, string hwid, StringBuilder targetInst)
        {
            int ret = 0;
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDevNodeCreate(" + inf + "," + hwid + ") call");
            // A nonzero result stops here, before any registry key is written, so no rollback is
            // needed and targetInst stays empty.
            ret = Unmanaged.UnmanagedControler.exDevMgrDevNodeCreate(inf, hwid);
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDevNodeCreate() back");
            Unmanaged.UnmanagedControler.exDevMgrWin32LastErrGet();
            if (0 != ret)
            {
                // SetupDi status --------------------
                Step.errorOn();
                // SetupDi status --------------------
                return (ret);
            }
            // Must follow node creation: it puts the new instance id into targetInst, which the
            // install and any rollback below then use.
            InstallMainComRegCreate(targetInst);
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstall(" + inf + "," + targetInst.ToString() + ") call");
            ret = Unmanaged.UnmanagedControler.exDevMgrInstall(inf, targetInst.ToString());
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrInstall() back=" + ret + " (0:/OK1:REBOOT/2:FAIL)");
            if (0 == ret)
            {
            }
            else if (1 == ret)
            {
                // SetupDi status --------------------
                Step.rebootOn();
                // SetupDi status --------------------
                ret = 0;
            }
            else
            {
                // SetupDi status --------------------
                Step.errorOn();
                // SetupDi status --------------------
                if (Properties.Settings.Default.UninstallChildDisable)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDeviceDisable(" + targetInst.ToString() + ") call");
                    Unmanaged.UnmanagedControler.exDevMgrDeviceDisable(targetInst.ToString());
                    System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrDeviceDisable() back");
                }
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrUninstall( ," + targetInst.ToString() + ") call");
                Unmanaged.UnmanagedControler.exDevMgrUninstall("", targetInst.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainCom2Step::exDevMgrUninstall() back");
                if (RegCreateEntry)
                {
                    RegstryAccess.DriverRegAccess reg = new RegstryAccess.DriverRegAccess(targetInst.ToString());
                    reg.DeleteKey();
                }
            }
            // Returns 0 for success or a reboot request, otherwise the failure code from
            // exDevMgrInstall.
            return (ret);
        }

        /// <summary>
        /// Maps a port instance id to the DeviceInstance value under the port class's DeviceClasses
        /// registry key. It returns the input unchanged when neither key form has the value or when
        /// a registry read throws.
        /// </summary>
        public string getPortDeviceInstance(string _target)
        {
            string ret = _target;
            try
            {
                string classGuid = "{4d36e978-e325-11ce-bfc1-08002be10318}";
                string classRoot = "SYSTEM\\CurrentControlSet\\Control\\DeviceClasses";
                string classPath = classRoot + "\\" + classGuid + "\\";
                // Backslashes become # so the id fits in one key name: for example ACPI\PNP0501\1
                // becomes ##?#ACPI#PNP0501#1# followed by the class GUID, under classPath.
                string keyName = classPath + "##?#" + ret.Replace('\\', '#') + "#" + classGuid;
                Microsoft.Win32.RegistryKey portKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
                object value = (null != portKey) ? portKey.GetValue("DeviceInstance") : null;
                if (null != portKey) { portKey.Close(); }
                string instance = (null != value) ? value.ToString() : null;
                if (null != instance)
                {
                    ret = instance;
                }
                else
                {
                    // Second try, with the #??# prefix, used when the ##?# form gives no
                    // DeviceInstance value.
                    keyName = classPath + "#??#" + ret.Replace('\\', '#') + "#" + classGuid;
                    portKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
                    value = (null != portKey) ? portKey.GetValue("DeviceInstance") : null;
                    if (null != portKey) { portKey.Close(); }
                    instance = (null != value) ? value.ToString() : null;
                    if (null != instance)
                    {
                        ret = instance;
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: getPortDeviceInstance()");
            }
            return (ret);
        }
        //------------------------------------------------------------------------------------------
        private void InstallMainComRegCreate(StringBuilder targetInst)
        {
            // Fills targetInst with the instance id that the registry key is created under;
            // callers read it back after this returns.
            Unmanaged.UnmanagedControler.exDevMgrFindInfoInstId(targetInst);
            // Both branches create the key and set controller type, device type, port and serial
            // settings; only this branch adds the reg file, monitor id and beep entries.
            if (RegCreateEntry)
            {
                RegstryAccess.DriverRegAccessParts regAccess;

                regAccess = new RegstryAccess.DriverRegAccessParts(targetInst.ToString(), "");
                regAccess.CreateKey();
                String regFile = appInfo.data().GetInstallDefaultCOMRegFileName(iParam.TargetType);
                regAccess.RegFileEntry = regFile;
                regAccess.EntryRegFile(regFile);
                regAccess.MoniIDEntry = iParam.NewMoniID;

                // Stores the resolved port instance, or InstId itself when the DeviceClasses
                // lookup finds nothing.
                regAccess.PortEntry = getPortDeviceInstance(iParam.InstId);

                regAccess.EnableBeepEntry = 0;
                regAccess.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
                regAccess.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
                regAccess.ControllerTypeEntry = iParam.TargetType;
                regAccess.DeviceTypeEntry = DeviceControler.DeviceTypes.DEVICE_COM;

                int controller = iParam.TargetType;
                // An exception while reading the XML settings is only traced; entries assigned
                // before it stay written, so the serial settings can be partly set.
                try
                {
                    XML.CommnunicationSetting commnunication = new XML.CommnunicationSetting();
                    regAccess.BaudRateEntry = commnunication.GetDefaultOrBaudRate(controller);
                    regAccess.CharSizeEntry = commnunication.GetDefaultOrCharSize(controller);
                    regAccess.ParityEntry = commnunication.GetDefaultOrParity(controller);
                    regAccess.StopBitEntry = commnunication.GetDefaultOrStopBit(controller);
                }
                catch
                {
                    System.Diagnostics.Trace.WriteLine("CATCH: InstallMainComRegCreate XML read");
                }
            }
            else
            {
                RegstryAccess.DriverRegAccessParts regAccess;

                regAccess = new RegstryAccess.DriverRegAccessParts(targetInst.ToString(), "");
                regAccess.CreateKey();
                regAccess.ControllerTypeEntry = iParam.TargetType;
                regAccess.DeviceTypeEntry = DeviceControler.DeviceTypes.DEVICE_COM;

                regAccess.PortEntry = getPortDeviceInstance(iParam.InstId);

                int controller = iParam.TargetType;
                try
                {
                    XML.CommnunicationSetting commnunication = new XML.CommnunicationSetting();
                    regAccess.BaudRateEntry = commnunication.GetDefaultOrBaudRate(controller);
                    regAccess.CharSizeEntry = commnunication.GetDefaultOrCharSize(controller);
                    regAccess.ParityEntry = commnunication.GetDefaultOrParity(controller);
                    regAccess.StopBitEntry = commnunication.GetDefaultOrStopBit(controller);
                }
                catch
                {
                    System.Diagnostics.Trace.WriteLine("CATCH: InstallMainComRegCreate XML read");
                }
            }
        }

        //------------------------------------------------------------------------------------------
        private int InstallMainUsb()
        {
            int ret = 0;
            int err;
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() START");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            // ----------------------------------------
            if (0 == ret)
            {
                // SetupDi status --------------------
                Step.mainStepOn();
                // SetupDi status --------------------

                if (RegCreateEntry)
                {
                    RegstryAccess.DriverRegAccessParts regAccess;

                    // The USB path keys its registry entries by InstId, the same id passed to
                    // exDevMgrInstall and used for the rollback below.
                    regAccess = new RegstryAccess.DriverRegAccessParts(iParam.InstId, "");
                    regAccess.CreateKey();
                    String regFile = appInfo.data().GetInstallDefaultUSBRegFileName(iParam.TargetType);
                    regAccess.RegFileEntry = regFile;
                    regAccess.EntryRegFile(regFile);
                    regAccess.MoniIDEntry = iParam.NewMoniID;
                    regAccess.EnableBeepEntry = 0;
                    regAccess.BeepFreqEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepFreq(iParam.TargetType);
                    regAccess.BeepDurationEntry = appInfo.data().XMLSWSS.GetDefaultOrTouchBeepDuration(iParam.TargetType);
                    regAccess.ControllerTypeEntry = iParam.TargetType;
                    regAccess.DeviceTypeEntry = DeviceControler.DeviceTypes.DEVICE_USB;
                }

                // Kernel Call ----------------------
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb::exDevMgrInstall(" + iParam.InfName + "," + iParam.InstId + ") call");
                err = Unmanaged.UnmanagedControler.exDevMgrInstall(iParam.InfName, iParam.InstId);
                System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb::exDevMgrInstall() back=" + err + " (0:/OK1:REBOOT/2:FAIL)");
                // Kernel Call ----------------------
                if (0 == err)
                {
                }
                else if (1 == err)
                {
                    // SetupDi status --------------------
                    Step.rebootOn();
                    // SetupDi status --------------------

                    err = 0;
                }
                else
                {
                    // SetupDi status --------------------
                    Step.errorOn();
                    // SetupDi status --------------------

                    if (RegCreateEntry)
                    {
                        RegstryAccess.DriverRegAccessParts regAccess;
                        regAccess = new RegstryAccess.DriverRegAccessParts(iParam.InstId, "");
                        regAccess.DeleteKey();
                    }
                }
                ret = (0 == ret) ? err : (ret);
            }
            // Unlike the serial path, this wait runs even after an install error, and a failed
            // wait only marks the tracker; nothing is uninstalled.
            if (Properties.Settings.Default.InstallAfterWait)
            {
                iParam.waitInst = iParam.InstId;
                // SetupDi status --------------------
                Step.rescanStepOn();

                Step.waitStepOn();
                // SetupDi status --------------------

                if ((err = InstallWaitChildDevice(iParam.waitInst)) != 0)
                {
                    // SetupDi status --------------------
                    Step.statusCheckTimeoutOn();
                    Step.errorOn();
                    // SetupDi status --------------------
                }
                // A failed install keeps its code even if the wait then succeeds; otherwise the
                // wait result becomes the return value.
                ret = (0 == ret) ? err : (ret);
            }
            // Runs whenever InstId is non-empty, whatever the install or wait result.
            if (0 < iParam.InstId.Length)
            {
                InstallToDeleteDigimonEntry(iParam.InstId);
            }
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() FINISH");
            System.Diagnostics.Trace.WriteLine("TRACE: InstallMainUsb() ---------------------------------------");
            return (ret);
        }

        //------------------------------------------------------------------------------------------
        private int InstallWaitChildDevice(string instId)
        {
            // The settings are in seconds and are converted to milliseconds: an InstallWaitSec of
            // 5 gives a fixed 5000 ms pause before checking starts.
            int uiInstallWaitSec   = Properties.Settings.Default.InstallWaitSec * 1000;
            ProcessControler.FormSleep sleep = new ProcessControler.FormSleep(uiInstallWaitSec, 100);
            sleep.SleepStart();
            Unmanaged.UnmanagedControler.exDevMgrWin32LastErrGet();

            int uiCheckLimit = Properties.Settings.Default.InstallStateCheckMaxSec * 1000;
            int uiCheckInterval = Properties.Settings.Default.InstallStateCheckSpanMSec;
            // Then checks for up to InstallStateCheckMaxSec seconds, every
            // InstallStateCheckSpanMSec milliseconds; the callers treat a nonzero Result as a
            // timeout and an error.
            DeviceControler.WaitChildDevice wait = new DeviceControler.WaitChildDevice(instId, uiCheckLimit, uiCheckInterval);
            wait.CheckStart();
            Unmanaged.UnmanagedControler.exDevMgrWin32LastErrGet();
            return (wait.Result);
        }
        //------------------------------------------------------------------------------------------


    }
}
