/*
 * Base class that creates an AppInfo and a monitor DeviceListCtl on first access and caches them.
 * Derived code therefore shares one instance of each per object. ConditionSOLRAREL reads the
 * installed controller type through the cached AppInfo.
 */
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.DeviceInfomation;

namespace Calibration
{
    public class ExecuteBase
    {
        AppInfo pAppInfo;
        DeviceListCtl pDlCtl;
        public ExecuteBase()
        {
        }

        /// <summary>
        /// There is no setter, so the first AppInfo built stays for the object's lifetime.
        /// </summary>
        public AppInfo appInfo
        {
            get
            {
                if (pAppInfo == null)
                {
                    pAppInfo = new AppInfo();
                }
                return pAppInfo;
            }
        }
        public bool ConditionSOLRAREL
        {
            get
            {
                return (AppInfo.InstallController.MATECatNet == appInfo.data().getInstallControllerType);
            }
        }

        public DeviceListCtl dlCtl
        {
            get
            {
                if (pDlCtl == null)
                {
                    pDlCtl = new DeviceListCtl(null, null
                        , DiscoveryClasses.DEVICECLASS.MONITOR, DiscoveryClasses.CONFIGRET.CR_DEFAULT, MultiMonitorControler.Properties.Settings.Default.StateListSortType);
                }
                return pDlCtl;
            }
            set
            {
                // Assigning null makes the next get build a fresh DeviceListCtl with the default
                // monitor settings.
                pDlCtl = value;
            }
        }
        }
}
