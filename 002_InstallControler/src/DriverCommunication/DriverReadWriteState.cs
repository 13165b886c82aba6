namespace InstallControler.DriverCommunication
{
	/// <summary>
	/// DriverReadWrite connection state: BEGIN before Open and after Close.
	/// </summary>
	public enum DEF_DRIVER_READ_WRITE_STATE
	{
		BEGIN = 0,
		OPEN = 1,
	}
}
