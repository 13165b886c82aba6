using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a run layout of this test run (bin copied from run/bin, driver, mfd, reg,
/// windows with Windows' input.inf), the registry of this test run (MONO_REGISTRY_PATH, set before the first registry
/// use), the device tree seeded from stubs/devices.reg, programs started as the user starts
/// them, and message boxes answered.
/// </summary>
static class App
{
	public static readonly string Root, Dir, Bin;

	static App()
	{
		Root = Environment.CurrentDirectory;
		while (!File.Exists(Path.Combine(Root, "stubs", "devices.reg"))) { Root = Path.GetDirectoryName(Root); }
		Dir = Path.Combine(Path.GetTempPath(), "mmc-tests-" + Process.GetCurrentProcess().Id);
		Bin = Path.Combine(Dir, "bin");
		foreach (string d in new[] { "bin", "driver", "mfd", "reg", Path.Combine("windows", "inf"), "home" }) { Directory.CreateDirectory(Path.Combine(Dir, d)); }
		foreach (string f in Directory.GetFiles(Path.Combine(Root, "run", "bin"))) { File.Copy(f, Path.Combine(Bin, Path.GetFileName(f)), true); }
		foreach (string f in Directory.GetFiles(Path.Combine(Root, "run", "driver"))) { File.Copy(f, Path.Combine(Dir, "driver", Path.GetFileName(f)), true); }
		string inf = Path.Combine("windows", "inf", "input.inf");
		File.Copy(Path.Combine(Root, "run", inf), Path.Combine(Dir, inf), true);
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
		Environment.SetEnvironmentVariable("windir", Path.Combine(Dir, "windows"));
		Environment.SetEnvironmentVariable("HOME", Path.Combine(Dir, "home"));
		Environment.SetEnvironmentVariable("PATH", Bin + ":" + Environment.GetEnvironmentVariable("PATH"));
	}

	/// <summary>A fresh registry holding only the seeded devices.</summary>
	public static void Seed()
	{
		Registry.LocalMachine.DeleteSubKeyTree("SYSTEM", false);
		Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
		Host.RegFile.Import(Path.Combine(Root, "stubs", "devices.reg"));
	}

	/// <summary>Starts a program of the layout's bin under Mono, waits for it and gives its exit code.</summary>
	public static int Run(string exe, params string[] args)
	{
		ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
		psi.UseShellExecute = false;
		using (Process p = Process.Start(psi))
		{
			if (!p.WaitForExit(120 * 1000)) { p.Kill(); throw new TimeoutException(exe); }
			return p.ExitCode;
		}
	}

	/// <summary>Runs xdotool (real input events and window searches on the display); its output.</summary>
	public static string Xdotool(string args)
	{
		ProcessStartInfo psi = new ProcessStartInfo("xdotool", args);
		psi.UseShellExecute = false;
		psi.RedirectStandardOutput = true;
		psi.RedirectStandardError = true;
		using (Process p = Process.Start(psi))
		{
			p.ErrorDataReceived += (s, e) => { };
			p.BeginErrorReadLine();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	/// <summary>
	/// Waits for the full-screen window with the title, then presses on it at (x, y) for each point
	/// (held and moved a little when hold is set, as a finger does) and presses the keys.
	/// </summary>
	public static System.Threading.Thread TouchScreen(string title, string keys, bool hold, params Point[] points)
	{
		var t = new System.Threading.Thread(() =>
		{
			string window = null;
			for (int i = 0; i < 600 && null == window; i++)
			{
				System.Threading.Thread.Sleep(100);
				window = Xdotool("search --onlyvisible --maxdepth 1 --name ^" + title + "$").Split('\n').Select(w => w.Trim())
					.FirstOrDefault(w => 0 < w.Length && Xdotool("getwindowgeometry " + w).Contains(Screen.PrimaryScreen.Bounds.Width + "x"));
			}
			string args = "sleep 1";
			foreach (Point p in points)
			{
				args += " mousemove --window " + window + " " + p.X + " " + p.Y + (hold ? " mousedown 1" : " click 1 sleep 0.3");
				for (int i = 0; hold && i < 10; i++) { args += " sleep 0.06 mousemove --window " + window + " " + (p.X + i % 4) + " " + (p.Y + i % 2); }
				args += hold ? " mouseup 1 sleep 1" : "";
			}
			Xdotool(args + " key " + keys);
		});
		t.Start();
		return t;
	}

	/// <summary>Two touches on the mapping screen, then the key.</summary>
	public static System.Threading.Thread TouchMappingScreen(string key)
	{
		return TouchScreen("Monitor.mapping", key, false, new Point(300, 300), new Point(300, 300));
	}

	/// <summary>A touch held on each of the four calibration marks, then the key.</summary>
	public static System.Threading.Thread TouchMarks(string key)
	{
		Size s = Screen.PrimaryScreen.Bounds.Size;
		int l = s.Width * 62 / 1280, t = s.Height * 62 / 1024, r = s.Width - l, b = s.Height - t;
		return TouchScreen("Calibration", key, true, new Point(l, t), new Point(r, t), new Point(l, b), new Point(r, b));
	}

	public static RegistryKey Key(string path)
	{
		return Registry.LocalMachine.OpenSubKey(path);
	}

	/// <summary>
	/// Points the program's paths, which it takes from the test host's folder, at this layout.
	/// </summary>
	public static void UseLayout()
	{
		var info = MultiMonitorControler.AppInformation.AppInfoData.GetInstance();
		foreach (var path in new[] { "appPath", "binPath", "driverPath", "mfdPath", "regPath" })
		{
			string dir = ("appPath" == path) ? Dir : Path.Combine(Dir, path.Replace("Path", ""));
			typeof(InstallControler.AppInformation.AppInfoBase).GetField(path, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(info, dir);
		}
	}

	/// <summary>The main window as Program.Main builds and shows it.</summary>
	public static MultiMonitorControler.MainForm StartMain()
	{
		var main = new MultiMonitorControler.MainForm(new string[0]);
		main.Text = "DUS";
		main.Show();
		Application.DoEvents();
		return main;
	}

	public static T Find<T>(Control root, string name) where T : Control
	{
		return (T)root.Controls.Find(name, true).Single();
	}

	/// <summary>
	/// Answers each message box the code shows while this object lives, recording "title: text",
	/// and presses Enter on the message boxes of other programs with one of the titles.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Shown = new List<string>();
		private readonly Timer timer = new Timer();

		public Dialogs(DialogResult answer, params string[] otherTitles)
			: this(text => answer, otherTitles)
		{
		}

		public Dialogs(Func<string, DialogResult> answer, params string[] otherTitles)
		{
			timer.Interval = 200;
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					if (null == text) { continue; }
					Shown.Add(f.Text + ": " + text.GetValue(f));
					f.DialogResult = answer((string)text.GetValue(f));
				}
				foreach (string title in otherTitles)
				{
					Xdotool("search --maxdepth 1 --name ^" + title + "$ mousemove --window %1 20 20 key Return");
				}
			};
			timer.Start();
		}


		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
