/*
 * Exposes the ResidentMode application setting as a property; every assignment is saved straight
 * away through Settings.Save, so the new value is persisted immediately.
 */
namespace InstallControler.XML
{
	class EditProperties
	{
		public EditProperties()
		{
		}
		private bool GetResidentMode()
		{
			return InstallControler.Properties.Settings.Default.ResidentMode;
		}
		private void SetResidentMode(bool _mode)
		{
			InstallControler.Properties.Settings.Default.ResidentMode = _mode;
			InstallControler.Properties.Settings.Default.Save();
		}
		public bool ResidentMode
		{
			get
			{
				return GetResidentMode();
			}
			set
			{
				SetResidentMode(value);
			}
		}
	}
}
