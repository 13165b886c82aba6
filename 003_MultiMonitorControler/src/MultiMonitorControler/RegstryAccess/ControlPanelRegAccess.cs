/*
 * Reads and writes double-click speed, width and height entries under a "Control Panel" key path,
 * through unmanaged string get and set calls. The constructor joins the path and subkey and fills
 * one REG_ACCESS record. Every property reuses that record: it sets the entry name and clears
 * exByte before each call, and a getter reports a nonzero result as -1.
 */
using System.Windows.Forms;
using System.IO;

namespace MultiMonitorControler.RegstryAccess
{
    // Inside the namespace, so that the alias and not the namespace MultiMonitorControler.Unmanaged
    // is found.
    using Unmanaged = MultiMonitorControler.Unmanaged.UnmanagedControler;

    class ControlPanelRegAccess
    {
        string path;
        string key;

        /// <summary>
        /// Shared by all accessors, so each accessor must set entry and exByte again before its
        /// call.
        /// </summary>
        private Unmanaged.REG_ACCESS ra;

        public ControlPanelRegAccess(string _key)
        {
            path = "Control Panel";
            key = _key;

            ra = new Unmanaged.REG_ACCESS();
            // For example, a key of "Mouse" gives "Control Panel\Mouse".
            ra.key = path + "\\" + key;
            ra.result = 0;
            ra.exHKY = 1;
            ra.exByte = 0;
            ra.data = new byte[1024];
        }

        public string Key
        {
            get { return key; }
        }

        public string Path
        {
            get { return path; }
        }

        public int DoubleClickSpeedEntry
        {
            get
            {
                ra.entry = "DoubleClickSpeed";
                ra.exByte = 0;
                Unmanaged.exGetRegEntryStr(ref ra);
                if (ra.result != 0)
                {
                    // A failed read gives -1 rather than an exception.
                    return -1;
                }
                // int.Parse throws if the returned text is not a plain decimal integer.
                return int.Parse(ra.str);
            }
            set
            {
                ra.entry = "DoubleClickSpeed";
                // The value is stored as decimal text, so 500 is written as "500".
                ra.str = value.ToString();
                ra.exByte = 0;
                Unmanaged.exSetRegEntryStr(ref ra);
            }
        }

        public int DoubleClickWidthEntry
        {
            get
            {
                ra.entry = "DoubleClickWidth";
                ra.exByte = 0;
                Unmanaged.exGetRegEntryStr(ref ra);
                if (ra.result != 0)
                {
                    return -1;
                }
                return int.Parse(ra.str);
            }
            set
            {
                ra.entry = "DoubleClickWidth";
                ra.str = value.ToString();
                ra.exByte = 0;
                Unmanaged.exSetRegEntryStr(ref ra);
            }
        }

        public int DoubleClickHeightEntry
        {
            get
            {
                ra.entry = "DoubleClickHeight";
                ra.exByte = 0;
                Unmanaged.exGetRegEntryStr(ref ra);
                if (ra.result != 0)
                {
                    return -1;
                }
                return int.Parse(ra.str);
            }
            set
            {
                ra.entry = "DoubleClickHeight";
                ra.str = value.ToString();
                ra.exByte = 0;
                Unmanaged.exSetRegEntryStr(ref ra);
            }
        }
    }
}
