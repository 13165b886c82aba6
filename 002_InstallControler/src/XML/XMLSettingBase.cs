using System;
using InstallControler.XML.Base;

namespace InstallControler.XML
{
    public class XMLSettingBase : XMLReader
    {
        public XMLSettingBase()
        {
        }
        public void Load(string _fname)
        {
            loadXML(_fname);
        }
        /// <summary>
        /// I'm seeing an error of negative value or out of array
        /// I'm not writing an exception for reducing the number of times
        /// マイナスの値か配列外のエラーが見えています
        /// 試行回数を減らす為に、例外を書いてません。
        /// </summary>
        /// <returns></returns>
        public int GetElmIndex(string _elmNm)
        {
            // Name lookup uses only elements[0]; returns -1 when the name is not listed.
            int ret = -1;
            for (int j = 0 ; j < elements[0].Length; j++)
            {
                if(_elmNm.CompareTo(elements[0][j]) == 0)
                {
                    ret = j;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// I'm seeing an error of negative value or out of array
        /// I'm not writing an exception for reducing the number of times
        /// マイナスの値か配列外のエラーが見えています
        /// 試行回数を減らす為に、例外を書いてません。
        /// </summary>
        /// <returns></returns>
        public int GetTypeIdIndex(int _type_id, int _elm)
        {
            int ret = -1;
            int i = FindTypeIdIndex(_type_id);
            // A negative _elm fails no check here, so indexing values[i][-1] throws.
            if (0 <= i && values.Length > i && values[i].Length > _elm
                && null != values[i][_elm] && values[i][_elm].Length > 0)
            {
                // int.Parse throws on non-numeric text; only empty or missing entries yield -1.
                ret = int.Parse(values[i][_elm].ToString());
            }
            return ret;
        }

        public bool CheckTypeID(int _type_id)
        {
            int ret = FindTypeIdIndexProc(_type_id);
            if (ret < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Compares the decimal text of the id with the stored attribute text, so "07" never
        /// matches 7; returns -1 until a load has succeeded.
        /// </summary>
        private int FindTypeIdIndexProc(int _type_id)
        {
            int ret = -1;
            if (loadState)
            {
                for (int j = 0; j < attributesValues.Length; j++)
                {
                    if (null != attributesValues[j]
                        && _type_id.ToString().CompareTo(attributesValues[j]) == 0)
                    {
                        ret = j;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// I do not have a corresponding type ID
        /// 対応するタイプIDが無い
        /// </summary>
        /// <param name="_type_id"></param>
        /// <returns></returns>
        private int FindTypeIdIndex(int _type_id)
        {
            int ret = FindTypeIdIndexProc(_type_id);
            if (ret < 0 && _type_id != 0)
            {
                ret = FindTypeIdIndexProc(0);
            }
            return ret;
        }
    }
}
