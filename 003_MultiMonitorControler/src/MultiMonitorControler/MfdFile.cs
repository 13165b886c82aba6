/*
 * Switches a touch device to a different configuration file in the project's mfd folder. Register
 * builds full paths for the device's current file and the requested file, and checks that the
 * requested file exists unless its name is empty. It then clears the registry data taken from the
 * old file and enters the data from the new one. Next it stores the name on the device and reads
 * it back to confirm the change, asks the driver to reload, and restarts ExternalResident if it is
 * running. Each failing step throws an Exception carrying a resource message.
 */
using System;
using System.Windows.Forms;


using System.IO;
using System.Reflection;

using TouchDeviceClass;
using MultiMonitorControler.ProcessExtend;

namespace MultiMonitorControler
{
    public static class MfdFile
    {
        public static string MfdFolderPath
        {
            get
            {
                string exeFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Takes the parent of the executable's folder and appends the configured project
                // path; an executable in ...\App\bin gives ...\App\ followed by ProjectMfdPath.
                string projFolderPath = exeFolderPath.Substring(0, (exeFolderPath.LastIndexOf(Path.DirectorySeparatorChar))) + "\\" + Properties.Settings.Default.ProjectMfdPath;
                return (projFolderPath);
            }
        }
        public static void Register(IWin32Window owner, TouchDevice Device, string ConfigFileName)
        {
            //既存ファイルの存在確認
            string serchconfigfile = string.Empty;
            serchconfigfile = MfdFolderPath + "\\" + Device.ConfigFile;
            string changeconfigfile = string.Empty;
            changeconfigfile = MfdFolderPath + "\\" + ConfigFileName;

            //既存ファイル存在確認
            if (string.Empty != ConfigFileName)
            {
                // With an empty ConfigFileName the existence check is skipped, and
                // changeconfigfile is just the folder path plus a trailing backslash.
                if (File.Exists(changeconfigfile) == false)
                {
                    throw new Exception(Properties.Resources.ConfigurationFileWasNotFound);
                }
            }
            //ｺﾝﾌｨｸﾞﾌｧｲﾙﾊﾟｽ変更
            try
            {
                //レジストリ削除
                MfdToRegImport.MfdToRegClear(owner, Device.DeviceInstancePath, serchconfigfile);
                // If MfdToRegEntry throws after this, the device is left with an empty ConfigFile,
                // and the original exception is replaced by the resource message.
                Device.ConfigFile = string.Empty;
                //レジストリ書き込み
                MfdToRegImport.MfdToRegEntry(owner, Device.DeviceInstancePath, changeconfigfile);
                Device.ConfigFile = changeconfigfile;
            }
            catch
            {
                throw new Exception(Properties.Resources.DataRegistrationOfConfigurationFileFailed);
            }

            //反映
            Device.ConfigFile = ConfigFileName;//反映
            //反映チェック
            if (ConfigFileName != Device.ConfigFile)
            {
                throw new Exception(Properties.Resources.SettingSaveFaild);
            }

            //再起動
            if (false == DeivceCommunication.SendChangePartsConfig(Device.SymblicDriver, Device.DriverTypeEnum))
            {
                throw new Exception(Properties.Resources.FaildFinish);
            }

            //専用常駐起動中なら設定反映
            if (ExternalResident.Started())
            {
                ExternalResident.Restart();
            }
        }
    }
}
