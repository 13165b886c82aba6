// Stand-in for Windows' "reg import": reads a .reg file (REGEDIT4 or version 5.00) into the
// registry. Keys under SYSTEM\CurrentControlSet\Enum are device nodes: each gets its id in its
// own case as InstanceId, since Mono's registry keeps key names in lower case.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Host
{
	public static class RegFile
	{
		public static void Import(string file)
		{
			RegistryKey key = null;
			string pending = "";
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = pending + raw.Trim();
				if (line.EndsWith("\\") && !line.StartsWith("["))
				{
					pending = line.Substring(0, line.Length - 1);
					continue;
				}
				pending = "";
				if (line.StartsWith("[-"))
				{
					Close(ref key);
					string path;
					RegistryKey hive = Hive(line.Substring(2, line.Length - 3), out path);
					hive.DeleteSubKeyTree(path, false);
				}
				else if (line.StartsWith("["))
				{
					Close(ref key);
					string path;
					RegistryKey hive = Hive(line.Substring(1, line.Length - 2), out path);
					key = hive.CreateSubKey(path);
					string[] node = path.Split('\\');
					if (hive == Registry.LocalMachine && 6 == node.Length &&
						path.StartsWith(DeviceTree.EnumPath + @"\", StringComparison.OrdinalIgnoreCase))
					{
						key.SetValue("InstanceId", string.Join(@"\", node, 3, 3));
					}
				}
				else if (null != key && (line.StartsWith("\"") || line.StartsWith("@=")))
				{
					Value(key, line);
				}
			}
			Close(ref key);
		}

		static void Close(ref RegistryKey key)
		{
			if (null != key) { key.Close(); key = null; }
		}

		/// <summary>
		/// Any hive but HKEY_CURRENT_USER or HKCU maps to HKEY_LOCAL_MACHINE in this stub, unlike
		/// reg import, which writes HKEY_CLASSES_ROOT or HKEY_USERS keys to their own hive.
		/// </summary>
		static RegistryKey Hive(string full, out string path)
		{
			int i = full.IndexOf('\\');
			string hive = full.Substring(0, i).ToUpperInvariant();
			path = full.Substring(i + 1);
			return ("HKEY_CURRENT_USER" == hive || "HKCU" == hive) ? Registry.CurrentUser : Registry.LocalMachine;
		}

		static void Value(RegistryKey key, string line)
		{
			string name = "";
			int i = 1;
			if (line.StartsWith("@=")) { i = 1; }
			else
			{
				var sb = new StringBuilder();
				for (; line[i] != '"'; i++)
				{
					if ('\\' == line[i]) { i++; }
					sb.Append(line[i]);
				}
				name = sb.ToString();
				i++;
			}
			string data = line.Substring(i + 1);
			string old = Reg.Name(key, name) ?? name;
			if ("-" == data) { key.DeleteValue(old, false); return; }
			if (old != name) { key.DeleteValue(old, false); }
			if (data.StartsWith("\""))
			{
				var sb = new StringBuilder();
				for (int j = 1; j < data.Length && data[j] != '"'; j++)
				{
					if ('\\' == data[j]) { j++; }
					sb.Append(data[j]);
				}
				key.SetValue(name, sb.ToString());
			}
			else if (data.StartsWith("dword:"))
			{
				key.SetValue(name, unchecked((int)uint.Parse(data.Substring(6), NumberStyles.HexNumber)), RegistryValueKind.DWord);
			}
			else if (data.StartsWith("hex"))
			{
				int colon = data.IndexOf(':');
				string kind = data.Substring(0, colon);
				byte[] bytes = data.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(b => byte.Parse(b.Trim(), NumberStyles.HexNumber)).ToArray();
				if ("hex(7)" == kind)
				{
					key.SetValue(name, Encoding.Unicode.GetString(bytes).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries), RegistryValueKind.MultiString);
				}
				else if ("hex(2)" == kind)
				{
					key.SetValue(name, Encoding.Unicode.GetString(bytes).TrimEnd('\0'), RegistryValueKind.ExpandString);
				}
				else
				{
					// Other hex types, such as hex(b) for a QWORD, become plain binary here,
					// whereas reg import keeps their type.
					key.SetValue(name, bytes, RegistryValueKind.Binary);
				}
			}
		}
	}
}
