// Stand-in for the installer program that loads InstallControler.dll (named by the
// UninstallerName setting). It maps its arguments to the library's public calls and exits with
// the result: finishState for an install, else 0 on success and 1 on failure:
//   <instId> <inf> usb|com|mouse|mouseOnly|standard [type baud]   install
//   <instId> <inf|NONE> com|usb <mode|delete>                      uninstall
//   initialize | finalize                                          driver store set-up / clean-up
using System;
using InstallControler;
using InstallControler.DriverUninstall;
using InstallControler.OEMControlerClass;

static class Program
{
	[STAThread]
	static int Main(string[] args)
	{
		if (1 == args.Length)
		{
			bool ok = ("initialize" == args[0]) ? DriverInitializeClass.DriverInitialize()
				: ("finalize" == args[0]) && DriverFinalizeClass.DriverFinalize();
			return ok ? 0 : 1;
		}
		if (4 == args.Length && ("com" == args[2] || "usb" == args[2]))
		{
			ExecuteBase eb = new ExecuteBase();
			eb.Init("install");
			UninstallParam up = new UninstallParam();
			up.InstId = args[0];
			up.InfName = ("NONE" == args[1]) ? "" : args[1];
			up.TypeCom = ("com" == args[2]);
			eb.DvrMgrInit();
			bool ret = eb.DriverUninstallProc(up);
			eb.DvrMgrFinish();
			return ret ? 0 : 1;
		}
		if (3 > args.Length)
		{
			return 1;
		}
		ExecuteInstall ei = new ExecuteInstall(args[0], args[1]);
		ei.DvrMgrInit();
		switch (args[2])
		{
			case "usb": ei.ExInstallUSB(); break;
			case "com": ei.ExInstallCOM(); break;
			case "mouse":
			case "mouseOnly": ei.ExInstallMouse(); break;
			case "standard": ei.ExInstallStandard(); break;
		}
		ei.DvrMgrFinish();
		return ei.finishState;
	}
}
