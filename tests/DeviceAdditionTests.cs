/*
 * Tests the device-addition panel of the main window against the seeded device tree and registry.
 * The constructor reseeds the registry and points the program's paths at the test layout before
 * any form exists. Start builds the main window and finds the panel and its DeviceList, so each
 * test calls it before Button or ItemText. App.Dialogs answers the confirmation boxes and records
 * their text for the asserts. Dispose frees the main window only when Start ran.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Host;
using MultiMonitorControler;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.Panels;
using Xunit;

public class DeviceAdditionTests : IDisposable
{
	const string Usb = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&1";
	const string Installed = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&2";
	const string Parameters = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters";

	private MainForm main;
	private BaseForm panel;
	private DeviceListView list;

	public DeviceAdditionTests()
	{
		App.Seed();
		App.UseLayout();
	}

	public void Dispose()
	{
		if (null != main) { main.Dispose(); }
	}

	void Start()
	{
		main = App.StartMain();
		panel = App.Find<BaseForm>(main, "DeviceAdditionForm");
		list = App.Find<DeviceListView>(panel, "DeviceList");
	}

	Button Button(string name)
	{
		return App.Find<Button>(panel, name);
	}

	/// <summary>
	/// Items are keyed by instance path; their text lines are joined with spaces, giving for
	/// example "USB ID:- Touch panel".
	/// </summary>
	string ItemText(string inst)
	{
		return list.Items[inst].Text.Replace(Environment.NewLine, " ");
	}

	[Fact]
	public void InstallRunsTheInstallerOnTheSelectedDevice()
	{
		Start();
		list.Select(Usb);
		Assert.True(Button("InstallBtn").Enabled);

		// "Install" makes the helper also press Enter on windows with that title shown by other
		// programs started by the install.
		using (var dialogs = new App.Dialogs(DialogResult.Yes, "Install"))
		{
			Button("InstallBtn").PerformClick();
			// Both boxes are answered Yes, so the install and then the mouse install go ahead.
			Assert.Equal(new[] { "Install: Do you want to start the install?", "Install: Do you want to start the mouse install?" }, dialogs.Shown);
		}

		Assert.Equal("USB ID:- Touch driver", ItemText(Usb));
		// The install keeps the list at three items, so the device is still listed once.
		Assert.Equal(3, list.Items.Count);
		Assert.StartsWith("oem", DeviceTree.InfPath(@"HID\MultiFunctionDigitizer&Col02\USB&VID_0AFA&PID_07D2&6&1A2B3C4D&0&1"));
		// No node may be left whose parent is a HID collection node.
		Assert.DoesNotContain(DeviceTree.Nodes(), n => DeviceTree.Parent(n).StartsWith(@"HID\"));
		// The device key under Parameters is named by the instance path with each '\' turned into
		// '#'.
		using (var key = App.Key(Parameters + @"\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&1"))
		{
			Assert.Equal(4, key.GetValue("PartsType"));
		}
		// Once the driver is in, the buttons swap: uninstall is enabled and install is not.
		list.Select(Usb);
		Assert.True(Button("UninstallBtn").Enabled);
		Assert.False(Button("InstallBtn").Enabled);
	}

	[Fact]
	public void UninstallRunsTheUninstallerOnTheSelectedDevice()
	{
		// The driver is put on Usb by the installer program itself; its exit code 1 is what a
		// successful device install returns in these tests.
		Assert.Equal(1, App.Run("DriverInstaller.exe", Usb, "TouchFilter.inf", "usb", "0", "0"));
		Start();
		list.Select(Usb);

		using (var dialogs = new App.Dialogs(DialogResult.Yes, "Uninstall"))
		{
			Button("UninstallBtn").PerformClick();
			Assert.Equal(new[] { "Uninstall: Do you want to start the uninstall?" }, dialogs.Shown);
		}

		Assert.Equal("", DeviceTree.Driver(Usb));
		// DriverChild 1 marks the children the driver created; none may remain after the
		// uninstall.
		Assert.DoesNotContain(DeviceTree.Children(Usb), c => 1 == DeviceTree.Int(c, "DriverChild", 0));
		Assert.Equal("USB ID:- Touch panel", ItemText(Usb));
	}

	[Fact]
	public void InstallWithNoDeviceSelectedSaysSo()
	{
		Start();
		list.Select(Usb);
		// Refreshing the list after the selection leaves the click with no device selected, so
		// only the notice appears and nothing is installed.
		panel.Target.DeviceListUpdate();

		using (var dialogs = new App.Dialogs(DialogResult.OK))
		{
			Button("InstallBtn").PerformClick();
			Assert.Equal(new[] { "Install: The device to be installed is not selected.\nSelect a touch panel controller or COM port.\n" }, dialogs.Shown);
		}
		Assert.Equal("", DeviceTree.Driver(Usb));
	}

	[Fact]
	public void NoComPortScanIsStoredAndTheNextUpdateSkipsTheComPorts()
	{
		Start();
		Assert.Equal(3, list.Items.Count);

		// checkBox1 is the option to skip the COM port scan.
		App.Find<CheckBox>(panel, "checkBox1").Checked = true;
		Button("DeviceListUpdateBtn").PerformClick();

		// The choice is kept as the DWORD 1 in the DISABEL_COMPORT entry, spelled as it stands.
		using (var key = App.Key(Parameters)) { Assert.Equal(1, key.GetValue("DISABEL_COMPORT")); }
		// Only the two USB devices remain, in this order; the COM port is gone.
		Assert.Equal(new[] { Usb, Installed }, list.Items.Cast<ListViewItem>().Select(i => i.Name));
	}
}
