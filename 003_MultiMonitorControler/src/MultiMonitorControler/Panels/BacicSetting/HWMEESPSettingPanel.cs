/*
 * A panel for a touch device's SOLRAREL settings, with Read and Entry buttons. Both buttons go
 * through buttonClick, which switches driver debug mode on, then starts a BackgroundWorker. Its
 * DoWork handler runs off the UI thread, and its completion handler runs back on the UI thread,
 * reports the outcome and switches debug mode off again in a finally block. The SOLRAREL_
 * properties carry values between the worker and the UI: SetSelection copies them into the combo
 * boxes and GetSelection copies them back. DeviceChange must be called before either button is
 * used, because every step reads this.Device.
 */
using MultiMonitorControler.NewModule;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TouchDeviceClass;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.Panels.BacicSetting
{
    public partial class HWMEESPSettingPanel : SettingBasePanel
    {
        #region Constructor and Destructor

        public HWMEESPSettingPanel()
        {
            InitializeComponent();
        }

        #endregion Constructor and Destructor

        #region InterfaceMethod

        /// <summary>
        /// Stores the owner window and device for later calls. It then leaves only Read usable and
        /// clears the Detect, Action and Action2 selections, so nothing from an earlier device can
        /// be submitted.
        /// </summary>
        public void DeviceChange(IWin32Window _owner, TouchDevice NewDevice)
        {
            owner = _owner;
            this.Device = NewDevice;
            SetEnabled(false, true);
        }

        #endregion InterfaceMethod

        #region PrivateMethod
        
        /// <summary>
        /// Debug mode is only sent to HID devices. Any other device type returns true at once, so
        /// callers can pair the on and off calls without checking the type.
        /// </summary>
        private bool DriverMode(bool flg)
        {
            if (DriverInfo.DEVICE_TYPE.HID_DEVICE != this.Device.DeviceType)
            {
                return true;
            }
            //ドライバモードのON/OFF
            bool bret;
            if (flg)    bret = DeivceCommunication.SendDriverModeDebugOn(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
            else        bret = DeivceCommunication.SendDriverModeDebugOff(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
            // A failed switch shows a warning here, so callers only need the return value to stop.
            if (bret == false)
            {
                MessageController.WarningMessageBox(Resources.TITLE_SettingChanged, Resources.SettingSaveFaild);
            }
            return bret;
        }

        #endregion PrivateMethod

        #region Property

        /// <summary>
        /// When a read produces no data, ReadSetting sets ReadStatus to false and stores -1 in each
        /// of the other values. SetSelection then shows -1 as no selection.
        /// </summary>
        public bool SOLRAREL_ReadStatus { get; set; }
        public int SOLRAREL_PointStart { get; set; }
        public int SOLRAREL_SPmsec { get; set; }
        public int SOLRAREL_DetectMode { get; set; }
        public int SOLRAREL_ActionMode { get; set; }
        public int SOLRAREL_TouchDataType { get; set; }

        #endregion Property

        #region PanelSetting

        /// <summary>
        /// The edit controls share one flag, and Read has its own flag. Disabling editing also
        /// clears three combos, so stale choices cannot stay visible. comboBoxHW_SOLRAREL_SP is not
        /// cleared here.
        /// </summary>
        private void SetEnabled(bool editEnabled, bool readEnabled)
        {
            comboBoxHW_SOLRAREL_SP.Enabled = 
                numericUpDownHW_SOLRAREL_SP.Enabled = 
                comboBoxHW_SOLRAREL_Detect.Enabled = 
                comboBoxHW_SOLRAREL_Action.Enabled = 
                comboBoxHW_SOLRAREL_Action2.Enabled =
                buttonHW_SOLRAREL_Entry.Enabled = editEnabled;
            buttonHW_SOLRAREL_Read.Enabled = readEnabled;
            if (editEnabled == false)
            {
                comboBoxHW_SOLRAREL_Detect.SelectedIndex = -1;
                comboBoxHW_SOLRAREL_Action.SelectedIndex = -1;
                comboBoxHW_SOLRAREL_Action2.SelectedIndex = -1;
            }
        }
        private void SetSelection()
        {
            // The detect mode is shown in comboBoxHW_SOLRAREL_SP: 0x00 selects index 0 and 0x04 selects
            // index 1.
            switch (this.SOLRAREL_DetectMode)
            {
                case 0x00: this.comboBoxHW_SOLRAREL_SP.SelectedIndex = 0; break;
                case 0x04: this.comboBoxHW_SOLRAREL_SP.SelectedIndex = 1; break;
                default: this.comboBoxHW_SOLRAREL_SP.SelectedIndex = -1; break;
            }
            // The action codes are not contiguous: 0x00 to 0x03 map to indexes 0 to 3, and 0x11 to
            // 0x13 map to indexes 4 to 6. Any other code leaves the combo empty.
            switch (this.SOLRAREL_ActionMode)
            {
                case 0x00: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 0; break;
                case 0x01: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 1; break;
                case 0x02: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 2; break;
                case 0x03: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 3; break;
                case 0x11: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 4; break;
                case 0x12: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 5; break;
                case 0x13: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = 6; break;
                default: this.comboBoxHW_SOLRAREL_Action.SelectedIndex = -1; break;
            }
            switch (this.SOLRAREL_TouchDataType)
            {
                case 0x00: this.comboBoxHW_SOLRAREL_Action2.SelectedIndex = 0; break;
                case 0x01: this.comboBoxHW_SOLRAREL_Action2.SelectedIndex = 1; break;
                default: this.comboBoxHW_SOLRAREL_Action2.SelectedIndex = -1; break;
            }
        }
        /// <summary>
        /// This is the inverse of SetSelection. Each combo with a valid index still writes its
        /// property even when another combo has none, so the result can be false with some
        /// properties updated. For example, SP index 1, Action index 4 and Action2 index -1 give
        /// DetectMode 0x04 and ActionMode 0x11, leave TouchDataType unchanged, and return false.
        /// </summary>
        private bool GetSelection()
        {
            bool bret = true;
            switch (this.comboBoxHW_SOLRAREL_SP.SelectedIndex)
            {
                case 0: this.SOLRAREL_DetectMode = 0x00; break;
                case 1: this.SOLRAREL_DetectMode = 0x04; break;
                default: bret = false; break;
            }
            switch (this.comboBoxHW_SOLRAREL_Action.SelectedIndex)
            {
                case 0: this.SOLRAREL_ActionMode = 0x00; break;
                case 1: this.SOLRAREL_ActionMode = 0x01; break;
                case 2: this.SOLRAREL_ActionMode = 0x02; break;
                case 3: this.SOLRAREL_ActionMode = 0x03; break;
                case 4: this.SOLRAREL_ActionMode = 0x11; break;
                case 5: this.SOLRAREL_ActionMode = 0x12; break;
                case 6: this.SOLRAREL_ActionMode = 0x13; break;
                default: bret = false; break;
            }
            switch (this.comboBoxHW_SOLRAREL_Action2.SelectedIndex)
            {
                case 0: this.SOLRAREL_TouchDataType = 0x00; break;
                case 1: this.SOLRAREL_TouchDataType = 0x01; break;
                default: bret = false; break;
            }
            return bret;
        }
        private bool ReadSetting(string symbol, DriverInfo.DRIVER_TYPE dtype)
        {
            int count = 0;
            byte[] ret = null;
            // Bytes 3 to 7 of the reply map to start point, SP msec, detect mode, action mode and
            // touch data type, in that order. Bytes 0 to 2 are not used.
            if (count != 0)
            {
                this.SOLRAREL_ReadStatus = true;
                this.SOLRAREL_PointStart = ret[3];
                this.SOLRAREL_SPmsec = ret[4];
                this.SOLRAREL_DetectMode = ret[5];
                this.SOLRAREL_ActionMode = ret[6];
                this.SOLRAREL_TouchDataType = ret[7];
            }
            else
            {
                this.SOLRAREL_ReadStatus = false;
                this.SOLRAREL_PointStart = -1;
                this.SOLRAREL_SPmsec = -1;
                this.SOLRAREL_DetectMode = -1;
                this.SOLRAREL_ActionMode = -1;
                this.SOLRAREL_TouchDataType = -1;
            }
            return count != 0;
        }
        private bool EntrySetting(string symbol, DriverInfo.DRIVER_TYPE dtype)
        {
            bool bret = false;

            // Runs in the worker, so the combos are read on the UI thread.
            Invoke(new Func<bool>(GetSelection));

            return bret;
        }

        private void SOLRAREL_Read_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread and only sets the SOLRAREL_ properties. The controls are
            // updated afterwards in SOLRAREL_Read_ProcEnd.
            e.Result = ReadSetting(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
        }
        /// <summary>
        /// Reading e.Result when e.Error is set throws. The null check comes first, so a failed
        /// worker counts as false without that throw.
        /// </summary>
        private void SOLRAREL_Read_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool bret = null == e.Error && (bool)e.Result;
                HideMessage();
                UpdateDisable(false);
                // The order matters here. SetEnabled(false) clears the combos, and SetSelection
                // then fills them from the properties, so after a successful read the values are
                // shown and the fields can be edited.
                SetEnabled(bret, true);
                
                this.SetSelection();
                if (bret)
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
                // Debug mode is switched off even if reporting throws. If that fails, DriverMode
                // shows its own warning.
                DriverMode(false);
            }
        }
        /// <summary>
        /// The UI is locked and a wait message is shown before the worker starts.
        /// SOLRAREL_Read_ProcEnd undoes both.
        /// </summary>
        private void SOLRAREL_Read_Proc()
        {
            UpdateDisable(true);
            ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);
            BackgroundWorker bWorker = new BackgroundWorker();
            bWorker.DoWork += SOLRAREL_Read_DoWork;
            bWorker.RunWorkerCompleted += SOLRAREL_Read_ProcEnd;
            // A new worker is created for each click. Its handlers are attached before
            // RunWorkerAsync, so the completion event is raised on the UI thread that started it.
            bWorker.RunWorkerAsync();
        }

        private void SOLRAREL_Entry_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = EntrySetting(this.Device.SymblicDriver, this.Device.DriverTypeEnum);
        }
        /// <summary>
        /// Same flow as SOLRAREL_Read_ProcEnd, but the editable state and the selections are left
        /// as the user set them.
        /// </summary>
        private void SOLRAREL_Entry_ProcEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool bret = null == e.Error && (bool)e.Result;
                HideMessage();
                UpdateDisable(false);
                if (bret)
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
        private void SOLRAREL_Entry_Proc()
        {
            UpdateDisable(true);
            ShowMessage(Resources.TITLE_BasicSetting, Resources.PleaseWaitForAWhile);
            BackgroundWorker bWorker = new BackgroundWorker();
            bWorker.DoWork += SOLRAREL_Entry_DoWork;
            bWorker.RunWorkerCompleted += SOLRAREL_Entry_ProcEnd;
            bWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Debug mode must be on before any work starts. If switching it on fails, nothing runs,
        /// and the warning has already been shown.
        /// </summary>
        private void buttonClick(object sender, EventArgs e)
        {
            if (DriverMode(true) == false) return;

            Button btn = (Button)sender;
            try
            {
                //processing switch
                switch (btn.Name)
                {
                    case "buttonHW_SOLRAREL_Read": SOLRAREL_Read_Proc(); break;
                    case "buttonHW_SOLRAREL_Entry": SOLRAREL_Entry_Proc(); break;
                }
            }
            catch
            { }
        }

        private void buttonHW_SOLRAREL_Read_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        private void buttonHW_SOLRAREL_Entry_Click(object sender, EventArgs e)
        {
            buttonClick(sender, e);
        }

        #endregion PanelSetting
    }
}
