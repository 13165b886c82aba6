/*
 * Wraps the Win32 Raw Input API. EntryRawInputDevice registers a window to receive raw input from
 * two device classes, and the static readers decode a received window message. Both readers go
 * through GetRIDData, which copies the message's raw input block into a managed header plus union.
 * GetRawInputDeviceName then asks for the source device's name, while GetRawInputUnion returns the
 * payload with the header type so the caller knows which union view applies. Failures are
 * swallowed and yield zeroed data or an empty name.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MultiMonitorControler.NewModule
{
    public class RawInputrupper
    {
        #region 構造体

        [DllImport("user32.dll")]
        private static extern int RegisterRawInputDevices(RawInputDevice[] devices, int number, int size);

        [DllImport("user32.dll")]
        private static extern int GetRawInputData(IntPtr rawInput, int command, IntPtr data_null, ref int size, int headerSize);

        [DllImport("user32.dll")]
        private static extern int GetRawInputData(IntPtr rawInput, int command, out RawInputData data, ref int size, int headerSize);

        [DllImport("user32.dll")]
        private static extern int GetRawInputDeviceInfo(IntPtr handle, int ridi, out RawInputDevInfo info, ref int size);

        [StructLayout(LayoutKind.Sequential)]
        private struct RawInputDevice
        {
            public Int16 UsagePage;
            public Int16 Usage;
            public Int32 Flags;
            public IntPtr Target;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RawInputHeader
        {
            public Int32 Type;
            public Int32 Size;
            public IntPtr Device;
            public IntPtr WParam;
        }

        /// <summary>
        /// All three views overlay the same bytes from offset zero, so only the fields of the view
        /// matching Header.Type hold meaningful values.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct RawInputUnion
        {
            [FieldOffset(00)]
            public UInt16 Mouse_Flags;
            [FieldOffset(04)]
            public UInt16 Mouse_ButtonFlags;
            [FieldOffset(06)]
            public UInt16 Mouse_ButtonData;
            [FieldOffset(08)]
            public UInt32 Mouse_RawButtons;
            [FieldOffset(12)]
            public Int32 Mouse_LastX;
            [FieldOffset(16)]
            public Int32 Mouse_LastY;
            [FieldOffset(20)]
            public UInt32 Mouse_Extra;

            [FieldOffset(00)]
            public Int16 Keyboard_MakeCode;
            [FieldOffset(02)]
            public Int16 Keyboard_Flags;
            [FieldOffset(04)]
            public Int16 Keyboard_Reserved;
            [FieldOffset(06)]
            public Int16 Keyboard_VKey;
            [FieldOffset(08)]
            public Int32 Keyboard_Message;
            [FieldOffset(12)]
            public Int32 Keyboard_ExtraInformation;

            [FieldOffset(00)]
            public Int32 Hid_SizeHid;
            [FieldOffset(04)]
            public Int32 Hid_Count;
            [FieldOffset(08)]
            public Byte Hid_EETI_ID;
            [FieldOffset(09)]
            public Byte Hid_EETI_STATUS;
            [FieldOffset(10)]
            public UInt16 Hid_EETI_X;
            [FieldOffset(12)]
            public UInt16 Hid_EETI_Y;
        }

        /// <summary>
        /// Without explicit layout a struct is sequential, so the union follows the header as in
        /// the native block.
        /// </summary>
        private struct RawInputData
        {
            public RawInputHeader Header;
            public RawInputUnion Union;
        }

        [StructLayout(LayoutKind.Explicit)]
        private struct RawInputDevInfo
        {
            [FieldOffset(0), MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public char[] deviceName;
        }

        #endregion

        private static RawInputData GetRIDData(ref Message m)
        {
            RawInputData rd = new RawInputData();

            int headerSize = Marshal.SizeOf(typeof(RawInputHeader));
            int size = 0;

            try
            {
                // The first call passes no buffer and only reports the required byte count in
                // size; a zero result means that query worked.
                int result = GetRawInputData(m.LParam, 0x10000003, IntPtr.Zero, ref size, headerSize);
                if (result == 0)
                {
                    // データ部も含めて、PInvoke の GetRawInputData を実行し、生データを取得
                    IntPtr ridPtr = Marshal.AllocHGlobal(size);
                    // The second call fills an unmanaged buffer of that size, which is copied into
                    // the managed struct and then freed.
                    GetRawInputData(m.LParam, 0x10000003, ridPtr, ref size, headerSize);
                    rd = (RawInputData)Marshal.PtrToStructure(ridPtr, typeof(RawInputData));
                    Marshal.FreeHGlobal(ridPtr);
                }
            }
            catch
            {
            }

            // On failure the struct stays all zero, so GetRawInputUnion reports type 0 and the
            // device handle is zero.
            return rd;
        }

        private static string GetRIDDevName(ref RawInputData input)
        {
            string devName = "";

            try
            {
                RawInputDevInfo did = new RawInputDevInfo();
                // The buffer length is given in characters and matches the 1024-element array
                // marshalled into did.
                int devNameSize = 1024;
                GetRawInputDeviceInfo(input.Header.Device, 0x20000007, out did, ref devNameSize);

                // 終端が来るまで数える
                int cnt = 0;
                // Counts characters up to the first terminator; if none occurs in the 1024
                // characters, the index runs past the array and the catch leaves the name empty.
                while (did.deviceName[cnt] != '\0')
                {
                    cnt++;
                }
                // A name that begins with a terminator also gives the empty string.
                if (0 < cnt)
                {
                    // 有効文字があれば配列に格納
                    char[] name = new char[cnt];
                    for (int i = 0; i < cnt; i++)
                    {
                        name[i] = did.deviceName[i];
                    }

                    // 配列から成形し該当の名称を保存
                    devName = new string(name);
                }
            }
            catch
            {
            }

            return devName;
        }

        /// <summary>
        /// RawInput メッセージから入力元デバイスの名称を取得する
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static string GetRawInputDeviceName(ref Message m)
        {
            // Each public reader re-reads the raw input block from the message, so calling both
            // decodes it twice.
            RawInputData input = GetRIDData(ref m);
            return GetRIDDevName(ref input);
        }

        /// <summary>
        /// The data of a WM_INPUT message, and its type: 0 mouse, 1 keyboard, 2 HID.
        /// </summary>
        public static RawInputUnion GetRawInputUnion(ref Message m, out int type)
        {
            RawInputData input = GetRIDData(ref m);
            type = input.Header.Type;
            return input.Union;
        }

        public static void EntryRawInputDevice(Form Owner)
        {
            // RawInputDevice 構造体のサイズを取得
            int size = Marshal.SizeOf(typeof(RawInputDevice));

            // 2つの構造体を用意
            RawInputDevice[] rid = new RawInputDevice[2];

            // 1つ目の構造体
            rid[0].UsagePage = 0x01;
            rid[0].Usage = 0x02;
            // Owner.Handle creates the window handle if it does not exist yet, and messages for
            // both device classes go to that window.
            rid[0].Target = Owner.Handle; //Handle
            rid[0].Flags = 0x00000100;

            // 2つ目の構造体
            rid[1].UsagePage = 0x0D;
            rid[1].Usage = 0x04;
            rid[1].Target = Owner.Handle; //Handle
            rid[1].Flags = 0x00000100;

            // 登録
            RegisterRawInputDevices(rid, 2, size);
        }
    }
}
