/*
 * Opens, closes, reads and writes a device through native calls inherited from
 * DriverReadWriteBase. An open flag in state lets Read and Write reach the device only after a
 * successful Open. Read pulls a maxSize byte buffer from ctl_dev_read2 and copies it into readData
 * as chars, with the length in readSize. Write packs cWriteData into a zero-padded maxSize buffer
 * and records writeSize on success. Each method traces its steps, catches any exception and
 * reports failure as false.
 */
using System.Diagnostics;

namespace Calibration.DriverCommunication
{
    public class DriverReadWrite : DriverReadWriteBase
    {
        public DriverReadWrite(string _name)
            : base(_name)
        {
            // デバイスファイルオープンタイプ
            overlapped = true;
        }
        public bool Open()
        {
            Trace.WriteLine("TRACE: DriverReadWrite::Open()");
            // 戻り値
            bool rt = false;
            try
            {
                rt = ctl_dev_open(this.name);   // call native c
                if (rt)
                {
                    // state 1 marks the device open; Close, Read and Write all check for it.
                    state = 1;
                }
                else
                {
                    state = 0;
                }
                Trace.WriteLine("TRACE: DriverReadWrite::Open()=" + rt.ToString() + " fname=" + this.name);
            }
            catch
            {
                Trace.WriteLine("CATCH: DriverReadWrite::Open()");
                rt = false;
            }
            return rt;
        }
        public bool Close()
        {
            Trace.WriteLine("TRACE: DriverReadWrite::Close()");
            // 戻り値
            bool rt = false;
            try
            {
                // The native close runs only when open, and the finally resets state to 0 even if
                // the close throws.
                if (state == 1)
                {
                    rt = ctl_dev_close();   // call native c
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: DriverReadWrite::Close()");
                rt = false;
            }
            finally
            {
                state = 0;
            }
            return rt;
        }
        public bool Read()
        {
            Trace.WriteLine("TRACE: DriverReadWrite::Read() ################################## in");
            // 戻り値
            bool rt = false;
            // readSize is cleared first, so a failed or empty read reports 0.
            readSize = 0;
            try
            {
                if (1 == state)
                {
                    byte[] lBufData = new byte[this.maxSize];
                    // rt is the native result and is returned as is, whether or not any bytes get
                    // copied below.
                    rt = ctl_dev_read2(ref lBufData);

                    char[] samp = readCheckData; 
                    if (readCheckData == null)
                        samp = new char[1];
                    Trace.WriteLine("TRACE: READ SAMP=" + Byte2HexString(samp, samp.Length));
                    
                    Trace.WriteLine("TRACE: READ DATA="+ 
                        ((lBufData == null )? "" :DriverReadWrite.Byte2HexString(lBufData, lBufData.Length)));
                    Trace.WriteLine("TRACE: READ SIZE=0x"+
                        ((lBufData == null )? "0" : lBufData.Length.ToString("X2")));
                    // readData is replaced only when bytes come back, so after an empty read it
                    // still holds the previous data while readSize is 0.
                    if (lBufData != null && 0 < lBufData.Length)
                    {
                        readSize = lBufData.Length;
                        readData = new char[lBufData.Length];
                        for (int i = 0; i < lBufData.Length; i++)
                        {
                            // Each byte widens to a char in the range 0 to 255.
                            readData[i] = (char)lBufData[i];
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("TRACE: DriverReadWrite::Read() Internal Error");
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: DriverReadWrite::Read()");
                rt = false;
            }
            return rt;
        }
        public bool Write()
        {
            Trace.WriteLine("TRACE: DriverReadWrite::Write() ################################## in");
            // 戻り値
            bool rt = false;
            writeSize = 0;
            try
            {
                if (1 == state)
                {
                    byte[] lBufData = new byte[this.maxSize];
                    for (int i = 0; i < maxSize; i++)
                    {
                        // With maxSize 64 and a 10-char cWriteData, bytes 0 to 9 take the chars
                        // cut to their low 8 bits and bytes 10 to 63 are 0. Chars past maxSize are
                        // not sent.
                        lBufData[i] = (i < cWriteData.Length) ? (byte)cWriteData[i] : (byte)0;
                    }

                    // Both traces run before byte 0 may be overwritten, so the logged data shows
                    // the caller's first byte.
                    Trace.WriteLine("TRACE: WRITE SIZE=0x"+lBufData.Length.ToString("X2"));
                    Trace.WriteLine("TRACE: WRITE DATA="+DriverReadWrite.Byte2HexString(lBufData, lBufData.Length));
                    
                    if (0 < this.cCTL_ID.Length)
                    {
                        lBufData[0] = 0x02;                     // add Third Party CTL_ID
                    }
                    rt = ctl_dev_write(lBufData);               // call native c
                    if (rt)
                    {
                        // writeSize records the requested cWriteData.Length, not the padded buffer
                        // size.
                        writeSize = cWriteData.Length;
                    }
                }
                else
                {
                    Trace.WriteLine("TRACE: DriverReadWrite::Write() Internal Error");
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: DriverReadWrite::Write()");
                rt = false;
            }
            return rt;
        }
    }
}
