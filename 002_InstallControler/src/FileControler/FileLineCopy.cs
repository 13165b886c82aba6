/*
 * Copies a text file line by line through a callback that may rewrite each line, and records
 * whether every line was written.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace InstallControler.FileControler {
    class FileLineCopy {
        bool bResult = false;
        bool setResult { set { this.bResult = value; } }
        public bool getResult { get { return (this.bResult); } }
        public delegate String FileLineCopyCB(String strLine, Object ob);
        public FileLineCopy(String fname, String tname, FileLineCopyCB cb, Object ob) {
            // Opening or creating either file happens outside the try, so those errors reach the
            // caller.
            using (StreamReader sr = File.OpenText(fname)) {
                using (StreamWriter sw = File.CreateText(tname)) {
                    try {
                        String line;
                        while ((line = sr.ReadLine()) != null) {
                            sw.WriteLine(cb(line, ob));
                        }
                        // Set only after the last line is written, so getResult stays false if any
                        // read, callback or write throws.
                        this.setResult = true;
                    } catch {
                        Trace.WriteLine("CATCH: FileLineCopy");
                    }
                }
            }
        }
    }
}
