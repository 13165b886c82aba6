/*
 * Static helpers shared across the installer. They cover case-insensitive matching of device
 * instance IDs, cutting a name at its first NUL, selecting a list-view item, bringing the form
 * named MainForm forward, distance and angle between two points, and reading the number from a COM
 * port name. Each helper catches its own exceptions and falls back to a neutral result (false, an
 * empty string, 0.0, -1 or doing nothing) instead of throwing.
 */
using System.Windows.Forms;
using ProjectConstants;

namespace InstallControler.Misc
{
    class Misc
    {
        /// <summary>
        /// Compares case-insensitively by upper-casing both sides with the current culture. An
        /// empty string on either side gives false, even when both are empty, and null on either
        /// side throws inside the try and also gives false.
        /// </summary>
        public static bool CompareStringToUpper(string _a, string _b)
        {
            bool ret = false;
            try
            {
                if (0 < _a.Length && 0 < _b.Length)
                {
                    ret = 0 == _a.ToUpper().CompareTo(_b.ToUpper());
                }
            }
            catch
            {
                ret = false;
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToUpper()");
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToUpper() _a=" + _a);
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToUpper() _b=" + _b);
            }

            return ret;
        }
        /// <summary>
        /// Treats '\' and '#' as the same separator before the case-insensitive compare, so
        /// USB\VID_1&amp;PID_2\5 matches usb#vid_1&amp;pid_2#5. Replace works on new strings, so
        /// the caller's arguments are unchanged.
        /// </summary>
        public static bool CompareStringToInstanceId(string _a_org, string _b_org)
        {
            bool ret = false;

            string _a = _a_org;
            string _b = _b_org;

            try
            {
                if (0 < _a.Length && 0 < _b.Length)
                {
                    _a = _a.Replace('\\', '#');
                    _b = _b.Replace('\\', '#');

                    ret = Misc.CompareStringToUpper(_a, _b);
                }
            }
            catch
            {
                ret = false;
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToInstanceId()");
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToInstanceId() _a=" + _a);
                System.Diagnostics.Trace.WriteLine("CATCH: CompareStringToInstanceId() _b=" + _b);
            }

            return ret;
        }
        public static string ScreenClassCutDeviceName(string _str)
        {
            //「\0」以降は除去する。
            string ret = "";
            try
            {
                // Keeps the text before the first NUL, so ABC followed by a NUL and then xyz gives
                // ABC. A string with no NUL comes back unchanged, and so does one whose NUL is at
                // position 0; null gives "".
                int pos = _str.IndexOf((char)0);
                ret = 0 < pos ? new string(_str.ToCharArray(0, pos)) : _str;
            }
            catch
            {
                ret = "";
                System.Diagnostics.Trace.WriteLine("CATCH: ScreenClassCutDeviceName()");
                System.Diagnostics.Trace.WriteLine("CATCH: ScreenClassCutDeviceName() _str=" + _str);
            }

            return ret;
        }
        public static void ActivateListViewIcon(ListView _lv, int _no)
        {
            try
            {
                // An index outside 0..Count-1 is ignored without any message; only the chosen
                // item's Selected flag is set here.
                if (0 <= _no && _no < _lv.Items.Count)
                {
                    _lv.Items[_no].Selected = true;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: ActivateListViewIcon()");
            }

            return;
        }
        public static bool ActivateMainForm()
        {
            bool ret = false;

            try
            {
                FormCollection fc = Application.OpenForms;
                foreach (System.Windows.Forms.Form f in fc)
                {
                    // Matches on the form's Name property, not its type or caption, and acts on
                    // the first open form with that name.
                    if (0 == f.Name.CompareTo("MainForm"))
                    {
                        f.Activate();
                        ret = true;
                        break;
                    }
                }
                System.Diagnostics.Trace.WriteLine("TRACE: ActivateMainForm() = " + ret.ToString());
            }
            catch
            {
                ret = false;
                System.Diagnostics.Trace.WriteLine("CATCH: ActivateMainForm()");
            }

            return ret;
        }
        public static bool TopMostMainForm()
        {
            bool ret = false;

            try
            {
                FormCollection fc = Application.OpenForms;
                foreach (System.Windows.Forms.Form f in fc)
                {
                    if (0 == f.Name.CompareTo("MainForm"))
                    {
                        // Setting TopMost and then clearing it raises the window above the others
                        // once without leaving it pinned on top.
                        f.TopMost = true;
                        f.TopMost = false;
                        ret = true;
                        break;
                    }
                }

                System.Diagnostics.Trace.WriteLine("TRACE: TopMostMainForm() = " + ret.ToString());
            }
            catch
            {
                ret = false;
                System.Diagnostics.Trace.WriteLine("CATCH: ActivateMainForm()");
            }

            return ret;
        }
        public static double calculation2PointLength(double _p1x, double _p1y,
                                                        double _p2x, double _p2y)
        {
            double d = 0.0d;
            try
            {
                // Straight-line distance: (0,0) to (3,4) gives 5.
                d = System.Math.Sqrt(System.Math.Pow((_p2x - _p1x), 2.0d) + System.Math.Pow((_p2y - _p1y), 2.0d));
            }
            catch
            {
                d = 0.0d;
                System.Diagnostics.Trace.WriteLine("CATCH: calculation2PointLength()");
            }
            return d;
        }
        public static double calculation2PointRaian(double _p1x, double _p1y,
                                                        double _p2x, double _p2y)
        {
            double ret = 0.0d;
            try
            {
                // Angle of the line from point 1 to point 2 against the positive x axis, converted
                // to degrees between -180 and 180. For example, (0,0) to (0,1) gives 90 and (0,0)
                // to (-1,0) gives 180.
                ret = System.Math.Atan2(_p2y - _p1y, _p2x - _p1x) * 180.0d / System.Math.PI;
            }
            catch
            {
                ret = 0.0d;
                System.Diagnostics.Trace.WriteLine("CATCH: calculation2PointRaian()");
            }
            return ret;
        }
        public static int GetComNameToComNo(string _nm)
        {
            int ret = -1;

            try
            {
                const string head = "COM";
                // Example: "com12:" is upper-cased and cut at the colon to COM12, giving 12. A
                // name not starting with COM gives -1, as do the bare text COM, a non-numeric tail
                // such as COMX, and null.
                string nm = _nm.ToUpper();
                if(0 == nm.IndexOf(head))
                {
                    int pos = nm.IndexOf(":");
                    nm = (0 < pos) ? nm.Substring(0, pos) : nm;
                    ret = head.Length < nm.Length ? int.Parse(nm.Substring(head.Length)) : ret;

                }
            }
            catch
            {
                ret = -1;
            }

            return ret;
        }
    }
}
