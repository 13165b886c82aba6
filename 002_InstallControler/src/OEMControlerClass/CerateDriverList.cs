/*
 * Collects device instance ID strings from two TouchDeviceListRupper lists, built with the
 * arguments 1 and 2. GetPresents adds each listed instance followed by its child instance paths,
 * so children come right after their parent. GetGhosts copies its list without children. Both
 * return an empty list, never null, when the list is empty or anything throws.
 */
using System;
using System.Collections.Generic;
using TouchDeviceClass;
using System.Security.Permissions;

namespace InstallControler.OEMControlerClass
{
    public static class CerateDriverList
    {
        public static List<string> GetPresents()
        {
            List<string> retInst = new List<string>();
            try
            {
                // - デバイスの取得とリストなど -
                TouchDeviceList tdl = new TouchDeviceListRupper(1);
                if (tdl.DataSource != null && 0 < tdl.DataSource.Count)
                {
                    //	現在のデバイスインスタンス検索
                    TouchDevice td;
                    // DataSource is cast to List<string>; if that cast fails, the catch returns an
                    // empty list.
                    foreach (string inst in (List<string>)(tdl.DataSource))
                    {
                        retInst.Add(inst);

                        // -- 子インスタンスを処理 --
                        td = tdl.GetTouchDevice(inst);
                        // Example: instances A and B, where A has children A1 and A2, give A, A1,
                        // A2, B.
                        if (td.ChildInstancePaths != null && 0 < td.ChildInstancePaths.Count)
                        {
                            foreach (string cinst in td.ChildInstancePaths)
                            {
                                retInst.Add(cinst);
                            }
                        }
                    }
                }

            }
            catch
            {
                // A failure midway discards the items already added, so no partial list is
                // returned.
                retInst = new List<string>();
            }
            return retInst;
        }

        public static List<string> GetGhosts()
        {
            List<string> retInst = new List<string>();
            try
            {
                // - デバイスの取得とリストなど -
                TouchDeviceList tdl = new TouchDeviceListRupper(2);
                if (tdl.DataSource != null && 0 < tdl.DataSource.Count)
                {
                    //	現在のデバイスインスタンス検索
                    foreach (string inst in (List<string>)(tdl.DataSource))
                    {
                        retInst.Add(inst);
                    }
                }
            }
            catch
            {
                retInst = new List<string>();
            }
            return retInst;
        }
    }
}
