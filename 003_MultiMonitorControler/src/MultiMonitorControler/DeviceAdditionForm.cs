/*
 * Lists the touch devices supplied by the owning DataForm and lets the user install or uninstall
 * drivers for the selected one, run monitor mapping, and choose whether COM ports are searched.
 * The list is filled by the DeviceUpdate callback registered on the base form. Each selection is
 * copied into Target and then decides which action buttons are enabled. Install and uninstall work
 * goes through an IPC server named "install": its remote state is reset, an external process is
 * launched, and clientState is read back, with 1 meaning success and 1000 failure. Actions follow
 * a fixed order: UpdateDisable(true), the work, set KeepDisabled, UpdateDisable(false), refresh
 * the list if that returned false, then recompute the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MonitorInfo;
using TouchDeviceClass;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.Panels;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler
{
    // ----------------------------------------------------------------------
    // デバイス追加タイトル

    public partial class DeviceAdditionForm : BaseForm
    {
        /// <summary>
        /// InitializeComponent must run first because checkBox1_UpDate writes to checkBox1. Setting
        /// Checked there fires checkBox1_CheckedChanged, which finds the value equal to the
        /// registry and returns without writing anything.
        /// </summary>
        public DeviceAdditionForm(DataForm target) : base(target)
        {
            InitializeComponent();
            checkBox1_UpDate();

            // Base-form callbacks: DeviceChange selects a device reported as changed, and
            // DeviceUpdate rebuilds the list from a fresh device set.
            this.AddDeviceChange(this.DeviceChange);
            this.AddDeviceUpdate(this.DeviceUpdate);
        }

        // ----
        ~DeviceAdditionForm()
        {
            // Unregisters the callbacks added in the constructor when the form is finalized.
            this.DeleteEvent();
        }

        // ----------------------------------------------------------------------
        // UPDATE

        private const string RegistryPath = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters";

        /// <summary>
        /// A checked box calls the parameterless DeviceListUpdate, and an unchecked box passes
        /// ComPortSearch.Invisible. Target's result is returned unchanged.
        /// </summary>
        public bool InstallDeviceListUpdate()
        {
            bool ret;
            if (this.checkBox1.Checked)
            {
                ret = this.Target.DeviceListUpdate();
            }else
            {
                ret = this.Target.DeviceListUpdate(ComPortSearch.Invisible);
            }
            return ret;
        }

        public override void PnPEx()
        {
            // Stores the inverse of the checkbox: checked sets bPnPonComPortSearch to false,
            // unchecked sets it to true.
            this.Target.bPnPonComPortSearch = !this.checkBox1.Checked;
        }

        /// <summary>
        /// Refreshes using the current checkbox setting; the bool result is discarded.
        /// </summary>
        public override void UpdateEx()
        {
            this.InstallDeviceListUpdate();
        }

        

        // ----------------------------------------------------------------------
        // フォーム

        private void DeviceAdditionForm_Load(object sender, EventArgs e)
        {
            // The mapping button is hidden only when the MonitorMappingOff setting equals 1.
            if (1 == Settings.Default.MonitorMappingOff)
            {
                this.button2.Visible = false;
            }
            this.button1.Visible = false;
            
            // Install and uninstall stay disabled until InstallBtnEnabled evaluates a selection.
            this.InstallBtn.Enabled = false; 
            this.UninstallBtn.Enabled = false;
        }

        // ITEM-CHANGE

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each scheduling produces a single tick. The pending
            // path is cleared in finally even if the selection throws, so a later tick cannot
            // reselect a stale device.
            this.timer1.Enabled = false;
            try { if ("" != this.DeviceChangeInstance) { this.DeviceChangeSelect(this.DeviceChangeInstance); } }
            catch { }
            finally { this.DeviceChangeInstance = ""; }
        }

        /// <summary>
        /// Decision table: no device found gives both buttons off; not installed gives install
        /// only; installed gives uninstall only, except a MIMO driver on a WIRELESS device, which
        /// gives both off.
        /// </summary>
        void InstallBtnEnabled()
        {
            string inst = this.DeviceList.Selected();
            TouchDevice td = this.Target.GetTouchDevice(inst);
            if (null == td)
            {
                this.InstallBtn.Enabled = false;
                this.UninstallBtn.Enabled = false;
        }else
            {
                if (td.Installed)
                {
                    if (DriverInfo.DRIVER_TYPE.MIMO == td.DriverTypeEnum)
                    {
                        if (DriverInfo.DEVICE_TYPE.WIRELESS == td.DeviceTypeEnum)
                        {
                            this.InstallBtn.Enabled = false;
                            this.UninstallBtn.Enabled = false;
                        }else
                        {
                            this.InstallBtn.Enabled = false;
                            this.UninstallBtn.Enabled = true;
                        }
                    }
                    else
                    {
                        this.InstallBtn.Enabled = false;
                        this.UninstallBtn.Enabled = true;
                    }
                }
                else
                {
                    this.InstallBtn.Enabled = true;
                    this.UninstallBtn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Selects the path in the list view and then recomputes the buttons to match it.
        /// </summary>
        void DeviceChangeSelect(string inst)
        {
            this.DeviceList.Select(inst);
            this.InstallBtnEnabled();
        }
        // -----
        private string pDeviceChangeInstance = "";
        string DeviceChangeInstance
        {
            get { return this.pDeviceChangeInstance; }
            set { this.pDeviceChangeInstance = value; }
        }
        // -----
        void DeviceChangeClear()
        {
            // Stops the timer before clearing, so a delayed selection cannot land while an install
            // or uninstall is running.
            this.timer1.Enabled = false;
            if ("" != this.DeviceChangeInstance) { this.DeviceChangeInstance = ""; }
        }
        void DeviceChangeProc(TouchDevice _Device, int _Interval)
        {
            try
            {
                // Stores the path and schedules a tick after _Interval milliseconds. If anything
                // throws, for example on a null device, the path is emptied, so any tick that
                // still fires does nothing.
                this.DeviceChangeInstance = _Device.DeviceInstancePath;
                this.timer1.Interval = _Interval;
                this.timer1.Enabled = true;
            }catch{ this.DeviceChangeInstance = ""; }
        }
        // -----
        bool DeviceChange(TouchDevice Device)
        {
            // Reports handling with true after selecting the device.
            this.DeviceChangeSelect( Device.DeviceInstancePath );
            return true;
        }
        bool DeviceUpdate(List<TouchDevice> Devices)
        {
            // Re-enables the refresh button that DeviceListUpdate_Click disabled. The list is
            // cleared first, so only the supplied devices remain, each added with its instance
            // path first.
            this.DeviceListUpdateBtn.Enabled = true;
            this.DeviceList.Clear();
            foreach( TouchDevice i in Devices )
            {
                this.DeviceList.Add( i.DeviceInstancePath, i.ConnectionString, i.ViewStr_MonitorID, i.ViewStr_DeviceType );
            }
            return true;
        }

        private void DeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Target's selection is updated before the buttons are recomputed, because
            // InstallBtnEnabled looks the device up through Target.
            this.Target.Select( this.DeviceList.Selected() );
            this.InstallBtnEnabled();
        }

        private void DeviceListUpdate_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the DeviceUpdate callback delivers a new list.
            this.DeviceListUpdateBtn.Enabled = false;
            this.InstallDeviceListUpdate();
            this.InstallBtnEnabled();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.HideEx();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                this.UpdateDisable(true);
                // Controls are disabled while mapping runs. KeepDisabled is set before re-enabling
                // so install and uninstall stay off until InstallBtnEnabled recomputes them from
                // the refreshed list. The external resident process is restarted only if it is
                // already running.
                ProcessExtend.MonitrMapping.ExecuteMapping(this);
                this.KeepDisabled = new Control[2] { this.InstallBtn, this.UninstallBtn };
                this.UpdateDisable(false);
                this.InstallDeviceListUpdate();
                this.InstallBtnEnabled();
                if (ProcessExtend.ExternalResident.Started())
                {
                    ProcessExtend.ExternalResident.Restart();
                }
            }
            catch { }
        }

        // ----------------------------------------------------------------------

        private void Install_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancels any pending timer selection, which could otherwise change the selected
                // device during installation.
                this.DeviceChangeClear();
                this.UpdateDisable(true);
                string inst = this.DeviceList.Selected();
                // An empty selection yields a null device, and InstallQuery turns that into a
                // warning.
                TouchDevice td = (inst != string.Empty) ? this.Target.GetTouchDevice(inst) : null;
                if (this.InstallQuery(inst, td))
                {
                    this.InstallProc(td);
                }
                this.KeepDisabled = new Control[2] { this.InstallBtn, this.UninstallBtn };
                // The list is refreshed here only when UpdateDisable(false) returns false.
                if (false == this.UpdateDisable(false))
                {
                    this.InstallDeviceListUpdate();
                }
                this.InstallBtnEnabled();
            }
            catch { }
        }

        private void Uninstall_Click(object sender, EventArgs e)
        {
            try
            {
                this.DeviceChangeClear();
                this.UpdateDisable(true);
                // UninstallQuery sets forcibly. The device's registry entry is deleted only when
                // UninstallProc reports success.
                bool forcibly = false;
                if (this.UninstallQuery(ref forcibly))
                {
                    string inst = this.DeviceList.Selected();
                    TouchDevice td = this.Target.GetTouchDevice(inst);
                    if (this.UninstallProc(td, forcibly))
                    {
                        this.UninstallRegDelete(inst);
                    }
                }
                this.KeepDisabled = new Control[2] { this.InstallBtn, this.UninstallBtn };
                if (false == this.UpdateDisable(false))
                {
                    this.InstallDeviceListUpdate();
                }
                this.InstallBtnEnabled();
            }
            catch { }
        }

        // ----------------------------------------------------------------------
        // INSTALL

        private bool InstallQuery(string deviceInstancePath, TouchDevice td)
        {
            // An empty path means nothing is selected.
            if (deviceInstancePath == string.Empty)
            {
                /*
                 デバイスが選択されていません。
                 デバイスを選択して下さい。
                 */
                String s1 = Resources.DeviceToBeInstalledIsNotSelected + "\n"
                    + Resources.SelectTouchPanelControllerOrCOMPort + "\n";
                MessageController.WarningMessageBox(Resources.TITLE_Install, s1);
                return false;
            }

            // Reinstalling an already installed device, or one that is gone, is refused with the
            // same message as an empty selection.
            if (null == td || td.Installed)
            {
                /*
                 デバイスが選択されていません。
                 デバイスを選択して下さい。
                 */
                String s1 = Resources.DeviceToBeInstalledIsNotSelected + "\n"
                    + Resources.SelectTouchPanelControllerOrCOMPort + "\n";
                MessageController.WarningMessageBox(Resources.TITLE_Install, s1);
                return false;
            }
            // An uninstalled device can still be refused by its InstallPermission flag.
            if( false == td.InstallPermission )
            {
                /*
                 インストールに失敗しました(TE001)
                 デバイスの接続及びドライバのインストール先を確認して下さい
                 */
                MessageController.WarningMessageBox(Resources.TITLE_Install, Resources.PleaseCheckDeviceConnections);
                return false;
            }
            return true;
        }

        private bool UninstallQuery(ref bool _forcibly)
        {
            string inst = this.DeviceList.Selected();
            if (inst == string.Empty)
            {
                /*
                デバイスが選択されていません。
                デバイスを選択して下さい。
                */
                MessageController.WarningMessageBox(Resources.TITLE_Uninstall, Resources.DeviceToBeUninstalledIsNotSelected);
                return false;
            }
            // A path that no longer resolves to a device counts as not installed.
            TouchDevice td = this.Target.GetTouchDevice(inst);
            if (null == td || !td.Installed)
            {
                /*
                 デバイスが選択されていません。
                 デバイスを選択して下さい。
                 */
                MessageController.WarningMessageBox(Resources.TITLE_Uninstall, Resources.DeviceToBeUninstalledIsNotSelected);
                return false;
            }
            // This path always reports a non-forced uninstall, so UninstallProc shows the plain
            // confirmation.
            _forcibly = false;
            return true;
        }

        /// <summary>
        /// Arguments in order are instance id, INF name, "com" or "usb", driver type number, and
        /// baud rate. For example, a COM device of type 2 at 9600 gives [id, serial INF, "com",
        /// "2", "9600"], while a baud rate of 0 or less is sent as "0". The serial INF is chosen
        /// for COM and the plain one otherwise.
        /// </summary>
        private bool CallInstallTouch(string instId, bool connectCOM, int cType, int baudRate, ref string newInst)
        {
            bool ret = false;
            try
            {
                IPC.IpcRemote.IpcServer server = new IPC.IpcRemote.IpcServer("install");
                server.RemoteObject.serverState = 0;
                // Presetting clientState to -1 means that if the installer never reports, neither
                // branch matches and the result stays false.
                server.RemoteObject.clientState = -1;
                server.RemoteObject.str = "";
                AppInformation.AppInfo app = new AppInformation.AppInfo();
                int t = cType;
                string infName = connectCOM
                    ? app.data().GetInstallSerialInfName(t)
                    : app.data().GetInstallInfName(t);
                string[] args = new string[] {
                    instId , infName ,
                    connectCOM ? "com" : "usb" ,
                    t.ToString() ,
                    ( 0 < baudRate ) ? baudRate.ToString() : "0"
                };
                ProcessExtend.Install.ExecuteInstall(this, args);
                if (1 == server.RemoteObject.clientState)
                {
                    newInst = server.RemoteObject.str;
                    ret = true;
                }
                else if (1000 == server.RemoteObject.clientState)
                {
                    // On failure the installer may still return a new instance path. For COM
                    // devices that path's driver registry entry is removed.
                    newInst = server.RemoteObject.str;
                    ret = false;
                    if (connectCOM && 0 < newInst.Length)
                    {
                        this.UninstallRegDelete(newInst);
                    }
                }
            }catch { ret = false; }
            return ret;
        }

        private bool CallInstallMouse(string instId)
        {
            bool ret = false;
            try
            {
                IPC.IpcRemote.IpcServer server = new IPC.IpcRemote.IpcServer("install");
                server.RemoteObject.serverState = 0;
                server.RemoteObject.clientState = -1;
                server.RemoteObject.str = "";
                AppInformation.AppInfo app = new AppInformation.AppInfo();
                // The configured install type selects the mouse INF. Only the success flag is
                // returned, and str is not read.
                int t = app.data().getInstallType;
                string infName = app.data().GetInstallMouseInfName(t);
                ProcessExtend.Install.ExecuteInstall(this, instId, infName, "mouse");
                if (1 == server.RemoteObject.clientState)
                {
                    ret = true;
                }
                else if (1000 == server.RemoteObject.clientState)
                {
                    ret = false;
                }
            }catch { ret = false; }
            return ret;
        }
        private bool CallInstallMouseOnly(string instId)
        {
            bool ret = false;
            try
            {
                IPC.IpcRemote.IpcServer server = new IPC.IpcRemote.IpcServer("install");
                server.RemoteObject.serverState = 0;
                server.RemoteObject.clientState = -1;
                server.RemoteObject.str = "";
                ProcessExtend.Install.ExecuteInstall(this, instId, "TouchFilter_AtouchForSolrarel.inf", "mouseOnly");
                if (1 == server.RemoteObject.clientState)
                {
                    ret = true;
                }
                else if (1000 == server.RemoteObject.clientState)
                {
                    ret = false;
                }
            }
            catch { ret = false; }
            return ret;
        }


        private bool CallInstallStandard(string instId)
        {
            bool ret = false;
            try
            {
                IPC.IpcRemote.IpcServer server = new IPC.IpcRemote.IpcServer("install");
                server.RemoteObject.serverState = 0;
                server.RemoteObject.clientState = -1;
                server.RemoteObject.str = "";
                ProcessExtend.Install.ExecuteInstall(this, instId, "input.inf", "standard");
                if (1 == server.RemoteObject.clientState)
                {
                    ret = true;
                }
                else if (1000 == server.RemoteObject.clientState)
                {
                    ret = false;
                }
            }
            catch { ret = false; }
            return ret;
        }

        /// <summary>
        /// The result comes from the Execute call's return value, not from the IPC state. An empty
        /// INF name is sent as "NONE". usbDeleteMode chooses ExecuteDelete over ExecuteUninstall.
        /// </summary>
        private bool CallUninstallTouch(string instId, bool connectCOM, string infName, bool usbDeleteMode)
        {
            bool ret = false;
            try
            {
                IPC.IpcRemote.IpcServer server = new IPC.IpcRemote.IpcServer("install");
                server.RemoteObject.serverState = 0;
                server.RemoteObject.clientState = -1;
                server.RemoteObject.str = "";
                if( usbDeleteMode )
                {
                    ret = ProcessExtend.Uninstall.ExecuteDelete(this, instId, ( 0 < infName.Length ) ? infName : "NONE", connectCOM ? "com" : "usb");
                }else
                {
                    ret = ProcessExtend.Uninstall.ExecuteUninstall(this, instId, (0 < infName.Length) ? infName : "NONE", connectCOM ? "com" : "usb");
                }
            }catch { ret = false; }
            return ret;
        }

        private bool CallUninstallMouse(string instId, bool connectCOM, string infName)
        {
            return false;
        }

        // ----------------------------------------------------------------------

        private bool InstallProc(TouchDevice td)
        {
            // Installs the touch controller after confirmation, then optionally installs a mouse
            // driver on one of the new device's child instances. Every path that returns gives
            // true, whatever the outcome.
            AppInformation.AppInfo app = new AppInformation.AppInfo();
            bool addInstallMouse = true;
            bool execInstallMouse = false;
            string execInstallMouseTarget = "";
            string newInst = "";

            // ------------------------
            // タッチパネルコントローラ

            if (addInstallMouse && MessageController.QuestionMessageBox(Resources.TITLE_Install, Resources.DoYouWantToStartInstall) == DialogResult.Yes)
            {
                // The install COM type is passed to CallInstallTouch as its integer value.
                DriverInfo.DRIVER_TYPE type = td.InstallComType;
                if (this.CallInstallTouch(td.DeviceInstancePath, DriverInfo.DEVICE_TYPE.COMPORT == td.DeviceTypeEnum, (int)type, td.InstallBaudRate, ref newInst))
                {
                    // The mouse step is considered only when the touch install succeeded and
                    // reported a non-empty new instance path.
                    if (0 < newInst.Length)
                    {
                        execInstallMouse = true;
                    }
                }
            }

            // --------
            // マウス

            if (execInstallMouse)
            {
                execInstallMouse = false;
                if (addInstallMouse)
                {
                    // When the InstallMouseStandard setting is on, the mouse install proceeds
                    // without asking.
                    if (Settings.Default.InstallMouseStandard)
                    {
                        // GetTargetInst refreshes the device list first, so the newly installed
                        // device and its children can be found.
                        execInstallMouseTarget = this.GetTargetInst(newInst);
                        execInstallMouse = true;
                    }
                    else if (MessageController.QuestionMessageBox(Resources.TITLE_Install, Resources.DoYouWantToStartMouseInstall) == DialogResult.Yes)
                    {
                        execInstallMouseTarget = this.GetTargetInst(newInst);
                        execInstallMouse = true;
                    }
                }
                else if (MessageController.QuestionMessageBox(Resources.TITLE_Install, Resources.DoYouWantToStartMouseOnlyInstall) == DialogResult.Yes)
                {
                    execInstallMouseTarget = this.GetTargetInstMouseOnly(td.DeviceInstancePath);
                    execInstallMouse = true;
                }
            }


            if (execInstallMouse)
            {
                // If no matching child instance exists, a warning is shown and the mouse install
                // is skipped.
                if( 0 < execInstallMouseTarget.Length )
                {
                    if( addInstallMouse )
                    {
                        this.CallInstallMouse(execInstallMouseTarget);
                    }else
                    {
                        this.CallInstallMouseOnly(execInstallMouseTarget);
                    }
                }else{ 
                    MessageController.WarningMessageBox(Resources.TITLE_Install, Resources.InstallHIDMouseNone);
                    execInstallMouse = false;
                }
            }

            return true;
        }

        /// <summary>
        /// The uninstall question gains a not-operating-properly prefix when forcibly is true.
        /// Nothing happens unless the answer is Yes, and the result is false in that case.
        /// </summary>
        private bool UninstallProc(TouchDevice td, bool forcibly)
        {
            bool ret = false;

            // 確認

            DialogResult answer = DialogResult.Cancel;
            if (forcibly)
            {
                string tm = Resources.TheSelectedDeviceIsNotOperatingProperly + "\n\n"
                + Resources.DoYouWantToStartUninstall + "\n";
                answer = MessageController.QuestionMessageBox(Resources.TITLE_Uninstall, tm);
            }else
            {
                answer = MessageController.QuestionMessageBox(Resources.TITLE_Uninstall, Resources.DoYouWantToStartUninstall);
            }

            // ターゲット

            if (DialogResult.Yes == answer)
            {
                string infName = "";

                // MIMO-driver devices go through delete mode. The empty INF name reaches the
                // uninstaller as "NONE".
                ret = this.CallUninstallTouch(td.DeviceInstancePath, DriverInfo.DEVICE_TYPE.COMPORT == td.DeviceTypeEnum, infName, DriverInfo.DRIVER_TYPE.MIMO == td.DriverTypeEnum);
            }
            
            return ret;
        }

        // ----

        private bool UninstallRegDelete(string deviceInstancePath)
        {
            try
            {
                // Builds the key as RegistryPath\Device\ plus the instance path with each
                // backslash replaced by '#'. For example, USB\VID_1\7 becomes USB#VID_1#7. The
                // method returns true even if the delete throws.
                TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController reg =
                    new TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController(
                        RegistryPath + "\\Device\\" + deviceInstancePath.Replace('\\', '#'));
                reg.Delete();
            }catch{ }
            return true;
        }

        // ----

        private string GetTargetInst(string parInst)
        {
            // Refreshes first, so the children of a just-installed device are visible to the
            // lookup.
            this.InstallDeviceListUpdate();
            return this.GetTargetInstMouseOnly(parInst);
        }

        private string GetTargetInstMouseOnly(string parInst)
        {
            // Returns an empty string when Target or the parent device is missing, or when no
            // child matches.
            string retStr = "";
            if (null == this.Target)
            {
                return "";
            }
            TouchDevice parent = this.Target.GetTouchDevice(parInst);
            if (null == parent ) { return ""; }
            if (null != parent.ChildInstancePaths)
            {
                foreach (string i in parent.ChildInstancePaths)
                {
                    // Takes the first child whose upper-cased path contains &COL02\ at an index
                    // above 0. For example, HID\VID_1&COL02\5 matches at index 9, while a path
                    // starting with that text would be skipped.
                    if (0 < i.ToUpper().IndexOf(@"&COL02\"))
                    {
                        retStr = i;
                        break;
                    }
                }
            }
            return retStr;
        }

        // ----------------------------------------------------------------------

        private void checkBox1_UpDate()
        {
            TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController reg =
                new TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController(RegistryPath);
            // Reads DISABEL_COMPORT from the driver parameters key, treating it as false when the
            // value is absent.
            this.checkBox1.Checked = reg.GetBoolean("DISABEL_COMPORT", false);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController reg =
                new TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ.RegistryController(RegistryPath);
            // Returns early when the box already matches the registry, so programmatic updates are
            // not written back. PnPEx runs only after a successful write.
            if (this.checkBox1.Checked == reg.GetBoolean("DISABEL_COMPORT", false)) { return; }
            if (reg.SetBoolean("DISABEL_COMPORT", this.checkBox1.Checked))
            {
                this.PnPEx();
            }
        }
    }
}
