// Stand-in for Windows' devnode status (CM_Get_DevNode_Status) of a device and of its children,
// read from the Host.DeviceTree stand-in. Compiled into InstallControler.dll.
using System.Collections.Generic;
using Host;

namespace InstallControler
{
	public class DeviceStatusCheck
	{
		class Node
		{
			public string inst;
			public int st, prob, cr;
			public Node(string _inst) { inst = _inst; DeviceTree.Status(inst, out st, out prob, out cr); }
			public bool Chk { get { return new DeviceStatus(st, prob, cr).StartCheck(); } }
		}

		private string inst;
		private Node self;
		private List<Node> children = new List<Node>();

		public DeviceStatusCheck(string _inst)
		{
			inst = _inst;
		}

		public bool chkDevice()
		{
			self = new Node(inst);
			return self.Chk;
		}

		/// <summary>True when every child has started, also when there is none.</summary>
		public bool chkChildDevice()
		{
			children.Clear();
			bool ret = true;
			foreach (string c in DeviceTree.Children(inst))
			{
				Node n = new Node(c);
				children.Add(n);
				ret = ret && n.Chk;
			}
			return ret;
		}

		public int getSaveSt() { return self.st; }
		public int getSaveProb() { return self.prob; }
		public int getSaveCr() { return self.cr; }
		public int getSaveChildNum { get { return children.Count; } }
		public string getSaveChildInst(int i) { return children[i].inst; }
		public int getSaveChildSt(int i) { return children[i].st; }
		public int getSaveChildProb(int i) { return children[i].prob; }
		public int getSaveChildCr(int i) { return children[i].cr; }
		public bool getSaveChildChk(int i) { return children[i].Chk; }
	}
}
