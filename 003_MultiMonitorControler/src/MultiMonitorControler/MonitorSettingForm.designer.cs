using System.Drawing;
namespace MultiMonitorControler
{
    partial class MonitorSettingForm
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorSettingForm));
            this.monitorPanel = new System.Windows.Forms.Panel();
            this.DeviceList = new MultiMonitorControler.NewModule.DeviceListView();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDeviceViewSelect = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.MonitorUpdate_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // monitorPanel
            // 
            this.monitorPanel.BackColor = System.Drawing.Color.White;
            this.monitorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.monitorPanel, "monitorPanel");
            this.monitorPanel.Name = "monitorPanel";
            // 
            // DeviceList
            // 
            this.DeviceList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DeviceList.DLV_SIZE = MultiMonitorControler.NewModule.DeviceListView.DeviceListViewSizeType.DLV_SIZE_SMALL;
            this.DeviceList.First = "";
            this.DeviceList.HideSelection = false;
            this.DeviceList.iconFocusLeaveOn = false;
            this.DeviceList.iconHeight = 50;
            this.DeviceList.iconName = true;
            this.DeviceList.iconSelection = false;
            this.DeviceList.iconWidth = 50;
            resources.ApplyResources(this.DeviceList, "DeviceList");
            this.DeviceList.MultiSelect = false;
            this.DeviceList.Name = "DeviceList";
            this.DeviceList.Scrollable = false;
            this.DeviceList.TileSize = new System.Drawing.Size(55, 55);
            this.DeviceList.UseCompatibleStateImageBehavior = false;
            this.DeviceList.View = System.Windows.Forms.View.Tile;
            this.DeviceList.SelectedIndexChanged += new System.EventHandler(this.DeviceList_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelDeviceViewSelect
            // 
            resources.ApplyResources(this.labelDeviceViewSelect, "labelDeviceViewSelect");
            this.labelDeviceViewSelect.Name = "labelDeviceViewSelect";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.MonitorConfiguration_Click);
            // 
            // MonitorUpdate_button
            // 
            resources.ApplyResources(this.MonitorUpdate_button, "MonitorUpdate_button");
            this.MonitorUpdate_button.Name = "MonitorUpdate_button";
            this.MonitorUpdate_button.UseVisualStyleBackColor = true;
            this.MonitorUpdate_button.Click += new System.EventHandler(this.MonitorUpdate_button_Click);
            // 
            // MonitorSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.MonitorUpdate_button);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.monitorPanel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelDeviceViewSelect);
            this.Controls.Add(this.DeviceList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MonitorSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.MonitorSettingForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel monitorPanel;
        private MultiMonitorControler.NewModule.DeviceListView DeviceList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelDeviceViewSelect;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button MonitorUpdate_button;
    }
}
