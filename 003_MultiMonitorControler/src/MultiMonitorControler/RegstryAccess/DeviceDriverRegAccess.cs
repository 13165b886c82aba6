/*
 * Reads the InfPath value of one driver's key below SYSTEM\CurrentControlSet\Control\Class by
 * passing one reused REG_ACCESS request to the unmanaged string reader.
 */
using MultiMonitorControler.Unmanaged;

namespace MultiMonitorControler.RegstryAccess {
    class DeviceDriverRegAccess {
        private string path;
        private string key;
        private UnmanagedControler.REG_ACCESS ra;
        private string infPath;

        public DeviceDriverRegAccess(string _key) {
            path = "SYSTEM\\CurrentControlSet\\Control\\Class";
            key = _key;
            ra = new UnmanagedControler.REG_ACCESS();
            // The full key path is fixed here, so each later read only sets entry and exByte on
            // this request.
            ra.key = path + "\\" + key;
            ra.result = 0;
            ra.exHKY = 0;
            ra.exByte = 0;
            ra.data = new byte[1024];
            infPath = "";
        }

        public string Key {
            get { return key; }
        }

        public string Path {
            get { return path; }
        }

        public string InfPathEntry {
            get {
                ra.entry = "InfPath";
                ra.exByte = 1;
                UnmanagedControler.exGetRegEntryStr(ref ra);
                // A nonzero result gives an empty string, so an earlier read's value is not
                // returned.
                infPath = (ra.result == 0) ? ra.str : "";
                return infPath;
            }
        }
    }
}
