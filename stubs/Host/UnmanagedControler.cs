// Stand-in for the maker's native device-manager DLL (UnmanagedControler): device-manager calls act
// on DeviceTree, registry calls act on the registry (Mono's file-backed one here). 0 = OK, as the
// callers read it. MultiMonitorControler.Unmanaged.UnmanagedControler derives from this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using Host;

namespace InstallControler.Unmanaged
{
	public class UnmanagedControler
	{
		public const int CONNECT_USB = 0x100;
		public const int CONNECT_COM = 0x200;
		public const int DRIVERS_TO_DEVICE_LIST = 0x1000;
		public const int DRIVERS_TO_STATUS_LIST = 0x2000;
		public const int UNKNOWN_TO_DEVICE_LIST = 0x4000;

		public struct REG_ACCESS
		{
			public string key;
			public string entry;
			public string str;
			public int value;
			public int result;
			public int exHKY;
			public int exByte;
			public byte[] data;
		}

		/// <summary>A display adapter output (EnumDisplayDevices).</summary>
		public struct DISPLAY_DEVICE
		{
			public string DeviceName;
			public string DeviceString;
			public int StateFlags;
			public string DeviceID;
		}

		public struct RECT
		{
			public int left, top, right, bottom;
		}

		public struct PHYSICAL_MONITOR
		{
			public string szPhysicalMonitorDescription;
		}

		/// <summary>One digitizer-to-monitor mapping; its texts are never null.</summary>
		public struct DIGIMON_INFO
		{
			private string touch, monitor, edid;
			public string touchInst { get { return touch ?? ""; } set { touch = value; } }
			public string monitorInst { get { return monitor ?? ""; } set { monitor = value; } }
			public string edidName { get { return edid ?? ""; } set { edid = value; } }
		}

		const int ERROR_FILE_NOT_FOUND = 2, ERROR_NO_SUCH_DEVINST = unchecked((int)0xE000020B);
		static int lastErr;
		static List<string> found = new List<string>();
		static int foundIndex;
		static string cursor = "";

		// ---- device manager ----------------------------------------------------------------
		public static int exDevMgrInit() { return 0; }
		public static int exDevMgrFinish() { return 0; }
		public static int exDevMgrParentWindow(IntPtr wnd) { return 0; }
		public static int exDevMgrWin32LastErrGet() { return lastErr; }
		public static void exDevMgrWin32LastErrClear() { lastErr = 0; }

		/// <summary>
		/// Mode 1 starts a search over the matching nodes, ghosts included, mode 2 goes on; 0
		/// while one is found.
		/// </summary>
		static int Find(StringBuilder path, int mode, Func<string, bool> match)
		{
			if (1 == mode)
			{
				found = DeviceTree.Nodes().Where(match).ToList();
				foundIndex = 0;
			}
			else
			{
				foundIndex++;
			}
			if (foundIndex >= found.Count) { cursor = ""; return 1; }
			cursor = found[foundIndex];
			if (null != path) { path.Length = 0; path.Append(cursor); }
			return 0;
		}

		static bool Prefix(string inst, string key)
		{
			return inst.StartsWith(key, StringComparison.OrdinalIgnoreCase);
		}

		public static int exDevMgrFind(StringBuilder path, int mode)
		{
			string key = path.ToString();
			return Find(path, mode, n => Prefix(n, key));
		}

		public static int exDevMgrFindHid(StringBuilder path, int mode)
		{
			string key = path.ToString();
			return Find(path, mode, n => Prefix(n, key));
		}

