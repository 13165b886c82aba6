using System;

namespace MultiMonitorControler.Panels.Event.BasicSettingEvent
{
    /// <summary>
    /// Start and finish flags shared by each setting group in a settings-change event.
    /// </summary>
    public class EvInfoBase
    {
        // constructor
        public EvInfoBase()
        {
            start = false;
            finish = false;
        }

        /// <summary>
        /// start
        /// </summary>
        public bool start{ get; set; }
        /// <summary>
        /// finish
        /// </summary>
        public bool finish { get; set; }
    }

    /// <summary>
    /// One optional setting value; used tells whether any of the three setters was called.
    /// </summary>
    public class EvInfoValue
    {
        // constructor
        public EvInfoValue()
        {
            // While used is false, the getters return -1, "" and false.
            used = false;
        }

        /// <summary>
        /// used
        /// </summary>
        public bool used { get; set; }
        // used=falseで intValue=-1
        private int intValue = -1;
        // set: used=true
        /// <summary>
        /// intValue
        /// </summary>
        public int iValue
        { 
            get
            {
                return intValue;
            }
            set
            {
                // Any setter marks the value as used, even if it writes the default back.
                intValue = value;
                used = true;
            }
        }
        // used=falseで stringValue=""
        private string stringValue = "";
        /// <summary>
        /// stringValue
        /// </summary>
        public string sValue
        { 
            get
            {
                return stringValue;
            }
            set
            {
                stringValue = value;
                used = true;
            }
        }
        // used=falseで boolValue=false
        private bool boolValue = false;
        /// <summary>
        /// boolValue
        /// </summary>
        public bool bValue
        {
            get
            {
                return boolValue;
            }
            set
            {
                boolValue = value;
                used = true;
            }
        }
    }

    /// <summary>
    /// class SWSetting:timing send event
    /// </summary>
    public class EvInfoSWSetting : EvInfoBase
    {
        // constructor
        public EvInfoSWSetting()
        {
            // Every value is created up front, so a handler can test used without checking for
            // null.
            invertedX  = new EvInfoValue();
            invertedY  = new EvInfoValue();
            touchOn    = new EvInfoValue();
            rotation   = new EvInfoValue();
        }

        /// <summary>
        /// invertedX
        /// </summary>
        public EvInfoValue invertedX { get; set; }
        /// <summary>
        /// invertedY
        /// </summary>
        public EvInfoValue invertedY { get; set; }
        /// <summary>
        /// touchOn
        /// </summary>
        public EvInfoValue touchOn { get; set; }
        /// <summary>
        /// rotation
        /// </summary>
        public EvInfoValue rotation { get; set; }
    }

    /// <summary>
    /// class HWSetting:timing send event
    /// </summary>
    public class EvInfoHWSetting : EvInfoBase
    {
        // constructor
        public EvInfoHWSetting()
        {
            baudRate = new EvInfoValue();
        }

        /// <summary>
        /// baudRate
        /// </summary>
        public EvInfoValue baudRate { get; set; }
    }

    /// <summary>
    /// class ComSetting:timing send event
    /// </summary>
    public class EvInfoComSetting : EvInfoBase
    {
        // constructor
        public EvInfoComSetting()
        {
            baudRate = new EvInfoValue();
            charSize = new EvInfoValue();
            parity = new EvInfoValue();
            stopBit = new EvInfoValue();
        }

        /// <summary>
        /// baudRate
        /// </summary>
        public EvInfoValue baudRate { get; set; }
        /// <summary>
        /// charSize
        /// </summary>
        public EvInfoValue charSize { get; set; }
        /// <summary>
        /// parity
        /// </summary>
        public EvInfoValue parity { get; set; }
        /// <summary>
        /// stopBit
        /// </summary>
        public EvInfoValue stopBit { get; set; }
    }

    /// <summary>
    /// basicSettingEvent
    /// </summary>
    public class BasicSettingEvent : System.EventArgs
    {
        /// <summary>
        /// basicSettingEvent
        /// </summary>
        public BasicSettingEvent()
        {
            // All three groups always exist; a sender fills in only the values it changes.
            evInfoSWSetting = new EvInfoSWSetting();
            evInfoHWSetting = new EvInfoHWSetting();
            evInfoComSetting = new EvInfoComSetting();
        }

        /// <summary>
        /// evInfoSWSetting
        /// </summary>
        public EvInfoSWSetting evInfoSWSetting { get; set; }
        /// <summary>
        /// evInfoHWSetting
        /// </summary>
        public EvInfoHWSetting evInfoHWSetting { get; set; }
        /// <summary>
        /// evInfoComSetting
        /// </summary>
        public EvInfoComSetting evInfoComSetting { get; set; }
    }
}
