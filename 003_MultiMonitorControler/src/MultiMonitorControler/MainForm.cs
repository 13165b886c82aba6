/*
 * Hosts the program's panels in the main window and routes button clicks and device notifications
 * to them. AddPanel embeds each panel as a borderless child of panelContents and records it.
 * ShowPanel hands a panel class name and the shared DataForm to MainFormPanel, which does the
 * showing. Load registers the window for device-change notifications, then shows the
 * device-addition panel. When a touch device arrives or leaves, the first panel that is not
 * stopped handles it, so a locked panel can put the update off; with no such panel, the DataForm
 * updates its list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TouchDeviceClass;
using MultiMonitorControler.Forms;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.Panels;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler
{
    /// <summary>
    /// The main window: one button per panel on the left, the shown panel on the right. The
    /// panels share one DataForm, the list of touch devices.
    /// </summary>
    public partial class MainForm : Form
    {
        private const int WM_DEVICECHANGE = 0x0219;

        private DataForm dataForm = new DataForm();
        private MainFormPanel formPanel = new MainFormPanel();
        private List<BaseForm> panels = new List<BaseForm>();

        public MainForm(string[] args)
        {
            InitializeComponent();

            // Only a setting of exactly 1 hides a button; any other value leaves it visible.
            this.buttonMonitorSetting.Visible = (1 != Settings.Default.MainMonitorSettingOff);
            this.buttonDeviceState.Visible = (1 != Settings.Default.MainDeviceStateOff);
            this.buttonMouseSetting.Visible = (1 != Settings.Default.MainMouseSettingOff);
            this.buttonExit.Visible = (1 != Settings.Default.MainExitOff);
        }

        /// <summary>
        /// Embeds a new panel in the window, where MainFormPanel shows and hides it, and hands the
        /// panels the device list.
        /// </summary>
        public void AddPanel(BaseForm form)
        {
            // A Form must stop being top-level before WinForms lets it be added to another
            // control's Controls collection.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Location = new System.Drawing.Point(0, 0);
            this.panelContents.Controls.Add(form);
            panels.Add(form);
            // The shared device list is refreshed after every panel added, not only once after all
            // of them.
            dataForm.DeviceListUpdate();
        }

        private void ShowPanel(string className)
        {
            formPanel.exFormShow(this, className, dataForm);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure here is only traced, and start-up still goes on to show the first
                // panel.
                DeviceInterfacerupper.DeviceChenageEntry(this);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: MainForm::DeviceChenageEntry");
            }
            ShowPanel("MultiMonitorControler.DeviceAdditionForm");
        }

        /// <summary>
        /// A touch device arrived or left: the shown panel updates the device list.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The default processing runs first, and the panels react afterwards.
            base.WndProc(ref m);
            if (WM_DEVICECHANGE == m.Msg && DeviceInterfacerupper.DeviceEventProc(ref m))
            {
                // Takes the first panel in AddPanel order whose state is RUN or LOCK.
                BaseForm shown = panels.FirstOrDefault(p => BaseForm.FormState.STOP != p.State);
                if (null != shown)
                {
                    shown.DeviceChanged();
                }
                else
                {
                    dataForm.DeviceListUpdate();
                }
            }
        }

        private void buttonDeviceAddition_Click(object sender, EventArgs e)
        {
            ShowPanel("MultiMonitorControler.DeviceAdditionForm");
        }

        private void buttonMonitorSetting_Click(object sender, EventArgs e)
        {
            ShowPanel("MultiMonitorControler.MonitorSettingForm");
        }

        private void buttonDeviceState_Click(object sender, EventArgs e)
        {
            ShowPanel("MultiMonitorControler.DeviceStateForm");
        }

        private void buttonMouseSetting_Click(object sender, EventArgs e)
        {
            ShowPanel("MultiMonitorControler.MouseSettingForm");
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Closes only when GetFormStateLock returns false; otherwise the click does nothing.
            if (!formPanel.GetFormStateLock())
            {
                Close();
            }
        }
    }
}
