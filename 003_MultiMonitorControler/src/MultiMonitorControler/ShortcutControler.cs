/*
 * Holds shortcut-style settings for the running executable and manages its auto-start value under
 * the Run key of HKEY_LOCAL_MACHINE. The constructor points TargetPath, WorkingDirectory and
 * IconLocation at the executable named on the command line. RunRegCheck, RunRegEntry and
 * RunRegDelete use the executable's file name without extension as the value name and the quoted
 * target path as its data. Each opens the key through CreateSubKey, which creates it when absent,
 * and traces any exception, such as lacking rights to HKLM, then returns false. Create returns
 * false and Delete returns true without doing any work.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace MultiMonitorControler
{
    class ShortcutControler
    {
        private string _IconLocation;
        private string _Arguments;
        private string _WorkingDirectory;
        private string _TargetPath;
        private int _WindowStyle;
        private string _Description;
        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE; all three Run methods open this key.
        /// </summary>
        private string RegPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        /// <summary>
        /// constructor
        /// </summary>
        public ShortcutControler()
        {
            // Element 0 of the command line arguments is the program itself, so its folder becomes
            // the working directory.
            WorkingDirectory = System.IO.Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);      // WorkingDirectory
            TargetPath = Environment.GetCommandLineArgs()[0];                   // TargetPath
            IconLocation = TargetPath;                                          // IconLocation
            WindowStyle = 7;                                                    // WindowStyle
            Description = "";                                                   // Description
            Arguments = "";                                                     // Arguments
        }
        public string IconLocation
        {
            get { return _IconLocation; }
            // ",0" is appended on every assignment, so assigning the getter's result back doubles
            // the suffix, e.g. "app.exe,0" becomes "app.exe,0,0".
            set { _IconLocation = (value) + ",0"; }
        }
        public string Arguments
        {
            get { return _Arguments; }
            set { _Arguments = value; }
        }
        public string WorkingDirectory
        {
            get { return _WorkingDirectory; }
            set { _WorkingDirectory = value; }
        }
        public string TargetPath
        {
            get { return _TargetPath; }
            set { _TargetPath = value; }
        }
        public int WindowStyle
        {
            get { return _WindowStyle; }
            set { _WindowStyle = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public bool Create(string Path)
        {
            bool rt = false;
            return rt;
        }
        public bool Delete(string Path)
        {
            return true;
        }
        public bool RunRegCheck()
        {
            bool rt = false;
            try
            {
                // TargetPath
                string sTargetPath = "\"" + TargetPath + "\"";

                // ファイル名
                string sFileName = Path.GetFileNameWithoutExtension(TargetPath);
                // Opening with CreateSubKey needs write access even though this method only reads.
                RegistryKey keyHKLM = Registry.LocalMachine.CreateSubKey(RegPath); //HKLMキーが無ければ作成
                if (keyHKLM != null)
                {
                    // A value of another type under this name fails the string cast; the catch
                    // then reports false.
                    string sVal = (string)keyHKLM.GetValue(sFileName);
                    // Any existing value counts as registered, whatever path it holds.
                    if (sVal != null)
                    {
                        rt =  true;
                    }
                    keyHKLM.Close();
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine("CATCH: ShortcutControler::RunRegEntry() " + e.Message);
                rt = false;
            }
            return rt;
        }
        /// <summary>
        /// RunRegの設定
        /// </summary>
        /// <returns></returns>
        public bool RunRegEntry()
        {
            bool rt = false;
            try
            {
                // TargetPath
                string sTargetPath = "\"" + TargetPath + "\"";
                // ファイル名
                string sFileName = Path.GetFileNameWithoutExtension(TargetPath);
                // 登録パス
                RegistryKey keyHKLM = Registry.LocalMachine.CreateSubKey(RegPath);
                if (keyHKLM != null)
                {
                    bool go = true;
                    // 既にレジストリが設定されているかチェック設定しない場合もある
                    string sVal = (string)keyHKLM.GetValue(sFileName);
                    if (sVal != null )
                    {
                        // For TargetPath C:\Tools\app.exe, the value "app" holding the quoted path
                        // is left alone when it matches exactly. A different path is overwritten.
                        if (0 == sVal.CompareTo(sTargetPath)) { go = false; }
                    }
                    // The first key is closed before the key is opened again for the write.
                    keyHKLM.Close();
                    if (go)
                    {
                        RegistryKey keyHKLM2 = Registry.LocalMachine.CreateSubKey(RegPath);
                        // レジストリに書き込む処理
                        if (keyHKLM != null)
                        {
                            keyHKLM2.SetValue(sFileName, sTargetPath, RegistryValueKind.String);
                            keyHKLM2.Close();
                        }
                    }
                    // Returns true both when the value was written and when it was already
                    // present.
                    rt = true;
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine("CATCH: ShortcutControler::RunRegEntry() " + e.Message);
                rt = false;
            }
            return rt;
        }
        /// <summary>
        /// RunRegの削除
        /// </summary>
        /// <returns></returns>
        public bool RunRegDelete()
        {
            bool rt = false;
            try
            {
                // ファイル名
                string sFileName = Path.GetFileNameWithoutExtension(TargetPath);
                RegistryKey keyHKLM = Registry.LocalMachine.CreateSubKey(RegPath); //HKLMキーが無ければ作成
                if (keyHKLM != null)
                {
                    bool go = true;
                    string sVal = (string)keyHKLM.GetValue(sFileName);
                    if (sVal == null )
                    {
                        go = false;
                    }
                    if (go)
                    {
                        // With false as its second argument, DeleteValue does not throw for a
                        // missing value.
                        keyHKLM.DeleteValue(sFileName, false);      // __ExceptionsShouldBeThrown__:false
                    }
                    keyHKLM.Close();
                    // Returns true even when there was no value to delete.
                    rt = true;
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine("CATCH: ShortcutControler::RunRegDelete()" + e.Message);
                rt = false;
            }
            return rt;
        }
    }
}
