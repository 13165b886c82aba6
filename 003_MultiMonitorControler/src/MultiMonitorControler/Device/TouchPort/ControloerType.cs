//
// TouchPort
//   タッチポートコントローラー使用のデバイス用定義
//

namespace MultiMonitorControler.Device.TouchPort
{
    /// <summary>
    /// Controller kinds 0 to 3 are consecutive; the member named known takes -1, outside that
    /// range.
    /// </summary>
    enum ControloerType
    {
        TouchType_DUS = 0,
        TouchType_EXC = 1,
        TouchType_MTR = 2,
        TouchType_EMC = 3,
        known   = -1
    }
}
