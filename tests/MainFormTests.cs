/*
 * Tests how the main window starts and switches panels. The constructor reseeds the registry and
 * sets MainDeviceStateOff to 0; a test may change it before calling Start. Start keeps the window
 * in main so that Dispose can free it, and Dispose reloads the saved settings to undo the change.
 * Find is a shorthand for App.Find.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MultiMonitorControler;
using Xunit;
using Settings = InstallControler.Properties.Settings;

public class MainFormTests : IDisposable
{
	private MainForm main;

	public MainFormTests()
	{
		App.Seed();
		Settings.Default["MainDeviceStateOff"] = 0;
	}

	public void Dispose()
	{
		Settings.Default.Reload();
		if (null != main) { main.Dispose(); }
	}

	MainForm Start()
	{
		return main = App.StartMain();
	}

	static T Find<T>(Control root, string name) where T : Control
	{
		return App.Find<T>(root, name);
	}

	[Fact]
	public void StartsWithTheDeviceAdditionPanelEmbeddedAndLaidOut()
	{
		Start();

		Assert.Equal("DUS", main.Text);
		Form panel = Find<Form>(main, "DeviceAdditionForm");
		// The panel is embedded in the main window as a child, not shown as a window of its own.
		Assert.False(panel.TopLevel);
		Assert.True(panel.Visible);
		Button install = Find<Button>(panel, "InstallBtn");
		Assert.Equal("Install", install.Text);
		// A nonzero Top shows the panel's controls have been laid out, not left at the origin.
		Assert.NotEqual(0, install.Top);
		Assert.True(Find<Button>(main, "buttonDeviceState").Visible);
	}

	[Fact]
	public void EachButtonShowsItsPanelAndHidesTheOthers()
	{
		Start();

		// Messages are pumped after each click so the panel change is applied before the asserts.
		Find<Button>(main, "buttonMonitorSetting").PerformClick();
		Application.DoEvents();
		Assert.True(Find<Form>(main, "MonitorSettingForm").Visible);
		Assert.False(Find<Form>(main, "DeviceAdditionForm").Visible);

		Find<Button>(main, "buttonDeviceState").PerformClick();
		Application.DoEvents();
		Assert.True(Find<Form>(main, "DeviceStateForm").Visible);
		Assert.False(Find<Form>(main, "MonitorSettingForm").Visible);

		Find<Button>(main, "buttonDeviceAddition").PerformClick();
		Application.DoEvents();
		Assert.True(Find<Form>(main, "DeviceAdditionForm").Visible);
		Assert.False(Find<Form>(main, "DeviceStateForm").Visible);
	}

	[Fact]
	public void DeviceAdditionListsTheSeededDevicesWithConnectionAndType()
	{
		Start();

		ListView list = Find<ListView>(main, "DeviceList");
		// Items follow the seed's order: the undriven USB device, the one with a driver and
		// MonitorID 1, then COM1.
		Assert.Equal(new[] { "USB ID:- Touch panel", "USB ID:1 Touch driver", "COM1 ID:- COM port" },
			list.Items.Cast<ListViewItem>().Select(i => i.Text.Replace(Environment.NewLine, " ")));
	}

	[Fact]
	public void MainDeviceStateOffHidesTheDeviceStateButton()
	{
		// This overrides the constructor's 0 before the window is built; only the device-state
		// button is hidden, not the monitor-setting one.
		Settings.Default["MainDeviceStateOff"] = 1;

		Start();

		Assert.False(Find<Button>(main, "buttonDeviceState").Visible);
		Assert.True(Find<Button>(main, "buttonMonitorSetting").Visible);
	}
}
