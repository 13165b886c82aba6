using System;
using MultiMonitorControler.ProcessControler;
using MultiMonitorControler.Unmanaged;
using Microsoft.Win32;

namespace MultiMonitorControler.DriverInstall
{
    /// <summary>
    /// Progress flags for a driver install; each step flag only goes from false to true until init
    /// resets them.
    /// </summary>
    class InstallDriverStep : ICloneable
    {
        // step
        private Boolean bStartStep;
        private Boolean bInitStep;
        private Boolean bBeginStep;
        private Boolean bMainStep;
        private Boolean bRescanStep;
        private Boolean bWaitStep;
        private Boolean bEndStep;
        private Boolean bFinishStep;
        private Boolean bError;
        // add err code
        private Boolean bStatusCheckTimeout;
        private Boolean bUpdate;
        private Boolean bReboot;
        // user cancel
        private Boolean bCancel;
        // update timeout
        private int iUpdateWait;
        // device manager err code
        private int iWin32Err;

        // コンストラクタ
        public InstallDriverStep()
        {
            // initialize variable
            bStartStep = true;
        }

        // コピー
        public object Clone()
        {
            // Shallow copy; all fields are value types, so a copy is a full snapshot of progress.
            return this.MemberwiseClone();
        }

        // initialize
        public void init( int updateWait )
        {
            // initialize variable
            bStartStep = false;
            bInitStep = false;
            bBeginStep = false;
            bMainStep = false;
            bRescanStep = false;
            bWaitStep = false;
            bEndStep = false;
            bFinishStep = false;
            bError = false;
            // add err code
            bStatusCheckTimeout = false;
            bUpdate = false;
            bReboot = false;
            // user cancel
            bCancel = false;
            // update
            iUpdateWait = updateWait;
            // device manager err code
            iWin32Err = 0;
            // clean device manager
            UnmanagedControler.exDevMgrWin32LastErrClear();
        }

        // First step state
        public Boolean startStep
        {
            get { return bStartStep; }
        }
        // Initialization step state
        public Boolean initStep
        {
            get { return bInitStep; }
        }
        // Installation starting state
        public Boolean beginStep
        {
            get { return bBeginStep; }
        }
        // Main processing state
        public Boolean mainStep
        {
            get { return bMainStep; }
        }
        // Install the state of a plug-and-play device
        public Boolean rescanStep
        {
            get { return bRescanStep; }
        }
        // A wait state until installation of a plug-and-play device is completed
        public Boolean waitStep
        {
            get { return bWaitStep; }
        }
        // Termination processing state
        public Boolean endStep
        {
            get { return bEndStep; }
        }
        // End of processing state
        public Boolean finishStep
        {
            get { return bFinishStep; }
        }
        // Abnormal termination state
        public Boolean error
        {
            get { return bError; }
        }
        // add err code
        public Boolean statusCheckTimeout
        {
            get { return bStatusCheckTimeout; }
        }
        // update
        public Boolean update
        {
            get { return bUpdate; }
        }
        // reboot
        public Boolean reboot
        {
            get { return bReboot; }
        }
        // user cancel
        public Boolean cancel
        {
            get { return bCancel; }
        }
        // device manager err code
        public int win32Err
        {
            get { return iWin32Err; }
        }

        //  set Start step
        public void startStepOn()
        {
            bStartStep = true;
            // update
            updateOn();
        }
        //  set initialization step
        public void initStepOn()
        {
            bInitStep = true;
            // update
            updateOn();
        }
        //  set Install start step
        public void beginStepOn()
        {
            bBeginStep = true;
            // update
            updateOn();
        }
        //  set main step
        public void mainStepOn()
        {
            bMainStep = true;
            // update
            updateOn();
        }
        //  set recan step
        public void rescanStepOn()
        {
            bRescanStep = true;
            // update
            updateOn();
        }
        //  set wait step
        public void waitStepOn()
        {
            bWaitStep = true;
            // update
            updateOn();
        }
        //  set end step
        public void endStepOn()
        {
            bEndStep = true;
            // update
            updateOn();
        }
        //  set finish step
        public void finishStepOn()
        {
            bFinishStep = true;
            // update
            updateOn();
        }
        //  set error
        public void errorOn()
        {
            try
            {
                // device manager err code
                iWin32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                // clean device manager
                UnmanagedControler.exDevMgrWin32LastErrClear();

                System.Diagnostics.Trace.WriteLine( "TRACE: InstallDriverStep::errorOn() iWin32Err=0x" + iWin32Err.ToString("X").PadLeft( 8, ' ' ) );
                // Some setup errors mean the user cancelled; those set cancel as well as error.
                if( SetupApiErrorCheck.SetupApiErrorCheckCancel( (SetupApiError)iWin32Err ) == true )
                {
                    // cancel
                    bCancel = true;
                    System.Diagnostics.Trace.WriteLine( "TRACE: InstallDriverStep::errorOn() CANCEL ON" );
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine( "TRACE: InstallDriverStep::errorOn() ERROR ON" );
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: InstallDriverStep::errorOn()" );
            }

            // into error step
            bError = true;
        }
        //  set error
        public void errorOff()
        {
            bError = false;
        }
        // add err code
        //  set statusCheckTimeout
        public void statusCheckTimeoutOn()
        {
            bStatusCheckTimeout = true;
        }
        //  set statusCheckTimeout
        public void statusCheckTimeoutOff()
        {
            bStatusCheckTimeout = false;
        }
        //  set update
        public void updateOn()
        {
            bUpdate = true;

            // Waits about iUpdateWait ms in 20 ms steps; for example 1000 gives up to 50 sleeps,
            // and it stops early once updateOff clears bUpdate.
            if( 0 < iUpdateWait )
            {
                int sleepInv = 20;

                FormSleep sleepObj = new FormSleep( sleepInv, 10 );

                int iItr = iUpdateWait;

                // Only another thread or an event run during FormSleep can clear bUpdate; if none
                // does, the loop ends only when the wait runs out.
                while( bUpdate == true && 0 < iItr )
                {
                    sleepObj.SleepStart();
                    iItr -= sleepInv;
                }
            }
        }
        //  set update
        public void updateOff()
        {
            bUpdate = false;
        }
        //  set reboot
        public void rebootOn()
        {
            bReboot = true;
        }
        //  set reboot
        public void rebootOff()
        {
            bReboot = false;
        }
    }

    class InstallDriverBase
    {
        // attribute
        private MultiMonitorControler.AppInformation.AppInfo pAppInfo;

        // constructor
        public InstallDriverBase(){}

        // attribute
        public MultiMonitorControler.AppInformation.AppInfo appInfo
        {
            get
            {
                // Created on first use and then reused for this object's lifetime.
                if( pAppInfo == null )
                {
                    pAppInfo = new MultiMonitorControler.AppInformation.AppInfo();
                }
                return pAppInfo;
            }
        }
    }
}
