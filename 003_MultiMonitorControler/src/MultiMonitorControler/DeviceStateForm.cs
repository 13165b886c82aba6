/*
 * Shows a list of devices and lets the user refresh it, restart the selected device, and (when
 * enabled) run a maintenance step on it. The constructor only builds the controls; the list
 * controller and the restart helper are created on the first FormShow call, and later calls just
 * refresh the list. Every handler sets setFormState while it works and clears it in a finally
 * block. A restart runs in order: selection and confirmation checks, a progress message, the
 * restart itself, an optional wait and state poll, and then a result dialog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using MultiMonitorControler.Properties;
using MultiMonitorControler.Panels;
using MultiMonitorControler.Forms;
using MultiMonitorControler.DeviceInfomation;
using MultiMonitorControler.ProcessControler;

namespace MultiMonitorControler
{
    public class DeviceStateForm : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button2;
        private ListBox DeviceListBox;
        private Label label1;
        private GroupBox groupBox4;
        private Label label4;
        private Button MaintenanceBtn;
        private Button DeviceRestartBtn;

        // メンテナンス用プロセス実行対応済み 2013/02/26

        private MessageForm msgForm;

        /// <summary>
        /// Null until the first FormShow runs DeviceStateForm_LoadMain, so the refresh and restart
        /// handlers depend on that call having happened; any exception from them is caught and
        /// traced.
        /// </summary>
        private DeviceListCtl dlCtl;
        /// <summary>
        /// Works on the same list box as dlCtl, so it sees the same selection the user makes.
        /// </summary>
        private DeviceRestart.DeviceRestart dRestart;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStateForm));
           this.button2 = new System.Windows.Forms.Button();
           this.DeviceListBox = new System.Windows.Forms.ListBox();
           this.label1 = new System.Windows.Forms.Label();
           this.groupBox4 = new System.Windows.Forms.GroupBox();
           this.label4 = new System.Windows.Forms.Label();
           this.MaintenanceBtn = new System.Windows.Forms.Button();
           this.DeviceRestartBtn = new System.Windows.Forms.Button();
           this.groupBox4.SuspendLayout();
           this.SuspendLayout();
           // 
           // button2
           // 
           resources.ApplyResources(this.button2, "button2");
           this.button2.Name = "button2";
           this.button2.UseVisualStyleBackColor = true;
           this.button2.Click += new System.EventHandler(this.DeviceListUpdate_Click);
           // 
           // DeviceListBox
           // 
           resources.ApplyResources(this.DeviceListBox, "DeviceListBox");
           this.DeviceListBox.FormattingEnabled = true;
           this.DeviceListBox.Name = "DeviceListBox";
           // 
           // label1
           // 
           resources.ApplyResources(this.label1, "label1");
           this.label1.Name = "label1";
           // 
           // groupBox4
           // 
           this.groupBox4.Controls.Add(this.label4);
           this.groupBox4.Controls.Add(this.MaintenanceBtn);
           resources.ApplyResources(this.groupBox4, "groupBox4");
           this.groupBox4.Name = "groupBox4";
           this.groupBox4.TabStop = false;
           // 
           // label4
           // 
           resources.ApplyResources(this.label4, "label4");
           this.label4.Name = "label4";
           // 
           // MaintenanceBtn
           // 
           resources.ApplyResources(this.MaintenanceBtn, "MaintenanceBtn");
           this.MaintenanceBtn.Name = "MaintenanceBtn";
           this.MaintenanceBtn.UseVisualStyleBackColor = true;
           this.MaintenanceBtn.Click += new System.EventHandler(this.MaintenanceBtn_Click);
           // 
           // DeviceRestartBtn
           // 
           resources.ApplyResources(this.DeviceRestartBtn, "DeviceRestartBtn");
           this.DeviceRestartBtn.Name = "DeviceRestartBtn";
           this.DeviceRestartBtn.UseVisualStyleBackColor = true;
           this.DeviceRestartBtn.Click += new System.EventHandler(this.DeviceRestart_Click);
           // 
           // DeviceStateForm
           // 
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
           resources.ApplyResources(this, "$this");
           this.ControlBox = false;
           this.Controls.Add(this.groupBox4);
           this.Controls.Add(this.DeviceRestartBtn);
           this.Controls.Add(this.label1);
           this.Controls.Add(this.DeviceListBox);
           this.Controls.Add(this.button2);
           this.MaximizeBox = false;
           this.MinimizeBox = false;
           this.Name = "DeviceStateForm";
           this.ShowIcon = false;
           this.ShowInTaskbar = false;
           this.groupBox4.ResumeLayout(false);
           this.ResumeLayout(false);
           this.PerformLayout();
        }

        /// <summary>
        /// True until the first FormShow, so the list controller and restart helper are built once
        /// and later shows only refresh the list.
        /// </summary>
        private bool Show1st { get; set; }
        public DeviceStateForm(IWin32Window _owner)
           : base()
        {
            InitializeComponent();

            initialization(this, _owner);

            // Read once here; deviceRestartFinish refreshes the list after a restart only when
            // this is false.
            this.StateCheckMode = Settings.Default.TestStateCheckMode;

            // 最初の表示が[端末状態確認]ボタンの場合
            Show1st = true;

            // ファームダウンロード後のＩＤメンテナンスを使うかどうか 2013/02/26
            bool Maintenance = false;
            // Maintenance is fixed to false here, so the group, label and button stay hidden and
            // the enable loop below does not run.
            this.groupBox4.Visible = Maintenance;
            this.label4.Visible = Maintenance;
            this.MaintenanceBtn.Visible = Maintenance;

            // 1-2. 24095動作概要 [端末状態確認]ボタンタブ
            // より「メンテナンス」のEnabled処理を修正
            if (Maintenance) {
                bool newMaintenance = false;
                // The flags are ORed, so the maintenance controls are enabled if any one
                // controller reports a positive value.
                foreach (int id in ControllerTypeArr) {
                    newMaintenance |= (0 < XMLHWSS.GetTPMaintenanceExec(id));
                }
                this.groupBox4.Enabled = newMaintenance;
                this.label4.Enabled = newMaintenance;
                this.MaintenanceBtn.Enabled = newMaintenance;
            }
        }

        public override bool FormShow()
        {
            // The flag stays set for the whole refresh and is cleared in finally. Exceptions are
            // only traced, so the method returns true whether or not the list loaded.
            setFormState = true;
            try
            {
                // [端末状態確認]ボタン処理修正
                // ウィンドウ詳細表示
                if (Show1st)
                {
                    Show1st = false;
                    DeviceStateForm_LoadMain();
                }
                else
                {
                    // 強制更新
                    dlCtl.Update();
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: DeviceStateForm::FormShow");
            }
            finally {
                setFormState = false;
            }
            return true;
        }

        private void DeviceStateForm_LoadMain()
        {
            try {
                Trace.WriteLine("TRACE: DeviceStateForm::DeviceStateForm_LoadMain() in");

                int target = 8448;
                int listType = 2;

                // 一覧取得＆タイマー設定(リスト取得はWDT時でも行う)
                int sortType = Settings.Default.StateListSortType;
                // The list controller fills DeviceListBox through Display; later refreshes go
                // through its Update method.
                dlCtl = new DeviceListCtl(this, this.DeviceListBox, target, listType, sortType);
                this.dlCtl.Display();

                // Created after dlCtl. If the controller constructor throws, this is skipped and
                // dRestart stays null.
                dRestart = new DeviceRestart.DeviceRestart(this.DeviceListBox);
            }
            catch {
                Trace.WriteLine("CATCH: DeviceStateForm::DeviceStateForm_LoadMain");
            }
        }

        private void DeviceRestart_Click(object sender, EventArgs e)
        {
            setFormState = true;
            try {
                    deviceRestartMain();
            }
            catch
            {
                Trace.WriteLine("CATCH: DeviceStateForm::DeviceRestart_Click");
            }
            finally
            {
                setFormState = false;
            }
        }

        // [端末状態確認]ボタンを押したら
        // 端末状態確認を行う
        private void DeviceListUpdate_Click(object sender, EventArgs e)
        {
            setFormState = true;
            try {
                           dlCtl.Update();
            }
            catch
            {
                Trace.WriteLine("CATCH: DeviceStateForm::DeviceListUpdate_Click");
            }
            finally
            {
                setFormState = false;
            }
        }


        // ファームダウンロード後のＩＤメンテナンスを 実行する（API）
        private void MaintenanceBtn_Click(object sender, EventArgs e)
        {
            // Returns without touching the flag when the setting is off or another operation
            // already holds setFormState, which prevents a second click from running the work
            // twice.
            if (!Settings.Default.TPMaintenanceExecOn) {
                return;
            }
            if (getFormState) {
                return;
            }
            // 先に排他処理を行い、それから時間の掛かる処理を行う。
            // こうしないとユーザーが二重操作する可能性がある。
            setFormState = true;
            // The whole form is disabled during the call and re-enabled in finally, even when an
            // exception is caught.
            this.Enabled = false;
            try
            {
                string target_inst_id = "";
                bool COM_Connect = false;

                // 状態表示がONの状態のままでボタンを押すと処理が滞る。
                // 滞りを防ぐためにONにしているときはOFFにする。
                if (this.Visible) {
                    // 見つかっていないときは-1になる
                    int idx = DeviceListBox.SelectedIndex;
                    // SelectedIndex is -1 with no selection, which gives an empty instance id and
                    // no COM connection; the same happens when the form is hidden.
                    target_inst_id = (0 <= idx) ? dlCtl.getIndexToInstId(idx) : "";
                    COM_Connect = (0 <= idx) ? dlCtl.chkIndexToComConnect(idx) : false;
                }
                MaintenanceOpenMain(target_inst_id, COM_Connect);
            }
            catch
            {
                Trace.WriteLine("CATCH: DeviceStateForm::MaintenanceBtn_Click");
            }
            finally
            {
                this.Enabled = true;
                setFormState = false;
            }
        }



        private void deviceRestartMain()
        {
            // Stops with no message form and no restart when nothing is selected or the user
            // declines.
            if (!deviceRestartBegin()) return;

            string str = "";
            str += Resources.RestartHasStarted + "\n";
            str += "\n";
            str += Resources.PleaseWaitForAWhile + "\n";
            msgForm = new MessageForm(owner);
            msgForm.MessageInit(Resources.TITLE_Restart, str);
            msgForm.FormShow();
            // Starts right after the progress message appears and before the restart call blocks.
            FormSleep fs = new FormSleep(20, 10);
            fs.SleepStart();

            // デバイス再起動
            int restartRet = this.dRestart.Restart(this.dlCtl.getSelectInstId);

            bool timeOutFlg = false;

            // スキャンの 実行
            if(Settings.Default.RestartScanMode != 0){
                Trace.WriteLine("RESTART: NOT SCAN");
            }
            else if (Settings.Default.RestartAfterWait)
            {
                str = "";
                str += Resources.ScanForHardwareChangeHasStarted + "\n";
                str += "\n";
                str += Resources.PleaseWaitForAWhile + "\n";
                msgForm.Message = str;
                fs.SleepStart();
                // Seconds become milliseconds for FormSleep, slept in 100 ms spans; for example, 5
                // seconds gives a Total of 5000.
                int waitTime = Settings.Default.RestartWaitSec * 1000;
                fs.Total = waitTime;
                fs.Span = 100;
                fs.SleepStart();

                // 最大時間
                int timeOut = Settings.Default.RestartStateCheckMaxSec * 1000;
                // チェック間隔
                int span = Settings.Default.RestartStateCheckSpanMSec;
                // ステータスチェック
                if (!this.dRestart.StateCheck(this.dlCtl.getSelectInstId, timeOut, span))
                {
                    // A false result from the state check is reported as a timeout, even when the
                    // restart call itself returned 0.
                    timeOutFlg = true;
                }
            }

            // Runs on every path after the message form was shown. The main form is activated
            // before any result dialog appears.
            msgForm.FormHide();
            msgForm.Dispose();
            Misc.ActivateMainForm();

            deviceRestartFinish(restartRet, timeOutFlg);
        }

        private bool deviceRestartBegin()
        {
            // Only the selection is checked here; the instance id itself is read later through
            // dlCtl.
            int idx = this.DeviceListBox.SelectedIndex;
            // デバイスが選択されていない場合
            if (idx < 0) {
                string str = "";
                str += Resources.DeviceIsNotSelected + "\n";
                str += "\n";
                str += Resources.SelectOneFromTheStatusList + "\n";
                //2012/11/26 DBcontrolが消えた為、変更
                if (!AppGlobal.externalResident) 
                {
                    // In resident mode the warning is skipped, but the method still returns false.
                    MessageBox.Show(str, Resources.TITLE_Restart, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            //2012/11/26 DBcontrolが消えた為、変更
            // 常駐モードの場合は確認無し
            if (AppGlobal.externalResident)
            {
                // In resident mode the restart goes ahead without the Yes/No prompt.
                return true;
            }

            // 確認
            if (DialogResult.No == MessageBox.Show(Resources.DoYouWantToRestartTheDevice, Resources.TITLE_Restart, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks one of three outcomes. Success needs ret 0 with no timeout. Any timeout is
        /// reported as a timeout, whatever ret is. Anything else is a failure. In resident mode
        /// each outcome returns without a dialog, after the optional list refresh.
        /// </summary>
        private void deviceRestartFinish(int ret, bool timeOut)
        {
            // ステータス表示しなくてよいモード（定期スレ致命的、
            // または高速再スキャンモード）である場合、Updateしない。
            if (!this.StateCheckMode){
                // Runs before any dialog, so the list already shows the new state when the message
                // appears.
                dlCtl.Update();
            }

            // A zero result reports completion unless the state check timed out, which reports the
            // timeout.
            if (0 == ret && !timeOut)
            {
                //2012/11/26 DBcontrolが消えた為、変更
                // 常駐モード時は完了メッセージは表示しない
                if (AppGlobal.externalResident)
                {
                    return;
                }

                string str = "";
                str += Resources.DeviceRestartHasBeenCompleted + "\n";
                str += "\n";
                str += Resources.PleaseRestartThePC + "\n";

                MessageBox.Show(str, Resources.TITLE_Restart, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (timeOut) // タイムアウト
            {
                //2012/11/26 DBcontrolが消えた為、変更
                // 常駐モード時はタイムアウトメッセージは表示しない
                if (AppGlobal.externalResident)
                {
                    return;
                }

                string str = "";
                str += Resources.ConfirmationOfDeviceStartTimedOutAfterTheDeviceRestarted + "\n";
                str += "\n";
                str += Resources.PleaseRestartThePC + "\n";

                MessageBox.Show(str, Resources.TITLE_Restart, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                //2012/11/26 DBcontrolが消えた為、変更
                // 常駐モード時は再起動失敗メッセージは表示しない
                if (AppGlobal.externalResident)
                {
                    return;
                }

                string str = "";
                str += Resources.DeviceRestartFailed + "\n";
                str += "\n";
                str += Resources.PleaseRestartThePC + "\n";

                MessageBox.Show(str, Resources.TITLE_Restart, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        }

    }
}
