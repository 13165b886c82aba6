using System.Diagnostics;

namespace InstallControler.ProcessControler
{
	/// <summary>
	/// Starts a command and waits up to 10 seconds for it; errors are only traced.
	/// </summary>
	class NewProcess
	{
		public NewProcess(string file, string args, bool hidden)
		{
			Run(file, args, hidden);
		}

		/// <summary>
		/// Runs the command through a batch file written with it.
		/// </summary>
		public NewProcess(string file, string args, bool hidden, string batFile, string regF, string regFullName)
		{
			try
			{
				System.IO.File.WriteAllText(batFile, file + " " + args + "\r\n");
			}
			catch
			{
				Trace.WriteLine("CATCH: NewProcess(" + batFile + ")");
			}
			Run(batFile, "", hidden);
		}

		private void Run(string file, string args, bool hidden)
		{
			try
			{
				ProcessStartInfo pInfo = new ProcessStartInfo(file, args);
				if (hidden)
				{
					pInfo.UseShellExecute = false;
					pInfo.CreateNoWindow = true;
					pInfo.WindowStyle = ProcessWindowStyle.Hidden;
				}
				Process p = Process.Start(pInfo);
				p.WaitForExit(10 * 1000);
			}
			catch
			{
				Trace.WriteLine("CATCH: NewProcess(" + file + ")");
			}
		}
	}
}
