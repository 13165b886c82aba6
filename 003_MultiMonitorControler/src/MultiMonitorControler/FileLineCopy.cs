/*
 * Copies a text file line by line into a new file, passing each line plus a caller-supplied object
 * through a callback and writing whatever the callback returns. All the work happens in the
 * constructor. getResult is true only when the whole loop finished. Exceptions thrown while
 * opening either file are not caught and reach the caller.
 */
using System;
using System.IO;


namespace MultiMonitorControler
{
    class FileLineCopy
    {
        bool bResult = false;
        private bool setResult
        {
            set
            {
                bResult = value;
            }
        }

        public bool getResult
        {
            get
            {
                return (bResult);
            }
        }

        public FileLineCopy(string fname, string tname, FileLineCopyCB cb, object ob)
        {
            using (StreamReader sr = File.OpenText(fname))
            {
                // CreateText overwrites any existing file at tname.
                using (StreamWriter sw = File.CreateText(tname))
                {
                    try
                    {
                        String strLine;
                        // ReadLine returns null at end of file, which ends the loop; an empty
                        // source gives an empty target and a true result.
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            sw.WriteLine(cb(strLine, ob));
                        }
                        setResult = true;
                    }
                    catch
                    {
                        // An exception from the callback or a write stops the copy and leaves
                        // bResult false; the lines already written stay in the target.
                        ;
                    }
                }
            }
        }


        public delegate string FileLineCopyCB(string strLine, object ob);


    }
}
