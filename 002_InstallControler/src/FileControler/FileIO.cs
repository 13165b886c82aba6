/*
 * Wraps one file path. The constructor splits it once into name, extension, name body and
 * containing directory, and records whether the file existed at that moment. Delete and Copy act
 * on that same path and judge success by checking existence afterwards. getResult is true only
 * when every parsing step in the constructor ran without an exception; otherwise fields set before
 * the failure keep their values and the rest stay at their defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace InstallControler.FileControler
{
    class FileIO
    {
        private bool bResult;
        private bool setResult   { set { this.bResult = value; } }
        public bool getResult { get { return this.bResult; } }

        private string strFullName;
        private string setFullName  { set { this.strFullName = value; } }
        public string getFullName { get { return this.strFullName; } }

        private string strName;
        private string setName      { set { this.strName = value; } }
        public string getName { get { return this.strName; } }

        private string strNameBody;
        private string setNameBody  { set { this.strNameBody = value; } }
        public string getNameBody { get { return this.strNameBody; } }

        private string strExtention;
        private string setExtention { set { this.strExtention = value; } }
        public string getExtention { get { return this.strExtention; } }

        private bool bExists;
        private bool setExists { set { this.bExists = value; } }
        public bool getExists { get { return this.bExists; } }

        private string strPath;
        private string setPath { set { this.strPath = value; } }
        public string getPath { get { return this.strPath; } }

        // コンストラクタ
        public FileIO(string fname)
        {
            this.setFullName = fname;
            try
            {
                FileInfo info = new FileInfo(getFullName);
                setName = info.Name;
                setExtention = info.Extension;
                // Read once here; Delete and Copy do not update it.
                setExists = info.Exists;
                // For C:\dir\setup.inf the Name is setup.inf and the Extension is .inf, so the
                // body is setup; with no extension the Extension is empty and the body is the
                // whole name.
                setNameBody = getName.Substring(0, getName.Length - getExtention.Length);

                string pathName = info.FullName;
                // Removes the name and the one separator before it from the full path, giving
                // C:\dir in the example above; for C:\a.txt the 8 characters minus 5 minus 1 leave
                // "C:" with no trailing backslash.
                setPath = pathName.Substring(0, pathName.Length - getName.Length - 1);

                this.setResult = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// You can delet the file.
        /// 
        /// ファイルの削除
        /// </summary>
        /// <returns>if true or false</returns>
        public bool Delete()
        {
            bool ret = false;
            try
            {
                FileInfo info = new FileInfo(getFullName);
                info.Delete();
                // Success means the file is gone after the call; FileInfo.Delete does nothing for
                // a missing file, so that case also returns true.
                ret = !info.Exists;
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// You can copy the file to the instance of FileIO.
        /// 
        /// ファイルのコピー
        /// </summary>
        /// <param name="srcFileName">string source file path</param>
        /// <returns>if true or false</returns>
        public bool Copy(string srcFileName)
        {
            bool ret = false;
            try
            {
                FileInfo info = new FileInfo(srcFileName);

                // A missing source returns false and leaves the target untouched.
                if (info.Exists)
                {
                    // Overwrite is on, so an existing target is replaced; a fresh FileInfo on the
                    // target confirms the copy landed.
                    info.CopyTo(getFullName, true);
                    FileInfo copiedInfo = new FileInfo(getFullName);
                    ret = copiedInfo.Exists;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }

}
