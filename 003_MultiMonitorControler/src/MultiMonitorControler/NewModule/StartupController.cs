using System;
//-- 起動元：InstallSender排他制御用
using System.Threading;



namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// Holds the command-line arguments and a named mutex that lets only one instance run.
    /// </summary>
    public class StartupController
    {
        //-------------InstallSender多重起動防止用にメンバー追加--------
        private System.Threading.Mutex mutex;

        // ----------------------------------
        // データメンバ
        // ----------------------------------
        private string[] _args = null;

        //
        // プロパティ
        //
        public string[] args
        {
            get { return _args; }
            set
            {
                _args = value;
                int i;
                for (i = 0; i < _args.Length; ++i)
                {

                }
            }
        }

        /// <summary>
        /// Case-insensitive exact match, so argsFind("/silent") is true when "/SILENT" was passed.
        /// Returns false when no arguments were set.
        /// </summary>
        public bool argsFind(string _str)
        {
            bool r;
            r = false;
            if (_args != null)
            {
                string s;
                s = _str.ToUpper();
                for (int i = 0; i < _args.Length; i++)
                {
                    if (s.CompareTo(_args[i].ToUpper()) == 0)
                    {
                        r = true;
                        break;
                    }
                }
            }
            return r;
        }

        public StartupController(string[] args)
        {
            this.args = args;
        }


        // 排他制御用のミューテックスをセットする
        public bool SetDuplicationLock(string MutexString)
        {
            // Mutex オブジェクトをさくせい
	        //'First parameter requests the initial ownership of the Mutex.
	        //'Second parameter is the name of the Mutex to create or obtain.
	        //'If it is already created then false is output to the third parameter.     
            bool createdNew;
            // Asks for initial ownership. createdNew is false when a mutex of this name already
            // exists, meaning another instance holds it. The field keeps the mutex referenced
            // while the program runs.
            mutex = new Mutex(true, MutexString, out createdNew);

	        //'If it is already created then there is already a thread open
            if (createdNew == false)
            {
                return false;
            }

            return true;
        }
        // 排他制御用のミューテックスを解放する
        public void ResetDuplicationLock()
        {
            // Call only after SetDuplicationLock returned true, and from the same thread.
            // Releasing a mutex this thread does not own throws.
            mutex.ReleaseMutex();
        }
    }
}
