// Stand-in for the maker's device library TouchDeviceClass: DataForm, the hidden form that holds
// the list of touch devices and the selected one, and tells the panels when either changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Host;
using TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ;

namespace TouchDeviceClass
{
	/// <summary>None: no COM port scan; Visible / Invisible: scan, with or without showing it.</summary>
	public enum ComPortSearch { None, Visible, Invisible }

	public class DataForm : Form
	{
		private List<TouchDevice> devices = new List<TouchDevice>();
		private string selected = "";
		private bool pnpComPortSearch;

		public event Func<TouchDevice, bool> DeviceChange;
		public event Func<List<TouchDevice>, bool> DeviceUpdate;

		public DataForm()
		{
			ShowInTaskbar = false;
			pnpComPortSearch = !new RegistryController(TouchDevice.ServicePath).GetBoolean("DISABEL_COMPORT", false);
		}

		/// <summary>Whether an update that names no search scans the COM ports.</summary>
		public bool bPnPonComPortSearch { set { pnpComPortSearch = value; } }

		public bool DeviceListUpdate()
		{
			return DeviceListUpdate(pnpComPortSearch ? ComPortSearch.Visible : ComPortSearch.None);
		}

		/// <summary>
		/// Lists the present touch devices, then the COM ports that no device is on, and hands the
		/// list to the panels.
		/// </summary>
		public bool DeviceListUpdate(ComPortSearch search)
		{
			List<string> nodes = DeviceTree.Nodes().Where(DeviceTree.Present).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
			devices = nodes.Where(TouchDevice.IsTouch).Select(n => new TouchDevice(n)).ToList();
			if (ComPortSearch.None != search)
			{
				List<string> used = devices.Select(d => d.ConnectionString).ToList();
				devices.AddRange(nodes.Select(n => new TouchDevice(n))
					.Where(d => !TouchDevice.IsTouch(d.DeviceInstancePath) && DriverInfo.DEVICE_TYPE.COMPORT == d.DeviceTypeEnum && !used.Contains(d.ConnectionString)));
			}
			if (null != DeviceUpdate)
			{
				DeviceUpdate(devices);
			}
			return true;
		}

		public TouchDevice GetTouchDevice(string inst)
		{
			return devices.FirstOrDefault(d => DeviceTree.Same(d.DeviceInstancePath, inst));
		}

		/// <summary>Selects the device; tells the panels only when the selection changes to a device.</summary>
		public void Select(string inst)
		{
			inst = inst ?? "";
			if (DeviceTree.Same(inst, selected))
			{
				return;
			}
			selected = inst;
			TouchDevice td = GetTouchDevice(inst);
			if (null != td && null != DeviceChange)
			{
				DeviceChange(td);
			}
		}
	}
}
