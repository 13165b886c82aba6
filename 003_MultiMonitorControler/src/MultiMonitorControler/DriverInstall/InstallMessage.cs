/*
 * Shows the user dialogs for installing. Each method builds its text from localized resource
 * strings and shows a Windows Forms message box titled with the TITLE_Install resource. When
 * AppGlobal.externalResident is set, every method returns before showing anything. In that case
 * the three query methods return false, the same as a No answer. The methods hold no state, so
 * they can be called in any order, and each box blocks until the user closes it.
 */
using System;
using System.Windows.Forms;
using ThreaderLib;
using DriverStoreEntry;
using MultiMonitorControler.DeviceInfomation;

namespace MultiMonitorControler.DriverInstall
{
    class InstallMessage
    {

        public InstallMessage()
        {
        }

        /// <summary>
        /// Warning built from the DeviceToBeInstalledIsNotSelected and
        /// SelectTouchPanelControllerOrCOMPort strings, each followed by a newline.
        /// </summary>
        public void InstallNotSelect()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.DeviceToBeInstalledIsNotSelected + "\n";
            buf += Properties.Resources.SelectTouchPanelControllerOrCOMPort + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Warning that pairs TheSelectedDeviceIsNotOperatingProperly with
        /// PleaseCheckDeviceConnections.
        /// </summary>
        public void InstallNotStart()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.TheSelectedDeviceIsNotOperatingProperly + "\n";
            buf += Properties.Resources.PleaseCheckDeviceConnections + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Warning with only the PleaseCheckDeviceConnections line, which is the second half of
        /// InstallNotStart's text.
        /// </summary>
        public void InstallNotComPortConnect()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.PleaseCheckDeviceConnections + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Yes/No question; only a Yes answer returns true, and any other result counts as
        /// declining.
        /// </summary>
        public Boolean InstallQueryStart()
        {
            if (AppGlobal.externalResident)
            {
                return false;
            }
            if (DialogResult.Yes == MessageBox.Show(Properties.Resources.DoYouWantToStartInstall, Properties.Resources.TITLE_Install, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as InstallQueryStart, using the DoYouWantToStartMouseInstall text.
        /// </summary>
        public Boolean InstallMouseQueryStart()
        {
            if (AppGlobal.externalResident)
            {
                return false;
            }
            if (DialogResult.Yes == MessageBox.Show(Properties.Resources.DoYouWantToStartMouseInstall, Properties.Resources.TITLE_Install, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as InstallQueryStart, using the DoYouWantToStartMouseOnlyInstall text.
        /// </summary>
        public Boolean InstallMouseOnlyQueryStart()
        {
            if (AppGlobal.externalResident)
            {
                return false;
            }
            if (DialogResult.Yes == MessageBox.Show(Properties.Resources.DoYouWantToStartMouseOnlyInstall, Properties.Resources.TITLE_Install, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Information box with InstallHasBeenCompleted, a blank line, then PleaseRestartThePC.
        /// </summary>
        public void InstallFinish()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.InstallHasBeenCompleted + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseRestartThePC + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows exactly the same text, title and icon as InstallFinish.
        /// </summary>
        public void InstallReboot()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.InstallHasBeenCompleted + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseRestartThePC + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Error box with ConfigurationFileIsNotFound, a blank line, then
        /// PleaseReinstallTheSettingTool.
        /// </summary>
        public void InstallInfFileNone()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.ConfigurationFileIsNotFound + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseReinstallTheSettingTool + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error box laid out like InstallInfFileNone, with
        /// RegistryConfigurationFileForInitialRegistryIsNotFound as its first line.
        /// </summary>
        public void InstallDefaultRegFile()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.RegistryConfigurationFileForInitialRegistryIsNotFound + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseReinstallTheSettingTool + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error box with InstallFailed, a blank line, then PleaseRestartThePC.
        /// </summary>
        public void InstallError()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.InstallFailed + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseRestartThePC + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error box with three parts separated by blank lines: the
        /// EitherDoNotInstallWasSelectedInWindowsSecurityOrFailedToValidatePublisherOfDriver
        /// string, PartOfInstallIsBeingUninstalled, and PleaseRestartThePC.
        /// </summary>
        public void InstallCancel()
        {
            if (AppGlobal.externalResident)
            {
                return;
            }
            string buf = "";
            buf += Properties.Resources.EitherDoNotInstallWasSelectedInWindowsSecurityOrFailedToValidatePublisherOfDriver + "\n";
            buf += "\n";
            buf += Properties.Resources.PartOfInstallIsBeingUninstalled + "\n";
            buf += "\n";
            buf += Properties.Resources.PleaseRestartThePC + "\n";
            MessageBox.Show(buf, Properties.Resources.TITLE_Install, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
