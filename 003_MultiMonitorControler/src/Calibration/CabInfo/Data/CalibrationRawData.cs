namespace Calibration.CabInfo.Data
{
    /// <summary>
    /// 校正GUI内部データ
    /// </summary>
    class CalibrationRawData
    {
        public CalibrationRawData()
        {
        }

        /// <summary>
        /// One touch sample: id, status and X and Y coordinates.
        /// </summary>
        public struct tgEETI
        {
            // Parameter definitions  
            public int id;  // ID
            public int status;  // status
            public int x;   // X座標
            public int y;   // Y座標
        }
    }
}
