/*
 * Publishes one IpcRemoteObject through a .NET Remoting IPC server channel named "IpcRemote",
 * under the key passed to the constructor. The key and the object are both static, so every
 * IpcServer instance shares the first object that was published. Init runs only while no object
 * exists, so keys passed to later instances are ignored. Init registers the channel, marshals the
 * object, then resets its fields to empty and -1.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace IPC.IpcRemote
{
    public class IpcServer
    {
        private static string pkey = "";
        private string key
        {
            set { 
                // Guards against registering a second channel and object once one exists; a failed
                // Init leaves this null, so the next constructor call tries again.
                if (null==pRemoteObject)
                {
                    pkey = value;
                    Init();
                }
            }
            get { return pkey; }
        }
        private static IpcRemoteObject pRemoteObject = null;
        public IpcRemoteObject RemoteObject{
            set { pRemoteObject = value; }
            get { return (pRemoteObject); }
        }
        public IpcServer(string _key)
        {
            key = _key;
        }
        private void Init()
        {
            try
            {
                // A failed channel registration or marshal leaves no RemoteObject and reaches the
                // caller.
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new IpcServerChannel("IpcRemote"), true);
                RemoteObject = new IpcRemoteObject();
                RemotingServices.Marshal(RemoteObject, key, typeof(IpcRemoteObject));

                // The fields are reset after Marshal, so clients reaching the object by key see
                // the key and the -1 states set here.
                RemoteObject.str = "";
                RemoteObject.serverState = -1;
                RemoteObject.clientState = -1;
                RemoteObject.key = key;
            }
            catch (System.Exception)
            {
                RemoteObject = null;
                throw;
            }
        }
    }
}
