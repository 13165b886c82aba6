namespace MultiMonitorControler
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.buttonDeviceAddition = new System.Windows.Forms.Button();
            this.buttonMonitorSetting = new System.Windows.Forms.Button();
            this.buttonDeviceState = new System.Windows.Forms.Button();
            this.buttonMouseSetting = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.panelContents = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // buttonDeviceAddition
            // 
            resources.ApplyResources(this.buttonDeviceAddition, "buttonDeviceAddition");
            this.buttonDeviceAddition.Name = "buttonDeviceAddition";
            this.buttonDeviceAddition.UseVisualStyleBackColor = true;
            this.buttonDeviceAddition.Click += new System.EventHandler(this.buttonDeviceAddition_Click);
            // 
            // buttonMonitorSetting
            // 
            resources.ApplyResources(this.buttonMonitorSetting, "buttonMonitorSetting");
            this.buttonMonitorSetting.Name = "buttonMonitorSetting";
            this.buttonMonitorSetting.UseVisualStyleBackColor = true;
            this.buttonMonitorSetting.Click += new System.EventHandler(this.buttonMonitorSetting_Click);
            // 
            // buttonDeviceState
            // 
            resources.ApplyResources(this.buttonDeviceState, "buttonDeviceState");
            this.buttonDeviceState.Name = "buttonDeviceState";
            this.buttonDeviceState.UseVisualStyleBackColor = true;
            this.buttonDeviceState.Click += new System.EventHandler(this.buttonDeviceState_Click);
            // 
            // buttonMouseSetting
            // 
            resources.ApplyResources(this.buttonMouseSetting, "buttonMouseSetting");
            this.buttonMouseSetting.Name = "buttonMouseSetting";
            this.buttonMouseSetting.UseVisualStyleBackColor = true;
            this.buttonMouseSetting.Click += new System.EventHandler(this.buttonMouseSetting_Click);
            // 
            // buttonExit
            // 
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // panelContents
            // 
            resources.ApplyResources(this.panelContents, "panelContents");
            this.panelContents.Name = "panelContents";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelContents);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonMouseSetting);
            this.Controls.Add(this.buttonDeviceState);
            this.Controls.Add(this.buttonMonitorSetting);
            this.Controls.Add(this.buttonDeviceAddition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonDeviceAddition;
        private System.Windows.Forms.Button buttonMonitorSetting;
        private System.Windows.Forms.Button buttonDeviceState;
        private System.Windows.Forms.Button buttonMouseSetting;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Panel panelContents;
    }
}
