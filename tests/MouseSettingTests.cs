/*
 * Exercises the calibration, reset, device selection and mapping actions of the mouse setting
 * panel opened from the main window. Each test gets a fresh main window and panel from the
 * constructor, and Dispose releases them. The Click helper presses a panel button and then waits
 * for the simulated touch thread passed to it, so registry values read afterwards reflect the
 * finished action.
 */
using System;
using System.Windows.Forms;
using Host;
using MultiMonitorControler;
using Xunit;

public class MouseSettingTests : IDisposable
{
	const string Usb = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&1";
	const string Device = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver\Parameters\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&2";
	const string Communication = @"HID\MultiFunctionDigitizer&Col03\USB&VID_0AFA&PID_07D2&6&1A2B3C4D&0&2";

	private readonly MainForm main;
	private readonly Form panel;

	public MouseSettingTests()
	{
		App.Seed();
		App.UseLayout();
		main = App.StartMain();
		App.Find<Button>(main, "buttonMouseSetting").PerformClick();
		// Lets the button's click work run on the message queue before the panel is looked up.
		Application.DoEvents();
		panel = App.Find<Form>(main, "MouseForm");
	}

	public void Dispose()
	{
		main.Dispose();
	}

	static object Value(string name)
	{
		using (var key = App.Key(Device)) { return key.GetValue(name); }
	}

	Button Find(string name)
	{
		return App.Find<Button>(panel, name);
	}

	/// <summary>
	/// The touch thread is an argument, so it is already running when the button is pressed.
	/// Joining it makes the call return only once the simulated input is done.
	/// </summary>
	void Click(string button, System.Threading.Thread touch)
	{
		Find(button).PerformClick();
		touch.Join();
	}

	[Fact]
	public void CalibrationStoresTheTouchedMarksAndOffersConfirmAndReset()
	{
		Assert.Contains("Display 0", App.Find<ComboBox>(panel, "comboBox1").Text);
		// button1 stays disabled until a calibration exists and is enabled afterwards, as is
		// button3.
		Assert.False(Find("button1").Enabled);

		Click("button2", App.TouchMarks("Return"));

		Assert.Equal(1, Value("Adjustment"));
		Assert.Equal(16, ((byte[])Value("Correction")).Length);
		Assert.Equal(Value("Ideal"), Value("Correction"));
		Assert.True(Find("button1").Enabled);
		Assert.True(Find("button3").Enabled);

		Click("button1", App.TouchScreen("Calibration", "Return", false));
		Assert.Equal(1, Value("Adjustment"));
	}

	[Fact]
	public void CalibrationTakingTheLastSampleStoresTheTouchedMarks()
	{
		InstallControler.Properties.Settings.Default["CabSamplingMode"] = 1;
		InstallControler.Properties.Settings.Default["CabSamplingCutBottom"] = 0;
		try
		{
			Click("button2", App.TouchMarks("Return"));
		}
		finally
		{
			// Reload rereads the stored settings and drops both changes, even if the click throws.
			InstallControler.Properties.Settings.Default.Reload();
		}

		Assert.Equal(1, Value("Adjustment"));
		Assert.Equal(Value("Ideal"), Value("Correction"));
	}

	[Fact]
	public void ATouchOnAPanelSelectsItsDevice()
	{
		var form = (MultiMonitorControler.Forms.MouseForm)panel;
		DeviceTree.Install(System.IO.Path.Combine(App.Dir, "driver", "TouchFilter.inf"), Usb);
		// Moves the Display 0 symbol from the seeded device to the newly installed one. The combo
		// index is cleared first, so a 0 afterwards can only come from ChangeSelectionProc.
		using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(DeviceTree.DeviceKey(Usb), true)) { key.SetValue("MonitorSymbol", "Display 0"); }
		using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Device, true)) { key.DeleteValue("MonitorSymbol"); }
		form.FormShowProc();
		ComboBox combo = App.Find<ComboBox>(panel, "comboBox1");
		combo.SelectedIndex = -1;

		form.ChangeSelectionProc(Usb);

		Assert.Equal(0, combo.SelectedIndex);
	}

	[Fact]
	public void EscapeDuringCalibrationKeepsTheStoredCalibration()
	{
		// Known values are seeded so the Escape run can be checked for leaving all three
		// untouched.
		byte[] correction = { 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0, 7, 0, 8, 0 };
		using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Device, true))
		{
			key.SetValue("Correction", correction);
			key.SetValue("Ideal", correction);
			key.SetValue("Adjustment", 1);
		}

		Click("button2", App.TouchScreen("Calibration", "Escape", false));

		Assert.Equal(1, Value("Adjustment"));
		Assert.Equal(correction, Value("Correction"));
		Assert.Equal(correction, Value("Ideal"));
	}

	[Fact]
	public void ResetDeletesTheCalibrationOnlyWhenTheUserAgrees()
	{
		Click("button2", App.TouchMarks("Return"));

		// Answering No leaves the calibration in place. Yes sets Adjustment to 0, deletes
		// Correction and Ideal, and disables button1.
		using (var dialogs = new App.Dialogs(DialogResult.No))
		{
			Find("button3").PerformClick();
			Assert.Equal(new[] { "Calibration: Do you want to reset the calibration?" }, dialogs.Shown);
		}
		Assert.Equal(1, Value("Adjustment"));

		using (new App.Dialogs(DialogResult.Yes))
		{
			Find("button3").PerformClick();
		}
		Assert.Equal(0, Value("Adjustment"));
		Assert.Null(Value("Correction"));
		Assert.Null(Value("Ideal"));
		Assert.False(Find("button1").Enabled);
	}

	[Fact]
	public void MappingMapsTheTouchedScreenAndTellsTheDevice()
	{
		Click("MappingButton", App.TouchMappingScreen("Return"));

		Assert.Equal("Display 0", Value("MonitorSymbol"));
		Assert.Equal(new byte[] { 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF }, Value("MonitorMapping"));
		Assert.Contains("02-FC-01-0B", (string[])DeviceTree.Value(Communication, "Packets"));
	}
}
