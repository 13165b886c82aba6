/*
 * Builds the list of .mfd settings files offered for one device and applies a chosen one. The
 * device instance path keys a DriverRegAccess whose RegFileEntry holds the registered file name.
 * The constructor reads that name and searches the .mfd folder from AppInfo for files with the
 * configured extension. It builds _FileNames with the registered name first when the folder lacks
 * it, and keeps the registered file's index in _nowSelect. ToComboBox and MakeComboBoxDataSource
 * turn that list into combo box items. Entry registers a different file, clearing the old file's
 * settings through RegFileSetting before entering the new one's.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

using MultiMonitorControler.AppInformation;
using MultiMonitorControler.FileControler;
using MultiMonitorControler.FileInfomation;
using MultiMonitorControler.Properties;
using MultiMonitorControler.RegstryAccess;

namespace MultiMonitorControler
{
    /// <summary>
    /// レジストリ                    local                    .mfd
    /// ＨＫＬＭ                     ＨＫＥＹ_ＬＯＣＡＬ_ＭＡＣＨＩＮＥ   (MyDocuments)
    /// システム\\CurrentControlSet  \\SYSTEM\\CurrentControlSet
    /// 						   	 \\Enum                 　\Enum
    ///                          	 [PyHwPath<レジストリパス>]    　[DeviceInstancePath<レジストリパス>]
    /// LCD\\Other_s7102	         [DeviceInstancePath]     \LCD\Other_s7102    	
    ///                              [_Configs.mfd]
    /// GattungXGA\\000              [tbh.mfd]
    /// \\Device Parameters          [201_1024_768_60Hz.mfd]
    /// int型<Digital>
    /// ---<Contrast>
    /// Class Guid 4d36e96e        -  
    /// CurrentConfig              -          
    /// Address            　                 RegFileEntry - RegFileEntry
    /// </summary>
    public class RegisterConfigFile
    {
        private FileList _FileList;                     // .mfd検索結果
        private int _nowSelect;                         // 選択
        /// <summary>
        /// Created up front, so Count is 0 when the constructor skips or fails before rebuilding
        /// the list.
        /// </summary>
        private ArrayList _FileNames = new ArrayList();
        private string _deviceInstancePath;

        /// <summary>
        /// 数
        /// </summary>
        public int Count 
        { 
            get {return _FileNames.Count;}
            // Assignments are ignored; the count always follows _FileNames.
            set { }
        }
        public string DeviceInstancePath
        {
            get {return _deviceInstancePath;}
            set {_deviceInstancePath = value;}
        }
        /// <summary>
        /// 選択
        /// </summary>
        public int Selected 
        { 
            get { return _nowSelect; }
            // Assignments are ignored, so _nowSelect changes only in the constructor.
            set { }
        }
        /// <summary>
        /// 値によるファイル名返し
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string FileName(int value)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            return (string) _FileNames[value];
        }
        /// <summary>
        /// 設定の登録ファイル名
        /// </summary>
        public string RegisterFileName
        {
            get 
            {
                // Each read builds a new DriverRegAccess and goes to the registry; nothing is
                // cached.
                return GetRegisterName();
            }
            set
            {
                // The bool from SetRegisterName is dropped, so callers such as Entry read the name
                // back to check it.
                SetRegisterName(value);
            }
        }
        public RegisterConfigFile(string deviceInstancePath)
        {
            try
            {
                _deviceInstancePath = deviceInstancePath;
                
                // A null path throws here and is caught, leaving _FileNames empty.
                if (0 < _deviceInstancePath.Length)
                {
                    // 元の登録ファイル
                    string registerName = RegisterFileName;
                    // 他データのPath
                    AppInfo appInfo = new AppInfo();
                    // .mfd file search
                    _FileList = new FileList(
                        appInfo.getMfdPath,                         
                        Settings.Default.RegExt);
                    //登録ファイルが _FileListに存在するかを調べる
                    _nowSelect = duplication(registerName);
                    // 新しい配列で再生成
                    _FileNames = new ArrayList();
                    // 登録ファイルがリスト外
                    if (-1 == _nowSelect)
                    {
                        // 現在セットされているのを追加
                        _FileNames.Add(registerName);
                        // With folder files a.mfd and b.mfd and a registered c.mfd, the list
                        // becomes c.mfd, a.mfd, b.mfd with Selected 0. A registered b.mfd instead
                        // gives a.mfd, b.mfd with Selected 1, because nothing is prepended and the
                        // folder index still holds.
                        _nowSelect = _FileNames.Count - 1;
                        Trace.WriteLine("DEBUG: RegisterConfigFile() add=" + registerName);
                    }
                    // リストを追加
                    for (int i = 0; i < _FileList.getNumber(); i++)
                    {
                        _FileNames.Add(_FileList.getFileName(i));
                        Trace.WriteLine("DEBUG: RegisterConfigFile() [" + i + "]=" + _FileList.getFileName(i));
                    }
                    Trace.WriteLine("DEBUG: RegisterConfigFile() Selected=" + Selected);
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: RegisterConfigFile()");
            }
        }
        /// <summary>
        /// .mfdのリストにRegisterと同じファイルがあるなら、そのインデックスを返す、なければ-1を返す
        /// </summary>
        /// <param name="NowSelect"></param>
        /// <returns></returns>
        private int duplication(string NowSelect)
        {
            // An empty registered name is not in the list, so it is added as the registered one.
            if (NowSelect == "") return -1;
            return _FileList.getFileNameToIndex(NowSelect);
        }
        /// <summary>
        /// ComboBoxに内容をロード
        /// ※※※※※※　スレッド的なとこで、ComboBoxに対する操作（代入）は多分、何かロックが入る。
        /// </summary>
        /// <param name="target"></param>
        public void ToComboBox(ComboBox target)
        {
            Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() call BeginUpdate");
            // BeginUpdate is paired with EndUpdate in the finally, so drawing resumes even when
            // loading throws.
            target.BeginUpdate();
            try
            {
                // A null path throws here, is caught and traced, and the combo box is left as it
                // was.
                if (0 < _deviceInstancePath.Length)
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() Selected=" + Selected);
                    string[] datasource = new string[Count];
                    for (int i = 0; i < Count; i++)
                    {
                        datasource[i] = FileName(i);
                    }
                    // データ登録
                    target.Items.Clear();
                    // Items are replaced by hand rather than by binding a DataSource.
                    target.Items.AddRange(datasource);
                    // Selects the registered file; Selected may be the prepended entry at index 0.
                    target.SelectedIndex = Selected;
                    target.Enabled = true;
                }
                else
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() file list none !!!");
                    // ※}date空の場合は設定の登録ファイルクリア
                    string[] datasource = new string[1];
                    datasource[0] = "";
                    // データ登録
                    target.Items.Clear();
                    target.Items.AddRange(datasource);
                    // With no device path, a single empty item is shown, nothing is selected and
                    // the box is disabled.
                    target.SelectedIndex = -1;
                    target.Enabled = false;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: RegisterConfigFile::ToComboBox()");
            }
            finally
            {
                Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() call EndUpdate");
                target.EndUpdate();
            }
        }
        /// <summary>
        /// ComboBoxに内容をロード のおおもと
        /// </summary>
        /// <param name="target"></param>
        public void ToComboBoxOLD(ComboBox target)
        {
            try
            {
                if (0 < _deviceInstancePath.Length)
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() Selected=" + Selected);
                    string[] datasource = new string[Count];
                    for (int i = 0; i < Count; i++)
                    {
                        datasource[i] = FileName(i);
                    }
                    // データ登録
                    target.DataSource = datasource;
                    target.SelectedIndex = Selected;
                    target.Enabled = true;
                }
                else
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() file list none !!!");
                    // ※}date空の場合は設定の登録ファイルクリア
                    string[] datasource = new string[1];
                    datasource[0] = "";
                    // データ登録
                    target.DataSource = datasource;
                    target.SelectedIndex = -1;
                    target.Enabled = false;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: RegisterConfigFile::ToComboBox()");
            }
        }
        /// <summary>
        /// ComboBoxのDataSourceを作る
        /// </summary>
        public string[] MakeComboBoxDataSource()
        {
            string[] datasource;
            try
            {
                // Returns the file list as an array; with no device path, or on any exception, it
                // returns one empty string.
                if (0 < _deviceInstancePath.Length)
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() ");
                    datasource = new string[Count];
                    for (int i = 0; i < Count; i++)
                    {
                        datasource[i] = FileName(i);
                    }
                }
                else
                {
                    Trace.WriteLine("TRACE: RegisterConfigFile::ToComboBox() file list none");
                    datasource = new string[1];
                    datasource[0] = "";
                    Selected = -1;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: RegisterConfigFile::ToComboBox()");
                datasource = new string[1];
                datasource[0] = "";
                Selected = -1;
            }
            return datasource;
        }
        /// <summary>
        /// レジストリへ設定ファイルを登録
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool SetRegisterName(string Name)
        {
            // The name is written, then read back; a mismatch or an empty path returns false. A
            // null path throws to the caller, since there is no catch.
            if (0 < _deviceInstancePath.Length)
            {
                DriverRegAccess dra = new DriverRegAccess(_deviceInstancePath);
                dra.RegFileEntry = Name;
                if (dra.RegFileEntry != Name) return false;
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// レジストリから設定ファイルを得る
        /// </summary>
        /// <returns></returns>
        public string GetRegisterName()
        {
            // The path is not checked here, so the DriverRegAccess gets whatever path the object
            // holds.
            DriverRegAccess dra = new DriverRegAccess(_deviceInstancePath);
            return dra.RegFileEntry;
        }
        /// <summary>
        /// 選択ファイルを適用
        /// </summary>
        /// <param name="index">ファイルリストのインデックス</param>
        public bool Entry(int index)
        {
            // Out-of-range indexes return false before the registry is touched.
            if(index<0 || Count <= index) 
            {
                Trace.WriteLine("TRACE: RegisterConfigFile::Entry(" + index + ")=false");
                return false;
            }
            // 一致（なにもせず終了）
            if (RegisterFileName == FileName(index) )
            {
                Trace.WriteLine("TRACE: RegisterConfigFile::Entry(" + index +")=false now=" + RegisterFileName
                    + " new=" + FileName(index));
                return false;
            }
            // 元の登録ファイル
            string registerName = RegisterFileName;
            // 登録
            RegisterFileName = FileName(index);
            // 登録できていない
            if (RegisterFileName != FileName(index)) 
            {
                Trace.WriteLine("TRACE: RegisterConfigFile::Entry(" + index +")=false new="+ FileName(index)
                    + " now=" + RegisterFileName);
                return false;
            }
            // 他データのPath
            AppInfo appInfo = new AppInfo();
            // ファイル操作・レジストリ操作
            RegFileSetting rfs = new RegFileSetting(appInfo.getMfdPath,appInfo.getRegPath);
            // .mfd外部ファイル操作
            FileIO fe = new FileIO(appInfo.getMfdPath + "\\" + registerName );
            // The old file's settings are cleared only when it still exists in the .mfd folder.
            if (fe.getExists)
            {
                rfs.Clear(registerName, _deviceInstancePath);
            }
            // The registry already names the new file by this point, so a false from rfs.Entry
            // still leaves the new name registered. Example: registered a.mfd and index to b.mfd
            // set the registry to b.mfd, clear a.mfd if it exists, then enter b.mfd.
            return rfs.Entry(FileName(index),_deviceInstancePath);
        }
    }
}