		/// <summary>HID collections by the parts of their hardware ID; -1 matches any.</summary>
		public static int exDevMgrFindHid2(int vid, int pid, int mi, int rev, int col, int mode)
		{
			return Find(null, mode, n =>
			{
				string id = (n + "&" + string.Join("&", DeviceTree.HardwareIds(n))).ToUpperInvariant();
				return Prefix(n, @"HID\")
					&& (-1 == vid || id.Contains("VID_" + vid.ToString("X4")))
					&& (-1 == pid || id.Contains("PID_" + pid.ToString("X4")))
					&& (-1 == mi || id.Contains("MI_" + mi.ToString("X2")))
					&& (-1 == rev || id.Contains("REV_" + rev.ToString("X4")))
					&& (-1 == col || id.Contains("COL" + col.ToString("X2")));
			});
		}

		public static int exDevMgrFindCom(StringBuilder path, int mode)
		{
			return Find(path, mode, n => 0 < PortName(n).Length);
		}

		static string PortName(string inst)
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(DeviceTree.EnumPath + @"\" + inst + @"\Device Parameters"))
			{
				return Reg.Get(k, "PortName") as string ?? "";
			}
		}

		static void Put(StringBuilder sb, string s) { sb.Length = 0; sb.Append(s); }

		public static void exDevMgrFindInfoInstId(StringBuilder sb) { Put(sb, cursor); }
		public static void exDevMgrFindInfoParInstId(StringBuilder sb) { Put(sb, DeviceTree.Parent(cursor)); }
		public static void exDevMgrFindInfoHwId(StringBuilder sb) { Put(sb, DeviceTree.HardwareIds(cursor).FirstOrDefault() ?? ""); }
		public static void exDevMgrFindInfoOemInf(StringBuilder sb) { Put(sb, DeviceTree.InfPath(cursor)); }
		public static void exDevMgrFindInfoParOemInf(StringBuilder sb) { Put(sb, DeviceTree.InfPath(DeviceTree.Parent(cursor))); }

		public static void exDevMgrFindInfoName(StringBuilder sb)
		{
			string port = PortName(cursor);
			Put(sb, 0 < port.Length ? port : DeviceTree.Value(cursor, "FriendlyName") as string ?? cursor);
		}

		public static ulong exDevMgrFindInfoNodeSt() { return NodeSt(cursor); }
		public static ulong exDevMgrFindInfoParNodeSt() { return NodeSt(DeviceTree.Parent(cursor)); }

		/// <summary>0x01 error, 0x10 phantom, 0x20 disabled, 0x40 problem, 0x100 started; all bits for no node.</summary>
		static ulong NodeSt(string inst)
		{
			if (!DeviceTree.Exists(inst)) { return ulong.MaxValue; }
			int st, prob, cr;
			DeviceTree.Status(inst, out st, out prob, out cr);
			if (0 != cr) { return 0x10; }
			ulong ret = (0 != (st & DeviceTree.DN_STARTED)) ? 0x100UL : 0;
			if (DeviceTree.CM_PROB_DISABLED == prob) { ret |= 0x20; }
			if (0 != prob) { ret |= 0x40; }
			return ret;
		}

		/// <summary>0 OK, 2 failure with the Win32 error kept for exDevMgrWin32LastErrGet.</summary>
		static int Result(bool ok, int err)
		{
			if (ok) { return 0; }
			lastErr = err;
			return 2;
		}

		public static int exDevMgrInstall(string inf, string instId)
		{
			bool ok = System.IO.File.Exists(inf) && DeviceTree.Present(instId);
			if (ok) { DeviceTree.Install(inf, instId); }
			return Result(ok, ERROR_FILE_NOT_FOUND);
		}

		public static int exDevMgrDevNodeCreate(string inf, string hwid)
		{
			cursor = DeviceTree.CreateRoot(hwid);
			return 0;
		}

		public static int exDevMgrUninstall(string inf, string instId)
		{
			bool ok = DeviceTree.Exists(instId);
			if (ok) { DeviceTree.Uninstall(instId); }
			return Result(ok, ERROR_NO_SUCH_DEVINST);
		}

		public static int exDevMgrDeviceDisable(string instId) { return Enable(instId, false); }
		public static int exDevMgrDeviceEnable(string instId) { return Enable(instId, true); }

		static int Enable(string instId, bool on)
		{
			bool ok = DeviceTree.Present(instId);
			if (ok) { DeviceTree.SetEnabled(instId, on); }
			return Result(ok, ERROR_NO_SUCH_DEVINST);
		}

		public static int exDevMgrDeviceDelete(string instId)
		{
			bool ok = DeviceTree.Exists(instId);
			if (ok) { DeviceTree.Delete(instId); }
			return Result(ok, ERROR_NO_SUCH_DEVINST);
		}

		public static int exDevMgrRescanInstSync(string parId) { return 0; }

		// ---- digitizer to monitor map (Windows keeps it under Wisp\Pen\Digimon) -------------
		const string Digimon = @"SOFTWARE\Microsoft\Wisp\Pen\Digimon";

		/// <summary>How many digitizers share a monitor with another one.</summary>
		public static int exCheckDigimon()
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Digimon))
			{
				if (null == k) { return 0; }
				return k.GetValueNames().GroupBy(n => k.GetValue(n).ToString().ToUpperInvariant())
					.Where(g => 1 < g.Count()).Sum(g => g.Count() - 1);
			}
		}

		public static void exDeleteDigimonEntry(ref REG_ACCESS ra)
		{
			ra.result = 1;
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Digimon, true))
			{
				if (null == k) { return; }
				foreach (string n in k.GetValueNames())
				{
					if (0 <= n.IndexOf(ra.entry, StringComparison.OrdinalIgnoreCase)) { k.DeleteValue(n); ra.result = 0; }
				}
			}
		}

		// ---- registry ----------------------------------------------------------------------
		static RegistryKey Open(ref REG_ACCESS ra, bool write)
		{
			RegistryKey hive = (1 == ra.exHKY) ? Registry.CurrentUser : Registry.LocalMachine;
			return write ? hive.CreateSubKey(ra.key) : hive.OpenSubKey(ra.key);
		}

		/// <summary>Multi-strings come back joined with '\n'; str is never null.</summary>
		public static void exGetRegEntryStr(ref REG_ACCESS ra)
		{
			ra.str = "";
			ra.result = 1;
			using (RegistryKey k = Open(ref ra, false))
			{
				object v = Reg.Get(k, ra.entry);
				if (null == v) { return; }
				ra.str = v is string[] ? string.Join("\n", (string[])v) : v.ToString();
				int n;
				ra.value = v is int ? (int)v : int.TryParse(ra.str, out n) ? n : 0;
				ra.result = 0;
			}
		}

		/// <summary>Writes str, or the number in value when str is null.</summary>
		public static void exSetRegEntryStr(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, true))
			{
				string name = Reg.Name(k, ra.entry) ?? ra.entry;
				if (null == ra.str) { k.SetValue(name, ra.value); } else { k.SetValue(name, ra.str); }
				ra.result = 0;
			}
		}

		/// <summary>
		/// Numbers are kept as DWORDs; a binary value is read little-endian over exByte bytes.
		/// With exByte over 4 the entry is binary data of exByte bytes, read into data.
		/// </summary>
		public static void exGetRegEntryVal(ref REG_ACCESS ra)
		{
			ra.result = 1;
			using (RegistryKey k = Open(ref ra, false))
			{
				object v = Reg.Get(k, ra.entry);
				if (4 < ra.exByte)
				{
					if (!(v is byte[]) || ((byte[])v).Length != ra.exByte) { return; }
					Array.Copy((byte[])v, ra.data, ra.exByte);
					ra.value = ra.exByte;
					ra.result = 0;
				}
				else if (v is int) { ra.value = (int)v; ra.result = 0; }
				else if (v is byte[])
				{
					byte[] b = (byte[])v;
					ra.value = 0;
					for (int i = Math.Min(b.Length, Math.Max(1, ra.exByte)) - 1; i >= 0; i--) { ra.value = (ra.value << 8) | b[i]; }
					ra.result = 0;
				}
			}
		}

		public static void exSetRegEntryVal(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, true))
			{
				string name = Reg.Name(k, ra.entry) ?? ra.entry;
				if (4 < ra.exByte) { k.SetValue(name, ra.data.Take(ra.exByte).ToArray(), RegistryValueKind.Binary); }
				else { k.SetValue(name, ra.value, RegistryValueKind.DWord); }
				ra.result = 0;
			}
		}

		public static void exCreateRegKey(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, true))
			{
				k.CreateSubKey(ra.str).Close();
				ra.result = 0;
			}
		}

		public static void exDeleteRegKey(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, true))
			{
				ra.result = (null != k.OpenSubKey(ra.str)) ? 0 : 1;
				k.DeleteSubKeyTree(ra.str, false);
			}
		}

		public static void exCheckRegKey(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, false)) { ra.result = (null != k) ? 0 : 1; }
		}

		public static void exDeleteRegEntry(ref REG_ACCESS ra)
		{
			using (RegistryKey k = Open(ref ra, false))
			{
				string name = Reg.Name(k, ra.entry);
				ra.result = 1;
				if (null == name) { return; }
			}
			using (RegistryKey k = Open(ref ra, true))
			{
				k.DeleteValue(Reg.Name(k, ra.entry));
				ra.result = 0;
			}
		}
	}
}
