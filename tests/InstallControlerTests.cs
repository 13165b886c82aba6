/*
 * Tests the driver installer and the InstallControler library against the seeded registry and
 * device tree. DriverInstaller.exe runs as a separate Mono process through App.Run: device
 * installs there return 1, and initialize and finalize return 0. The other tests call the
 * library's classes in-process. Each test starts from a reseeded registry. Tests that change files
 * next to the programs restore or delete them in finally, so later tests see the layout as copied.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Host;
using InstallControler;
using InstallControler.AppInformation;
using InstallControler.DeviceControler;
using InstallControler.DriverCommunication;
using InstallControler.DriverInstall;
using InstallControler.DriverUninstall;
using InstallControler.RegstryAccess;
using IPC.IpcRemote;
using Xunit;

public class InstallControlerTests
{
	const string Usb = @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&1";
	const string Com = @"ACPI\PNP0501\1";
	const string Root = @"ROOT\HIDCLASS\0000";
	const string Service = @"SYSTEM\CurrentControlSet\services\MultiFunctionDriver";

	public InstallControlerTests()
	{
		App.Seed();
	}

	/// <summary>The "install" object the main program serves over IPC.</summary>
	static IpcRemoteObject Server()
	{
		// clientState and str are reset so the asserts see only what the installer process writes
		// over IPC.
		IpcRemoteObject server = new IpcServer("install").RemoteObject;
		server.clientState = -1;
		server.str = "";
		return server;
	}

	static string[] DriverChildren(string inst)
	{
		// DriverChild 1 marks the children the driver created; a child without the entry counts as
		// 0.
		return DeviceTree.Children(inst).Where(c => 1 == DeviceTree.Int(c, "DriverChild", 0)).ToArray();
	}

	[Fact]
	public void UsbInstallStartsTheDriverAndReportsTheInstanceOverIpc()
	{
		IpcRemoteObject ipc = Server();

		Assert.Equal(1, App.Run("DriverInstaller.exe", Usb, "TouchFilter.inf", "usb", "0", "0"));

		Assert.Equal(1, ipc.clientState);
		Assert.Equal(Usb, ipc.str);
		Assert.StartsWith("oem", DeviceTree.InfPath(Usb));
		// A USB install gives the device three driver children, each of them started.
		Assert.Equal(3, DriverChildren(Usb).Length);
		Assert.All(DriverChildren(Usb), c => Assert.True(DeviceTree.Started(c)));
	}

	[Fact]
	public void ComInstallCreatesTheRootNodeAndItsKeyWithTheConfiguredLine()
	{
		// The config gives line type 0 the values 9600, 7, 2 and 1; the finally copies the
		// layout's own config back.
		File.WriteAllText(Path.Combine(App.Bin, "Controller.config"),
			"<Controller><CommunicationSettings><TYPE id=\"0\"><BaudRate>9600</BaudRate><CharSize>7</CharSize>" +
			"<Parity>2</Parity><StopBit>1</StopBit></TYPE></CommunicationSettings></Controller>");
		try
		{
			Assert.Equal(1, App.Run("DriverInstaller.exe", Com, "TouchFilter_Atouch.inf", "com", "0", "0"));
		}
		finally
		{
			File.Copy(Path.Combine(App.Root, "run", "bin", "Controller.config"), Path.Combine(App.Bin, "Controller.config"), true);
		}

		// A COM install puts the driver on a new ROOT\HIDCLASS\0000 node, not on the port.
		Assert.Equal(3, DriverChildren(Root).Length);
		using (var key = App.Key(Service + @"\Parameters\Device\ROOT#HIDCLASS#0000"))
		{
			// The port's instance path is stored with '#' in place of '\'.
			Assert.Equal(@"ACPI#PNP0501#1", key.GetValue("Port"));
			// The four line values come from the config written above; DeviceType is stored as 1.
			Assert.Equal(new object[] { 9600, 7, 2, 1, 1 },
				new[] { "BaudRate", "CharSize", "Parity", "StopBit", "DeviceType" }.Select(n => key.GetValue(n)));
		}
	}

	[Fact]
	public void ComUninstallRemovesTheRootNodeAndMarksItsKeyUnused()
	{
		Assert.Equal(1, App.Run("DriverInstaller.exe", Com, "TouchFilter_Atouch.inf", "com", "0", "0"));
		ExecuteBase eb = new ExecuteBase();
		eb.Init("install");
		eb.MsgShow = false;

		// MsgShow false keeps the uninstall from showing boxes, so it can run without a dialog
		// helper.
		eb.DriverUninstallProc(new UninstallParam { InstId = Root, InfName = "", TypeCom = true });

		Assert.False(DeviceTree.Exists(Root));
		Assert.DoesNotContain(DeviceTree.Nodes(), n => DeviceTree.Same(DeviceTree.Parent(n), Root));
		using (var key = App.Key(Service + @"\Parameters\Device\ROOT#HIDCLASS#0000"))
		{
			// The key stays, with ControllerType 255 and no Port entry.
			Assert.Equal(255, key.GetValue("ControllerType"));
			Assert.Null(key.GetValue("Port"));
		}
	}

	[Fact]
	public void StandardInstallTakesTheInfFromTheWindowsFolder()
	{
		int code = 0;
		// The installer runs on its own thread so this thread can press Enter every 500 ms on any
		// window titled Uninstall until the process ends.
		var run = new System.Threading.Thread(() => code = App.Run("DriverInstaller.exe", @"USB\VID_0AFA&PID_07D2\6&1A2B3C4D&0&2", "input.inf", "standard"));
		run.Start();
		while (!run.Join(500)) { App.Xdotool("search --maxdepth 1 --name ^Uninstall$ mousemove --window %1 20 20 key Return"); }

		Assert.Equal(1, code);
	}

	[Fact]
	public void InstallNamingAMissingInfSaysSoAndFails()
	{
		using (var dialogs = new App.Dialogs(DialogResult.OK))
		{
			// An inf that does not exist ends the install with finishState -1 and a single
			// message, and leaves Usb without a driver.
			ExecuteInstall ei = new ExecuteInstall(Usb, "Missing.inf");
			ei.ExInstallUSB();

			Assert.Equal(-1, ei.finishState);
			Assert.Equal(new[] { "Install: The configuration file is not found." }, dialogs.Shown);
		}
		Assert.Equal("", DeviceTree.Driver(Usb));
	}

	[Fact]
	public void DriverStoreIsSetUpAndCleanedUpWithTheDriverDevices()
	{
		// windir points into the layout, so this folder is the driver store the installer works
		// on.
		string store = Path.Combine(App.Dir, "windows", "inf");
		Assert.Equal(0, App.Run("DriverInstaller.exe", "initialize"));
		string touch;
		// initialize records the name of the touch inf it put in the store under oemTouchInf.
		using (var key = App.Key(Service)) { touch = (string)key.GetValue("oemTouchInf"); }
		Assert.True(File.Exists(Path.Combine(store, touch)));
		Assert.Equal(1, App.Run("DriverInstaller.exe", Usb, "TouchFilter.inf", "usb", "0", "0"));

		// finalize removes every oem inf from the store, the whole service key and the Usb node
		// itself.
		Assert.Equal(0, App.Run("DriverInstaller.exe", "finalize"));

		Assert.Empty(Directory.GetFiles(store, "oem*.inf"));
		Assert.Null(App.Key(Service));
		Assert.False(DeviceTree.Exists(Usb));
	}

	[Fact]
	public void AppPathsAreTakenFromTheFolderAboveTheProgram()
	{
		// The test host's folder plays the program's bin folder here.
		string bin = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);

		AppInfo info = new AppInfo();

		Assert.Equal(bin, info.getBinPath);
		// The driver folder is the sibling of bin, joined with a backslash.
		Assert.Equal(Path.GetDirectoryName(bin) + @"\driver", info.getDriverPath);
	}

	[Fact]
	public void DeviceCountsAsStartedOnlyWithoutProblemOrError()
	{
		// The first and last status values differ only in 0x08; without it the check fails, as it
		// does with a nonzero second or third argument.
		Assert.True(new DeviceStatus(0x0180200A, 0, 0).StartCheck());
		Assert.False(new DeviceStatus(0x01802402, 0x16, 0).StartCheck());
		Assert.False(new DeviceStatus(0x0180200A, 0, 0xD).StartCheck());
		Assert.False(new DeviceStatus(0x01802002, 0, 0).StartCheck());
	}

	[Fact]
	public void WaitForChildrenTimesOutWhileAChildIsDisabled()
	{
		DeviceTree.Install(Path.Combine(App.Dir, "driver", "TouchFilter.inf"), Usb);
		// Both checks take the same arguments; 0 while every driver child is started, 1 once one
		// of them is disabled.
		Assert.Equal(0, new WaitChildDevice(Usb, 500, 100).CheckStart());

		DeviceTree.SetEnabled(DriverChildren(Usb)[0], false);

		Assert.Equal(1, new WaitChildDevice(Usb, 500, 100).CheckStart());
	}

	[Fact]
	public void SingleInstallThatFailsKeepsTheDeviceKeyItDidNotCreate()
	{
		DriverRegAccess reg = new DriverRegAccess(Usb);
		Assert.True(reg.CreateKey());
		// The key and its Port entry exist before the install, so the install did not create them.
		reg.PortEntry = Com;
		InstallDriver install = new InstallDriver(true);
		install.InstallInit(new InstallParam { InstId = Usb, ParId = Usb, InfName = "Missing.inf", TargetSingle = true }, 0);

		Assert.NotEqual(0, install.InstallMain());

		// The failed install leaves the Port entry, so it did not delete a key it had not made.
		Assert.Equal(Com, reg.PortEntry);
	}

	[Fact]
	public void ReplyToAnLCommandPassesOnlyWithAnOkStatus()
	{
		DriverReadWriteBase rw = new DriverReadWriteBase("");
		// The reply is checked against this written L command; only a last character of 0x01
		// passes.
		rw.cWriteData = new char[] { (char)0x02, 'L', (char)0x02, (char)0x01, (char)0x00 };

		rw.readData = new char[] { (char)0x02, 'L', (char)0x02, (char)0x01, (char)0x02 };
		Assert.False(rw.readCheckResponse);
		rw.readData = new char[] { (char)0x02, 'L', (char)0x02, (char)0x01, (char)0x01 };
		Assert.True(rw.readCheckResponse);
	}

	[Fact]
	public void SettingsReadEveryTagUntilTheSlotsAreFull()
	{
		// The file is written to the test host's folder, and loadXML is given only its name.
		string file = Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), "Slots.config");
		File.WriteAllText(file, "<C><S><A id=\"1\"><V>a</V></A><A id=\"2\"><V>b</V></A><B id=\"3\"><V>c</V></B></S></C>");
		try
		{
			var reader = new InstallControler.XML.Base.XMLReader { attributesMax = 2, separates = new[] { "S" },
				attributes = new[] { new[] { "A", "id" }, new[] { "B", "id" } }, elements = new[] { new[] { "V" }, new[] { "V" } } };

			Assert.True(reader.loadXML("Slots.config"));
			// attributesMax 2 fills the slots with the two A tags, so the B tag's id 3 is never
			// read.
			Assert.Equal(new[] { "1", "2" }, reader.attributesValues);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void DeviceKeyKeepsPortAsHashFormAndStatusAsNumberAndIsDeletedWhole()
	{
		DriverRegAccess reg = new DriverRegAccess(Usb);
		Assert.True(reg.CreateKey());
		// A new key reads -1 for the status entry.
		Assert.Equal(-1, reg.StatusDriverEntry);

		reg.PortEntry = Com;
		reg.StatusDriverEntry = 2;

		using (var key = App.Key(Service + @"\Parameters\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&1"))
		{
			// Port is stored in '#' form and read back in '\' form.
			Assert.Equal("ACPI#PNP0501#1", key.GetValue("Port"));
		}
		Assert.Equal(Com, reg.PortEntry);
		Assert.Equal(2, reg.StatusDriverEntry);
		Assert.True(reg.DeleteKey());
		Assert.Null(App.Key(Service + @"\Parameters\Device\USB#VID_0AFA&PID_07D2#6&1A2B3C4D&0&1"));
	}
}
