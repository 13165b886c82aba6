/*
 * A PictureBox that draws one display of the desktop inside a PanelDisplay, with its size and
 * place scaled from the panel's bounds and Rate, and an image chosen by mirrorLR (1 left half, 2
 * right half, 3 mirror, any other value the whole display). It keeps the unmanaged structures for
 * the adapter, rectangle, physical monitor and DIGIMON_INFO, plus the driver-service flags, for
 * other code to read. Setting TpID or TpIDNew runs TpIDUpdate, which builds the ID text and font
 * size through MakeTpIDStr, then sizes and centres lblID and stores the ID. DisplayRect should be
 * set before the ID, because the label is centred from the picture's current Width and Height.
 */
using Microsoft.Win32;
using MultiMonitorControler.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiMonitorControler.Unmanaged;
using Properties = MultiMonitorControler.Properties;
using System.Windows.Forms.VisualStyles;

namespace MonitorInfo.Control
{
    /// <summary>
    /// ディスプレイの情報
    /// </summary>
    public class DisplayObject : PictureBox
    {
        #region メンバ
        /// <summary>
        /// Owning panel; the DisplayRect setter reads its Rate, bounds and size, so it must be set
        /// before DisplayRect is assigned.
        /// </summary>
        PanelDisplay panel;

        // ディスプレイアダプタ
        UnmanagedControler.DISPLAY_DEVICE displayInfo;

        // ディスプレイ
        UnmanagedControler.RECT displayRect;

        // ディスプレイ
        UnmanagedControler.PHYSICAL_MONITOR physicalMonitor;

        // ディスプレイ情報
        // ジーエフ情報から取得したリスト
        UnmanagedControler.DIGIMON_INFO digimonInfo;

        // ジーエフ情報が取れたか
        bool devInfoHit;

        // IDは変更されている可能性があるため、タッチIDにて保持する
        int tpID;

        /// <summary>
        /// Public so PanelDisplay can show, hide and position it; TpIDUpdate and SetDisplayMessage
        /// both make it a child of this picture.
        /// </summary>
        public System.Windows.Forms.Label lblID = new Label();

        #endregion

        /// <summary>
        /// LR picks the layout and image (see mirrorLR); L and R are the IDs of the left and right
        /// halves, used only when LR is 3.
        /// </summary>
        public DisplayObject( PanelDisplay panel, int LR, int L, int R)
        {
            this.mirrorLR = LR;
            this.moniL = L;
            this.moniR = R;

			this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

            // ディスプレイ配置設定パネル
            this.panel = panel;

            // ディスプレイ配置設定パネルに表示する
            this.Parent = panel;

            // 画像を埋め込みリソースから取得します
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string imageName = "MultiMonitorControler.Resources.display.png";
            // Each line replaces the name only when mirrorLR has its value, so exactly one
            // resource name is left.
            imageName = mirrorLR == 1 ? "MultiMonitorControler.Resources.display_left.png" : imageName;
            imageName = mirrorLR == 2 ? "MultiMonitorControler.Resources.display_right.png" : imageName;
            imageName = mirrorLR == 3 ? "MultiMonitorControler.Resources.display_mirr.png" : imageName;

            System.IO.Stream imageStream = myAssembly.GetManifestResourceStream(imageName);
            this.Image = new Bitmap(imageStream);

            // Starts empty; the settings dialog appends TPNames under the touch panel section.
            TPNames = "";


        }

		public int mirrorLR { get; set; }
		
		public int moniL { get; set; }
		
		public int moniR { get; set; }

		public UnmanagedControler.DISPLAY_DEVICE DisplayInfo
        {
            set { displayInfo = value; }
            get { return displayInfo; }
        }

        public UnmanagedControler.RECT DisplayRect
        {
            get { return displayRect; }
            set
            {
                // The panel recomputes Rate on each read: desktop pixels per panel pixel.
                double rate = panel.Rate;

                // Example: with rate 10, a 1920x1080 display becomes 192x108 panel pixels.
                this.Height = (int)((value.bottom - value.top) / rate);
                this.Width = (int)((value.right - value.left) / rate);

                // The sum is divided as an int, so an odd total loses its half pixel before
                // becoming double.
                double midX = (panel.MaxX + panel.MinX) / 2;
                double midY = (panel.MaxY + panel.MinY) / 2;

                // The desktop's midpoint maps to the panel's centre. Example: bounds 0..3840,
                // panel width 480, rate 10, midX 1920; a display at left 1920 gets Left 240, one
                // at left 0 gets 240 - 192 = 48.
                this.Left = (int)(panel.Width / 2 - (midX - value.left)/ rate);
                this.Top = (int)(panel.Height / 2 - (midY - value.top) / rate);

                // Left and right halves show half the width; the right half is then moved by that
                // new width so it fills the right side.
                if (1 == mirrorLR)
                {
                    this.Width /= 2;
                }
                else if (2 == mirrorLR)
                {
                    this.Width /= 2;
                    this.Left += this.Width;
                }

                // The raw desktop rectangle is kept, not the panel coordinates.
                displayRect = value;
            }
        }

        public UnmanagedControler.PHYSICAL_MONITOR PhysicalMonitor
        {
            set { physicalMonitor = value; }
            get { return physicalMonitor; }
        }



        public UnmanagedControler.DIGIMON_INFO DigimonInfo
        {
            set { digimonInfo = value; }
            get { return digimonInfo; }
        }

		public string DevService_Key { get; set; }
		public string DevService_RegFile { get; set; }
		public string DevService_Port { get; set; }
		public int    DevService_MoniID { get; set; }


		public bool DevService_Entry { get; set; }
		public bool DevRestart { get; set; }
		public int EntryNo { get; set; }


