/*
 * Reads integer settings for each controller type from Controller.config in the executable's
 * directory. The constructor fills the base reader's lookup tables and then loads the file: one
 * HardwareSettings section, TYPE elements keyed by their id attribute, and a fixed list of child
 * element names. Each Get method turns an element name into its position in that list with
 * GetElmIndex, then passes that position and a type id to GetTypeIdIndex, which returns the parsed
 * value or -1. The GetDefaultOr methods replace any negative result with a fixed fallback.
 */
namespace InstallControler.XML
{
    public class HardwareSetting : XMLSettingBase
    {
        /// <summary>
        /// loadAttributes looks only at separates[0], the element under the root that holds the
        /// TYPE entries.
        /// </summary>
        string[] separatesDefault = 
        {
            "HardwareSettings"
        };
        /// <summary>
        /// A TYPE element's id attribute becomes its type id; only the first attributesMax (4 by
        /// default) TYPE elements that carry an id are stored.
        /// </summary>
        string[][] attributesDefault =
        {
            new string[] { "TYPE", "id" }
        };
        /// <summary>
        /// Order matters: GetElmIndex returns a position in this list, and each TYPE's loaded
        /// values are stored in the same order, so inserting or moving a name shifts the indexes of
        /// every name after it.
        /// </summary>
        string[][] elementsDefault =
        {
            new string[]{
                "ComConnectCheck", // if set (not set) connection confirmation of COM port 2012.12.20
                "TPMaintenanceExec", // if "1"  TPMaintenance 2012.06.14
                "DUS_SPRate", //Minimum value of device 2010.12.10
                "DUS_SPRateMin",   //Resistance variable value throttle 2011.10.18
                "DUS_SPRateMax",   //Resistance variable value throttle 2011.10.18
                "DUS_SPI_M0_Freq",   //Resistance variable value throttle 2012.02.08
                "DUS_SPI_M0_FreqMin",   //Resistance variable value throttle 2012.02.08
                "DUS_SPI_M0_FreqMax",   //Resistance variable value throttle 2012.02.08
                "DUS_SPI_M1_Freq",   //Resistance variable value throttle 2012.02.08
                "DUS_SPI_M1_FreqMin",   //Resistance variable value throttle 2012.02.08
                "DUS_SPI_M1_FreqMax",   //Resistance variable value throttle 2012.02.08
                "SOLRAREL_SPNormal", // SOLRAREL DUS-SPEED normal
                "SOLRAREL_SPSlow",   // SOLRAREL DUS-SPEED slow
                "SOLRAREL_SPValue",    //Resistance variable value speed adjustment later SOLRAREL 2012.05.26 
                "SOLRAREL_SPValueMin",   //Resistance variable value throttle 2011.10.18
                "SOLRAREL_SPValueMax"    //Resistance variable value throttle 2011.10.18
            }
        };



        public HardwareSetting()
        {
            // The tables must be assigned before Load, because loadAttributes reads separates,
            // attributes and elements while parsing.
            separates = separatesDefault;
            attributes = attributesDefault;
            elements = elementsDefault;
            // If the file is missing or fails to load, loadState ends false and every plain Get
            // method returns -1.
            Load("Controller.config");
        }
        /// <summary>
        /// A type id with no TYPE entry falls back to the entry whose id is 0, if there is one; an
        /// element that is absent or empty in the chosen entry gives -1.
        /// </summary>
        public int GetComConnectCheck(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("ComConnectCheck"));
        }
        public int GetTPMaintenanceExec(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TPMaintenanceExec"));
        }
        public int GetDUS_SPRate(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPRate"));
        }
        public int GetDUS_SPRateMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPRateMin"));
        }
        public int GetDUS_SPRateMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPRateMax"));
        }
        public int GetDUS_SPI_M0_Freq(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M0_Freq"));
        }
        public int GetDUS_SPI_M0_FreqMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M0_FreqMin"));
        }
        public int GetDUS_SPI_M0_FreqMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M0_FreqMax"));
        }
        public int GetDUS_SPI_M1_Freq(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M1_Freq"));
        }
        public int GetDUS_SPI_M1_FreqMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M1_FreqMin"));
        }
        public int GetDUS_SPI_M1_FreqMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("DUS_SPI_M1_FreqMax"));
        }
        /// <summary>
        /// The SOLRAREL values have no GetDefaultOr form here, so callers receive -1 directly when
        /// a value is unset.
        /// </summary>
        public int GetSOLRAREL_SPNormal(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("SOLRAREL_SPNormal"));
        }
        public int GetSOLRAREL_SPSlow(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("SOLRAREL_SPSlow"));
        }
        public int GetSOLRAREL_SPValue(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("SOLRAREL_SPValue"));
        }
        public int GetSOLRAREL_SPValueMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("SOLRAREL_SPValueMin"));
        }
        public int GetSOLRAREL_SPValueMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("SOLRAREL_SPValueMax"));
        }
        /// <summary>
        /// If type 3 has no TYPE entry and type 0 lacks DUS_SPRate, the lookup gives -1 and this
        /// returns 0; a stored 12 is returned unchanged, and a negative number written in the file
        /// is replaced by 0 as well.
        /// </summary>
        public int GetDefaultOrDUS_SPRate(int _type_id)
        {
            int ret = GetDUS_SPRate(_type_id);
            if (ret < 0)
            {
                return 0;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPRateMin(int _type_id)
        {
            int ret = GetDUS_SPRateMin(_type_id);
            if (ret < 0)
            {
                return 0;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPRateMax(int _type_id)
        {
            int ret = GetDUS_SPRateMax(_type_id);
            if (ret < 0)
            {
                // The lower fallback is 0 and this one is 255, so an unset range reads as 0 to
                // 255.
                return 255;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPI_M0_Freq(int _type_id)
        {
            int ret = GetDUS_SPI_M0_Freq(_type_id);
            if (ret < 0)
            {
                return 0;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPI_M0_FreqMin(int _type_id)
        {
            int ret = GetDUS_SPI_M0_FreqMin(_type_id);
            if (ret < 0)
            {
                // Together with the 65535 fallback for the maximum, an unset M0 range reads as 23
                // to 65535.
                return 23;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPI_M0_FreqMax(int _type_id)
        {
            int ret = GetDUS_SPI_M0_FreqMax(_type_id);
            if (ret < 0)
            {
                return 65535;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPI_M1_Freq(int _type_id)
        {
            int ret = GetDUS_SPI_M1_Freq(_type_id);
            if (ret < 0)
            {
                return 0;
            }
            return ret;
        }
        /// <summary>
        /// M1 uses the same 0, 23 and 65535 fallbacks as M0.
        /// </summary>
        public int GetDefaultOrDUS_SPI_M1_FreqMin(int _type_id)
        {
            int ret = GetDUS_SPI_M1_FreqMin(_type_id);
            if (ret < 0)
            {
                return 23;
            }
            return ret;
        }
        public int GetDefaultOrDUS_SPI_M1_FreqMax(int _type_id)
        {
            int ret = GetDUS_SPI_M1_FreqMax(_type_id);
            if (ret < 0)
            {
                return 65535;
            }
            return ret;
        }
    }
}
