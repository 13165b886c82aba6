// Stand-in for Windows' driver store: an INF copied in gets the next free oemNN.inf name in
// <windir>\inf (windir is an environment variable); an INF whose text is already there keeps its
// old name, and one of that folder itself (Windows' own, such as input.inf) keeps its own.
using System;
using System.IO;
using System.Linq;

namespace Host
{
	public static class DriverStore
	{
		public static string Folder
		{
			get { return Path.Combine(Environment.GetEnvironmentVariable("windir") ?? Path.GetTempPath(), "inf"); }
		}

		/// <summary>Copies the INF in and returns its driver-store name, "" when there is no such file.</summary>
		public static string Add(string inf)
		{
			if (!File.Exists(inf)) { return ""; }
			string name = inf.Replace('\\', Path.DirectorySeparatorChar);
			if (Path.GetFullPath(Path.GetDirectoryName(name)) == Path.GetFullPath(Folder)) { return Path.GetFileName(name); }
			Directory.CreateDirectory(Folder);
			string text = File.ReadAllText(inf);
			string same = Directory.GetFiles(Folder, "oem*.inf").FirstOrDefault(f => File.ReadAllText(f) == text);
			if (null != same) { return Path.GetFileName(same); }
			int n = 0;
			while (File.Exists(Path.Combine(Folder, "oem" + n + ".inf"))) { n++; }
			File.Copy(inf, Path.Combine(Folder, "oem" + n + ".inf"));
			return "oem" + n + ".inf";
		}

		public static bool Remove(string oemName)
		{
			string f = Path.Combine(Folder, Path.GetFileName(oemName));
			if (!File.Exists(f)) { return false; }
			File.Delete(f);
			return true;
		}
	}
}
