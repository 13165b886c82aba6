using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace InstallControler.XML.Base
{
    /// <summary>
    /// Base for XML settings: subclasses fill separates, attributes and elements before loading,
    /// and read results from attributesValues and values by slot.
    /// </summary>
    public class XMLReader
    {
        private string xmlPathValue;
        protected XElement rootEl;

        /// <summary>
        /// Caps how many type-id entries are kept; slots past this count are dropped.
        /// </summary>
        public int attributesMax = 4; //If you change, on the derivative side

        public XMLReader()
        {
        }

        public bool loadState { get; set; }
        public string xmlPath
        {
            get { return xmlPathValue; }
            set
            {
                xmlPathValue = value;
                InstallControler.FileControler.FileIO fi = new InstallControler.FileControler.FileIO(xmlPathValue);
                // loadState only means the file exists here; loadXML later overwrites it with the
                // parse result.
                loadState = fi.getExists;
            }
        }

        /// <summary>
        /// The string of separating corresponding XML, into XMLReader
        /// 対応するXMLの区切りの文字列, XMLReader内に保存
        /// (Set or not set) 　(設定する or しない)
        /// </summary>
        public string[] separates { get; set; }

        /// <summary>
        /// The string of tags corresponding XML, into XMLReader
        /// 対応するXMLのタグの文字列, XMLReader内に保存
        /// (Set or not set) 　(設定する or しない)
        /// </summary>
        public string[][] attributes { get; set; } //attributes[type-id][xml tag] ですn

        /// <summary>
        /// The string of elements corresponding XML, into XMLReader
        /// 対応するXMLの要素の文字列, XMLReader内に保存
        /// (Set or not set) 　(設定する or しない)
        /// </summary>
        public string[][] elements { get; set; } //elements[type-id][xml element] ですn
        public string[] attributesValues { get; set; } //attributesValues[type-id] ですn
        public string[][] values { get; set; } //values[type-id][xml element] ですn

        /// <summary>
        /// Read the XML, save to values
        /// XMLを読込み、valuesに保存
        /// </summary>
        /// <param name="_fname"></param>
        /// <returns>the result of loading</returns>
        public bool loadXML(string _fname)
        {
            bool ret = false;
            try
            {
                initReader(_fname);

                // False when the path could not be built or the file is missing, so ret stays
                // false.
                if (loadState)
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are ignored and no resolver is set, so the file cannot pull in external
                    // entities.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    settings.IgnoreWhitespace = true;
                    using (XmlReader reader = XmlReader.Create(xmlPath, settings))
                    {
                        rootEl = XElement.Load(reader);
                    }
                    if (rootEl != null)
                        ret = loadAttributes(rootEl);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("CATCH: XMLReader::loadXML() " + e.Message);
                ret = false;
            }
            // After loading, loadState is true only when parsing and reading attributes both
            // succeeded.
            loadState = ret;
            return ret;
        }

        /// <summary>
        /// The path of the xml file is composed of the modules executed and the file name
        /// 実行されたモジュールと、ファイル名とで、xmlファイルのパスを組み立てる
        /// </summary>
        /// <param name="_fname">File name / ファイル名</param>
        private void initReader(string _fname)
        {
            loadState = false;
            try
            {
                String[] commands = System.Environment.GetCommandLineArgs();
                // Builds the path from the folder of argument 0, the running program, so the file
                // is found beside the program whatever the current directory is.
                xmlPath = System.IO.Path.GetDirectoryName(commands[0]) + @"\" + _fname;
            }
            catch (Exception e)
            {
                Trace.WriteLine("CATCH: XMLReader::initReader() " + e.Message);
            }
        }

        /// <summary>
        /// For each type ID attribute under the separator, it reads the values of the corresponding elements
        /// 区切りの下のタイプID属性ごとに、対応するエレメントの値を読み込む
        /// ！Method has depended on the attribute.
        /// ！メソッドには属性が依存しています
        /// </summary>
        /// <param name="_root">Root xml / ルートxml</param>
        /// <returns></returns>
        private bool loadAttributes(XElement _root)
        {
            bool ret = false;
            try
            {
                // Null when the separator element is absent; then every slot keeps its empty
                // defaults and the load still counts as successful.
                XElement separateEl = _root.Element(separates[0]);
                int k = 0;
                attributesValues = new string[attributesMax];
                values = new string[attributesMax][];
                // Every slot starts as "" with one empty value, so later lookups see blanks rather
                // than nulls.
                for (int typeid = 0; typeid < attributesMax; typeid++)
                {
                    attributesValues[typeid] = "";
                    values[typeid] = new string[1];
                    values[typeid][0] = "";
                }

                // attributes and elements are parallel: attributes[i] is {tag, id attribute} and
                // elements[i] lists child names for that tag.
                for (int i = 0; i < attributes.Length && k < attributesMax; i++)
                { // Type-Id Max
                    if (separateEl != null)
                    {
                        foreach (var el in separateEl.Elements(attributes[i][0]))
                        {
                            XAttribute type_id = el.Attribute(attributes[i][1]);
                            // Entries without the id attribute are skipped and do not use a slot.
                            if (type_id != null)
                            {
                                attributesValues[k] = type_id.Value;
                                values[k] = new string[elements[i].Length];
                                for (int j = 0; j < elements[i].Length; j++)
                                {
                                    // Missing child elements become "", which the lookup side
                                    // treats as unset.
                                    values[k][j] = element2String(el.Element(elements[i][j]));
                                }
                                k++;
                                // Stops reading once all slots are full; the outer loop then
                                // ends too, so further tags are not read.
                                if (k >= attributesMax)
                                    break;
                            }
                        }
                    }
                }
                ret = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("CATCH: XMLReader::loadAttributes() " + e.Message);
            }
            return ret;
        }

        private string element2String(XElement _e)
        {
            string ret = "";
            try
            {
                if (_e != null)
                {
                    ret = _e.Value;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("CATCH: XMLReader::element2String() " + e.Message);
                ret = "";
            }
            return ret;
        }

        private int element2Int(XElement _e)
        {
            int ret = -1;
            try
            {
                if (_e != null)
                {
                    // Unparsable text makes TryParse leave 0, not -1; -1 stays only for a missing
                    // element.
                    Int32.TryParse(_e.Value, out ret);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("CATCH: XMLReader::element2Int() " + e.Message);
                ret = -1;
            }
            return ret;
        }
    }
}
