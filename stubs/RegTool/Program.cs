// Stand-in for Windows' reg.exe: "reg import <file>" loads a .reg file into the registry
// (Host.RegFile); exit code 0 on success, 1 otherwise.
using System;

static class Program
{
	static int Main(string[] args)
	{
		if (2 != args.Length || !string.Equals(args[0], "import", StringComparison.OrdinalIgnoreCase))
		{
			Console.Error.WriteLine("usage: reg import <file>");
			return 1;
		}
		try
		{
			Host.RegFile.Import(args[1]);
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("ERROR: " + e.Message);
			return 1;
		}
	}
}
