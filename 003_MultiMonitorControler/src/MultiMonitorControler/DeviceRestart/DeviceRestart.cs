using System;
using System.Windows.Forms;
using MultiMonitorControler.Properties;
using MultiMonitorControler.Unmanaged;

namespace MultiMonitorControler.DeviceRestart
{
    /// <summary>
    /// Restarts a device through the device manager, disabling and enabling it, and waits for
    /// its state.
    /// </summary>
    public class DeviceRestart
    {
        private ListBox list;

        /// <summary>
        /// list: the panel's device list, which is not used while the device restarts.
        /// </summary>
        public DeviceRestart(ListBox list)
        {
            this.list = list;
        }

        /// <summary>
        /// 0 when the device was disabled and enabled again, else the failed call's result.
        /// </summary>
        public int Restart(string inst)
        {
            if (null != list) { list.Enabled = false; }
            try
            {
                int ret = 0;
                if (Settings.Default.RestartDeviceDisable)
                {
                    UnmanagedControler.exDevMgrWin32LastErrClear();
                    ret = UnmanagedControler.exDevMgrDeviceDisable(inst);
                    new FormSleep(Settings.Default.RestartDeviceDisableWait, 100).SleepStart();
                    StateCheckDisable(inst, Settings.Default.RestartStateCheckMaxSec * 1000, Settings.Default.RestartStateCheckSpanMSec);
                }
                if (0 == ret && Settings.Default.RestartDeviceEnable)
                {
                    UnmanagedControler.exDevMgrWin32LastErrClear();
                    ret = UnmanagedControler.exDevMgrDeviceEnable(inst);
                    new FormSleep(Settings.Default.RestartDeviceEnableWait, 100).SleepStart();
                }
                return ret;
            }
            finally
            {
                if (null != list) { list.Enabled = true; }
            }
        }

        /// <summary>
        /// Waits up to timeout ms, checking every span ms, until the device and its children have
        /// started.
        /// </summary>
        public bool StateCheck(string inst, int timeout, int span)
        {
            return Wait(timeout, span, () =>
            {
                DeviceStatusCheck st = new DeviceStatusCheck(inst);
                return st.chkDevice() && st.chkChildDevice();
            });
        }

        /// <summary>
        /// Waits until the device has stopped.
        /// </summary>
        public bool StateCheckDisable(string inst, int timeout, int span)
        {
            return Wait(timeout, span, () => !new DeviceStatusCheck(inst).chkDevice());
        }

        /// <summary>
        /// Waits until the device has started.
        /// </summary>
        public bool StateCheckEnable(string inst, int timeout, int span)
        {
            return Wait(timeout, span, () => new DeviceStatusCheck(inst).chkDevice());
        }

        private static bool Wait(int timeout, int span, Func<bool> done)
        {
            FormSleep sleep = new FormSleep(span, 10);
            for (int waited = 0; ; waited += span)
            {
                if (done()) { return true; }
                if (waited >= timeout) { return false; }
                sleep.SleepStart();
            }
        }
    }
}
