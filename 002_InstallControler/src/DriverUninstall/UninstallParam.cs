/*
 * Holds the settings for uninstalling one device as plain get/set properties. The constructor sets
 * only MouseType to false and ParId to empty, leaving the other strings null.
 */
using System;

namespace InstallControler.DriverUninstall
{
    public class UninstallParam : ICloneable
    {
        // コンストラクタ
        public UninstallParam()
        {
            this.MouseType = false;
            this.ParId = "";
        }

        // プロパティ
        public Int32 Selected { get; set; }
        public Boolean TypeInstall { get; set; }
        public Boolean DeviceStarted { get; set; }
        public String InfName { get; set; }
        public String InstId { get; set; }
        public String ParId { get; set; }
        public Boolean TypeCom { get; set; }
        public String waitInst { get; set; }
        public object Clone()
        {
            // MemberwiseClone gives a shallow copy of every property.
            return this.MemberwiseClone();
        }
        public Boolean MouseType { get; set; }
    }
}
