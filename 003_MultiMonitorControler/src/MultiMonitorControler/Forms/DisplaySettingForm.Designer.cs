namespace MultiMonitorControler.Forms
{
	partial class DisplaySettingForm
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaySettingForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbNameDisplay = new System.Windows.Forms.TextBox();
			this.cbTpID = new System.Windows.Forms.ComboBox();
			this.btnReg = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.tbMonitorID = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tbNameDisplay
			// 
			resources.ApplyResources(this.tbNameDisplay, "tbNameDisplay");
			this.tbNameDisplay.Name = "tbNameDisplay";
			this.tbNameDisplay.ReadOnly = true;
			// 
			// cbTpID
			// 
			this.cbTpID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTpID.FormattingEnabled = true;
			resources.ApplyResources(this.cbTpID, "cbTpID");
			this.cbTpID.Name = "cbTpID";
			// 
			// btnReg
			// 
			resources.ApplyResources(this.btnReg, "btnReg");
			this.btnReg.Name = "btnReg";
			this.btnReg.UseVisualStyleBackColor = true;
			this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tbMonitorID
			// 
			resources.ApplyResources(this.tbMonitorID, "tbMonitorID");
			this.tbMonitorID.Name = "tbMonitorID";
			// 
			// DisplaySettingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.tbMonitorID);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnReg);
			this.Controls.Add(this.cbTpID);
			this.Controls.Add(this.tbNameDisplay);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DisplaySettingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbNameDisplay;
		private System.Windows.Forms.ComboBox cbTpID;
		private System.Windows.Forms.Button btnReg;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbMonitorID;
	}
}
