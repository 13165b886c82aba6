/*
 * Reads touch-related settings for a given type id from the SoftwareSettings sections of
 * Controller.config through XMLSettingBase, in the same way the communication settings are read.
 * Sixteen element names are registered, and each has a raw getter that returns GetTypeIdIndex's
 * value. Twelve of them also have a GetDefaultOr wrapper that replaces a negative result with a
 * fixed default. These twelve are the value, minimum and maximum of touch input area, chattering,
 * beep frequency and beep duration. No method here checks a value against its own minimum and
 * maximum, so each of the three is resolved independently.
 */
using ProjectConstants;

using InstallControler.Unmanaged;

namespace InstallControler.XML
{
    public class SoftwareSetting : XMLSettingBase
    {
        private string[] separatesDefault = new string[] { "SoftwareSettings" };
        private string[][] attributesDefault = new string[][] { 
                new string[]{"TYPE", "id"} 
            };
        /// <summary>
        /// The line breaks in this list are layout only: it is a single flat array of sixteen
        /// names, and each name is also the literal passed to GetElmIndex by its getter below.
        /// </summary>
        private string[][] elementsDefault = new string[][]{
                new string[]{"EnableTouch", "Enable3D", 
                             "TouchInputSetting", 
                                 "TouchInputRangeConstSetting", 
                                 "TouchInputArea", "TouchInputAreaMin", "TouchInputAreaMax", 
                                 "TouchChattering", "TouchChatteringMin", "TouchChatteringMax", 
                                 "TouchBeepFreq", "TouchBeepFreqMin", "TouchBeepFreqMax",
                                 "TouchBeepDuration", "TouchBeepDurationMin", "TouchBeepDurationMax"} 
            };

        public SoftwareSetting()
        {
            separates   = separatesDefault;
            attributes  = attributesDefault;
            elements    = elementsDefault;

            // Load runs after the tables above are set, and again on every construction;
            // AppInfoXML creates one instance and reuses it.
            this.Load("Controller.config");
        }

        // ↓↓どのSoftwareSettings、どの要素へアクセスする(get)か
        public int GetEnableTouch(int _type_id)
        {
            // EnableTouch, Enable3D, TouchInputSetting and TouchInputRangeConstSetting have no
            // GetDefaultOr wrapper, so their callers get GetTypeIdIndex's value unchanged,
            // negatives included.
            return GetTypeIdIndex(_type_id, GetElmIndex("EnableTouch"));
        }
        public int GetEnable3D(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("Enable3D"));
        }
        public int GetTouchInputSetting(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchInputSetting"));
        }
        public int GetTouchInputRangeConstSetting(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchInputRangeConstSetting"));
        }
        public int GetTouchInputArea(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchInputArea"));
        }
        public int GetTouchInputAreaMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchInputAreaMin"));
        }
        public int GetTouchInputAreaMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchInputAreaMax"));
        }
        public int GetTouchChattering(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchChattering"));
        }
        public int GetTouchChatteringMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchChatteringMin"));
        }
        public int GetTouchChatteringMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchChatteringMax"));
        }
        public int GetTouchBeepFreq(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepFreq"));
        }
        public int GetTouchBeepFreqMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepFreqMin"));
        }
        public int GetTouchBeepFreqMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepFreqMax"));
        }
        public int GetTouchBeepDuration(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepDuration"));
        }
        public int GetTouchBeepDurationMin(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepDurationMin"));
        }
        public int GetTouchBeepDurationMax(int _type_id)
        {
            return GetTypeIdIndex(_type_id, GetElmIndex("TouchBeepDurationMax"));
        }
        /// <summary>
        /// As with the communication defaults, only a negative value is replaced and 0 is kept.
        /// Here the area falls back to 0, its minimum to 1 and its maximum to 32767. Example: -1
        /// gives 0 and 500 gives 500.
        /// </summary>
        public int GetDefaultOrTouchInputArea(int _type_id)
        {
            int val = GetTouchInputArea(_type_id);
            if (0 > val)
            {
                return 0;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchInputAreaMin(int _type_id)
        {
            int val = GetTouchInputAreaMin(_type_id);
            if(0 > val)
            {
                return 1;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchInputAreaMax(int _type_id)
        {
            int val = GetTouchInputAreaMax(_type_id);
            if (0 > val)
            {
                return 32767;
            }
            else
            {
                return val;
            }
        }
        /// <summary>
        /// Chattering defaults are a value of 0, a minimum of 0 and a maximum of 65535, each used
        /// only for a negative result.
        /// </summary>
        public int GetDefaultOrTouchChattering(int _type_id)
        {
            int val = GetTouchChattering(_type_id);
            if (0 > val)
            {
                return 0;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchChatteringMin(int _type_id)
        {
            int val = GetTouchChatteringMin(_type_id);
            if (0 > val)
            {
                return 0;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchChatteringMax(int _type_id)
        {
            int val = GetTouchChatteringMax(_type_id);
            if (0 > val)
            {
                return 65535;
            }
            else
            {
                return val;
            }
        }
        /// <summary>
        /// Beep frequency defaults are a value of 1000, a minimum of 37 and a maximum of 32767.
        /// </summary>
        public int GetDefaultOrTouchBeepFreq(int _type_id)
        {
            int val = GetTouchBeepFreq(_type_id);
            if (0 > val)
            {
                return 1000;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchBeepFreqMin(int _type_id)
        {
            int val = GetTouchBeepFreqMin(_type_id);
            if (0 > val)
            {
                return 37;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchBeepFreqMax(int _type_id)
        {
            int val = GetTouchBeepFreqMax(_type_id);
            if (0 > val)
            {
                return 32767;
            }
            else
            {
                return val;
            }
        }
        /// <summary>
        /// Beep duration defaults are a value of 55, a minimum of 1 and a maximum of 5000. Each
        /// default is picked on its own, so a file that gives only a maximum still gets the fixed
        /// value and minimum.
        /// </summary>
        public int GetDefaultOrTouchBeepDuration(int _type_id)
        {
            int val = GetTouchBeepDuration(_type_id);
            if (0 > val)
            {
                return 55;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchBeepDurationMin(int _type_id)
        {
            int val = GetTouchBeepDurationMin(_type_id);
            if(0 > val)
            {
                return 1;
            }
            else
            {
                return val;
            }
        }
        public int GetDefaultOrTouchBeepDurationMax(int _type_id)
        {
            int val = GetTouchBeepDurationMax(_type_id);
            // A configured maximum of 0 is returned as 0, because only negative values fall back.
            if (0 > val)
            {
                return 5000;
            }
            else
            {
                return val;
            }
        }
    }
}
