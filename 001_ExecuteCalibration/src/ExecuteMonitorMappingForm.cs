/*
 * Runs a monitor-mapping operation from the command line behind an invisible form, then ends the
 * process with the result as the exit code. Main creates the form with the arguments. Its Load
 * handler calls argAnalyze, which sets the shared mode and dev fields, and then mapMain, which
 * picks an ExecuteMonitorMapping call from mode and copies its finishState into exitCode. Any
 * exception leaves exitCode at -1.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ExecuteCalibration
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ExecuteMonitorMappingForm(_args));
        }
    }


    public partial class ExecuteMonitorMappingForm : Form
    {
        string[] args;
        /// <summary>
        /// Selects the operation: -1 means none was chosen, 0 is entry, 1 is clear and 10 is
        /// entry2. argAnalyze sets it and mapMain switches on it.
        /// </summary>
        int mode = -1;
        string dev = "";
        int exitCode = -1;

        public ExecuteMonitorMappingForm(string[] _args)
        {
            InitializeComponent();
            this.args = _args;

            Trace.WriteLine("DEBUG: ExecuteMonitorMappingForm() _args.Length=" + _args.Length);
            for (int ii = 0; ii < _args.Length; ii++)
            {
                Trace.WriteLine("DEBUG: ExecuteMonitorMappingForm() _args[" + ii + "]=[" + _args[ii] + "]");
            }
        }


        private void ExecuteMonitorMappingForm_Load(object sender, EventArgs e)
        {
            try {
                // With Opacity at 0, setting Visible to true shows nothing on screen before the
                // process exits.
                this.Opacity = 0;
                this.Hide();
                this.Visible = true;

                if (argAnalyze()) {
                    mapMain();
                }
            } catch {
                Trace.WriteLine("CATCH: ExecuteMonitorMappingForm::ExecuteMonitorMappingForm_Load()");
                    this.exitCode = -1;
            } finally {
                // Runs on every path, so the process ends here with -1 unless mapMain stored a
                // finishState, and control never returns to the message loop.
                Environment.Exit(this.exitCode);
            }
        }


        private bool argAnalyze()
        {
            bool ret = false;

            try {
                // With no arguments at all, the run is an entry with an empty device.
                if (0 >= this.args.Length) {
                    mode = 0;
                } else {
                    string device = (1 <= this.args.Length) ? this.args[0] : "";
                    string action = (2 <= this.args.Length) ? this.args[1].ToLower() : "";
                    if (0 < device.Length) {
                        mode = 0;
                        // A device of NONE, in any letter case, still selects entry mode but
                        // leaves dev empty.
                        if (0 != device.ToUpper().CompareTo("NONE")) {
                            dev = device;
                        }
                    }

                    // An action that matches none of the three words keeps the mode the device
                    // chose. For example, args ["", "foo"] leave mode at -1, so the run exits with
                    // -1.
                    if (0 < action.Length) {
                        if (0 == action.CompareTo("entry")) {
                                mode = 0;
                        }
                        if (0 == action.CompareTo("clear")) {
                                mode = 1;
                        }
                        if (0 == action.CompareTo("entry2")) {
                                mode = 10;
                        }
                    }
                }

                if (0 <= mode) {
                    ret = true;
                }

            } catch {
                Trace.WriteLine("CATCH: ExecuteMonitorMappingForm::argAnalyze()");
                    ret = false;
                    this.exitCode = -1;
            }

            return ret;
        }


        private void mapMain()
        {
            try {
                MonitorMappingControler.ExecuteMonitorMapping execMapping = new MonitorMappingControler.ExecuteMonitorMapping();
                switch (mode) {
                    case 0:
                        execMapping.ExMapEntry(dev);
                        break;
                    case 1:
                        execMapping.ExMapClear(dev);
                        break;
                    case 10:
                        execMapping.ExMapEntry2(dev);
                        break;
                }
                // Each mode that argAnalyze accepts has a case above, so finishState always comes
                // from one of the three calls.
                this.exitCode = execMapping.finishState;
                Trace.WriteLine("TRACE: ExecuteMonitorMappingForm::mapMain() finishState=" + execMapping.finishState);
            } catch {
                Trace.WriteLine("CATCH: ExecuteMonitorMappingForm::mapMain()");
                this.exitCode = -1;
            }
        }
    }
}
