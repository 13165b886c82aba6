using MultiMonitorControler.AppInformation;

namespace MultiMonitorControler.DeviceInfomation
{
    /// <summary>
    /// What a device list reads its settings from: the panel's application information, or a new
    /// one when there is no panel.
    /// </summary>
    internal class DeviceListBase
    {
        protected AppInfo appInfo;

        public DeviceListBase(Panels.BaseForm bf)
        {
            appInfo = (null != bf) ? bf.appInfo : new AppInfo();
        }

        protected CommnunicationSetting XMLComm
        {
            get { return appInfo.data().XMLComm; }
        }

        protected HardwareSetting XMLHWSS
        {
            get { return appInfo.data().XMLHWSS; }
        }
    }
}
