/*
 * Shows the message boxes of the driver uninstall flow: a warning when no device is selected, two
 * Yes/No prompts before starting, and completion or failure notices that ask for a restart. Every
 * method first checks AppGlobal.externalResident and shows nothing when it is set. The two query
 * methods then return false, just as if No had been clicked. All texts and the shared title come
 * from Properties.Resources.
 */
using System.Windows.Forms;

namespace MultiMonitorControler.DriverUninstall
{
	// ***********************************************************************
	// Entry
	// ***********************************************************************
	class UninstallMessage
	{
		public UninstallMessage()
		{
		}

		public void UninstallNotSelect()
		{
			if(AppGlobal.externalResident) {
				return;
			}
			MessageBox.Show(
				Properties.Resources.DeviceToBeUninstalledIsNotSelected,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning	//Exclamation
			);
		}

		/// <summary>
		/// Builds the not-operating line, a blank line and the start question into one message.
		/// Only a Yes click returns true.
		/// </summary>
		public bool UninstallQueryNotStart()
		{
			if(AppGlobal.externalResident) {
				return false;
			}
			string message = "";
			message = message + Properties.Resources.TheSelectedDeviceIsNotOperatingProperly + "\n";
			message = message + "\n";
			message = message + Properties.Resources.DoYouWantToStartUninstall + "\n";
			DialogResult ret = MessageBox.Show(
				message,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
			);
			if(ret == DialogResult.Yes) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same question as UninstallQueryStart's caller expects for a working device, without the
		/// not-operating line. Only Yes returns true.
		/// </summary>
		public bool UninstallQueryStart()
		{
			if(AppGlobal.externalResident) {
				return false;
			}
			DialogResult ret = MessageBox.Show(
				Properties.Resources.DoYouWantToStartUninstall,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
			);
			if(ret == DialogResult.Yes) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// Completed line, blank line, restart request, shown with the information icon.
		/// </summary>
		public void UninstallFinish()
		{
			if(AppGlobal.externalResident) {
				return;
			}
			string message = "";
			message = message + Properties.Resources.UninstallHasBeenCompleted + "\n";
			message = message + "\n";
			message = message + Properties.Resources.PleaseRestartThePC + "\n";
			MessageBox.Show(
				message,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information 	//Asterisk
			);
		}

		/// <summary>
		/// Same layout as UninstallFinish but with the failure text and the error icon.
		/// </summary>
		public void UninstallError()
		{
			if(AppGlobal.externalResident) {
				return;
			}
			string message = "";
			message = message + Properties.Resources.UninstallFailed + "\n";
			message = message + "\n";
			message = message + Properties.Resources.PleaseRestartThePC + "\n";
			MessageBox.Show(
				message,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error	//Hand
			);
		}
	}
}
