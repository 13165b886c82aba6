using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MultiMonitorControler.Forms;
using MultiMonitorControler.NewModule;

namespace MultiMonitorControler.ProcessExtend.ProcessBase
{
    /// <summary>
    /// Runs a program for a panel and waits for it. Each assignment to Arguments adds one
    /// argument, which is passed quoted, so instance paths keep their backslashes.
    /// </summary>
    public class ProcessExtendBase
    {
        private IWin32Window owner;
        private List<string> args = new List<string>();

        public ProcessExtendBase(IWin32Window owner)
        {
            this.owner = owner;
        }

        public bool Hidden { get; set; }

        /// <summary>The program's file, checked by FileExists.</summary>
        public string FileName { get; set; }

        /// <summary>The program as it is started, maybe in quotes.</summary>
        public string FilePath { get; set; }

        public string Arguments
        {
            get { return string.Join(" ", args.Select(a => "\"" + a + "\"")); }
            set { args.Add(value); }
        }

        /// <summary>
        /// False, after showing the message, when the program's file is missing.
        /// </summary>
        public bool FileExists(string title, string msg)
        {
            if (File.Exists(FileName))
            {
                return true;
            }
            MessageController.WarningMessageBox(title, msg);
            return false;
        }

        public bool Execute()
        {
            return Execute(null, null);
        }

        /// <summary>
        /// Runs the program to its end, showing the message meanwhile when there is one; true when
        /// it ended with exit code 0.
        /// </summary>
        public bool Execute(string title, string msg)
        {
            MessageForm wait = null;
            try
            {
                if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(msg))
                {
                    wait = new MessageForm(owner);
                    wait.MessageInit(title, msg);
                    wait.FormShow();
                }
                ProcessStartInfo pInfo = new ProcessStartInfo(FilePath.Trim('"').Replace('\\', Path.DirectorySeparatorChar), Arguments);
                pInfo.UseShellExecute = false;
                pInfo.CreateNoWindow = Hidden;
                using (Process p = Process.Start(pInfo))
                {
                    FormSleep sleep = new FormSleep(100, 10);
                    while (!p.HasExited)
                    {
                        sleep.SleepStart();
                    }
                    return 0 == p.ExitCode;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: ProcessExtendBase::Execute(" + FilePath + ")");
                return false;
            }
            finally
            {
                if (null != wait)
                {
                    wait.FormHide();
                    wait.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Writes a .reg file from an .mfd file, line by line, for the device.
    /// </summary>
    internal class RegImportFileCopy
    {
        public void CopyMain(string src, string dst, FileLineCopy.FileLineCopyCB cb, object devId)
        {
            new FileLineCopy(src, dst, cb, devId);
        }

        /// <summary>The settings' key becomes the device's.</summary>
        public string EntryCB(string strLine, object ob)
        {
            return RegFileSetting.RegDataEntryFileCreateCB(strLine, ob);
        }

        /// <summary>Each setting becomes a deletion.</summary>
        public string DeleteCB(string strLine, object ob)
        {
            return RegFileSetting.RegDataClearFileCreateCB(strLine, ob);
        }
    }
}
