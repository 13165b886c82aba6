/*
 * An empty class; DisplayData derives from it.
 */
namespace MultiMonitorControler.MonitorInfomation
{
    class MonitorInfo
    {
    }
}
