/*
 * Sets a TouchDevice up for the DUS packet format and implements its commands. After the base
 * constructor has searched for the device, initDUS changes the header and command bytes and turns
 * on response reading. The overrides rely on that flag because they never set responseReadMode
 * themselves. Each override marks responceType as DUS, fills a maxSize buffer with header, DUS
 * command, length, sub-command and parameters, and sends it through CallSendData. A send therefore
 * fails with falseDetail 9 when no device was found.
 */
namespace InstallControler.DriverCommunication
{
	public class TouchDeviceDUS : TouchDeviceBase
	{
		public char packetCommandDUS { get; set; }

		public TouchDeviceDUS(string _parDev) : base(_parDev) { initDUS(); }
		public TouchDeviceDUS(string _parDev, bool _mouse) : base(_parDev, _mouse) { initDUS(); }
		public TouchDeviceDUS(string _parDev, int _type) : base(_parDev, _type) { initDUS(); }

		/// <summary>
		/// Uses readTimeoutLimit (30000 ms by default rather than 10000) as the read timeout for
		/// this command only. finally restores the old value and clears responsePollingMode even
		/// when the send throws.
		/// </summary>
		public override bool SendCablibration()
		{
			bool ret = false;
			int timeOrg = readTimeout;
			readTimeout = readTimeoutLimit;
			try
			{
				this.responceType = PacketType.DUS;
				char[] send = new char[getDriverRW.maxSize];
				send[0] = this.packetHeader;
				send[1] = this.packetCommandDUS;
				send[2] = (char)0x01;
				send[3] = (char)0x01;
				ret = this.CallSendData(send.Length, send);
			}
			catch
			{
				ret = false;
			}
			finally
			{
				readTimeout = timeOrg;
				responsePollingMode = false;
			}
			return ret;
		}

		public override bool SendSamplingRate(int _msec)
		{
			this.responceType = PacketType.DUS;
			char[] send;
			// Only the low 8 bits are sent, so 300 ms becomes 0x2C.
			char _sp = (char)(_msec & 0x00ff);
			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x03;
			send[4] = _sp;
			return this.CallSendData(send.Length, send);
		}
		public override bool SendSPIFreq(int _method, int _freq_org)
		{
			this.responceType = PacketType.DUS;
			char[] send;
			byte[] data = new byte[3];
			int _freq;
			_freq = _freq_org;
			// Nonzero values below 22, negatives included, become 23, while 0 and 22 pass
			// unchanged; values above 65535 are capped. Example: 1000 = 0x03E8 sends 0xE8 then
			// 0x03.
			_freq = ((_freq_org != 0) && (_freq_org < 22)) ? 23 : _freq_org;
			_freq = (65535 < _freq) ? 65535 : _freq;

			// Any nonzero method is sent as 0x01.
			data[0] = (byte)((_method == 0) ? 0x00 : 0x01);
			data[1] = (byte)(0x00ff & _freq);
			data[2] = (byte)((0xff00 & _freq) >> 8);

			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x04;
			send[3] = (char)0x07;
			send[4] = (char)data[0];
			send[5] = (char)data[1];
			send[6] = (char)data[2];

			return this.CallSendData(send.Length, send);
		}
		public override bool SendRequestVersion()
		{
			this.responceType = PacketType.DUS;
			char[] send;
			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x04;
			send[4] = (char)0;
			return this.CallSendData(send.Length, send);
		}
		public override bool SendOutputChange(int _mode)
		{
			this.responceType = PacketType.DUS;
			char[] send;
			char _modeByte = (char)_mode;

			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x05;
			send[4] = _modeByte;

			return this.CallSendData(send.Length, send);
		}
		public override bool SendRequestFirmInfomation()
		{
			this.responceType = PacketType.DUS;
			char[] send;
			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x06;
			send[4] = (char)0;
			return this.CallSendData(send.Length, send);
		}
		public override bool SendSPIFrequency(int _kubun, int _freq)
		{
			this.responceType = PacketType.DUS;
			char[] send;
			char _kubunByte = (char)_kubun;
			// No clamping here; bits above 16 are dropped, so 70000 = 0x11170 sends 0x70 then
			// 0x11.
			char _freqByteLo = (char)(0x00ff & _freq);
			char _freqByteHi = (char)((0xff00 & _freq) >> 8);

			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x04;
			send[3] = (char)0x07;
			send[4] = _kubunByte;
			send[5] = _freqByteLo;
			send[6] = _freqByteHi;

			return this.CallSendData(send.Length, send);
		}
		public override bool SendOutputPointData(bool _onoff)
		{
			this.responceType = PacketType.DUS;
			char[] send;
			char onoffByte;
			// True sends 0x00 and false sends 0x01.
			onoffByte = (_onoff) ? (char)0x00 : (char)0x01;
			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x08;
			send[4] = onoffByte;
			return this.CallSendData(send.Length, send);
		}
		public override bool SendRequestStatus()
		{
			this.responceType = PacketType.DUS;
			char[] send;
			send = new char[getDriverRW.maxSize];
			send[0] = this.packetHeader;
			send[1] = this.packetCommandDUS;
			send[2] = (char)0x02;
			send[3] = (char)0x09;
			send[4] = (char)0;
			return this.CallSendData(send.Length, send);
		}
		private void initDUS()
		{
			// Copies the old packetType (Basic from init) before overwriting it, so
			// checkPacketType stays true until the first DUS command sets responceType.
			this.responceType = packetType;
			this.packetType = PacketType.DUS;
			this.packetHeader = (char)0x02;
			// The public Send methods in TouchDevice copy checkStandardMode into this flag, so
			// calling one of them switches response reading off for later DUS commands too.
			responseReadMode = true;
			this.packetCommandDUS = (char)0x4c;
		}

	}
}
