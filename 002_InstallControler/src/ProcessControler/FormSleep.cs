/*
 * Waits for a set number of milliseconds on the UI thread while keeping the window responsive.
 * SleepStart repeatedly pumps messages with Application.DoEvents, times each pump, and sleeps only
 * for what is left of each span. DifferSet and DifferGet form a separate stopwatch. All timing
 * goes through timestamps formatted to milliseconds and parsed back, then measured from midnight
 * of a single day.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Security.Permissions;

namespace InstallControler.ProcessControler
{
    public class FormSleep
    {
        // インスタンス変数
        private string differStart;
        private string differEnd;

        // プロパティ
        public int Total { get; set; }
        public int Span { get; set; }
        public Boolean State { get; set; }
        
        /*******************
         * プロパティ定義
         *******************/
        // コンストラクタ
        public FormSleep(int sleepMs, int spanMs)
        {
            // 初期化
            this.Total = (0 < sleepMs ? sleepMs : 1);
            // Total above and Span here are clamped to at least 1 ms, so the SleepStart loop
            // always makes progress and ends.
            this.Span = (0 < spanMs ? spanMs : 1);
            this.State = false;
            this.differStart = "";
            this.differEnd = "";
        }

        /*******************
         * スリープスタート
         *******************/
        public bool SleepStart()
        {
            int total = this.Total;
            int span = this.Span;

            // State stays false while waiting and becomes true once the whole total is used up.
            this.State = false;

            string start, end;
            DateTime t1 = DateTime.Now;
            String sts = t1.ToString("yyyy/MM/dd HH:mm:ss.fff");
            while (0 < total)
            {
                DateTime t2 = DateTime.Now;
                start = t2.ToString("yyyy/MM/dd HH:mm:ss.fff");

                Application.DoEvents();

                DateTime t3 = DateTime.Now;
                end = t3.ToString("yyyy/MM/dd HH:mm:ss.fff");
                // If the pump took longer than a span, that measured time is charged to the budget
                // and no sleep follows. Otherwise a whole span is charged and the thread sleeps
                // for the rest of it. Example: Total 1000 and Span 100 with a 30 ms pump leave 900
                // and sleep 70 ms; a 250 ms pump leaves 750 and does not sleep.
                int differMs = GetDifferMs(start, end);

                // 処理時間とスパン秒測定比較して調整する
                if (span < differMs)
                {
                    // frozen対策
                    if (differMs < total)
                    {
                        total -= differMs;
                    }
                    else
                    {
                        total = 0;
                    }
                }
                else
                {
                    if (span < total)
                    {
                        total -= span;
                    }
                    else
                    {
                        // Last slice: with 40 ms left and a span of 100, span shrinks to 40 so the
                        // final sleep stops at the total.
                        span = total;
                        total = 0;
                    }
                    if (0 < (span - differMs))
                    {
                        Thread.Sleep(span - differMs);
                    }
                }

                // frozen対策
                if (1000 < differMs)
                {
                    differMs = 0;
                }
            }
            this.State = true;

            DateTime t4 = DateTime.Now;
            String stf = t4.ToString("yyyy/MM/dd HH:mm:ss.fff");
            Debug.WriteLine("start: [" + this.Total.ToString() + "][" + sts + "] - [" + stf + "] = [" + GetDifferMs(sts, stf) + "]");

            return this.State;
        }

        public void DifferSet()
        {
            this.differStart = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
            this.differEnd = "";
        }
        public int DifferGet()
        {
            // Returns 0 until DifferSet has been called; every later call measures from that same
            // start.
            if (0 < this.differStart.Length)
            {
                this.differEnd = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
                return GetDifferMs(this.differStart, this.differEnd);
            }
            return 0;
        }

        // --- 差分を返す（msで返す） ---
        private int GetDifferMs(string startTime, string endTime)
        {
            // 文字列から、時間情報を含んだデータ型へ変換する
            DateTime startDateTime = DateTime.Parse(startTime);
            DateTime endDateTime = DateTime.Parse(endTime);

            string ymdStart = startDateTime.ToString("yyyy/MM/dd");
            string ymdEnd = endDateTime.ToString("yyyy/MM/dd");
            // Timestamps on different days give 0, and so does an end that is earlier than the
            // start.
            if (ymdStart.CompareTo(ymdEnd) != 0)
            {
                return 0;
            }

            int start = GetHHMMSSFFF(startTime);
            int end = GetHHMMSSFFF(endTime);
            if (end < start) { return 0; }
            int diff = end - start;

            return diff;
        }

        private int GetHHMMSSFFF(string time_str)
        {
            int ret = 0;
            DateTime hms = DateTime.Parse(time_str);
            int hh = int.Parse(hms.ToString("HH"));
            int mm = int.Parse(hms.ToString("mm"));
            int ss = int.Parse(hms.ToString("ss"));
            int fff = int.Parse(hms.ToString("fff"));
            // Milliseconds since midnight: 01:02:03.004 gives 3,600,000 + 120,000 + 3,000 + 4 =
            // 3,723,004.
            ret += hh * 1000 * 60 * 60;
            ret += mm * 1000 * 60;
            ret += ss * 1000;
            ret += fff;
            return ret;
        }
    }
}
