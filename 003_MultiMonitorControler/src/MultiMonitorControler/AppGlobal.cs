namespace MultiMonitorControler
{
    /// <summary>
    /// State shared by the whole program.
    /// </summary>
    public static class AppGlobal
    {
        /// <summary>
        /// True when the program runs for the resident program, with no message boxes.
        /// </summary>
        public static bool externalResident = false;
    }
}
