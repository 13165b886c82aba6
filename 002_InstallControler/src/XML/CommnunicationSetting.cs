/*
 * Reads communication parameters for a given type id from the CommunicationSettings sections of
 * Controller.config through XMLSettingBase. The section name, the TYPE/id attribute pair and the
 * element list are handed to the base before Load runs. Each getter looks up its element by name
 * with GetElmIndex and asks GetTypeIdIndex for the value under the given type id. The GetDefaultOr
 * methods turn a negative result into a fixed default, so callers always get a usable number or
 * flag.
 */
namespace InstallControler.XML
{
    public class CommnunicationSetting : XMLSettingBase
    {
        private string[] separatesDefault = new string[] { "CommunicationSettings" };
        private string[][] attributesDefault = new string[][] { 
                new string[]{"TYPE", "id"} 
            };
        /// <summary>
        /// Each element name here is also passed as a literal to GetElmIndex by one getter below,
        /// including RaedTimeOut, so a name changed in one place must be changed in the other.
        /// </summary>
        private string[][] elementsDefault = new string[][]{
                new string[]{"Changed", "BaudRate", "CharSize", "Parity", "StopBit", "RaedTimeOut", "WriteTimeOut", "ConnectCheck"} 
            };

        public CommnunicationSetting()
        {
            separates   = separatesDefault;
            attributes  = attributesDefault;
            elements    = elementsDefault;

            // Load runs on every construction, after the three tables are set; AppInfoXML creates
            // one instance and reuses it.
            this.Load("Controller.config");
        }

        // ↓↓どのCommunicationSettings、どの要素へアクセスする(get)か
        public int GetChanged(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("Changed"));
        }
        public int GetBaudRate(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("BaudRate"));
        }
        public int GetCharSize(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("CharSize"));
        }
        public int GetParity(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("Parity"));
        }
        public int GetStopBit(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("StopBit"));
        }
        public int GetRaedTimeOut(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("RaedTimeOut"));
        }
        public int GetWriteTimeOut(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("WriteTimeOut"));
        }
        public int GetConnectCheck(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("ConnectCheck"));
        }
        /// <summary>
        /// Flags: 0 or any negative value gives false and any positive value gives true, so a
        /// negative result reads as false.
        /// </summary>
        public bool GetDefaultOrChanged(int _type_id)
        {
            int val = GetChanged(_type_id);
            if (0 >= val)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public int GetDefaultOrBaudRate(int _type_id)
        {
            // Only negative values fall back to the default; 0 is returned as is. Example: -1
            // gives 38400 and 9600 gives 9600. The numeric getters below follow the same rule with
            // their own defaults of 8, 0, 0, 3000 and 500.
            int val = GetBaudRate(_type_id);
            if (0 > val)
            {
                return 38400;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrCharSize(int _type_id)
        {
            int val = GetCharSize(_type_id);
            if (0 > val)
            {
                return 8;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrParity(int _type_id)
        {
            int val = GetParity(_type_id);
            if (0 > val)
            {
                return 0;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrStopBit(int _type_id)
        {
            int val = GetStopBit(_type_id);
            if (0 > val)
            {
                return 0;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrReadTimeOut(int _type_id)
        {
            // Reads the RaedTimeOut element; the default of 3000 applies only to a negative
            // result.
            int val = GetRaedTimeOut(_type_id);
            if (0 > val)
            {
                return 3000;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrWriteTimeOut(int _type_id)
        {
            int val = GetWriteTimeOut(_type_id);
            if (0 > val)
            {
                return 500;
            }
            else
            {
                return val;
            }
        }
        public bool GetDefaultOrConnectCheck(int _type_id)
        {
            int val = GetConnectCheck(_type_id);
            if (0 >= val)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
