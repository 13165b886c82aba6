/*
 * Helpers for the monitor controller. A regex wrapper maps capture groups to a parallel array of
 * labels, and a status-line parser is built on it. String, geometry and COM-name utilities return
 * a fallback value instead of throwing. RegFileSetting rewrites a .reg template so it targets a
 * given registry path: it pipes each line through FileLineCopy with one of two callbacks, writes
 * the result beside the source with a ".reg" suffix, then creates and deletes a batch file through
 * BatFileController.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace MultiMonitorControler
{
    #region 制御用補助用クラス
    //=======================================================================
    // 制御用補助 正規表現クラス
    //=======================================================================
    public class RegularExpression
    {
        /// <summary>
        /// Holds the last match; Get reads groups from it, so Match must run first.
        /// </summary>
        public Match m;
        public string REGEX_PATTERN;
        public string[] REGEX_DATA;
        public bool Result = false;

        public bool Match(string text)
        {
            Result = false;
	        try {
		        // A null text or pattern throws here and ends in the catch, giving false.
		        m = Regex.Match(text, REGEX_PATTERN);
		        if (m.Success) {
                    Result = true;
		        }
	        }
            catch {
                Result = false;
            }
            return (Result);
        }
        string GetIndexValue(int index)
        {
	        // If Match was never called, m is null and the catch returns an empty string.
	        try {
		        return (m.Groups[index].Value);
	        } catch {
		        return ("");
	        }
        }

        public string Get(string Type)
        {
	        int index = 0;
	        try {
		        // A label's position plus one is its group number; "PROG" at position 1 reads
		        // group 2. An unknown label gives -1 plus one, which is group 0, the whole match.
		        index = Array.IndexOf(REGEX_DATA, Type);
		        ++index;
	        } catch {
		        return ("");
	        }
	        return (GetIndexValue(index));
        }

    }
    public class DusRegexStatusCommand : RegularExpression
    {
        public DusRegexStatusCommand()
        {
            REGEX_DATA = new string[]{"PRODUCT", "PROG", "DATA", "TEST"};
            // "ABC:PROG-1.0 DATA-2.0 TEST=OK" gives PRODUCT "ABC", PROG "1.0", DATA "2.0" and TEST
            // "OK".
            REGEX_PATTERN = @"(.*):PROG-(.*) DATA-(.*) TEST=(.*)";  //制御
        }
        public void test_none()
        {
            // After this call TEST is no longer a label, so the TEST property returns the whole
            // match rather than an empty string.
            REGEX_DATA = new string[]{"PRODUCT", "PROG", "DATA"};
            REGEX_PATTERN = @"(.*):PROG-(.*) DATA-(.*)";  //制御
        }

        public string PRODUCT {
            get {
                return (Get("PRODUCT"));
            }
        }
        public string PROG
        {
            get
            {
                return (Get("PROG"));
            }
        }
        public string DATA
        {
            get
            {
                return (Get("DATA"));
            }
        }
        public string TEST
        {
            get
            {
                return (Get("TEST"));
            }
        }
    }

    internal class Misc
    {
        public static bool CompareStringToUpper(string _a, string _b)
        {
            bool res = false;
            try
            {
                // Either string empty gives false, so two empty strings never compare equal; a
                // null string throws and ends in the catch as false.
                if ((0 < _a.Length) && (0 < _b.Length))
                {
                    res = (0 == _a.ToUpper().CompareTo(_b.ToUpper()));
                }
            }
            catch
            {
                res = false;
            }
            return (res);
        }

        public static bool CompareStringToInstanceId(string _a_org, string _b_org)
        {
            bool res = false;
            string _a = _a_org;
            string _b = _b_org;

            try
            {
                if ((0 < _a.Length) && (0 < _b.Length))
                {
                    // Treats backslashes and '#' as the same separator, so "USB\VID_1" matches
                    // "usb#vid_1".
                    _a = _a.Replace('\\', '#');
                    _b = _b.Replace('\\', '#');
                    res = CompareStringToUpper(_a, _b);
                }
            }
            catch
            {
                res = false;
            }
            return res;
        }
        public static string ScreenClassCutDeviceName(string _str)
        {
            string res = "";
            try
            {
                int NullMarkPos = _str.IndexOf('\0');
                // Cuts at the first NUL character; a NUL at position 0 fails the 0 < test, so that
                // string comes back unchanged.
                res = (0 < NullMarkPos) ? new string(_str.ToCharArray(0, NullMarkPos)) : _str;
            }
            catch
            {
                res = "";
            }
            return res;
        }

        public static void ActivateListViewIcon(ListView _lv, int _no)
        {
            try
            {
                // Indexes outside the list are ignored, leaving the current selection as it was.
                if ((0 <= _no) && (_no < _lv.Items.Count))
                {
                    _lv.Items[_no].Selected = true;
                }
            }
            catch
            {
                // 何もしない
            }
        }
        public static bool ActivateMainForm()
        {
            bool result = false;
            try
            {
                foreach (System.Windows.Forms.Form openForm in Application.OpenForms)
                {
                    // Activates only the first open form whose Name is "MainForm"; it returns
                    // false when none is open.
                    if (0 == openForm.Name.CompareTo("MainForm"))
                    {
                        openForm.Activate();
                        result = true;
                        break;
                    }
                }
            }
            catch
            {
                result = false;
            }
            return (result);
        }
        //２地点間の長さ
        public static double calculation2PointLength(double _p1x, double _p1y, double _p2x, double _p2y)
        {
            double result = 0;
            try
            {
                // Euclidean distance: (0,0) to (3,4) gives 5.
                result = Math.Sqrt( Math.Pow(_p2x - _p1x, 2.0) + Math.Pow(_p2y - _p1y, 2.0) );
            }
            catch
            {
                result = 0;
            }
            return (result);
        }
        //２地点間の角度（Degree）
        public static double calculation2PointRaian(double _p1x,double _p1y, double _p2x,double _p2y)
        {
            double result = 0;

            try
            {
                // Atan2 converted to degrees, from -180 to 180; (0,0) to (0,1) gives 90.
                result = Math.Atan2(_p2y - _p1y, _p2x - _p1x) * 180.0 / Math.PI;
            }
            catch
            {
                result = 0;
            }
            return (result);
        }
        //_nm の文字列 COM0xxxx の xxxx を返す
        public static int GetComNameToComNo(string _nm)
        {
            int result = -1;
            
            try
            {
                string ComHeader = "COM";
                string ComName = _nm.ToUpper();
                // The name must start with "COM"; anything after a colon is dropped, so "com12:"
                // becomes "COM12" and returns 12. "COM" alone stays -1, and a non-numeric suffix
                // such as "COMX" makes Parse throw, which also gives -1.
                if (0 == ComName.IndexOf(ComHeader)) 
                {
                    int pos = ComName.IndexOf(":");
                    ComName = (0 < pos) ? ComName.Substring(0, pos) : ComName;
                    if (ComHeader.Length < ComName.Length)
                    {
                        result = int.Parse(ComName.Substring(ComHeader.Length));
                    }
                }
            }
            catch
            {
                result = -1;
            }
            return (result);
        }
    }

    public class CheckDuplication
    {
        public bool result { get; set; }
        public bool clean { get; set; }
        public CheckDuplication(string title,bool touch,bool monitor,bool monitorId)
        {
            result = true;
            clean = false;
        }
    }
    #endregion

    public static class RegFileSetting
    {
        private static bool RegFileCreate(string target_fname, string registryPath, FileLineCopy.FileLineCopyCB cb)
        {
            // The registry path travels as the callback's object argument; the output file is the
            // source name with ".reg" appended. The method returns true once all three steps have
            // run without throwing.
            new FileLineCopy(target_fname, target_fname + ".reg", cb, registryPath);//レジストリ操作ファイル作成
            NewModule.BatFileController.CreateBatFile(target_fname, "", "");//バットファイル作成
            NewModule.BatFileController.DeleteBatFile(target_fname);//バットファイル削除

            return (true);
        }
        private static bool RegEntryCheck(string strLine, string chk)
        {
            if (0 >= strLine.Length)
            {
                return (false);
            }
            // A case-insensitive prefix test on the trimmed line; empty, blank or too-short lines
            // give false.
            string work = strLine.Trim();
            if (0 >= work.Length)
            {
                return (false);
            }
            if (work.Length < chk.Length)
            {
                return (false);
            }

            if (Misc.CompareStringToUpper(chk, work.Substring(0, chk.Length)))
            {
                return (true);
            }
            return (false);
        }

        public static bool Clear(string FileName ,string RegPath)
        {
            return (RegFileCreate(FileName, RegPath, new FileLineCopy.FileLineCopyCB(RegDataClearFileCreateCB)));
        }
        public static string RegDataClearFileCreateCB(string strLine, object ob)
        {
            if (RegEntryCheck(strLine, "[HKEY_"))
            {
                // Every "\Default" in a key header is replaced by the target path, so
                // "[HKEY_X\Default\Y]" with "ABC" becomes "[HKEY_X\ABC\Y]".
                return (strLine.Replace("\\Default", "\\" + (string)ob));
            }
            if (RegEntryCheck(strLine, "\""))
            {
                int n = strLine.IndexOf("=");
                if (0 < n)
                {
                    // Everything after the first "=" becomes "-", the .reg form that deletes the
                    // value: "\"Name\"=dword:1" becomes "\"Name\"=-".
                    return (strLine.Substring(0, n + 1) + "-");
                }
            }
            // Blank lines, comments and other lines pass through unchanged.
            return (strLine);
        }

        public static bool Entry(string target_fname, string instID)
        {
            return (RegFileCreate(target_fname, instID, new FileLineCopy.FileLineCopyCB(RegDataEntryFileCreateCB)));
        }
        /// <summary>
        /// Unlike the clear callback, this one keeps value lines as they are and only retargets the
        /// key headers, so the file writes the values under the instance's path.
        /// </summary>
        public static string RegDataEntryFileCreateCB(string strLine, object ob)
        {
            if (RegEntryCheck(strLine, "[HKEY_"))
            {
                return (strLine.Replace("\\Default", "\\" + (string)ob));
            }
            return (strLine);
        }
    }

}
