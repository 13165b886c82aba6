namespace MultiMonitorControler
{
    partial class DeviceAdditionForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdditionForm));
            this.label1 = new System.Windows.Forms.Label();
            this.InstallBtn = new System.Windows.Forms.Button();
            this.UninstallBtn = new System.Windows.Forms.Button();
            this.DeviceListUpdateBtn = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.DeviceList = new MultiMonitorControler.NewModule.DeviceListView();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // InstallBtn
            // 
            resources.ApplyResources(this.InstallBtn, "InstallBtn");
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.UseVisualStyleBackColor = true;
            this.InstallBtn.Click += new System.EventHandler(this.Install_Click);
            // 
            // UninstallBtn
            // 
            resources.ApplyResources(this.UninstallBtn, "UninstallBtn");
            this.UninstallBtn.Name = "UninstallBtn";
            this.UninstallBtn.UseVisualStyleBackColor = true;
            this.UninstallBtn.Click += new System.EventHandler(this.Uninstall_Click);
            // 
            // DeviceListUpdateBtn
            // 
            resources.ApplyResources(this.DeviceListUpdateBtn, "DeviceListUpdateBtn");
            this.DeviceListUpdateBtn.Name = "DeviceListUpdateBtn";
            this.DeviceListUpdateBtn.UseVisualStyleBackColor = true;
            this.DeviceListUpdateBtn.Click += new System.EventHandler(this.DeviceListUpdate_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // DeviceList
            // 
            this.DeviceList.First = "";
            this.DeviceList.HideSelection = false;
            this.DeviceList.iconFocusLeaveOn = false;
            this.DeviceList.iconHeight = 80;
            this.DeviceList.iconName = true;
            this.DeviceList.iconSelection = false;
            this.DeviceList.iconWidth = 80;
            resources.ApplyResources(this.DeviceList, "DeviceList");
            this.DeviceList.MultiSelect = false;
            this.DeviceList.Name = "DeviceList";
            this.DeviceList.UseCompatibleStateImageBehavior = false;
            this.DeviceList.SelectedIndexChanged += new System.EventHandler(this.DeviceList_SelectedIndexChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // DeviceAdditionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.DeviceListUpdateBtn);
            this.Controls.Add(this.UninstallBtn);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.InstallBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DeviceList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceAdditionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DeviceAdditionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button InstallBtn;
        private System.Windows.Forms.Button UninstallBtn;
        private System.Windows.Forms.Button button1;
        private NewModule.DeviceListView DeviceList;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button DeviceListUpdateBtn;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
