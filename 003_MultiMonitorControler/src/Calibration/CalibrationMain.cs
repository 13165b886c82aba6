/*
 * Runs one touch calibration session against a CalibrationControl. The constructor settles on a
 * monitor orientation from the registry rotation and the app settings, then configures every panel
 * with the same raw range, mark and mouse area. Entry takes a snapshot of the registry values into
 * the Save* fields. Start turns adjustment off in the registry and the driver, runs the
 * calibration, then either writes the snapshot back and switches adjustment on, or restores the
 * snapshot on cancel. Each device call opens its own TouchDevice, sends one command and finishes
 * it. Exceptions are traced and swallowed, and failed device calls raise a warning box unless the
 * app runs as an external resident.
 */
using System.Windows.Forms;
using MultiMonitorControler;
using MultiMonitorControler.RegstryAccess;
using Calibration.Control;

namespace Calibration
{
    /// <summary>
    /// Typical use is construct, Entry, then Start and Confirm as the caller decides, and finally
    /// Close; Start's restore paths rely on the snapshot that Entry took.
    /// </summary>
    class CalibrationMain
    {
        public string regKey { get; set; }
        public bool mouseInputMode { get; set; }
        public string displayDevName { get; set; }
        /// <summary>
        /// Begins as the caller's orientation and may be replaced by the rotation-mode rules in the
        /// constructor; each panel receives the final value.
        /// </summary>
        public int orientationMonitor { get; set; }
        /// <summary>
        /// Driver rotation read from the registry and given in quarter turns, e.g. a stored 270
        /// degrees becomes 3.
        /// </summary>
        public int orientationDriver { get; set; }
        /// <summary>
        /// Reads the correction values of CabCtl's current panel on each access; nothing is cached
        /// here.
        /// </summary>
        public ushort[] getCorrection
        {
            get 
            {
                return CabCtl.GetCorrection(CabCtl.PanelNo);
            }
        }
        public ushort[] getIdeal
        {
            get
            {
                return CabCtl.GetIdeal(CabCtl.PanelNo);
            }
        }
        /// <summary>
        /// The cancel and retry flags live in CabCtl; these properties only forward to it, so they
        /// need CabCtl to exist.
        /// </summary>
        public bool UserCancel
        {
            get
            {
                return CabCtl.UserCancel;
            }
            set
            {
                CabCtl.UserCancel = value;
            }
        }
        public bool UserRetry
        {
            get
            {
                return CabCtl.UserRetry;
            }
            set
            {
                CabCtl.UserRetry = value;
            }
        }

        /// <summary>
        /// Raw-input symbol of the touch device, looked up once in the constructor and passed to
        /// CabStart and CabConfirmEntry.
        /// </summary>
        private string CurTouchDeviceSymbol { get; set; }
        /// <summary>
        /// SaveInvertedXEntry through SaveCorrectionOriginalEntry form the registry snapshot:
        /// RegLoad fills them and normalises them, RegSave writes them back, and the cancel and
        /// update paths push the invert and rotation values to the device.
        /// </summary>
        private int SaveInvertedXEntry { get; set; }
        private int SaveInvertedYEntry { get; set; }
        private int SaveRotationEntry { get; set; }
        private int SaveAdjustmentEntry { get; set; }
        private ushort[] SaveCorrectionEntry { get; set; }
        private ushort[] SaveIdealEntry { get; set; }
        /// <summary>
        /// Loaded and saved only while TestCorrectionRotationMode is non-zero; otherwise it keeps
        /// its previous value, null until first loaded.
        /// </summary>
        private ushort[] SaveCorrectionOriginalEntry { get; set; }

