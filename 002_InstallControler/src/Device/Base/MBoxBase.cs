/*
 * Shows message boxes owned by an invisible, topmost form that each instance creates once. If that
 * form cannot be made, calls go to MsgBoxClass.MsgBoxShow instead, and any exception while showing
 * gives DialogResult.Cancel.
 */
using System.Windows.Forms;

namespace InstallControler.Device.Base
{
    public class MBoxBase
    {
        /// <summary>
        /// Null when Init failed, and MBoxShow picks its path by checking it.
        /// </summary>
        private Form frmDummy = null;

        public MBoxBase()
        {
            Init();
        }

        private void Init()
        {
            try
            {
                this.frmDummy = new Form();
                // Opacity 0 hides the form, while Show still makes it a real window that can own
                // the dialog.
                this.frmDummy.Opacity = 0.0;
                this.frmDummy.ControlBox = false;
                this.frmDummy.StartPosition = FormStartPosition.CenterScreen;
                this.frmDummy.TopMost = true;
                this.frmDummy.ShowIcon = false;
                this.frmDummy.ShowInTaskbar = false;
                this.frmDummy.Show();
            }
            catch
            {
                if (frmDummy != null)
                {
                    frmDummy.Dispose();
                    frmDummy = null;
                }
            }
        }

        public DialogResult MBoxShow(string _msg, string _title, MessageBoxButtons _mbb, MessageBoxIcon _mbi)
        {
            // Returned when showing throws, so callers that test for Yes treat a failure as No.
            DialogResult ret = DialogResult.Cancel;
            try
            {
                if (frmDummy != null)
                {
                    ret = MessageBox.Show(this.frmDummy, _msg, _title, _mbb, _mbi);
                }
                else
                {
                    ret = MsgBoxClass.MsgBoxShow(_msg, _title, _mbb, _mbi);
                }
            }
            catch
            {
            }
            return ret;
        }
    }
}
