/*
 * Reads the InfPath value of a driver key under SYSTEM\CurrentControlSet\Control\Class through
 * UnmanagedControler.exGetRegEntryStr. The key path and a 1024-byte data buffer are prepared once
 * in the constructor and reused for each read. The last value read is kept in infPath.
 */
using System.Security;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;
using InstallControler.Unmanaged;

namespace InstallControler.RegstryAccess
{
    class DeviceDriverRegAccess
    {
        private string path;
        private string key;
        private UnmanagedControler.REG_ACCESS ra;

        private string infPath;

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDriverRegAccess(string _key)
        {
            path = @"SYSTEM\CurrentControlSet\Control\Class";
            key = _key;
            ra = new UnmanagedControler.REG_ACCESS();
            // The full key is fixed at construction, so changing which key is read needs a new
            // instance.
            ra.key = path + @"\" + key;
            ra.result = 0;
            ra.exHKY = 0;
            ra.exByte = 0;
            ra.data = new byte[1024];

            infPath = "";
        }

        /// <summary>
        /// Get Key
        /// </summary>
        public string Key { get { return key; } }

        /// <summary>
        /// Get Path
        /// </summary>
        public string Path { get { return path; } }

        /// <summary>
        /// Get Driver InfPath
        /// </summary>
        public string InfPathEntry
        {
            get
            {
                ra.entry = "InfPath";
                // Sets the entry name and exByte before every call, because ra is shared state
                // that the unmanaged call reads and writes.
                ra.exByte = 1;
                UnmanagedControler.exGetRegEntryStr(ref ra);
                // A result of 0 means the read succeeded. Any other result yields an empty string,
                // so a failed read and an empty value look the same to callers.
                infPath = (0 == ra.result) ? ra.str : "";
                return infPath;
            }
        }
    }
}
