/*
 * Adds nothing to AppInfoXML except a trace line; constructing it runs the AppInfoBase and
 * AppInfoXML constructors first, so it carries all their settings.
 */
using ProjectConstants;

namespace InstallControler.AppInformation
{
    public class AppInfoPort : AppInfoXML
    {
        #region field&constructor
        public AppInfoPort()
            : base()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: AppInformation::AppInfoPort()");
        }
        #endregion

        #region property
        #endregion

        #region method
        #endregion
    }
}
