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

			int Tm1 = WaitTotal;
			int Tm2 = WaitSpan;
			FormSleep fsleep = new FormSleep(Tm2, 10);

			bool dbug = true;

			Result = 0;
			// Each pass subtracts the longer of the span and the time the check took. For example,
			// with a total of 1000 and a span of 300, a check taking 50 ms takes 300 off and then
			// sleeps 250.
			while (0 < Tm1)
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
				System.Diagnostics.Trace.WriteLine("TRACE: WaitChildDevice::CheckStart: tmpTotal=" + Tm1.ToString());
				// IF FINISHED THEN END
				if (swRet)
				{
					break;
				}
				// CHECK EXXEED TIME
				int Tm4 = fsleep.DifferGet();
				if (Tm2 < Tm4)
				{   // PROCESSING TIME EXXEED CHECK TIME
					if (Tm4 < Tm1)
					{   // TOTAL TIME EXXEED PROCESSING TIME
						Tm1 -= Tm4;
					}
					else
					{   // TOTAL TIME IS LESS THAN PROCESSING TIME
						Tm1 = 0;
					}
				}
				else
				{   // CHECK TIME EXXEED PROCESSING TIME
					if (Tm2 < Tm1)
					{   // TOTAL TIME EXXEED CHECK TIME
						Tm1 -= Tm2;
					}
					else
					{   // TOTAL TIME IS LESS THAN CHECK TIME
						// The last pass is cut down to the time left.
						Tm2 = Tm1;
						Tm1 = 0;
					}
					// SLEEP FOR A WHILE
					if (0 < (Tm2 - Tm4))
					{
						fsleep.Total = Tm2 - Tm4;
						fsleep.SleepStart();
					}
				}
			}
			// Result 0 means the children started before the timeout, and 1 means time ran out. A
			// success on the very last pass, after Tm1 has reached 0, still gives 1.
			if (0 < Tm1)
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
