/*
 * Looks up the touch device for a device instance path and passes it to MfdFile.Register with the
 * new config file name and no owner window. It returns true on success; any failure is rethrown to
 * the caller.
 */
using System;

using MultiMonitorControler;
using TouchDeviceClass;
using System.Windows.Forms;

namespace MultiMonitorControler
{
    public static class ConfigFileCLR
    {
        //設定値更新
        public static bool UpdateConfig(string DeviceInstancePath, string ConfigFileName)
        {
            try
            {
                TouchDevice Device = TouchDeviceCLR.GetTouchDevice(DeviceInstancePath);
                MfdFile.Register(null, Device, ConfigFileName);
            }
            catch (Exception e)
            {
                throw (e);
            }
            return true;
        }
    }
}
