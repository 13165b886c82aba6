/*
 * Carries the settings of one install or uninstall request as a set of freely settable properties,
 * starting from neutral defaults assigned in the constructor. Clone duplicates an instance so that
 * one request's values can be varied without touching another's.
 */
using System;

namespace InstallControler.DriverInstall
{
    public class InstallParam : System.ICloneable
    {
        public InstallParam()
        {
            // Selected and TargetType start at -1 and every flag starts at false. The strings
            // start empty, not null, so their Length can be read without a null check.
            this.Selected           = -1;
            this.TypeInstall        = false;
            this.DeviceStarted      = false;
            this.InfName            = "";
            this.InstId             = "";
            this.TypeCom            = false;
            this.NewMoniID          = 0; //0:レガシードライバ 1〜:WDFドライバ
            this.waitInst           = "";
            this.TargetSingle       = false;
            this.TargetType         = -1;
            this.ComConnect         = false;
            this.MouseType          = false;//true:Mouse false:Hid
            this.ParId              = ""; //InstIdより1階層上のId（ID†&）
            this.UninstallMode      = false;
            this.Cancel             = false;
        }

        #region //属性------------------------------------------------
        public int Selected
        {
            set;
            get;
        }
        public bool TypeInstall
        {
            set;
            get;
        }
        public bool DeviceStarted
        {
            set;
            get;
        }
        public string InfName
        {
            set;
            get;
        }
        public string InstId
        {
            set;
            get;
        }
        public bool TypeCom
        {
            set;
            get;
        }
        public int NewMoniID
        {
            set;
            get;
        }
        public string waitInst
        {
            set;
            get;
        }
        public bool TargetSingle
        {
            set; 
            get;
        }
        public int TargetType
        {
            set;
            get;
        }
        public bool ComConnect
        {
            set;
            get;
        }
        public bool UninstallMode
        {
            set; 
            get;
        }
        public bool Cancel
        {
            set;
            get;
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, which is a full copy here: every property is an
        /// int, a bool or a string, and strings are immutable. The copy is returned as object, so
        /// callers cast it back to InstallParam.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public bool MouseType
        {
            set;
            get;
        }

        public string ParId
        {
            set;
            get;
        }
        #endregion //属性------------------------------------------------
    }
}
