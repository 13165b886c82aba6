/*
 * Holds one entry of a device list: its list index, device type, position within that type,
 * instance ID and details fetched from UnmanagedControler. When the instance ID is non-empty, the
 * constructor reads hardware ID, name, INF file and node status for a CONNECT_COM type. For other
 * types it reads only INF file and status, taken from the parent when inst_par is set. Properties
 * prefixed get are read-only and those prefixed set are write-only. SortStr holds the display text
 * that ToString returns.
 */
using System.Text;
using System.Diagnostics;
using MultiMonitorControler;
using MultiMonitorControler.Unmanaged;

namespace MultiMonitorControler.DeviceInfomation
{
    public class DeviceInfo
    {
        private int		index;				//!<  リストデータ番号
        private int devType;  		//!<  デバイスタイプ
        private int	typeIndex;			//!<  デバイスタイプ内順番
        private string instId;  		//!<  インスタンスID
        private string hwId;  		//!<  ハードウェアID
        private string Name;  		//!<  名前
        private string	InfFile;  		//!<  INFファイル
        private ulong	 nodeSt;				//!<  ステータス
        private bool	notUsed;			//!<  未使用装置(使用可能一覧にのみ）

        /// <summary>
        /// Allocated once in the constructor and reused by SortStr, so it is never null after
        /// construction.
        /// </summary>
        private StringBuilder sortStr;		//!<  表示用文字列
        private int mouseType;  		//!<  マウス秘匿(0:disable 1:enable)

        //コンストラクタ
        public DeviceInfo(int index, int type, int type_index, string inst, bool inst_par, bool not_used)
        {
            this.index = index;
            this.devType = type;
            this.typeIndex = type_index;
            this.instId = inst;
            this.notUsed = not_used;
            this.sortStr = new StringBuilder(1024);
            this.sortStr.Length = 0;
            // With an empty instance ID nothing is queried, so hwId, Name and InfFile stay null
            // and nodeSt stays 0.
            if (0 < inst.Length)
            {   //インスタンスIDがある場合は情報を検索する。
                // The exDevMgrFindInfo calls receive no instance ID, so they report on whatever
                // device state UnmanagedControler currently holds. This one builder is passed to
                // every string query.
                StringBuilder chk = new StringBuilder(1024);
                if (UnmanagedControler.CONNECT_COM == type)
                {   //デバイス情報

                    //ハードウェアID
                    UnmanagedControler.exDevMgrFindInfoHwId(chk);
                    this.hwId = chk.ToString();
                    //名前
                    UnmanagedControler.exDevMgrFindInfoName(chk);
                    this.Name = chk.ToString();
                    //INFファイル
                    UnmanagedControler.exDevMgrFindInfoOemInf(chk);
                    this.InfFile = chk.ToString();
                    //ステータス
                    this.nodeSt = UnmanagedControler.exDevMgrFindInfoNodeSt();

                }
                else
                {   //親情報

                    // inst_par selects the parent-node queries. Either way, hwId and Name are set
                    // to empty strings rather than fetched.
                    if (inst_par)
                    {
                        this.hwId = "";
                        this.Name = "";

                        //INFファイル
                        UnmanagedControler.exDevMgrFindInfoParOemInf(chk);
                        this.InfFile = chk.ToString();
                        //ステータス
                        this.nodeSt = UnmanagedControler.exDevMgrFindInfoParNodeSt();
                    }
                    else
                    {
                        this.hwId = "";
                        this.Name = "";

                        //INFファイル
                        UnmanagedControler.exDevMgrFindInfoOemInf(chk);
                        this.InfFile = chk.ToString();
                        //ステータス
                        this.nodeSt = UnmanagedControler.exDevMgrFindInfoNodeSt();
                    }

                }

            }
            this.mouseType = 0;
            // X8 formats devType and nodeSt as at least eight hex digits. inst is non-null here,
            // since its Length was already read above.
            Trace.WriteLine("TRACE: new DeviceInfo() ,index:" + this.index + ",devType:" + this.devType.ToString("X8") + ",instId:" + this.instId.ToString() + ",notUsed:" + this.notUsed + ",nodeSt:" + this.nodeSt.ToString("X8"));
        }
        public int getIndex
        {
            get
            {
                return this.index;
            }
        }
        public int getDevType
        {
            get
            {
                return this.devType;
            }
        }
        public int getTypeIndex
        {
            get
            {
                return this.typeIndex;
            }
        }
        public string getInstId
        {
            get
            {
                return this.instId;
            }
        }
        public string getHwId
        {
            get
            {
                return this.hwId;
            }
        }
        public string getName
        {
            get
            {
                return this.Name;
            }
        }
        public string getInfFile
        {
            get
            {
                return this.InfFile;
            }
        }
        public ulong getNodeSt
        {
            get
            {
                return this.nodeSt;
            }
        }
        public bool getNotUsed
        {
            get
            {
                return this.notUsed;
            }
        }
        public int getMouseType
        {
            get
            {
                return this.mouseType;
            }
        }
        public int setDevType
        {
            set
            {
                this.devType = value;
            }
        }
        public bool setNotUsed
        {
            set
            {
                this.notUsed = value;
            }
        }
        public int setMouseType
        {
            set
            {
                this.mouseType = value;
            }
        }
        /// <summary>
        /// The setter replaces the text instead of appending to it.
        /// </summary>
        public string SortStr
        {
            get
            {
                return this.sortStr.ToString();
            }
            set
            {
                this.sortStr.Length = 0;
                this.sortStr.Append(value);
            }
        }
        /// <summary>
        /// Returning SortStr means list controls that show items through ToString display this
        /// text.
        /// </summary>
        public override string ToString()
        {
            return this.SortStr;
        }
    }
}
