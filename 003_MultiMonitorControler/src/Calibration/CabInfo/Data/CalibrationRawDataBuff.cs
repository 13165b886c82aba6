/*
 * Keeps a fixed-size buffer of touch samples (id, status, x, y) whose size is the configured
 * sample count plus the top and bottom cut counts. SetSaveRawDataBuff appends samples. When
 * CabSamplingMode is nonzero, a full buffer wraps and overwrites the oldest entries; in mode 0,
 * samples past the end are dropped. GetSaveRawDataBuff reads entries oldest first, and
 * ResetSaveRawDataBuff empties the buffer.
 */
using System.Diagnostics;
using MultiMonitorControler.Properties;

namespace Calibration.CabInfo.Data
{
	internal class CalibrationRawDataBuff
	{
		private int RawDataBuffMax = 2;
		private int RawDataBuffCnt;
		private int RawDataBuffLoopCnt;
		private int RawDataBuffCutTop;
		private int RawDataBuffCutBottom;
		private CalibrationRawData.tgEETI[] RawDataBuff;

		public CalibrationRawDataBuff()
		{

			try
			{
				this.RawDataBuffMax = Settings.Default.CabSamplingMax;
				// Sample counts below 2 become 2 before the cuts are added. CabSamplingMax 10 with
				// CutTop 2 and CutBottom 3 gives 15 slots; CabSamplingMax 1 with no cuts gives 2.
				this.RawDataBuffMax = (1 < RawDataBuffMax) ? RawDataBuffMax : 2;
				this.RawDataBuffCutTop = Settings.Default.CabSamplingCutTop;
				this.RawDataBuffCutBottom = Settings.Default.CabSamplingCutBottom;
				this.RawDataBuffMax += this.RawDataBuffCutTop;
				this.RawDataBuffMax += this.RawDataBuffCutBottom;
				this.RawDataBuff = new CalibrationRawData.tgEETI[this.RawDataBuffMax];
				for (int no = 0; no < this.RawDataBuffMax; no++)
				{
					this.RawDataBuff[no] = new CalibrationRawData.tgEETI();
				}
				this.ResetSaveRawDataBuff();
			}
			catch
			{
				Trace.WriteLine("CATCH: CalibrationRawDataBuff::CalibrationRawDataBuff()");
			}
		}

		public int getRawDataBuffMax
		{
			get
			{
				return this.RawDataBuffMax;
			}
		}

		public int getRawDataBuffCutTop
		{
			get
			{
				return this.RawDataBuffCutTop;
			}
		}

		public int getRawDataBuffCutBottom
		{
			get
			{
				return this.RawDataBuffCutBottom;
			}
		}

		public int getRawDataBuffCnt
		{
			get
			{
				// After the first wrap every slot holds data, so the reported count stays at the
				// capacity.
				return (0 < this.RawDataBuffLoopCnt) ? this.RawDataBuffMax : this.RawDataBuffCnt;
			}
		}

		// RawDataBuff用の領域を初期化する
		public void ResetSaveRawDataBuff()
		{
			this.RawDataBuffLoopCnt = this.RawDataBuffCnt = 0;
			for (int ptr = 0; ptr < this.RawDataBuffMax; ptr++)
			{
				RawDataBuff[ptr].id = 0;
				RawDataBuff[ptr].status = 0;
				RawDataBuff[ptr].x = 0;
				RawDataBuff[ptr].y = 0;
			}
		}

		// RawDataBuff用の領域にデータを格納する
		public int SetSaveRawDataBuff(int _id, int _status, int _x, int _y)
		{
			if (this.RawDataBuffMax > this.RawDataBuffCnt)
			{
				int ptr0 = this.RawDataBuffCnt;

				RawDataBuff[ptr0].id = _id;
				RawDataBuff[ptr0].status = _status;
				RawDataBuff[ptr0].x = _x;
				RawDataBuff[ptr0].y = _y;
				this.RawDataBuffCnt = this.RawDataBuffCnt + 1;
			}
			// In wrapping mode a full buffer restarts writing at slot 0 and LoopCnt records the
			// wrap. In mode 0 the count stays at the capacity and later calls store nothing.
			if ((0 != Settings.Default.CabSamplingMode) && (this.RawDataBuffMax <= this.RawDataBuffCnt))
			{
				this.RawDataBuffLoopCnt = this.RawDataBuffLoopCnt + 1;
				this.RawDataBuffCnt = 0;
			}
			return this.getRawDataBuffCnt;
		}

		// RawDataBuff用の領域からデータを取得する
		public CalibrationRawData.tgEETI GetSaveRawDataBuff(int _no)
		{
			// Positions outside the stored range return this record with every field set to -1.
			CalibrationRawData.tgEETI _tgEETI = new CalibrationRawData.tgEETI();
			_tgEETI.id = -1;
			_tgEETI.status = -1;
			_tgEETI.x = -1;
			_tgEETI.y = -1;


			if ((0 <= _no) && (_no < this.getRawDataBuffCnt))
			{
				int ptr0 = _no;
				// Once wrapped, RawDataBuffCnt is the next slot to overwrite, so it holds the
				// oldest entry. With 5 slots and RawDataBuffCnt 2, positions 0 to 2 read slots 2
				// to 4 and positions 3 and 4 read slots 0 and 1. With RawDataBuffCnt 0 the oldest
				// entry is already slot 0, so no remapping is needed.
				if ((0 < RawDataBuffLoopCnt) && (this.RawDataBuffCnt != 0))
				{
					if (_no < RawDataBuffMax - this.RawDataBuffCnt)
					{
						ptr0 = this.RawDataBuffCnt + _no;
					}
					else
					{
						ptr0 = _no - (RawDataBuffMax - this.RawDataBuffCnt);
					}

				}
				_tgEETI.id = RawDataBuff[ptr0].id;
				_tgEETI.status = RawDataBuff[ptr0].status;
				_tgEETI.x = RawDataBuff[ptr0].x;
				_tgEETI.y = RawDataBuff[ptr0].y;
			}
			return _tgEETI;
		}
	}
}
