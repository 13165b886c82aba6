/*
 * Splits a device node status word into fixed flags when constructed; the raw word stays readable
 * through Status. UInt64.MaxValue marks the status as unused, which leaves every flag false.
 */
using System;

namespace MultiMonitorControler.DeviceInfomation
{
    public class DeviceNodeStatus
    {
        private UInt64 ulStatus;

        private bool bUsed;
        private bool bError;
        private bool bPhantom;
        private bool bDisabled;
        private bool bProblem;
        private bool bPrivateProblem;
        private bool bStarted;
        private bool bOther;

        public DeviceNodeStatus(UInt64 param_st)
        {
            ulStatus = param_st;

            // Treats all-ones as no status, so its bits are not tested; e.g. 0x121 sets Error,
            // Disabled and Started.
            bUsed = (UInt64.MaxValue != param_st);

            UInt64 _StatusCode = bUsed ? param_st : 0;

            bError = (0 != (0x01UL & _StatusCode));
            bPhantom = (0 != (0x10UL & _StatusCode));
            bDisabled = (0 != (0x20UL & _StatusCode));
            bProblem = (0 != (0x40UL & _StatusCode));
            bPrivateProblem = (0 != (0x80UL & _StatusCode));
            bStarted = (0 != (0x100UL & _StatusCode));

            // Nothing in this class ever sets this flag, so Other always reads false.
            bOther = false;
        }

        public bool Error
        {
            get
            {
                return bError;
            }
        }
        public bool Phantom
        {
            get
            {
                return bPhantom;
            }
        }
        public bool Disabled
        {
            get
            {
                return bDisabled;
            }
        }
        public bool Problem
        {
            get
            {
                return bProblem;
            }
        }
        public bool PrivateProblem
        {
            get
            {
                return bPrivateProblem;
            }
        }
        public bool Started
        {
            get
            {
                return bStarted;
            }
        }
        public bool Other
        {
            get
            {
                return bOther;
            }
        }
        public ulong Status
        {
            get
            {
                return ulStatus;
            }
        }
    }
}
