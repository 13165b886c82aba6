using System.Drawing;
using MultiMonitorControler.Properties;

namespace Calibration.CabInfo.Mark
{
    /// <summary>
    /// The calibration marks of a form: squares in its four corners (left-top, right-top,
    /// left-bottom, right-bottom), MarkOffset in from the edges, and how they are drawn. The
    /// centre of a square is the mark's ideal point.
    /// </summary>
    class CalibrationTouchMark
    {
        private int MarkMax;
        private RectangleF[] MarkRec;

        public CalibrationTouchMark(int _markMax)
        {
            MarkMax = _markMax;
            MarkRec = new RectangleF[MarkMax];
        }

        public int FormX { get; set; }
        public int FormY { get; set; }
        public int FormW { get; set; }
        public int FormH { get; set; }
        public float RawMaxW { get; set; }
        public float RawMaxH { get; set; }

        /// <summary>
        /// The size of a mark in raw units, used when CabMarkPMode is not 1.
        /// </summary>
        public float RawPointX { get; set; }
        public float RawPointY { get; set; }
        public float MarkOffset { get; set; }
        public float MarkLineWidth { get; set; }
        public float MarkLineCrossOffset { get; set; }
        public bool MarkMode { get; set; }

        /// <summary>
        /// Lays the marks out for the form: CabMarkPX by CabMarkPY pixels when CabMarkPMode is 1,
        /// else RawPointX by RawPointY raw units.
        /// </summary>
        public void MarkRecEntry()
        {
            SizeF size = (1 == Settings.Default.CabMarkPMode)
                ? new SizeF(Settings.Default.CabMarkPX, Settings.Default.CabMarkPY)
                : new SizeF(RawPointX * FormW / RawMaxW, RawPointY * FormH / RawMaxH);
            float left = MarkOffset;
            float top = MarkOffset;
            float right = FormW - MarkOffset - size.Width;
            float bottom = FormH - MarkOffset - size.Height;
            PointF[] at = { new PointF(left, top), new PointF(right, top), new PointF(left, bottom), new PointF(right, bottom) };
            for (int i = 0; i < MarkMax; i++)
            {
                MarkRec[i] = new RectangleF(at[i], size);
            }
        }

        public RectangleF GetMarkRec(int _no)
        {
            return MarkRec[_no];
        }

        /// <summary>
        /// The mark's centre in raw units.
        /// </summary>
        public PointF GetMarkRawCenter(int _no)
        {
            RectangleF r = MarkRec[_no];
            return new PointF((r.X + r.Width / 2) * RawMaxW / FormW, (r.Y + r.Height / 2) * RawMaxH / FormH);
        }

        public void StringDraw(Graphics _g, RectangleF _rec, string _str, FontFamily _family)
        {
            using (Font font = new Font(_family, 16f))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                _g.DrawString(_str, font, Brushes.Black, _rec, format);
            }
        }

        public void MonitorCenterMarkDraw(Graphics _g, PointF _center)
        {
            float len = 10f;
            TouchLineDraw(_g, new PointF(_center.X - len, _center.Y), new PointF(_center.X + len, _center.Y));
            TouchLineDraw(_g, new PointF(_center.X, _center.Y - len), new PointF(_center.X, _center.Y + len));
        }

        public void TouchLineDraw(Graphics _g, PointF _first, PointF _second)
        {
            _g.DrawLine(Pens.Gray, _first, _second);
        }

        public void TouchLineDrawRed(Graphics _g, PointF _first, PointF _second)
        {
            _g.DrawLine(Pens.Red, _first, _second);
        }

        /// <summary>
        /// A cross through the centre of the rectangle, _crossOffset in from its sides.
        /// </summary>
        public void MarkDrawCrossLine(Graphics _g, RectangleF _rec, Color _color, float _width, float _crossOffset, bool _full)
        {
            using (Pen pen = new Pen(_color, _width))
            {
                float cx = _rec.X + _rec.Width / 2;
                float cy = _rec.Y + _rec.Height / 2;
                _g.DrawLine(pen, _rec.Left + _crossOffset, cy, _rec.Right - _crossOffset, cy);
                _g.DrawLine(pen, cx, _rec.Top + _crossOffset, cx, _rec.Bottom - _crossOffset);
            }
        }

        /// <summary>
        /// A circle in the rectangle, CabMarkEllipseOffset in from its sides: the area a touch
        /// must fall in.
        /// </summary>
        public void MarkDrawEllipse(Graphics _g, RectangleF _rec, Color _color, float _width)
        {
            float inset = Settings.Default.CabMarkEllipseOffset;
            using (Pen pen = new Pen(_color, _width))
            {
                _g.DrawEllipse(pen, _rec.X + inset, _rec.Y + inset, _rec.Width - inset * 2, _rec.Height - inset * 2);
            }
        }

        /// <summary>
        /// The mark to touch: its cross, CabMarkCrossOffset in, and its circle.
        /// </summary>
        public void MarkDraw(Graphics _g, RectangleF _rec, int _mode)
        {
            MarkDrawCrossLine(_g, _rec, Color.Black, MarkLineWidth, MarkLineCrossOffset + Settings.Default.CabMarkCrossOffset, true);
            MarkDrawEllipse(_g, _rec, Color.Black, MarkLineWidth);
        }
    }
}
