/*
 * Tests the device-state panel: its list of devices with their status and the restart of the
 * selected device. The constructor reseeds the registry, sets MainDeviceStateOff to 0 so the
 * device-state button is shown, builds the main window, clicks that button and pumps messages so
 * the panel exists, then finds its list box. Settings changed by a test, such as
 * RestartStateCheckMaxSec, stay only in memory; Dispose reloads the saved settings so they do not
 * reach the next test. The restart tests watch the device from a second thread to see it stop and
 * start again.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Host;
using MultiMonitorControler;
using Xunit;
using Settings = InstallControler.Properties.Settings;

public class DeviceStateTests : IDisposable
{
	const string Installed = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&2";

	private MainForm main;
	private Form panel;
	private ListBox list;

	public DeviceStateTests()
	{
		App.Seed();
		Settings.Default["MainDeviceStateOff"] = 0;
		main = App.StartMain();
		App.Find<Button>(main, "buttonDeviceState").PerformClick();
		Application.DoEvents();
		panel = App.Find<Form>(main, "DeviceStateForm");
		list = App.Find<ListBox>(panel, "DeviceListBox");
	}

	public void Dispose()
	{
		Settings.Default.Reload();
		main.Dispose();
	}

	string[] Lines()
	{
		// Trailing white space is dropped so the asserts do not depend on padding in the list
		// items.
		return list.Items.Cast<string>().Select(i => i.TrimEnd()).ToArray();
	}

	[Fact]
	public void ListsEachDeviceWithItsStatus()
	{
		// The second line is the Installed device with ID 1; the third is a driver device the seed
		// leaves Abnormal.
		Assert.Equal(new[] {
			"Touch Panel Controler(1) (Not set)",
			"Touch Driver (Display 0 : 1 : Normal : Communication enabled)",
			"Touch Driver (Display 0 : 2 : Abnormal : Communication enabled)" }, Lines());
	}

	[Fact]
	public void UpdateShowsAStatusThatChanged()
	{
		// A disabled device turns its line Abnormal, but only once button2 refreshes the list.
		DeviceTree.SetEnabled(Installed, false);

		App.Find<Button>(panel, "button2").PerformClick();

		Assert.Equal("Touch Driver (Display 0 : 1 : Abnormal : Communication enabled)", Lines()[1]);
	}

	[Fact]
	public void RestartDisablesAndEnablesTheSelectedDevice()
	{
		// Index 1 is the line of the Installed device.
		list.SelectedIndex = 1;
		bool stopped = false;
		Thread watch = null;

		// The callback runs once for each box, so the null check starts the watch only on the
		// first one, the confirmation; it then polls every 30 ms, at most 100 times (about 3 s),
		// until it sees the device not started.
		using (var dialogs = new App.Dialogs(text =>
		{
			if (null == watch)
			{
				watch = new Thread(() => { for (int i = 0; i < 100 && !stopped; i++) { stopped = !DeviceTree.Started(Installed); Thread.Sleep(30); } });
				watch.Start();
			}
			return DialogResult.Yes;
		}))
		{
			App.Find<Button>(panel, "DeviceRestartBtn").PerformClick();
			Assert.Equal(new[] { "Restart: Do you want to restart the device?", "Restart: The device restart has been completed.\n\nPlease restart the PC.\n" }, dialogs.Shown);
		}

		// stopped shows the device really went down during the restart; the next assert shows it
		// came back.
		watch.Join();
		Assert.True(stopped);
		Assert.True(DeviceTree.Started(Installed));
	}

	[Fact]
	public void RestartInResidentModeRestartsWithoutAsking()
	{
		list.SelectedIndex = 1;
		bool stopped = false;
		// With no box to hook, the watch starts before the click and polls up to 300 times at 30
		// ms, about 9 s.
		Thread watch = new Thread(() => { for (int i = 0; i < 300 && !stopped; i++) { stopped = !DeviceTree.Started(Installed); Thread.Sleep(30); } });
		watch.Start();
		// externalResident is static; the finally resets it so later tests still get their boxes.
		AppGlobal.externalResident = true;
		try
		{
			using (var dialogs = new App.Dialogs(DialogResult.Yes))
			{
				App.Find<Button>(panel, "DeviceRestartBtn").PerformClick();
				Assert.Empty(dialogs.Shown);
			}
		}
		finally
		{
			AppGlobal.externalResident = false;
		}

		watch.Join();
		Assert.True(stopped);
		Assert.True(DeviceTree.Started(Installed));
	}

	[Fact]
	public void RestartWhoseDeviceDoesNotStartAgainSaysItTimedOut()
	{
		list.SelectedIndex = 1;
		// Limits the wait for the device to start again to one second.
		Settings.Default["RestartStateCheckMaxSec"] = 1;
		// With a driver child disabled, the start check cannot pass, so the wait runs out at the
		// one-second limit.
		DeviceTree.SetEnabled(DeviceTree.Children(Installed).First(c => 1 == DeviceTree.Int(c, "DriverChild", 0)), false);

		using (var dialogs = new App.Dialogs(DialogResult.Yes))
		{
			App.Find<Button>(panel, "DeviceRestartBtn").PerformClick();
			Assert.Equal(new[] { "Restart: Do you want to restart the device?",
				"Restart: The confirmation of the device start timed out after the device restarted.\n\nPlease restart the PC.\n" }, dialogs.Shown);
		}
	}

	[Fact]
	public void RestartWithNoDeviceSelectedAsksForOne()
	{
		// Nothing is selected in the list, so the click only asks for a device.
		using (var dialogs = new App.Dialogs(DialogResult.OK))
		{
			App.Find<Button>(panel, "DeviceRestartBtn").PerformClick();
			Assert.Equal(new[] { "Restart: The device is not selected.\n\nSelect one from the status list.\n" }, dialogs.Shown);
		}
	}
}
