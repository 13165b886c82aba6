using System.Windows.Forms;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.Properties;
using MultiMonitorControler.ProcessExtend.ProcessBase;

namespace MultiMonitorControler.ProcessExtend
{
    public static class Install
    {
        /// <summary>
        /// Runs the installer (the UninstallerName setting) with the arguments, one by one, and
        /// waits for it; the installer reports its result over IPC ("install"). False if the
        /// installer is missing.
        /// </summary>
        public static bool ExecuteInstall(IWin32Window owner, params string[] args)
        {
            ProcessExtendBase pex = new ProcessExtendBase(owner);
            AppInfo info = new AppInfo();
            pex.FileName = info.data().getBinPath + @"\" + Settings.Default.UninstallerName;
            pex.FilePath = @"""" + pex.FileName + @"""";
            foreach (string arg in args)
            {
                pex.Arguments = arg;
            }
            if (!pex.FileExists(Resources.TITLE_Install, Resources.InstallFailed))
            {
                return false;
            }
            return pex.Execute(null, null);
        }
    }
}
