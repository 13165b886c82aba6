namespace MultiMonitorControler.Panels.BacicSetting
{
    partial class HardwareSettingPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareSettingPanel));
            this.groupBoxHW_Maintenance = new System.Windows.Forms.GroupBox();
            this.labelHW_Maintenance = new System.Windows.Forms.Label();
            this.buttonHW_Maintenance = new System.Windows.Forms.Button();
            this.groupBoxHW_Maintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxHW_Maintenance
            // 
            this.groupBoxHW_Maintenance.Controls.Add(this.labelHW_Maintenance);
            this.groupBoxHW_Maintenance.Controls.Add(this.buttonHW_Maintenance);
            resources.ApplyResources(this.groupBoxHW_Maintenance, "groupBoxHW_Maintenance");
            this.groupBoxHW_Maintenance.Name = "groupBoxHW_Maintenance";
            this.groupBoxHW_Maintenance.TabStop = false;
            // 
            // labelHW_Maintenance
            // 
            resources.ApplyResources(this.labelHW_Maintenance, "labelHW_Maintenance");
            this.labelHW_Maintenance.Name = "labelHW_Maintenance";
            // 
            // buttonHW_Maintenance
            // 
            resources.ApplyResources(this.buttonHW_Maintenance, "buttonHW_Maintenance");
            this.buttonHW_Maintenance.Name = "buttonHW_Maintenance";
            this.buttonHW_Maintenance.UseVisualStyleBackColor = true;
            this.buttonHW_Maintenance.Click += new System.EventHandler(this.buttonHW_Maintenance_Click);
            // 
            // HardwareSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxHW_Maintenance);
            this.Name = "HardwareSettingPanel";
            resources.ApplyResources(this, "$this");
            this.groupBoxHW_Maintenance.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHW_Maintenance;
        private System.Windows.Forms.Label labelHW_Maintenance;
        private System.Windows.Forms.Button buttonHW_Maintenance;
    }
}
