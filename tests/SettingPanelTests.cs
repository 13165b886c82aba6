/*
 * Checks the hardware setting panel's output-off button for a device whose ControllerType is set
 * to 2 before the panel is bound. The click must send one packet and show a single result dialog.
 */
using System.Windows.Forms;
using Host;
using MultiMonitorControler.Panels.BacicSetting;
using Xunit;

public class SettingPanelTests
{
	const string Installed = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&2";
	const string Device = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&2";
	const string Communication = @"HID\MultiFunctionDigitizer&Col03\USB&VID_0AFA&PID_07D2&6&1A2B3C4D&0&2";

	[Fact]
	public void MtrOutputOffButtonTellsTheControllerAndReportsSuccess()
	{
		App.Seed();
		using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Device, true)) { key.SetValue("ControllerType", 2); }
		var panel = new HWMTRSPSettingPanel();
		panel.DeviceChange(null, new TouchDeviceClass.TouchDevice(Installed));

		using (var dialogs = new App.Dialogs(DialogResult.OK))
		{
			App.Find<Button>(panel, "buttonHW_MTR_DevCabOff").PerformClick();
			Assert.Equal(new[] { "座標送信禁止/許可(補正無効): ○○○　成功　○○○" }, dialogs.Shown);
		}
		// Equal rather than Contains, so exactly one packet must be recorded for this click.
		Assert.Equal(new[] { "02-FC-02-08-00" }, (string[])DeviceTree.Value(Communication, "Packets"));
	}
}