        private CalibrationControl CabCtl;
        /// <summary>
        /// Does nothing when the constructor stopped before CabCtl was created.
        /// </summary>
        public void Close()
        {
            if (CabCtl != null)
            {
                CabCtl.Close();
            }
        }
        /// <summary>
        /// An exception anywhere in here is traced and swallowed, so the object can be left partly
        /// set up, e.g. with CabCtl still null if the touch device lookup throws.
        /// </summary>
        public CalibrationMain(string _regKey, bool _mouseInputMode, string _displayDevName, int _displayOrientation)
        {
            try
            {
                this.regKey = _regKey;
                this.mouseInputMode = _mouseInputMode;
                this.displayDevName = _displayDevName;
                this.orientationMonitor = _displayOrientation;
                this.orientationDriver = GetRegSettingRotationToOrientation(_regKey);

                #region rotation mode
                // Mode 1 acts only in mouse input mode, and every branch of the switch ends with
                // the driver orientation, e.g. a driver value of 3 makes the monitor orientation 3
                // whatever the caller passed.
                if (1 == MultiMonitorControler.Properties.Settings.Default.MonitorRotationRefMode)
                {
                    if (this.mouseInputMode)
                    {
                        switch (this.orientationDriver)
                        {
                            case 1:
                                this.orientationMonitor = 1;
                                break;
                            case 3:
                                this.orientationMonitor = 3;
                                break;
                            case 0:
                            case 2:
                            default:
                                this.orientationMonitor = this.orientationDriver;
                                break;
                        }
                        System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain() DriverOrientation=" + this.orientationDriver.ToString());
                        System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain() MonitorOrientation OLD=" + _displayOrientation.ToString() + " NEW=" + this.orientationMonitor.ToString());
                    }
                }
                else if (2 == MultiMonitorControler.Properties.Settings.Default.MonitorRotationRefMode)
                {
                    // Mode 2 acts in either input mode and swaps 1 and 3, e.g. a caller value of 1
                    // becomes 3; for 0, 2 or any other value the driver orientation is used
                    // instead of the caller's value.
                    switch (this.orientationMonitor)
                    {
                        case 1:
                            this.orientationMonitor = 3;
                            break;
                        case 3:
                            this.orientationMonitor = 1;
                            break;
                        case 0:
                        case 2:
                        default:
                            this.orientationMonitor = this.orientationDriver;
                            break;
                    }
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain() DriverOrientation=" + this.orientationDriver.ToString());
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain() MonitorOrientation XP=" + _displayOrientation.ToString() + " Win7=" + this.orientationMonitor.ToString());
                }
                #endregion rotation mode

                #region Touch device get
                // Used here only to read the raw-input device symbol; the device commands further
                // down open their own instances.
                DriverCommunication.TouchDevice _TouchDevice = new DriverCommunication.TouchDevice(regKey, mouseInputMode);
                this.CurTouchDeviceSymbol = _TouchDevice.rawInputDeviceSymbol;
                #endregion Touch device get

                this.CabCtl = new CalibrationControl();

                // These setters write into CabCtl, so they must come after it is created.
                this.UserCancel = false;
                this.UserRetry = false;

                #region Cbb Configration

                // Raw coordinate range, mark position and mouse range come from the app settings
                // and are the same for every panel.
                int _RawW = MultiMonitorControler.Properties.Settings.Default.CabRawW;
                int _RawH = MultiMonitorControler.Properties.Settings.Default.CabRawH;
                int _MarkX = MultiMonitorControler.Properties.Settings.Default.CabMarkX;
                int _MarkY = MultiMonitorControler.Properties.Settings.Default.CabMarkY;
                int _CrMvW = MultiMonitorControler.Properties.Settings.Default.CabMouseW;
                int _CrMvH = MultiMonitorControler.Properties.Settings.Default.CabMouseH;
                int _MvAreaX = 0; int _MvAreaY = 0; int _MvAreaW = 0; int _MvAreaH = 0;

                // CabCtl fills in the mouse area through the ref parameters; the zeros are just
                // the starting values.
                CabCtl.GetAreaLimit(ref _MvAreaX, ref _MvAreaY, ref _MvAreaW, ref _MvAreaH);

                for (int _cnt = 0; _cnt < CabCtl.PanelCnt; _cnt++)
                {
                    CabCtl.SetRawMaxWH(_cnt, _RawW, _RawH);
                    CabCtl.SetRawPointXY(_cnt, _MarkX, _MarkY);
                    CabCtl.SetMouseMaxWH(_cnt, _CrMvW, _CrMvH);
                    CabCtl.SetMouseAreaXYWH(_cnt, _MvAreaX, _MvAreaY, _MvAreaW, _MvAreaH);
                    CabCtl.SetOrientationMonitor(_cnt, this.orientationMonitor);
                    CabCtl.SetOrientationDriver(_cnt, this.orientationDriver);
                }

                // Mark offset and cross offset are fixed at zero; only the line width comes from
                // the settings.
                CabCtl.MarkOffset = 0.0f;
                CabCtl.MarkLineWidth = MultiMonitorControler.Properties.Settings.Default.CabMarkLineWidth;
                CabCtl.MarkLineCrossOffset = 0.0f;
                #endregion Cbb Configration
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::CalibrationMain()");
            }
        }

