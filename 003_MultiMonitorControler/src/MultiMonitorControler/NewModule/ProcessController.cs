using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// プロセスクラス
    /// </summary>
    public class ProcessData
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        string _FilePath;
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        string _FileName;
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// 引数名
        /// </summary>
        string _Arguments;
        /// <summary>
        /// 引数名
        /// </summary>
        public string Arguments
        {
            get { return _Arguments; }
            set { _Arguments = value; }
        }

        /// <summary>
        /// 非表示か
        /// </summary>
        bool _Hidden;
        /// <summary>
        /// 非表示か
        /// </summary>
        public bool Hidden
        {
            get { return _Hidden; }
            set { _Hidden = value; }
        }

        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        IntPtr _Handle;
        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        public IntPtr Handle
        {
            get { return _Handle; }
            set { _Handle = value; }
        }

        /// <summary>
        /// プロセス開始クラス
        /// </summary>
        public ProcessStartInfo pInfo;

        /// <summary>
        /// A null Param becomes an empty string, so Arguments is never null.
        /// </summary>
        public ProcessData(string File, string Param)
        {
            this.FilePath = File;
            this.Arguments = (Param != null) ? Param : "";

            pInfo = new ProcessStartInfo();
            pInfo.FileName = this.FilePath;
            pInfo.Arguments = this.Arguments;

            // FileName keeps only the last part of the path, including the extension.
            this.FileName = System.IO.Path.GetFileName(this.FilePath);

        }
    }

    /// <summary>
    /// プロセスクラス
    /// </summary>
    public class ProcessController : ProcessData
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="File"></param>
        /// <param name="Param"></param>
        public ProcessController(string File, string Param)
            : base(File, Param)
        {
        }

        /// <summary>
        /// プロセス確認クラス
        /// </summary>
        /// <param name="ProcessName"></param>
        /// <returns></returns>
        public static string GetProcessID(string ProcessName)
        {
            // IDs are separated by newlines. When nothing matches, or when an error is swallowed,
            // the result is an empty string.
            string id = string.Empty;
            try
            {
                Process[] Processes;

                // The name is given without ".exe".
                Processes = Process.GetProcessesByName(ProcessName);

                foreach (Process p in Processes)
                {
                    id = id + p.Id.ToString() + Environment.NewLine;
                }
            }
            catch
            {
            }
            return id;
        }

        /// <summary>
        ///  プロセス確認クラス
        /// </summary>
        /// <param name="ProcessName"></param>
        /// <returns></returns>
        public static IntPtr GetProcess(string ProcessName)
        {
            IntPtr Handle = IntPtr.Zero;

            try
            {
                Process[] Processes = Process.GetProcessesByName(ProcessName);

                foreach (Process process in Processes)
                {
                    // When several processes match, the last one's main window handle wins, which
                    // stays valid after the process object is gone.
                    Handle = process.MainWindowHandle;
                }

            }
            catch
            {
            }
            return Handle;
        }

        /// <summary>
        /// プロセス開始クラス
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="Arguments"></param>
        /// <param name="Hidden"></param>
        public static void NewProcess(string FileName, string Arguments, bool Hidden)
        {
            try
            {
                ProcessStartInfo pInfo = new ProcessStartInfo();
                pInfo.FileName = FileName;
                // A null Arguments value becomes an empty string.
                pInfo.Arguments = (Arguments != null) ? Arguments : "";

                //サイレント起動
                if (Hidden)
                {
                    //ウィンドウを表示しない
                    pInfo.UseShellExecute = false;
                    //コンソールアプリケーションを表示しない
                    pInfo.CreateNoWindow = true;
                    pInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }

                //バッチファイル実行
                Process p = Process.Start(pInfo);

                //バッチの起動待ち
                if (Hidden && !p.HasExited)
                {
                    try
                    {
                        // Waits up to 10 seconds and then carries on, even if the process is still
                        // running.
                        p.WaitForExit(10 * 1000);
                    }
                    catch
                    {
                    }
                }
                if (null != p) { p.Dispose(); }

            }
            catch
            {
            }
        }

        /// <summary>
        /// ファイル実行
        /// </summary>
        /// <param name="FilePath"></param>
        public static void ExecuteProcess(string FilePath)
        {
            try
            {
                // Runs through the shell, so documents open in their associated program. Failures
                // are swallowed.
                Process p = Process.Start(FilePath);
                if (null != p) { p.Dispose(); }
            }
            catch
            {
            }
        }

        /// <summary>
        /// プロセスキルクラス
        /// </summary>
        /// <param name="ProcessName"></param>
        /// <returns></returns>
        public static bool KillProcess(string ProcessName)
        {
            try
            {
                Process[] myProcesses;
                myProcesses = Process.GetProcessesByName(ProcessName);

                foreach (Process myProcess in myProcesses)
                {
                    // One process that fails to die ends the loop, and the rest are left running;
                    // the method then returns false.
                    myProcess.Kill();
                    myProcess.Close();
                    myProcess.Dispose();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        ///  プロセス起動検出クラス
        /// </summary>
        /// <param name="handle"></param>
        private static void WakeupWindow(IntPtr handle)
        {
            const int SW_RESTORE = 0x09;

            // A minimized window is restored first, because bringing it to the foreground alone
            // leaves it minimized.
            if (IsIconic(handle))
            {
                ShowWindowAsync(handle, SW_RESTORE);
            }

            SetForegroundWindow(handle);
        }
        /// <summary>
        ///  プロセス起動検出クラス
        /// </summary>
        /// <returns></returns>
        private static IntPtr Duplication()
        {
            Process ProcIns = System.Diagnostics.Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(ProcIns.ProcessName);

            foreach (Process process in processes)
            {
                if (process.Id != ProcIns.Id)
                {
                    // The main window handle of the first other process with the same name.
                    return process.MainWindowHandle;
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        ///  プロセス起動検出クラス
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        extern static bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        ///  プロセス起動検出クラス
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        extern static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        ///  プロセス起動検出クラス
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        extern static bool IsIconic(IntPtr hWnd);
    }
}
