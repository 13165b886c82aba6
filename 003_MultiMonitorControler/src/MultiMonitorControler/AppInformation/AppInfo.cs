// アプリの情報
namespace MultiMonitorControler.AppInformation
{
    /// <summary>
    /// アプリの情報 Class
    /// </summary>
    public class AppInfo
    {
        /// <summary>
        /// The controller types of the InstallControllerType setting.
        /// </summary>
        public static class InstallController
        {
            public const int MATECatNet = 3;
        }

        public AppInfo()
        {

        }

        /// <summary>
        /// Every AppInfo returns the same shared AppInfoData, so changes made through one are seen
        /// by all.
        /// </summary>
        public AppInfoData data()
        {
            AppInfoData info;

            info = AppInfoData.GetInstance();

            return info;
        }
    }



}
