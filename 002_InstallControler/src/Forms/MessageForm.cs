/*
 * Shows a fixed, topmost dialog with a title and one text label. The title and message are stored
 * through setTitle and setMsg, and they only reach the window when MessageInit runs. The Message
 * setter instead writes the label at once and leaves the stored text alone. Closing is refused
 * while Opacity is nonzero.
 */
using System;
using System.Windows.Forms;

namespace InstallControler.Forms
{
    public partial class MessageForm : Form
    {
        public MessageForm()
        {
            this.InitializeComponent();
        }

        // - メッセージ直接設定 -
        public String Message
        {
            set
            {
                this.labelWaitMessage.Text = value;
            }
        }

        // --------------------------------------------
        // プロパティ定義
        // --------------------------------------------
        private String pTitle = "";
        private String pMsg = "";

        public String setTitle
        {
            set
            {
                this.pTitle = value;
            }
        }

        public String getTitle
        {
            get
            {
                return this.pTitle;
            }
        }

        public String setMsg
        {
            set
            {
                this.pMsg = value;
            }
        }

        public String getMsg
        {
            get
            {
                return this.pMsg;
            }
        }

        // -------------------------------
        // Forms基本パラメータ初期化
        // -------------------------------
        public void MessageInit()
        {
            // Applies whatever title and message were stored earlier; both start out empty.
            MessageInitSub();
        }
        /// <summary>
        /// Null arguments become empty strings, so MessageInitSub never assigns null to Text.
        /// </summary>
        public void MessageInit(String title , String msg)
        {
            setTitle = ((title != null) ? title : "");
            setMsg = ((msg != null) ? msg : "");

            MessageInitSub();
        }
        private void MessageInitSub()
        {
            // - タイトル -
            this.Text = getTitle;

            // - メッセージ -
            this.labelWaitMessage.Text = getMsg;
        }

        // -------------------------------
        // Opacity 設定：システム系
        // -------------------------------
        // 基本徴フォーム用の設定
        private void MessageForm_Load(object sender, EventArgs e)
        {

        }
        private void MessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close request, including one made from code, is cancelled unless Opacity has
            // been set to 0 first, so callers must drop Opacity before Close.
            if (this.Opacity != 0)
            {
                e.Cancel = true;
            }
        }
    }
}
