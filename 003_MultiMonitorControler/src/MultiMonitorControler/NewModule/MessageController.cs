using System.Windows.Forms;
using MultiMonitorControler.AppInformation;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// メッセージ記述用
    /// </summary>
    public class MessageController
    {
        /// <summary>
        /// デバッグ
        /// </summary>
        /// <param name="message"></param>
        public static void WriteLine(string message)
        {
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static DialogResult MessageBox(string Title, string Message)
        {
            // This shows a plain OK box with no icon. The title comes first in the parameters here
            // but second in MessageBox.Show.
            return System.Windows.Forms.MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static DialogResult WarningMessageBox(string Title, string Message)
        {
            // Same as MessageBox, but it shows the exclamation (warning) icon.
            return System.Windows.Forms.MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 情報
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static DialogResult InformationMessageBox(string Title, string Message)
        {
            // Same as MessageBox, but it shows the information icon.
            return System.Windows.Forms.MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 二択
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static DialogResult QuestionMessageBox(string Title, string Message)
        {
            // The caller must check for DialogResult.Yes or DialogResult.No.
            return System.Windows.Forms.MessageBox.Show(Message, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

    }
}
