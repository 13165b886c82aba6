// 共通の情報
namespace MultiMonitorControler.AppInformation
{
    /// <summary>
    /// 改造の際修正が必要なプロパティ
    /// </summary>
    public class AppInfoPort : AppInfoXML
    {
        /// <summary>
        /// Adds nothing; construction only runs the AppInfoXML and AppInfoBase chain.
        /// </summary>
        public AppInfoPort()
        {
        }
    }
}
