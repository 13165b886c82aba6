// Stand-in for Windows' device tree (PnP manager). Each device node is a key under
// HKLM\SYSTEM\CurrentControlSet\Enum\<instance id>, as on Windows, seeded from a .reg file
// (see RegFile). Stand-in values on a node: InstanceId (the id in its own case, since Mono's
// registry keeps key names in lower case), Parent, Status (DN_* bits), Problem, Present (0 = ghost;
// a node is also gone while its parent does not run),
// PortName (COM ports), DriverChild (a child the installed driver created). A HID collection
// has HID_DEVICE among its hardware IDs.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Host
{
	public static class DeviceTree
	{
		public const string EnumPath = @"SYSTEM\CurrentControlSet\Enum";
		public const string ClassPath = @"SYSTEM\CurrentControlSet\Control\Class";
		public const string HidClassGuid = "{745a17a0-74d3-11d0-b6fe-00a0c90f57da}";
		/// <summary>The touch driver's settings; each device has its key under Device.</summary>
		public const string DriverParameters = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters";
		public const int DN_STARTED = 0x8, DN_HAS_PROBLEM = 0x400, CM_PROB_DISABLED = 0x16, CR_NO_SUCH_DEVNODE = 0xD;
		const int StartedStatus = 0x0180200A;

		/// <summary>Every node of the tree, ghosts included.</summary>
		public static List<string> Nodes()
		{
			var ret = new List<string>();
			using (RegistryKey e = Registry.LocalMachine.OpenSubKey(EnumPath))
			{
				if (null == e) { return ret; }
				foreach (string a in e.GetSubKeyNames())
					foreach (string b in SubKeys(e, a))
						foreach (string c in SubKeys(e, a + @"\" + b))
						{
							string path = a + @"\" + b + @"\" + c;
							using (RegistryKey k = e.OpenSubKey(path))
							{
								ret.Add(Reg.Get(k, "InstanceId") as string ?? path.ToUpperInvariant());
							}
						}
			}
			return ret;
		}

		static string[] SubKeys(RegistryKey k, string sub)
		{
			using (RegistryKey s = k.OpenSubKey(sub)) { return null == s ? new string[0] : s.GetSubKeyNames(); }
		}

		public static RegistryKey Open(string inst, bool write = false)
		{
			if (string.IsNullOrEmpty(inst)) { return null; }
			return Registry.LocalMachine.OpenSubKey(EnumPath + @"\" + inst, write);
		}

		public static bool Exists(string inst)
		{
			using (RegistryKey k = Open(inst)) { return null != k; }
		}

		public static object Value(string inst, string name)
		{
			using (RegistryKey k = Open(inst)) { return Reg.Get(k, name); }
		}

		public static int Int(string inst, string name, int def)
		{
			object v = Value(inst, name);
			return v is int ? (int)v : def;
		}

		/// <summary>A node is present while its parent, if any, runs.</summary>
		public static bool Present(string inst)
		{
			string parent = Parent(inst);
			return Exists(inst) && 0 != Int(inst, "Present", 1) && (0 == parent.Length || Started(parent));
		}

		/// <summary>"\\?\HID#X&amp;Col02#1#{guid}" names node HID\X&amp;Col02\1; "" for no link.</summary>
		public static string LinkNode(string link)
		{
			int end = link.IndexOf("#{");
			return (4 < link.Length && 0 < end) ? link.Substring(4, end - 4).Replace('#', '\\') : "";
		}

		public static string Parent(string inst)
		{
			return Value(inst, "Parent") as string ?? "";
		}

		public static List<string> Children(string inst)
		{
			return Nodes().Where(n => Same(Parent(n), inst)).ToList();
		}

		public static string[] HardwareIds(string inst)
		{
			object v = Value(inst, "HardwareID");
			return v is string[] ? (string[])v : null == v ? new string[0] : new[] { v.ToString() };
		}

		public static bool HasHardwareId(string inst, string id)
		{
			return HardwareIds(inst).Any(h => Same(h, id));
		}

		/// <summary>CM_Get_DevNode_Status: node status, problem number and CONFIGRET.</summary>
		public static void Status(string inst, out int st, out int prob, out int cr)
		{
			st = 0; prob = 0; cr = CR_NO_SUCH_DEVNODE;
			if (!Present(inst)) { return; }
			st = Int(inst, "Status", StartedStatus);
			prob = Int(inst, "Problem", 0);
			cr = 0;
		}

		public static bool Started(string inst)
		{
			int st, prob, cr;
			Status(inst, out st, out prob, out cr);
			return 0 == cr && 0 == prob && 0 != (st & DN_STARTED);
		}

		public static string Driver(string inst)
		{
			return Value(inst, "Driver") as string ?? "";
		}

		/// <summary>The INF of the node's driver, as the driver store names it (oemNN.inf).</summary>
		public static string InfPath(string inst)
		{
			string drv = Driver(inst);
			if (0 == drv.Length) { return ""; }
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(ClassPath + @"\" + drv))
			{
				return Reg.Get(k, "InfPath") as string ?? "";
			}
		}

		/// <summary>The node's key among the touch driver's settings (Parameters\Device\USB#...).</summary>
		public static string DeviceKey(string inst)
		{
			return DriverParameters + @"\Device\" + inst.Replace('\\', '#');
		}

		public static bool Same(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		public static void Create(string inst, string parent, string[] hwids)
		{
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(EnumPath + @"\" + inst))
			{
				k.SetValue("InstanceId", inst);
				k.SetValue("HardwareID", hwids, RegistryValueKind.MultiString);
				if (0 < parent.Length) { k.SetValue("Parent", parent); }
			}
		}

		public static void Delete(string inst)
		{
			foreach (string c in Children(inst)) { Delete(c); }
			Registry.LocalMachine.DeleteSubKeyTree(EnumPath + @"\" + inst, false);
		}

		public static void SetEnabled(string inst, bool enable)
		{
			using (RegistryKey k = Open(inst, true))
			{
				k.SetValue("Status", enable ? StartedStatus : (StartedStatus & ~DN_STARTED) | DN_HAS_PROBLEM);
				k.SetValue("Problem", enable ? 0 : CM_PROB_DISABLED);
			}
		}

		/// <summary>
		/// Puts the driver of the INF on the node: the Driver value and its class key with the
		/// driver-store name of the INF. On a controller (not on a HID collection) the driver then
		/// brings up the touch panel's HID collections as started children: the digitizer, the mouse
		/// and the vendor communication one; the touch driver (TouchFilter*.inf) also keeps the
		/// controller's parts type, 4, in its device key, as the seeded device has.
		/// </summary>
		public static void Install(string inf, string inst)
		{
			string drv = Driver(inst);
			if (0 == drv.Length)
			{
				drv = HidClassGuid + @"\" + NextIndex(ClassPath + @"\" + HidClassGuid).ToString("D4");
			}
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ClassPath + @"\" + drv))
			{
				k.SetValue("InfPath", DriverStore.Add(inf));
			}
			using (RegistryKey k = Open(inst, true)) { k.SetValue("Driver", drv); }
			if (HasHardwareId(inst, "HID_DEVICE")) { return; }
			if (System.IO.Path.GetFileName(inf).StartsWith("TouchFilter", StringComparison.OrdinalIgnoreCase))
			{
				using (RegistryKey k = Registry.LocalMachine.CreateSubKey(DeviceKey(inst))) { k.SetValue("PartsType", 4); }
			}
			string[] usages = { "HID_DEVICE_UP:000D_U:0004", "HID_DEVICE_UP:0001_U:0001", "HID_DEVICE_UP:FFDD_U:0004" };
			for (int i = 0; i < usages.Length; i++)
			{
				string hwid = @"HID\MultiFunctionDigitizer&Col0" + (i + 1);
				string child = hwid + @"\" + inst.Replace('\\', '&');
				Create(child, inst, new[] { hwid, usages[i], "HID_DEVICE" });
				using (RegistryKey k = Open(child, true)) { k.SetValue("DriverChild", 1); }
			}
		}

		/// <summary>
		/// Takes the driver off the node and removes the children it created; a root-enumerated
		/// node goes with its driver.
		/// </summary>
		public static void Uninstall(string inst)
		{
			foreach (string c in Children(inst))
			{
				if (1 == Int(c, "DriverChild", 0)) { Delete(c); }
			}
			string drv = Driver(inst);
			if (0 < drv.Length) { Registry.LocalMachine.DeleteSubKeyTree(ClassPath + @"\" + drv, false); }
			if (inst.StartsWith(@"ROOT\", StringComparison.OrdinalIgnoreCase))
			{
				Delete(inst);
				return;
			}
			using (RegistryKey k = Open(inst, true)) { k.DeleteValue("Driver", false); }
		}

		/// <summary>A new root-enumerated node (ROOT\HIDCLASS\nnnn) with the hardware ID.</summary>
		public static string CreateRoot(string hwid)
		{
			string inst = @"ROOT\HIDCLASS\" + NextIndex(EnumPath + @"\ROOT\HIDCLASS").ToString("D4");
			Create(inst, "", new[] { hwid });
			return inst;
		}

		static int NextIndex(string key)
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
			{
				int n = 0;
				while (null != k && null != k.OpenSubKey(n.ToString("D4"))) { n++; }
				return n;
			}
		}
	}

	/// <summary>Registry helpers: Windows matches value names without regard to case, Mono does not.</summary>
	public static class Reg
	{
		public static string Name(RegistryKey k, string name)
		{
			if (null == k || null == name) { return null; }
			return k.GetValueNames().FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
		}

		public static object Get(RegistryKey k, string name)
		{
			string n = Name(k, name);
			return null == n ? null : k.GetValue(n);
		}
	}
}
