/*
 * Runs a hardware maintenance step for the touch device handed in through DeviceChange, which
 * stores the owner window and device that the click handler later reads. On click, a driver-type
 * device is first switched into debug communication mode, then UpdateDisable(true) and
 * UpdateDisable(false) wrap the maintenance call, and the mode is switched off again. A failed
 * switch-on aborts the click before anything else runs.
 */
using System.Windows.Forms;
using MultiMonitorControler.Controls;
using MultiMonitorControler.NewModule;
using TouchDeviceClass;

namespace MultiMonitorControler.Panels.BacicSetting
{
    /// <summary>
    /// ハードウェア設定
    /// </summary>
    public partial class HardwareSettingPanel : SettingBasePanel
    {
        /// <summary>
        /// コンストラクター
        /// </summary>
        public HardwareSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 外部入力値の表示を行う
        /// </summary>
        public void DeviceChange(IWin32Window _owner, TouchDevice NewDevice)
        {
            owner = _owner;
            Device = NewDevice;
        }

        /// <summary>
        /// ドライバ通信モード。引数がTrueでON,Falseでオフ
        /// </summary>
        private bool DriverMode(bool flg)
        {
            // Only driver-type devices need the mode switch; any other device reports success so
            // the caller carries on.
            if (DriverInfo.DEVICE_TYPE.DRIVER != Device.DeviceType)
            {
                return true;
            }

            bool ret;
            if (flg)
            {
                ret = DeivceCommunication.SendDriverModeDebugOn(Device.SymblicDriver, Device.DriverTypeEnum);
            }
            else
            {
                ret = DeivceCommunication.SendDriverModeDebugOff(Device.SymblicDriver, Device.DriverTypeEnum);
            }

            // A failed send warns the user and returns false, which stops the click handler before
            // maintenance.
            if (ret == false)
            {
                MessageController.WarningMessageBox(Properties.Resources.TITLE_SettingChanged, Properties.Resources.SettingSaveFaild);
            }

            return ret;
        }

        #region event

        /// <summary>
        /// ハードウェアメンテナンス実行
        /// </summary>
        private void buttonHW_Maintenance_Click(object sender, System.EventArgs e)
        {
            if (!DriverMode(true)) { return; }

            UpdateDisable(true);

            ProcessExtend.TPMaintanace.ExecuteTPMaintanace(owner, this.Device.SymblicDevice);

            UpdateDisable(false);

            // The result is ignored here; a failure only shows the warning from DriverMode.
            DriverMode(false);
        }
        #endregion event
    }
}
