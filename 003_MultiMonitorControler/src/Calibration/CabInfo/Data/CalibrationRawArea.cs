/*
 * Splits a raw coordinate range of RawMaxW by RawMaxH into four equal quadrant rectangles and lets
 * callers look a quadrant up by an assigned area number. The constructor sizes two parallel arrays
 * to the given maximum. RawAreaEntry fills the first four rectangles once RawMaxW and RawMaxH are
 * set. SetRawAreaNo records which area number each slot answers to, and GetRawArea searches those
 * numbers and returns the matching rectangle, or an empty one.
 */
using System.Diagnostics;
using System.Drawing;

namespace Calibration.CabInfo.Data
{
    class CalibrationRawArea
    {
        private int AreaMax;
        /// <summary>
        /// Area number for each slot, parallel by index to RawAreaList; slots never set by
        /// SetRawAreaNo hold 0.
        /// </summary>
        private int[] RawAreaNoList; 
        private RectangleF[] RawAreaList; 

        public CalibrationRawArea(int _areaMax)
        {
            // A negative _areaMax makes the array allocation throw; the catch then leaves both
            // arrays null.
            try
            {
                // MAX領域数設定
                AreaMax = _areaMax;
                // 領域配列確保
                RawAreaNoList = new int[AreaMax];
                RawAreaList = new RectangleF[AreaMax];
            }
            catch
            {
                Trace.WriteLine("CATCH: CalibrationRawArea::CalibrationRawArea()");
            }
        }
        public float RawMaxW { get; set; }
        public float RawMaxH { get; set; }
        public void RawAreaEntry()
        {
            PointF sBasePoint = new PointF(0, 0);
            SizeF sMaxCord = new SizeF(this.RawMaxW, this.RawMaxH);
            // Each quadrant is half the full range, e.g. RawMaxW 4096 and RawMaxH 2048 give 2048 x
            // 1024 areas.
            SizeF sAreaSize = new SizeF(sMaxCord.Width / 2, sMaxCord.Height / 2);
            
            float sBaseX = sBasePoint.X;
            float sBaseY = sBasePoint.Y;
            // The second origin is the full size minus one quadrant; in the 4096 x 2048 example
            // the four origins become (0,0), (2048,0), (0,1024) and (2048,1024).
            float sBaseX2 = sBaseX + (sMaxCord.Width - sAreaSize.Width);
            float sBaseY2 = sBaseY + (sMaxCord.Height - sAreaSize.Height);

            int sOffset;

            sOffset = 0;
            // This method has no catch, so an AreaMax below 4 throws out of the method on these
            // writes.
            this.RawAreaList[sOffset].Location = new PointF(sBaseX, sBaseY);
            sOffset++;
            this.RawAreaList[sOffset].Location = new PointF(sBaseX2, sBaseY);
            sOffset++;
            this.RawAreaList[sOffset].Location = new PointF(sBaseX, sBaseY2);
            sOffset++;
            this.RawAreaList[sOffset].Location = new PointF(sBaseX2, sBaseY2);
            sOffset++;
            for (int i = 0; i < sOffset; i++)
            {
                this.RawAreaList[i].Size = new SizeF(sAreaSize.Width, sAreaSize.Height);
            }

            for (int i = 0; i < sOffset; i++)
            {
                Trace.WriteLine("TRACE: ### CalibrationRawArea::RawAreaEntry() RawAreaList  AreaNo." + 
                    i + " " +
                    RawAreaList[i].X.ToString().PadLeft(5, ' ') + "," +
                    RawAreaList[i].Y.ToString().PadLeft(5, ' ')
                    );
            }
        }
        /// <summary>
        /// RAWデータ領域のNo需要
        /// </summary>
        /// <param name="_no"></param>
        /// <param name="_area"></param>
        public void SetRawAreaNo(int _no, int _area)
        {
            RawAreaNoList[_no] = _area;
        }
        public RectangleF GetRawArea(int _no)
        {
            RectangleF sRect = new RectangleF(0,0,0,0);
            try
            {
                // A negative number returns the empty rectangle without searching.
                if (0 <= _no)
                {
                    for (int i = 0; i < 4; i++) // RawAreaList
                    {
                        // The first slot whose stored number matches wins, so looking up 0 returns
                        // the first slot that is still unassigned.
                        if (_no == RawAreaNoList[i])
                        {
                            sRect = RawAreaList[i];
                            break;
                        }
                    }
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: ### CalibrationRawArea::GetRawArea()");
            }
            return sRect;
        }
    }
}
