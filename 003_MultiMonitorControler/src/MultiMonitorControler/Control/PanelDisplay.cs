using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;

namespace MultiMonitorControler.Control
{
    /// <summary>
    /// Displayのディスプレイ配置を表示するクラス
    /// </summary>
    public class PanelDisplay : Panel
    {
        #region メンバ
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
            // Scale factor from desktop coordinates to panel pixels, so the whole desktop box fits
            // in 80% of the panel. The larger ratio is taken so that both axes fit. For a
            // 3840x1080 desktop on a 480x360 panel: x = 3840/384 = 10, y = 1080/288 = 3.75, so the
            // rate is 10.
            get
            {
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
                rate = value;
            }
        }
        #endregion

        #region メソッド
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
