/*
 * An empty subclass of MonitorInfo that adds no members.
 */
namespace MultiMonitorControler
{
    class DisplayData : MonitorInfomation.MonitorInfo
    {

    }

}
