using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MultiMonitorControler;
using Calibration.CabInfo;
using Calibration.Mouse;

namespace Calibration.Control
{
    /// <summary>
    /// The calibration and mapping screens: one CalibrationInfo for each screen of the desktop, in
    /// the order of SortScreen. CabStart and CabConfirm show the screen of one display until the
    /// user is done with it; MappingStart shows them all.
    /// </summary>
    class CalibrationControl
    {
        private CalibrationInfo[] Panels;

        public CalibrationControl()
        {
            Screen[] screens = new SortScreen().Sort(Screen.AllScreens);
            Panels = new CalibrationInfo[screens.Length];
            for (int i = 0; i < screens.Length; i++)
            {
                Panels[i] = new CalibrationInfo();
                Panels[i].FormX = screens[i].Bounds.X;
                Panels[i].FormY = screens[i].Bounds.Y;
                Panels[i].FormW = screens[i].Bounds.Width;
                Panels[i].FormH = screens[i].Bounds.Height;
                Panels[i].DisplayDevName = Misc.ScreenClassCutDeviceName(screens[i].DeviceName);
            }
        }

        public int PanelCnt
        {
            get { return Panels.Length; }
        }

        /// <summary>
        /// The panel of the last CabStart or CabConfirmEntry.
        /// </summary>
        public int PanelNo { get; private set; }

        public bool UserCancel
        {
            get { return Panels.Any(p => p.UserCancel); }
            set { foreach (CalibrationInfo p in Panels) { p.UserCancel = value; } }
        }

        public bool UserRetry
        {
            get { return Panels.Any(p => p.UserRetry); }
            set { foreach (CalibrationInfo p in Panels) { p.UserRetry = value; } }
        }

        public bool SOLRAREL_AdjustmentMode { get; set; }

        public float MarkOffset
        {
            set { foreach (CalibrationInfo p in Panels) { p.MarkOffset = value; } }
        }

        public float MarkLineWidth
        {
            set { foreach (CalibrationInfo p in Panels) { p.MarkLineWidth = value; } }
        }

        public float MarkLineCrossOffset
        {
            set { foreach (CalibrationInfo p in Panels) { p.MarkLineCrossOffset = value; } }
        }

        public void Close()
        {
            foreach (CalibrationInfo p in Panels)
            {
                p.Close();
            }
        }

        /// <summary>
        /// The virtual desktop, over which the absolute mouse input ranges.
        /// </summary>
        public void GetAreaLimit(ref int _x, ref int _y, ref int _w, ref int _h)
        {
            System.Drawing.Rectangle desktop = SystemInformation.VirtualScreen;
            _x = desktop.X;
            _y = desktop.Y;
            _w = desktop.Width;
            _h = desktop.Height;
        }

        public void SetRawMaxWH(int _no, int _w, int _h)
        {
            Panels[_no].RawMaxW = _w;
            Panels[_no].RawMaxH = _h;
        }

        public void SetRawPointXY(int _no, int _x, int _y)
        {
            Panels[_no].RawPointX = _x;
            Panels[_no].RawPointY = _y;
        }

        public void SetMouseMaxWH(int _no, int _w, int _h)
        {
            Panels[_no].MouseMaxW = _w;
            Panels[_no].MouseMaxH = _h;
        }

        public void SetMouseAreaXYWH(int _no, int _x, int _y, int _w, int _h)
        {
            Panels[_no].MouseAreaX = _x;
            Panels[_no].MouseAreaY = _y;
            Panels[_no].MouseAreaW = _w;
            Panels[_no].MouseAreaH = _h;
        }

        public void SetOrientationMonitor(int _no, int _orientation)
        {
            Panels[_no].OrientationMonitor = _orientation;
        }

        public void SetOrientationDriver(int _no, int _orientation)
        {
            Panels[_no].OrientationDriver = _orientation;
        }

        public void SetMonitorDevName(int _no, string _name)
        {
            Panels[_no].MonitorDevName = _name;
        }

        public string GetMonitorDevName(int _no)
        {
            return Panels[_no].MonitorDevName;
        }

        public string GetDisplayDevName(int _no)
        {
            return Panels[_no].DisplayDevName;
        }

        public ushort[] GetCorrection(int _no)
        {
            return Panels[_no].getCorrection;
        }

        public ushort[] GetIdeal(int _no)
        {
            return Panels[_no].getIdeal;
        }

        public int[] GetMappingTouchList(int _no)
        {
            return Panels[_no].MappingTouchList;
        }

        /// <summary>
        /// The part of the desktop the panel's screen takes, left, top, right, bottom in 0 to
        /// MouseMaxW / MouseMaxH.
        /// </summary>
        public ushort[] GetMonitorMapping(int _no)
        {
            MouseScale.DesctopLayout[] layout = new MouseScale.DesctopLayout[Panels.Length];
            for (int i = 0; i < Panels.Length; i++)
            {
                layout[i].x = (short)Panels[i].FormX;
                layout[i].y = (short)Panels[i].FormY;
                layout[i].width = (short)Panels[i].FormW;
                layout[i].height = (short)Panels[i].FormH;
                layout[i].index = (short)i;
            }
            new MouseScale().Calculation(layout, Panels[_no].MouseMaxW, Panels[_no].MouseMaxH);
            ushort[] ltrb = { layout[_no].reft_X, layout[_no].reft_Y, layout[_no].right_X, layout[_no].right_Y };
            Panels[_no].MouseScaleLTRB = ltrb;
            return ltrb;
        }

