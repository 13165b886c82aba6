// Stand-in for the maker's native device-manager DLL as the main program names it
// (MultiMonitorControler.Unmanaged): the same calls as InstallControler.Unmanaged.UnmanagedControler,
// with the device type and node status values of its header.
namespace MultiMonitorControler.Unmanaged
{
	public class UnmanagedControler : InstallControler.Unmanaged.UnmanagedControler
	{
	}

	/// <summary>LEVEL0: devices a driver can be installed on; LEVEL1: driver entries.</summary>
	public enum DEVICE_TYPE
	{
		DEVICE_TYPE_USB_TOUCH = 0x100,
		DEVICE_TYPE_COM_TOUCH = 0x200,
		DEVICE_TYPE_LEVEL0 = 0x0F00,
		DEVICE_TYPE_LEVEL1 = 0xF000,
		DEVTYPE_TABLET_HID_DEVICE = 0x8000,
	}

	public enum DEVICE_NODE_STATUS
	{
		DEVICE_NODE_STARTED = 0x8,
	}
}
