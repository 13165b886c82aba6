/*
 * Signs a window up for device-change messages about HID device interfaces and reads the device
 * path out of those messages. DeviceChenageEntry fetches the HID class GUID, marshals a
 * DEV_BROADCAST_DEVICEINTERFACE filter into unmanaged memory and passes it with the form's handle
 * to RegisterDeviceNotification. DeviceEventProc takes a received message and, for arrival or
 * remove-complete, calls DeviceName. DeviceName reads the header at LParam and, for
 * device-interface broadcasts, copies the name characters into a string that is then searched for
 * "Col01".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// DeviceInterfacerupper
    /// </summary>
    public static class DeviceInterfacerupper
    {
        // ** DllImport **********************************//
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilteer, int Flags);

        /// <summary>
        /// Fills in the GUID of the HID device interface class, which becomes the notification
        /// filter.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        internal static extern void HidD_GetHidGuid(ref Guid HidGuid);

        // ** const **************************************//
        internal const int DBT_DEVTYP_DEVICEEINTERFACE = 5;
        /// <summary>
        /// Zero flags mark hRecipient as a window handle, so events arrive as WM_DEVICECHANGE
        /// messages to that window.
        /// </summary>
        internal const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;
        internal const int DIGCF_PRESENT = 0x2;
        internal const int DIGCF_DEVICEINTERFACE = 0x00000010;
        internal const int WM_DEVICECHANGE = 0x0219;

        // ** struct *************************************//
        [StructLayout(LayoutKind.Sequential)]
        internal class DEV_BROADCAST_DEVICEINTERFACE
        {
            /// <summary>
            /// Fields follow the Win32 DEV_BROADCAST_DEVICEINTERFACE order; the name is a single
            /// short, which is enough for a filter that sends no name.
            /// </summary>
            internal int dbcc_sizeof;
            internal int dbcc_devicetype;
            internal int dbcc_reserved;
            internal Guid dbcc_classguid;
            internal short dbcc_name;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal class DEV_BROADCAST_HDR
        {
            /// <summary>
            /// The common header of every device broadcast; it is read first, so the full struct is
            /// read only for device-interface broadcasts.
            /// </summary>
            internal int dbch_size;
            internal int dbch_deviceType;
            internal int dbch_reserved;
        }

        /// <summary>
        /// デバイスクラス
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal class DEV_BROADCAST_DEVICEINTERFACE_a
        {
            internal int dbcc_size;
            internal int dbcc_deviceType;
            internal int dbcc_reserved;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
            internal byte[] dbcc_classGuid;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 255)]
            internal char[] dbcc_name;
        }

        // ** func ***************************************//
        /// <summary>
        /// デバイス接続情報を受け取る設定
        /// </summary>
        /// <param name="form"></param>
        public static void DeviceChenageEntry(Form form)
        {
            //DEV_BROADCAST_DEVICEINTERFACEを初期化
            DEV_BROADCAST_DEVICEINTERFACE devIF = new DEV_BROADCAST_DEVICEINTERFACE();

            IntPtr devNotificationHandle;
            int size;
            Guid HIDGuid;


            HIDGuid = new Guid();
            HidD_GetHidGuid(ref HIDGuid);

            // With sequential layout this is 32 bytes: three ints (12), the GUID (16) and the
            // short (2), padded to a multiple of 4.
            size = Marshal.SizeOf(devIF);
            devIF.dbcc_sizeof = size;
            devIF.dbcc_devicetype = DBT_DEVTYP_DEVICEEINTERFACE;
            devIF.dbcc_reserved = 0;

            // * HID device guid.
            devIF.dbcc_classguid = HIDGuid;

            // * alloc memory
            devNotificationHandle = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(devIF, devNotificationHandle, true);

            // * start device change notfification
            RegisterDeviceNotification(form.Handle, devNotificationHandle, DEVICE_NOTIFY_WINDOW_HANDLE);
            Marshal.FreeHGlobal(devNotificationHandle);
        }
        /// <summary>
        /// mgeのDevicePath情報からデバイス名を抽出
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static string DeviceName(ref Message m)
        {
            DEV_BROADCAST_DEVICEINTERFACE_a devIF = new DEV_BROADCAST_DEVICEINTERFACE_a();
            DEV_BROADCAST_HDR devBRD = new DEV_BROADCAST_HDR();

            //取得したlParam情報を構造体に取得
            Marshal.PtrToStructure(m.LParam, devBRD);

            //DeviceTypeが DBT_DEVTYP_DEVICEEINTERFACE でなければ処理を抜ける
            if (devBRD.dbch_deviceType != DBT_DEVTYP_DEVICEEINTERFACE)
            {
                // Other broadcast types, such as volumes or ports, carry no device path, so the
                // empty string tells DeviceEventProc to ignore them.
                return "";
            }


            //dbch_DeviceTypeが DBT_DEVTYP_DEVICEEINTERFACE の時
            //DEV_BROADCAST_DEVICEINTERFACE構造体のサイズを取得
            int codeSize = System.Convert.ToInt32((devBRD.dbch_size - 32) / 2);

            //ストリング格納用配列の初期化
            Array.Resize(ref devIF.dbcc_name, codeSize);

            //取得したlParamの情報を構造体に取得
            Marshal.PtrToStructure(m.LParam, devIF);

            //結果を返す
            return new string(devIF.dbcc_name, 0, codeSize);
        }

        /// <summary>
        /// デバイスチェンと情報からマルチタッチスクリーンデバイスを発見する
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static bool DeviceEventProc(ref Message m)
        {
            //WParamメッセージを取得でデバイスの変更チェック
            if (m.WParam.ToInt32() == 0x8000/*DBT_DEVICEARRIVAL*/ || m.WParam.ToInt32() == 0x8004/*DBT_DEVICEREMOVECOMPLETE*/)
            {
                // Both 0x8000 (arrival) and 0x8004 (remove complete) land here, so a true result
                // says a matching device came or went, not which.
                string str = DeviceName(ref m);

                if ("" == str)
                {
                    return false;
                }

                // Contains is an ordinal, case-sensitive match on "Col01".
                if (str.Contains("Col01"))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
