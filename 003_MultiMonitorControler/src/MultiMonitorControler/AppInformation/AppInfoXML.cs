/*
 * Gives lazily made settings objects for communication, hardware and user software settings. Each
 * is built on its first read and reused afterwards, so every caller of one AppInfoXML object
 * shares the same three objects.
 */
using MultiMonitorControler.XML;

// 共通の情報
namespace MultiMonitorControler.AppInformation
{
    /// <summary>
    /// XMLからインスタンス作成用
    /// </summary>
    public class AppInfoXML : AppInfoBase
    {
        /// <summary>
        /// XML通信設定
        /// </summary>
        CommnunicationSetting pXMLComm;
        public AppInfoXML()
        {
        }
        /// <summary>
        /// XML通信設定クラス
        /// </summary>
        public CommnunicationSetting XMLComm
        {
            get
            {
                // This null check is the only place the object is created, and the property has no
                // setter, so it cannot be replaced from outside.
                if (this.pXMLComm == null)
                {
                    this.pXMLComm = new CommnunicationSetting();
                }
                // Returns the cached object, so changes made through it are seen by every later
                // reader.
                return this.pXMLComm;
            }
        }
        /// <summary>
        /// XMLハードウェア設定
        /// </summary>
        HardwareSetting pXMLHWSS;
        /// <summary>
        /// XMLハードウェア設定クラス
        /// </summary>
        public HardwareSetting XMLHWSS
        {
            get
            {
                // Same create-once pattern as XMLComm.
                if (this.pXMLHWSS == null)
                {
                    this.pXMLHWSS = new HardwareSetting();
                }
                return this.pXMLHWSS;
            }
        }
        /// <summary>
        /// XMLユーザーソフトウェア設定
        /// </summary>
        SoftwareSetting pXMLSWSS;
        /// <summary>
        /// XMLユーザーソフトウェア設定クラス
        /// </summary>
        public SoftwareSetting XMLSWSS
        {
            get
            {
                if (this.pXMLSWSS == null)
                {
                    this.pXMLSWSS = new SoftwareSetting();
                }
                return this.pXMLSWSS;
            }
        }
    }
}
