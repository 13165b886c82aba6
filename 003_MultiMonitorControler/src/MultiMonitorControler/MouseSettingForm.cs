using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TouchDeviceClass;
using MultiMonitorControler.DeviceInfomation;
using MultiMonitorControler.Forms;
using MultiMonitorControler.NewModule;

namespace MultiMonitorControler
{
    /// <summary>
    /// The mouse setting panel: it holds the MouseForm (calibration and monitor mapping of a touch
    /// device). A raw input report from one of the listed devices selects it there.
    /// </summary>
    public class MouseSettingForm : Panels.BaseForm
    {
        private const int WM_INPUT = 0x00FF;

        private MouseForm mouseForm;
        private Dictionary<string, string> deviceSymbols = new Dictionary<string, string>();

        public MouseSettingForm(DataForm target)
            : base(target)
        {
            Name = "MouseSettingForm";
            ClientSize = new System.Drawing.Size(600, 432);
            ControlBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;

            mouseForm = new MouseForm(this);
            mouseForm.TopLevel = false;
            mouseForm.FormBorderStyle = FormBorderStyle.None;
            mouseForm.Location = new System.Drawing.Point(0, 0);
            Controls.Add(mouseForm);
            mouseForm.Show();
            // The form's close button leaves the panel.
            mouseForm.FormClosing += (s, e) => { e.Cancel = true; HideEx(); };
            // Mono raises no VisibleChanged when a panel is first shown, only Load.
            Load += mouseForm.OnFormShowProc;
            VisibleChanged += mouseForm.OnFormShowProc;
            CallEntryRawInput();
        }

        /// <summary>
        /// Takes the raw input again, after the calibration or mapping screens had it.
        /// </summary>
        public void CallEntryRawInput()
        {
            try
            {
                RawInputrupper.EntryRawInputDevice(this);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: MouseSettingForm::CallEntryRawInput()");
            }
        }

        /// <summary>
        /// The devices whose raw input selects them in the MouseForm; none with null.
        /// </summary>
        public void DeviceInputActionEntry2devs(string[] instIds, DeviceListCtl dlCtl)
        {
            deviceSymbols.Clear();
            foreach (string inst in instIds ?? new string[0])
            {
                deviceSymbols[new InstallControler.DriverCommunication.TouchDevice(inst, true).rawInputDeviceSymbol.ToUpper()] = inst;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (WM_INPUT == m.Msg)
            {
                string inst;
                if (deviceSymbols.TryGetValue(RawInputrupper.GetRawInputDeviceName(ref m).ToUpper(), out inst))
                {
                    mouseForm.ChangeSelectionProc(inst);
                }
            }
            base.WndProc(ref m);
        }
    }
}
