/*
 * Copies a text file line by line into a new file, passing each line and the caller's object
 * through a callback and writing whatever string the callback returns. The outcome is read from
 * getResult after construction.
 */
using System.IO;
using System.Diagnostics;

namespace MultiMonitorControler.FileControler
{
    class FileLineCopy
    {
        private bool bResult;

        private bool setResult { set { bResult = value; } }
        public bool getResult { get { return bResult; } }

        public delegate string FileLineCopyCB(string strLine, object ob);

        public FileLineCopy(string fname, string tname,FileLineCopyCB cb, object ob)
        {
            // Failures to open either file happen outside the try and propagate out of the
            // constructor.
            using (StreamReader reader = File.OpenText(fname))
            {
                using (StreamWriter sw1 = File.CreateText(tname))
                {
                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            sw1.WriteLine(cb(line, ob));
                        }
                        setResult = true;
                    }
                    catch
                    {
                        Trace.WriteLine("CATCH: FileLineCopy");
                    }
                }
            }
        }
    }
}
