using System.Drawing;

namespace Calibration.CabInfo.Data
{
    /// <summary>
    /// The points saved for the marks of one calibration, one slot a mark, and the points set
    /// directly for a confirmation of stored data.
    /// </summary>
    class CalibrationSaveData
    {
        private int MarkMax;
        private int[] NoList;
        private PointF[] SaveRawData;
        private PointF[] DirectSaveRawData;

        public CalibrationSaveData(int _markMax)
        {
            MarkMax = _markMax;
            NoList = new int[MarkMax];
            SaveRawData = new PointF[MarkMax];
            DirectSaveRawData = new PointF[MarkMax];
            RawSaveNoEntry();
        }

        public int OrientationMonitor { get; set; }
        public int OrientationDriver { get; set; }
        public int SaveCnt { get; set; }
        public bool MouseInputMode { get; set; }

        /// <summary>
        /// Whether one touch stands for every mark; it never does here.
        /// </summary>
        public bool DummyAll
        {
            get { return false; }
        }

        public void RawSaveReset()
        {
            SaveCnt = 0;
            SaveRawData = new PointF[MarkMax];
        }

        /// <summary>
        /// Each mark saves into its own slot; no mark is left out.
        /// </summary>
        public void RawSaveNoEntry()
        {
            for (int i = 0; i < MarkMax; i++)
            {
                NoList[i] = i;
            }
        }

        public int GetSaveRawDataNoListNo(int _area)
        {
            return NoList[_area];
        }

        public int GetSaveRawDataArrNo(int _markNo)
        {
            return NoList[_markNo];
        }

        /// <summary>
        /// Fills the slots of left-out marks with their ideal points.
        /// </summary>
        public void RawDummyEntry(ushort[] _ideal)
        {
            for (int i = 0; i < MarkMax; i++)
            {
                if (0 > NoList[i])
                {
                    SaveRawData[i] = new PointF(_ideal[i * 2], _ideal[i * 2 + 1]);
                }
            }
        }

        public void SetSaveRawData(int _markNo, PointF _raw)
        {
            SaveRawData[GetSaveRawDataArrNo(_markNo)] = _raw;
            SaveCnt++;
        }

        public PointF GetSaveRawData(int _slot)
        {
            return SaveRawData[_slot];
        }

        public void SetDirectSaveRawDataX(int _no, int _x)
        {
            DirectSaveRawData[_no].X = _x;
        }

        public void SetDirectSaveRawDataY(int _no, int _y)
        {
            DirectSaveRawData[_no].Y = _y;
        }

        public float GetDirectSaveRawDataX(int _no)
        {
            return DirectSaveRawData[_no].X;
        }

        public float GetDirectSaveRawDataY(int _no)
        {
            return DirectSaveRawData[_no].Y;
        }
    }
}
