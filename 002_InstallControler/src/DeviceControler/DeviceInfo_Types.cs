///////////////////////////////////////////////////////////////////////////////////
//
//      デバイス情報
//
///////////////////////////////////////////////////////////////////////////////////
using System.Windows.Forms;

namespace InstallControler.DeviceControler
{
    // タイプ定数
    public class DeviceInfoTypes
    {
        /// <summary>
        /// Connection kind sits in bits 8 to 11, so CONNECT_TYPE_MASK (0x0F00) isolates it; for
        /// example (CONNECT_COM | DRIVERS_TO_STATUS_LIST) is 0x2200, and masking that with 0x0F00
        /// gives 0x0200, which is CONNECT_COM.
        /// </summary>
        public const int CONNECT_USB = (1 << 8);                    // 00000000 00000000 00000001 00000000
        public const int CONNECT_COM = (2 << 8);                    // 00000000 00000000 00000010 00000000
        public const int CONNECT_TYPE_MASK = (0xF << 8);            // 00000000 00000000 00001111 00000000
        /// <summary>
        /// Driver list flags use bits 12 to 14, and DRIVERS_TYPE_MASK (0xF000) covers bits 12 to
        /// 15, so these values never overlap the connection bits and can be combined with them.
        /// </summary>
        public const int DRIVERS_TO_DEVICE_LIST = (1 << 12);        // 00000000 00000000 00010000 00000000
        public const int DRIVERS_TO_STATUS_LIST = (1 << 13);        // 00000000 00000000 00100000 00000000
        public const int DRIVERS_TO_UNKNOWN_LIST = (1 << 14);       // 00000000 00000000 01000000 00000000
        public const int DRIVERS_TYPE_MASK = (0xF << 12);           // 00000000 00000000 11110000 00000000
    }

    // コントローラータイプ
    public class ControllerTypes
    {
        /// <summary>
        /// Controller kinds are plain sequential numbers rather than bit flags, with 0xFF reserved
        /// for no controller.
        /// </summary>
        public const int CONTROLLER_DUS = 0;
        public const int CONTROLLER_EXC = 1;
        public const int CONTROLLER_MTR = 2;
        public const int CONTROLLER_SOLRAREL = 3;
        public const int CONTROLLER_NONE = 0xFF;
    }

    // コントローラーステート
    public class ControllerState
    {
        /// <summary>
        /// NOT_CONNECT (0xFF) also has bit 0 set, so a masked test against CONNECT alone cannot
        /// tell the two states apart.
        /// </summary>
        public const int CONTROLLER_STATE_CONNECT = 1 << 0;
        public const int CONTROLLER_STATE_NOT_CONNECT = 0xFF;
    }

    // デバイスタイプ（通信タイプ）
    public class DeviceTypes
    {
        /// <summary>
        /// Communication kinds are plain numbers 0 to 2, not the bit-shifted values of
        /// DeviceInfoTypes, with 0xFF meaning none.
        /// </summary>
        public const int DEVICE_USB = 0;
        public const int DEVICE_COM = 1;
        public const int DEVICE_I2C = 2;
        public const int DEVICE_NONE = 0xFF;
    }
}
