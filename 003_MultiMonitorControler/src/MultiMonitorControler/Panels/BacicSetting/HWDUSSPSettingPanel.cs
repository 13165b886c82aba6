/*
 * Panel for one touch device, with two groups of buttons. Entry, Calibration and Reset go through
 * buttonClick: it switches the driver into debug mode, disables the UI, shows a wait message and
 * starts a BackgroundWorker. The matching ProcEnd then reports the result and switches debug mode
 * back off. The other six buttons go through buttonClickTest and run on the UI thread. Each one
 * sends a single command and shows a success or failure box. DeviceChange must be called before
 * any button is used, because every handler reads this.Device.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using InstallControler.RegstryAccess;
using TouchDeviceClass;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.Panels.BacicSetting
{
    /// <summary>
    /// HWDUSSP設定画面クラス
    /// </summary>
    public partial class HWDUSSPSettingPanel : MultiMonitorControler.SettingBasePanel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HWDUSSPSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the owner window and the device that all later commands go to. Nothing is sent to
        /// the device here, and the controls are not refreshed.
        /// </summary>
        public void DeviceChange(IWin32Window _owner, TouchDeviceClass.TouchDevice NewDevice)
        {
            this.owner = _owner;
            this.Device = NewDevice;
        }

        /// <summary>
        /// DriverModeの変更
        /// </summary>
        /// <param name="flg">true:debug mode false:normal</param>
        private bool DriverMode(bool flg)
        {
            // Only HW_USBSP devices get a mode switch. For any other type this returns true
            // without sending anything, so the callers carry on as if the switch had worked.
            if (DriverInfo.DEVICE_TYPE.HW_USBSP != this.Device.DeviceType)
            {
                return true;
            }

            //ドライバーモード変更
            bool ret;
            if (flg)
            {
                // Mode commands go to the driver handle (SymblicDriver). All other commands in
                // this class go to the device handle (SymblicDevice).
                ret = DeivceCommunication.SendDriverModeDebugOn(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
            }
            else
            {
                ret = DeivceCommunication.SendDriverModeDebugOff(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
            }
            // The warning is shown here for both the on and the off switch. Callers that get false
            // only stop; they show no message of their own.
            if (!ret)
            {
                MessageController.WarningMessageBox(Resources.TITLE_SettingChanged, Resources.SettingSaveFaild);
            }
            return ret;
        }

        /// <summary>
        /// ドライバー手動モード起動
        /// </summary>
        private void DUS_Entry_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts as true so that the result stays true only when all three sends below
            // succeed.
            e.Result = true;

            // The argument is the decimal array built in DUS_Entry_Proc, in the order SP, SPI_M0,
            // SPI_M1. For example, {100, 2000, 3000} sends sampling rate 100, then frequency 2000
            // on channel 0, then 3000 on channel 1. The first failure returns false, and the later
            // values are not sent.
            if (!DeivceCommunication.SendSamplingRate(this.Device.SymblicDevice, this.Device.DriverTypeEnum, int.Parse(((decimal[])e.Argument)[0].ToString())))
            {
                e.Result = false;
                return;
            }

            // Channel index 0 takes the SPI_M0 value. The designer limits it to 0..65535, and SP
            // to 0..255.
            if (!DeivceCommunication.SendSPIFreq(this.Device.SymblicDevice, this.Device.DriverTypeEnum, 0, int.Parse(((decimal[])e.Argument)[1].ToString())))
            {
                e.Result = false;
                return;
            }

            if (!DeivceCommunication.SendSPIFreq(this.Device.SymblicDevice, this.Device.DriverTypeEnum, 1, int.Parse(((decimal[])e.Argument)[2].ToString())))
            {
                e.Result = false;
                return;
            }
        }
        private void DUS_Entry_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The Error check must come first. When the worker threw, reading e.Result throws,
                // and the short circuit avoids that read.
                bool ret = null == e.Error && (bool)e.Result;
                // The wait message is hidden and the controls are re-enabled before the result box
                // appears, so the box is not covered by the wait message.
                this.HideMessage();
                UpdateDisable(false);

                if (ret)
                    ShowMessageBox(Resources.TITLE_BasicSetting, Resources.TheSettingHasBeenChanged);
                else
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
            }
            catch
            {
            }
            finally
            {
                // Debug mode is switched on in buttonClick before the worker starts and switched
                // off only here, after the worker ends. The finally keeps that pairing even if
                // the UI updates above throw; a worker that threw counts as a failure.
                DriverMode(false);
            }
        }
        void DUS_Entry_Proc()
        {
            // The controls stay disabled from here until the matching ProcEnd runs. This keeps a
            // second click from starting another worker while the first is still running.
            UpdateDisable(true);
            this.ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            // A new worker is made per click. It is started from the UI thread, so
            // RunWorkerCompleted runs there and ProcEnd can update controls directly. The values
            // are read here and handed to the worker.
            BackgroundWorker processWorker = new BackgroundWorker();
            processWorker.DoWork += new DoWorkEventHandler(DUS_Entry_DoWork);
            processWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DUS_Entry_ProcEnd);
            // The order of this array must match the indices 0, 1 and 2 read in DUS_Entry_DoWork.
            processWorker.RunWorkerAsync(new decimal[] { this.numericUpDownHW_DUS_SP.Value, this.numericUpDownHW_DUS_SPI_M0.Value, this.numericUpDownHW_DUS_SPI_M1.Value });
        }

        /// <summary>
        /// 補正値送信開始
        /// </summary>
        private void DUS_Calibration_DoWork(object sender, DoWorkEventArgs e)
        {
            // The bool returned by the device call becomes the worker result without change.
            // DUS_Calibration_ProcEnd turns it into the success or warning box.
            e.Result = DeivceCommunication.SendCablibration(this.Device.SymblicDevice, this.Device.DriverTypeEnum);
        }
        private void DUS_Calibration_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool ret = null == e.Error && (bool)e.Result;
                this.HideMessage();
                UpdateDisable(false);

                if (ret)
                    ShowMessageBox(Resources.TITLE_BasicSetting, "正常に終了しました。");
                else
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
            }
            catch
            {
            }
            finally
            {
                DriverMode(false);
            }
        }
        void DUS_Calibration_Proc()
        {
            UpdateDisable(true);
            this.ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            BackgroundWorker processWorker = new BackgroundWorker();
            processWorker.DoWork += new DoWorkEventHandler(DUS_Calibration_DoWork);
            processWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DUS_Calibration_ProcEnd);
            // This worker needs no argument, because the calibration command only uses the device
            // handles.
            processWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 制御リセット
        /// </summary>
        private void DUS_Reset_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as calibration: the bool returned by the reset call is the only result.
            e.Result = DeivceCommunication.SendReset(this.Device.SymblicDevice, this.Device.DriverTypeEnum);
        }
        private void DUS_Reset_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool ret = null == e.Error && (bool)e.Result;
                this.HideMessage();
                UpdateDisable(false);

                if (ret)
                    ShowMessageBox(Resources.TITLE_BasicSetting, "正常に終了しました。");
                else
                    MessageController.WarningMessageBox(Resources.TITLE_BasicSetting, Resources.FaildFinish);
            }
            catch
            {
            }
            finally
            {
                DriverMode(false);
            }
        }
        void DUS_Reset_Proc()
        {
            UpdateDisable(true);
            this.ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);

            BackgroundWorker processWorker = new BackgroundWorker();
            processWorker.DoWork += new DoWorkEventHandler(DUS_Reset_DoWork);
            processWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DUS_Reset_ProcEnd);
            processWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Debug mode must be on before any of the three workers starts. If the switch fails, the
        /// warning has already been shown and nothing is sent.
        /// </summary>
        private void buttonClick(object sender, EventArgs e)
        {
            //ドライバー　デバッグモード変更
            if (!DriverMode(true))
            {
                return;
            }

            try
            {
                // Dispatches on the control's Name string, which the designer file sets. Renaming
                // a button there without changing the case labels makes the click fall into
                // default.
                switch (((Button)sender).Name)
                {
                    case "buttonHW_DUS_Entry":          //ドライバー手動モード起動
                        // The Proc methods return as soon as their worker starts. Debug mode
                        // therefore stays on after this method exits, until the ProcEnd handler
                        // runs.
                        DUS_Entry_Proc();
                        break;

                    case "buttonHW_DUS_Calibration":    //補正値送信開始
                        DUS_Calibration_Proc();
                        break;

                    case "buttonHW_DUS_Reset":          //制御リセット
                        DUS_Reset_Proc();
                        break;

                    default:
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The Entry, Calibration and Reset click handlers all forward to buttonClick, which tells
        /// them apart by sender.
        /// </summary>
        private void buttonHW_DUS_Entry_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }
        private void buttonHW_DUS_Calibration_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }
        private void buttonHW_DUS_Reset_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        /// <summary>
        /// 位置補正データ送信機能確認
        /// </summary>
        void DUS_SendCablibrationData_Proc(bool mode)
        {
            bool ret = false;
            // Two eight-element zero arrays. In clear mode (false) they are sent unchanged.
            ushort[] set = new ushort[8];
            ushort[] chg = new ushort[8];
            // Debug mode wraps the send synchronously. It is switched off again right after
            // SendCablibrationData, before the message box.
            this.DriverMode(true);

            //位置補正データ送信
            if (mode)
            {
                // The correction and ideal values are read from the registry entry keyed by the
                // device instance path. The multi-touch set is tried only when a single-touch
                // array is null.
                DriverRegAccessParts reg = new DriverRegAccessParts(this.Device.DeviceInstancePath, "");
                set = reg.CorrectionEntry;
                chg = reg.IdealEntry;
                if (set == null || chg == null)     //シングルタッチの補正値が存在しない場合はマルチタッチの補正値を設定
                {
                    set = reg.CorrectionMTREntry;
                    chg = reg.IdealMTREntry;

                    if (set == null || chg == null)     //どちらも見つからなかったらオール0を送信
                    {
                        set = new ushort[8];
                        chg = new ushort[8];
                    }
                }

                //S/W補正ライブラリと合せるため、一端USBHIDドライバーの位置補正値上限値に変換(小数点切捨て)
                int limmitx = 0x8000 - 1;  //※USBHIDドライバーデフォルト値
                int limmity = 0x8000 - 1;  //
                SizeF hidsize = new SizeF(1024f, 1024f);  //USBのポイント数から比率に変換するため1024ポイントで計算
                // With both limits at 32767 and 1024 points, each ratio is 32767/1024 ≈ 31.999.
                // This maps the driver range 0..32767 onto 0..1024.
                PointF hidRadit = new PointF((float)limmitx / hidsize.Width, (float)limmity / hidsize.Height);
                for (int i = 0; i < 8; i++)
                {
                    // The cast truncates. For example, 16384 / 31.999 ≈ 512.02 becomes 512, and
                    // 32767 becomes 1024. Both arrays are divided by the X ratio, which equals the
                    // Y ratio here.
                    set[i] = (ushort)((float)set[i] / hidRadit.X);
                    chg[i] = (ushort)((float)chg[i] / hidRadit.X);
                }
            }

            // Sends the eight correction and eight ideal values in one call. The message box below
            // shows only whether this call succeeded.
            ret = DeivceCommunication.SendCablibrationData(this.Device.SymblicDevice, this.Device.DriverTypeEnum, set, chg);
            this.DriverMode(false);
            this.ShowMessageBox(mode ? "位置補正登録(レジストリ値)" : "位置補正登録(オール0)", ret ? "○○○\u3000成功\u3000○○○" : "×××\u3000失敗\u3000×××");
        }
        void DUS_DriverCabOnOff_Proc(bool mode)
        {
            bool ret = false;
            if (mode)
            {
                // The on and off cases differ only in the flag passed. Unlike the other two test
                // operations, this one makes no DriverMode call around the send.
                ret = DeivceCommunication.SendAdjustmentDriver(this.Device.SymblicDevice, this.Device.DriverTypeEnum, true);
            }
            else
            {
                ret = DeivceCommunication.SendAdjustmentDriver(this.Device.SymblicDevice, this.Device.DriverTypeEnum, false);
            }
            this.ShowMessageBox(mode ? "補正開始通知(ドライバー)" : "補正停止通知(ドライバー)", ret ? "○○○\u3000成功\u3000○○○" : "×××\u3000失敗\u3000×××");
        }
        void DUS_DeviceCabOnOff_Proc(bool mode)
        {
            bool ret = false;
            this.DriverMode(true);
            if (mode)
            {
                // Of the four output flags, only CalibratedDataSend differs between the two
                // branches: true here, false in the else branch. The other three flags are false
                // in both.
                bool OffPointDataSend = false;              //座標送信 0(送信禁止) or 1(送信許可)
                bool LiftOffPointEnable = false;            //LiftOff送信 0(送信禁止) or 1(送信許可)
                bool CalibratedDataSend = true;             //補正後データ送信 0(補正後無効ADデータ) or 1(補正後データ)
                bool AdBuffEnable = false;                  //AD-Buff送信 0(送信禁止) or 1(送信許可)
                ret = DeivceCommunication.SendOutputPointControl(this.Device.SymblicDevice, this.Device.DriverTypeEnum, OffPointDataSend, LiftOffPointEnable, CalibratedDataSend, AdBuffEnable);
            }
            else
            {
                bool OffPointDataSend = false;              //座標送信 0(送信禁止) or 1(送信許可)
                bool LiftOffPointEnable = false;            //LiftOff送信 0(送信禁止) or 1(送信許可)
                bool CalibratedDataSend = false;            //補正後データ送信 0(補正後無効ADデータ) or 1(補正後データ)
                bool AdBuffEnable = false;                  //AD-Buff送信 0(送信禁止) or 1(送信許可)                
                ret = DeivceCommunication.SendOutputPointControl(this.Device.SymblicDevice, this.Device.DriverTypeEnum, OffPointDataSend, LiftOffPointEnable, CalibratedDataSend, AdBuffEnable);
            }
            // Debug mode is switched off before the result box, so it does not stay on while the
            // box is open.
            this.DriverMode(false);
            this.ShowMessageBox(mode ? "座標送信禁止/許可(補正有効)" : "座標送信禁止/許可(補正無効)", ret ? "○○○\u3000成功\u3000○○○" : "×××\u3000失敗\u3000×××");
        }
        private void buttonClickTest(object sender, EventArgs e)
        {
            try
            {
                // The six test operations use no worker, disabled controls or wait message. Each
                // one blocks the UI thread until its device call returns. Exceptions are dropped
                // silently by the empty catch.
                switch (((Button)sender).Name)
                {
                    case "buttonHW_DUS_DevCabOn":
                        DUS_DeviceCabOnOff_Proc(true);
                        break;

                    case "buttonHW_DUS_DevCabOff":
                        DUS_DeviceCabOnOff_Proc(false);
                        break;

                    case "buttonHW_DUS_CabOn":
                        DUS_DriverCabOnOff_Proc(true);
                        break;

                    case "buttonHW_DUS_CabOff":
                        DUS_DriverCabOnOff_Proc(false);
                        break;

                    case "buttonHW_DUS_CabEntry":
                        DUS_SendCablibrationData_Proc(true);
                        break;

                    case "buttonHW_DUS_CabClear":
                        DUS_SendCablibrationData_Proc(false);
                        break;

                    default:
                        break;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// All six test click handlers forward to buttonClickTest, which picks the operation by the
        /// sender's Name.
        /// </summary>
        private void buttonHW_DUS_DevCabOff_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_DUS_DevCabOn_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_DUS_CabOff_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_DUS_CabOn_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_DUS_CabEntry_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }

        private void buttonHW_DUS_CabClear_Click(object sender, EventArgs e)
        {
            buttonClickTest(sender, e);
        }
    }
}