        /// <summary>
        /// Sets every panel to calibrate; false when there is no screen.
        /// </summary>
        public bool CabEntry(bool _mouseInputMode)
        {
            foreach (CalibrationInfo p in Panels)
            {
                p.MouseInputMode = _mouseInputMode;
                p.MappingMode = false;
            }
            return 0 < Panels.Length;
        }

        private int FindPanel(string _displayDevName)
        {
            for (int i = 0; i < Panels.Length; i++)
            {
                if (Misc.CompareStringToUpper(Panels[i].DisplayDevName, _displayDevName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Makes the display's panel the current one, for the device; null when no screen shows
        /// the display.
        /// </summary>
        private CalibrationInfo SelectPanel(string _displayDevName, string _regKey, string _touchSymbol)
        {
            int no = FindPanel(_displayDevName);
            if (0 > no)
            {
                return null;
            }
            PanelNo = no;
            CalibrationInfo p = Panels[no];
            p.RegKey = _regKey;
            p.TouchDeviceSymbol = _touchSymbol;
            return p;
        }

        /// <summary>
        /// Waits, keeping the screens alive, while every panel shown is still active.
        /// </summary>
        private void WaitWhileActive(CalibrationInfo[] _shown)
        {
            while (_shown.All(p => p.PanelActive))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Shows the four marks on the display's screen until the user has touched them all or
        /// cancels; true when all were touched.
        /// </summary>
        public bool CabStart(string _displayDevName, string _regKey, string _touchSymbol)
        {
            CalibrationInfo p = SelectPanel(_displayDevName, _regKey, _touchSymbol);
            if (null == p)
            {
                return false;
            }
            p.ConfirmTouchPointImage = false;
            p.PanelControlReset(true);
            p.PanelInfoEntry();
            p.PanelShow();
            WaitWhileActive(new[] { p });
            p.PanelHide();
            return p.FormNext && !p.UserCancel;
        }

        /// <summary>
        /// Writes the marks' ideal and measured points of the last CabStart for its device.
        /// </summary>
        public void CabUpdate()
        {
            CalibrationInfo p = Panels[PanelNo];
            DriverRegAccessParts regAccess = new DriverRegAccessParts(p.RegKey, "");
            regAccess.IdealEntry = p.getIdeal;
            regAccess.CorrectionEntry = p.getCorrection;
            if (0 != MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode)
            {
                regAccess.CorrectionOriginalEntry = p.getCorrectionOriginal;
            }
        }

        /// <summary>
        /// Shows the touched points against the marks; true on Enter, false when the user cancels
        /// or, in confirm mode, asks to calibrate again.
        /// </summary>
        public bool CabConfirm(bool _confirmMode)
        {
            CalibrationInfo p = Panels[PanelNo];
            p.ConfirmMode = _confirmMode;
            p.ConfirmTouchPointImage = true;
            p.PanelControlReset(true);
            p.PanelShow();
            WaitWhileActive(new[] { p });
            p.PanelHide();
            return p.FormNext && !p.UserCancel && !p.UserRetry;
        }

        /// <summary>
        /// Prepares the display's screen to show the device's stored calibration.
        /// </summary>
        public bool CabConfirmEntry(string _displayDevName, string _regKey, string _touchSymbol)
        {
            CalibrationInfo p = SelectPanel(_displayDevName, _regKey, _touchSymbol);
            if (null == p)
            {
                return false;
            }
            ushort[] corr = new DriverRegAccessParts(_regKey, "").CorrectionEntry ?? new ushort[8];
            p.SetDirectSaveCnt(4);
            for (int i = 0; i < 4; i++)
            {
                p.SetDirectSaveRawDataX(i, corr[i * 2]);
                p.SetDirectSaveRawDataY(i, corr[i * 2 + 1]);
            }
            p.PanelInfoEntry();
            return true;
        }

        /// <summary>
        /// Sets every panel to map the devices, which the mouse reports of their mouse collections
        /// name.
        /// </summary>
        public bool MappingEntry(int _num, string[] _instIds)
        {
            foreach (CalibrationInfo p in Panels)
            {
                p.MappingMode = true;
                p.MouseInputMode = true;
                p.MappingTargetNum = _num;
                p.MappingTargetList = new string[_num];
                p.MappingTargetDevNameList = new string[_num];
                p.MappingTouchList = new int[_num];
                for (int i = 0; i < _num; i++)
                {
                    p.MappingTargetList[i] = new DriverCommunication.TouchDevice(_instIds[i], true).rawInputDeviceSymbol;
                    p.MappingTargetDevNameList[i] = _instIds[i];
                }
            }
            return 0 < Panels.Length;
        }

        /// <summary>
        /// Shows every screen until the user presses Enter or Esc on one; true on Enter.
        /// </summary>
        public bool MappingStart()
        {
            foreach (CalibrationInfo p in Panels)
            {
                p.PanelControlReset(true);
                p.PanelShow();
            }
            WaitWhileActive(Panels);
            bool ret = Panels.Any(p => p.FormNext) && !UserCancel;
            foreach (CalibrationInfo p in Panels)
            {
                p.PanelHide();
            }
            return ret;
        }
    }
}
