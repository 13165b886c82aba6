namespace InstallControler.AppInformation
{
	/// <summary>
	/// The application information of this library: paths and install settings, with data()
	/// giving the same object.
	/// </summary>
	public class AppInfo : AppInfoPort
	{
		public AppInfoPort data()
		{
			return this;
		}
	}
}
