namespace MultiMonitorControler.MonitorInfomation
{
    /// <summary>
    /// Empty type with no members.
    /// </summary>
    class MonitorOfTouchList
    {
    }
}
