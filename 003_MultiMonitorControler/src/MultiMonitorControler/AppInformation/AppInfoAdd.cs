using MultiMonitorControler.NewModule;
using MultiMonitorControler.XML;

// 追加の情報
namespace MultiMonitorControler.AppInformation
{
    public class AppInfoAdd : AppInfoPort
    {
        public AppInfoAdd()
        {
            // All three flags start false; only the Windows version check below can turn XP mode
            // on.
            this.DeviceListViewChange = false;
            this.DeviceListAutoUpdate = false;
            this.DeviceListXPMode = false;

            // The version is read once, when the object is built, so later reads of
            // DeviceListXPMode do not re-check the OS.
            if (KernelController.OS.WindowsXP == KernelController.KernelVersion())
            {
                this.DeviceListXPMode = true;
            }
        }

        /// <summary>
        /// Description / DevicePath<br />
        /// View の表示変更
        /// </summary>
        public bool DeviceListViewChange { get; set; }
        /// <summary>
        /// デバイス情報の自動受信
        /// </summary>
        public bool DeviceListAutoUpdate { get; set; }
        /// <summary>
        /// XP モード
        /// </summary>
        public bool DeviceListXPMode { get; set; }

        /// <summary>
        /// The controller type that drivers are installed for.
        /// </summary>
        public int getInstallType
        {
            get { return getInstallControllerType; }
        }
    }
}
