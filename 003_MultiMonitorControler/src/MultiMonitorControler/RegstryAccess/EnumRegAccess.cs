/*
 * Reads string values for one device under the registry's SYSTEM\CurrentControlSet\Enum tree
 * through an unmanaged helper, keeping request state in one REG_ACCESS structure.
 */
using System;
using System.Windows.Forms;

namespace MultiMonitorControler.RegstryAccess
{
	class EnumRegAccess
	{
		string path;
		string key;
		Unmanaged.UnmanagedControler.REG_ACCESS ra;
		public EnumRegAccess(string _key)
		{
			path = "SYSTEM\\CurrentControlSet\\Enum";
			key = _key;
			ra = new MultiMonitorControler.Unmanaged.UnmanagedControler.REG_ACCESS();
			// The device identifier uses '#' where the registry path needs '\'.
			ra.key = path+"\\"+key.Replace('#', '\\')+"";
			ra.result = 0;
			ra.exHKY = 0;
			ra.exByte = 0;
			ra.data = new byte[1024];
		}
		public string Key
		{
			get { return key; }
		}
		public string Path
		{
			get { return path; }
		}
		public string DeviceParametersPortName
		{
			get
			{
				// The base key is restored after the call so later reads start from the device
				// key; a nonzero result returns an empty string.
				string tmp = ra.key;
				ra.key += "\\Device Parameters";
				ra.entry = "PortName";
				ra.exByte = 0;
				MultiMonitorControler.Unmanaged.UnmanagedControler.exGetRegEntryStr(ref ra);
				ra.key = tmp;
				if (ra.result != 0)
				{
					return "";
				}else{
					return ra.str;
				}
			}
		}

	}
}
