/*
 * Removes the installed drivers in a fixed order. First come the three OEM driver entries tagged
 * oemTouchInf, oemATouchInf and oemMouseInf, the same tags DriverInitialize installs under. Then
 * come the present device instances, then the ghost instances, and last the driver registry root.
 */
using InstallControler.Unmanaged;
using InstallControler.DriverInstall;
using InstallControler.DriverDeviceInfo;


using System.Security.Permissions;
using Microsoft.Win32;

namespace InstallControler.OEMControlerClass
{
    public static class DriverFinalizeClass
    {
        public static bool DriverFinalize()
        {
            bool ret = false;

            try
            {
                int oemTouchInf = OEMInstallClass.OEMUninstallDriver("", "oemTouchInf");
                int oemATouchInf = OEMInstallClass.OEMUninstallDriver("", "oemATouchInf");
                int oemMouseInf = OEMInstallClass.OEMUninstallDriver("", "oemMouseInf");

                ret = (1 == oemTouchInf && 1 == oemATouchInf && 1 == oemMouseInf);

                System.Diagnostics.Trace.WriteLine("TRACE: DriverFinalize() Delete Present Insts");
                // GetPresents and GetGhosts are each called just before their deletion, so the
                // ghost list is taken after the present instances have been deleted.
                DeleteDriverList.DeleteInsts(CerateDriverList.GetPresents());

                System.Diagnostics.Trace.WriteLine("TRACE: DriverFinalize() Delete Ghost Insts");
                DeleteDriverList.DeleteInsts(CerateDriverList.GetGhosts());

                System.Diagnostics.Trace.WriteLine("TRACE: DriverFinalize() Delete reg");
                DriverRegistryAccess.DeleteRegRoot();

                ret = true;
            }
            catch 
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverFinalize()");
                ret = false;
            }
            return ret;
        }
    }
}
