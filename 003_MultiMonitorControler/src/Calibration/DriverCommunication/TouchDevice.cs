namespace Calibration.DriverCommunication
{
    /// <summary>
    /// The touch device's packet I/O of InstallControler, as the calibration names it.
    /// </summary>
    class TouchDevice : InstallControler.DriverCommunication.TouchDevice
    {
        public TouchDevice(string _parDev)
            : base(_parDev)
        {
        }

        public TouchDevice(string _parDev, bool _mouse)
            : base(_parDev, _mouse)
        {
        }
    }
}
