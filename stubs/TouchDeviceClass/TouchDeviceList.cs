// Stand-in for the maker's device library TouchDeviceClass: the touch panel devices of the
// Host.DeviceTree stand-in and their driver settings (the MultiFunctionDriver service key).
// A touch device is a node with a touch-screen digitizer collection (HID usage page 0x0D,
// usage 0x04) among its children; a COM port is a node with a PortName.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Host;

namespace TouchDeviceClass
{
	public class DriverInfo
	{
		/// <summary>The controller types (the ControllerType entry), and MIMO.</summary>
		public enum DRIVER_TYPE { DUS = 0, EXC = 1, MTR = 2, SOLRAREL = 3, MIMO = 4 }

		public enum DEVICE_TYPE { COMPORT, WIRELESS, DRIVER, HW_USBSP, HID_DEVICE, MTRSPI }
	}

	public class TouchDevice
	{
		public const string ServicePath = DeviceTree.DriverParameters;
		const string HidInterface = "{4d1e55b2-f16f-11cf-88cb-001111000030}";

		public TouchDevice(string inst)
		{
			DeviceInstancePath = inst;
		}

		public string DeviceInstancePath { get; private set; }

		public List<string> ChildInstancePaths
		{
			get { return DeviceTree.Children(DeviceInstancePath); }
		}

		public static bool IsTouch(string inst)
		{
			return DeviceTree.Children(inst).Any(c => DeviceTree.HasHardwareId(c, "HID_DEVICE_UP:000D_U:0004"));
		}

		string DeviceKey { get { return DeviceTree.DeviceKey(DeviceInstancePath); } }

		/// <summary>An entry of the device's key.</summary>
		object Entry(string name)
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(DeviceKey))
			{
				return Reg.Get(k, name);
			}
		}

		public bool Installed { get { return 0 < DeviceTree.Driver(DeviceInstancePath).Length; } }

		public bool InstallPermission { get { return DeviceTree.Present(DeviceInstancePath) && !Installed; } }

		public int InstallBaudRate { get { return 0; } }

		/// <summary>The serial port the device is on: its own, or the Port entry of a device on a COM port.</summary>
		string PortName
		{
			get
			{
				string port = (Entry("Port") as string ?? DeviceInstancePath).Replace('#', '\\');
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(DeviceTree.EnumPath + @"\" + port + @"\Device Parameters"))
				{
					return Reg.Get(k, "PortName") as string ?? "";
				}
			}
		}

		public DriverInfo.DEVICE_TYPE DeviceTypeEnum
		{
			get { return (0 < PortName.Length) ? DriverInfo.DEVICE_TYPE.COMPORT : DriverInfo.DEVICE_TYPE.HID_DEVICE; }
		}

		public DriverInfo.DEVICE_TYPE DeviceType { get { return DeviceTypeEnum; } }

		public DriverInfo.DRIVER_TYPE DriverTypeEnum
		{
			get
			{
				object v = Entry("ControllerType");
				return (v is int && Enum.IsDefined(typeof(DriverInfo.DRIVER_TYPE), v)) ? (DriverInfo.DRIVER_TYPE)(int)v : DriverInfo.DRIVER_TYPE.DUS;
			}
		}

		public DriverInfo.DRIVER_TYPE InstallComType { get { return DriverTypeEnum; } }

		public string ConnectionString
		{
			get { return ((DriverInfo.DEVICE_TYPE.COMPORT == DeviceTypeEnum) ? PortName : "USB") + Environment.NewLine; }
		}

		public string ViewStr_MonitorID
		{
			get
			{
				object id = Entry("MonitorID");
				return "ID:" + ((id is int && 0 < (int)id) ? id.ToString() : "-");
			}
		}

		public string ViewStr_DeviceType
		{
			get { return Installed ? "Touch driver" : IsTouch(DeviceInstancePath) ? "Touch panel" : "COM port"; }
		}

		public string Monitor_SynbolicName { get { return Entry("MonitorSymbol") as string ?? ""; } }

		/// <summary>The device's configuration file (the ConfigFile entry).</summary>
		public string ConfigFile
		{
			get { return Entry("ConfigFile") as string ?? ""; }
			set
			{
				using (RegistryKey k = Registry.LocalMachine.CreateSubKey(DeviceKey))
				{
					k.SetValue("ConfigFile", value);
				}
			}
		}

		/// <summary>The symbolic link of the child collection with the usage.</summary>
		string Symbolic(string usage)
		{
			string c = ChildInstancePaths.FirstOrDefault(i => DeviceTree.HasHardwareId(i, usage));
			return null == c ? "" : @"\\?\" + c.Replace('\\', '#') + "#" + HidInterface;
		}

		/// <summary>The digitizer collection.</summary>
		public string SymblicDevice { get { return Symbolic("HID_DEVICE_UP:000D_U:0004"); } }

		/// <summary>The collection the driver is spoken to through.</summary>
		public string SymblicDriver { get { return Symbolic("HID_DEVICE_UP:FFDD_U:0004"); } }
	}

	public static class TouchDeviceCLR
	{
		public static TouchDevice GetTouchDevice(string inst)
		{
			return new TouchDevice(inst);
		}
	}

	public class TouchDeviceList
	{
		protected List<string> list = new List<string>();

		public List<string> DataSource { get { return list; } }

		public TouchDevice GetTouchDevice(string inst)
		{
			return list.Any(i => DeviceTree.Same(i, inst)) ? new TouchDevice(inst) : null;
		}
	}

	/// <summary>The touch devices that have a driver: 1 the present ones, 2 the ghosts.</summary>
	public class TouchDeviceListRupper : TouchDeviceList
	{
		public TouchDeviceListRupper(int mode)
		{
			list = DeviceTree.Nodes().Where(n => 0 < DeviceTree.Driver(n).Length && TouchDevice.IsTouch(n)
				&& DeviceTree.Present(n) == (1 == mode)).ToList();
		}
	}
}
