/*
 * Runs driver install and uninstall jobs and reports progress and results through an IPC remote
 * object. Init must run first: it opens the IpcClient and creates the install and uninstall
 * objects that DriverInstallProc and DriverUninstallProc use. Each Proc shows a wait form, runs
 * the job on a BackgroundWorker, and polls through FormSleep until the worker is no longer busy.
 * During polling it switches the message and sets clientState to 100 when a wait step appears.
 * ExecuteInstall builds an InstallParam for USB, COM, mouse or standard cases and runs it through
 * ExInstall, which writes the result code to finishState and to the remote object. The IpcClient
 * and both forms are held in static fields, so every instance in the process shares them.
 */
using System;

using IPC.IpcRemote;

using InstallControler.AppInformation;
using InstallControler.DriverInstall;
using InstallControler.DriverUninstall;
using InstallControler.DeviceInformation;
using InstallControler.DeviceControler;
using InstallControler.Device.Base.Driver;
using InstallControler.Forms;
using InstallControler.ProcessControler;

namespace InstallControler
{
	public class ExecuteBase
	{
		/// <summary>
		/// This is static, so one client is shared by all instances; IPCC_Init creates it only
		/// while it is null.
		/// </summary>
		private static IpcClient pIPCC;
		/// <summary>
		/// GetIPCC_RemoteObject returns this when no live remote object exists, so callers can
		/// always write state without checking for null.
		/// </summary>
		public IpcRemoteObject dummy_IPCC_RemoteObject;

		private AppInfo pAppInfo;
		private bool pDevMgrInitState;

		private IntPtr pWndHandle = IntPtr.Zero;    // INSTALL CONTROLER DLL WINDOW HANDLE (INSTALLER SCRIPT)

		private InstallDriver install;
		private UninstallDriver uninstall;

		/// <summary>
		/// 初期 初期
		/// </summary>
		private int pFinishState = -1;
		private bool pMsgShow = true;
		/// <summary>
		/// The hidden owner form and the MessageForm are created together on first use by msgForm.
		/// When waitMsgHide or a show failure disposes and clears them, the next show rebuilds
		/// them.
		/// </summary>
		private static System.Windows.Forms.Form pFrmDummy;
		private static MessageForm pMsgForm;

		private string[] TouchTargetDeviceInstId = new string[1];	// LIST OF INSTANCE ID OF CONTROLER IN SYSTEM
		private int[] TouchTargetInputType = new int[1];


