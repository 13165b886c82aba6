using System;
using System.Diagnostics;
using System.Security;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;
using InstallControler.ProcessControler;
using InstallControler.Unmanaged;
using InstallControler.AppInformation;

namespace InstallControler.DriverInstall
{
    /// <summary>
    /// Tracks the progress flags of one install run. Clone makes a shallow copy, which is enough
    /// because every field is a value type.
    /// </summary>
    class InstallDriverStep : ICloneable
    {
        private bool bStartStep;
        private bool bInitStep;
        private bool bBeginStep;
        private bool bMainStep;
        private bool bRescanStep;
        private bool bWaitStep;
        private bool bEndStep;
        private bool bFinishStep;
        private bool bError;
        private bool bStatusCheckTimeout;
        private bool bUpdate;
        private bool bReboot;
        private bool bCancel;

        private int iUpdateWait;
        private int iWin32Err;

        /// <summary>
        /// Constructor
        /// </summary>
        public InstallDriverStep()
        {
            // A new instance starts with only the start flag set. init clears even this one.
            bStartStep = true;
        }


        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }


        /// <summary>
        /// Variable Initialize
        /// </summary>
        public void init(int updateWait)
        {
            bStartStep = false;
            bInitStep = false;
            bBeginStep = false;
            bMainStep = false;
            bRescanStep = false;
            bWaitStep = false;
            bEndStep = false;
            bFinishStep = false;
            bError = false;
            bStatusCheckTimeout = false;
            bUpdate = false;
            bReboot = false;
            bCancel = false;
            iUpdateWait = updateWait;
            iWin32Err = 0;

            // Clears any leftover native error so that a later errorOn does not pick up a stale
            // code.
            UnmanagedControler.exDevMgrWin32LastErrClear();
        }


        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool startStep { get { return bStartStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool initStep { get { return bInitStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool beginStep { get { return bBeginStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool mainStep { get { return bMainStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool rescanStep { get { return bRescanStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool waitStep { get { return bWaitStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool endStep { get { return bEndStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool finishStep { get { return bFinishStep; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool error { get { return bError; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool statusCheckTimeout { get { return bStatusCheckTimeout; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool update { get { return bUpdate; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool reboot { get { return bReboot; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public bool cancel { get { return bCancel; } }

        /// <summary>
        /// Variable acquisition
        /// </summary>
        public int win32Err { get { return iWin32Err; } }


        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void startStepOn()
        {
            bStartStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void initStepOn()
        {
            bInitStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void beginStepOn()
        {
            bBeginStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void mainStepOn()
        {
            bMainStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void rescanStepOn()
        {
            bRescanStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void waitStepOn()
        {
            bWaitStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void endStepOn()
        {
            bEndStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void finishStepOn()
        {
            bFinishStep = true;
            updateOn();
        }

        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void errorOn()
        {
            try
            {
                // The native error is read and then cleared, so each code is recorded once only.
                iWin32Err = UnmanagedControler.exDevMgrWin32LastErrGet();
                UnmanagedControler.exDevMgrWin32LastErrClear();

                Trace.WriteLine("TRACE: InstallDriverStep::errorOn() iWin32Err=0x" + iWin32Err.ToString("X").PadLeft(8, ' '));
                // Codes that the check classes as cancel set the cancel flag as well as error.
                if (SetupApiErrorCheck.SetupApiErrorCheckCancel((SetupApiError)iWin32Err))
                {
                    bCancel = true;
                    Trace.WriteLine("TRACE: InstallDriverStep::errorOn() CANCEL ON");
                }
                else
                {
                    Trace.WriteLine("TRACE: InstallDriverStep::errorOn() ERROR ON");
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: InstallDriverStep::errorOn()");
            }

            bError = true;
        }


        /// <summary>
        /// Variable Setting: OFF
        /// </summary>
        public void errorOff()
        {
            bError = false;
        }


        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void statusCheckTimeoutOn()
        {
            bStatusCheckTimeout = true;
        }

        /// <summary>
        /// Variable Setting: OFF
        /// </summary>
        public void statusCheckTimeoutOff()
        {
            bStatusCheckTimeout = false;
        }


        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void updateOn()
        {
            // After raising update, this call blocks for up to iUpdateWait milliseconds in 20 ms
            // slices, or until updateOff clears the flag from another thread or from message
            // handling. With a wait of 100, that is at most 5 slices. A wait of zero or less
            // returns at once.
            bUpdate = true;
            if (0 < iUpdateWait)
            {
                int _updateWait = iUpdateWait;
                int _waitWork = 20;
                // The sleep helper lets the loop see updateOff while it waits; a plain thread
                // sleep might not.
                FormSleep systemSleep = new FormSleep(_waitWork, 10);
                while (bUpdate && (0 < _updateWait))
                {
                    systemSleep.SleepStart(); _updateWait -= _waitWork;
                }
            }
        }

        /// <summary>
        /// Variable Setting: OFF
        /// </summary>
        public void updateOff()
        {
            bUpdate = false;
        }


        /// <summary>
        /// Variable Setting: When on
        /// </summary>
        public void rebootOn()
        {
            bReboot = true;
        }

        /// <summary>
        /// Variable Setting: OFF
        /// </summary>
        public void rebootOff()
        {
            bReboot = false;
        }
    }


    class InstallDriverBase
    {
        private AppInfo pAppInfo = null;

        public InstallDriverBase() { }

        /// <summary>
        /// Created on first access. This is not thread-safe, so two threads could each create an
        /// instance.
        /// </summary>
        public AppInfo appInfo { get { if (null == pAppInfo) { pAppInfo = new AppInfo(); } return pAppInfo; } }
    }
}
