using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MultiMonitorControler.DevServiceInfomation;

namespace MultiMonitorControler.MonitorInfomation
{
    /// <summary>
    /// The touch devices of the driver settings whose MonitorSymbol names a display of the
    /// desktop: the display, its state, the device's monitor ID, and how many touch devices share
    /// the display.
    /// </summary>
    class MonitorOfTouchList
    {
        private class Entry
        {
            public string tpInst;
            public Screen screen;
            public int moniID;
            public bool regEntry;
        }

        private List<Entry> list = new List<Entry>();

        public MonitorOfTouchList(int num, DevServiceInfo[] dsa)
        {
            for (int i = 0; i < num; i++)
            {
                Screen screen = Screen.AllScreens.FirstOrDefault(s => s.DeviceName == dsa[i].getMoniSymbol);
                if (null != screen)
                {
                    list.Add(new Entry { tpInst = dsa[i].getKey, screen = screen, moniID = dsa[i].getMoniID, regEntry = dsa[i].getEntryChk });
                }
            }
        }

        public int getNumber() { return list.Count; }

        /// <summary>-1 when the touch device is on no display.</summary>
        public int getTpInstToIndex(string tpInst)
        {
            return list.FindIndex(e => Misc.CompareStringToInstanceId(e.tpInst, tpInst));
        }

        /// <summary>A display of the desktop is attached and active (0x1), the primary one also 0x4.</summary>
        public MonitorState getMonitorState(int i)
        {
            return new MonitorState(list[i].screen.Primary ? 0x5 : 0x1);
        }

        public string getDeviceName(int i) { return list[i].screen.DeviceName; }

        /// <summary>The desktop reports its displays unrotated.</summary>
        public int getDisplayOrientation(int i) { return 0; }

        /// <summary>No EDID name is read; the display name stands for the monitor.</summary>
        public string getEdidName(int i) { return ""; }
        public string getPhysicalName(int i) { return list[i].screen.DeviceName; }
        public bool getRegEntryChk(int i) { return list[i].regEntry; }
        public int getMoniID(int i) { return list[i].moniID; }

        public int getTpCount(int i)
        {
            return list.Count(e => e.screen.DeviceName == list[i].screen.DeviceName);
        }
    }
}
