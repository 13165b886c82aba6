using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TouchDeviceClass;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.Panels
{
    /// <summary>
    /// A panel of the main window: shown and hidden by MainFormPanel, locked while it works, and
    /// told by its DataForm when the device list or the selected device changes.
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// STOP: hidden; RUN: shown; LOCK: shown and busy, so no other panel may be shown.
        /// </summary>
        public enum FormState { STOP, RUN, LOCK }

        private DataForm target;
        private AppInfo pAppInfo = new AppInfo();
        private List<Func<TouchDevice, bool>> deviceChanges = new List<Func<TouchDevice, bool>>();
        private List<Func<List<TouchDevice>, bool>> deviceUpdates = new List<Func<List<TouchDevice>, bool>>();
        private Control[] keepDisabled = new Control[0];
        private bool updatePending;
        private bool bFormState;

        public BaseForm()
        {
            State = FormState.STOP;
        }

        public BaseForm(DataForm target)
            : this()
        {
            this.target = target;
        }

        public FormState State { get; private set; }

        public DataForm Target
        {
            get { return target; }
        }

        public AppInfo appInfo
        {
            get { return pAppInfo; }
        }

        public void ShowEx()
        {
            FormShow();
            State = FormState.RUN;
            Show();
        }

        public void HideEx()
        {
            Hide();
            State = FormState.STOP;
        }

        public virtual bool FormShow()
        {
            return true;
        }

        public virtual void PnPEx()
        {
        }

        public virtual void UpdateEx()
        {
            if (null != Target)
            {
                Target.DeviceListUpdate();
            }
        }

        /// <summary>
        /// A device arrived or left: the list is updated now, or when the panel is unlocked.
        /// </summary>
        public void DeviceChanged()
        {
            PnPEx();
            if (FormState.LOCK == State)
            {
                updatePending = true;
                return;
            }
            UpdateEx();
        }

        public void AddDeviceChange(Func<TouchDevice, bool> callback)
        {
            Target.DeviceChange += callback;
            deviceChanges.Add(callback);
        }

        public void AddDeviceUpdate(Func<List<TouchDevice>, bool> callback)
        {
            Target.DeviceUpdate += callback;
            deviceUpdates.Add(callback);
        }

        public void DeleteEvent()
        {
            foreach (var callback in deviceChanges) { Target.DeviceChange -= callback; }
            foreach (var callback in deviceUpdates) { Target.DeviceUpdate -= callback; }
            deviceChanges.Clear();
            deviceUpdates.Clear();
        }

        /// <summary>
        /// The controls that the next UpdateDisable(false) leaves disabled.
        /// </summary>
        public Control[] KeepDisabled
        {
            set { keepDisabled = value ?? new Control[0]; }
        }

        /// <summary>
        /// Locks the panel and disables its controls, or unlocks it again. Unlocking returns true
        /// when it updated the device list for a change that came while locked.
        /// </summary>
        public bool UpdateDisable(bool disable)
        {
            foreach (Control c in Controls)
            {
                c.Enabled = !disable && !keepDisabled.Contains(c);
            }
            keepDisabled = new Control[0];
            State = disable ? FormState.LOCK : FormState.RUN;
            if (disable || !updatePending)
            {
                return false;
            }
            updatePending = false;
            UpdateEx();
            return true;
        }

        // ---- members of the panels that keep their own owner and busy flag ----

        public IWin32Window owner { get; private set; }

        public bool StateCheckMode { get; set; }

        protected bool setFormState
        {
            set { bFormState = value; }
        }

        public bool getFormState
        {
            get { return bFormState; }
        }

        public void initialization(Form self, IWin32Window _owner)
        {
            owner = _owner;
        }

        public IEnumerable<int> ControllerTypeArr
        {
            get { return Settings.Default.InstallTypes.Cast<string>().Select(int.Parse); }
        }

        public HardwareSetting XMLHWSS
        {
            get { return appInfo.data().XMLHWSS; }
        }

        /// <summary>
        /// Runs the touch panel maintenance program on the device's digitizer.
        /// </summary>
        public void MaintenanceOpenMain(string instId, bool comConnect)
        {
            ProcessExtend.TPMaintanace.ExecuteTPMaintanace(this, new TouchDevice(instId).SymblicDevice);
        }
    }
}
