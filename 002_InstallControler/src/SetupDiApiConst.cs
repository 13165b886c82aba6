namespace InstallControler
{
	/// <summary>
	/// SetupAPI error codes, as Win32 error values, and their text for the trace.
	/// </summary>
	public class SetupDiApiConst
	{
		public enum SetupDiApiECode : int
		{
			ERROR_SUCCESS = 0,
			ERROR_FILE_NOT_FOUND = 2,
			ERROR_ACCESS_DENIED = 5,
			ERROR_NO_SUCH_DEVINST = unchecked((int)0xE000020B),
			ERROR_NO_DRIVER_SELECTED = unchecked((int)0xE0000203),
			ERROR_DI_DO_DEFAULT = unchecked((int)0xE000020E),
		}

		public class SetupDiApiError
		{
			public string getMsg(SetupDiApiECode code)
			{
				return System.Enum.IsDefined(typeof(SetupDiApiECode), code) ? code.ToString() : "UNKNOWN ERROR";
			}
		}
	}
}
