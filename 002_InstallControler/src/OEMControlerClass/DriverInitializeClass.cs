/*
 * Installs the INF files named by GetTouchInfName, GetATouchInfName and GetMouseInfName under the
 * tags oemTouchInf, oemATouchInf and oemMouseInf, which DriverFinalize uninstalls. An exception
 * from any of these calls makes it return false.
 */
namespace InstallControler.OEMControlerClass
{
    public static class DriverInitializeClass
    {
        public static bool DriverInitialize()
        {
            bool ret = false;

            try
            {
                int oemTouchInf = OEMInstallClass.OEMInstallDriver(OEMInstallClass.GetTouchInfName(), "oemTouchInf");
                int oemATouchInf = OEMInstallClass.OEMInstallDriver(OEMInstallClass.GetATouchInfName(), "oemATouchInf");
                int oemMouseInf = OEMInstallClass.OEMInstallDriver(OEMInstallClass.GetMouseInfName(), "oemMouseInf");

                ret = (1 == oemTouchInf && 1 == oemATouchInf && 1 == oemMouseInf);

                ret = true;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverInitialize()");
                ret = false;
            }
            return ret;
        }
    }
}
