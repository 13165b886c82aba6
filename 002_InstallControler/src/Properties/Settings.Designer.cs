namespace InstallControler.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjectConfigVer {
            get {
                return ((string)(this["ProjectConfigVer"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjectDriverVer {
            get {
                return ((string)(this["ProjectDriverVer"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjectBuldID {
            get {
                return ((string)(this["ProjectBuldID"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample Devices Inc.")]
        public string ProjectCopyright {
            get {
                return ((string)(this["ProjectCopyright"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainMouseSettingOff {
            get {
                return ((int)(this["MainMouseSettingOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainTouchSettingOff {
            get {
                return ((int)(this["MainTouchSettingOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainMonitorSettingOff {
            get {
                return ((int)(this["MainMonitorSettingOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TouchFilter.inf")]
        public string InstallInfName {
            get {
                return ((string)(this["InstallInfName"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TouchFilter_Atouch.inf")]
        public string InstallSerialInfName {
            get {
                return ((string)(this["InstallSerialInfName"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("driver")]
        public string ProjectDriverPath {
            get {
                return ((string)(this["ProjectDriverPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("mfd")]
        public string ProjectMfdPath {
            get {
                return ((string)(this["ProjectMfdPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("reg")]
        public string ProjectRegPath {
            get {
                return ((string)(this["ProjectRegPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("bin")]
        public string ProjectBinPath {
            get {
                return ((string)(this["ProjectBinPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("mfd")]
        public string RegExt {
            get {
                return ((string)(this["RegExt"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CabChgIdealMode {
            get {
                return ((int)(this["CabChgIdealMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CabChgIdealRangePMode {
            get {
                return ((int)(this["CabChgIdealRangePMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int CabChgIdealRangePX {
            get {
                return ((int)(this["CabChgIdealRangePX"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int CabChgIdealRangePY {
            get {
                return ((int)(this["CabChgIdealRangePY"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int CabChgIdealRangeRawX {
            get {
                return ((int)(this["CabChgIdealRangeRawX"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int CabChgIdealRangeRawY {
            get {
                return ((int)(this["CabChgIdealRangeRawY"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabSamplingMode {
            get {
                return ((int)(this["CabSamplingMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabSamplingMax {
            get {
                return ((int)(this["CabSamplingMax"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MapPanelBtn {
            get {
                return ((int)(this["MapPanelBtn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabPanelBtn {
            get {
                return ((int)(this["CabPanelBtn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CabPanelEnterBtnOnly {
            get {
                return ((bool)(this["CabPanelEnterBtnOnly"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BasicSettingFileOff {
            get {
                return ((int)(this["BasicSettingFileOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("37")]
        public int CabMarkEllipseOffset {
            get {
                return ((int)(this["CabMarkEllipseOffset"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("37")]
        public int CabMarkCrossOffset {
            get {
                return ((int)(this["CabMarkCrossOffset"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int CabMarkLineWidth {
            get {
                return ((int)(this["CabMarkLineWidth"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{D49F883C-6486-400a-8C22-1A9EF48577E4}\\HID_DEVICE")]
        public string InstallSerialInfGUID {
            get {
                return ((string)(this["InstallSerialInfGUID"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SYSTEM\\CurrentControlSet\\services\\MultiFunctionDriver")]
        public string InstallServiceRegPath {
            get {
                return ((string)(this["InstallServiceRegPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Parameters")]
        public string InstallServiceRegPathParameters {
            get {
                return ((string)(this["InstallServiceRegPathParameters"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Device")]
        public string InstallServiceRegPathDevice {
            get {
                return ((string)(this["InstallServiceRegPathDevice"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int InstallWaitSec {
            get {
                return ((int)(this["InstallWaitSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int InstallStateCheckSpanMSec {
            get {
                return ((int)(this["InstallStateCheckSpanMSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int UninstallWaitSec {
            get {
                return ((int)(this["UninstallWaitSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int UninstallStateCheckSpanMSec {
            get {
                return ((int)(this["UninstallStateCheckSpanMSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RestartWaitSec {
            get {
                return ((int)(this["RestartWaitSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public int RestartStateCheckSpanMSec {
            get {
                return ((int)(this["RestartStateCheckSpanMSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InstallAfterWait {
            get {
                return ((bool)(this["InstallAfterWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UninstallAfterWait {
            get {
                return ((bool)(this["UninstallAfterWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int InstallStateCheckMaxSec {
            get {
                return ((int)(this["InstallStateCheckMaxSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int UninstallStateCheckMaxSec {
            get {
                return ((int)(this["UninstallStateCheckMaxSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int RestartStateCheckMaxSec {
            get {
                return ((int)(this["RestartStateCheckMaxSec"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RestartAfterWait {
            get {
                return ((bool)(this["RestartAfterWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DeviceListSortType {
            get {
                return ((int)(this["DeviceListSortType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MonitorListSortType {
            get {
                return ((int)(this["MonitorListSortType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int StateListSortType {
            get {
                return ((int)(this["StateListSortType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UninstallDeviceDisable {
            get {
                return ((bool)(this["UninstallDeviceDisable"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UninstallChildDisable {
            get {
                return ((bool)(this["UninstallChildDisable"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UninstallChildDelete {
            get {
                return ((bool)(this["UninstallChildDelete"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RestartDeviceDisable {
            get {
                return ((bool)(this["RestartDeviceDisable"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RestartDeviceEnable {
            get {
                return ((bool)(this["RestartDeviceEnable"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UninstallInf {
            get {
                return ((bool)(this["UninstallInf"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UninstallError {
            get {
                return ((bool)(this["UninstallError"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UninstallRegDelete {
            get {
                return ((bool)(this["UninstallRegDelete"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UninstallDeleteRegKey {
            get {
                return ((bool)(this["UninstallDeleteRegKey"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MonitorIdOverQuery {
            get {
                return ((bool)(this["MonitorIdOverQuery"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MonitorIdDuplicationQuery {
            get {
                return ((bool)(this["MonitorIdDuplicationQuery"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MonitorIdMirrorDisplay {
            get {
                return ((bool)(this["MonitorIdMirrorDisplay"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HID\\MultiFunctionDigitizer")]
        public string InstallHidDeviceKey {
            get {
                return ((string)(this["InstallHidDeviceKey"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DigimonTouchInstFindReg {
            get {
                return ((bool)(this["DigimonTouchInstFindReg"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ROOT\\HIDCLASS\\")]
        public string InstallSerialInstance {
            get {
                return ((string)(this["InstallSerialInstance"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RestartDevice {
            get {
                return ((bool)(this["RestartDevice"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int RestartMode {
            get {
                return ((int)(this["RestartMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RestartScanMode {
            get {
                return ((int)(this["RestartScanMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int RestartDeviceDisableWait {
            get {
                return ((int)(this["RestartDeviceDisableWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RestartDeviceEnableWait {
            get {
                return ((int)(this["RestartDeviceEnableWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RestartDeviceWait {
            get {
                return ((int)(this["RestartDeviceWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RestartChildNum {
            get {
                return ((int)(this["RestartChildNum"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RegFileUpdateWait {
            get {
                return ((int)(this["RegFileUpdateWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RegFileCleanWait {
            get {
                return ((int)(this["RegFileCleanWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RegFileChangeMode {
            get {
                return ((int)(this["RegFileChangeMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int RegFileChangeWait {
            get {
                return ((int)(this["RegFileChangeWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabRawX {
            get {
                return ((int)(this["CabRawX"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32767")]
        public int CabRawW {
            get {
                return ((int)(this["CabRawW"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabRawY {
            get {
                return ((int)(this["CabRawY"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("32767")]
        public int CabRawH {
            get {
                return ((int)(this["CabRawH"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4000")]
        public int CabMarkX {
            get {
                return ((int)(this["CabMarkX"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5333")]
        public int CabMarkY {
            get {
                return ((int)(this["CabMarkY"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabTouchDeviceCheck {
            get {
                return ((int)(this["CabTouchDeviceCheck"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CabMarkPMode {
            get {
                return ((int)(this["CabMarkPMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("124")]
        public int CabMarkPX {
            get {
                return ((int)(this["CabMarkPX"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("124")]
        public int CabMarkPY {
            get {
                return ((int)(this["CabMarkPY"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabDrawCenterMark {
            get {
                return ((int)(this["CabDrawCenterMark"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabCheckUserLinearityData {
            get {
                return ((int)(this["CabCheckUserLinearityData"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CabConfirmTouchPointOmage {
            get {
                return ((int)(this["CabConfirmTouchPointOmage"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("65535")]
        public int CabMouseW {
            get {
                return ((int)(this["CabMouseW"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("65535")]
        public int CabMouseH {
            get {
                return ((int)(this["CabMouseH"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MouseFilter.inf")]
        public string InstallMouseInfName {
            get {
                return ((string)(this["InstallMouseInfName"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int MouseDoubleClickTimeMin {
            get {
                return ((int)(this["MouseDoubleClickTimeMin"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900")]
        public int MouseDoubleClickTimeMax {
            get {
                return ((int)(this["MouseDoubleClickTimeMax"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int MouseDoubleClickTimeDefault {
            get {
                return ((int)(this["MouseDoubleClickTimeDefault"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int MouseDoubleClickAreaMin {
            get {
                return ((int)(this["MouseDoubleClickAreaMin"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MouseDoubleClickAreaMax {
            get {
                return ((int)(this["MouseDoubleClickAreaMax"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int MouseDoubleClickAreaDefault {
            get {
                return ((int)(this["MouseDoubleClickAreaDefault"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{4d1e55b2-f16f-11cf-88cb-001111000030}")]
        public string TouchDeviceGuidCommunication {
            get {
                return ((string)(this["TouchDeviceGuidCommunication"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{4d1e55b2-f16f-11cf-88cb-001111000030}")]
        public string TouchDeviceGuidRawInput {
            get {
                return ((string)(this["TouchDeviceGuidRawInput"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{378de44c-56ef-11d1-bc8c-00a0c91405dd}")]
        public string TouchDeviceGuidRawInputMouse {
            get {
                return ((string)(this["TouchDeviceGuidRawInputMouse"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HID_DEVICE_UP:FFDD_U:0004")]
        public string TouchDeviceHwIdUsageCommunication {
            get {
                return ((string)(this["TouchDeviceHwIdUsageCommunication"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HID_DEVICE_UP:000D_U:0004")]
        public string TouchDeviceHwIdUsageRawInput {
            get {
                return ((string)(this["TouchDeviceHwIdUsageRawInput"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("HID_DEVICE_UP:0001_U:0001")]
        public string TouchDeviceHwIdUsageRawInputMouse {
            get {
                return ((string)(this["TouchDeviceHwIdUsageRawInputMouse"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MousePointMode {
            get {
                return ((int)(this["MousePointMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InstallMouseStandard {
            get {
                return ((bool)(this["InstallMouseStandard"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InstallControllerType {
            get {
                return ((int)(this["InstallControllerType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int InstallDeviceType {
            get {
                return ((int)(this["InstallDeviceType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TPOffset.exe")]
        public string TPMaintenanceProgram {
            get {
                return ((string)(this["TPMaintenanceProgram"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TPMaintenanceProgramPath {
            get {
                return ((string)(this["TPMaintenanceProgramPath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TPMaintenanceExecOn {
            get {
                return ((bool)(this["TPMaintenanceExecOn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int TouchDevicePacketHeader {
            get {
                return ((int)(this["TouchDevicePacketHeader"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("252")]
        public int TouchDevicePacketCommand {
            get {
                return ((int)(this["TouchDevicePacketCommand"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeviceListHidCompositePar {
            get {
                return ((bool)(this["DeviceListHidCompositePar"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TPMaintenance")]
        public string ProjectTPMaintenancePath {
            get {
                return ((string)(this["ProjectTPMaintenancePath"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MonitorRotationRefMode {
            get {
                return ((int)(this["MonitorRotationRefMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MouseRotationDir {
            get {
                return ((int)(this["MouseRotationDir"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestCorrectionRotationMode {
            get {
                return ((int)(this["TestCorrectionRotationMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1983")]
        public int TestCabIdeal_0_X {
            get {
                return ((int)(this["TestCabIdeal_0_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2645")]
        public int TestCabIdeal_0_Y {
            get {
                return ((int)(this["TestCabIdeal_0_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30783")]
        public int TestCabIdeal_1_X {
            get {
                return ((int)(this["TestCabIdeal_1_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2645")]
        public int TestCabIdeal_1_Y {
            get {
                return ((int)(this["TestCabIdeal_1_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1983")]
        public int TestCabIdeal_2_X {
            get {
                return ((int)(this["TestCabIdeal_2_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30121")]
        public int TestCabIdeal_2_Y {
            get {
                return ((int)(this["TestCabIdeal_2_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30783")]
        public int TestCabIdeal_3_X {
            get {
                return ((int)(this["TestCabIdeal_3_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30121")]
        public int TestCabIdeal_3_Y {
            get {
                return ((int)(this["TestCabIdeal_3_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_0_X {
            get {
                return ((int)(this["TestCabCorrection_0_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_0_Y {
            get {
                return ((int)(this["TestCabCorrection_0_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_1_X {
            get {
                return ((int)(this["TestCabCorrection_1_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_1_Y {
            get {
                return ((int)(this["TestCabCorrection_1_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_2_X {
            get {
                return ((int)(this["TestCabCorrection_2_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_2_Y {
            get {
                return ((int)(this["TestCabCorrection_2_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_3_X {
            get {
                return ((int)(this["TestCabCorrection_3_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TestCabCorrection_3_Y {
            get {
                return ((int)(this["TestCabCorrection_3_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabDummyMode {
            get {
                return ((bool)(this["TestCabDummyMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdealDisplayMode {
            get {
                return ((bool)(this["TestCabIdealDisplayMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCorrectionRotationWHMode {
            get {
                return ((bool)(this["TestCorrectionRotationWHMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_0_X {
            get {
                return ((bool)(this["TestCabIdeal2Correction_0_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_0_Y {
            get {
                return ((bool)(this["TestCabIdeal2Correction_0_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_1_X {
            get {
                return ((bool)(this["TestCabIdeal2Correction_1_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_1_Y {
            get {
                return ((bool)(this["TestCabIdeal2Correction_1_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_2_X {
            get {
                return ((bool)(this["TestCabIdeal2Correction_2_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_2_Y {
            get {
                return ((bool)(this["TestCabIdeal2Correction_2_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_3_X {
            get {
                return ((bool)(this["TestCabIdeal2Correction_3_X"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabIdeal2Correction_3_Y {
            get {
                return ((bool)(this["TestCabIdeal2Correction_3_Y"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestCabCorrectionDisplayMode {
            get {
                return ((bool)(this["TestCabCorrectionDisplayMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestComInstall {
            get {
                return ((int)(this["TestComInstall"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestComRegDmy {
            get {
                return ((int)(this["TestComRegDmy"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestStateCheckMode {
            get {
                return ((bool)(this["TestStateCheckMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestInstallDevMgrReset {
            get {
                return ((bool)(this["TestInstallDevMgrReset"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestCmdExecuteMode {
            get {
                return ((int)(this["TestCmdExecuteMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TestRegFileChangeWait {
            get {
                return ((int)(this["TestRegFileChangeWait"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestMonitorPosition {
            get {
                return ((bool)(this["TestMonitorPosition"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int CabSamplingCutTop {
            get {
                return ((int)(this["CabSamplingCutTop"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int CabSamplingCutBottom {
            get {
                return ((int)(this["CabSamplingCutBottom"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CabInputAreaType {
            get {
                return ((int)(this["CabInputAreaType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DebugTabPageOn {
            get {
                return ((bool)(this["DebugTabPageOn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TaskTrayMode {
            get {
                return ((bool)(this["TaskTrayMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TaskTrayShow1st {
            get {
                return ((bool)(this["TaskTrayShow1st"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddTitleInstallControllerType {
            get {
                return ((bool)(this["AddTitleInstallControllerType"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddSubDir {
            get {
                return ((bool)(this["AddSubDir"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleCOMControllerTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleCOMControllerTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>ROOT\HIDCLASS\</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleCOMKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleCOMKeys"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection InstallMultipleUSBControllerTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleUSBControllerTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection InstallMultipleUSBKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleUSBKeys"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
  <string>0</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleDirectControllerTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleDirectControllerTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>HID\MultiFunctionDigitizer</string>
  <string>USB\VID_0AFA&amp;PID_07D2&amp;MI_00</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleDirectKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleDirectKeys"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
  <string>1</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleDirectKeyTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleDirectKeyTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
  <string>0</string>
  <string>0</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleDeviceControllerTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleDeviceControllerTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0x0EEF,-1,-1,-1,1</string>
  <string>0x0AFA,-1,-1,-1,1</string>
  <string>0x067B,-1,-1,-1,1</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleDeviceKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleDeviceKeys"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleCompositeControllerTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleCompositeControllerTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0x0AFA,-1,-1,0,-1</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMultipleCompositeKeys {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMultipleCompositeKeys"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>TouchFilter.inf</string>
  <string>TouchFilter.inf</string>
  <string>TouchFilter.inf</string>
  <string>TouchFilter.inf</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallInfNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallInfNames"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>TouchFilter_Atouch.inf</string>
  <string>TouchFilter_Atouch.inf</string>
  <string>TouchFilter_Atouch.inf</string>
  <string>TouchFilter_Atouch.inf</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallSerialInfNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallSerialInfNames"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
  <string>1</string>
  <string>2</string>
  <string>3</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallTypes"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallDefaultCOMRegFileNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallDefaultCOMRegFileNames"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
  <string>Touch.mfd</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallDefaultUSBRegFileNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallDefaultUSBRegFileNames"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>MouseFilter.inf</string>
  <string>MouseFilter.inf</string>
  <string>MouseFilter.inf</string>
  <string>MouseFilter.inf</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection InstallMouseInfNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InstallMouseInfNames"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeviceListViewChange {
            get {
                return ((bool)(this["DeviceListViewChange"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeviceListAutoUpdate {
            get {
                return ((bool)(this["DeviceListAutoUpdate"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MainDeviceStateOff {
            get {
                return ((int)(this["MainDeviceStateOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int DeviceViewImageSizeWidth {
            get {
                return ((int)(this["DeviceViewImageSizeWidth"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int DeviceViewImageSizeHeight {
            get {
                return ((int)(this["DeviceViewImageSizeHeight"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int DeviceViewImageSmallSizeWidth {
            get {
                return ((int)(this["DeviceViewImageSmallSizeWidth"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int DeviceViewImageSmallSizeHeight {
            get {
                return ((int)(this["DeviceViewImageSmallSizeHeight"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeviceListComConnectTarget {
            get {
                return ((bool)(this["DeviceListComConnectTarget"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int IconChangeSelectionCutTime {
            get {
                return ((int)(this["IconChangeSelectionCutTime"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoUpdateWaitMsg {
            get {
                return ((bool)(this["AutoUpdateWaitMsg"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IconChangeSelectionOn {
            get {
                return ((bool)(this["IconChangeSelectionOn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IconChangeSelectionXPOnly {
            get {
                return ((bool)(this["IconChangeSelectionXPOnly"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int IconChangeSelectionColorPar {
            get {
                return ((int)(this["IconChangeSelectionColorPar"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IconChangeSelectionFocusLeave {
            get {
                return ((bool)(this["IconChangeSelectionFocusLeave"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UninstallChildMouse {
            get {
                return ((bool)(this["UninstallChildMouse"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SendSOLRAREL_DebugMode {
            get {
                return ((int)(this["SendSOLRAREL_DebugMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SWResetResponsePollingMode {
            get {
                return ((bool)(this["SWResetResponsePollingMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int SWResetResponseWaitTime {
            get {
                return ((int)(this["SWResetResponseWaitTime"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InstallToDeleteDigimonEntry {
            get {
                return ((bool)(this["InstallToDeleteDigimonEntry"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RegClearDigimonOn {
            get {
                return ((bool)(this["RegClearDigimonOn"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ResidentMode {
            get {
                return ((bool)(this["ResidentMode"]));
            }
            set {
                this["ResidentMode"] = value;
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Debug_UAC {
            get {
                return ((int)(this["Debug_UAC"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MonitorMappingOff {
            get {
                return ((int)(this["MonitorMappingOff"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int IconChangeInputMode {
            get {
                return ((int)(this["IconChangeInputMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ExecuteMonitorMapping.exe")]
        public string MonitorMappingName {
            get {
                return ((string)(this["MonitorMappingName"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("entry")]
        public string MonitorMappingMode {
            get {
                return ((string)(this["MonitorMappingMode"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainExitOff {
            get {
                return ((int)(this["MainExitOff"]));
            }
        }
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DriverInstaller.exe")]
        public string UninstallerName {
            get {
                return ((string)(this["UninstallerName"]));
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("uninstall")]
        public string UninstallerMode {
            get {
                return ((string)(this["UninstallerMode"]));
            }
        }
    }
}
