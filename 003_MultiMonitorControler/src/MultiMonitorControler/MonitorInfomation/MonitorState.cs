/*
 * Decodes a display state bit mask into one flag per bit and keeps the raw value in State. A value
 * of -1 marks the entry as unused: Used is false and every flag is false. Example: 0x5 sets Active
 * and Primary and leaves the rest false.
 */
using MultiMonitorControler.Unmanaged;

namespace MultiMonitorControler.MonitorInfomation
{
    public class MonitorState
    {
        #region メンバ
        int iState;
        bool bUsed;
        bool bActive;
        bool bAttached;
        bool bPrimary;
        bool bMirroring;
        bool bVGA;
        bool bRemovable;
        bool bModeSpruned;
        bool bRemote;
        bool bDisconnect;
        bool bTS;
        bool bUnsafeModesOn;
        #endregion
        public MonitorState(int param_st)
        {
            // The raw value is kept as given, -1 included.
            iState = param_st;

            bUsed = -1 != param_st;
            // -1 has every bit set, so without this swap an unused entry would report every flag
            // true.
            int st = (bUsed ?  param_st : 0);

            // Each flag tests one fixed bit. Example: 0x3 gives Active and Attached.
            bActive = 0 != (st & 0x1);
            bAttached = 0 != (st & 0x2);
            bPrimary = 0 != (st & 0x4);
            bMirroring = 0 != (st & 0x8);
            bVGA = 0 != (st & 0x10);
            bRemovable = 0 != (st & 0x20);
            // The high bits are tested on their own, so any mix of them can be set together with
            // the low ones.
            bModeSpruned = 0 != (st & 0x08000000);
            bRemote = 0 != (st & 0x04000000);
            bDisconnect = 0 != (st & 0x02000000);
            bTS = 0 != (st & 0x00200000);
            bUnsafeModesOn = 0 != (st & 0x00080000);
        }

        #region プロパティ
        public int State
        {
            get { return iState; }
        }

        public bool Used
        {
            get { return bUsed; }
        }

        public bool Active
        {
            get { return bActive; }
        }

        public bool Attached
        {
            get { return bAttached; }
        }

        public bool Primary
        {
            get { return bPrimary; }
        }

        public bool Mirroring
        {
            get { return bMirroring; }
        }

        public bool VGA
        {
            get { return bVGA; }
        }

        public bool Removable
        {
            get { return bRemovable; }
        }

        public bool ModeSpruned
        {
            get { return bModeSpruned; }
        }

        public bool Remote
        {
            get { return bRemote; }
        }

        public bool Disconnect
        {
            get { return bDisconnect; }
        }

        public bool TS
        {
            get { return bTS; }
        }

        public bool UnsafeModesOn
        {
            get { return bUnsafeModesOn; }
        }
        #endregion
    }
}
