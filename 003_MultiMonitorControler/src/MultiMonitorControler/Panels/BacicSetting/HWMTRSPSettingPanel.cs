/*
 * Drives a touch device from a settings panel: one button group sends a sampling rate and two SPI
 * frequencies, and two more run calibration and reset, each on a BackgroundWorker. Six test
 * buttons send calibration data, driver adjustment and point-output commands synchronously on the
 * UI thread. DriverMode switches the driver's debug mode around the commands and only acts for
 * MTRSPI devices. For the worker buttons, buttonClick turns debug mode on, the Proc method starts
 * the worker, and the ProcEnd handler turns it off in its finally block. Every handler reads
 * Device, so DeviceChange must have supplied a device before any button is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Linq;

using System.Windows.Forms;

using MultiMonitorControler.NewModule;

using InstallControler.RegstryAccess;

using TouchDeviceClass;

using MultiMonitorControler.Properties;

namespace MultiMonitorControler.Panels.BacicSetting
{
    public partial class HWMTRSPSettingPanel : SettingBasePanel
    {
        public HWMTRSPSettingPanel() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only stores the owner and device and sends nothing; later clicks act on the new device.
        /// </summary>
        public void DeviceChange(IWin32Window _owner,TouchDevice NewDevice)
        {
            owner = _owner;
            this.Device = NewDevice;
        }

        /// <summary>
        /// For a device type other than MTRSPI nothing is sent and true is returned, so callers go
        /// ahead as if the switch worked. Otherwise the command goes to SymblicDriver, not
        /// SymblicDevice. On failure a warning is shown and false is returned, which makes
        /// buttonClick abandon the command.
        /// </summary>
        private bool DriverMode(bool flg)
        {
            if (Device.DeviceType != DriverInfo.DEVICE_TYPE.MTRSPI )
            {
                return true;
            }
            bool ret;
            if(flg)
            {
                ret = DeivceCommunication.SendDriverModeDebugOn(this.Device.SymblicDriver, Device.DriverTypeEnum);
            }
            else
            {
                ret = DeivceCommunication.SendDriverModeDebugOff(this.Device.SymblicDriver, Device.DriverTypeEnum);
            }
            if(!ret)
            {
                MessageController.WarningMessageBox(Resources.TITLE_SettingChanged, Resources.SettingSaveFaild);
            }
            return ret;
        }

        /// <summary>
        /// Runs on the worker thread. The argument is the three-element decimal array built in
        /// MTR_Entry_Proc: [0] sampling rate, [1] SPI frequency for index 0, [2] for index 1.
        /// Sending stops at the first failure, so later values are not sent once an earlier one
        /// fails.
        /// </summary>
        private void MTR_Entry_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = true;

            // Each decimal is turned into an int through its text. For example, SP=100, M0=5000
            // and M1=0 give SendSamplingRate(…,100), then SendSPIFreq(…,0,5000), then
            // SendSPIFreq(…,1,0).
            if (!DeivceCommunication.SendSamplingRate(Device.SymblicDevice,Device.DriverTypeEnum, Int32.Parse(((decimal[])e.Argument)[0].ToString())))
            {
                e.Result = false;
                return;
            }
            if (!DeivceCommunication.SendSPIFreq(Device.SymblicDevice, Device.DriverTypeEnum, 0, Int32.Parse(((decimal[])e.Argument)[1].ToString())))
            {
                e.Result = false;
                return;
            }
            if (!DeivceCommunication.SendSPIFreq(Device.SymblicDevice, Device.DriverTypeEnum, 1, Int32.Parse(((decimal[])e.Argument)[2].ToString())))
            {
                e.Result = false;
                return;
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, so the UI calls here are made from that
        /// thread.
        /// </summary>
        private void MTR_Entry_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // RunWorkerCompleted is raised after DoWork ends. A worker that threw counts as a
                // failure; otherwise DoWork always stores a bool.
                bool wasSuccess = null == e.Error && (bool)e.Result;

                HideMessage();
                UpdateDisable(false);

                if (wasSuccess)
                {
                    ShowMessageBox(Resources.TITLE_BasicSetting, Resources.TheSettingHasBeenChanged);
                }
                else
                {
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
                }
            }
            catch
            {
            }
            finally
            {
                // Pairs with the DriverMode(true) in buttonClick. It sits in finally so debug mode
                // is switched off even if reporting the result throws.
                DriverMode(false);
            }
        }

        private void MTR_Entry_Proc()
        {
            // The controls are disabled before the worker starts and re-enabled only in
            // MTR_Entry_ProcEnd, so a second command cannot start while one is running.
            UpdateDisable(true);

            ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            // A new worker is made for each run, and the handlers are attached before
            // RunWorkerAsync. The values are read here, on the UI thread, and handed to it.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(MTR_Entry_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MTR_Entry_ProcEnd);
            worker.RunWorkerAsync(new decimal[] { numericUpDownHW_MTR_SP.Value, numericUpDownHW_MTR_SPI_M0.Value, numericUpDownHW_MTR_SPI_M1.Value });
        }

        private void MTR_Calibration_DoWork(object sender, DoWorkEventArgs e)
        {
            // The bool from SendCablibration becomes the result. An exception here reaches the
            // ProcEnd handler as e.Error and counts as a failure.
            e.Result = DeivceCommunication.SendCablibration(Device.SymblicDevice, Device.DriverTypeEnum);
        }

        private void MTR_Calibration_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Same success rule as MTR_Entry_ProcEnd, but the success message here is a
                // literal string rather than a resource.
                bool wasSuccess = null == e.Error && (bool)e.Result;

                HideMessage();
                UpdateDisable(false);

                if (wasSuccess)
                {
                    ShowMessageBox(Resources.TITLE_BasicSetting, "正常に終了しました。");
                }
                else
                {
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
                }
            }
            catch
            {
            }
            finally
            {
                DriverMode(false);
            }
        }

        private void MTR_Calibration_Proc()
        {
            UpdateDisable(true);

            ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(MTR_Calibration_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MTR_Calibration_ProcEnd);
            // No argument is passed because calibration needs only the device fields.
            worker.RunWorkerAsync();
        }

        private void MTR_Reset_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as calibration, with SendReset in place of SendCablibration.
            e.Result = DeivceCommunication.SendReset(Device.SymblicDevice, Device.DriverTypeEnum);
        }

        private void MTR_Reset_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Uses the same success rule and the same cleanup order as the other two
                // completion handlers.
                bool wasSuccess = null == e.Error && (bool)e.Result;

                HideMessage();
                UpdateDisable(false);

                if (wasSuccess)
                {
                    ShowMessageBox(Resources.TITLE_BasicSetting, "正常に終了しました。");
                }
                else
                {
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
                }
            }
            catch
            {
            }
            finally
            {
                DriverMode(false);
            }
        }

        private void MTR_Reset_Proc()
        {
            UpdateDisable(true);

            ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(MTR_Reset_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MTR_Reset_ProcEnd);
            worker.RunWorkerAsync();
        }

        private void buttonClick(object sender, EventArgs e)
        {
            // Debug mode must be on before any worker starts. If switching fails, no worker runs
            // and the controls stay enabled.
            if (!DriverMode(true))
            {
                return;
            }

            try
            {
                // Dispatch is by the control's Name string, so renaming a button in the designer
                // makes its click do nothing here.
                switch ((sender as Button).Name)
                {
                    case "buttonHW_MTR_Entry":
                        MTR_Entry_Proc();
                        break;
                    case "buttonHW_MTR_Calibration":
                        MTR_Calibration_Proc();
                        break;
                    case "buttonHW_MTR_Reset":
                        MTR_Reset_Proc();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// All three worker buttons share buttonClick, which picks the action from the sender's
        /// name.
        /// </summary>
        private void buttonHW_MTR_Entry_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        private void buttonHW_MTR_Calibration_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        private void buttonHW_MTR_Reset_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        /// <summary>
        /// Runs synchronously on the UI thread, and the result of DriverMode(true) is ignored. With
        /// mode false, the eight zeros in the new arrays are sent. With mode true, values are read
        /// from the registry, falling back from the Correction/Ideal entries to the MTR entries and
        /// then to zeros.
        /// </summary>
        private void MTR_SendCablibrationData_Proc(bool mode)
        {
            bool wasSuccess = false;
            UInt16[] pointX = new UInt16[8];
            UInt16[] pointY = new UInt16[8];

            DriverMode(true);

            if (mode)
            {
                // 補正登録
                DriverRegAccessParts dra = new DriverRegAccessParts(Device.DeviceInstancePath, "");

                pointX = dra.CorrectionEntry;
                pointY = dra.IdealEntry;
                if (pointX == null || pointY == null)
                {
                    pointX = dra.CorrectionMTREntry;
                    pointY = dra.IdealMTREntry;
                    if (pointX == null || pointY == null)
                    {
                        pointX = new UInt16[8];
                        pointY = new UInt16[8];
                    }
                }
                // Each value is divided by 32767/1024 ≈ 31.999 and truncated. For example, 16384
                // becomes 512 and 32767 becomes 1024.
                int MTR_Max_X = 0x8000 - 1;
                int MTR_Max_Y = 0x8000 - 1;
                SizeF displaySize = new SizeF(1024,1024);
                PointF displayPointf = new PointF((float)MTR_Max_X / displaySize.Width, (float)MTR_Max_Y / displaySize.Height);
                // Any registry array must hold at least eight values, or indexing throws.
                for (int Count = 0; Count < 8; Count++)
                {
                    pointX[Count] = (UInt16)(pointX[Count] / displayPointf.X);
                    // pointY also uses the X factor. This gives the same result because both
                    // maxima and both display sizes are equal.
                    pointY[Count] = (UInt16)(pointY[Count] / displayPointf.X);
                }
            }
            wasSuccess = DeivceCommunication.SendCablibrationData(Device.SymblicDevice, Device.DriverTypeEnum, pointX, pointY);

            DriverMode(false);

            // The title names the mode, and the body reports the single success flag.
            ShowMessageBox((mode ? "位置補正登録(レジストリ値)" : "位置補正登録(オール0)"), (wasSuccess ? "○○○　成功　○○○" : "×××　失敗　×××"));
        }

        /// <summary>
        /// Unlike the other two test procedures, this one does not switch debug mode around the
        /// command.
        /// </summary>
        private void MTR_DriverCabOnOff_Proc(bool mode)
        {
            bool wasSuccess = false;

            if (mode)
            {
                wasSuccess = DeivceCommunication.SendAdjustmentDriver(Device.SymblicDevice, Device.DriverTypeEnum, true);
            }
            else
            {
                wasSuccess = DeivceCommunication.SendAdjustmentDriver(Device.SymblicDevice, Device.DriverTypeEnum, false);
            }
            ShowMessageBox((mode ? "補正開始通知(ドライバー)" : "補正停止通知(ドライバー)"), (wasSuccess ? "○○○　成功　○○○" : "×××　失敗　×××"));
        }

        /// <summary>
        /// The two modes differ only in NoPointPolling, which is true for "on" and false for "off".
        /// The other three flags are false in both.
        /// </summary>
        private void MTR_DeviceCabOnOff_Proc(bool mode)
        {
            bool wasSuccess = false;

            DriverMode(true);

            if (mode)
            {
                bool NoTouchPolling=false;
                bool NoDataPolling=false;
                bool NoPointPolling=true;
                bool NoCalibration=false;
                wasSuccess = DeivceCommunication.SendOutputPointControl(Device.SymblicDevice, Device.DriverTypeEnum, NoTouchPolling, NoDataPolling, NoPointPolling, NoCalibration);
            }
            else
            {
                bool NoTouchPolling=false;
                bool NoDataPolling=false;
                bool NoPointPolling=false;
                bool NoCalibration=false;
                wasSuccess = DeivceCommunication.SendOutputPointControl(Device.SymblicDevice, Device.DriverTypeEnum, NoTouchPolling, NoDataPolling, NoPointPolling, NoCalibration);
            }

            DriverMode(false);

            ShowMessageBox((mode ? "座標送信禁止/許可(補正有効)" : "座標送信禁止/許可(補正無効)"), (wasSuccess ? "○○○　成功　○○○" : "×××　失敗　×××"));
        }

        /// <summary>
        /// Unlike buttonClick, there is no DriverMode gate here, because each procedure handles
        /// debug mode itself. Exceptions are swallowed, so a failure that throws shows no message.
        /// </summary>
        private void buttonClickTest(object sender, EventArgs e)
        {
            try
            {
                switch ((sender as Button).Name)
                {
                    case "buttonHW_MTR_DevCabOn":
                        MTR_DeviceCabOnOff_Proc(true);
                        break;
                    case "buttonHW_MTR_DevCabOff":
                        MTR_DeviceCabOnOff_Proc(false);
                        break;
                    case "buttonHW_MTR_CabOn":
                        MTR_DriverCabOnOff_Proc(true);
                        break;
                    case "buttonHW_MTR_CabOff":
                        MTR_DriverCabOnOff_Proc(false);
                        break;
                    case "buttonHW_MTR_CabEntry":
                        MTR_SendCablibrationData_Proc(true);
                        break;
                    case "buttonHW_MTR_CabClear":
                        MTR_SendCablibrationData_Proc(false);
                        break;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Each of the six test buttons forwards to buttonClickTest, which dispatches on the
        /// sender's name.
        /// </summary>
        private void buttonHW_MTR_DevCabOff_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_MTR_DevCabOn_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_MTR_CabOff_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_MTR_CabOn_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_MTR_CabEntry_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_MTR_CabClear_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }
    }
}
