// Stand-in for the maker's device library TouchDeviceClass: the touch panel devices of the
// Host.DeviceTree stand-in. A touch device is a node with a touch-screen digitizer collection
// (HID usage page 0x0D, usage 0x04) among its children.
using System.Collections.Generic;
using System.Linq;
using Host;

namespace TouchDeviceClass
{
	public class TouchDevice
	{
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
			return DeviceTree.Children(inst).Any(c => DeviceTree.HardwareIds(c).Any(h => DeviceTree.Same(h, "HID_DEVICE_UP:000D_U:0004")));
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
