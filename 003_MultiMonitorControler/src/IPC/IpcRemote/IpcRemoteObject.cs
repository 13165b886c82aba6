/*
 * Holds a key, a text and server and client status numbers in one object that .NET Remoting shares
 * by reference across boundaries.
 */
using System;

namespace IPC.IpcRemote
{
    public class IpcRemoteObject : MarshalByRefObject
    {

        //プロパティー Key
        public string key { get; set; }

        //プロパティー 文字列
        public string str { get; set; }

        //プロパティー サーバーステータス
        public int serverState { get; set; }

        //プロパティー クライアントステータス
        public int clientState { get; set; }

        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so remoting does not disconnect this object after the
            // default lifetime.
            return null;
        }

    }
}
