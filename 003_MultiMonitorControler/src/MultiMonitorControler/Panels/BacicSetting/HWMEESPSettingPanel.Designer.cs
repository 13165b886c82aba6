namespace MultiMonitorControler.Panels.BacicSetting
{
    partial class HWMEESPSettingPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWMEESPSettingPanel));
            this.groupBoxHW_SOLRAREL_Entry = new System.Windows.Forms.GroupBox();
            this.buttonHW_SOLRAREL_Read = new System.Windows.Forms.Button();
            this.label_numericUpDownHW_SOLRAREL_SP = new System.Windows.Forms.Label();
            this.numericUpDownHW_SOLRAREL_SP = new System.Windows.Forms.NumericUpDown();
            this.comboBoxHW_SOLRAREL_Action2 = new System.Windows.Forms.ComboBox();
            this.labelHW_SOLRAREL_Action2 = new System.Windows.Forms.Label();
            this.comboBoxHW_SOLRAREL_Action = new System.Windows.Forms.ComboBox();
            this.comboBoxHW_SOLRAREL_Detect = new System.Windows.Forms.ComboBox();
            this.comboBoxHW_SOLRAREL_SP = new System.Windows.Forms.ComboBox();
            this.buttonHW_SOLRAREL_Entry = new System.Windows.Forms.Button();
            this.labelHW_SOLRAREL_Action = new System.Windows.Forms.Label();
            this.labelHW_SOLRAREL_Detect = new System.Windows.Forms.Label();
            this.labelHW_SOLRAREL_SP = new System.Windows.Forms.Label();
            this.groupBoxHW_SOLRAREL_Entry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_SOLRAREL_SP)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxHW_SOLRAREL_Entry
            // 
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.buttonHW_SOLRAREL_Read);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.label_numericUpDownHW_SOLRAREL_SP);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.numericUpDownHW_SOLRAREL_SP);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.comboBoxHW_SOLRAREL_Action2);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.labelHW_SOLRAREL_Action2);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.comboBoxHW_SOLRAREL_Action);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.comboBoxHW_SOLRAREL_Detect);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.comboBoxHW_SOLRAREL_SP);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.buttonHW_SOLRAREL_Entry);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.labelHW_SOLRAREL_Action);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.labelHW_SOLRAREL_Detect);
            this.groupBoxHW_SOLRAREL_Entry.Controls.Add(this.labelHW_SOLRAREL_SP);
            resources.ApplyResources(this.groupBoxHW_SOLRAREL_Entry, "groupBoxHW_SOLRAREL_Entry");
            this.groupBoxHW_SOLRAREL_Entry.Name = "groupBoxHW_SOLRAREL_Entry";
            this.groupBoxHW_SOLRAREL_Entry.TabStop = false;
            // 
            // buttonHW_SOLRAREL_Read
            // 
            resources.ApplyResources(this.buttonHW_SOLRAREL_Read, "buttonHW_SOLRAREL_Read");
            this.buttonHW_SOLRAREL_Read.Name = "buttonHW_SOLRAREL_Read";
            this.buttonHW_SOLRAREL_Read.UseVisualStyleBackColor = true;
            this.buttonHW_SOLRAREL_Read.Click += new System.EventHandler(this.buttonHW_SOLRAREL_Read_Click);
            // 
            // label_numericUpDownHW_SOLRAREL_SP
            // 
            resources.ApplyResources(this.label_numericUpDownHW_SOLRAREL_SP, "label_numericUpDownHW_SOLRAREL_SP");
            this.label_numericUpDownHW_SOLRAREL_SP.Name = "label_numericUpDownHW_SOLRAREL_SP";
            // 
            // numericUpDownHW_SOLRAREL_SP
            // 
            resources.ApplyResources(this.numericUpDownHW_SOLRAREL_SP, "numericUpDownHW_SOLRAREL_SP");
            this.numericUpDownHW_SOLRAREL_SP.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownHW_SOLRAREL_SP.Name = "numericUpDownHW_SOLRAREL_SP";
            this.numericUpDownHW_SOLRAREL_SP.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // comboBoxHW_SOLRAREL_Action2
            // 
            this.comboBoxHW_SOLRAREL_Action2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHW_SOLRAREL_Action2, "comboBoxHW_SOLRAREL_Action2");
            this.comboBoxHW_SOLRAREL_Action2.FormattingEnabled = true;
            this.comboBoxHW_SOLRAREL_Action2.Items.AddRange(new object[] {
            resources.GetString("comboBoxHW_SOLRAREL_Action2.Items"),
            resources.GetString("comboBoxHW_SOLRAREL_Action2.Items1")});
            this.comboBoxHW_SOLRAREL_Action2.Name = "comboBoxHW_SOLRAREL_Action2";
            // 
            // labelHW_SOLRAREL_Action2
            // 
            resources.ApplyResources(this.labelHW_SOLRAREL_Action2, "labelHW_SOLRAREL_Action2");
            this.labelHW_SOLRAREL_Action2.Name = "labelHW_SOLRAREL_Action2";
            // 
            // comboBoxHW_SOLRAREL_Action
            // 
            this.comboBoxHW_SOLRAREL_Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHW_SOLRAREL_Action, "comboBoxHW_SOLRAREL_Action");
            this.comboBoxHW_SOLRAREL_Action.FormattingEnabled = true;
            this.comboBoxHW_SOLRAREL_Action.Items.AddRange(new object[] {
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items1"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items2"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items3"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items4"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items5"),
            resources.GetString("comboBoxHW_SOLRAREL_Action.Items6")});
            this.comboBoxHW_SOLRAREL_Action.Name = "comboBoxHW_SOLRAREL_Action";
            // 
            // comboBoxHW_SOLRAREL_Detect
            // 
            this.comboBoxHW_SOLRAREL_Detect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHW_SOLRAREL_Detect, "comboBoxHW_SOLRAREL_Detect");
            this.comboBoxHW_SOLRAREL_Detect.FormattingEnabled = true;
            this.comboBoxHW_SOLRAREL_Detect.Items.AddRange(new object[] {
            resources.GetString("comboBoxHW_SOLRAREL_Detect.Items"),
            resources.GetString("comboBoxHW_SOLRAREL_Detect.Items1")});
            this.comboBoxHW_SOLRAREL_Detect.Name = "comboBoxHW_SOLRAREL_Detect";
            // 
            // comboBoxHW_SOLRAREL_SP
            // 
            this.comboBoxHW_SOLRAREL_SP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHW_SOLRAREL_SP, "comboBoxHW_SOLRAREL_SP");
            this.comboBoxHW_SOLRAREL_SP.FormattingEnabled = true;
            this.comboBoxHW_SOLRAREL_SP.Items.AddRange(new object[] {
            resources.GetString("comboBoxHW_SOLRAREL_SP.Items"),
            resources.GetString("comboBoxHW_SOLRAREL_SP.Items1"),
            resources.GetString("comboBoxHW_SOLRAREL_SP.Items2")});
            this.comboBoxHW_SOLRAREL_SP.Name = "comboBoxHW_SOLRAREL_SP";
            // 
            // buttonHW_SOLRAREL_Entry
            // 
            resources.ApplyResources(this.buttonHW_SOLRAREL_Entry, "buttonHW_SOLRAREL_Entry");
            this.buttonHW_SOLRAREL_Entry.Name = "buttonHW_SOLRAREL_Entry";
            this.buttonHW_SOLRAREL_Entry.UseVisualStyleBackColor = true;
            this.buttonHW_SOLRAREL_Entry.Click += new System.EventHandler(this.buttonHW_SOLRAREL_Entry_Click);
            // 
            // labelHW_SOLRAREL_Action
            // 
            resources.ApplyResources(this.labelHW_SOLRAREL_Action, "labelHW_SOLRAREL_Action");
            this.labelHW_SOLRAREL_Action.Name = "labelHW_SOLRAREL_Action";
            // 
            // labelHW_SOLRAREL_Detect
            // 
            resources.ApplyResources(this.labelHW_SOLRAREL_Detect, "labelHW_SOLRAREL_Detect");
            this.labelHW_SOLRAREL_Detect.Name = "labelHW_SOLRAREL_Detect";
            // 
            // labelHW_SOLRAREL_SP
            // 
            resources.ApplyResources(this.labelHW_SOLRAREL_SP, "labelHW_SOLRAREL_SP");
            this.labelHW_SOLRAREL_SP.Name = "labelHW_SOLRAREL_SP";
            // 
            // HWMEESPSettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxHW_SOLRAREL_Entry);
            this.Name = "HWMEESPSettingPanel";
            resources.ApplyResources(this, "$this");
            this.groupBoxHW_SOLRAREL_Entry.ResumeLayout(false);
            this.groupBoxHW_SOLRAREL_Entry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHW_SOLRAREL_SP)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxHW_SOLRAREL_Entry;
        private System.Windows.Forms.Button buttonHW_SOLRAREL_Read;
        private System.Windows.Forms.Label label_numericUpDownHW_SOLRAREL_SP;
        private System.Windows.Forms.NumericUpDown numericUpDownHW_SOLRAREL_SP;
        private System.Windows.Forms.ComboBox comboBoxHW_SOLRAREL_Action2;
        private System.Windows.Forms.Label labelHW_SOLRAREL_Action2;
        private System.Windows.Forms.ComboBox comboBoxHW_SOLRAREL_Action;
        private System.Windows.Forms.ComboBox comboBoxHW_SOLRAREL_Detect;
        private System.Windows.Forms.ComboBox comboBoxHW_SOLRAREL_SP;
        private System.Windows.Forms.Button buttonHW_SOLRAREL_Entry;
        private System.Windows.Forms.Label labelHW_SOLRAREL_Action;
        private System.Windows.Forms.Label labelHW_SOLRAREL_Detect;
        private System.Windows.Forms.Label labelHW_SOLRAREL_SP;
    }
}
