// Stand-in for the touch controller on its HID path (overlapped CreateFile/WriteFile/ReadFile).
// Opens when the symbolic link names a started node of the Host.DeviceTree stand-in, keeps each
// packet it is sent in the node's "Packets" value (hex, newest last) and acknowledges the
// set commands: 0xFC sub-commands with 02 FC 01 <sub>, 'L' ones with 02 4C 02 <sub> 01.
// Compiled into InstallControler.dll.
using System;
using System.Linq;
using Microsoft.Win32;
using Host;

namespace InstallControler.DriverCommunication.Base
{
	public class ReadWriteOverlapped : ReadWriteBase
	{
		private string inst = null;
		private byte[] last = null;

		public override bool dev_open(string _name)
		{
			inst = DeviceTree.LinkNode(_name);
			getRWErrors.writeErr.open = !DeviceTree.Started(inst);
			return !getRWErrors.writeErr.open;
		}

		public override bool dev_close()
		{
			bool ret = null != inst;
			inst = null;
			return ret;
		}

		public override bool dev_write(byte[] _buffer)
		{
			if (null == inst) { return false; }
			last = _buffer;
			int len = Math.Min(_buffer.Length, 3 + _buffer[2]);
			using (RegistryKey k = DeviceTree.Open(inst, true))
			{
				string[] old = Reg.Get(k, "Packets") as string[] ?? new string[0];
				k.SetValue("Packets", old.Concat(new[] { BitConverter.ToString(_buffer, 0, len) }).ToArray(), RegistryValueKind.MultiString);
			}
			return true;
		}

		public override bool dev_read2(ref byte[] _buffer, DriverReadWriteBase _rw)
		{
			if (null == inst || null == last) { return false; }
			byte[] reply;
			if (0xFC == last[1]) { reply = new byte[] { 0x02, 0xFC, 0x01, last[3] }; }
			else if ('L' == last[1]) { reply = new byte[] { 0x02, 0x4C, 0x02, last[3], 0x01 }; }
			else { getRWErrors.readErr.timeout = true; return false; }
			Array.Clear(_buffer, 0, _buffer.Length);
			Array.Copy(reply, _buffer, reply.Length);
			return true;
		}
	}
}
