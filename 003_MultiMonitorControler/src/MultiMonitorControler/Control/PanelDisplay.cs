/*
 * A Panel that shows the desktop's layout in miniature. ReSize records the union bounds of all
 * screens in MinX through MaxY and creates one DisplayObject per Screen; each child places itself
 * from those bounds and Rate. ClearDisplayMessage and SetDisplayMessage then hide or show each
 * child's ID label and a 3D border, matching children by device name.
 */
using Microsoft.Win32;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MultiMonitorControler.Unmanaged;

namespace MonitorInfo.Control
{
    /// <summary>
    /// Displayのディスプレイ配置を表示するクラス
    /// </summary>
    public class PanelDisplay : Panel
    {
        #region メンバ
        /// <summary>
        /// Desktop pixel bounds over all screens; MinX and MinY can be negative when a display sits
        /// left of or above the primary.
        /// </summary>
        int minX;
        int maxX;
        int minY;
        int maxY;
        double rate;
        #endregion

        public PanelDisplay()
        {
        }

        public int MinX
        {
            set { minX = value; }
            get { return minX; }
        }
            
        public int MaxX
        {
            set { maxX = value; }
            get { return maxX; }
        }

        public int MinY
        {
            set { minY = value; }
            get { return minY; }
        }

        public int MaxY
        {
            set { maxY = value; }
            get { return maxY; }
        }
        #region プロパティ

        /// <summary>
        /// ディスプレイサイズ
        /// </summary>
        public double Rate
        {
            get
            {
                // Both axes are fitted into 80% of the panel, leaving a 10% margin on each side,
                // and the larger ratio wins so the whole desktop fits. Example: desktop 3840x1080
                // on a 480x360 panel gives x = 3840/384 = 10 and y = 1080/288 = 3.75, so the rate
                // is 10.
                double x = (MaxX - MinX) / (this.Width * 0.8);
                double y = (MaxY - MinY) / (this.Height * 0.8);

                if (x > y)
                {
                    rate = x;
                    return x;
                }
                else
                {
                    rate = y;
                    return y;
                }
            }
            set
            {
                // The stored value is never read back; the getter always recomputes.
                rate = value;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Sizes the panel and lays out one picture for each display of the desktop, in place.
        /// </summary>
        public void ReSize(int w, int h)
        {
            // The size is set first because every child's DisplayRect reads this panel's Width and
            // Height through Rate.
            this.Size = new Size(w, h);
            this.Controls.Clear();
            Screen[] screens = Screen.AllScreens;
            // The bounds must be filled before the loop, since each DisplayRect setter reads them.
            MinX = screens.Min(s => s.Bounds.Left);
            MaxX = screens.Max(s => s.Bounds.Right);
            MinY = screens.Min(s => s.Bounds.Top);
            MaxY = screens.Max(s => s.Bounds.Bottom);
            foreach (Screen s in screens)
            {
                // The constructor sets this panel as Parent, which adds the picture to Controls;
                // layout 0 shows the whole-display image.
                DisplayObject d = new DisplayObject(this, 0, 0, 0);
                UnmanagedControler.DISPLAY_DEVICE info = new UnmanagedControler.DISPLAY_DEVICE();
                // Only DeviceName is filled; SetDisplayMessage matches children on it.
                info.DeviceName = s.DeviceName;
                d.DisplayInfo = info;
                UnmanagedControler.RECT rect = new UnmanagedControler.RECT();
                rect.left = s.Bounds.Left;
                rect.top = s.Bounds.Top;
                rect.right = s.Bounds.Right;
                rect.bottom = s.Bounds.Bottom;
                // Assigning DisplayRect sizes and places the picture.
                d.DisplayRect = rect;
            }
        }

        public void ClearDisplayMessage()
        {
            // OfType skips any child that is not a DisplayObject.
            foreach (DisplayObject d in this.Controls.OfType<DisplayObject>())
            {
                d.lblID.Hide();
                d.BorderStyle = BorderStyle.None;
            }
        }

        /// <summary>
        /// Marks the display of that name and shows the ID on it.
        /// </summary>
        public void SetDisplayMessage(string monitorSymbolicName, string id)
        {
            // Every picture with that device name is marked; no match changes nothing.
            foreach (DisplayObject d in this.Controls.OfType<DisplayObject>().Where(o => o.DisplayInfo.DeviceName == monitorSymbolicName))
            {
                d.BorderStyle = BorderStyle.Fixed3D;
                d.lblID.Parent = d;
                d.lblID.Text = id;
                d.lblID.Font = new Font(d.lblID.Font.FontFamily, 18f, FontStyle.Bold);
                d.lblID.TextAlign = ContentAlignment.MiddleCenter;
                d.lblID.BackColor = Color.Transparent;
                // The label spans the picture's full width, 30 pixels high, centred vertically.
                d.lblID.Bounds = new Rectangle(0, d.Height / 2 - 15, d.Width, 30);
                d.lblID.Show();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PanelDisplay
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Size = new System.Drawing.Size(480, 360);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
