using System.Collections.Generic;
using InstallControler.Unmanaged;

namespace InstallControler.DriverDeviceInfo
{
    /// <summary>
    /// Removes device instances from the system, one by one in list order.
    /// </summary>
    public static class DeleteDriverList
    {
        public static void DeleteInsts(List<string> insts)
        {
            foreach (string inst in insts)
            {
                UnmanagedControler.exDevMgrWin32LastErrClear();
                if (0 != UnmanagedControler.exDevMgrDeviceDelete(inst))
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: DeleteInsts(" + inst + ") NG 0x" + UnmanagedControler.exDevMgrWin32LastErrGet().ToString("X8"));
                }
            }
        }
    }
}