        /// <summary>
        /// Returns CabEntry's result, and only on success snapshots the registry through
        /// CabRegDevCtlInit; an exception yields false.
        /// </summary>
        public bool Entry()
        {
            bool _result = false;
            try
            {
                // CBB Entry
                _result = CabCtl.CabEntry(this.mouseInputMode);
                if (_result)
                {
                    CabRegDevCtlInit();
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::Entry()");
                _result = false;
            }
            return _result;
        }
        /// <summary>
        /// Clears both user flags before the run so a previous Cancel or Retry does not carry over.
        /// On success the snapshot is written back and adjustment is switched on; on cancel or any
        /// other failure the snapshot is restored, including its adjustment state, and the two
        /// failure branches differ only in their trace text.
        /// </summary>
        public bool Start(int _tryCnt)
        {
            bool _result = false;
            try
            {
                this.UserCancel = false;
                this.UserRetry = false;
                // Must come before CabStart so the calibration runs with the registry adjustment
                // value at 0 and the driver adjustment turned off.
                CabRegDevCtlStart();
                _result = CabCtl.CabStart(this.displayDevName, this.regKey, this.CurTouchDeviceSymbol);
                if (_result)
                {
                    CabRegDevCtlUpdate();
                }
                else if (CabCtl.UserCancel)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Start() Cancel");
                    CabRegDevCtlCancel();
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Start() Cancel (other)");
                    CabRegDevCtlCancel();
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::Start()");
                _result = false;
            }
            return _result;
        }

        /// <summary>
        /// Returns false for Retry as well as for Cancel, so the caller tells them apart through
        /// UserRetry. Retry leaves the registry and the device as they are so Start can run again,
        /// while Cancel or any other failure restores the snapshot; success changes nothing here.
        /// </summary>
        public bool Confirm(int _tryCnt)
        {
            bool _result = false;
            try
            {
                _result = CabCtl.CabConfirm(true);
                if (_result)
                {
                }
                else if (CabCtl.UserCancel)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Confirm() Cancel");
                    CabRegDevCtlCancel();
                }
                else if (CabCtl.UserRetry)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Confirm() Retry");
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Confirm() Cancel (other)");
                    CabRegDevCtlCancel();
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::Confirm()");
                _result = false;
            }
            return _result;
        }

