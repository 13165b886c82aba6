/*
 * Wraps a named device driver in an open, read, write and close cycle on top of
 * DriverReadWriteBase, tracking the open handle in the inherited state field. Open moves state to
 * OPEN only on success, and Close always returns it to BEGIN. Read and Write act only while state
 * is OPEN; otherwise they return false. Read fills readData and readSize from the driver. Write
 * sends cWriteData padded to maxSize, so cWriteData is set before Write and readData is read after
 * Read.
 */
using System.Windows.Forms;

namespace InstallControler.DriverCommunication
{
    public class DriverReadWrite : DriverReadWriteBase
    {
        public DriverReadWrite(string _name)
            : base(_name)
        {
            // Set once here, before Open can be called; nothing in this class changes it later.
            this.overlapped = true;
        }

        public bool Open()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Open()");
            bool ret = false;
            try
            {
                ret = ctl_dev_open(name);
                // A failed open leaves state at BEGIN, so a later Close skips ctl_dev_close.
                this.state = ret ? (int)DEF_DRIVER_READ_WRITE_STATE.OPEN : (int)DEF_DRIVER_READ_WRITE_STATE.BEGIN;
                System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Open()=" + ret.ToString() + " fname=" + this.name);
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverReadWrite::Open()");
                ret = false;
            }

            return ret;
        }

        public bool Close()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Close()");
            bool ret = false;
            try
            {
                // ctl_dev_close runs only for an open handle, so a second Close, or a Close after
                // a failed Open, returns false without calling the driver. The finally block
                // resets state even when the close throws.
                if ((int)DEF_DRIVER_READ_WRITE_STATE.OPEN == this.state)
                {
                    ret = ctl_dev_close();
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverReadWrite::Close()");
                ret = false;
            }
            finally
            {
                this.state = (int)DEF_DRIVER_READ_WRITE_STATE.BEGIN;
            }

            return ret;
        }
        public bool Read()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Read() ################################## in");
            bool ret = false;
            // readSize is cleared first, so a call that finds the device closed or throws reports
            // zero bytes.
            readSize = 0;

            try
            {
                if ((int)DEF_DRIVER_READ_WRITE_STATE.OPEN == this.state)
                {
                    // ctl_dev_read2 takes the buffer by ref and may hand back a different array.
                    // That is why the code below tests the buffer for null and uses its own Length
                    // instead of maxSize.
                    byte[] buff = new byte[this.maxSize];
                    ret = ctl_dev_read2(ref buff);

                    char[] readSamp = readCheckData;
                    // A null readCheckData is swapped for a one-character array only for the trace
                    // line; the field itself stays null.
                    readSamp = null == readSamp ? new char[1] : readSamp;
                    System.Diagnostics.Trace.WriteLine("TRACE: READ SAMP=" + Byte2HexString(readSamp, readSamp.Length));
                    System.Diagnostics.Trace.WriteLine("TRACE: READ DATA=" + (null == buff ? "" : Byte2HexString(buff, buff.Length)));
                    System.Diagnostics.Trace.WriteLine("TRACE: READ SIZE=0x" + (null == buff ? "0" : buff.Length.ToString("X2")));

                    //Read時にエラーが発生してもスレッドを終了させない
                    {
                        // This copy runs whatever ctl_dev_read2 returned. When the buffer is null
                        // or empty, readData keeps its earlier contents while readSize stays 0, so
                        // readSize, not readData, shows whether this call produced data.
                        if (null != buff && 0 < buff.Length)
                        {
                            this.readSize = buff.Length;
                            this.readData = new char[buff.Length];
                            for (int i = 0; i < buff.Length; ++i)
                            {
                                // Each byte becomes a char with the same value from 0 to 255; for
                                // example, 0x41 becomes 'A'.
                                this.readData[i] = (char)buff[i];
                            }
                        }
                    }
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Read() Internal Error");
                }

            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverReadWrite::Read()");
                ret = false;
            }

            return ret;
        }
        public bool Write()
        {
            System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Write() ################################## in");
            bool ret = false;
            writeSize = 0;

            try
            {
                if ((int)DEF_DRIVER_READ_WRITE_STATE.OPEN == this.state)
                {
                    // The buffer is always maxSize long: cWriteData is copied in and the rest is
                    // zero-filled. Example: maxSize 8 and cWriteData "AB" give 41 42 00 00 00 00
                    // 00 00, and writeSize becomes 2 on success. The cast to byte keeps only the
                    // low 8 bits of each char.
                    byte[] buff = new byte[this.maxSize];
                    for (int i = 0; i < this.maxSize; ++i)
                    {
                        buff[i] = i < this.cWriteData.Length ? ((byte)this.cWriteData[i]) : (byte)0;
                    }
                    System.Diagnostics.Trace.WriteLine("TRACE: WRITE SIZE=0x" + buff.Length.ToString("X2"));
                    System.Diagnostics.Trace.WriteLine("TRACE: WRITE DATA=" + this.Byte2HexString(buff, buff.Length));

                    ret = ctl_dev_write(buff);
                    if (ret)
                    {
                        writeSize = this.cWriteData.Length;
                    }
                }
                else
                {
                    ret = false;
                    System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWrite::Write() Internal Error");
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("CATCH: DriverReadWrite::Write()");
                ret = false;
            }

            return ret;
        }
    }
}
