/*
 * Connects to an IPC remoting server and holds a proxy to its shared IpcRemoteObject, whose server
 * and client state fields the two sides share.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;

namespace IPC.IpcRemote {
    public class IpcClient {
        public IpcRemoteObject RemoteObject {get ; set ; }
        /// <summary>
        /// IPC Client Channel
        /// </summary>
        /// <param name="_key">IPCビジー監視用キー</param>
       public IpcClient( string _key) {
            try {
                Trace.WriteLine("TRACE: IpcClient(" + _key + ") in");
                IpcClientChannel cchannel = new IpcClientChannel();
                // The client channel is registered with security on before the proxy is created.
                ChannelServices.RegisterChannel(cchannel, true);
                RemoteObject = Activator.GetObject(typeof(IpcRemoteObject), "ipc://IpcRemote/" + _key) as IpcRemoteObject;
                if (null != RemoteObject) {
                    // Activator.GetObject does not contact the server, so this property set is the
                    // first real call; if no server is listening it throws and the catch leaves
                    // RemoteObject null.
                    RemoteObject.clientState = 0;
                    Trace.WriteLine("TRACE: IpcClient(" + _key + ") ok");
                }
            } catch (Exception e) {
                Trace.WriteLine("CATCH: IpcClient(" + _key + ") ex=[" + e.Message.ToString()+ "]"); 
                RemoteObject = null;
            }
        }
    }
  
     public class IpcRemoteObject : System.MarshalByRefObject {
        public string key { get; set; }
        public string str { get; set; }
        public int serverState { get; set; }
        public int clientState { get; set; }
        /// <summary>
        /// Returning null gives the object an unlimited lease, so remoting does not free it while
        /// clients are idle.
        /// </summary>
        public override object InitializeLifetimeService() {
            return null;
        }
    }
}
