// Classes of InstallControler.dll that the program names as its own.
global using AppInfoBase = InstallControler.AppInformation.AppInfoBase;
global using XMLSettingBase = InstallControler.XML.XMLSettingBase;
global using HardwareSetting = InstallControler.XML.HardwareSetting;
global using CommnunicationSetting = InstallControler.XML.CommnunicationSetting;
global using FormSleep = InstallControler.ProcessControler.FormSleep;
global using DriverRegAccess = InstallControler.RegstryAccess.DriverRegAccess;
global using DriverRegAccessParts = InstallControler.RegstryAccess.DriverRegAccessParts;
global using DeviceStatusCheck = InstallControler.DeviceStatusCheck;

namespace MultiMonitorControler.ProcessControler { }
namespace MultiMonitorControler.HidIoctl { }
namespace MultiMonitorControler.Forms.ActionEntries { }
namespace MultiMonitorControler.Controls { }
