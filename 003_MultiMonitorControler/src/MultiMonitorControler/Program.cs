/*
 * Application entry point: it sets up visual styles and text rendering, builds the main form from
 * the command-line arguments, gives it a fixed title and runs its message loop on an STA thread.
 */
using System;
using System.Windows.Forms;
using MultiMonitorControler;
using MultiMonitorControler.RegstryAccess;

namespace MultiMonitorControler
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            Application.EnableVisualStyles();
            // Has to be called before any window is created, which is why it comes before the
            // MainForm constructor.
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm _mainProc = new MainForm(_args);
            _mainProc.Text = "DUS";
            Application.Run(_mainProc);
        }
    }
}
