/*
 * Lists devices whose parts type matches and that have a monitor, and runs calibration,
 * calibration confirm, calibration reset and monitor mapping for the combo selection.
 * CombboxUpdate rebuilds dlCtl together with the arrays that map combo positions and mapping
 * targets to dlCtl indexes, so every later lookup depends on its last run. Button handlers share
 * bFormState as a busy flag: a second request while one runs is dropped, not queued. Each handler
 * clears the flag in finally. Most handlers also disable the whole form during the work and
 * re-enable it in finally.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using MultiMonitorControler.RegstryAccess;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.Unmanaged;
using MultiMonitorControler.DeviceInfomation;
using Calibration;
using MultiMonitorControler.HidIoctl;
using MultiMonitorControler.Forms.ActionEntries;

namespace MultiMonitorControler.Forms {
  /// <summary>
  /// マウスデバイス操作フォームクラス.
  /// </summary>
  public class MouseForm : Form {
    /// <summary>
    /// フォーム操作中か否かの情報取得.
    /// </summary>
    public bool getFormState { get { return bFormState; } }
    /// <summary>
    /// Private setter for the busy flag read through getFormState; only the handlers below set it.
    /// </summary>
    private bool setFormState { set { bFormState = value; } }
    /// <summary>
    /// Writes Enabled only when it differs from the requested value.
    /// </summary>
    private bool setFormEnabled {
      set {
        bool formEnabled = value;
        if (Enabled != formEnabled) { Enabled = formEnabled; }
      }
    }

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="_msf">親フォームオブジェクト参照.</param>
    public MouseForm( MouseSettingForm _msf ) {
      InitializeComponent();
      MSF = _msf;
    }

    /// <summary>
    /// フォームVisible切り替え通知を処理し、フォームの表示時に表示更新を処理する.
    /// </summary>
    /// <param name="_sender">内容なし.</param>
    /// <param name="_e">内容なし.</param>
    public void OnFormShowProc( object _sender, EventArgs _e ) {
      // Refreshes only when the form becomes visible; hiding it does nothing.
      if (Visible) { FormShowProc(); }
    }

    /// <summary>
    /// フォーム表示処理.
    /// </summary>
    public void FormShowProc() {
      // Exceptions are traced and swallowed, so a failure can leave the combo and arrays partly
      // rebuilt.
      try { CombboxUpdate(); }
      catch { Trace.WriteLine( "CATCH: MouseForm::FormShowProc" ); }
    }

    /// <summary>
    /// フォーム表示内容切替.
    /// </summary>
    /// <param name="_devName">切り替え先を指定するデバイス名.</param>
    public void ChangeSelectionProc( string _devName ) {
      // While another handler holds the busy flag the request is only traced and ignored.
      if (!getFormState) {
        setFormState = true;
        try {
          try {
            // Instance id of the current selection, or "" when nothing is selected, so the Length
            // test below treats "no selection" as "not matching".
            string nowDevName = (0 <= comboBox1.SelectedIndex) ? dlCtl.getIndexToInstId( cbDataIndex[ comboBox1.SelectedIndex ] ) : "";
            // The compare is case-insensitive ("abc" equals "ABC"); when the current entry already
            // matches, the selection is left alone.
            if (!(0 < nowDevName.Length && 0 == _devName.ToUpper().CompareTo( nowDevName.ToUpper() ))) {
              // Searches only the combo entries, skipping those dlCtl flags as not used, and
              // selects the first match. Setting SelectedIndex from code does not raise
              // SelectionChangeCommitted, so the button state is refreshed explicitly.
              for (int index = 0; index < cbDataNum; index++) {
                if (!dlCtl.getIndexToNotUsed( cbDataIndex[ index ] )) {
                  string devName = dlCtl.getIndexToInstId( cbDataIndex[ index ] );
                  if (0 == _devName.ToUpper().CompareTo( devName.ToUpper() )) {
                    comboBox1.SelectedIndex = index;
                    updateResetBtnEnabled();
                    break;
                  }
                }
              }
            }
          }
          catch { Trace.WriteLine( "CATCH: MouseForm::ChangeSelection" ); }
        }
        finally { setFormState = false; }
      }
      else {
        Trace.WriteLine( "DEBUG: MouseForm::ChangeSelection() BUSY" );
      }
    }

    void CombboxUpdate() {
      Trace.WriteLine( "TRACE: ========================================================================" );
      Trace.WriteLine( "TRACE: MouseForm::CombboxUpdate() in" );

      // A new list is built on every call; all index arrays below hold indexes into this instance
      // only.
      dlCtl = new DeviceListCtl( null, null, UnmanagedControler.DRIVERS_TO_STATUS_LIST, 1, Properties.Settings.Default.StateListSortType );
      int deviceNum = dlCtl.GetEntryListNum();
      cbDataNum = 0;
      // Arrays are sized to the device count but at least 1, so the slot-0 writes below are valid
      // when no device is found. For example, deviceNum 0 gives length 1 while cbDataNum stays 0.
      cbDataDD = new string[ (0 < deviceNum ) ? deviceNum : 1 ];
      cbDataDDInstId = new string[ (0 < deviceNum ) ? deviceNum : 1 ];
      cbDataIndex = new int[ (0 < deviceNum) ? deviceNum : 1 ];
      // Placeholder in slot 0; the first matching device overwrites it, and when nothing matches
      // it is discarded because a single empty string is bound instead.
      cbDataDD[0] = Properties.Resources.ThereIsNoAppropriateDriver;
      cbDataIndex[0] = 0;

      targetDataNum = 0;
      targetDataIndex = new int[ (0 < deviceNum) ? deviceNum : 1 ];
      targetDataIndex[0] = 0;
      targetDeviceNum = 0;
      targetDeviceInstId = new string[ (0 < deviceNum) ? deviceNum : 1 ];

      // For this controller type the calibration group is hidden. While comboBox1 is hidden no
      // combo entries are collected, only mapping targets.
      if( AppInfo.InstallController.MATECatNet == MSF.appInfo.data().getInstallControllerType ) {
         groupBox2.Visible = label2.Visible = comboBox1.Visible = button2.Visible = button1.Visible = button3.Visible = false;
      }

      if (0 < deviceNum) {
        // One-element list passed to FindPartsType; a device is kept only when the returned type
        // equals that element.
        int[] checkPartsPiTypeArray ={ 4 };
        for (int index = 0; index < deviceNum; index++) {
          if (!dlCtl.getIndexToNotUsed( index )) {
            Trace.WriteLine( "TRACE: @@@@@@@@@@@@ MouseForm::CombboxUpdate() inst=" + dlCtl.getIndexToInstId( index ) );
            int pType = 0;
            // For this controller type the registry lookup is skipped and every used device counts
            // as a match.
            if( AppInfo.InstallController.MATECatNet == MSF.appInfo.data().getInstallControllerType ) {
               pType = checkPartsPiTypeArray[ 0 ];
            }
            else {
               DriverRegAccessParts accessParts = new DriverRegAccessParts( dlCtl.getIndexToInstId( index ), "" );
               pType = accessParts.FindPartsType( checkPartsPiTypeArray );
            }
            if (checkPartsPiTypeArray[0] == pType) {
              // Every matching device becomes a mapping-input device, whether or not it has a
              // monitor.
              targetDeviceInstId[targetDeviceNum] = dlCtl.getIndexToInstId( index );
              targetDeviceNum++;
              Trace.WriteLine( "TRACE: @@@@@@@@@@@@ MouseForm::CombboxUpdate() device=" + targetDeviceInstId[targetDeviceNum -1] );
              string monitorDevName = dlCtl.getIndexToMonitorDeviceName( index );
              // Only devices with a non-empty monitor name become combo entries and mapping
              // targets.
              if (0 < monitorDevName.Length) {
                if (comboBox1.Visible) {
                  cbDataDD[cbDataNum] = dlCtl.GetEntryListStr( index );
                  cbDataDDInstId[cbDataNum] = dlCtl.getIndexToInstId( index );
                  cbDataIndex[cbDataNum] = index;
                  cbDataNum++;
                }
                targetDataIndex[targetDataNum] = index;
                targetDataNum++;
              }
            }
          }
        }
      }

      // Copies the first cbDataNum entries so the bound list has no trailing null slots. For
      // example, 5 devices with 2 matches bind a 2-element array.
      if (0 < cbDataNum) {
        string[] temp = new string[cbDataNum];
        string[] instId = new string[cbDataNum];
        for( int index = 0; index < cbDataNum; index++ ) {
           temp[ index ] = cbDataDD[ index ];
           instId[ index ] = cbDataDDInstId[ index ];
        }
        cbDataDD = temp;
        comboBox1.DataSource = cbDataDD;
        comboBox1.Enabled = true;
        // The parent receives the matched instance ids with the list, or null for both when there
        // is no entry.
        MSF.DeviceInputActionEntry2devs( instId, dlCtl );
      } else {
        string[] temp = new string[1];
        temp[0] = "";
        comboBox1.DataSource = temp;
        comboBox1.Enabled = false;
        MSF.DeviceInputActionEntry2devs( null, null );
      }
      label2.Enabled = 0 < cbDataNum;
      button2.Enabled = 0 < cbDataNum;
      button3.Enabled = 0 < cbDataNum;
      groupBox2.Enabled = 0 < cbDataNum;

      // Must run after rebinding, since it reads the new SelectedIndex.
      updateResetBtnEnabled();

      Trace.WriteLine( "TRACE: MouseForm::CombboxUpdate() out" );
      Trace.WriteLine( "TRACE: ========================================================================" );
    }

    /// <summary>
    /// 初期化リセット、確認ボタンの操作可能を選択デバイスにより切替.
    /// </summary>
    private void updateResetBtnEnabled() {
      try {
        bool resetBtnEnabled = false;
        bool confirmBtnEnabled = false;
        // Reset is enabled when AdjustmentEntry is positive. Confirm is enabled only when both
        // CorrectionEntryCheck and IdealEntryCheck return true, and both checks are called either
        // way.
        if( 0 < cbDataNum ) {
          int selectIndex = comboBox1.SelectedIndex;
          if( 0 <= selectIndex ) {
            string devInstId = dlCtl.getIndexToInstId( cbDataIndex[ selectIndex ] );
            DriverRegAccessParts accessParts = new DriverRegAccessParts( devInstId, "" );
            resetBtnEnabled = 0 < accessParts.AdjustmentEntry;
            confirmBtnEnabled = true;
            confirmBtnEnabled = accessParts.CorrectionEntryCheck() ? confirmBtnEnabled : false;
            confirmBtnEnabled = accessParts.IdealEntryCheck() ? confirmBtnEnabled : false;
          }
        }
        button3.Enabled = resetBtnEnabled;
        button1.Enabled = confirmBtnEnabled;
        Trace.WriteLine( "TRACE: MouseForm::updateResetBtnEnabled() ResetBtn.Enabled = " + resetBtnEnabled.ToString() );
        Trace.WriteLine( "TRACE: MouseForm::updateResetBtnEnabled() ConfirmBtn.Enabled = " + confirmBtnEnabled.ToString() );
      }
      catch { Trace.WriteLine("CATCH: MouseForm::updateResetBtnEnabled()"); }
    }

    /// <summary>
    /// モニタマッピングボタン押下処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void MappingButton_Click(object sender, EventArgs e) {
      // Ignored while busy. Otherwise the form is locked, and the finally block restores the flag
      // and the form even when an exception is swallowed.
      if (getFormState) { return; }
      setFormState = true;
      setFormEnabled = false;
      try {
        try {
          MonitirMappingProc();
          // Rebuilds the lists and arrays after mapping, then the parent re-runs its raw input
          // entry.
          CombboxUpdate();
          MSF.CallEntryRawInput();
        }
        catch { Trace.WriteLine("CATCH: MouseSettingForm::MonitirMappingBtn_Click"); }
      }
      finally {
        setFormState = false;
        setFormEnabled = true;
      }
    }

    /// <summary>
    /// 校正開始ボタン押下処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void button2_Click(object sender, EventArgs e) {
      if (getFormState) { return; }
      setFormState = true;
      setFormEnabled = false;
      try {
        try {
          CalibrationEntryProc();
          MSF.CallEntryRawInput();
          // Calibration can change the adjustment and correction entries, so button state is
          // recomputed.
          updateResetBtnEnabled();
        }
        catch { Trace.WriteLine("CATCH: MouseSettingForm::button2_Click"); }
      }
      finally {
        setFormState = false;
        setFormEnabled = true;
      }
    }

    /// <summary>
    /// 校正確定ボタン押下処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void button1_Click(object sender, EventArgs e) {
      if (getFormState) { return; }
      setFormState = true;
      setFormEnabled = false;
      try {
        try {
          CalibrationConfirmProc();
          MSF.CallEntryRawInput();
        }
        catch { Trace.WriteLine("CATCH: MouseSettingForm::button1_Click"); }
      }
      finally {
        setFormState = false;
        setFormEnabled = true;
      }
    }

    /// <summary>
    /// 初期化リセットボタン押下処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void button3_Click(object sender, EventArgs e) {
      // Unlike the other handlers the form stays enabled here; only the busy flag is set around
      // the confirmation dialog and reset.
      if (getFormState) { return; }
      setFormState = true;
      try {
        try {
          CalibrationResetProc();
          updateResetBtnEnabled();
        }
        catch { Trace.WriteLine("CATCH: MouseSettingForm::button3_Click"); }
      }
      finally {
        setFormState = false;
      }
    }

    /// <summary>
    /// 終了ボタン押下処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void button4_Click(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// デバイス選択情報更新処理.
    /// </summary>
    /// <param name="sender">内容なし.</param>
    /// <param name="e">内容なし.</param>
    private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e) {
      Trace.WriteLine("TRACE: TouchSettingForm::comboBox1_SelectionChangeCommitted");
      updateResetBtnEnabled();
    }

    /// <summary>
    /// Returns false when there is no entry, no selection, an empty monitor name or an empty
    /// instance id. An exception sets selectIndex to -1 so it also returns false. On failure the
    /// ref values may be partly filled, for example a name set but the key still empty.
    /// </summary>
    private bool CalibrationEntryStep1(ref string _displayDevName, ref int _displayOrientation, ref string _regKey) {
      int selectIndex = comboBox1.SelectedIndex;
      try {
        if (0 >= cbDataNum) {
          Trace.WriteLine("TRACE: MouseSettingForm::CalibrationEntryStep1() cbDataNum=" + cbDataNum.ToString());
          return false;
        }
        if (0 > selectIndex) {
          Trace.WriteLine("TRACE: MouseSettingForm::CalibrationEntryStep1() select=" + selectIndex.ToString());
          return false;
        }
        _displayDevName = dlCtl.getIndexToMonitorDeviceName( cbDataIndex[ selectIndex ] );
        if (0 >= _displayDevName.Length) {
          Trace.WriteLine("TRACE: MouseSettingForm::CalibrationEntryStep1() _displayDevName=" + _displayDevName);
          return false;
        }
        _displayOrientation = dlCtl.getIndexToMonitorOrientation( cbDataIndex[ selectIndex ] );
        _regKey = dlCtl.getIndexToInstId( cbDataIndex[ selectIndex ] );
        if (0 >= _regKey.Length) {
          Trace.WriteLine("TRACE: MouseSettingForm::CalibrationEntryStep1() _regKey=" + _regKey);
          return false;
        }
      }
      catch {
        Trace.WriteLine("CATCH: MouseSettingForm::CalibrationEntryProc()");
        selectIndex = -1;
      }
      if (0 > selectIndex) { return false; }
      return true;
    }

    private void CalibrationEntryProc() {
      string displayDevName = "";
      int displayOrientation = 0;
      string enableRegKey = "";
      if (CalibrationEntryStep1(ref displayDevName, ref displayOrientation, ref enableRegKey) == false) { return; }

      CalibrationMain calib = new CalibrationMain( enableRegKey, true, displayDevName, displayOrientation );
      // Starts with method 0. When Confirm fails without a user cancel and the user asked to
      // retry, the next method number is tried; any other outcome ends the loop. Two retries, for
      // example, run methods 0, 1, 2. A negative number after increment wraps to 1.
      if (calib.Entry()) {
        int methodNumber = 0;
        while (calib.Start( methodNumber )) {
          if (!calib.Confirm( methodNumber )) {
            if (!calib.UserCancel) {
              if (calib.UserRetry) { ++methodNumber; if (0 > methodNumber) { methodNumber = 1; } continue; }
            }
          }
          break;
        }
      }
      // Closed on every path, including when Entry fails.
      calib.Close();

      Misc.ActivateMainForm();
    }

    private void CalibrationConfirmProc() {
      string displayDevName = "";
      int displayOrientation = 0;
      string enableRegKey = "";
      if (CalibrationEntryStep1(ref displayDevName, ref displayOrientation, ref enableRegKey) == false) { return; }

      CalibrationMain calib = new CalibrationMain( enableRegKey, true, displayDevName, displayOrientation );
      calib.ConfirmEntry();
      calib.Close();

      Misc.ActivateMainForm();
    }

    private void CalibrationResetProc() {
      int selectIndex = comboBox1.SelectedIndex;
      // Returns without change when there is no entry, no selection, externalResident is set, or
      // the user answers No.
      if (0 >= cbDataNum) { return; }
      if (0 > selectIndex) { return; }
      if (AppGlobal.externalResident) { return; }
      if (DialogResult.No == MessageBox.Show(Properties.Resources.CalibrationResetQuery,
                                             Properties.Resources.TITLE_Caribration,
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question)) { return; }
      string enableRegKey = dlCtl.getIndexToInstId( cbDataIndex[ selectIndex ] );
      // Reset needs only the instance id, so an empty display name and orientation 0 are passed.
      CalibrationMain calib = new CalibrationMain( enableRegKey, false, "", 0 );
      calib.Reset();
      calib.Close();
    }

    private string[] MonitirMappingMakeTarget() {
      Trace.WriteLine( "TRACE: MonitirMappingMakeTarget() in" );
      // Instance ids of the mapping targets (devices with a monitor); with none the result is a
      // single "".
      int targetNumMax = targetDataNum;
      string[] targetList = new string[ (0 < targetNumMax) ? targetNumMax : 1 ];
      targetList[ 0 ] = "";
      for( int index=0; index<targetNumMax; index++ ) {
        targetList[ index ] = dlCtl.getIndexToInstId( targetDataIndex[ index ] );
        Trace.WriteLine( "TRACE: MonitirMappingMakeTarget() target[" + index.ToString() + "]," + targetList[ index ] );
      }
      Trace.WriteLine( "TRACE: MonitirMappingMakeTarget() out" );
      return targetList;
    }

    private void MonitirMappingProc() {
      TPSettingData tpSettingData = new TPSettingData();
      // UPDATE runs before Count and the display and monitor lists are read.
      tpSettingData.UPDATE();
      // Mapping receives all matched devices, including ones without a monitor.
      MonitorMappingMain monMapping = new MonitorMappingMain( targetDeviceNum, targetDeviceInstId, tpSettingData.Count, tpSettingData.MakeDisplayList(), tpSettingData.MakeMonitorList() );
      if( AppInfo.InstallController.MATECatNet == MSF.appInfo.data().getInstallControllerType ) {
         // Type 3 runs the mapping in SOLRAREL adjustment mode.
         monMapping.SOLRAREL_AdjustmentMode = true;
      }
      monMapping.Entry();
      // Update is applied only when Start returns true; Close runs either way.
      if (monMapping.Start()) { monMapping.Update(); }
      monMapping.Close();

      Misc.ActivateMainForm();
    }

    /// <summary>
    /// Non-interactive mapping refresh: UpdateMonitorMapping runs without Start. It reads the
    /// target fields set by the last CombboxUpdate, and any exception is traced and swallowed.
    /// </summary>
    private void MonitirMappingUpdateProc() {
      Trace.WriteLine( "TRACE: $$$$$$$$$$$$$$$$ AUTO MONITOR MAPPING UPDATE START $$$$$$$$$$$$$$$$" );
      Trace.WriteLine( "TRACE: MonitirMappingUpdateProc()" );
      try {
        TPSettingData tpSettingData = new TPSettingData();
        tpSettingData.UPDATE();
        MonitorMappingMain monMapping = new MonitorMappingMain( targetDeviceNum, targetDeviceInstId, tpSettingData.Count, tpSettingData.MakeDisplayList(), tpSettingData.MakeMonitorList() );
        monMapping.Entry();
        monMapping.UpdateMonitorMapping();
        monMapping.Close();

        Misc.ActivateMainForm();
      }
      catch { Trace.WriteLine( "CATCH: MonitirMappingUpdateProc()" ); }
      Trace.WriteLine( "TRACE: $$$$$$$$$$$$$$$$ AUTO MONITOR MAPPING UPDATE FINISH $$$$$$$$$$$$$$$$" );
    }

    protected override void Dispose( bool disposing ) {
      // Releases designer components only on explicit disposal.
      if (disposing && components != null) { components.Dispose(); }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Designer layout: applies resources and wires each button and the combo to the handlers
    /// above.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager( typeof( MouseForm ) );
      button4 = new Button();
      groupBox2 = new GroupBox();
      button1 = new Button();
      comboBox1 = new ComboBox();
      button3 = new Button();
      button2 = new Button();
      label2 = new Label();
      groupBox1 = new GroupBox();
      MappingButton = new Button();
      label1 = new Label();
      groupBox2.SuspendLayout();
      groupBox1.SuspendLayout();
      SuspendLayout();
      // button4
      resources.ApplyResources( button4, "button4" );
      button4.Name = "button4";
      button4.UseVisualStyleBackColor = true;
      button4.Click += new EventHandler( button4_Click );
      // groupBox2
      groupBox2.Controls.Add( button1 );
      groupBox2.Controls.Add( comboBox1 );
      groupBox2.Controls.Add( button3 );
      groupBox2.Controls.Add( button2 );
      groupBox2.Controls.Add( label2 );
      resources.ApplyResources( groupBox2, "groupBox2" );
      groupBox2.Name = "groupBox2";
      groupBox2.TabStop = false;
      // button1
      resources.ApplyResources( button1, "button1" );
      button1.Name = "button1";
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler( button1_Click );
      // comboBox1
      comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
      resources.ApplyResources( comboBox1, "comboBox1" );
      comboBox1.FormattingEnabled = true;
      comboBox1.Name = "comboBox1";
      comboBox1.SelectionChangeCommitted += new EventHandler( comboBox1_SelectionChangeCommitted );
      // button3
      resources.ApplyResources( button3, "button3" );
      button3.Name = "button3";
      button3.UseVisualStyleBackColor = true;
      button3.Click += new EventHandler( button3_Click );
      // button2
      resources.ApplyResources( button2, "button2" );
      button2.Name = "button2";
      button2.UseVisualStyleBackColor = true;
      button2.Click += new EventHandler( button2_Click );
      // label2
      resources.ApplyResources( label2, "label2" );
      label2.Name = "label2";
      // groupBox1
      groupBox1.Controls.Add( MappingButton );
      groupBox1.Controls.Add( label1 );
      resources.ApplyResources( groupBox1, "groupBox1" );
      groupBox1.Name = "groupBox1";
      groupBox1.TabStop = false;
      // MappingButton
      resources.ApplyResources( MappingButton, "MappingButton" );
      MappingButton.Name = "MappingButton";
      MappingButton.UseVisualStyleBackColor = true;
      MappingButton.Click += new EventHandler( MappingButton_Click );
      // label1
      resources.ApplyResources( label1, "label1" );
      label1.Name = "label1";
      // MouseForm
      resources.ApplyResources( this, "$this" );
      AutoScaleMode = AutoScaleMode.Font;
      ControlBox = false;
      Controls.Add( button4 );
      Controls.Add( groupBox2 );
      Controls.Add( groupBox1 );
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "MouseForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      groupBox2.ResumeLayout( false );
      groupBox2.PerformLayout();
      groupBox1.ResumeLayout( false );
      groupBox1.PerformLayout();
      ResumeLayout( false );
    }

    /// <summary>
    /// Parent settings form; supplies appInfo and receives the raw input and device list calls.
    /// </summary>
    private MouseSettingForm MSF;
    private bool bFormState;
    private DeviceListCtl dlCtl;
    /// <summary>
    /// Number of valid combo entries; cbDataIndex maps combo position to dlCtl index.
    /// </summary>
    private int cbDataNum;
    private string[] cbDataDD;
    private string[] cbDataDDInstId;
    private int[] cbDataIndex;
    /// <summary>
    /// Count and dlCtl indexes of matched devices that have a monitor.
    /// </summary>
    private int targetDataNum;
    private int[] targetDataIndex;
    /// <summary>
    /// Count and instance ids of all matched devices, passed to monitor mapping.
    /// </summary>
    private int targetDeviceNum;
    private string[] targetDeviceInstId;
    private IContainer components;
    private Button button4;
    private GroupBox groupBox2;
    private Button button3;
    private Button button2;
    private Label label2;
    private GroupBox groupBox1;
    private Button MappingButton;
    private Label label1;
    private ComboBox comboBox1;
    private Button button1;
  }
}
