/*
 * Builds command packets for SOLRAREL touch controllers and sends them through the base class's
 * CallSendData. Each Send method sets responceType, allocates a fresh char buffer of
 * getDriverRW.maxSize, and fills in the header, a command byte, a data count and the parameters;
 * some commands also get a checksum from CallCalcCS. Commands that may answer slowly save
 * readTimeout, switch to readTimeoutLimit, and put the saved value back once CallSendData returns.
 * Every constructor defers to the base and then calls initSOLRAREL, so the packet settings are in
 * place before any Send method runs.
 */
using InstallControler.ConnectionControler;
using InstallControler.DeviceInformation;
using InstallControler.AppInformation;

using InstallControler.DriverCommunication;


namespace InstallControler.DriverCommunication
{
	/// <summary>
	/// Command builder for SOLRAREL controllers. Each packet has a 0x02 header, a command byte and
	/// a length byte, and is padded with zeros to the driver's maxSize.
	/// </summary>
	public class TouchDeviceSOLRAREL : TouchDeviceBase
	{
		public TouchDeviceSOLRAREL(string _parDev)
			: base(_parDev)
		{
			initSOLRAREL();
		}
		public TouchDeviceSOLRAREL(string _parDev, bool _mouse)
			: base(_parDev, _mouse)
		{
			initSOLRAREL();
		}
		public TouchDeviceSOLRAREL(string _parDev, int _type)
			: base(_parDev, _type)
		{
			initSOLRAREL();
		}
		public override bool SendOutputPointData(bool _onoff)
		{
			responceType = TouchDevice.PacketType.SOLRAREL;
			// A true _onoff picks row 0 and false picks row 1, so true sends 0x01, 0x24 and false
			// sends 0x02, 0x25.
			int OnOff = (_onoff) ? 0 : 1;
			byte[][] paramTable = new[]
			{
				new byte[]{0x01, 0x24},
				new byte[]{0x02, 0x25}
			};
			// maxSize must be at least 5 because indexes up to 4 are written; a new char array
			// starts zeroed, so every slot after the parameters is already padding.
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA1;
			SendData[2] = (char)0x02;						// Data Number
			SendData[3] = (char)paramTable[OnOff][0];
			SendData[4] = (char)paramTable[OnOff][1];

			return CallSendData(Ln, SendData);
		}
		public override bool SendSamplingRate(int _sp, int _rate)
		{
			// The current timeout is saved so the longer limit applies only to this exchange.
			int cacheReadTimeout = readTimeout;
			readTimeout = readTimeoutLimit;
			responceType = TouchDevice.PacketType.SOLRAREL;
			byte[] rateTable = new byte[]
			{
				0x02,0x03,0x04,0x00
			};
			// A negative _sp selects slot 3 and writes _rate into it. For example, _sp=-1 and
			// _rate=0x10 sends 0x10. Values 0 to 2 pick the fixed rates, 3 on its own sends 0x00,
			// and anything above 3 throws IndexOutOfRangeException.
			if (0 > _sp)
			{
				_sp = 3;
				rateTable[_sp] = (byte)_rate;
			}
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA2;
			SendData[2] = (char)0x02;
			SendData[3] = (char)rateTable[_sp];
			// The checksum byte goes at index 4, which is the same number passed to CallCalcCS.
			SendData[4] = CallCalcCS(SendData, 4);

			bool ret = CallSendData(Ln, SendData);
			readTimeout = cacheReadTimeout;
			return ret;
		}
		public override bool SendDetectModeChange(int _mode)
		{
			int cacheReadTimeout = readTimeout;
			readTimeout = readTimeoutLimit;
			responceType = TouchDevice.PacketType.SOLRAREL;
			// _mode indexes paramTable directly, so only 0, 1 and 2 are valid; mode 2 sends two
			// zero bytes.
			int pmode = _mode;
			byte[][] paramTable = new byte[][]
			{
				new byte[]{0x00,0x25},
				new byte[]{0x04,0x29},
				new byte[]{0x00,0x00}
			};
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA3;
			SendData[2] = (char)0x02;
			SendData[3] = (char)paramTable[pmode][0];
			SendData[4] = (char)paramTable[pmode][1];

			bool ret = CallSendData(Ln, SendData);
			readTimeout = cacheReadTimeout;
			return ret;
		}
		public override bool SendActionSetting(int _action, int _value)
		{
			int cacheReadTimeout = readTimeout;
			readTimeout = readTimeoutLimit;
			responceType = TouchDevice.PacketType.SOLRAREL;
			int pact = _action;
			// The table is rebuilt on every call, so the override written for a negative _action
			// does not carry over to later calls.
			byte[][] paramTable = new byte[][]
			{
				new byte[]{0x01,0x00},
				new byte[]{0x01,0x01},
				new byte[]{0x01,0x02},
				new byte[]{0x01,0x03},
				new byte[]{0x01,0x11},
				new byte[]{0x01,0x12},
				new byte[]{0x01,0x13}
			};
			// A negative _action uses row 0 with its second byte replaced by _value. For example,
			// _action=-1 and _value=0x05 sends 0x01, 0x05. Values 0 to 6 use the fixed rows.
			if (0 > _action)
			{
				pact = 0;
				paramTable[pact][1] = (byte)_value;
			}
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA4;
			// With a data count of 3, the checksum moves to index 5.
			SendData[2] = (char)0x03;
			SendData[3] = (char)paramTable[pact][0];
			SendData[4] = (char)paramTable[pact][1];
			SendData[5] = CallCalcCS(SendData, 5);

			bool ret = CallSendData(Ln, SendData);
			readTimeout = cacheReadTimeout;
			return ret;
		}
		public override bool SendAction2Setting(int _action2, int _value)
		{
			int cacheReadTimeout = readTimeout;
			readTimeout = readTimeoutLimit;
			responceType = TouchDevice.PacketType.SOLRAREL;
			int pact2 = _action2;
			byte[][] paramTable = new byte[][]
			{
				new byte[]{0x02,0x00},
				new byte[]{0x02,0x01}
			};
			// Only 0 and 1 are valid indexes; a negative _action2 sends 0x02 followed by _value.
			if (0 > _action2)
			{
				pact2 = 0;
				paramTable[pact2][1] = (byte)_value;
			}
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			// This is the same 0xA4 command as SendActionSetting; here the first data byte is 0x02
			// rather than 0x01.
			SendData[1] = (char)0xA4;
			SendData[2] = (char)0x03;
			SendData[3] = (char)paramTable[pact2][0];
			SendData[4] = (char)paramTable[pact2][1];
			SendData[5] = CallCalcCS(SendData, 5);

			bool ret = CallSendData(Ln, SendData);
			readTimeout = cacheReadTimeout;
			return ret;
		}
		public override bool SendRequestVersion()
		{
			responceType = TouchDevice.PacketType.SOLRAREL;
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA5;
			SendData[2] = (char)0x01;
			SendData[3] = (char)0x26;
			
			return CallSendData(Ln, SendData);
		}
		public override bool SendRequestStatus()
		{
			responceType = TouchDevice.PacketType.SOLRAREL;
			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA7;
			SendData[2] = (char)0x01;
			SendData[3] = (char)0x28;

			return CallSendData(Ln, SendData);
		}
		public override bool SendCablibration()
		{
			int cacheReadTimeout = readTimeout;
			readTimeout = readTimeoutLimit;
			
			responceType = TouchDevice.PacketType.SOLRAREL;

			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xA8;
			SendData[2] = (char)0x01;
			SendData[3] = (char)0x29;

			bool ret = CallSendData(Ln, SendData);
			readTimeout = cacheReadTimeout;
			return ret;
		}
		public override bool SendSoftwareReset()
		{
			responceType = TouchDevice.PacketType.SOLRAREL;
			
			// When the setting is on, the base is switched to polling for the reply with a wait
			// limit taken from settings; both fields stay set after this call returns.
			if (InstallControler.Properties.Settings.Default.SWResetResponsePollingMode)
			{
				responsePollingMode = true;
				responseWaitLimit = InstallControler.Properties.Settings.Default.SWResetResponseWaitTime;
			}

			int Ln = getDriverRW.maxSize;
			char[] SendData = new char[Ln];

			SendData[0] = packetHeader;
			SendData[1] = (char)0xAF;
			SendData[2] = (char)0x01;
			SendData[3] = (char)0x30;

			return CallSendData(Ln, SendData);
		}
		private void initSOLRAREL()
		{
			// Keeps the base's earlier packet type as the response type, then switches to
			// SOLRAREL; this order matters.
			responceType = packetType;
			packetType = TouchDevice.PacketType.SOLRAREL;
			packetHeader = (char)0x02;
			responseReadMode = true;
		}
	}
}
