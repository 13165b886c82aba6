/*
 * Extends the settings holder with three XML-backed setting objects for communication, hardware
 * and software. Each is created lazily on first property access and then reused for the life of
 * the instance.
 */
using InstallControler.XML;

namespace InstallControler.AppInformation
{
    public class AppInfoXML : AppInfoBase
    {
        #region field&constructor
        CommnunicationSetting pXMLComm;
        HardwareSetting pXMLHWSS;
        SoftwareSetting pXMLSWSS;

        public AppInfoXML()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: AppInformation::AppInfoXML()");
        }
        #endregion

        #region property
        /// <summary>
        /// Each property builds its object only once. The communication and software setting
        /// constructors call Load on Controller.config, so that happens on first property access,
        /// not when AppInfoXML is created.
        /// </summary>
        public CommnunicationSetting XMLComm
        {
            get
            {
                if(null == pXMLComm)
                {
                    pXMLComm = new CommnunicationSetting();
                }
                return pXMLComm;
            }
        }
        public HardwareSetting XMLHWSS
        {
            get
            {
                if (null == pXMLHWSS)
                {
                    pXMLHWSS = new HardwareSetting();
                }
                return pXMLHWSS;
            }
        }
        public SoftwareSetting XMLSWSS
        {
            get
            {
                if (null == pXMLSWSS)
                {
                    pXMLSWSS = new SoftwareSetting();
                }
                return pXMLSWSS;
            }
        }
        #endregion

        #region method
        #endregion
    }
}
