/*
 * Runs the monitor-mapping executable and the main window's monitor setting screen end to end.
 * Each test then checks the device's registry values and the packets recorded for its
 * communication interface. The Map helper pairs a simulated keypress on the mapping screen with
 * one run of the executable, and both finish before any assertion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Host;
using MultiMonitorControler;
using Xunit;

public class MonitorMappingTests
{
	const string Installed = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&2";
	const string Device = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&2";
	const string Communication = @"HID\MultiFunctionDigitizer&Col03\USB&VID_0AFA&PID_07D2&6&1A2B3C4D&0&2";

	public MonitorMappingTests()
	{
		// xUnit builds a new instance for each test, so every test starts from the seeded state.
		App.Seed();
	}

	static object Value(string name)
	{
		// The key is disposed after reading, and an absent value must come back as null for the
		// Null assertions below.
		using (var key = App.Key(Device)) { return key.GetValue(name); }
	}

	static int Map(string key, params string[] args)
	{
		// The touch thread starts before Run, which waits for the exit code. It is joined
		// afterwards, so its keypress has been delivered before any assertion.
		var touch = App.TouchMappingScreen(key);
		int exit = App.Run("ExecuteMonitorMapping.exe", args);
		touch.Join();
		return exit;
	}

	[Fact]
	public void EntryMapsTheTouchedScreenAndTellsTheDevice()
	{
		Assert.Equal(1, Map("Return", "NONE", "entry"));

		Assert.Equal("Display 0", Value("MonitorSymbol"));
		Assert.Equal(new byte[] { 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF }, Value("MonitorMapping"));
		Assert.Contains("02-FC-01-0B", (string[])DeviceTree.Value(Communication, "Packets"));
	}

	[Fact]
	public void EscapeCancelsAndWritesNothing()
	{
		// Exit codes are compared by their low byte: 1000 & 0xFF is 232, and in the error test -1
		// & 0xFF is 255.
		Assert.Equal(1000 & 0xFF, Map("Escape", "NONE", "entry"));

		Assert.Null(Value("MonitorMapping"));
		Assert.Null(DeviceTree.Value(Communication, "Packets"));
	}

	[Fact]
	public void ClearRemovesTheMonitorAndTellsTheDevice()
	{
		Assert.Equal(1, App.Run("ExecuteMonitorMapping.exe", "NONE", "clear"));

		Assert.Null(Value("MonitorSymbol"));
		Assert.Contains("02-FC-01-0B", (string[])DeviceTree.Value(Communication, "Packets"));
	}

	[Fact]
	public void NoDeviceAndAnUnknownActionIsAnError()
	{
		Assert.Equal(-1 & 0xFF, App.Run("ExecuteMonitorMapping.exe", "", "x"));
	}

	[Fact]
	public void MonitorSettingMapsAndShowsTheDevicesMonitor()
	{
		App.UseLayout();
		InstallControler.Properties.Settings.Default["MainDeviceStateOff"] = 0;
		using (MainForm main = App.StartMain())
		{
			App.Find<Button>(main, "buttonMonitorSetting").PerformClick();
			Form panel = App.Find<Form>(main, "MonitorSettingForm");
			// Started before button2 is clicked, so the keypress is waiting for the mapping screen
			// once the keyboard prompt is answered Yes.
			var touch = App.TouchMappingScreen("Return");
			using (var dialogs = new App.Dialogs(DialogResult.Yes))
			{
				App.Find<Button>(panel, "button2").PerformClick();
				Assert.Equal(new[] { "Monitor mapping: A keyboard is needed for performing the monitor configuration. Do you want to continue?" }, dialogs.Shown);
			}
			touch.Join();

			Assert.NotNull(Value("MonitorMapping"));
			Assert.Equal("USB ID:1", App.Find<Label>(panel, "labelDeviceViewSelect").Text);
			var display = panel.Controls.Find("monitorPanel", true).Single().Controls[0].Controls.OfType<PictureBox>().Single();
			Assert.Equal("1", display.Controls.OfType<Label>().Single().Text);
		}
	}
}
