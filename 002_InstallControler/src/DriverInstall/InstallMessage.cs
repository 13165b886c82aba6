using System.Windows.Forms;
using System.Diagnostics;
using InstallControler.Device.Base;
using InstallControler.Properties;

namespace InstallControler.DriverInstall
{
    /// <summary>
    /// Installer dialogs; each builds text from localized resources and shows it through MBoxShow.
    /// </summary>
    public class InstallMessage : MBoxBase
    {
        public InstallMessage()
        {
        }

        /// <summary>
        /// The device to be installed was not selected
        /// Please select the touch panel controller or COM port
        /// インストールするデバイスが選択されていません
        /// タッチパネルコントローラーかCOMポートを選択してください
        /// </summary>
        public void InstallNotSelect()
        {
            // Lines are joined with "\n", each with a trailing newline.
            string s = "";
            s += Resources.DeviceToBeInstalledIsNotSelected + "\n";
            s += Resources.SelectTouchPanelControllerOrCOMPort + "\n";

            // Please select the touch panel controller
            // タッチパネルコントローラーを選択してください
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The selected device is not operating properly
        /// There may be an problem in the connection or equipment of equipment
        /// Please check device connections
        /// 選択したデバイスが正常に動作していません
        /// デバイスの接続や設備に問題がある可能性があります
        /// デバイスの接続を確認してください
        /// </summary>
        public void InstallNotStart()
        {
            string s = "";
            s += Resources.TheSelectedDeviceIsNotOperatingProperly + "\n";
            s += Resources.PleaseCheckDeviceConnections + "\n";
            // Exclamation marks user-fixable problems; Error is used for failures.
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        
        }

        /// <summary>
        /// The selected controller is not connected to the COM port
        /// Please check device connections
        /// 選択したコントローラーがCOMポートに接続されていません
        /// デバイスの接続を確認してください
        /// </summary>
        public void InstallNotComPortConnect()
        {
            string s = "";
            s += Resources.TheSelectedControllerIsNotConnectedToTheCOMPort + "\n";
            s += Resources.PleaseCheckDeviceConnections + "\n";
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

        }

        /// <summary>
        /// Do you want to start install?
        /// インストールを開始しますか？
        /// </summary>
        /// <returns></returns>
        public bool InstallQueryStart()
        {
            // Any answer other than Yes, including a failed show, counts as not confirmed.
            if (DialogResult.Yes == MBoxShow(Resources.DoYouWantToStartInstall, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                return true;
            return false;
        }

        /// <summary>
        /// If its mouse, please prompt the restart after the fact you quit the running drivers of mice
        /// マウスの場合は、マウスの動いているドライバーを終了してから事実リスタートするように促してください
        /// </summary>
        /// <returns></returns>
        public bool InstallMouseQueryStart()
        {
            // The prompt text comes from the mouse install resource; the Yes handling is the same
            // as InstallQueryStart.
            if (DialogResult.Yes == MBoxShow(Resources.DoYouWantToStartMouseInstall, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                return true;
            return false;
        }

        /// <summary>
        /// If its mouse, please prompt the restart after the fact you quit the running drivers of mice
        /// マウスの場合は、マウスの動いているドライバーを終了してから事実リスタートするように促してください
        /// </summary>
        /// <returns></returns>
        public bool InstallMouseOnlyQueryStart()
        {
            // Differs from InstallMouseQueryStart only in the resource string used.
            if (DialogResult.Yes == MBoxShow(Resources.DoYouWantToStartMouseOnlyInstall, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                return true;
            return false;
        }

        /// <summary>
        /// Install is completed.
        /// After you restart the PC. Driver will be the applied
        /// インストールが完了しました
        /// 再度PCを起動したあと、ドライバーが適用されます
        /// </summary>
        /// <param name="UninstallMode"></param>
        public void InstallFinish(bool UninstallMode)
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallFinish()");

            string s = "";
            s += Resources.InstallHasBeenCompleted + "\n";
            s += "\n";
            s += Resources.PleaseRestartThePC + "\n";
            // The title follows the mode while the body always uses the install wording.
            MBoxShow(s, (UninstallMode ? Resources.TITLE_Uninstall : Resources.TITLE_Install),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Install is completed.
        /// An error has occurred on the device. So, if you connect the device. please reboot the PC
        /// インストールが完了しました
        /// デバイス上でエラーが起こりました、デバイスを接続している場合はPCを再起動してください
        /// </summary>
        public void InstallReboot()
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallReboot()");

            string s = "";
            s += Resources.InstallHasBeenCompleted + "\n";
            s += "\n";
            s += Resources.PleaseRestartThePC + "\n";
            // The text is the same as InstallFinish; only the trace line and fixed install title
            // differ.
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Setup configuration file is not found
        /// Please reinstall the setting tool
        /// セットアップの構成ファイルが見つかりません
        /// 設定ツールを再インストールしてください
        /// </summary>
        public void InstallInfFileNone()
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallInfFileNone()");

            string s = "";

            // The blank line separates the problem from the requested action.
            s += Resources.ConfigurationFileIsNotFound + "\n";
            s += "\n";
            s += Resources.PleaseReinstallTheSettingTool + "\n";
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Registry configuration file for initial registry is not found
        /// Please reinstall the setting tool
        /// 初期レジストリ用のレジストリの構成ファイルが見つかりません
        /// 設定ツールを再インストールしてください
        /// </summary>
        public void InstallDefaultRegFile()
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallDefaultRegFile()");

            string s = "";

            s += Resources.RegistryConfigurationFileForInitialRegistryIsNotFound + "\n";
            s += "\n";
            s += Resources.PleaseReinstallTheSettingTool + "\n";
            MBoxShow(s, Resources.TITLE_Install,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Install failed.
        /// Please restart PC
        /// インストールに失敗しました
        /// PCを再起動してください
        /// </summary>
        /// <param name="UninstallMode"></param>
        public void InstallError(bool UninstallMode)
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallError()");

            string s = "";

            s += Resources.InstallFailed + "\n";
            s += "\n";
            s += Resources.PleaseRestartThePC + "\n";
            // The same restart request as the success dialogs, but with the Error icon.
            MBoxShow(s, (UninstallMode ? Resources.TITLE_Uninstall : Resources.TITLE_Install),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Either [Do not install] was selected in window's security
        /// or failed to validate Publisher of driver.
        /// Part of install is being uninstalled.
        /// Please restart PC.
        /// ウィンドウのセキュリティで「インストールしない」が選択されているか、
        /// ドライバの発行元情報の認証に失敗しました
        /// インストールの一部がアンインストールされています
        /// PCを再起動してください
        /// </summary>
        /// <param name="UninstallMode"></param>
        public void InstallCancel(bool UninstallMode)
        {
            Trace.WriteLine("TRACE: <><><><><><> InstallMessage::InstallCancel()");

            string s = "";
            // Three parts, each separated by a blank line.
            s += Resources.EitherDoNotInstallWasSelectedInWindowsSecurityOrFailedToValidatePublisherOfDriver + "\n";
            s += "\n";
            s += Resources.PartOfInstallIsBeingUninstalled + "\n";
            s += "\n";
            s += Resources.PleaseRestartThePC + "\n";
            MBoxShow(s, (UninstallMode ? Resources.TITLE_Uninstall : Resources.TITLE_Install),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