        public bool DevInfoHit
        {
            get { return devInfoHit; }
            set { devInfoHit = value; }
        }

		public string TPNames { get; set; }
        public int[] MoniIds { get; set; }


        /// <summary>
        /// Write-only; passes updMode true, so in mirror mode the new ID is copied into both moniL
        /// and moniR.
        /// </summary>
        public int TpIDNew
        {
            set
            {
                this.TpIDUpdate(value, true);
            }
        }

        /// <summary>
        /// Reads return the stored ID; writes keep moniL and moniR unchanged.
        /// </summary>
        public int TpID
        {
            set
            {
                this.TpIDUpdate(value, false);
            }
            get { return tpID; }
        }

        /// <summary>
        /// MakeTpIDStr runs first because it also sets emSize, which the font below reads. The
        /// built text goes to strTpID; the label itself gets a single space. Its width is 60 for a
        /// half, 120 for mirror and 90 otherwise, always 30 high, and the stored ID changes only
        /// after the label work.
        /// </summary>
        private void TpIDUpdate(int val, bool updMode)
        {
            this.strTpID = this.MakeTpIDStr(val, updMode);
            this.lblID.Text = " ";
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.lblID.Width = 60;
                }
                else if (3 == mirrorLR)
                {
                    this.lblID.Width = 120;
                }
                else
                {
                    this.lblID.Width = 90;
                }

                this.lblID.Height = 30;

                // Centres the label on the picture. Example: a 192x108 picture with a 90x30 label
                // gives Left 51, Top 39.
                this.lblID.Left = this.Width / 2 - this.lblID.Width / 2;
                this.lblID.Top = this.Height / 2 - this.lblID.Height / 2;
            this.lblID.Parent = this;
            this.lblID.BackColor = Color.Transparent;
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblID.Font = new Font(this.lblID.Font.FontFamily, this.emSize, FontStyle.Bold);
            this.lblID.Show();
            // Pending window messages are pumped while the label is visible; it is hidden again
            // right after.
            Application.DoEvents();
            this.lblID.Hide();

            this.tpID = val;
        }

        public string RegFName
        {
            get;
            set;
        }

        public float emSize { get; set; }

        public string strTpID
        {
            set;
            get;
        }

        /// <summary>
        /// Returns the label text and sets emSize as a side effect (10 unless a branch changes it).
        /// In mirror mode the result is "&lt;L&gt;     &lt;R&gt;", with the not-set text for any ID
        /// of 0 or less; e.g. moniL 2, moniR 0 gives "&lt;2&gt;     " plus PICT_LR_NotSet.
        /// Otherwise the first failing check decides: no touch instances, no driver entry, no
        /// device info, then newID of 0 or less. Only when all pass is the ID shown: "&lt;2&gt;" at
        /// 14 for a half, "2" at 18 for a whole display.
        /// </summary>
        public string MakeTpIDStr(int newID, bool updMode)
        {
            // 既存の値
            this.emSize = 10f;

            // Mirror mode returns here, so none of the touch or driver checks below apply to it.
            if (3 == mirrorLR)
            {
                this.emSize = 14f;
                if (updMode)
                {
                    // Only TpIDNew passes updMode true, so only then do both halves take the new
                    // ID.
                    moniL = newID;
                    moniR = newID;
                }

                string rtn = "";
                if (0 < this.moniL)
                {
                    rtn += "<" + this.moniL.ToString() + ">";
                }
                else
                {
                    rtn += Properties.Resources.PICT_LR_NotSet;
                }

                rtn += "     ";

                if (0 < this.moniR)
                {
                    rtn += "<" + this.moniR.ToString() + ">";
                }
                else
                {
                    rtn += Properties.Resources.PICT_LR_NotSet;
                }
                return rtn;
            }

            // Half displays get the LR variants of the messages at size 14; whole displays keep
            // size 10.
            if (0 == this.digimonInfo.touchInst.Length)
            {
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.emSize = 14f;
                    return Properties.Resources.PICT_LR_TouchUnconfigured;
                }
                else if (3 == mirrorLR)
                {
                    this.emSize = 14f;
                    return Properties.Resources.PICT_LR_TouchUnconfigured;
                }
                else
                {
                return Properties.Resources.PICT_TouchUnconfigured;
                }
            }
            else if (!this.DevService_Entry)
            {
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.emSize = 14f;
                    return Properties.Resources.PICT_LR_NotSet;

                }
                else if (3 == mirrorLR)
                {
                    this.emSize = 14f;
                }
                return Properties.Resources.PICT_NotSet;
            }
            else if (!this.DevInfoHit)
            {
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.emSize = 14f;
                    return Properties.Resources.PICT_LR_NotSet;

                }
                else if (3 == mirrorLR)
                {
                    this.emSize = 14f;
                }
                return Properties.Resources.PICT_NotSet;
            }
            else if (0 >= newID)
            {
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.emSize = 14f;
                    return Properties.Resources.PICT_LR_NotSet;

                }
                else if (3 == mirrorLR)
                {
                    this.emSize = 14f;
                }
                return Properties.Resources.PICT_NotSet;
            }
            else
            {
                if ((1 == mirrorLR) || (2 == mirrorLR))
                {
                    this.emSize = 14f;
                    return "<" + newID.ToString() + ">";
                }
                else if (3 == mirrorLR)
                {
                    this.emSize = 14f;
                }
                // Overrides the 14 set just above, so any non-half display shows its number at 18.
                this.emSize = 18f;
                return newID.ToString();
            }
        }



        #region プライベートメソッド

        /// <summary>
        /// クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onClick(object sender, EventArgs e)
        {
        }

        private void onMouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayObject));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DisplayObject
            // 
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
