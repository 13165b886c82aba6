/*
 * Wraps a NumericUpDown so that stepping its value into a band between cutRangeLow and cutRangeHi
 * jumps over the band. update snapshots the current value and the limits. chgNumericUpDown then
 * compares the new value with preValue through changeNumeric and writes back both the adjusted
 * value and the new preValue.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace MultiMonitorControler
{
    public class NumericInputInfo
    {
        private NumericUpDown nud;
        public NumericInputInfo(NumericUpDown _nud)
        {
            nud = _nud;
            update();
        }
        public int preValue { get; set; }
        public int cutRangeLow { get; set; }
        public int cutRangeHi { get; set; }
        public void update()
        {
            int result;
            // A value with a fractional part makes int.Parse throw, and update has no catch.
            result = int.Parse(nud.Value.ToString());
            // Negative values are stored as 0.
            preValue = 0 > result ? 0 : result;
            // The bounds are public, so callers may overwrite them after update and before
            // chgNumericUpDown.
            cutRangeLow = int.Parse(nud.Minimum.ToString());
            cutRangeHi = int.Parse(nud.Minimum.ToString());
        }
        public bool chgNumericUpDown()
        {
            int after = preValue;
            // preValue is passed by reference and comes back as the value changeNumeric settled
            // on.
            bool result = changeNumeric(nud, ref after, cutRangeLow, cutRangeHi);
            preValue = after;
            try
            {
                if (result)
                {
                    // Assigning a jump target outside the control's Minimum or Maximum throws, and
                    // the catch turns that into false.
                    nud.Value = after;
                }
            }
            catch
            {
                result = false;
                Trace.WriteLine("CATCH: NumericInputInfo::chgNumericUpDown()");
            }
            return result;
        }
        private bool changeNumeric(NumericUpDown _nud, ref int _pre, int _small, int _big)
        {
            bool result = false;

            try
            {
                // 数は0じゃない＆最小値は0
                if (0 == _nud.Minimum && 1 < _big)
                {
                    // 現在の値
                    int now = int.Parse(_nud.Value.ToString());
                    // A value of 0 is never adjusted, but it still becomes the new previous value.
                    if (0 != now)
                    {
                        if (now <= _big && _small <= now)
                        {                                   
                            // 下から減る
                            if (_pre > now)  
                            {
                                if (_big >= now)
                                {
                                    // Moving down into the band jumps below it, e.g. with band 3
                                    // to 6, previous 7 and now 6, the value becomes 2.
                                    now = _small - 1;
                                    result = true;
                                }
                            }
                            else if (_pre < now && _small <= now)       // 上から増える
                            {
                                // Moving up into the band jumps above it, e.g. with band 3 to 6,
                                // previous 2 and now 3, the value becomes 7.
                                now = _big + 1;
                                result = true;
                            }
                            // The control is written back even when no jump happened.
                            _nud.Value = now;
                        }
                    }
                    _pre = now;
                }
            }
            catch
            {
                result = false;
                Trace.WriteLine("CATCH: NumericInputInfo::changeNumeric()");
            }
            return result;
        }
    }
}
