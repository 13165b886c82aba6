/*
 * Property bag with a shallow copy: Clone uses MemberwiseClone, so the copy shares the same string
 * references. The constructor sets only MouseType and ParId, and the other properties keep their
 * default values.
 */
using System;

namespace MultiMonitorControler.DriverUninstall
{
    class UninstallParam : ICloneable
    {
        public UninstallParam()
        {
            MouseType = false;
            ParId = "";
        }

        public int Selected { get; set; }
        public bool TypeInstall { get; set; }
        public bool DeviceStarted { get; set; }
        public string InfName { get; set; }
        public string InstId { get; set; }
        public string ParId { get; set; }
        public bool TypeCom { get; set; }
        public string waitInst { get; set; }
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public bool MouseType { get; set; }
    }
}
