/*
 * Keeps one shared AppInfoData, created on the first GetInstance call through the private
 * constructor. That constructor also runs the base constructors, which set the device-list flags.
 */
using System;
using System.Windows.Forms;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.XML;

// データ保存クラス
namespace MultiMonitorControler.AppInformation
{
    /// <summary>
    /// AppInfoData
    /// </summary>
    public class AppInfoData : AppInfoAdd
    {
        /// <summary>
        /// AppInfoData
        /// </summary>
        private static AppInfoData instance;
        /// <summary>
        /// AppInfoData
        /// </summary>
        private AppInfoData()
        {
        }

        /// <summary>
        /// AppInfoData
        /// </summary>
        /// <returns></returns>
        public static AppInfoData GetInstance()
        {
            try
            {
                if (instance == null)
                {
                    instance = new AppInfoData();
                }
            }
            catch (Exception e)
            {
                e = null;
            }

            // Stays null if construction threw, because the exception is swallowed; the next call
            // then tries again.
            return instance;
        }
    }
}
