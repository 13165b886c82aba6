//
// TouchPort
//   タッチポートコントローラー使用のデバイス用定義
//

namespace MultiMonitorControler.Device.TouchPort
{
    enum ControloerType
    {
        dus     = 0,
        exc     = 1,
        mtr     = 2,
        solrarel     = 3,
        /// <summary>
        /// known is -1, outside the 0 to 3 range of the other values.
        /// </summary>
        known   = -1
    }
}
