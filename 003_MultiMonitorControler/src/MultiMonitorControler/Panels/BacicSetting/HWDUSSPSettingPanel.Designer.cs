namespace MultiMonitorControler.Panels.BacicSetting
{
    partial class HWDUSSPSettingPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWDUSSPSettingPanel));
            this.groupBoxHW_DUS_Setting = new System.Windows.Forms.GroupBox();
            this.labelHW_DUS_SPI_M1 = new System.Windows.Forms.Label();
            this.numericUpDownHW_DUS_SPI_M1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHW_DUS_SPI_M0 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHW_DUS_SP = new System.Windows.Forms.NumericUpDown();
            this.labelHW_DUS_SPI_M0 = new System.Windows.Forms.Label();
            this.labelHW_DUS_SP = new System.Windows.Forms.Label();
            this.buttonHW_DUS_Entry = new System.Windows.Forms.Button();
            this.groupBoxHW_DUS_Calibration = new System.Windows.Forms.GroupBox();
            this.buttonHW_DUS_Calibration = new System.Windows.Forms.Button();
            this.labelHW_DUS_Calibration = new System.Windows.Forms.Label();
            this.groupBoxHW_DUS_Reset = new System.Windows.Forms.GroupBox();
            this.buttonHW_DUS_Reset = new System.Windows.Forms.Button();
            this.labelHW_DUS_Reset = new System.Windows.Forms.Label();
            this.buttonHW_DUS_CabEntry = new System.Windows.Forms.Button();
            this.buttonHW_DUS_CabClear = new System.Windows.Forms.Button();
            this.buttonHW_DUS_CabOn = new System.Windows.Forms.Button();
            this.buttonHW_DUS_CabOff = new System.Windows.Forms.Button();
            this.buttonHW_DUS_DevCabOff = new System.Windows.Forms.Button();
            this.buttonHW_DUS_DevCabOn = new System.Windows.Forms.Button();
            this.groupBoxHW_DUS_Setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SPI_M1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SPI_M0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SP)).BeginInit();
            this.groupBoxHW_DUS_Calibration.SuspendLayout();
            this.groupBoxHW_DUS_Reset.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxHW_DUS_Setting
            // 
            this.groupBoxHW_DUS_Setting.Controls.Add(this.labelHW_DUS_SPI_M1);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.numericUpDownHW_DUS_SPI_M1);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.numericUpDownHW_DUS_SPI_M0);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.numericUpDownHW_DUS_SP);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.labelHW_DUS_SPI_M0);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.labelHW_DUS_SP);
            this.groupBoxHW_DUS_Setting.Controls.Add(this.buttonHW_DUS_Entry);
            resources.ApplyResources(this.groupBoxHW_DUS_Setting, "groupBoxHW_DUS_Setting");
            this.groupBoxHW_DUS_Setting.Name = "groupBoxHW_DUS_Setting";
            this.groupBoxHW_DUS_Setting.TabStop = false;
            // 
            // labelHW_DUS_SPI_M1
            // 
            resources.ApplyResources(this.labelHW_DUS_SPI_M1, "labelHW_DUS_SPI_M1");
            this.labelHW_DUS_SPI_M1.Name = "labelHW_DUS_SPI_M1";
            // 
            // numericUpDownHW_DUS_SPI_M1
            // 
            resources.ApplyResources(this.numericUpDownHW_DUS_SPI_M1, "numericUpDownHW_DUS_SPI_M1");
            this.numericUpDownHW_DUS_SPI_M1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHW_DUS_SPI_M1.Name = "numericUpDownHW_DUS_SPI_M1";
            // 
            // numericUpDownHW_DUS_SPI_M0
            // 
            resources.ApplyResources(this.numericUpDownHW_DUS_SPI_M0, "numericUpDownHW_DUS_SPI_M0");
            this.numericUpDownHW_DUS_SPI_M0.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHW_DUS_SPI_M0.Name = "numericUpDownHW_DUS_SPI_M0";
            // 
            // numericUpDownHW_DUS_SP
            // 
            resources.ApplyResources(this.numericUpDownHW_DUS_SP, "numericUpDownHW_DUS_SP");
            this.numericUpDownHW_DUS_SP.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownHW_DUS_SP.Name = "numericUpDownHW_DUS_SP";
            // 
            // labelHW_DUS_SPI_M0
            // 
            resources.ApplyResources(this.labelHW_DUS_SPI_M0, "labelHW_DUS_SPI_M0");
            this.labelHW_DUS_SPI_M0.Name = "labelHW_DUS_SPI_M0";
            // 
            // labelHW_DUS_SP
            // 
            resources.ApplyResources(this.labelHW_DUS_SP, "labelHW_DUS_SP");
            this.labelHW_DUS_SP.Name = "labelHW_DUS_SP";
            // 
            // buttonHW_DUS_Entry
            // 
            resources.ApplyResources(this.buttonHW_DUS_Entry, "buttonHW_DUS_Entry");
            this.buttonHW_DUS_Entry.Name = "buttonHW_DUS_Entry";
            this.buttonHW_DUS_Entry.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_Entry.Click += new System.EventHandler(this.buttonHW_DUS_Entry_Click);
            // 
            // groupBoxHW_DUS_Calibration
            // 
            this.groupBoxHW_DUS_Calibration.Controls.Add(this.buttonHW_DUS_Calibration);
            this.groupBoxHW_DUS_Calibration.Controls.Add(this.labelHW_DUS_Calibration);
            resources.ApplyResources(this.groupBoxHW_DUS_Calibration, "groupBoxHW_DUS_Calibration");
            this.groupBoxHW_DUS_Calibration.Name = "groupBoxHW_DUS_Calibration";
            this.groupBoxHW_DUS_Calibration.TabStop = false;
            // 
            // buttonHW_DUS_Calibration
            // 
            resources.ApplyResources(this.buttonHW_DUS_Calibration, "buttonHW_DUS_Calibration");
            this.buttonHW_DUS_Calibration.Name = "buttonHW_DUS_Calibration";
            this.buttonHW_DUS_Calibration.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_Calibration.Click += new System.EventHandler(this.buttonHW_DUS_Calibration_Click);
            // 
            // labelHW_DUS_Calibration
            // 
            resources.ApplyResources(this.labelHW_DUS_Calibration, "labelHW_DUS_Calibration");
            this.labelHW_DUS_Calibration.Name = "labelHW_DUS_Calibration";
            // 
            // groupBoxHW_DUS_Reset
            // 
            this.groupBoxHW_DUS_Reset.Controls.Add(this.buttonHW_DUS_Reset);
            this.groupBoxHW_DUS_Reset.Controls.Add(this.labelHW_DUS_Reset);
            resources.ApplyResources(this.groupBoxHW_DUS_Reset, "groupBoxHW_DUS_Reset");
            this.groupBoxHW_DUS_Reset.Name = "groupBoxHW_DUS_Reset";
            this.groupBoxHW_DUS_Reset.TabStop = false;
            // 
            // buttonHW_DUS_Reset
            // 
            resources.ApplyResources(this.buttonHW_DUS_Reset, "buttonHW_DUS_Reset");
            this.buttonHW_DUS_Reset.Name = "buttonHW_DUS_Reset";
            this.buttonHW_DUS_Reset.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_Reset.Click += new System.EventHandler(this.buttonHW_DUS_Reset_Click);
            // 
            // labelHW_DUS_Reset
            // 
            resources.ApplyResources(this.labelHW_DUS_Reset, "labelHW_DUS_Reset");
            this.labelHW_DUS_Reset.Name = "labelHW_DUS_Reset";
            // 
            // buttonHW_DUS_CabEntry
            // 
            resources.ApplyResources(this.buttonHW_DUS_CabEntry, "buttonHW_DUS_CabEntry");
            this.buttonHW_DUS_CabEntry.Name = "buttonHW_DUS_CabEntry";
            this.buttonHW_DUS_CabEntry.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_CabEntry.Click += new System.EventHandler(this.buttonHW_DUS_CabEntry_Click);
            // 
            // buttonHW_DUS_CabClear
            // 
            resources.ApplyResources(this.buttonHW_DUS_CabClear, "buttonHW_DUS_CabClear");
            this.buttonHW_DUS_CabClear.Name = "buttonHW_DUS_CabClear";
            this.buttonHW_DUS_CabClear.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_CabClear.Click += new System.EventHandler(this.buttonHW_DUS_CabClear_Click);
            // 
            // buttonHW_DUS_CabOn
            // 
            resources.ApplyResources(this.buttonHW_DUS_CabOn, "buttonHW_DUS_CabOn");
            this.buttonHW_DUS_CabOn.Name = "buttonHW_DUS_CabOn";
            this.buttonHW_DUS_CabOn.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_CabOn.Click += new System.EventHandler(this.buttonHW_DUS_CabOn_Click);
            // 
            // buttonHW_DUS_CabOff
            // 
            resources.ApplyResources(this.buttonHW_DUS_CabOff, "buttonHW_DUS_CabOff");
            this.buttonHW_DUS_CabOff.Name = "buttonHW_DUS_CabOff";
            this.buttonHW_DUS_CabOff.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_CabOff.Click += new System.EventHandler(this.buttonHW_DUS_CabOff_Click);
            // 
            // buttonHW_DUS_DevCabOff
            // 
            resources.ApplyResources(this.buttonHW_DUS_DevCabOff, "buttonHW_DUS_DevCabOff");
            this.buttonHW_DUS_DevCabOff.Name = "buttonHW_DUS_DevCabOff";
            this.buttonHW_DUS_DevCabOff.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_DevCabOff.Click += new System.EventHandler(this.buttonHW_DUS_DevCabOff_Click);
            // 
            // buttonHW_DUS_DevCabOn
            // 
            resources.ApplyResources(this.buttonHW_DUS_DevCabOn, "buttonHW_DUS_DevCabOn");
            this.buttonHW_DUS_DevCabOn.Name = "buttonHW_DUS_DevCabOn";
            this.buttonHW_DUS_DevCabOn.UseVisualStyleBackColor = true;
            this.buttonHW_DUS_DevCabOn.Click += new System.EventHandler(this.buttonHW_DUS_DevCabOn_Click);
            // 
            // HWDUSSPSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonHW_DUS_DevCabOff);
            this.Controls.Add(this.buttonHW_DUS_DevCabOn);
            this.Controls.Add(this.buttonHW_DUS_CabOff);
            this.Controls.Add(this.buttonHW_DUS_CabOn);
            this.Controls.Add(this.buttonHW_DUS_CabClear);
            this.Controls.Add(this.buttonHW_DUS_CabEntry);
            this.Controls.Add(this.groupBoxHW_DUS_Reset);
            this.Controls.Add(this.groupBoxHW_DUS_Calibration);
            this.Controls.Add(this.groupBoxHW_DUS_Setting);
            this.Name = "HWDUSSPSettingPanel";
            resources.ApplyResources(this, "$this");
            this.groupBoxHW_DUS_Setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SPI_M1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SPI_M0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_DUS_SP)).EndInit();
            this.groupBoxHW_DUS_Calibration.ResumeLayout(false);
            this.groupBoxHW_DUS_Calibration.PerformLayout();
            this.groupBoxHW_DUS_Reset.ResumeLayout(false);
            this.groupBoxHW_DUS_Reset.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHW_DUS_Setting;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_DUS_SPI_M1;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_DUS_SPI_M0;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_DUS_SP;
        private System.Windows.Forms.Label labelHW_DUS_SPI_M0;
        private System.Windows.Forms.Label labelHW_DUS_SP;
        private System.Windows.Forms.Button buttonHW_DUS_Entry;
        private System.Windows.Forms.GroupBox groupBoxHW_DUS_Calibration;
        private System.Windows.Forms.Button buttonHW_DUS_Calibration;
        private System.Windows.Forms.Label labelHW_DUS_Calibration;
        private System.Windows.Forms.GroupBox groupBoxHW_DUS_Reset;
        private System.Windows.Forms.Button buttonHW_DUS_Reset;
        private System.Windows.Forms.Label labelHW_DUS_Reset;
        private System.Windows.Forms.Label labelHW_DUS_SPI_M1;
        private System.Windows.Forms.Button buttonHW_DUS_CabEntry;
        private System.Windows.Forms.Button buttonHW_DUS_CabClear;
        private System.Windows.Forms.Button buttonHW_DUS_CabOn;
        private System.Windows.Forms.Button buttonHW_DUS_CabOff;
        private System.Windows.Forms.Button buttonHW_DUS_DevCabOff;
        private System.Windows.Forms.Button buttonHW_DUS_DevCabOn;
    }
}
