using MultiMonitorControler.Properties;
namespace MultiMonitorControler.Panels.BacicSetting
{
    partial class HWMTRSPSettingPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWMTRSPSettingPanel));
            this.groupBoxHW_MTR_Setting = new System.Windows.Forms.GroupBox();
            this.labelHW_MTR_SPI_M1 = new System.Windows.Forms.Label();
            this.numericUpDownHW_MTR_SPI_M1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHW_MTR_SPI_M0 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHW_MTR_SP = new System.Windows.Forms.NumericUpDown();
            this.labelHW_MTR_SPI_M0 = new System.Windows.Forms.Label();
            this.labelHW_MTR_SP = new System.Windows.Forms.Label();
            this.buttonHW_MTR_Entry = new System.Windows.Forms.Button();
            this.groupBoxHW_MTR_Calibration = new System.Windows.Forms.GroupBox();
            this.buttonHW_MTR_Calibration = new System.Windows.Forms.Button();
            this.labelHW_MTR_Calibration = new System.Windows.Forms.Label();
            this.groupBoxHW_MTR_Reset = new System.Windows.Forms.GroupBox();
            this.buttonHW_MTR_Reset = new System.Windows.Forms.Button();
            this.labelHW_MTR_Reset = new System.Windows.Forms.Label();
            this.buttonHW_MTR_CabEntry = new System.Windows.Forms.Button();
            this.buttonHW_MTR_CabClear = new System.Windows.Forms.Button();
            this.buttonHW_MTR_CabOn = new System.Windows.Forms.Button();
            this.buttonHW_MTR_CabOff = new System.Windows.Forms.Button();
            this.buttonHW_MTR_DevCabOff = new System.Windows.Forms.Button();
            this.buttonHW_MTR_DevCabOn = new System.Windows.Forms.Button();
            this.groupBoxHW_MTR_Setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SPI_M1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SPI_M0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SP)).BeginInit();
            this.groupBoxHW_MTR_Calibration.SuspendLayout();
            this.groupBoxHW_MTR_Reset.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxHW_MTR_Setting
            // 
            this.groupBoxHW_MTR_Setting.Controls.Add(this.labelHW_MTR_SPI_M1);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.numericUpDownHW_MTR_SPI_M1);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.numericUpDownHW_MTR_SPI_M0);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.numericUpDownHW_MTR_SP);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.labelHW_MTR_SPI_M0);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.labelHW_MTR_SP);
            this.groupBoxHW_MTR_Setting.Controls.Add(this.buttonHW_MTR_Entry);
            resources.ApplyResources(this.groupBoxHW_MTR_Setting, "groupBoxHW_MTR_Setting");
            this.groupBoxHW_MTR_Setting.Name = "groupBoxHW_MTR_Setting";
            this.groupBoxHW_MTR_Setting.TabStop = false;
            // 
            // labelHW_MTR_SPI_M1
            // 
            resources.ApplyResources(this.labelHW_MTR_SPI_M1, "labelHW_MTR_SPI_M1");
            this.labelHW_MTR_SPI_M1.Name = "labelHW_MTR_SPI_M1";
            // 
            // numericUpDownHW_MTR_SPI_M1
            // 
            resources.ApplyResources(this.numericUpDownHW_MTR_SPI_M1, "numericUpDownHW_MTR_SPI_M1");
            this.numericUpDownHW_MTR_SPI_M1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHW_MTR_SPI_M1.Name = "numericUpDownHW_MTR_SPI_M1";
            // 
            // numericUpDownHW_MTR_SPI_M0
            // 
            resources.ApplyResources(this.numericUpDownHW_MTR_SPI_M0, "numericUpDownHW_MTR_SPI_M0");
            this.numericUpDownHW_MTR_SPI_M0.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHW_MTR_SPI_M0.Name = "numericUpDownHW_MTR_SPI_M0";
            // 
            // numericUpDownHW_MTR_SP
            // 
            resources.ApplyResources(this.numericUpDownHW_MTR_SP, "numericUpDownHW_MTR_SP");
            this.numericUpDownHW_MTR_SP.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownHW_MTR_SP.Name = "numericUpDownHW_MTR_SP";
            // 
            // labelHW_MTR_SPI_M0
            // 
            resources.ApplyResources(this.labelHW_MTR_SPI_M0, "labelHW_MTR_SPI_M0");
            this.labelHW_MTR_SPI_M0.Name = "labelHW_MTR_SPI_M0";
            // 
            // labelHW_MTR_SP
            // 
            resources.ApplyResources(this.labelHW_MTR_SP, "labelHW_MTR_SP");
            this.labelHW_MTR_SP.Name = "labelHW_MTR_SP";
            // 
            // buttonHW_MTR_Entry
            // 
            resources.ApplyResources(this.buttonHW_MTR_Entry, "buttonHW_MTR_Entry");
            this.buttonHW_MTR_Entry.Name = "buttonHW_MTR_Entry";
            this.buttonHW_MTR_Entry.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_Entry.Click += new System.EventHandler(this.buttonHW_MTR_Entry_Click);
            // 
            // groupBoxHW_MTR_Calibration
            // 
            this.groupBoxHW_MTR_Calibration.Controls.Add(this.buttonHW_MTR_Calibration);
            this.groupBoxHW_MTR_Calibration.Controls.Add(this.labelHW_MTR_Calibration);
            resources.ApplyResources(this.groupBoxHW_MTR_Calibration, "groupBoxHW_MTR_Calibration");
            this.groupBoxHW_MTR_Calibration.Name = "groupBoxHW_MTR_Calibration";
            this.groupBoxHW_MTR_Calibration.TabStop = false;
            // 
            // buttonHW_MTR_Calibration
            // 
            resources.ApplyResources(this.buttonHW_MTR_Calibration, "buttonHW_MTR_Calibration");
            this.buttonHW_MTR_Calibration.Name = "buttonHW_MTR_Calibration";
            this.buttonHW_MTR_Calibration.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_Calibration.Click += new System.EventHandler(this.buttonHW_MTR_Calibration_Click);
            // 
            // labelHW_MTR_Calibration
            // 
            resources.ApplyResources(this.labelHW_MTR_Calibration, "labelHW_MTR_Calibration");
            this.labelHW_MTR_Calibration.Name = "labelHW_MTR_Calibration";
            // 
            // groupBoxHW_MTR_Reset
            // 
            this.groupBoxHW_MTR_Reset.Controls.Add(this.buttonHW_MTR_Reset);
            this.groupBoxHW_MTR_Reset.Controls.Add(this.labelHW_MTR_Reset);
            resources.ApplyResources(this.groupBoxHW_MTR_Reset, "groupBoxHW_MTR_Reset");
            this.groupBoxHW_MTR_Reset.Name = "groupBoxHW_MTR_Reset";
            this.groupBoxHW_MTR_Reset.TabStop = false;
            // 
            // buttonHW_MTR_Reset
            // 
            resources.ApplyResources(this.buttonHW_MTR_Reset, "buttonHW_MTR_Reset");
            this.buttonHW_MTR_Reset.Name = "buttonHW_MTR_Reset";
            this.buttonHW_MTR_Reset.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_Reset.Click += new System.EventHandler(this.buttonHW_MTR_Reset_Click);
            // 
            // labelHW_MTR_Reset
            // 
            resources.ApplyResources(this.labelHW_MTR_Reset, "labelHW_MTR_Reset");
            this.labelHW_MTR_Reset.Name = "labelHW_MTR_Reset";
            // 
            // buttonHW_MTR_CabEntry
            // 
            resources.ApplyResources(this.buttonHW_MTR_CabEntry, "buttonHW_MTR_CabEntry");
            this.buttonHW_MTR_CabEntry.Name = "buttonHW_MTR_CabEntry";
            this.buttonHW_MTR_CabEntry.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_CabEntry.Click += new System.EventHandler(this.buttonHW_MTR_CabEntry_Click);
            // 
            // buttonHW_MTR_CabClear
            // 
            resources.ApplyResources(this.buttonHW_MTR_CabClear, "buttonHW_MTR_CabClear");
            this.buttonHW_MTR_CabClear.Name = "buttonHW_MTR_CabClear";
            this.buttonHW_MTR_CabClear.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_CabClear.Click += new System.EventHandler(this.buttonHW_MTR_CabClear_Click);
            // 
            // buttonHW_MTR_CabOn
            // 
            resources.ApplyResources(this.buttonHW_MTR_CabOn, "buttonHW_MTR_CabOn");
            this.buttonHW_MTR_CabOn.Name = "buttonHW_MTR_CabOn";
            this.buttonHW_MTR_CabOn.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_CabOn.Click += new System.EventHandler(this.buttonHW_MTR_CabOn_Click);
            // 
            // buttonHW_MTR_CabOff
            // 
            resources.ApplyResources(this.buttonHW_MTR_CabOff, "buttonHW_MTR_CabOff");
            this.buttonHW_MTR_CabOff.Name = "buttonHW_MTR_CabOff";
            this.buttonHW_MTR_CabOff.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_CabOff.Click += new System.EventHandler(this.buttonHW_MTR_CabOff_Click);
            // 
            // buttonHW_MTR_DevCabOff
            // 
            resources.ApplyResources(this.buttonHW_MTR_DevCabOff, "buttonHW_MTR_DevCabOff");
            this.buttonHW_MTR_DevCabOff.Name = "buttonHW_MTR_DevCabOff";
            this.buttonHW_MTR_DevCabOff.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_DevCabOff.Click += new System.EventHandler(this.buttonHW_MTR_DevCabOff_Click);
            // 
            // buttonHW_MTR_DevCabOn
            // 
            resources.ApplyResources(this.buttonHW_MTR_DevCabOn, "buttonHW_MTR_DevCabOn");
            this.buttonHW_MTR_DevCabOn.Name = "buttonHW_MTR_DevCabOn";
            this.buttonHW_MTR_DevCabOn.UseVisualStyleBackColor = true;
            this.buttonHW_MTR_DevCabOn.Click += new System.EventHandler(this.buttonHW_MTR_DevCabOn_Click);
            // 
            // HWMTRSPSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonHW_MTR_DevCabOff);
            this.Controls.Add(this.buttonHW_MTR_DevCabOn);
            this.Controls.Add(this.buttonHW_MTR_CabOff);
            this.Controls.Add(this.buttonHW_MTR_CabOn);
            this.Controls.Add(this.buttonHW_MTR_CabClear);
            this.Controls.Add(this.buttonHW_MTR_CabEntry);
            this.Controls.Add(this.groupBoxHW_MTR_Reset);
            this.Controls.Add(this.groupBoxHW_MTR_Calibration);
            this.Controls.Add(this.groupBoxHW_MTR_Setting);
            this.Name = "HWMTRSPSettingPanel";
            resources.ApplyResources(this, "$this");
            this.groupBoxHW_MTR_Setting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SPI_M1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SPI_M0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_MTR_SP)).EndInit();
            this.groupBoxHW_MTR_Calibration.ResumeLayout(false);
            this.groupBoxHW_MTR_Calibration.PerformLayout();
            this.groupBoxHW_MTR_Reset.ResumeLayout(false);
            this.groupBoxHW_MTR_Reset.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHW_MTR_Setting;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_MTR_SPI_M1;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_MTR_SPI_M0;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_MTR_SP;
        private System.Windows.Forms.Label labelHW_MTR_SPI_M0;
        private System.Windows.Forms.Label labelHW_MTR_SP;
        private System.Windows.Forms.Button buttonHW_MTR_Entry;
        private System.Windows.Forms.GroupBox groupBoxHW_MTR_Calibration;
        private System.Windows.Forms.Button buttonHW_MTR_Calibration;
        private System.Windows.Forms.Label labelHW_MTR_Calibration;
        private System.Windows.Forms.GroupBox groupBoxHW_MTR_Reset;
        private System.Windows.Forms.Button buttonHW_MTR_Reset;
        private System.Windows.Forms.Label labelHW_MTR_Reset;
        private System.Windows.Forms.Label labelHW_MTR_SPI_M1;
        private System.Windows.Forms.Button buttonHW_MTR_CabEntry;
        private System.Windows.Forms.Button buttonHW_MTR_CabClear;
        private System.Windows.Forms.Button buttonHW_MTR_CabOn;
        private System.Windows.Forms.Button buttonHW_MTR_CabOff;
        private System.Windows.Forms.Button buttonHW_MTR_DevCabOff;
        private System.Windows.Forms.Button buttonHW_MTR_DevCabOn;


    }
}
