/*
 * Collects the installer's fixed configuration once, at construction, from the application
 * settings and the location of the running executable, and exposes it through read-only
 * properties. Folder paths are built by joining the parent of the executable's folder with
 * subfolder names taken from settings. The per-type lists of INF names and default registry file
 * names are parallel arrays kept in step with installTypes. Each GetInstall... lookup first maps a
 * type number to a position, then reads that same position from the chosen list. The application
 * version is the only value that can be replaced after construction.
 */
using ProjectConstants;

namespace InstallControler.AppInformation
{
    public class AppInfoBase
    {
        #region field&constructor
        int     installControllerType;
        int     installControllerTypeAuto;
        string  prjDriverVer = "";
        string  prjAppVer = "";
        string  prjCopyright = "";
        string  appPath = "";
        string  binPath = "";
        string  driverPath = "";
        string  driverSubPath = "";
        string  mfdPath = "";
        string  regPath = "";
        string  tpMaintenancePath = "";

        /// <summary>
        /// Parallel lists: entry i of each string array belongs to the type number at
        /// installTypes[i]. The constructor replaces these one-element initial values, and any of
        /// them can end up null when its setting is empty or unreadable.
        /// </summary>
        int[]      installTypes = new int[] { -1 };
        string[]   installInfNames = new string[] { "" };
        string[]   installSerialInfNames = new string[] { "" };
        string[]   installMouseInfNames = new string[] { "" };
        string[]   installDefaultCOMRegFileNames = new string[] { "" };
        string[]   installDefaultUSBRegFileNames = new string[] { "" };



        public AppInfoBase()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: AppInformation::AppInfoBase()");

            // APPDir is the folder part of the program name in the first command-line argument,
            // for example X:\Tool\bin for X:\Tool\bin\App.exe.
            string APPDir = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
            string drvDir = InstallControler.Properties.Settings.Default.ProjectDriverPath;
            string mfdDir = InstallControler.Properties.Settings.Default.ProjectMfdPath;
            string rgDir = InstallControler.Properties.Settings.Default.ProjectRegPath;
            string tpDir = InstallControler.Properties.Settings.Default.ProjectTPMaintenancePath;
            string tpProgDir = InstallControler.Properties.Settings.Default.TPMaintenanceProgramPath;

            // driverSubPath is left empty here, so appending it to the paths below adds nothing.
            driverSubPath = "";

            prjDriverVer = InstallControler.Properties.Settings.Default.ProjectDriverVer;
            prjAppVer = InstallControler.Properties.Settings.Default.ProjectBuldID;
            prjCopyright = InstallControler.Properties.Settings.Default.ProjectCopyright;

            // Goes one directory above the executable's folder. This throws if that folder path
            // contains no directory separator.
            appPath = APPDir.Substring(0, APPDir.LastIndexOf(System.IO.Path.DirectorySeparatorChar)); //一つ上の階層を示す。
            binPath = APPDir;
            // Example: with appPath X:\Tool and a driver setting of Driver, driverPath is
            // X:\Tool\Driver. The separator is written as a literal backslash, not
            // Path.DirectorySeparatorChar.
            driverPath = appPath + "\\" + drvDir + driverSubPath;
            mfdPath = appPath + "\\" + mfdDir + driverSubPath;
            regPath = appPath + "\\" + rgDir + driverSubPath;
            // A non-empty TPMaintenanceProgramPath setting is used exactly as given. The path is
            // built under appPath from ProjectTPMaintenancePath only when that setting is empty.
            tpMaintenancePath = (0 < tpProgDir.Length) ? tpProgDir : appPath + "\\" + tpDir + driverSubPath;

            installControllerType = InstallControler.Properties.Settings.Default.InstallControllerType;
            // installControllerTypeAuto is a constant 1 and is not read from settings.
            installControllerTypeAuto = 1;
            // Each list becomes null, not an empty array, when its setting has no entries or one
            // element fails to parse.
            installTypes = ParseStringCollectionToIntArr(InstallControler.Properties.Settings.Default.InstallTypes);
            installInfNames = ParseStringCollectionToStringArr(InstallControler.Properties.Settings.Default.InstallInfNames);
            installSerialInfNames = ParseStringCollectionToStringArr(InstallControler.Properties.Settings.Default.InstallSerialInfNames);
            installMouseInfNames = ParseStringCollectionToStringArr(InstallControler.Properties.Settings.Default.InstallMouseInfNames);
            installDefaultCOMRegFileNames = ParseStringCollectionToStringArr(InstallControler.Properties.Settings.Default.InstallDefaultCOMRegFileNames);
            installDefaultUSBRegFileNames = ParseStringCollectionToStringArr(InstallControler.Properties.Settings.Default.InstallDefaultUSBRegFileNames);
        }
        #endregion

