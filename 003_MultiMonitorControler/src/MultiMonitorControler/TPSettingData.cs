using System.Linq;
using System.Windows.Forms;

namespace MultiMonitorControler
{
    /// <summary>
    /// The displays of the desktop, each paired with the name of its monitor, which is what a
    /// touch device's MonitorSymbol holds. The desktop names each monitor by its display.
    /// </summary>
    class TPSettingData
    {
        private Screen[] screens = new Screen[0];

        public void UPDATE()
        {
            screens = Screen.AllScreens;
        }

        public int Count
        {
            get { return screens.Length; }
        }

        public string[] MakeDisplayList()
        {
            return screens.Select(s => Misc.ScreenClassCutDeviceName(s.DeviceName)).ToArray();
        }

        public string[] MakeMonitorList()
        {
            return MakeDisplayList();
        }
    }
}
