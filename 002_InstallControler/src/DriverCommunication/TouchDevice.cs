/*
 * Finds a touch controller's HID child devices under a parent device instance, builds their device
 * paths, and sends fixed-layout command packets through a DriverReadWrite. Construction runs init,
 * which loads settings, then TouchDeviceEntry, which calls TouchDeviceFind and only afterwards
 * creates driverRW from the path found. A found communication device sets state to 1, and every
 * gated send checks it through chkState. falseDetail records why a send failed: 1 open, 2 write, 3
 * read or response wait, 9 no device. Each send opens, writes, optionally reads a response, and
 * closes.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32.SafeHandles;

using InstallControler.RegstryAccess;
using InstallControler.DriverCommunication.Base;

namespace InstallControler.DriverCommunication
{
	public class TouchDevice
	{
		public enum PacketType
		{
			DUS   = 0,
			EXC   = 1,
			MTR   = 2,
			SOLRAREL   = 3,
			Basic = 0xff
		};

		public PacketType packetType { get; set; }
		public PacketType responceType { get; set; }

		/// <summary>
		/// True when responceType differs from packetType; for example, a DUS object reports true
		/// until its first command sets responceType to DUS.
		/// </summary>
		public bool checkPacketType { get { return (packetType != responceType); } }
		public bool checkStandardMode { get; set; }

		public char packetHeader { get; set; }
		public char packetCommand { get; set; }

		public string communicationDeviceGuid { get; set; }
		public string communicationHwIdUsage { get; set; }
		
		public string rawInputDeviceGuid { get; set; }
		public string rawInputHwIdUsage	  { get; set; }

		public string parDeviceInst { get; set; }

		public string communicationDeviceSymbol { get; set; }
		public string rawInputDeviceSymbol { get; set; }
		/// <summary>
		/// Recovers the instance ID from rawInputDeviceSymbol by skipping the four-character \\?\
		/// prefix, cutting before the #{ that opens the GUID, and turning # back into a backslash.
		/// Example: \\?\HID#VID_1&amp;PID_2#3#{guid} gives HID\VID_1&amp;PID_2\3.
		/// </summary>
		public string rawInputDeviceInst
		{
			get {
				string instTemp = "";
				try
				{
					int targetPos = 4;
					if (targetPos < rawInputDeviceSymbol.Length)
					{
						int pos0 = targetPos;
						// A missing #{ makes IndexOf return -1 and Substring throw; that case and
						// a null symbol are caught and yield an empty string, as does a symbol of
						// four characters or fewer.
						int pos1 = rawInputDeviceSymbol.IndexOf("#{", pos0);
						instTemp = rawInputDeviceSymbol.Substring(pos0, (pos1 - pos0));
						instTemp = instTemp.Replace("#", "\\");
					}
				}
				catch (Exception err)
				{
					instTemp = "";
				}
				return instTemp;
			}
		}

		/// <summary>
		/// Set to 1 only when TouchDeviceFind matched the communication usage, otherwise 0.
		/// </summary>
		public int state { get; set; }
		/// <summary>
		/// Nothing resets this on success, so it keeps the last failure code.
		/// </summary>
		public int falseDetail { get; set; }

		private DriverReadWrite driverRW;
		public DriverReadWrite getDriverRW { get { return driverRW; } }
		public bool responseReadMode { get; set; }
		/// <summary>
		/// These wrappers dereference driverRW directly; after the parameterless constructor
		/// driverRW is null and they throw NullReferenceException.
		/// </summary>
		public bool responsePollingMode { get { return driverRW.responsePollingMode; } set { driverRW.responsePollingMode = value; } }
		/// <summary>
		/// Read only by the polling path; it defaults to 0, see sendDataWaitResponse.
		/// </summary>
		public int responseWaitLimit { get; set; }

		public int readTimeout { get { return driverRW.readTimeout; } set { driverRW.readTimeout = value; } }
		public int readTimeoutLimit { get { return driverRW.readTimeoutLimit; } set { driverRW.readTimeoutLimit = value; } }
		public int writeTimeout { get { return driverRW.writeTimeout; } set { driverRW.writeTimeout = value; } }

		public RWErrors getRWErrors { get { return driverRW.getRWErrors; } }

		public TouchDevice()
		{
			// no proc.
		}

		/// <summary>
		/// Searches for the communication device only; rawInputDeviceSymbol stays empty.
		/// </summary>
		public TouchDevice(string _parDev)
		{
			init(_parDev, false, false, 0);
		}

		/// <summary>
		/// Also searches for the raw-input device, using the mouse or plain raw-input settings as
		/// _mouse selects.
		/// </summary>
		public TouchDevice(string _parDev, bool _mouse)
		{
			init(_parDev, true, _mouse, 0);
		}

		/// <summary>
		/// Searches for both devices with the mouse raw-input settings; init may then replace one
		/// GUID and usage pair according to _type.
		/// </summary>
		public TouchDevice(string _parDev, int _type)
		{
			init(_parDev, true, true, _type);
		}

		/// <summary>
		/// Only reports whether a communication device was found; nothing is opened here, because
		/// each send opens and closes the device itself.
		/// </summary>
		public bool Start()
		{
			if (state != 1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// After this every chkState-gated send fails with falseDetail 9, unless state is set to 1
		/// again through its public setter.
		/// </summary>
		public void Finish()
		{
			if (state == 1)
			{
				state = 0;
			}
		}

		public bool SendAdjustmentDriver(bool _value)
		{
			// Assigned before the state check, so the mode changes even when the send is refused.
			// checkStandardMode is false after init, so by default these methods write without
			// reading a response.
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return chkState;
			}
			// The driver variant uses sub-command 0x11 and reverses the flag's sense: true sends
			// an option byte of 0x00, false sends 0x01.
			return SendChangePointDriver(false, false, _value, false);
		}

		public bool SendAdjustment(bool _value)
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return chkState;
			}
			// Uses sub-command 0x08, where true sets bit 0x04 and false sends 0x00.
			return SendChangePoint(false, false, _value, false);
		}

		public bool SendReverseXY(bool _reverseX, bool _reverseY)
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return false;
			}
			return SendChangeReverse(_reverseX, _reverseY);
		}

		public bool SendRotation(int _value)
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return false;
			}
			return SendChangeRotation(_value);
		}

		public bool SendMonitorMappingChanged()
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return false;
			}
			return SendChangeMonitorMapping();
		}

		public bool SendDriverModeDebugOn()
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return false;
			}
			return SendChangeDriverMode((char)0x01);
		}

		public bool SendDriverModeDebugOff()
		{
			responseReadMode = checkStandardMode;
			if (!chkState)
			{
				return false;
			}
			return SendChangeDriverMode((char)0x00);
		}

		public bool SendChangeMonitorId(char id)
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			// Layout: header, command, a length byte counting the bytes after it (sub-command plus
			// parameters), the sub-command, then parameters; for example 0x02 covers 0x0C and id.
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x0C; i++;
			sendData[i] = id; i++;
			return SendData(size, sendData);
		}

		public bool SendChangePartsConfig()
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x01; i++;
			sendData[i] = (char)0x0D; i++;
			return SendData(size, sendData);
		}

		public bool SendChangeTouchInput()
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x01; i++;
			sendData[i] = (char)0x0F; i++;
			return SendData(size, sendData);
		}

		public bool SendChangeTouchBeep()
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x01; i++;
			sendData[i] = (char)0x10; i++;
			return SendData(size, sendData);
		}

		public bool Send3DInputEnable(int val)
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x12; i++;
			// (char)val keeps only the low 16 bits of val.
			sendData[i] = (char)val; i++;
			return SendData(size, sendData);
		}

		public bool SendTouchEnable(int val)
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x13; i++;
			sendData[i] = (char)val; i++;
			return SendData(size, sendData);
		}

		public bool SendRightClickEnable(int val)
		{
			if (!chkState)
			{
				return false;
			}
			responseReadMode = checkStandardMode;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x14; i++;
			sendData[i] = (char)val; i++;
			return SendData(size, sendData);
		}

		/// <summary>
		/// Uses its own fixed 32-char layout without packetHeader or packetCommand, and leaves
		/// responseReadMode as the previous call set it.
		/// </summary>
		public bool SendSOLRAREL_DebugMode()
		{
			if (!chkState)
			{
				return false;
			}
			int size = 32;
			int i = 0;
			char[] sendData = new char[size];
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0xDB; i++;
			sendData[i] = (char)0x1E; i++;
			sendData[i] = (char)0x4C; i++;
			sendData[i] = (char)0x1A; i++;
			sendData[i] = (char)0x01; i++;
			// Indices 0 to 5 and 31 are filled; positions 6 to 30 stay zero.
			sendData[(size - 1)] = (char)0x60;
			return SendData(size, sendData);
			
		}

		/// <summary>
		/// SendCase1 through SendCase5 return false without contacting the device.
		/// </summary>
		public bool SendCase1()
		{
			return false;
		}

		public bool SendCase2()
		{
			return false;
		}

		public bool SendCase3()
		{
			return false;
		}

		public bool SendCase4()
		{
			return false;
		}

		public bool SendCase5()
		{
			return false;
		}

		/// <summary>
		/// Lets subclasses reach the private send path, still gated by state and using whatever
		/// responseReadMode is set at the time.
		/// </summary>
		public bool CallSendData(int _size, char[] _data)
		{
			if (!chkState)
			{
				return false;
			}
			return SendData(_size, _data);
		}

		/// <summary>
		/// Delegates to driverRW.calcCS; see ReadWriteBase for the summed range and the 7-bit mask.
		/// </summary>
		public char CallCalcCS(char[] _data, int _size)
		{
			return driverRW.calcCS(_data, _size);
		}

		/// <summary>
		/// Besides testing state, this getter records falseDetail 9 on failure, so reading it has a
		/// side effect.
		/// </summary>
		private bool chkState { get {
				if (state != 1) { falseDetail = 9;  return false; }
				return true;
		} }

		/// <summary>
		/// Settings supply the header, command and GUID/usage pairs. A _type of -1 replaces the
		/// communication pair, 0 keeps the settings, and any other value replaces the raw-input
		/// pair. Exceptions are only traced, so one thrown before TouchDeviceEntry runs leaves
		/// driverRW null.
		/// </summary>
		private void init(string _parInst, bool _findMode, bool _mouse, int _type)
		{
			try {
				Trace.WriteLine("TRACE: TouchDevice() ################################## in");
				Trace.WriteLine("TRACE: TouchDevice() inst=" + _parInst);
				Trace.WriteLine("TRACE: TouchDevice() find=" + _findMode.ToString());
				Trace.WriteLine("TRACE: TouchDevice() mouse=" + _mouse.ToString());
				Trace.WriteLine("TRACE: TouchDevice() type=" + _type.ToString());

				packetType = PacketType.Basic;
				packetHeader = (char)Properties.Settings.Default.TouchDevicePacketHeader;
				packetCommand = (char)Properties.Settings.Default.TouchDevicePacketCommand;

				responseReadMode = false;

				communicationDeviceGuid = Properties.Settings.Default.TouchDeviceGuidCommunication;
				communicationHwIdUsage	= Properties.Settings.Default.TouchDeviceHwIdUsageCommunication;
				
				rawInputDeviceGuid = _mouse ? Properties.Settings.Default.TouchDeviceGuidRawInputMouse : Properties.Settings.Default.TouchDeviceGuidRawInput;
				rawInputHwIdUsage  = _mouse ? Properties.Settings.Default.TouchDeviceHwIdUsageRawInputMouse : Properties.Settings.Default.TouchDeviceHwIdUsageRawInput;

				switch (_type)
				{
					case -1:
						communicationDeviceGuid = "{4d1e55b2-f16f-11cf-88cb-001111000030}";
						communicationHwIdUsage = "HID_DEVICE_UP:FFFF_U:0001";
						break;
					case 0:
						break;
					default:
						rawInputDeviceGuid = "{745a17a0-74d3-11d0-b6fe-00a0c90f57da}";
						rawInputHwIdUsage = "HID_DEVICE_UP:0001_U:0001";
						break;
				}

				// Cleared before the search, so a search that finds nothing leaves state 0 and
				// empty symbols.
				state = 0;
				parDeviceInst = _parInst;
				communicationDeviceSymbol = "";
				rawInputDeviceSymbol = "";

				TouchDeviceEntry(_parInst, _findMode);

				checkStandardMode = false;

				Trace.WriteLine("TRACE: TouchDevice() ################################## out");
			} catch (Exception err)
			{
				Trace.WriteLine("CATCH: TouchDevice()");
			}
		}

		/// <summary>
		/// Creates driverRW from whatever path TouchDeviceFind left, possibly empty. On an
		/// exception it resets state and both symbols and still creates a DriverReadWrite with an
		/// empty path, so driverRW is non-null once this returns.
		/// </summary>
		private void TouchDeviceEntry(string _parInst, bool _findMode)
		{
			try {
				TouchDeviceFind(_findMode);

				driverRW = new DriverReadWrite(communicationDeviceSymbol);

				Trace.WriteLine("TRACE: TouchDevice() state = " + state.ToString());
			} catch (Exception err)
			{
				state = 0;
				communicationDeviceSymbol = "";
				rawInputDeviceSymbol = "";
				driverRW = new DriverReadWrite("");
				Trace.WriteLine("CATCH: TouchDevice() state = " + state.ToString());
			}
		}

		/// <summary>
		/// Lists the children of parDeviceInst and reads each child's hardware ID usage string from
		/// the registry. It uppercases both sides, so matching ignores case. A match builds \\?\
		/// plus the escaped instance ID, #, and the GUID. A later matching child overwrites an
		/// earlier one, so the last match wins. Raw-input matching runs only in find mode, and one
		/// child can match both targets.
		/// </summary>
		private void TouchDeviceFind(bool _findMode)
		{
			string communicationDeviceGuidTemp = communicationDeviceGuid;
			string rawInputDeviceGuidTemp = rawInputDeviceGuid;
			string communicationHwIdUsageTemp = communicationHwIdUsage;
			string rawInputHwIdUsageTemp = rawInputHwIdUsage;

			DeviceStatusCheck ds = new DeviceStatusCheck(parDeviceInst);
			ds.chkChildDevice();
			if (0 < ds.getSaveChildNum)
			{
				Trace.WriteLine("TRACE: TouchDevice() Target1=" + communicationHwIdUsageTemp);
				Trace.WriteLine("TRACE: TouchDevice() Target2=" + rawInputHwIdUsageTemp);

				communicationHwIdUsageTemp = communicationHwIdUsageTemp.ToUpper();
				rawInputHwIdUsageTemp = rawInputHwIdUsageTemp.ToUpper();
				for (int i = 0; i < ds.getSaveChildNum; i++)
				{
					DeviceEnumRegAccess rega = new DeviceEnumRegAccess(ds.getSaveChildInst(i));
					string[] hardwareIds = rega.HardwareIDEntry;
					string hid2UsageValue = rega.GetHardwareID2Usage();
					Trace.WriteLine("TRACE: TouchDevice() list[" + i.ToString() + "] " + ds.getSaveChildInst(i) + "," + rega.GetHardwareID2UsagePage().ToString("X").PadLeft(4, '0') + "," + rega.GetHardwareID2UsageID().ToString("X").PadLeft(4, '0') + "," + rega.GetHardwareID2System());

					hid2UsageValue = hid2UsageValue.ToUpper();
					string instValue = ds.getSaveChildInst(i);
					string instEscaped;

					// Example: HID\VID_1&PID_2\3 becomes HID#VID_1&PID_2#3, the form used inside
					// device interface paths.
					instEscaped = instValue.Replace("\\", "#");

					if (communicationHwIdUsageTemp.CompareTo(hid2UsageValue) == 0)
					{	// hit! touchCommunication
						communicationDeviceSymbol = "\\\\?\\" + instEscaped + "#" + communicationDeviceGuidTemp;
						state = 1;
						Trace.WriteLine("TRACE: TouchDevice() HIT1=" + communicationDeviceSymbol);
					}
					if ((_findMode) && (rawInputHwIdUsageTemp.CompareTo(hid2UsageValue) == 0))
					{   // hit! touchRawInput
						rawInputDeviceSymbol = "\\\\?\\" + instEscaped + "#" + rawInputDeviceGuidTemp;
						Trace.WriteLine("TRACE: TouchDevice() HIT2=" + rawInputDeviceSymbol);
					}
				}
			}
		}

		private bool SendData(int _size, char[] _data)
		{
			bool ret = SendDataMain(_size, _data);
			return ret;
		}

		/// <summary>
		/// Close runs after every successful Open whether the write or read succeeded; without
		/// responseReadMode a successful write alone counts as success.
		/// </summary>
		private bool SendDataMain(int _size, char[] _data)
		{
			bool ret = false;
			if (driverRW.Open())
			{
				driverRW.writeSize = _size;
				driverRW.writeData = _data;
				if (driverRW.Write())
				{
					if (responseReadMode)
					{
						if (responsePollingMode)
						{
							Trace.WriteLine("DEBUG: ---------------------------------------------------");
							Trace.WriteLine("DEBUG: TouchDevice::SendDataMain() Polling START");
							Trace.WriteLine("DEBUG: ---------------------------------------------------");
							// Polling covers this one send only: the flag is cleared right after,
							// and if polling found no valid response one further single read is
							// tried.
							ret = sendDataWaitResponse();
							responsePollingMode = false;
							if (!ret) {
								ret = sendDataReadResponse();
							}
							Trace.WriteLine("DEBUG: ---------------------------------------------------");
							Trace.WriteLine("DEBUG: TouchDevice::SendDataMain() Polling FINISH");
							Trace.WriteLine("DEBUG: ---------------------------------------------------");
						}
						else
						{
							ret = sendDataReadResponse();
						}
					}
					else
					{
						ret = true;
					}
				}
				else
				{
					falseDetail = 2;
				}
				driverRW.Close();
			}
			else
			{
				falseDetail = 1;
			}
			return ret;
		}

		/// <summary>
		/// Repeats reads until readCheckResponse is true or elapsed time exceeds responseWaitLimit
		/// - readTimeout. Example: 30000 and 10000 stop once more than 20000 ms have passed. With
		/// responseWaitLimit left at 0 the limit is negative, so the loop gives up after one
		/// attempt with falseDetail 3.
		/// </summary>
		private bool sendDataWaitResponse()
		{
			int limit = responseWaitLimit - readTimeout;
			bool ret = false;
			DateTime dt = DateTime.Now;
			do
			{
				driverRW.readSize = 0;
				if (driverRW.Read())
				{
					ret = driverRW.readCheckResponse;
					if (ret)
					{
						break;
					}
				}
				TimeSpan span = DateTime.Now - dt;
				int span_ms = (int)span.TotalMilliseconds;
				if (span_ms > limit)
				{
					falseDetail = 3;
					break;
				}
			} while (true);

			return ret;
		}

		/// <summary>
		/// A read that succeeds but fails readCheckResponse returns false without changing
		/// falseDetail; only a failed read sets 3.
		/// </summary>
		private bool sendDataReadResponse()
		{
			bool ret = false;
			driverRW.readSize = 0;
			if (driverRW.Read())
			{
				ret = driverRW.readCheckResponse;
			}
			else
			{
				falseDetail = 3;
			}
			return ret;
		}

		/// <summary>
		/// readRetry is on for this one read only; finally restores false even if the read throws,
		/// and any exception becomes false.
		/// </summary>
		private bool sendDataReadResponseTry()
		{
			bool retVal = false;
			try
			{
				driverRW.readRetry = true;
				retVal = sendDataReadResponse();
			}
			catch (Exception err)
			{
				retVal = false;
			}
			finally
			{
				driverRW.readRetry = false;
			}

			return retVal;

		}

		/// <summary>
		/// Option bits: 0x01 scan stop, 0x02 area, 0x80 automatic output format; adjustment false
		/// also sets 0x01, the same bit as scan stop.
		/// </summary>
		private bool SendChangePointDriver(bool _scanStop, bool _area, bool _adjustment, bool _autoOutputFormat)
		{
			int ext = (_scanStop ? 0x01 : 0x00) | (_area ? 0x02 : 0x00) | (_adjustment ? 0x00 : 0x01) | (_autoOutputFormat ? 0x80 : 0x00);
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x11; i++;
			sendData[i] = (char)ext; i++;
			return SendData(size, sendData);
		}

		/// <summary>
		/// Same bits as the driver variant except that adjustment true sets 0x04; for example, area
		/// and adjustment true give 0x06.
		/// </summary>
		private bool SendChangePoint(bool _scanStop, bool _area, bool _adjustment, bool _autoOutputFormat)
		{
			int ext = (_scanStop ? 0x01 : 0x00) | (_area ? 0x02 : 0x00) | (_adjustment ? 0x04 : 0x00) | (_autoOutputFormat ? 0x80 : 0x00);
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x08; i++;
			sendData[i] = (char)ext; i++;
			return SendData(size, sendData);
		}

		private bool SendChangeReverse(bool _rx, bool _ry)
		{
			// Bit 0x01 reverses X and 0x02 reverses Y; both give 0x03.
			int ext = (_rx ? 0x01 : 0x00) | (_ry ? 0x02 : 0x00);
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x09; i++;
			sendData[i] = (char)ext; i++;
			return SendData(size, sendData);
		}

		/// <summary>
		/// The angle goes out as a 16-bit little-endian value. 270 = 0x010E sends 0x0E then 0x01;
		/// -90 wraps to 0xFFA6 and sends 0xA6, 0xFF.
		/// </summary>
		private bool SendChangeRotation(int _deg)
		{
			ushort val = (ushort)_deg;
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x03; i++;
			sendData[i] = (char)0x0A; i++;
			sendData[i] = (char)((0x00ff) & val); i++;
			sendData[i] = (char)((0xff00 & val) >> 8); i++;
			return SendData(size, sendData);
		}

		private bool SendChangeMonitorMapping()
		{
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x01; i++;
			sendData[i] = (char)0x0B; i++;
			return SendData(size, sendData);
		}

		private bool SendChangeDriverMode(char _mode)
		{
			int size = driverRW.maxSize;
			char[] sendData = new char[size];
			int i = 0;
			sendData[i] = this.packetHeader; i++;
			sendData[i] = this.packetCommand; i++;
			sendData[i] = (char)0x02; i++;
			sendData[i] = (char)0x0E; i++;
			sendData[i] = _mode; i++;
			return this.SendData(size, sendData);
		}

		public enum BeepTimming : int
		{
			Disable       = 0x00,
			AtTouchUp     = 0x01,
			AtTouchDown   = 0x02,
			DuringTouchDown = 0x03
		};

		public enum SoundType : int
		{
			Disable		 = 0x00,
			HardwarePlay = 0x01,
			SoftwarePlay = 0x02,
			FilePlay	 = 0x03
		};

		/// <summary>
		/// Each value equals the matching SoundType value minus 1, shifted left by four: Hardware
		/// 0x00, Software 0x10, File 0x20.
		/// </summary>
		public enum SoundTypeBit : int
		{
			HardwarePlayBit = 0x00,
			SoftwarePlayBit = 0x10,
			FilePlayBit		= 0x20
		};

	}
}
