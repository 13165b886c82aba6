/*
 * Launches external programs for touch-panel and monitor maintenance. MfdToRegImport rewrites a
 * .mfd settings file into a matching .reg file for one device through RegImportFileCopy callbacks,
 * then passes that file to the reg command. The other classes each build a ProcessExtendBase for
 * one executable and set its file name, path and arguments. They check that the file exists, using
 * a title and error text from Resources, and then run it. Calibration also reads a driver registry
 * byte to choose between resource texts and empty strings for Execute.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TouchDeviceClass;
using TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ;
using MultiMonitorControler;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.Properties;
using MultiMonitorControler.ProcessExtend.ProcessBase;

//--------------------------------------------------
namespace MultiMonitorControler.ProcessExtend {
	public static class MfdToRegImport {
		public static void MfdToRegEntry(
			IWin32Window owner,
			string instId, string mfdFileName) {

			// Mode 0 makes RegImportMakeRegFile use EntryCB.
			RegImportProc(owner, instId, mfdFileName, 0);
		}

		public static void MfdToRegClear(
			IWin32Window owner,
			string instId, string mfdFileName) {

			// Mode 1, or any value other than 0, makes RegImportMakeRegFile use DeleteCB.
			RegImportProc(owner, instId, mfdFileName, 1);
		}

		private static void RegImportProc(
			IWin32Window owner,
			string instId, string mfdFileName, int mode) {
	
			// MFDファイル名をREGファイル名に変換
			string regFileName = RegImportMakeFileName(mfdFileName);
			// An empty name means either no ".mfd" was found or a stale .reg file could not be
			// removed, so nothing is written or imported.
			if (regFileName.Length <= 0) {
				return;
			}
			// REGファイルを作成する
			if (!RegImportMakeRegFile(instId, mfdFileName, regFileName, mode)) {
				// The reg command is started only after the converted file exists.
				return;
			}
			// reg importを実行する。
			ProcessExtendBase po = new ProcessExtendBase(owner);
			po.Hidden     = true;
			po.FileName   = "reg";
			po.FilePath   = "\"" + po.FileName + "\"";
			po.Arguments  = "import";
			po.Arguments  = regFileName;
			po.Execute();
		}

		private static string RegImportMakeFileName(string mfdFileName) {
			// The match ignores case, so ".MFD" is found too. The last occurrence is used, so
			// "a.mfd.bak" becomes "a.reg".
			int index = mfdFileName.LastIndexOf(".mfd", StringComparison.CurrentCultureIgnoreCase);
			if (index < 0) {
				return "";
			}
			// For example, "C:\x\mfd\a.mfd" becomes "C:\x\mfd\a.reg", and the next step turns it
			// into "C:\x\reg\a.reg".
			string s = mfdFileName.Substring(0, index) + ".reg";
			// ファイルパス中のmfdフォルダを、regフォルダに変更する。
			s = s.Replace("\\mfd\\", "\\reg\\");
			// 同名ファイルがあれば削除する
			if (File.Exists(s)) {
				// ファイルを削除する
				File.Delete(s);
				// 削除に失敗したかも？
				if (File.Exists(s)) {
					// The file is still there after the delete, so the empty-string failure signal
					// is returned to RegImportProc.
					return "";
				}
			}
			return s;
		}

		/// <summary>
		/// Returns true only when tName exists after CopyMain runs. Because RegImportMakeFileName
		/// already deleted any earlier file, that means this conversion wrote it.
		/// </summary>
		private static bool RegImportMakeRegFile(
			string instId, string fName ,string tName, int mode) {

			// デバイスインスタンスIDの\を#に置換する
			string devId = instId.Replace('\\', '#');
			// ファイル変換
			RegImportFileCopy fc = new RegImportFileCopy();
			if (mode == 0) {
				fc.CopyMain(
					fName,							// 変換元ファイル名
					tName,							// 変換先ファイル名
					fc.EntryCB,						// 変換用コールバック関数
					devId);							// デバイスインスタンスID
			}
			else {
				fc.CopyMain(
					fName,							// 変換元ファイル名
					tName,							// 変換先ファイル名
					fc.DeleteCB,						// 変換用コールバック関数
					devId);							// デバイスインスタンスID
			}

			// 変換結果出力ファイルが作成されていなかったら失敗。
			if (!File.Exists(tName)) {
				return false;
			}
			return true;
		}
	}
}

//--------------------------------------------------
namespace MultiMonitorControler.ProcessExtend {
	public static class Calibration {
		/// <summary>
		/// Returns true only when the CabPopupWindowDisable byte under the driver's Device key
		/// equals exactly 0x01. Any other byte gives false.
		/// </summary>
		private static bool CabPopupWindowDisable() {
			RegistryController TPinfo = new
				RegistryController(@"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters\Device");
			byte CabPopupWindowDisable = TPinfo.GetByte("CabPopupWindowDisable", 0x00);

			if (CabPopupWindowDisable == 0x01) {
				return true;
			} else {
				return false;
			}
		}
		/// <summary>
		/// Runs ExecuteCalibration.exe from the bin path with the instance path and "entry". Reset,
		/// Confirm, Entry9Point and GestureCalibration differ only in the keyword and the resource
		/// texts.
		/// </summary>
		public static void Entry
			(IWin32Window owner,string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + "ExecuteCalibration.exe";
			pex.FilePath  = @"""" + pex.FileName + @"""";
			pex.Arguments =
				DeviceInstancePath;
			pex.Arguments = "entry";
			if (!pex.FileExists(Resources.TITLE_Cab, Resources.ExecuteNG_Calibration)) {
				return;
			}
			// When the registry flag is set, Execute receives empty title and message strings
			// instead of the calibration texts.
			if (CabPopupWindowDisable()) {
				pex.Execute(string.Empty, string.Empty);
			}else{
				pex.Execute(Resources.TITLE_Cab, Resources.BatOP_Calibration);
			}
		}
		public static void Reset
			(IWin32Window owner,string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + "ExecuteCalibration.exe";
			pex.FilePath  = @"""" + pex.FileName + @"""";
			pex.Arguments =
				DeviceInstancePath;
			pex.Arguments = "reset";
			if (!pex.FileExists(Resources.TITLE_Reset, Resources.ExecuteNG_Reset)) {
				return;
			}
			if (CabPopupWindowDisable()) {
				pex.Execute(string.Empty, string.Empty);
			} else {
				pex.Execute(Resources.TITLE_Reset, Resources.BatOP_Reset);
			}
		}
		public static void Confirm
			(IWin32Window owner,string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + "ExecuteCalibration.exe";
			pex.FilePath  = @"""" + pex.FileName + @"""";
			pex.Arguments =
				DeviceInstancePath;
			pex.Arguments = "confirm";
			if (!pex.FileExists(Resources.TITLE_Confirm, Resources.ExecuteNG_Confirm)) {
				return;
			}
			if (CabPopupWindowDisable()) {
				pex.Execute(string.Empty, string.Empty);
			} else {
				pex.Execute(Resources.TITLE_Confirm, Resources.BatOP_Confirm);
			}
		}
		/// <summary>
		/// Uses the same title and error texts as Entry, with the "entry9point" keyword.
		/// </summary>
		public static void Entry9Point
			(IWin32Window owner,string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + "ExecuteCalibration.exe";
			pex.FilePath  = @"""" + pex.FileName + @"""";
			pex.Arguments =
				DeviceInstancePath;
			pex.Arguments = "entry9point";
			if (!pex.FileExists(Resources.TITLE_Cab, Resources.ExecuteNG_Calibration)) {
				return;
			}
			if (CabPopupWindowDisable()) {
				pex.Execute(string.Empty, string.Empty);
			} else {
				pex.Execute(Resources.TITLE_Cab, Resources.BatOP_Calibration);
			}
		}
		/// <summary>
		/// Uses the same title and error texts as Entry, with the "gesture" keyword.
		/// </summary>
		public static void GestureCalibration
			(IWin32Window owner,string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + "ExecuteCalibration.exe";
			pex.FilePath  = @"""" + pex.FileName + @"""";
			pex.Arguments =
				DeviceInstancePath;
			pex.Arguments = "gesture";
			if (!pex.FileExists(Resources.TITLE_Cab, Resources.ExecuteNG_Calibration)) {
				return;
			}
			if (CabPopupWindowDisable()) {
				pex.Execute(string.Empty, string.Empty);
			} else {
				pex.Execute(Resources.TITLE_Cab, Resources.BatOP_Calibration);
			}
		}
	}
}

namespace MultiMonitorControler.ProcessExtend {
	public static class MonitrMapping {
		public static void ExecuteMapping(IWin32Window owner) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			// Both the executable name and the mode argument come from application settings, not
			// literals.
			pex.FileName = info.data().getBinPath + @"\" + Settings.Default.MonitorMappingName;
			pex.FilePath = @"""" + pex.FileName + @"""";
			pex.Arguments = "NONE";
			pex.Arguments = Settings.Default.MonitorMappingMode;
			if (!pex.FileExists(Resources.TITLE_Mapping, Resources.ExecuteNG_MonitorMapping)) {
				return;
			}
			// Unlike Calibration, no registry flag is read here, so the mapping texts are always
			// passed to Execute.
			pex.Execute(Resources.TITLE_Mapping, Resources.BatOP_MonitorMapping);
		}
	}
}

namespace MultiMonitorControler.ProcessExtend {
	public static class TPMaintanace {
		public static void ExecuteTPMaintanace(IWin32Window owner, string DeviceInstancePath) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfoBase info = new AppInfoBase();
			// TPOffset.exe comes from the maintenance program path rather than the bin path, and
			// FilePath is used without added quotes.
			pex.FileName = info.getTPMaintenanceProgramPath + @"\" + "TPOffset.exe";
			pex.FilePath = pex.FileName;
			pex.Arguments = DeviceInstancePath;
			pex.Arguments = "";
			if (!pex.FileExists(Resources.TPM_Title, Resources.TPM_ExecuteInfoNG)) {
				return;
			}
			pex.Execute(Resources.TPM_Title, Resources.TPM_StateTPMaintenanceBusy);
		}
	}
}

namespace MultiMonitorControler.ProcessExtend {
	public static class Uninstall {
		/// <summary>
		/// Returns true only when the uninstaller file exists and Execute reports success. A
		/// missing file returns false after the FileExists check.
		/// </summary>
		public static bool ExecuteUninstall(IWin32Window owner, string instId, string infName, string type) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + Settings.Default.UninstallerName;
			pex.FilePath = @"""" + pex.FileName + @"""";
			pex.Arguments = instId;
			pex.Arguments = infName;
			pex.Arguments = type;
			pex.Arguments = Settings.Default.UninstallerMode;
			if (!pex.FileExists(Resources.TITLE_Uninstall, Resources.UninstallFailed)) {
				return false;
			}
			if (pex.Execute(null, null)) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// Works like ExecuteUninstall, but the last argument is the literal "delete" instead of
		/// the configured uninstaller mode.
		/// </summary>
		public static bool ExecuteDelete(IWin32Window owner, string instId, string infName, string type) {
			ProcessExtendBase pex = new ProcessExtendBase(owner);
			AppInfo info = new AppInfo();
			pex.FileName = info.data().getBinPath + @"\" + Settings.Default.UninstallerName;
			pex.FilePath = @"""" + pex.FileName + @"""";
			pex.Arguments = instId;
			pex.Arguments = infName;
			pex.Arguments = type;
			pex.Arguments = "delete";
			if (!pex.FileExists(Resources.TITLE_Uninstall, Resources.UninstallFailed)) {
				return false;
			}
			if (pex.Execute(null, null)) {
				return true;
			}
			return false;
		}
	}
}
//-------------------------------------------------------------
