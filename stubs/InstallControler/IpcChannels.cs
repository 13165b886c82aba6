// Stand-in for Windows' securable IPC channels: Mono's IPC channels refuse
// RegisterChannel(channel, true), so these wrap them and report themselves securable. Being in
// IPC.IpcRemote, they are the ones IpcServer and IpcClient pick up. Compiled into InstallControler.dll.
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using Mono = System.Runtime.Remoting.Channels.Ipc;

namespace IPC.IpcRemote
{
	public class IpcServerChannel : IChannelReceiver, ISecurableChannel
	{
		private Mono.IpcServerChannel ch;
		public IpcServerChannel(string portName)
		{
			ch = new Mono.IpcServerChannel(new Hashtable { { "name", "ipc server" }, { "portName", portName } }, null);
		}
		public bool IsSecured { get; set; }
		public string ChannelName { get { return ch.ChannelName; } }
		public int ChannelPriority { get { return ch.ChannelPriority; } }
		public object ChannelData { get { return ch.ChannelData; } }
		public string Parse(string url, out string objectURI) { return ch.Parse(url, out objectURI); }
		public string[] GetUrlsForUri(string objectURI) { return ch.GetUrlsForUri(objectURI); }
		public void StartListening(object data) { ch.StartListening(data); }
		public void StopListening(object data) { ch.StopListening(data); }
	}

	public class IpcClientChannel : IChannelSender, ISecurableChannel
	{
		private Mono.IpcClientChannel ch = new Mono.IpcClientChannel(new Hashtable { { "name", "ipc client" } }, null);
		public bool IsSecured { get; set; }
		public string ChannelName { get { return ch.ChannelName; } }
		public int ChannelPriority { get { return ch.ChannelPriority; } }
		public string Parse(string url, out string objectURI) { return ch.Parse(url, out objectURI); }
		public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
		{
			return ch.CreateMessageSink(url, remoteChannelData, out objectURI);
		}
	}
}
