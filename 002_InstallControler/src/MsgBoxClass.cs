using System.Windows.Forms;

namespace InstallControler
{
	/// <summary>
	/// Plain message box, used where no owner form is at hand.
	/// </summary>
	public static class MsgBoxClass
	{
		public static DialogResult MsgBoxShow(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(msg, title, buttons, icon);
		}
	}
}
