// Stand-in for the resident program that runs beside the main program on Windows; it is not
// part of this repository, so it never runs here. Compiled into MultiMonitorControler.exe.
namespace MultiMonitorControler.ProcessExtend
{
    public static class ExternalResident
    {
        public static bool Started()
        {
            return false;
        }

        public static void Restart()
        {
        }
    }
}
