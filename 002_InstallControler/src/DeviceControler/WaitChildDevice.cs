using InstallControler.ProcessControler;



namespace InstallControler.DeviceControler
{
	/// <summary>
	/// Polls the child devices of an instance until all have started or the total wait time runs
	/// out.
	/// </summary>
	class WaitChildDevice
	{
		public string InstId { get; set; }
		public int WaitTotal { get; set; }
		public int WaitSpan { get; set; }
		public int Result { get; set; }
		/// <summary>
		///  子デバイスチェック
		/// </summary>
		/// <param name="instId">ターゲットインスタンスID</param>
		/// <param name="total">総合待ち時間</param>
		/// <param name="span">１回当時初間</param>
		public WaitChildDevice(string instId, int total, int span)
		{
			InstId = instId;
			WaitTotal = total;
			WaitSpan = span;
			Result = 0;
		}
		public int CheckStart()
		{
			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() -----------------------------------");
			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() START");
			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() -----------------------------------");

			int tmpTotal = WaitTotal;
			int tmpSpan = WaitSpan;
			FormSleep fsleep = new FormSleep(tmpSpan, 10);

			bool dbug = true;

			Result = 0;
			// Each pass subtracts the longer of the span and the time the check took. For example,
			// with a total of 1000 and a span of 300, a check taking 50 ms takes 300 off and then
			// sleeps 250.
			while (0 < tmpTotal)
			{
				fsleep.DifferSet();
				DeviceStatusCheck st = new DeviceStatusCheck(InstId);
				bool swRet = st.chkChildDevice();
				for (int Ci = 0; Ci < st.getSaveChildNum; Ci++)
				{
					if (dbug || !st.getSaveChildChk(Ci))
					{
						System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart: [" + Ci.ToString() + "]" + 
							" INST:" + st.getSaveChildInst(Ci) +
							" ST:0x" + st.getSaveChildSt(Ci).ToString("X8") +
							" PROB:0x" + st.getSaveChildProb(Ci).ToString("X8") +
							" CR:0x" + st.getSaveChildCr(Ci).ToString("X8") +
							" CHK:" + st.getSaveChildChk(Ci).ToString());
					}
				}

				dbug = false;
				System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart: tmpTotal=" + tmpTotal.ToString());
				// IF FINISHED THEN END
				if (swRet)
				{
					break;
				}
				// CHECK EXXEED TIME
				int differMs = fsleep.DifferGet();
				if (tmpSpan < differMs)
				{   // PROCESSING TIME EXXEED CHECK TIME
					if (differMs < tmpTotal)
					{   // TOTAL TIME EXXEED PROCESSING TIME
						tmpTotal -= differMs;
					}
					else
					{   // TOTAL TIME IS LESS THAN PROCESSING TIME
						tmpTotal = 0;
					}
				}
				else
				{   // CHECK TIME EXXEED PROCESSING TIME
					if (tmpSpan < tmpTotal)
					{   // TOTAL TIME EXXEED CHECK TIME
						tmpTotal -= tmpSpan;
					}
					else
					{   // TOTAL TIME IS LESS THAN CHECK TIME
						// The last pass is cut down to the time left.
						tmpSpan = tmpTotal;
						tmpTotal = 0;
					}
					// SLEEP FOR A WHILE
					if (0 < (tmpSpan - differMs))
					{
						fsleep.Total = tmpSpan - differMs;
						fsleep.SleepStart();
					}
				}
			}
			// Result 0 means the children started before the timeout, and 1 means time ran out. A
			// success on the very last pass, after tmpTotal has reached 0, still gives 1.
			if (0 < tmpTotal)
			{   // FINISHED BEFORE TIMEOUT
				Result = 0;
			}
			else
			{   // TIMEOUT
				Result = 1;
			}

			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() -----------------------------------");
			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() FINISH =" + Result.ToString());
			System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart() -----------------------------------");

			return Result;
		}
	}
}
