using System.Windows.Forms;
using TouchDeviceClass;
using MultiMonitorControler.Forms;
using MultiMonitorControler.NewModule;

namespace MultiMonitorControler
{
    /// <summary>
    /// A page of the hardware settings: the device it sets, the window that owns its messages, the
    /// wait message while a command runs and the result box.
    /// </summary>
    public class SettingBasePanel : UserControl
    {
        private MessageForm msgForm;

        public IWin32Window owner { get; set; }

        public TouchDevice Device { get; set; }

        public void UpdateDisable(bool disable)
        {
            Enabled = !disable;
        }

        public void ShowMessage(string title, string msg)
        {
            msgForm = new MessageForm(owner);
            msgForm.MessageInit(title, msg);
            msgForm.FormShow();
        }

        public void HideMessage()
        {
            if (null != msgForm)
            {
                msgForm.CallClose();
                msgForm = null;
            }
        }

        public void ShowMessageBox(string title, string msg)
        {
            MessageController.InformationMessageBox(title, msg);
        }
    }
}
