using System.Collections.Generic;
using MultiMonitorControler;
using Calibration;
using Calibration.DriverCommunication;

namespace MonitorMappingControler
{
    /// <summary>
    /// Maps touch devices to monitors for ExecuteMonitorMapping.exe. Each call leaves its result
    /// in finishState: 1 done, 1000 cancelled by the user, -1 failed.
    /// </summary>
    public class ExecuteMonitorMapping : ExecuteBase
    {
        private int pFinishState = -1;

        public int finishState
        {
            get { return pFinishState; }
            set { pFinishState = value; }
        }

        /// <summary>
        /// The device named, or with none every touch device of parts type 4.
        /// </summary>
        private string[] Targets(string dev)
        {
            if (0 < dev.Length)
            {
                return new string[] { dev };
            }
            int[] partsType = { 4 };
            List<string> targets = new List<string>();
            for (int i = 0; i < dlCtl.getDeviceCount(); i++)
            {
                string inst = dlCtl.getIndexToInstId(i);
                if (!dlCtl.getIndexToNotUsed(i) && partsType[0] == new DriverRegAccessParts(inst, "").FindPartsType(partsType))
                {
                    targets.Add(inst);
                }
            }
            return targets.ToArray();
        }

        private MonitorMappingMain Mapping(string dev)
        {
            string[] targets = Targets(dev);
            TPSettingData tpSettingData = new TPSettingData();
            tpSettingData.UPDATE();
            MonitorMappingMain monMapping = new MonitorMappingMain(targets.Length, targets, tpSettingData.Count, tpSettingData.MakeDisplayList(), tpSettingData.MakeMonitorList());
            monMapping.SOLRAREL_AdjustmentMode = ConditionSOLRAREL;
            return monMapping;
        }

        /// <summary>
        /// The mapping screens: the user touches each monitor with its devices and presses Enter.
        /// </summary>
        public void ExMapEntry(string dev)
        {
            try
            {
                MonitorMappingMain monMapping = Mapping(dev);
                monMapping.Entry();
                if (monMapping.Start())
                {
                    monMapping.Update();
                    finishState = 1;
                }
                else
                {
                    finishState = monMapping.UserCancel ? 1000 : -1;
                }
                monMapping.Close();
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: ExecuteMonitorMapping::ExMapEntry()");
                finishState = -1;
            }
        }

        /// <summary>
        /// Removes the devices' monitor and mapping and tells each device.
        /// </summary>
        public void ExMapClear(string dev)
        {
            try
            {
                foreach (string target in Targets(dev))
                {
                    DriverRegAccessParts regAccess = new DriverRegAccessParts(target, CalibrationCnst.REG_PARTS);
                    regAccess.DeleteRegEntry("MonitorSymbol");
                    regAccess.DeleteRegEntry("MonitorMapping");
                    TouchDevice device = new TouchDevice(target);
                    if (device.Start())
                    {
                        device.SendMonitorMappingChanged();
                        device.Finish();
                    }
                }
                finishState = 1;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: ExecuteMonitorMapping::ExMapClear()");
                finishState = -1;
            }
        }

        /// <summary>
        /// Brings the stored mappings up to date with the desktop, with no screens.
        /// </summary>
        public void ExMapEntry2(string dev)
        {
            try
            {
                MonitorMappingMain monMapping = Mapping(dev);
                monMapping.Entry();
                monMapping.UpdateMonitorMapping();
                monMapping.Close();
                finishState = 1;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: ExecuteMonitorMapping::ExMapEntry2()");
                finishState = -1;
            }
        }
    }
}