        #region property
        public string getDriverVer
        {
            get
            {
                return prjDriverVer;
            }
        }
        public string getAppVer
        {
            get
            {
                return prjAppVer;
            }
        }
        public string setAppVer
        {
            set
            {
                prjAppVer = value;
            }
        }
        public string getCopyright
        {
            get
            {
                return prjCopyright;
            }
        }
        public string getAppPath
        {
            get
            {
                return appPath;
            }
        }
        public string getBinPath
        {
            get
            {
                return binPath;
            }
        }
        public string getDriverPath
        {
            get
            {
                return driverPath;
            }
        }
        public string getDriverSubPath
        {
            get
            {
                return driverSubPath;
            }
        }
        public string getMfdPath
        {
            get
            {
                return mfdPath;
            }
        }
        public string getRegPath
        {
            get
            {
                return regPath;
            }
        }
        public string getTPMaintenanceProgramPath
        {
            get
            {
                return tpMaintenancePath;
            }
        }
        public int getInstallControllerType
        {
            get
            {
                return installControllerType;
            }
        }
        public int getInstallControllerTypeAuto
        {
            get
            {
                return installControllerTypeAuto;
            }
        }
        /// <summary>
        /// Every GetInstall... lookup maps the type number to a position with getTypeIndex and
        /// reads that position. A list therefore needs at least as many entries as installTypes for
        /// every matched type to resolve.
        /// </summary>
        public string GetInstallInfName(int _type)
        {
            return installInfNames[getTypeIndex(_type)];
        }
        public string GetInstallSerialInfName(int _type)
        {
            return installSerialInfNames[getTypeIndex(_type)];
        }
        public string GetInstallMouseInfName(int _type)
        {
            return installMouseInfNames[getTypeIndex(_type)];
        }
        public string GetInstallDefaultCOMRegFileName(int _type)
        {
            return installDefaultCOMRegFileNames[getTypeIndex(_type)];
        }
        public string GetInstallDefaultUSBRegFileName(int _type)
        {
            return installDefaultUSBRegFileNames[getTypeIndex(_type)];
        }
        /// <summary>
        /// Returns the position of the first entry in installTypes equal to _type. It returns 0
        /// when nothing matches, and also when installTypes is null, because the exception is
        /// caught. Example: with installTypes {10, 20, 30}, type 20 gives 1 and type 99 gives 0, so
        /// an unknown type falls back to the first entry's names.
        /// </summary>
        private int getTypeIndex(int _type)
        {
            int ret = 0;

            try
            {
                for (int i = 0; i < installTypes.Length; ++i)
                {
                    if (_type == installTypes[i])
                    {
                        ret = i;
                        break;
                    }
                }
            }
            catch
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// Each string goes through int.Parse, so a single entry such as "abc" or "" makes the
        /// whole result null instead of being skipped. A null collection also yields null through
        /// the caught exception.
        /// </summary>
        private int[] ParseStringCollectionToIntArr(System.Collections.Specialized.StringCollection strs)
        {
            try
            {
                int size = strs.Count;
                if(0 >= size)
                {
                    return null;
                }

                int[] ret = new int[size];
                for(int i = 0; i < size; ++i)
                {
                    ret[i] = int.Parse(strs[i].ToString());
                }

                return ret;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Copies the strings in order. An empty collection yields null, and so does a null one,
        /// through the caught exception.
        /// </summary>
        private string[] ParseStringCollectionToStringArr(System.Collections.Specialized.StringCollection strs)
        {
            try
            {
                int size = strs.Count;
                if (0 >= size)
                {
                    return null;
                }

                string[] ret = new string[size];
                for (int i = 0; i < size; ++i)
                {
                    ret[i] = strs[i].ToString();
                }

                return ret;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region method
        #endregion
    }
}
