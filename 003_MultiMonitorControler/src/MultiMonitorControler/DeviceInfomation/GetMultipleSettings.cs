/*
 * Reads the InstallMultiple* string collections from the application settings and turns them into
 * arrays, parsing device key entries into KeyDetail values. CheckCount tests that each key list
 * pairs one to one with its type lists; the array properties do not check this themselves. A
 * missing collection yields null from every property built on it, not an empty array.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.DeviceInfomation
{
    /// <summary>
    /// One HID device key: vendor, product, revision, interface and collection numbers; -1
    /// matches any.
    /// </summary>
    public class KeyDetail
    {
        public KeyDetail(int vid, int pid, int rev, int mi, int col)
        {
            VID = vid;
            PID = pid;
            REV = rev;
            MI = mi;
            COL = col;
        }

        public int VID { get; private set; }
        public int PID { get; private set; }
        public int REV { get; private set; }
        public int MI { get; private set; }
        public int COL { get; private set; }

        /// <summary>
        /// "0x0EEF,-1,-1,-1,1": VID,PID,REV,MI,COL, each hexadecimal with 0x or decimal.
        /// </summary>
        public static KeyDetail Parse(string key)
        {
            // Each comma field is trimmed, then read as hexadecimal after a 0x or 0X prefix, else
            // as decimal: " 0x1A, -1" gives 26 and -1.
            int[] v = key.Split(',').Select(s => s.Trim())
                .Select(s => s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s)).ToArray();
            // Only the first five fields are used; with fewer than five the indexing throws.
            return new KeyDetail(v[0], v[1], v[2], v[3], v[4]);
        }
    }

    /// <summary>
    /// The device keys of the InstallMultiple* settings.
    /// </summary>
    public class GetMultipleSettings
    {
        /// <summary>
        /// True when every key list has entries and as many as its controller type list.
        /// </summary>
        public bool CheckCount
        {
            get
            {
                var s = Settings.Default;
                // The direct keys are checked against two lists, so two direct keys need two
                // controller types and two key types.
                return Same(s.InstallMultipleDeviceKeys, s.InstallMultipleDeviceControllerTypes)
                    && Same(s.InstallMultipleCompositeKeys, s.InstallMultipleCompositeControllerTypes)
                    && Same(s.InstallMultipleDirectKeys, s.InstallMultipleDirectControllerTypes)
                    && Same(s.InstallMultipleDirectKeys, s.InstallMultipleDirectKeyTypes)
                    && Same(s.InstallMultipleCOMKeys, s.InstallMultipleCOMControllerTypes);
            }
        }

        private static bool Same(StringCollection keys, StringCollection types)
        {
            // A null or empty list fails, so an unset setting makes CheckCount false.
            return null != keys && null != types && 0 < keys.Count && keys.Count == types.Count;
        }

        private static string[] Strings(StringCollection c)
        {
            return (null == c) ? null : c.Cast<string>().ToArray();
        }

        public KeyDetail[] InstallMultipleDeviceKeyDetails
        {
            // An entry that cannot be parsed throws from Parse, so no partial array is returned.
            get { return Strings(Settings.Default.InstallMultipleDeviceKeys)?.Select(KeyDetail.Parse).ToArray(); }
        }

        public KeyDetail[] InstallMultipleCompositeKeyDetails
        {
            get { return Strings(Settings.Default.InstallMultipleCompositeKeys)?.Select(KeyDetail.Parse).ToArray(); }
        }

        public string[] InstallMultipleDirectKeys
        {
            get { return Strings(Settings.Default.InstallMultipleDirectKeys); }
        }

        public int[] InstallMultipleDirectKeyTypes
        {
            // Unlike the keys, these type entries are read as decimal only, with no 0x form.
            get { return Strings(Settings.Default.InstallMultipleDirectKeyTypes)?.Select(int.Parse).ToArray(); }
        }

        public string[] InstallMultipleCOMKeys
        {
            get { return Strings(Settings.Default.InstallMultipleCOMKeys); }
        }
    }
}
