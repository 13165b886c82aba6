/*
 * Installs and removes an OEM driver INF through OEMControler and records the resulting OEM INF
 * name in a registry entry through DriverRegistryAccess. Both operations return 1 on success, -100
 * when no usable INF is given, -1 when the setup call fails, and -200 or -201 when the registry
 * write or its read-back check fails. Uninstall also returns -101 when the resolved file does not
 * exist. Each return is traced. The three name helpers build paths under OEMControler.GetInfPath()
 * without checking that the files exist.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace InstallControler.OEMControlerClass
{
    public static class OEMInstallClass
    {
        /// <summary>
        /// OEM Driver Install
        /// </summary>
        public static int OEMInstallDriver(string inf, string entry)
        {
            Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver() inf=[" + inf + " entry=[" + entry);

            // リターン
            int result = 1;

            // OEMドライバのINF名称を決定
            string oemInf = inf;
            // The argument is used as given, as a path, and must already exist, or the method
            // returns -100 before calling any setup function.
            if (!File.Exists(oemInf)) 
            { 
                result = -100;
                Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver()=" + result.ToString());
                return result; 
            }

            // OEMドライバをシステムに登録
            string oem = "";
            // On success oem is filled through the ref argument with the name the system
            // registered, and that name is what gets stored in the registry.
            if (!OEMControler.CallSetupCopyOEMInf(oemInf, ref oem))
            {
                result = -1;
                Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver()=" + result.ToString());
                return result;
            }

            // OEMドライバ登録レジストリ設定
            if ("" != entry)
            {
                // OEMドライバ名登録
                if (!DriverRegistryAccess.SetRegInfo(entry, oem))
                {
                    // Registry work runs only when entry is non-empty, so an empty entry makes the
                    // result depend on the copy step alone.
                    result = -200;
                    Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver()=" + result.ToString());
                    return result;
                }
                // OEMドライバ名確認
                string getOEM = DriverRegistryAccess.GetRegInfo(entry);
                // Reads the value back and requires an exact match. An empty or different value
                // gives -201 even though the INF has already been copied, and that copy is not
                // undone.
                if (("" == getOEM) || (oem != getOEM))
                {
                    result = -201;
                    Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver()=" + result.ToString());
                    return result;
                }
            }

            // Complete
            Trace.WriteLine("TRACE: OEMInstallClass::OEMInstallDriver()=" + result.ToString());
            return result;
        }


        /// <summary>
        /// OEM Driver Uninstall
        /// </summary>
        public static int OEMUninstallDriver(string oem, string entry)
        {
            Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver() oem=[" + oem + "] entry=[" + entry + "]");

            // リターン
            int result = 1;

            // OEMドライバのINF名称を決定（レジストリから取得）
            string oemInf = ("" != oem) ? oem : ("" != entry) ? DriverRegistryAccess.GetRegInfo(entry) : "";
            // A non-empty oem argument takes precedence. The registry is consulted only when oem
            // is empty and entry is not, and both empty gives -100.
            if ("" == oemInf) 
            { 
                result = -100;
                Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
                return result;
            }
            // OEMドライバのINF名称を決定
            Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver() oemInf=[" + oemInf + "]");
            string path = oemInf;
            // A backslash after the first character means a full path, so only the file name after
            // the last backslash goes to the uninstall call. For example, "C:\dir\oem5.inf" gives
            // oemInf "oem5.inf" with the path unchanged. A bare "oem5.inf" instead becomes
            // GetOEMPath() + "\oem5.inf". A name whose only backslash is at index 0 also takes the
            // prefix branch.
            if (0 < path.LastIndexOf(@"\"))
            {
                oemInf = path.Substring(path.LastIndexOf(@"\") + 1);
            }
            else
            {
                path = OEMControler.GetOEMPath() + @"\" + path;
            }
            if (!File.Exists(path))
            {
                // The existence check uses the full path, while the uninstall call below receives
                // only the file name.
                result = -101;
                Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
                return result;
            }

            // OEMドライバをシステムから削除
            if (!OEMControler.CallSetupUninstallOEMInf(oemInf))
            {
                result = -1;
                Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
                return result;
            }



            // OEMドライバ登録レジストリ削除
            if ("" != entry)
            {
                // OEMドライバ名はブランクで登録
                if (!DriverRegistryAccess.SetRegInfo(entry, ""))
                {
                    // Clearing is done by writing an empty string rather than deleting the value,
                    // and the read-back below must then return exactly "" or the result is -201.
                    result = -200;
                    Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
                    return result;
                }
                // OEMドライバ名ブランク確認
                string getOEM = DriverRegistryAccess.GetRegInfo(entry);
                if ("" != getOEM)
                {
                    result = -201;
                    Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
                    return result;
                }
            }

            // Complete
            Trace.WriteLine("TRACE: OEMInstallClass::OEMUninstallDriver()=" + result.ToString());
            return result;
        }

        /// <summary>
        /// Touch Inf File name
        /// </summary>
        public static string GetTouchInfName()
        {
            string inf = "TouchFilter.inf";
            // Joins the INF directory and the fixed file name with a backslash. ATouch and mouse
            // names are built the same way.
            string path = OEMControler.GetInfPath() + @"\" + inf;
            return path;
        }

        /// <summary>
        /// Atouch Inf File name
        /// </summary>
        public static string GetATouchInfName()
        {
            string inf = "TouchFilter_Atouch.inf";
            string path = OEMControler.GetInfPath() + @"\" + inf;
            return path;
        }

        /// <summary>
        /// Mouse Inf File name
        /// </summary>
        public static string GetMouseInfName()
        {
            string inf = "MouseFilter.inf";
            string path = OEMControler.GetInfPath() + @"\" + inf;
            return path;
        }

    }
}
