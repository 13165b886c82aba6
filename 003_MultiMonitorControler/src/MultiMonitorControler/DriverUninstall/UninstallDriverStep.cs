using System;

using MultiMonitorControler.ProcessControler;
using MultiMonitorControler.Unmanaged;

namespace MultiMonitorControler.DriverUninstall
{
    /// <summary>
    /// ドライバーアンインストール作業ステップ
    /// 
    /// 作業クラスが持つは、作業ステップに応答する
    /// 作業ステップの基本は次のステップである
    /// 
    /// where待ちするために、待機時間ゼロ以上では、本当に待機する
    /// 
    /// </summary>
    class UninstallDriverStep :  System.ICloneable
    {
        private bool bStartStep;            // 作業開始ステップ
        private bool bInitStep;             // 作業初期化ステップ
        private bool bBeginStep;            // 作業先頭ステップ
        private bool bMainStep;             // 作業主ステップ
        private bool bRescanStep;           // 作業再計測ステップ
        private bool bWaitStep;             // 待機ステップ
        private bool bEndStep;              // デバイス状態wait＆チェックステップ
        private bool bFinishStep;           // 作業終了ステップ
        private bool bError;                // エラーで作業終了
        private bool bStatusCheckTimeout;   // ステータスチェックタイムアウト
        private bool bUpdate;               // 画面更新要求
        private bool bReboot;               // リブート要求
        private int iUpdateWait;            // 画面更新立ち上がり待ち
        private int iWin32Err;              // win32Err

        /// <summary>
        /// 作業ステップの生成
        /// 生成時には作業開始ステップをONする
        /// </summary>
        public UninstallDriverStep()
	    {
            bStartStep = true;      // 作業開始ステップ
        }

        /// <summary>
        /// 自分を複製したオブジェクトを返す
        /// </summary>
        /// <returns>複製したオブジェクトを返す</returns>
        public object Clone()
        {
            // A shallow copy; all fields are value types, so the copy is independent.
            return	this.MemberwiseClone();
	    }

        /// <summary>
        /// 作業ステップの初期化
        /// </summary>
        /// <param name="updateWait">画面更新描画待ち</param>
        public void init(int updateWait)
        {
            bStartStep = false;       	// 作業開始ステップ
            bInitStep = false;          // 作業初期化ステップ
            bBeginStep = false;         // 作業先頭ステップ
            bMainStep = false;          // 作業主ステップ
            bRescanStep = false;        // 作業再計測ステップ
            bWaitStep = false;          // 待機ステップ
            bEndStep = false;           // デバイス状態wait＆チェックステップ
            bFinishStep = false;        // 作業終了ステップ
            bError = false;             // エラーで作業終了
            bStatusCheckTimeout = false; // ステータスチェックタイムアウト
            bUpdate = false;            // 画面更新要求
            // bReboot is not reset, so a reboot request outlives init.
            iUpdateWait = updateWait;   // 画面更新立ち上がり待ち
            iWin32Err = 0;              // win32Err

            // Clears the last native error so a later errorOn reports only errors from this run.
            UnmanagedControler.exDevMgrWin32LastErrClear();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public bool startStep { get { return bStartStep; } }
        /// <summary>
        /// 初期化
        /// </summary>
        public bool initStep { get { return bInitStep; } }
        /// <summary>
        /// 作業先頭ステップ
        /// </summary>
        public bool beginStep { get { return bBeginStep; } }
        /// <summary>
        /// 主
        /// </summary>
        public bool mainStep { get { return bMainStep; } }
        /// <summary>
        /// 再計測
        /// </summary>
        public bool rescanStep { get { return bRescanStep; } }
        /// <summary>
        /// 待機 
        /// </summary>
        public bool waitStep { get { return bWaitStep; } }
        /// <summary>
        /// 一旦、待機終了
        /// </summary>
        public bool endStep { get { return bEndStep; } }
        /// <summary>
        /// 終了
        /// </summary>
        public bool finishStep { get { return bFinishStep; } }
        /// <summary>
        /// エラー
        /// </summary>
        public bool error { get { return bError; } }
        /// <summary>
        /// ステータスチェックタイムアウト
        /// </summary>
        public bool statusCheckTimeout { get { return bStatusCheckTimeout; } }
        /// <summary>
        /// 画面更新
        /// </summary>
        public bool update { get { return bUpdate; } }
        /// <summary>
        /// リブート要求
        /// </summary>
        public bool reboot { get { return bReboot; } }
        /// <summary>
        /// UpdateDriverForPlugAndPlayDevices()のWin32Err
        /// </summary>
        public int win32Err { get { return iWin32Err; } }
        /// <summary>
        /// 作業開始ステップをONする
        /// </summary>
        public void startStepOn()
        {
            bStartStep = true;
            updateOn();
        }
        /// <summary>
        /// 初期化ステップをONする
        /// </summary>
        public void initStepOn()
        {
            bInitStep = true;
            updateOn();
        }
        /// <summary>
        /// 先頭ステップをONする
        /// </summary>
        public void beginStepOn()
        {
            bBeginStep = true;
            updateOn();
        }
        /// <summary>
        /// 主ステップをONする
        /// </summary>
        public void mainStepOn()
        {
            bMainStep = true;
            updateOn();
        }
        /// <summary>
        /// 再計測ステップをONする
        /// </summary>
        public void rescanStepOn()
        {
            bRescanStep = true;
            updateOn();
        }
        /// <summary>
        /// 待機ステップをONする
        /// </summary>
        public void waitStepOn()
        {
            bWaitStep = true;
            updateOn();
        }
        /// <summary>
        /// desktopのdeviceのwait＆checkステップをONする
        /// </summary>
        public void endStepOn()
        {
            bEndStep = true;
            updateOn();
        }
        /// <summary>
        /// 終了ステップをONする
        /// </summary>
        public void finishStepOn()
        {
            bFinishStep = true;
            updateOn();
        }
        /// <summary>
        /// エラーをONする
        /// </summary>
        public void errorOn()
        {
            // win32エラー取得
            iWin32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
            UnmanagedControler.exDevMgrWin32LastErrClear();
            bError = true;
        }
        /// <summary>
        /// エラーをOFFする
        /// </summary>
        public void errorOff()
        {
            bError = false;
        }
        /// <summary>
        /// タイムアウトのみオンする
        /// </summary>
        public void statusCheckTimeoutOn()
        {
            bStatusCheckTimeout = true;
        }
        /// <summary>
        /// タイムアウトのみオフする
        /// </summary>
        public void statusCheckTimeoutOff()
        {
            bStatusCheckTimeout = false;
        }
        /// <summary>
        /// 画面更新用要求と待ち
        /// </summary>
        public void updateOn()
        {
            bUpdate = true;
            // Waits up to iUpdateWait ms in 20 ms steps until updateOff clears the flag; 100 gives
            // at most 5 waits.
            if (0 < iUpdateWait)
            {
                int allWait = iUpdateWait;
                int unitWait = 20;
                FormSleep fs = new FormSleep(unitWait, 10);
                while (bUpdate && 0 < allWait)
                {
                    fs.SleepStart();
                    allWait -= unitWait;
                }
            }
        }
        /// <summary>
        /// 画面更新用要求終了
        /// </summary>
        public void updateOff()
        {
            bUpdate = false;
        }
        /// <summary>
        /// リブートが必要なのでONする
        /// </summary>
        public void rebootOn()
        {
            bReboot = true;
        }
        /// <summary>
        /// リブートが必要なのでOFFする
        /// </summary>
        public void rebootOff()
        {
            bReboot = false;
        }
    }
}
