/*
 * Reads the driver's per-device registry keys into a list of DevServiceInfo once, when the object
 * is built, and later answers lookups by position, by instance path or by port. The key path is
 * three settings joined with backslashes under HKLM. Callers usually get an index from
 * getInstToIndex or getPortToIndex and pass it to the get accessors. A -1 from either must be
 * checked first, because every accessor indexes the list directly.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using MultiMonitorControler.DevServiceInfomation;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.ServiceInfomation
{
    /// <summary>
    /// The devices the driver has settings for: one DevServiceInfo for each key under
    /// &lt;InstallServiceRegPath&gt;\Parameters\Device (instance paths with '#' for '\').
    /// </summary>
    class DevServiceList
    {
        private List<DevServiceInfo> list = new List<DevServiceInfo>();

        public DevServiceList()
        {
            var s = Settings.Default;
            string path = s.InstallServiceRegPath + @"\" + s.InstallServiceRegPathParameters + @"\" + s.InstallServiceRegPathDevice;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
            {
                // A missing key leaves the list empty, so getNumber returns 0 and every lookup
                // returns -1.
                if (null != key)
                {
                    // Makes one entry per subkey name, in the order GetSubKeyNames returns them.
                    list = key.GetSubKeyNames().Select(n => new DevServiceInfo(n)).ToList();
                }
            }
        }

        public int getNumber() { return list.Count; }
        public DevServiceInfo getArrCopy(int i) { return list[i]; }

        /// <summary>-1 when no key is the device's; '#' and '\' count as the same.</summary>
        public int getInstToIndex(string inst)
        {
            return list.FindIndex(d => Misc.CompareStringToInstanceId(d.getKey, inst));
        }

        /// <summary>-1 when no device is on that port.</summary>
        public int getPortToIndex(string inst)
        {
            return list.FindIndex(d => Misc.CompareStringToInstanceId(d.getPort, inst));
        }

        /// <summary>
        /// The index i must be from 0 to getNumber()-1; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string getKey(int i) { return list[i].getKey; }
        public string getPort(int i) { return list[i].getPort; }
        public int getDeviceType(int i) { return list[i].getDeviceType; }
        public int getControllerType(int i) { return list[i].getControllerType; }
        public int getBaudRate(int i) { return list[i].getBaudRate; }
        public int getCharSize(int i) { return list[i].getCharSize; }
        public int getParity(int i) { return list[i].getParity; }
        public int getStopBit(int i) { return list[i].getStopBit; }
        public int getMoniID(int i) { return list[i].getMoniID; }
    }
}
