/*
 * Lists the installed touch devices and shows a monitor display panel, keeping both in step with
 * the Target data form. The constructor builds the display, shows the "not selected" text and
 * registers DeviceChange and DeviceUpdate as callbacks through the base form. Selecting a list
 * item pushes the selection to Target, then reads the device back to fill the label and display.
 * The configure and refresh buttons reset state and reselect the list's first entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using TouchDeviceClass;
using MonitorInfo;
using MonitorInfo.Control;

namespace MultiMonitorControler
{
    public partial class MonitorSettingForm : Panels.BaseForm
    {
        /// <summary>
        /// Replaced by the refresh button, so methods read the field each time instead of keeping
        /// their own reference.
        /// </summary>
        PanelDisplay Display = null;
        /// <summary>
        /// Last device looked up from the selection; null when nothing matches.
        /// </summary>
        TouchDevice device = null;
        

        public MonitorSettingForm(TouchDeviceClass.DataForm target)
            : base(target)
        {
            InitializeComponent();

            PanelDisplayAdd();
            DeviceNotSelected();

            AddDeviceChange(DeviceChange);
            AddDeviceUpdate(DeviceUpdate);
        }

        void PanelDisplayAdd()
        {
            Display = new PanelDisplay();
            monitorPanel.Controls.Add(Display);

            // Sized after being added, so each rebuilt display matches the panel's current size.
            Display.ReSize(monitorPanel.Width, monitorPanel.Height);
            Display.ClearDisplayMessage();
        }

        bool DeviceChange(TouchDevice Device)
        {
            // Mirrors a selection made elsewhere into the list; always reports success.
            DeviceList.Select(Device.DeviceInstancePath);
            return true;
        }

        bool DeviceUpdate(List<TouchDevice> Devices)
        {
            Display.ClearDisplayMessage();
            // The list is rebuilt from scratch, and only installed devices are added.
            DeviceList.Clear();
            foreach (var item in Devices)
            {
                if (item.Installed)
                {
                    DeviceList.Add(item.DeviceInstancePath, item.ConnectionString, item.ViewStr_MonitorID, item.ViewStr_DeviceType);
                }
            }
            return true;
        }
        void DeviceNotSelected()
        {
            labelDeviceViewSelect.Text = Properties.Resources.DeviceIsNotSelected;
        }

        // 選択状態が変更になったときに発生するイベント
        private void DeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection goes to Target first, then the device is looked up by the same key; a
            // cleared selection can yield null.
            Target.Select(DeviceList.Selected());
            Display.ClearDisplayMessage();
            device = Target.GetTouchDevice(DeviceList.Selected());

            if (device == null)
            {
                DeviceNotSelected(); return;
            }

            // Newlines are replaced with spaces so the label stays on one line.
            labelDeviceViewSelect.Text = (device.ConnectionString +  device.ViewStr_MonitorID).Replace(Environment.NewLine, " ");

            // Strips the "ID:" prefix, so "ID:2" becomes "2".
            Display.SetDisplayMessage(device.Monitor_SynbolicName, device.ViewStr_MonitorID.Replace("ID:", ""));
        }

        //モニターの設定
        private void MonitorConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                var answer = MessageBox.Show(Properties.Resources.AKeyboardIsNeededForPerformingMonitorConfiguration, Properties.Resources.TITLE_Mapping, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if( answer != DialogResult.Yes) return;

                // Updates stay disabled during mapping; the catch re-enables them if mapping
                // throws.
                UpdateDisable(true);
                ProcessExtend.MonitrMapping.ExecuteMapping(this);
                UpdateDisable(false);
                // The external resident is restarted only if it was already running.
                if (ProcessExtend.ExternalResident.Started())
                {
                    ProcessExtend.ExternalResident.Restart();
                }

                Display.ClearDisplayMessage();
                Target.DeviceListUpdate();
                Target.Select(DeviceList.First);
            }
            catch
            {
                UpdateDisable(false);
            }
        }

        private void MonitorUpdate_button_Click(object sender, EventArgs e)
        {
            try
            {
                // The old display is removed and released, and PanelDisplayAdd builds a new one
                // sized to the panel.
                monitorPanel.Controls.Remove(Display);
                DeviceList.Select(null);
                Display.Dispose();
            }
            catch
            {

            }
            // Runs even if removal or disposal threw, so a display always exists afterwards.
            PanelDisplayAdd();

            Target.Select(DeviceList.First);
        }

        private void MonitorSettingForm_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the form is shown, it clears the message and reselects the first device.
            if (Visible)
            {
                Display.ClearDisplayMessage();
                Target.Select(DeviceList.First);
            }
        }
    }
}
