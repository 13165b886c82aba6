// Stand-in for the maker's device library TouchDeviceClass: RegistryController, values of one
// key under HKLM (booleans and bytes as DWORDs).
using Microsoft.Win32;
using Host;

namespace TouchDeviceClass.レジストリの情報.入出力ターゲット.レジストリ
{
	public class RegistryController
	{
		private string path;

		public RegistryController(string subKeyPath)
		{
			path = subKeyPath;
		}

		private object Get(string name)
		{
			using (RegistryKey k = Registry.LocalMachine.OpenSubKey(path))
			{
				return Reg.Get(k, name);
			}
		}

		public bool GetBoolean(string name, bool def)
		{
			object v = Get(name);
			return v is int ? 0 != (int)v : def;
		}

		public bool SetBoolean(string name, bool value)
		{
			try
			{
				using (RegistryKey k = Registry.LocalMachine.CreateSubKey(path))
				{
					k.SetValue(Reg.Name(k, name) ?? name, value ? 1 : 0, RegistryValueKind.DWord);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public byte GetByte(string name, byte def)
		{
			object v = Get(name);
			return v is int ? (byte)(int)v : v is byte[] && 0 < ((byte[])v).Length ? ((byte[])v)[0] : def;
		}

		public void Delete()
		{
			Registry.LocalMachine.DeleteSubKeyTree(path, false);
		}
	}
}
