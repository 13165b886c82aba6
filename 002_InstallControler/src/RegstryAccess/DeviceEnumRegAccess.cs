/*
 * Reads string entries of one device key under SYSTEM\CurrentControlSet\Enum through the unmanaged
 * exGetRegEntryStr call. One REG_ACCESS record is reused: its key is fixed in the constructor and
 * its entry name is swapped for each read. Reading HardwareIDEntry queries the HardwareID entry,
 * splits it into a list and caches that list in hwID. The GetHardwareID2... methods only search
 * that cache, so HardwareIDEntry must be read first; otherwise they see the single empty
 * placeholder and return "" or -1. DriverEntry reads the Driver entry the same way.
 */
using System;
using InstallControler.Unmanaged;

namespace InstallControler.RegstryAccess
{
    class DeviceEnumRegAccess
    {
        #region instance
        public DeviceEnumRegAccess(string _key)
        {
            path = "SYSTEM\\CurrentControlSet\\Enum";
            key = _key;
            ra = new UnmanagedControler.REG_ACCESS();
            // Example: a _key of USB\VID_1\5 gives SYSTEM\CurrentControlSet\Enum\USB\VID_1\5.
            ra.key = path + "\\" + key;
            ra.result = 0;
            ra.exHKY = 0;
            ra.exByte = 0;
            // hwID starts as one empty string, so the search methods have a non-null list before
            // any registry read.
            ra.data = new byte[1024];
            hwID = new string[1];
            hwID[0] = "";
            driver = "";
        }
        #endregion

        #region field
        private string path;
        private string key;

        private UnmanagedControler.REG_ACCESS ra;
        private string[] hwID;
        private string driver;
        #endregion

        #region property
        public string Key
        {
            get
            {
                return key;
            }
        }
        public string Path
        {
            get
            {
                return path;
            }
        }
        /// <summary>
        /// Each read queries the registry again and replaces hwID. A failed query (non-zero result)
        /// or an empty value leaves the one-empty-string list.
        /// </summary>
        public string[] HardwareIDEntry
        {
            get
            {
                ra.entry = "HardwareID";
                ra.exByte = 1;
                UnmanagedControler.exGetRegEntryStr(ref ra);
                if (0 == ra.result)
                {
                    string strs = ra.str;
                    int sz = strs.Length;
                    int idx = 0;
                    if (0 < sz)
                    {
                        string[] tmp = new string[256];
                        // Splits on '\n': "HID\VID_1\nHID_DEVICE_SYSTEM_MOUSE\n" yields two
                        // entries, because the empty tail after the last '\n' ends the loop
                        // without adding an entry. The scratch array holds at most 256 entries.
                        while (true)
                        {
                            sz = strs.Length;
                            int pos = strs.IndexOf('\n');
                            // An empty segment, as between two '\n', is kept as an empty entry.
                            if (0 <= pos)
                            {
                                tmp[idx] = strs.Substring(0, pos);
                                ++idx;
                                strs = strs.Substring(pos + 1);
                            }
                            else if (0 < strs.Length)
                            {
                                tmp[idx] = strs;
                                ++idx;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Copies only the filled part, so the length of hwID equals the number of
                        // entries found.
                        hwID = new string[idx];
                        for (int i = 0; i < idx; ++i)
                        {
                            hwID[i] = tmp[i];
                        }
                    }
                    else
                    {
                        hwID = new string[1];
                        hwID[0] = "";
                    }
                }
                else
                {
                    hwID = new string[1];
                    hwID[0] = "";
                }

                return hwID;
            }
        }
        public string GetHardwareID2System()
        {
            string ret = "";
            foreach (string id in hwID)
            {
                // Returns the first ID that starts with this prefix and has at least one character
                // after it; the ID is upper-cased before comparing. HID_DEVICE_SYSTEM_MOUSE
                // matches, but the bare prefix does not.
                string prefix = "HID_DEVICE_SYSTEM_";
                if (prefix.Length < id.Length)
                {
                    string head = id.Substring(0, prefix.Length);
                    if(prefix.CompareTo((head.ToUpper())) == 0)
                    {
                        ret = id;
                        break;
                    }
                }
            }

            return ret;
        }
        public string GetHardwareID2Usage()
        {
            string ret = "";
            foreach (string id in hwID)
            {
                string format = "HID_DEVICE_UP:pppp_U:uuuu";
                string prefix = "HID_DEVICE_UP:";
                // Only IDs exactly as long as the 25-character pattern are considered, and only
                // their first 14 characters are checked, ignoring case. The pppp and uuuu places
                // are each parsed later as four hex digits.
                if (format.Length == id.Length)
                {
                    string head = id.Substring(0, prefix.Length);
                    if (prefix.CompareTo((head.ToUpper())) == 0)
                    {
                        ret = id;
                        break;
                    }
                }
            }

            return ret;
        }
        public int GetHardwareID2UsagePage()
        {
            int ret = -1;

            try
            {
                string format = "HID_DEVICE_UP:pppp_U:uuuu";
                string prefix = "HID_DEVICE_UP:";
                string usage = this.GetHardwareID2Usage();
                if (format.Length == usage.Length)
                {
                    // Takes the four characters after HID_DEVICE_UP: and parses them as hex, so
                    // HID_DEVICE_UP:000D_U:0004 gives 13. Non-hex digits, or no matching ID, give
                    // -1.
                    string up = usage.Substring(prefix.Length, 4);
                    ret = int.Parse(up, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
            }
            catch
            {
                ret = -1;
            }

            return ret;
        }
        public int GetHardwareID2UsageID()
        {
            int ret = -1;
            try
            {
                string format = "HID_DEVICE_UP:pppp_U:uuuu";
                string prefix = "HID_DEVICE_UP:pppp_U:";
                string usage = this.GetHardwareID2Usage();
                if (format.Length == usage.Length)
                {
                    // Takes the four characters at offset 21, after the _U: part, so the same ID
                    // HID_DEVICE_UP:000D_U:0004 gives 4.
                    string up = usage.Substring(prefix.Length, 4);
                    ret = int.Parse(up, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
            }
            catch
            {
                ret = -1;
            }

            return ret;
        }
        public string DriverEntry
        {
            get
            {
                // Shares ra with HardwareIDEntry, so setting entry and exByte here overwrites what
                // the previous read left. driver becomes "" when the query reports a non-zero
                // result.
                ra.entry = "Driver";
                ra.exByte = 1;
                UnmanagedControler.exGetRegEntryStr(ref ra);
                if (0 == ra.result)
                {
                    driver = ra.str;
                }
                else
                {
                    driver = "";
                }

                return driver;
            }
        }
        #endregion

        #region method
        #endregion
    }
}