        /// <summary>
        /// Does nothing when Entry fails. Otherwise adjustment is switched on in the registry and
        /// the device while the confirmation form runs through CabConfirm(false), and afterwards it
        /// is switched back off only if the snapshot held 0, so a setting that was on before stays
        /// on.
        /// </summary>
        public void ConfirmEntry()
        {
            // CBB Entry
            if (Entry())
            {
                // Registry Load
                RegLoad();

                // Form entry
                CabCtl.CabConfirmEntry(this.displayDevName, this.regKey, this.CurTouchDeviceSymbol);

                // Registry Save
                RegAdjustmentEntryOn();
                // This path uses SendAdjustment through DevAdjustmentEntryOn, not the
                // SendAdjustmentDriver command used by Start and its restore paths.
                if (!DevAdjustmentEntryOn())
                {
                    if (!AppGlobal.externalResident)
                    {
                        MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Still the form keeps on
                CabCtl.CabConfirm(false);

                // Registry save Off
                if (0 == this.SaveAdjustmentEntry)
                {
                    // Runs only when the adjustment value loaded by RegLoad was 0; a loaded 1
                    // leaves the on state written above in place.
                    RegAdjustmentEntryOff();
                    if (!DevAdjustmentEntryOff())
                    {
                        if (!AppGlobal.externalResident)
                        {
                            MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True when the registry entries are cleared and the device is told.
        /// </summary>
        public bool Reset()
        {
            bool _result = false;
            try
            {
                // Clears the adjustment value and deletes the Correction and Ideal entries, plus
                // CorrectionOriginal in test mode, before telling the device that adjustment is
                // off.
                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(this.regKey, "");
                _RegAccess.AdjustmentEntry = 0;
                _RegAccess.DeleteRegEntry("Correction");
                _RegAccess.DeleteRegEntry("Ideal");
                if (0 != MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::Reset() TestCorrectionRotationMode=" + MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode.ToString());
                    _RegAccess.DeleteRegEntry("CorrectionOriginal");
                }
                // The returned result reflects only the device call; the registry steps above
                // count as failures only when they throw.
                _result = DevAdjustmentEntryOff();
                if (!_result)
                {
                    if (!AppGlobal.externalResident)
                    {
                        MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::Reset()");
                _result = false;
            }
            return _result;
        }

        #region Internal Function
        /// <summary>
        /// Only wraps RegLoad; any exception is traced and swallowed, so Entry still reports
        /// CabEntry's success.
        /// </summary>
        private void CabRegDevCtlInit()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlInit()");
            try
            {
                // Registry Load
                RegLoad();
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::CabRegDevCtlInit()");
            }
        }
        /// <summary>
        /// Runs before calibration. Mouse pointer mode (mouse input with MousePointMode 1) zeroes
        /// invert and rotation in both the registry and the device, and the driver adjustment is
        /// always turned off.
        /// </summary>
        private void CabRegDevCtlStart()
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlStart()");
            try
            {
                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(this.regKey, "");
                _RegAccess.AdjustmentEntry = 0;

                if (this.mouseInputMode && 1 == MultiMonitorControler.Properties.Settings.Default.MousePointMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlStart() MousePointMode");

                    // Registry Mouse Pointer Mode (Rotation and InvertX,InvertY)
                    _RegAccess.InvertedXEntry = 0;
                    _RegAccess.InvertedYEntry = 0;
                    _RegAccess.RotationEntry = 0;

                    // Each device call can only clear _result, never set it back to true, so one
                    // warning box covers any number of failures in this method.
                    _result = DevInvertedXYEntry(0, 0) ? _result : false;

                    _result = DevRotationEntryChange(0) ? _result : false;
                }

                _result = DevAdjustmentDriverOff() ? _result : false;

                if (!_result)
                {
                    if (!AppGlobal.externalResident)
                    {
                        MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::CabRegDevCtlStart()");
            }
        }
        /// <summary>
        /// RegSave first restores the snapshot, which also brings back the invert and rotation
        /// values that Start zeroed. CabUpdate runs after it, so anything CabUpdate writes lands on
        /// top of the restored values rather than under them.
        /// </summary>
        private void CabRegDevCtlUpdate()
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlUpdate()");
            try
            {
                // Registry Save
                RegSave();

                CabCtl.CabUpdate();

                if (this.mouseInputMode && 1 == MultiMonitorControler.Properties.Settings.Default.MousePointMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlUpdate() MousePointMode");

                    // Registry Mouse Pointer Mode (Rotation and InvertX,InvertY)
                    // try Mouse Save Setting
                    _result = DevInvertedXYEntry(SaveInvertedXEntry, SaveInvertedYEntry) ? _result : false;

                    _result = DevRotationEntryChange(SaveRotationEntry) ? _result : false;
                }

                // Registry save On
                RegAdjustmentEntryOn();
                _result = DevAdjustmentDriverOn() ? _result : false;

                if (!_result)
                {
                    if (!AppGlobal.externalResident)
                    {
                        MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::CabRegDevCtlUpdate()");
            }
        }
        /// <summary>
        /// Puts everything back as RegLoad found it: registry values, the device's invert and
        /// rotation in mouse pointer mode, and the driver adjustment, on only when the snapshot
        /// held 1.
        /// </summary>
        private void CabRegDevCtlCancel()
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlCancel()");
            try
            {
                // Registry Save
                RegSave();

                if (this.mouseInputMode && 1 == MultiMonitorControler.Properties.Settings.Default.MousePointMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::CabRegDevCtlCancel() MousePointMode");

                    // Registry Mouse Pointer Mode (Rotation and InvertX,InvertY)
                    _result = DevInvertedXYEntry(SaveInvertedXEntry, SaveInvertedYEntry) ? _result : false;

                    _result = DevRotationEntryChange(SaveRotationEntry) ? _result : false;
                }

                // RegLoad normalises SaveAdjustmentEntry to 0 or 1, so the driver is switched on
                // only for 1 and off in every other case.
                _result = DevAdjustmentDriverOnOff(1 == SaveAdjustmentEntry) ? _result : false;

                if (!_result)
                {
                    if (!AppGlobal.externalResident)
                    {
                        MessageBox.Show(MultiMonitorControler.Properties.Resources.SettingSaveFaild, MultiMonitorControler.Properties.Resources.TITLE_SettingChanged, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::CabRegDevCtlCancel()");
            }
        }
        /// <summary>
        /// Integer division of the stored degrees by 90, with negatives mapped to 0, e.g. 270 gives
        /// 3, 45 gives 0 and 450 gives 5, since nothing wraps the value into 0 to 3; an exception
        /// also gives 0.
        /// </summary>
        private int GetRegSettingRotationToOrientation(string regKey)
        {
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::GetRegSettingRotationToOrientation() regKey=" + regKey);
            int _result = 0;
            try
            {
                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(regKey, "");
                int _deg = _RegAccess.RotationEntry;
                _result = (0 > _deg) ? 0 : _deg / 90;
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::GetRegSettingRotationToOrientation() orientation=" + _result.ToString());
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::GetRegSettingRotationToOrientation()");
            }
            return _result;
        }
        /// <summary>
        /// Fills the whole snapshot from the registry. If reading throws part-way, the fields set
        /// before the exception keep their new values and the rest keep their old ones.
        /// </summary>
        private void RegLoad()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad()");
            try
            {
                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(this.regKey, "");
                this.SaveInvertedXEntry = _RegAccess.InvertedXEntry;
                this.SaveInvertedYEntry = _RegAccess.InvertedYEntry;
                this.SaveRotationEntry = _RegAccess.RotationEntry;
                this.SaveAdjustmentEntry = _RegAccess.AdjustmentEntry;
                this.SaveCorrectionEntry = _RegAccess.CorrectionEntry;
                this.SaveIdealEntry = _RegAccess.IdealEntry;

                // Null check
                this.SaveInvertedXEntry = (1 == this.SaveInvertedXEntry) ? this.SaveInvertedXEntry : 0;
                // As with the X flag, the Y invert and adjustment flags keep only an exact 1 and
                // turn anything else into 0 (e.g. 2 becomes 0), and a negative rotation becomes 0.
                this.SaveInvertedYEntry = (1 == this.SaveInvertedYEntry) ? this.SaveInvertedYEntry : 0;
                this.SaveRotationEntry = (0 <= this.SaveRotationEntry) ? this.SaveRotationEntry : 0;
                this.SaveAdjustmentEntry = (1 == this.SaveAdjustmentEntry) ? this.SaveAdjustmentEntry : 0;
                // A missing array becomes eight zeros, so the [0] traces here and in RegSave, and
                // the write in RegSave, always have an array to work on after a load.
                this.SaveCorrectionEntry = (null != this.SaveCorrectionEntry) ? this.SaveCorrectionEntry : new ushort[8];
                this.SaveIdealEntry = (null != this.SaveIdealEntry) ? this.SaveIdealEntry : new ushort[8];

                // Only test mode touches the original correction entry; RegSave checks the same
                // setting, so the two stay paired.
                if (0 != MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() TestCorrectionRotationMode=" + MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode.ToString());
                    this.SaveCorrectionOriginalEntry = _RegAccess.CorrectionOriginalEntry;
                    this.SaveCorrectionOriginalEntry = (null != this.SaveCorrectionOriginalEntry) ? this.SaveCorrectionOriginalEntry : new ushort[8];
                }

                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveInvertedXEntry=" + SaveInvertedXEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveInvertedYEntry=" + SaveInvertedYEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveRotationEntry=" + SaveRotationEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveAdjustmentEntry=" + SaveAdjustmentEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveCorrectionEntry[0]=0x" + SaveCorrectionEntry[0].ToString("X2"));
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegLoad() SaveIdealEntry[0]=0x" + SaveIdealEntry[0].ToString("X2"));

            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::RegLoad()");
            }
        }
        /// <summary>
        /// Writes the snapshot back in a fixed order. If RegLoad has never run, reading
        /// SaveCorrectionEntry[0] for the trace throws before any registry write and the catch
        /// swallows it, so nothing is written.
        /// </summary>
        private void RegSave()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave()");
            try
            {
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveInvertedXEntry=" + SaveInvertedXEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveInvertedYEntry=" + SaveInvertedYEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveRotationEntry=" + SaveRotationEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveAdjustmentEntry=" + SaveAdjustmentEntry.ToString());
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveCorrectionEntry[0]=0x" + SaveCorrectionEntry[0].ToString("X2"));
                System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() SaveIdealEntry[0]=0x" + SaveIdealEntry[0].ToString("X2"));

                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(this.regKey, "");
                _RegAccess.IdealEntry = SaveIdealEntry;
                _RegAccess.CorrectionEntry = SaveCorrectionEntry;
                _RegAccess.AdjustmentEntry = SaveAdjustmentEntry;
                _RegAccess.RotationEntry = SaveRotationEntry;
                _RegAccess.InvertedYEntry = SaveInvertedYEntry;
                _RegAccess.InvertedXEntry = SaveInvertedXEntry;

                if (0 != MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode)
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegSave() TestCorrectionRotationMode=" + MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode.ToString());
                    _RegAccess.CorrectionOriginalEntry = this.SaveCorrectionOriginalEntry;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::RegSave()");
            }
        }
        private void RegAdjustmentEntryOn()
        {
            RegAdjustmentEntryOnOff(true);
        }
        private void RegAdjustmentEntryOff()
        {
            RegAdjustmentEntryOnOff(false);
        }
        /// <summary>
        /// Writes only the registry value, 1 for on and 0 for off; the device is told separately
        /// through the Dev* helpers.
        /// </summary>
        private void RegAdjustmentEntryOnOff(bool onoff)
        {
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::RegAdjustmentEntryOnOff() onoff=" + onoff.ToString());
            try
            {
                DriverRegAccessParts _RegAccess = new DriverRegAccessParts(this.regKey, "");
                _RegAccess.AdjustmentEntry = onoff ? 1 : 0;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::RegAdjustmentEntryOnOff()");
            }
        }
        private bool DevAdjustmentEntryOn()
        {
            return DevAdjustmentEntryOnOff(true);
        }
        private bool DevAdjustmentEntryOff()
        {
            return DevAdjustmentEntryOnOff(false);
        }
        /// <summary>
        /// Opens a new TouchDevice with mouse mode off, sends the adjustment command, and calls
        /// Finish only after a successful Start. Returns false when Start fails, when the send
        /// fails, or when anything throws.
        /// </summary>
        private bool DevAdjustmentEntryOnOff(bool onoff)
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::DevAdjustmentEntryOnOff() onoff=" + onoff.ToString());
            try
            {
                DriverCommunication.TouchDevice _TouchDevice = new DriverCommunication.TouchDevice(this.regKey, false);
                if (_TouchDevice.Start())
                {
                    if (!_TouchDevice.SendAdjustment(onoff))
                    {
                        _result = false;
                    }
                    _TouchDevice.Finish();
                }
                else
                {
                    _result = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::DevAdjustmentEntryOnOff()");
                _result = false;
            }
            return _result;
        }
        private bool DevAdjustmentDriverOn()
        {
            return DevAdjustmentDriverOnOff(true);
        }
        private bool DevAdjustmentDriverOff()
        {
            return DevAdjustmentDriverOnOff(false);
        }
        /// <summary>
        /// Same open, send and finish pattern as DevAdjustmentEntryOnOff, but sends the
        /// SendAdjustmentDriver command used by the Start, update and cancel paths.
        /// </summary>
        private bool DevAdjustmentDriverOnOff(bool onoff)
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::DevAdjustmentDriverOnOff() onoff=" + onoff.ToString());
            try
            {
                DriverCommunication.TouchDevice _TouchDevice = new DriverCommunication.TouchDevice(this.regKey, false);
                if (_TouchDevice.Start())
                {
                    if (!_TouchDevice.SendAdjustmentDriver(onoff))
                    {
                        _result = false;
                    }
                    _TouchDevice.Finish();
                }
                else
                {
                    _result = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::DevAdjustmentDriverOnOff()");
                _result = false;
            }
            return _result;
        }
        /// <summary>
        /// Each axis is sent as inverted only for an exact 1, e.g. (1, 2) sends X inverted and Y
        /// not inverted.
        /// </summary>
        private bool DevInvertedXYEntry(int _rx, int _ry)
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::DevInvertedXYEntry() x=" + _rx.ToString() + " y=" + _ry.ToString());
            try
            {
                DriverCommunication.TouchDevice _TouchDevice = new DriverCommunication.TouchDevice(this.regKey, false);
                if (_TouchDevice.Start())
                {
                    if (!_TouchDevice.SendReverseXY(1 == _rx, 1 == _ry))
                    {
                        _result = false;
                    }
                    _TouchDevice.Finish();
                }
                else
                {
                    _result = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::DevInvertedXYEntry()");
            }
            return _result;
        }
        /// <summary>
        /// Passes the degrees through unchanged: Start sends 0, and the update and cancel paths
        /// send the snapshot value, which is never negative after RegLoad.
        /// </summary>
        private bool DevRotationEntryChange(int _deg)
        {
            bool _result = true;
            System.Diagnostics.Trace.WriteLine("TRACE: CalibrationMain::DevRotationEntryChange() deg=" + _deg.ToString());
            try
            {
                DriverCommunication.TouchDevice _TouchDevice = new DriverCommunication.TouchDevice(this.regKey, false);
                if (_TouchDevice.Start())
                {
                    if (!_TouchDevice.SendRotation(_deg))
                    {
                        _result = false;
                    }
                    _TouchDevice.Finish();
                }
                else
                {
                    _result = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: CalibrationMain::DevRotationEntryChange()");
            }
            return _result;
        }
        #endregion Internal Function
    }
}
