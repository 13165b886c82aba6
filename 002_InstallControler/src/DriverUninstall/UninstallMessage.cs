/*
 * Shows the uninstall dialogs through MBoxBase.MBoxShow, each built from localized resource
 * strings under the uninstall title.
 */
using System.Windows.Forms;

using InstallControler.Device.Base.Driver.Control;
using InstallControler.Device.Base.Driver;
using InstallControler.Device.Base;
using InstallControler.Device.Base.Driver.Auto;

namespace InstallControler.DriverUninstall
{
    public class UninstallMessage : MBoxBase
	{
		public UninstallMessage()
			: base()
		{
		}
		public void UninstallNotSelect()
		{
			MBoxShow(
				Properties.Resources.DeviceToBeUninstalledIsNotSelected,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}
		/// <summary>
		/// Returns true only when the user answers Yes; any other dialog result gives false.
		/// </summary>
		public bool UninstallQueryNotStart()
		{
			// The message is the not-operating warning, a blank line and then the question, each
			// ending in a newline.
			string msg = "";
			msg += (Properties.Resources.TheSelectedDeviceIsNotOperatingProperly) + "\n";
			msg += "\n";
			msg += (Properties.Resources.DoYouWantToStartUninstall) + "\n";
			if (DialogResult.Yes == MBoxShow(
				msg,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question))
			{
				return true;
			}
			return false;
		}
		public bool UninstallQueryStart()
		{
			if (DialogResult.Yes == MBoxShow(
				Properties.Resources.DoYouWantToStartUninstall,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Finish and error share the restart notice; they differ in their first line and icon.
		/// </summary>
		public void UninstallFinish()
		{
			string msg = "";
			msg += (Properties.Resources.UninstallHasBeenCompleted) + "\n";
			msg += "\n";
			msg += (Properties.Resources.PleaseRestartThePC) + "\n";
			MBoxShow(
				msg,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}
		public void UninstallError()
		{
			string msg = "";
			msg += (Properties.Resources.UninstallFailed) + "\n";
			msg += "\n";
			msg += (Properties.Resources.PleaseRestartThePC) + "\n";
			MBoxShow(
				msg,
				Properties.Resources.TITLE_Uninstall,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}
}
