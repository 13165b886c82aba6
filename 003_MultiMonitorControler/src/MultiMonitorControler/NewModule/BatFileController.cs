/*
 * Writes a batch file that runs one command line and then deletes itself, and waits for that
 * deletion to show up. CreateBatFile writes the command, an optional pause, and a del of the
 * file's own path. Once something has run the file, DeleteBatFile polls for up to 100 rounds, each
 * waiting on a FileSystemWatcher for a Deleted event, and reports whether the file vanished.
 */
using System.IO;
using MultiMonitorControler.Properties;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// バッチファイル作成クラス
    /// </summary>
    internal static class BatFileController
    {
        /// <summary>
        /// バッチファイル作成クラス
        /// </summary>
        /// <param name="BatFile"></param>
        /// <param name="FileName"></param>
        /// <param name="Arguments"></param>
        public static bool CreateBatFile(string BatFile, string FileName, string Arguments)
        {
            // File.CreateText replaces any existing file; an error opening it reaches the caller,
            // because it happens outside the try.
            using (StreamWriter sw = File.CreateText(BatFile))
            {
                try
                {
                    sw.WriteLine("");
                    // FileName is quoted, so a path containing spaces stays one word.
                    sw.WriteLine(((0 < FileName.Length) ? "\"" + FileName + "\"" : "") + " " + Arguments);
                    sw.WriteLine("");
                    // A nonzero TestRegFileChangeWait adds a ping of localhost with 10 echo
                    // requests, which delays the self-delete by several seconds.
                    if (Settings.Default.TestRegFileChangeWait != 0)
                    {
                        sw.WriteLine("ping localhost -n 10");
                        sw.WriteLine("");
                        sw.WriteLine("del \"" + BatFile + "\"");
                        sw.WriteLine("");
                    }
                    else
                    {
                        sw.WriteLine("del \"" + BatFile + "\"");
                        sw.WriteLine("");
                    }
                }
                catch
                {
                    //書き込み失敗
                }
            }
            // Returns true whenever the file could be created, even if a write inside the try
            // failed.
            return true;
        }
        /// <summary>
        /// バッチファイル削除クラス
        /// </summary>
        /// <param name="BatFile"></param>
        public static bool DeleteBatFile(string BatFile)
        {
            // MessageController.WriteLine has an empty body, so these traces print nothing.
            MessageController.WriteLine("TRACE: DeleteBatFile: delete wait start");

            // 100 rounds with a 100 ms watcher timeout each give a wait of roughly 10 seconds in
            // total.
            for (int i = 0; i < 100; i++)
            {
                // Checked first in every round because a delete that happens while no watcher
                // exists raises no event.
                if (File.Exists(BatFile) == false)
                {
                    MessageController.WriteLine("TRACE: DeleteBatFile: Is been deleted");
                    return true;
                }

                // A new watcher is made on every round and disposed after its wait.
                FileSystemWatcher fsw = new FileSystemWatcher();
                //監視するディレクトリ
                fsw.Path = Path.GetDirectoryName(BatFile);
                //監視するファイル名
                fsw.Filter = Path.GetFileName(BatFile);
                //サブディレクトリは監視しない
                fsw.IncludeSubdirectories = false;

                //WaitForChanged はメソッドがタイムアウトしたかどうかを調べることができるWaitForChangedResul構造体を返す。
                WaitForChangedResult wfc = fsw.WaitForChanged(WatcherChangeTypes.Deleted, 100/*TimeoutParam*/);
                fsw.Dispose();

                //タイムアウトしたとき true。タイムアウトが発生しなかったとき false。
                if (wfc.TimedOut || wfc.ChangeType != WatcherChangeTypes.Deleted)
                {
                    continue;
                }
                else
                {
                    MessageController.WriteLine("TRACE: DeleteBatFile: FileDelatead");
                    return true;
                }
            }
            MessageController.WriteLine("TRACE: DeleteBatFile: Timeout");


            return false;
        }
    }
}
