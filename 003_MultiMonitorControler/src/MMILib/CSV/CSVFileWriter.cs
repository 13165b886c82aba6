/*
 * Turns an array of objects into CSV text by reflection and writes it to a file in one step. One
 * shared writer, made on the first getInstance call, holds the line ending, the text encoding and
 * the field separator. Each write reads all three, so changing a property affects every later
 * write. The header row comes from the public properties of the first entity's type, renamed where
 * a CSVPropertyNameAttribute gives a name. Each entity then adds one row of those properties'
 * values in the same order.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

namespace MMILib.CSV
{
    public class CSVFileWriter
    {

        private static CSVFileWriter _instance = null;

        private string carridgeReturn = "\r\n";

        public string CarridgeReturn
        {
            get { return carridgeReturn; }
            set { carridgeReturn = value; }
        }


        private System.Text.Encoding charcterEncoding = System.Text.Encoding.GetEncoding("Shift-JIS");

        public System.Text.Encoding CharcterEncoding
        {
            get { return charcterEncoding; }
            set { charcterEncoding = value; }
        }



        private string splitter = ",";

        public string Splitter
        {
            get { return splitter; }
            set { splitter = value; }
        }


        /// <summary>
        /// The constructor is private, so getInstance is the only way to obtain a writer.
        /// </summary>
        private CSVFileWriter()
        {
        }


        public static CSVFileWriter getInstance()
        {
            if (_instance == null)
            {
                _instance = new CSVFileWriter();
            }
            return _instance;
        }


        public void write(object[] entities, string path)
        {

            // An empty array returns at once, before any file is created or replaced.
            if (entities.Length < 1)
            {
                return;
            }





            StringBuilder strBuilder = new StringBuilder();




            System.Type type = entities[0].GetType();


            // The property list is read once from the first entity and reused for the header and
            // for every row, so columns line up by position.
            System.Reflection.PropertyInfo[] propInfos = type.GetProperties();


            // splt is empty before the first column and holds the separator after it, so
            // properties A, B and C give the header A,B,C followed by the line ending.
            string splt = "";
            for (int j = 0; j < propInfos.Length; j++)
            {

                strBuilder.Append(splt);

                System.Reflection.PropertyInfo prop = propInfos[j];

                object[] atts = prop.GetCustomAttributes(typeof(CSVPropertyNameAttribute), false);
                string val = null;
                // If the property carries several of these attributes, the last one's Name wins; a
                // null Name leaves val null, and the property's own name is used instead.
                foreach (object att in atts)
                {
                    try
                    {
                        CSVPropertyNameAttribute nameAttribute = (CSVPropertyNameAttribute)att;
                        val = nameAttribute.Name;
                    }
                    catch
                    {
                    }

                }

                if (val != null)
                {
                    strBuilder.Append(val);
                }
                else
                {
                    strBuilder.Append(prop.Name);
                }

                splt = splitter;

            }
            strBuilder.Append(carridgeReturn);

            foreach (object entity in entities)
            {
                splt = "";
                for (int i = 0; i < propInfos.Length; i++)
                {



                    strBuilder.Append(splt);

                    System.Reflection.PropertyInfo prop = propInfos[i];



                    // Each value is written as its ToString text, a null one as empty. A value that
                    // holds the separator, a quote or a line break is quoted, its quotes doubled.
                    string text = Convert.ToString(prop.GetValue(entity, null));
                    bool quote = text.Contains(splitter) || 0 <= text.IndexOfAny(new char[] { '"', '\r', '\n' });
                    // Example with the default comma: a,b is written as "a,b", and say "hi" is
                    // written as "say ""hi""", while plain text stays unquoted.
                    strBuilder.Append(quote ? "\"" + text.Replace("\"", "\"\"") + "\"" : text);

                    splt = splitter;
                }
                strBuilder.Append(carridgeReturn);
            }


            FileStream fs = null;
            try
            {
                // File.Create makes the file or replaces an existing one at path.
                fs = File.Create(path);
                // The whole text is encoded at once with the current encoding, and
                // Encoding.GetBytes emits no byte order mark.
                byte[] buf = this.charcterEncoding.GetBytes(strBuilder.ToString());
                fs.Write(buf, 0, buf.Length);
            }
            catch (Exception)
            {
                // The caller learns that the file was not written.
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

        }


    }
}
