// Stand-in for the DeivceCommunication part of the maker's device library TouchDeviceClass: each
// call opens the device of the collection's symbolic link with InstallControler.dll's packet class
// of the driver type and sends one command through it. Compiled into MultiMonitorControler.exe,
// because it needs InstallControler.dll, which needs TouchDeviceClass.dll.
using System;
using InstallControler.DriverCommunication;

namespace TouchDeviceClass
{
    public static class DeivceCommunication
    {
        /// <summary>
        /// The packet class of the driver type on the device that holds the collection
        /// \\?\HID#...#{interface}.
        /// </summary>
        static TouchDeviceBase Open(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            string parent = Host.DeviceTree.Parent(Host.DeviceTree.LinkNode(symbolic));
            switch (type)
            {
                case DriverInfo.DRIVER_TYPE.DUS: return new TouchDeviceDUS(parent);
                case DriverInfo.DRIVER_TYPE.MTR: return new TouchDeviceMTR(parent);
                case DriverInfo.DRIVER_TYPE.SOLRAREL: return new TouchDeviceSOLRAREL(parent);
                default: return new TouchDeviceBase(parent);
            }
        }

        static bool Send(string symbolic, DriverInfo.DRIVER_TYPE type, Func<TouchDeviceBase, bool> send)
        {
            TouchDeviceBase device = Open(symbolic, type);
            if (!device.Start())
            {
                return false;
            }
            try
            {
                return send(device);
            }
            finally
            {
                device.Finish();
            }
        }

        public static bool SendDriverModeDebugOn(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            return Send(symbolic, type, d => d.SendDriverModeDebugOn());
        }

        public static bool SendDriverModeDebugOff(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            return Send(symbolic, type, d => d.SendDriverModeDebugOff());
        }

        public static bool SendSamplingRate(string symbolic, DriverInfo.DRIVER_TYPE type, int msec)
        {
            return Send(symbolic, type, d => d.SendSamplingRate(msec));
        }

        public static bool SendSPIFreq(string symbolic, DriverInfo.DRIVER_TYPE type, int method, int freq)
        {
            return Send(symbolic, type, d => d.SendSPIFreq(method, freq));
        }

        public static bool SendCablibration(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            return Send(symbolic, type, d => d.SendCablibration());
        }

        public static bool SendReset(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            return Send(symbolic, type, d => d.SendReset());
        }

        /// <summary>
        /// The packet classes have no command that carries the points, so this sends what their
        /// SendCablibrationData sends.
        /// </summary>
        public static bool SendCablibrationData(string symbolic, DriverInfo.DRIVER_TYPE type, ushort[] pointX, ushort[] pointY)
        {
            return Send(symbolic, type, d => d.SendCablibrationData());
        }

        public static bool SendAdjustmentDriver(string symbolic, DriverInfo.DRIVER_TYPE type, bool value)
        {
            return Send(symbolic, type, d => d.SendAdjustmentDriver(value));
        }

        public static bool SendOutputPointControl(string symbolic, DriverInfo.DRIVER_TYPE type, bool scanStop, bool area, bool adjustment, bool autoOutputFormat)
        {
            return Send(symbolic, type, d => d.SendOutputPointControl(scanStop, area, adjustment, autoOutputFormat));
        }

        public static bool SendChangePartsConfig(string symbolic, DriverInfo.DRIVER_TYPE type)
        {
            return Send(symbolic, type, d => d.SendChangePartsConfig());
        }
    }
}