		/// <summary>
		/// 下基底 
		/// </summary>
		public ExecuteBase()
		{
		}
		/// <summary>
		/// 初期 
		/// </summary>
		public void Init(string _mode)
		{
			// install and uninstall are created only here, so DriverInstallProc and
			// DriverUninstallProc throw NullReferenceException if Init has not been called.
			IPCC_Init(_mode);
			
			install = new InstallDriver(false);
			uninstall = new UninstallDriver();
		}
		/// <summary>
		/// 構造体（ウインドウハンドル）
		/// </summary>
		/// 
		private IpcClient IPCC
		{
			get
			{
				return pIPCC;
			}
			set
			{
				pIPCC = value;
			}
		}
		private void IPCC_Init(string _mode)
		{
			System.Diagnostics.Trace.WriteLine("TRACE: IPCC_Init(" + _mode + ") in");
			try
			{
				// Creation is skipped when a client already exists, so a second Init reuses the
				// first connection even with a different _mode.
				if (null == IPCC)
				{
					IPCC = new IpcClient(_mode);
					if (null != IPCC)
					{
						// A client without a RemoteObject is dropped, so later calls fall back to
						// the dummy object.
						if (null != IPCC.RemoteObject)
						{
							IPCC.RemoteObject.clientState = 0;
							IPCC.RemoteObject.str = "TEST";
						}
						else
						{
							IPCC = null;
						}
					}
				}
			}
			catch
			{
				// Any failure while connecting leaves IPCC null instead of propagating, and the
				// run continues with the dummy object.
				IPCC = null;
				System.Diagnostics.Trace.WriteLine("CATCH: IPCC_Init(" + _mode + ")");
			}
			finally
			{
				System.Diagnostics.Trace.WriteLine("TRACE: IPCC_Init(" + _mode + ") out");
			}
		}
		public IpcRemoteObject GetIPCC_RemoteObject()
		{
			if (null != IPCC && null != IPCC.RemoteObject)
			{
				return IPCC.RemoteObject;
			}
			// The dummy is created once and reused. Only this object gets the "dummy" key and the
			// -999 states, which tells it apart from a live remote object.
			if (null == dummy_IPCC_RemoteObject)
			{
				System.Diagnostics.Trace.WriteLine("TRACE: GetIPCC_RemoteObject() new dummy_IPCC_RemoteObject");
				dummy_IPCC_RemoteObject = new IpcRemoteObject();
				dummy_IPCC_RemoteObject.key = "dummy";
				dummy_IPCC_RemoteObject.serverState = -999;
				dummy_IPCC_RemoteObject.clientState = -999;
				dummy_IPCC_RemoteObject.str = "";
			}
			return dummy_IPCC_RemoteObject;
		}
		public AppInfo appInfo
		{
			get
			{
				// AppInfo is created on first access and then kept.
				if (null == pAppInfo)
				{
					pAppInfo = new AppInfo();
				}
				return pAppInfo;
			}
		}
		public bool DevMgrInitState
		{
			get
			{
				return pDevMgrInitState;
			}
			set
			{
				pDevMgrInitState = value;
			}
		}
		public IntPtr WndHandle
		{
			get
			{
				return pWndHandle;
			}
			set
			{
                pWndHandle = value;
			}
		}
		public bool DvrMgrInit()
		{
			bool ret_value = true;
			try
			{   // DLL INIT WNDHANDLE
				// A return of 0 means success, and only then are the state flag and the parent
				// window set. WndHandle is passed as it stands at that moment, which is
				// IntPtr.Zero if it was never assigned.
				int ret = Unmanaged.UnmanagedControler.exDevMgrInit();
				if (0 == ret)
				{
					System.Diagnostics.Trace.WriteLine("TRACE: ExecuteBase::DvrMgrInit() OK");
					DevMgrInitState = true;
					Unmanaged.UnmanagedControler.exDevMgrParentWindow(WndHandle);
				}
				else
				{
					System.Diagnostics.Trace.WriteLine("TRACE: ExecuteBase::DvrMgrInit() NG");
					ret_value = false;
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteBase::DvrMgrInit");
				ret_value = false;
			}
			return ret_value;
		}
		public void DvrMgrFinish()
		{
			try
			{
				// The flag is cleared before the unmanaged call, so a second call does nothing
				// even if exDevMgrFinish throws.
				if (DevMgrInitState)
				{
					DevMgrInitState = false;
					Unmanaged.UnmanagedControler.exDevMgrFinish();
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteBase::DvrMgrFinish");
			}
		}
		public int finishState
		{
			get
			{
				return pFinishState;
			}
			set
			{
				pFinishState = value;
			}
		}
		public bool MsgShow
		{
			get
			{
				return pMsgShow;
			}
			set
			{
				pMsgShow = value;
			}
		}
		public System.Windows.Forms.Form MsgForm
		{
			get
			{
				// The getter builds the form on first access; the setter ignores its value.
				return msgForm;
			}
			set
			{
			}
		}
		private System.Windows.Forms.Form frmDummy
		{
			get
			{
				return pFrmDummy;
			}
			set
			{
				pFrmDummy = value;
			}
		}
		private MessageForm msgForm
		{
			get
			{
				// The owner form is invisible, top-most and kept out of the taskbar; both forms
				// are created only while pMsgForm is null.
				if (null == pMsgForm)
				{
					frmDummy = new System.Windows.Forms.Form();    // FOR MODAL
					frmDummy.Opacity = 0.0f;
					frmDummy.ControlBox = false;
					frmDummy.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
					frmDummy.TopMost = true;
					frmDummy.ShowIcon = false;
					frmDummy.ShowInTaskbar = false;
					pMsgForm = new MessageForm(); // CENTER OF SCREEN
					pMsgForm.Owner = frmDummy;    // FOR MODAL
				}
				return pMsgForm;
			}
			set
			{
				pMsgForm = value;
			}
		}
		private void waitMsgShow(string title, string msg)
		{
            if (!MsgShow)
            {
                return;
            }

			try
			{
				msgForm.MessageInit(title, msg);
				msgForm.Refresh();
				msgForm.Show();
				// DoEvents lets the form paint right away, because the calling thread goes
				// straight into the polling loop.
				System.Windows.Forms.Application.DoEvents();
			}
			catch
			{
				if (msgForm != null)
				{
					// If showing fails, both forms are disposed and cleared so the next call
					// starts fresh.
					msgForm.Dispose();
					msgForm = null;
				}
				if (frmDummy != null)
				{
					frmDummy.Dispose();
					frmDummy = null;
				}
			}
		}
		private void waitMsgUpdate(string msg)
		{
            if (!MsgShow)
            {
                return;
            }

			try
			{
				// Update failures are swallowed, so a problem with the message form does not stop
				// the job.
				msgForm.Message = msg;
				msgForm.Refresh();
				System.Windows.Forms.Application.DoEvents();
			}
			catch
			{
			}
		}
		private void waitMsgHide()
		{
            if (!MsgShow)
            {
                return;
            }

			try
			{
				if (msgForm != null)
				{
					msgForm.Dispose();
					msgForm = null;
				}
				if (frmDummy != null)
				{
					frmDummy.Dispose();
					frmDummy = null;
				}
			}
			catch
			{
			}
		}
		
		/// インストールスレッド ///////////////////////////////////////////

		/// <summary>
		/// イベントハンドラ
		/// </summary>
		private void InstallBgWorker_DoWork(object sender,
			System.ComponentModel.DoWorkEventArgs e)
		{
            // This runs on the BackgroundWorker thread, not on the thread that polls IsBusy.
            e.Result = install.InstallMain();
		}
		/// <summary>
		/// イベントハンドラ
		/// </summary>
		private void UninstallBgWorker_DoWork(object sender,
			System.ComponentModel.DoWorkEventArgs e)
		{
            e.Result = uninstall.UninstallMain();
		}

		/// ウエイトテスト ///////////////////////////////////////////

		public void waitMsgTest()
		{
			// The caller is blocked for about 20 seconds: ten updates, each after a two-second
			// sleep.
			waitMsgShow("WAIT MESSAGE TEST", "WAIT MESSAGE START");
			int Ci = 0;
			while (10 > Ci)
			{
				Ci++;
				System.Threading.Thread.Sleep(2000);
				waitMsgUpdate("WAIT MESSAGE " + Ci.ToString());

			}
			waitMsgHide();
		}

		/// BASIC INSTALL/UNINSTALL ///////////////////////////////////////////

		public bool DriverInstallProc(ref InstallParam ip)
		{
			// DriverInstallProc handles both directions, and wt is the dialog title chosen by
			// ip.UninstallMode.
			string wt = (ip.UninstallMode) ?
				Properties.Resources.TITLE_Uninstall : Properties.Resources.TITLE_Install;

			// A null, empty or nonexistent INF path shows an error and returns false before
			// anything is started.
			if (null == ip.InfName || "" == ip.InfName)
			{
				MsgBoxClass.MsgBoxShow(Properties.Resources.ConfigurationFileIsNotFound, 
					wt, System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
			if (!System.IO.File.Exists(ip.InfName))
			{
				MsgBoxClass.MsgBoxShow(Properties.Resources.ConfigurationFileIsNotFound,
					wt, System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}

			install.InstallInit(ip, 0);

			string strwm = "";
			if (ip.UninstallMode)
			{
				strwm =
					Properties.Resources.UninstallHasStarted + "\n" +
					"\n" +
					Properties.Resources.PleaseWaitForAWhile + "\n";
			}
			else
			{
				strwm =
					Properties.Resources.InstallHasStarted + "\n" +
					"\n" +
					Properties.Resources.PleaseWaitForAWhile + "\n";
			}

			waitMsgShow(wt, strwm);

			// install thread
			System.ComponentModel.BackgroundWorker bgWorker1 =
				new System.ComponentModel.BackgroundWorker();
			bgWorker1.DoWork += InstallBgWorker_DoWork;
			// InstallMain runs on the worker while this thread stays in the loop below until
			// IsBusy turns false.
			bgWorker1.RunWorkerAsync(1);

			// start
			int scanShown = 0;
			FormSleep fsleep = new FormSleep(100, 10);
			while (bgWorker1.IsBusy)
			{
				fsleep.SleepStart();

				// scanShown makes the scan message and state 100 happen only once per run.
				if (0 == scanShown)
				{
					// Only a step with waitStep set triggers the scan message and clientState 100;
					// other updates are passed over and checked again on the next pass.
					if (install.getInstallStepUpdate())
					{
						InstallDriverStep s = (InstallDriverStep)install.getInstallStepClone();
						if (s.waitStep)
						{
							GetIPCC_RemoteObject().clientState = 100;    // SCAN
							string strwm2 =
								Properties.Resources.ScanForHardwareChangeHasStarted + "\n" +
								"\n" +
								Properties.Resources.PleaseWaitForAWhile + "\n";
							waitMsgUpdate(strwm2);
							scanShown++;
						}
					}
				}
			}

			// The wait form is closed before InstallEnd runs and before the result dialogs below
			// appear.
			waitMsgHide();

			// ip is passed by ref; its UninstallMode, MouseType and Cancel are read after this
			// call to pick the dialog.
			bool ret = install.InstallEnd(ref ip, MsgShow);

			/// メッセージ表示
			if (ip.UninstallMode)    // UNINSTALL
			{
				UninstallMessage msg = new UninstallMessage();
				if (ret)
				{
					System.Diagnostics.Trace.WriteLine(
						"TRACE: <><><><><><> ExecuteBase::DriverInstallProc() OK UninstallMode=" +
						ip.UninstallMode.ToString());
					msg.UninstallFinish();
				}
				else
				{
					System.Diagnostics.Trace.WriteLine(
						"TRACE: <><><><><><> ExecuteBase::DriverInstallProc() NG UninstallMode=" +
						ip.UninstallMode.ToString());
					msg.UninstallError();
				}
			}
			else
			{
				InstallMessage msg = new InstallMessage();
				// On install success, a finish dialog is shown only for the mouse case; other
				// successes show nothing here.
				if (ret)
				{
					if (ip.MouseType)
					{
						System.Diagnostics.Trace.WriteLine(
							"TRACE: <><><><><><> ExecuteBase::DriverInstallProc() OK mouse=" +
							ip.MouseType.ToString());
						msg.InstallFinish(false);	// 最終ボタンOFFで、したくない場合もある・・・
					}
				}
				else
				{
					if (ip.Cancel)
					{
						System.Diagnostics.Trace.WriteLine(
							"TRACE: <><><><><><> ExecuteBase::DriverInstallProc() CANCEL");
						msg.InstallCancel(false);
					}
					else
					{
						System.Diagnostics.Trace.WriteLine(
							"TRACE: <><><><><><> ExecuteBase::DriverInstallProc() ERROR");
						msg.InstallError(false);
					}
				}
			}

			return ret;
		}

		public bool DriverUninstallProc(UninstallParam ip)
		{
			// This follows the same flow as DriverInstallProc but has no INF check and no result
			// dialogs; the outcome comes from UninstallEnd.
			uninstall.UninstallInit(ip, 0);

			string strwm =
				Properties.Resources.UninstallHasStarted + "\n" +
				"\n" +
				Properties.Resources.PleaseWaitForAWhile + "\n";
			waitMsgShow(Properties.Resources.TITLE_Uninstall, strwm);

			// uninstall thread
			System.ComponentModel.BackgroundWorker backgroundWorker1 =
				new System.ComponentModel.BackgroundWorker();
			backgroundWorker1.DoWork += UninstallBgWorker_DoWork;
			backgroundWorker1.RunWorkerAsync(2);

			// start
			int scanShown = 0;
			FormSleep fsleep = new FormSleep(100, 10);
			while (backgroundWorker1.IsBusy)
			{
				fsleep.SleepStart();

				if (0 == scanShown)
				{
					if (uninstall.getUninstallStepUpdate())
					{
						UninstallDriverStep s = (UninstallDriverStep)uninstall.getUninstallStepClone();
						if (s.waitStep)
						{
							GetIPCC_RemoteObject().clientState = 100;    // SCAN
							string strwm2 =
								Properties.Resources.ScanForHardwareChangeHasStarted + "\n" +
								"\n" +
								Properties.Resources.PleaseWaitForAWhile + "\n";
							waitMsgUpdate(strwm2);
							scanShown++;
						}
					}
				}
			}

			waitMsgHide();

			return uninstall.UninstallEnd(MsgShow);
		}
	}
	public class ExecuteInstall : ExecuteBase
	{
		
		/// <summary>
		/// No member here assigns this after initialization, so every InstallParam built below gets
		/// TargetType 0.
		/// </summary>
		private int controlerType = 0;
		private string instanceId = "";
		private string infFileName = "";

		
		/// 下基底 //////////////////////////////////////////////

		/// <summary>
		/// 下基底 
		/// </summary>
		public ExecuteInstall(string _instanceId, string _infFileName)
		{
			instanceId = _instanceId;
			infFileName = _infFileName;
			Init();
		}
		private void Init()
		{
			Init("install");
		}

		//////////////////////////////////////////////

		/// <summary>
		/// DRIVER INSTALL PARAMETER
		/// </summary>
		private object makeInstallParam(string InstanceId, string infName, int ControllerType, int DeviceType)
		{
			InstallParam ip = new InstallParam();
			try
			{
				ip.InstId = InstanceId;
				// A DeviceType up to 255 takes the INF from the app's driver path, and anything
				// higher takes it from the OEM path. For example, USB (0) and COM (1) use the
				// driver path, while ExInstallStandard passes 256 and gets the OEM path.
				ip.InfName = (255 >= DeviceType) ?
				    appInfo.data().getDriverPath + "\\" + infName : OEMControlerClass.OEMControler.GetOEMPath() + "\\" + infName;
				ip.TargetType = ControllerType;
				ip.TypeInstall = true;
				ip.DeviceStarted = true;
				// Only DeviceType 1 marks a COM connection; 0 and 256 both leave it false.
				ip.ComConnect = (1 == DeviceType);
				ip.TypeCom = (1 == DeviceType);
				ip.NewMoniID = 0;
			}
			catch
			{
				// If a field assignment throws, ip is still returned with only the fields set so
				// far.
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::makeInstallParam()");
			}

			return ip;
		}
		
		private object makeMouseInstallParam(string InstanceId, string infName, int ControllerType)
		{
			InstallParam ip = new InstallParam();
			try
			{
				ip.InstId = InstanceId;
				ip.InfName = appInfo.data().getDriverPath + "\\" + infName;
				ip.TargetType = ControllerType;
				ip.TypeInstall = true;
				ip.DeviceStarted = true;
				ip.ComConnect = true;
				// Mouse params always use the driver path and a COM connection, and they also set
				// TargetSingle, which makeInstallParam leaves at its default.
				ip.MouseType = true;
				ip.TargetSingle = true;
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::makeMouseInstallParam()");
			}

			return ip;
		}

		/// ドライバインスコントローラ ex ////////////////////////////////////////////

		private int ExInstall(InstallParam ip)
		{
			System.Diagnostics.Trace.WriteLine("TRACE: ExecuteInstall::ExInstall() in mode=" +
				ip.UninstallMode.ToString());

			// Resetting first means the remote object holds 0 while the job runs, 100 once
			// scanning starts, and the final code at the end.
			GetIPCC_RemoteObject().str = "";
			GetIPCC_RemoteObject().clientState = 0;

			// The result codes are 1 for success, 1000 for cancel and -1 for failure or an
			// exception; waitInst is passed on in str only for success or cancel.
			int ret = -1;
			string wt = "";

			try
			{
				if (null != ip)
				{
					if (DriverInstallProc(ref ip))
					{
						ret = 1;
						wt = ip.waitInst;
						System.Diagnostics.Trace.WriteLine("TRACE: Call DriverInstallProc() OK ip.waitInst=[" + ip.waitInst + "]");
					}
					else
					{
						if (ip.Cancel)	// CANCEL
						{
							ret = 1000;
							wt = ip.waitInst;
						}
					}
				}
			}
			catch
			{
				ret = -1;
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::ExInstall()");
			}

			// These writes come after the try, so the final code reaches the remote object even
			// when an exception was caught.
			GetIPCC_RemoteObject().str = wt;
			GetIPCC_RemoteObject().clientState = ret;
			System.Diagnostics.Trace.WriteLine("TRACE: ExecuteInstall::ExInstall()=" + ret.ToString());
			return ret;
		}

		public void ExInstallUSB()
		{
			try
			{
				InstallParam ip = (InstallParam)makeInstallParam(
					instanceId, infFileName, controlerType, 0);
				// finishState receives the same code that ExInstall writes to clientState.
				finishState = ExInstall(ip);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::ExInstallUSB()");
			}
		}
		public void ExInstallCOM()
		{
			try
			{
				InstallParam ip = (InstallParam)makeInstallParam(
					instanceId, infFileName, controlerType, 1);
				finishState = ExInstall(ip);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::ExInstallCOM()");
			}
		}
		public void ExInstallMouse()
		{
			try
			{
				InstallParam ip = (InstallParam)makeMouseInstallParam(
					instanceId, infFileName, controlerType);
				finishState = ExInstall(ip);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::ExInstallMouse()");
			}
		}
		public void ExInstallStandard()
		{
			try
			{
				InstallParam ip = (InstallParam)makeInstallParam(
					instanceId, infFileName, controlerType, 256);
				
				// The standard case runs DriverInstallProc in uninstall mode, so it uses the
				// uninstall title and the uninstall result dialogs.
				ip.UninstallMode = true;

				finishState = ExInstall(ip);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("CATCH: ExecuteInstall::ExInstallStandard()");
			}
		}
	}
}
