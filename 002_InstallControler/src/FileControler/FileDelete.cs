namespace InstallControler.FileControler
{
	/// <summary>
	/// Deletes a file; getResult is true when the file is gone afterwards, also when it never
	/// existed.
	/// </summary>
	class FileDelete
	{
		public bool getResult { get; private set; }

		public FileDelete(string fullName)
		{
			try
			{
				System.IO.File.Delete(fullName);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: FileDelete(" + fullName + ")");
			}
			getResult = !System.IO.File.Exists(fullName);
		}
	}
}
