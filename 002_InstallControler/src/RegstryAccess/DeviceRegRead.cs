/*
 * Lazily builds and caches two registry accessors for one device key. The Enum accessor is made
 * from the root key on first use. The driver accessor is made from that Enum accessor's
 * DriverEntry, so reading getDriverReg first also creates and caches the Enum accessor.
 */
using Microsoft.Win32;

namespace InstallControler.RegstryAccess {
  /// <summary>
  /// デバイス情報レジストリアクセスクラス.
  /// </summary>
  internal class DeviceRegRead {
    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="_key">デバイスルートキー.</param>
    public DeviceRegRead(string _key) {
      key = _key;
    }
    /// <summary>
    /// デバイスルートキーのEnumサブキーにアクセスするクラスオブジェクトを返す.
    /// </summary>
    public DeviceEnumRegAccess getEnumReg {
      get {
        if (enumReg == null) {
          enumReg = new DeviceEnumRegAccess(key);
        }
        return enumReg;
      }
    }
    public DeviceDriverRegAccess getDriverReg {
      get {
        if (driverReg == null) {
          driverReg = new DeviceDriverRegAccess(getEnumReg.DriverEntry);
        }
        return driverReg;
      }
    }
    private string key;
    private DeviceEnumRegAccess enumReg;
    private DeviceDriverRegAccess driverReg;
  }
}
