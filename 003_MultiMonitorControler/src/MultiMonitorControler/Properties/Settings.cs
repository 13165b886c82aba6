namespace MultiMonitorControler.Properties
{
    /// <summary>
    /// The program's settings are the one settings class of InstallControler; this gives it the
    /// name the program's files use.
    /// </summary>
    internal static class Settings
    {
        public static InstallControler.Properties.Settings Default
        {
            get { return InstallControler.Properties.Settings.Default; }
        }
    }
}
