/*
 * Holds three status integers and decides from their bits whether a device counts as started. Only
 * StartCheck reads them, and it yields true in a single case.
 */
namespace MultiMonitorControler.DeviceInfomation
{
    class DeviceStatus
    {
        private int st;
        private int pr;
        private int cr;

        public DeviceStatus(int st, int pr, int cr)
        {
            this.st = st;
            this.pr = pr;
            this.cr = cr;
        }

        /// <summary>
        /// Returns true only when cr and pr are both 0 and st has bit 0x08 set. Every branch under
        /// a non-zero cr or pr returns false, and isProblem never changes the result, e.g. st 0x408
        /// with pr 0 and cr 0 still gives true.
        /// </summary>
        public bool StartCheck()
        {
            bool _result = true;
            if (0 != cr)
            {
                // cr から開始可能か?
                if (0 != (0x0d & cr))
                {
                    // 開始でない
                    _result = false;
                }
                else if (0 != (0x25 & cr))
                {
                    // ドライババインドされていない
                    _result = false;
                }
                else
                {
                    _result = false;
                }
            }
            else if (0 != (0x16 & pr) && 0 !=(0x400 & st))
            {
                _result = false;
            }
            else if (0 != pr)
            {
                // なんかあったら駄目
                _result = false;
            }
            else
            {
                bool isProblem = false;
                if (0 != (0x400 & st))
                {
                    isProblem = true;
                }
                if (0 != (0x8000 & st))
                {
                    isProblem = true;
                }

                if (0 != (0x08 & st))
                {
                    _result = true;
                }
                else if (isProblem)
                {
                    _result = false;
                }
                else
                {
                    _result = false;
                }
            }
            return _result;
        }
    }

}
