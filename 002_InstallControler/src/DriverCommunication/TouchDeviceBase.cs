/*
 * Adds response access and a range of device command methods to TouchDevice. Every command here
 * returns false without sending, and a device-specific subclass such as TouchDeviceDUS overrides
 * the ones it supports. The response properties read straight from the DriverReadWrite created by
 * the base constructors, so they hold data only after a send that ran with responseReadMode on.
 */
namespace InstallControler.DriverCommunication
{
	public class TouchDeviceBase : TouchDevice
	{
		/// <summary>
		/// Forwarded to getDriverRW; with the parameterless constructor that object is null and
		/// these throw.
		/// </summary>
		public bool dummyResponse { get { return getDriverRW.dummyResponse; } set { getDriverRW.dummyResponse = value; } }
		public char[] getResponce { get { return getDriverRW.readData; } }
		public int getResponceSize { get { return getDriverRW.readSize; } }

		public TouchDeviceBase() : base() { }
		public TouchDeviceBase(string _parDev) : base(_parDev) { }
		public TouchDeviceBase(string _parDev, bool _mouse) : base(_parDev, _mouse) { }
		public TouchDeviceBase(string _parDev, int _type) : base(_parDev, _type) { }

		public virtual bool SendOutputPointData(bool _onoff)
		{
			return false;
		}
		public virtual bool SendSamplingRate(int _sp, int _rate)
		{
			return false;
		}
		public virtual bool SendDetectModeChange(int _mode)
		{
			return false;
		}
		public virtual bool SendActionSetting(int _action, int _value)
		{
			return false;
		}
		public virtual bool SendAction2Setting(int _action2, int _value)
		{
			return false;
		}
		public virtual bool SendRequestVersion()
		{
			return false;
		}
		public virtual bool SendRequestStatus()
		{
			return false;
		}
		public virtual bool SendCablibration()
		{
			return false;
		}
		public virtual bool SendSoftwareReset()
		{
			return false;
		}
		/// <summary>
		/// A second SendSamplingRate overload; TouchDeviceDUS overrides only this one-argument
		/// form.
		/// </summary>
		public virtual bool SendSamplingRate(int _msec)
		{
			return false;
		}
		public virtual bool SendSPIFreq(int _method, int _freq)
		{
			return false;
		}
		public virtual bool SendOutputChange(int _mode)
		{
			return false;
		}
		public virtual bool SendRequestFirmInfomation()
		{
			return false;
		}
		/// <summary>
		/// TouchDeviceDUS overrides both this and SendSPIFreq with the same sub-command, but only
		/// SendSPIFreq clamps the frequency.
		/// </summary>
		public virtual bool SendSPIFrequency(int _kubun, int _freq)
		{
			return false;
		}
		public virtual bool SendRequestSelfDiagnosisResult()
		{
			return false;
		}
		public virtual bool SendOutputPointControl(bool _scanStop, bool _area, bool _adjustment, bool _autoOutputFormat)
		{
			return false;
		}
		public virtual bool SendSetupData()
		{
			return false;
		}
		public virtual bool SendUARTControl()
		{
			return false;
		}
		public virtual bool SendReset()
		{
			return false;
		}
		public virtual bool SendTouchAreaData()
		{
			return false;
		}
		public virtual bool SendCablibrationData()
		{
			return false;
		}
		public virtual bool SendParamData()
		{
			return false;
		}

	}
}
