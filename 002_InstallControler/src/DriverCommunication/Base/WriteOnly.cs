/*
 * Wraps a device path opened with the Win32 CreateFile call as a write-only channel that
 * implements the ReadWriteBase open, close, read and write operations. dev_open stores the handle
 * in one field, and dev_write and dev_close then use it, so a successful dev_open must come before
 * any write. Both read operations return false, and each Win32 call or exception is turned into a
 * false result instead of being thrown.
 */
using System;
using System.Runtime.InteropServices;

namespace InstallControler.DriverCommunication.Base
{
    class WriteOnly : ReadWriteBase
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = false)]
        private static extern IntPtr CreateFile(
            [MarshalAs(UnmanagedType.LPTStr)] string lpFileName
            , ReadWriteBase.DesiredAccess dwDesiredAccess			// アクセスモード (アクセスの種類)
            , ReadWriteBase.ShareMode dwShareMode					// 共有モード
            , IntPtr lpSecurityAttributes							// セキュリティ記述子
            , ReadWriteBase.CreationDisposition dwCreationDisposition				// 作成方法
            , ReadWriteBase.FlagsAndAttributes dwFlagsAndAttributes							// ファイル属性
            , IntPtr hTemplateFile									// テンプレートファイルのハンドル
        );
        [DllImport("kernel32.dll")]
        private static extern IntPtr CloseHandle(
            IntPtr hObject
            );
        [DllImport("kernel32.dll")]
        static extern IntPtr WriteFile(
            IntPtr hFile,
            Byte[] lpBuffer,
            int nNumberOfBytesToWrite,
            ref int lpNumberOfBytesWritten,
            IntPtr lpOverlapped
            );
        /// <summary>
        /// The open device handle, where IntPtr.Zero means closed; dev_open and dev_close put zero
        /// back instead of keeping a rejected or closed value.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        public WriteOnly()
        {
        }

        // -----------------------------------------------------------------------------------
        public override bool dev_open(string _name)
        {
            bool ret = false;
            try
            {
                // Any handle left from an earlier open is closed first, so a second dev_open
                // replaces the device instead of holding two handles.
                if (chkHandle(handle))
                {
                    CloseHandle(handle);
                    handle = IntPtr.Zero;
                }
                // Opens an existing device only, for read and write, with the share mode named
                // FILE_SHARE_NONE.
                handle = CreateFile(
                            _name
                            , DesiredAccess.GENERIC_R_W
                            , ShareMode.FILE_SHARE_NONE
                            , IntPtr.Zero
                            , CreationDisposition.OPEN_EXISTING
                            , FlagsAndAttributes.FILE_ATTRIBUTE_NONE
                            , IntPtr.Zero
                        );
                if (chkHandle(handle))
                {
                    ret = true;
                }
                // A failed CreateFile returns INVALID_HANDLE_VALUE (-1), which chkHandle rejects;
                // clearing the field makes later calls see a closed channel.
                handle = (!ret) ? IntPtr.Zero : handle;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: WriteOnly::dev_open");
                ret = false;
            }
            return (ret);
        }
        // -----------------------------------------------------------------------------------
        public override bool dev_close()
        {
            bool ret = false;
            try
            {
                if (chkHandle(handle))
                {
                    CloseHandle(handle);
                    handle = IntPtr.Zero;
                    ret = true;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: WriteOnly::dev_close");
                ret = false;
            }
            finally
            {
                // Runs even when CloseHandle throws, so the field is zero after any close attempt;
                // with no open handle the method returns false.
                handle = IntPtr.Zero;
            }
            return (ret);
        }

        // -----------------------------------------------------------------------------------
        public override bool dev_read(ref Byte[] _buffer)
        {
            // This channel supports no reads; both read methods return false and leave the buffer
            // untouched.
            return (false);
        }
        //------------------------------------------------------------------------------------------
        public override bool dev_read2(ref Byte[] _buffer, DriverReadWriteBase _rw)
        {
            return (false);
        }
        //------------------------------------------------------------------------------------------
        public override bool dev_write(Byte[] _buffer)
        {
            bool ret = false;
            try
            {
                if (chkHandle(handle))
                {
                    // Success is judged by the byte count written, not by what WriteFile returns:
                    // a 16-byte buffer succeeds only if cnt comes back as 16. An empty buffer
                    // gives true because cnt stays 0, and a null buffer throws here and ends in
                    // false.
                    int len = _buffer.Length;
                    int cnt = 0;
                    WriteFile(handle, _buffer, len, ref cnt, IntPtr.Zero);
                    if (cnt == len)
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: WriteOnly::dev_write");
                ret = false;
            }
            return (ret);
        }

        // -----------------------------------------------------------------------------------
        private bool chkHandle(IntPtr _handle)
        {
            bool ret = false;
            // Zero and negative values both count as invalid, which covers INVALID_HANDLE_VALUE.
            if ((IntPtr.Zero != _handle) && ((int)_handle > 0))
            {
                ret = true;
            }
            return (ret);
        }
        // -----------------------------------------------------------------------------------

    }
}
