/*
 * A modeless message window. Its title and text are stored first and applied on initialisation,
 * and it is shown and hidden through wrappers that swallow errors. It is closed through CallClose,
 * because a close is refused while the window is visible.
 */
using System;
using System.Windows.Forms;

namespace MultiMonitorControler.Forms
{
    public partial class MessageForm : Form
    {
        private IWin32Window saveOwner;

        /// <summary>
        /// True only while FormShow or FormHide is running; each resets it in finally, so it reads
        /// false at any other time.
        /// </summary>
        private bool bFormState;
        //'*******  モーダルレス動作　フォーム開放状態保持フラグ  *******
        private bool setFormState
        {
            set { bFormState = value; }
        }
        public bool getFormState
        {
            get { return bFormState; }
        }

        public MessageForm(IWin32Window owner)
        {
            InitializeComponent();
            saveOwner =owner;
        }

        //フォームが開放された状態は無しと見做す。
        private string pTitle = "";
        public string setTitle
        {
            set { pTitle = value; }
        }
        public string getTitle
        {
            get { return pTitle; }
        }
        private string pMsg = "";
        public string setMsg
        {
            set { pMsg = value; }
        }
        public string getMsg
        {
            get { return pMsg; }
        }

        /// <summary>
        /// Writes the label directly without touching pMsg, so a later MessageInit overwrites this
        /// text with the stored message.
        /// </summary>
        public string Message
        {
            set { label1.Text = value; }
        }

        public void MessageInit()
        {
            //'  LOCKOPの場合は、NEWでForm表示されていることがありえ、前情報が残っているため、再表示初期化必要
            MessageInitSub();
        }


        /// <summary>
        /// Null arguments are stored as empty strings before being applied to the caption and
        /// label.
        /// </summary>
        public void MessageInit(string title, string msg) {
            setTitle = title != null ? title : "";
            setMsg = msg != null ? msg : "";
            MessageInitSub();
        }


        private void MessageInitSub()
        {
            this.Text = getTitle;
            label1.Text = getMsg;
          
        }

        public bool FormShow()
        {
            setFormState = true;
            try
            {
                // With no owner passed to the constructor, the form is shown unowned.
                if (saveOwner != null)
                    base.Show(saveOwner);
                else
                    base.Show();
            }
            catch
            {
            }
            finally
            {
                setFormState = false;
            }
            
            // Always true; any exception from Show is discarded.
            return true;
        }



        public bool FormHide()
        {
            setFormState = true;
            try
            {
                this.Visible = false;
                this.Hide();
            }
            catch
            {
            }
            finally
            {
                setFormState = false;
            }
            return true;
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
        }

        private void MessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Visible)
            {
                // Any close attempted while visible is cancelled, which is why CallClose hides the
                // form before calling Close.
                e.Cancel = true;
            }
        }

        //'================================================================================
        //'=
        //'=   機　能   ］  画面クローズ発行関数
        //'=   引　数   ］  P1: In  :
        //'=   戻り値   ］  なし
        //'================================================================================
        public void CallClose()
        {
            try
            {
                // From a non-UI thread the method re-enters itself through Invoke, so the hide and
                // close run on the form's thread.
                if (this.InvokeRequired)
                {
                    //他のスレッドから呼出された場合の処理
                    this.Invoke(new System.Action(CallClose));
                }
                else
                {
                    this.Visible = false;
                    this.Close();
                }

            }
            catch
            {
                
            }
        }

        //モーダル未実装のため、割込みチェックする。
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Restores full opacity whenever it has been set to zero.
            if (0d == this.Opacity)
            {
                this.Opacity = 1d;
            }
        }

    }
}
