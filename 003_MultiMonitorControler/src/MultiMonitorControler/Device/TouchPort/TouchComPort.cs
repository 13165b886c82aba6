/*
 * Finds which serial ports have a touch controller attached. INIT lists the system's port names
 * and makes one TouchConnectPort per port; it probes each one immediately unless told to defer, in
 * which case GetPort probes a port the first time it is fetched. checkConnect walks the controller
 * types and sets defType before each probe, so CheckTarget and the def* serial settings read that
 * type's entries from the XML settings. Each probe opens the port, sends a fixed request, reads a
 * length-prefixed reply and closes the port; portOpen, portWrite, portRead and portClose turn
 * exceptions into false results. A match records the controller name and type on the port and
 * raises ConnectCount.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using MultiMonitorControler.XML;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;

namespace MultiMonitorControler.Device.TouchPort
{
    public class TouchComPort
    {
        private TouchConnectPort[] tp;

        private CommnunicationSetting XMLComm;
        private HardwareSetting XMLHWSS;

        private bool CheckNow = false;

        /// <summary>
        /// True only when hardware settings exist, recognise the current defType and give it a
        /// connect-check value above zero. Otherwise that controller type is skipped without
        /// touching the port.
        /// </summary>
        private bool CheckTarget
        {
            get
            {
                bool ret = false;
                if (this.XMLHWSS != null)
                {
                    if (this.XMLHWSS.CheckTypeID(this.defType))
                    {
                        if (0 < this.XMLHWSS.GetComConnectCheck(this.defType))
                        {
                            ret = true;
                        }
                    }
                }
                return ret;
            }
        }


        /// <summary>
        /// Number of ports on which a controller was found. INIT resets it, and each successful
        /// checkConnect raises it, including checks triggered later from GetPort.
        /// </summary>
        private int _ConnectCount = 0;

        public void UpDate()
        {
        }

        /// <summary>
        /// Returns the first port whose number matches, or null if none does. A port whose tryCount
        /// is still zero was deferred at construction and is probed here, so the first call can
        /// block on serial I/O.
        /// </summary>
        public TouchConnectPort GetPort(int no)
        {
            for (int id = 0; id < tp.Length; id++)
            {
                if (tp[id].no == no)
                {
                    if (tp[id].tryCount == 0)
                    {
                        checkConnect(ref tp[id]);
                    }
                    return tp[id];
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup, keyed by the exact port name string.
        /// </summary>
        public TouchConnectPort GetPort(string port)
        {
            for (int id = 0; id < tp.Length; id++)
            {
                if (tp[id].port == port)
                {
                    if (tp[id].tryCount == 0)
                    {
                        checkConnect(ref tp[id]);
                    }
                    return tp[id];
                }
            }
            return null;
        }

        /// <summary>
        /// The setter is empty, so assignments are ignored. The array itself is returned, so
        /// callers see later changes to its elements.
        /// </summary>
        public TouchConnectPort[] TouchConnectPort
        {
            get
            {
                return tp;
            }
            set
            { }
        }

        public int ConnectCount
        {
            get
            {
                return _ConnectCount;
            }
            set
            { }
        }
        public int PortCount
        {
            get
            {
                return tp.Length;
            }
            set
            { }
        }

        public TouchComPort(CommnunicationSetting _XMLComm, HardwareSetting _XMLHWSS)
        {
            INIT(_XMLComm, _XMLHWSS, true);
        }

        public TouchComPort(CommnunicationSetting _XMLComm, HardwareSetting _XMLHWSS, bool _now)
        {
            INIT(_XMLComm, _XMLHWSS, _now);
        }

        private void INIT(CommnunicationSetting _XMLComm, HardwareSetting _XMLHWSS, bool _now)
        {
            this.XMLComm = _XMLComm;
            this.XMLHWSS = _XMLHWSS;
            this.CheckNow = _now;

            string[] ports = SerialPort.GetPortNames();
            // The array is sized to the port list and filled in the same order, so array positions
            // match the order from GetPortNames.
            tp = new TouchConnectPort[ports.Length];
            int cnt = 0;
            _ConnectCount = 0;

            // COMPort毎に判定
            foreach (string str in ports)
            {
                tp[cnt] = new TouchConnectPort();
                tp[cnt].port = str;
                // The number the name ends with: "COM12" gives 12, "/dev/ttyS0" gives 0.
                tp[cnt].no = int.Parse(System.Text.RegularExpressions.Regex.Match(str, @"\d+$").Value);
                tp[cnt].controler = "";
                // -1 marks a port with no identified controller; checkConnect overwrites it on a
                // match.
                tp[cnt].controlerType = -1;

                // 接続テスト
                if (_now)
                {
                    checkConnect(ref tp[cnt]);
                }
                cnt++;
            }
        }

        //CommMode
        private int defType
        {
            get;
            set;
        }

        /// <summary>
        /// Each def* property reads the communication settings for the current defType, so its
        /// value changes as checkConnect moves through the types. Without settings they fall back
        /// to 0, Parity.None or StopBits.One.
        /// </summary>
        private int defBaudRate
        {
            get
            {
                if (this.XMLComm == null)
                {
                    return 0;
                }
                return this.XMLComm.GetDefaultOrBaudRate(this.defType);
            }
        }

        private int defCharSize
        {
            get
            {
                if (this.XMLComm == null)
                {
                    return 0;
                }
                return this.XMLComm.GetDefaultOrCharSize(this.defType);
            }
        }

        private Parity defParity
        {
            get
            {
                int parity = ((this.XMLComm == null) ? (int)Parity.None : this.XMLComm.GetDefaultOrParity(this.defType));
                // A configured value that matches no Parity member leaves None.
                Parity defParity = Parity.None;
                switch (parity)
                {
                    case (int)Parity.None:
                        defParity = Parity.None;
                        break;
                    case (int)Parity.Odd:
                        defParity = Parity.Odd;
                        break;
                    case (int)Parity.Even:
                        defParity = Parity.Even;
                        break;
                    case (int)Parity.Mark:
                        defParity = Parity.Mark;
                        break;
                    case (int)Parity.Space:
                        defParity = Parity.Space;
                        break;
                    default:
                        //不正な値はセットできないためここへは来ない
                        break;
                }
                return defParity;
            }
        }

        private StopBits defStopBit
        {
            get
            {
                int iStopBit = ((this.XMLComm == null) ? 0 : this.XMLComm.GetDefaultOrStopBit(this.defType));
                StopBits defStopBit = StopBits.One;
                // The setting uses its own codes (0, 1 and 2 for one, one and a half and two stop
                // bits), not the numeric values of StopBits. Any other code keeps One.
                switch (iStopBit)
                {
                    case 0:
                        defStopBit = StopBits.One;
                        break;
                    case 1:
                        defStopBit = StopBits.OnePointFive;
                        break;
                    case 2:
                        defStopBit = StopBits.Two;
                        break;
                    default:
                        //不正な値はセットできないためここへは来ない
                        break;
                }
                return defStopBit;
            }
        }
        
        private int defReadTimeOut
        {
            get
            {
                // SerialPort timeouts are in milliseconds, so each probe read or write call waits
                // at most 50 ms.
                return 50;
            }
        }

        private int defWriteTimeOut
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// The parameter shadows the tp field; because it is passed by ref, updates land in the
        /// caller's array element. The method returns true on every path, so outcomes are read from
        /// tp and ConnectCount.
        /// </summary>
        private bool checkConnect(ref TouchConnectPort tp)
        {
            bool ret = true;
            // コントローラの判定
            for (int ctype = 0; ctype < Enum.GetValues(typeof(ControloerType)).Length - 1; ctype++)
            {
                bool chk = false;
                string name = "";
                int state = 0;
                // Must be set before CheckTarget and the probe run, because both read their
                // settings through defType.
                defType = ctype;
                if (CheckTarget)	// CheckTarget==true:対象コントローラを判定する
                {
                    // タッチコントローラ判定
                    switch (ctype)
                    {
                        case (int)ControloerType.TouchType_DUS:
                            chk = Dus(tp.port, ref name, ref state);
                            break;
                        case (int)ControloerType.TouchType_EXC:
                            chk = Exc(tp.port, ref name, ref state);
                            break;
                        case (int)ControloerType.TouchType_MTR:
                            chk = Mtr(tp.port, ref name, ref state);
                            break;
                        case (int)ControloerType.TouchType_EMC:
                            chk = Solrarel(tp.port, ref name, ref state);
                            break;
                        default:
                            break;
                    }
                }
                // 最大値が限界以下ならインクリメントする
                tp.tryCount = ((int.MaxValue > tp.tryCount) ? (tp.tryCount + 1) : tp.tryCount);
                // A match ends the search. A nonzero state from portOpen (access denied) also ends
                // it, since later types would meet the same port. An open failure with state 0
                // lets the next type try.
                if (chk)
                {
                    _ConnectCount++;
                    tp.controler = name;
                    tp.controlerType = ctype;
                    // SCUパネルが接続されているポートを見付けたら
                    // 後段のコントローラ判定は行わない
                    break;
                }
                else if (0 != state)
                {
                    // ポートを開けずにNGに成った場合は
                    // 後段のコントローラで判定しても意味がない
                    break;
                }
            }
            return ret;
        }
        private bool Dus(string PortName, ref string ControlerName, ref int State)
        {
            try
            {
                // Any exception escaping DusCore is logged and reported as no match.
                return DusCore(PortName, ref ControlerName, ref State, "DUS", true);
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchComPort::Dus()");
            }
            return false;
        }

        /// <summary>
        /// Probe shared by the DUS and MTR types; it succeeds only when the whole exchange below
        /// passes. ControlerName is left as passed, so a match stores the empty name from
        /// checkConnect.
        /// </summary>
        private bool DusCore(string PortName, ref string ControlerName, ref int State, string ChkName, bool ChkMode)
        {
            bool ret = true;
            // ok carries through each step: once it is false, later steps are skipped, but the
            // port is still closed at the end.
            bool ok = true;
            SerialPort COM = null;
            if (ok)
            {
                try
                {
                    COM = new SerialPort();
                    COM.PortName = PortName;
                    COM.BaudRate = this.defBaudRate;
                    COM.DataBits = this.defCharSize;
                    COM.StopBits = this.defStopBit;
                    COM.Parity = this.defParity;
                    COM.ReadTimeout = this.defReadTimeOut;
                    COM.WriteTimeout = this.defWriteTimeOut;
                }
                catch
                {
                    ok = false;
                }
            }
            byte[] Sendbuf = { 0x02, 0x4C, 0x02, 0x04, 0x00 };
            byte[] Recvbuf = new byte[3];
            // The request is sent, then a 3-byte header is read; its first two bytes must equal
            // fixed values before the body is read.
            ok = (ok) ? portOpen(COM, ref State) : ok;
            ok = (ok) ? portWrite(COM, Sendbuf) : ok;
            ok = (ok) ? portRead(COM, ref Recvbuf) : ok;
            ok = (ok) ? (0x02 == Recvbuf[0]) : ok;
            ok = (ok) ? (0x4C == Recvbuf[1]) : ok;
            if (ok)
            {
                // The body length comes from the third header byte; a zero length fails the check,
                // so the port is still closed below.
                byte[] DataBuf = new byte[(int)Recvbuf[2]];
                ok = (0 < DataBuf.Length) && portRead(COM, ref DataBuf);
                if (ok)
                {
                    ok = (0x04 == DataBuf[0]);
                    // DUSを以下のファーム版を使用していることが判明
                    // DUS Ver4.0a SERIAL = nnnn
                    // DUS Ver4.0b SERIAL = nnnn
                    // 調査の結果
                    // 処理は、[0x04]コマンドがシーケンスにより処理と同様なのでが、
                    // [0x09]コマンドの応答値がDUSのものと合致していない。
                    // Ver1.00 からVer4.00までは、[0x09]の応答を従来とおりに戻し、
                    // ファーム版を更新時、変化点があれば再チェックする。
                    if (false == ok)
                    {
                        ok = (0x09 == DataBuf[0]);
                        if (ok)
                        {
                            Trace.WriteLine("DEBUG: TouchComPort::DusCore() DataBuf[0]=0x09 OK");
                        }
                    }
                }
            }
            // Closing runs on every path; portClose accepts a null port if constructing the
            // SerialPort failed.
            portClose(COM);
            ret = (ok) ? ret : false;
            return ret;
        }

        /// <summary>
        /// Probe that accepts any complete reply: it checks no header bytes and takes the body as
        /// the controller name.
        /// </summary>
        private bool Exc(string PortName, ref string ControlerName, ref int State)
        {
            bool ret = true;
            bool ok = true;
            SerialPort COM = null;
            if (ok)
            {
                try
                {
                    COM = new SerialPort();
                    COM.PortName = PortName;
                    COM.BaudRate = this.defBaudRate;
                    COM.DataBits = this.defCharSize;
                    COM.StopBits = this.defStopBit;
                    COM.Parity = this.defParity;
                    COM.ReadTimeout = this.defReadTimeOut;
                    COM.WriteTimeout = this.defWriteTimeOut;
                    COM.WriteBufferSize = 1024;
                    COM.ReadBufferSize = 1024;
                    // RTS and DTR are held low during the probe.
                    COM.RtsEnable = false;
                    COM.DtrEnable = false;
                }
                catch
                {
                    ok = false;
                }
            }
            byte[] Sendbuf = { 0x0A, 0x01, 0x45 };
            byte[] Recvbuf = new byte[3];
            ok = (ok) ? portOpen(COM, ref State) : ok;
            ok = (ok) ? portWrite(COM, Sendbuf) : ok;
            if (ok)
            {
                try
                {
                    int rxLen = Recvbuf.Length;
                    int rxOffset = 0;
                    int rd;
                    // Read can return fewer bytes than requested, so it repeats until the header
                    // is full. A timeout throws and is caught below.
                    while (0 != rxLen)
                    {
                        rd = COM.Read(Recvbuf, rxOffset, rxLen);
                        rxLen -= rd;
                        rxOffset += rd;
                    }
                    // The second header byte counts one extra byte, so a value of 5 gives a 4-byte
                    // body. A value of 0 gives a negative size, which throws and is handled as a
                    // failed probe.
                    byte[] DataBuf = new byte[Recvbuf[1] - 1];
                    rxLen = DataBuf.Length;
                    rxOffset = 0;
                    while (0 != rxLen)
                    {
                        rd = COM.Read(DataBuf, rxOffset, rxLen);
                        rxLen -= rd;
                        rxOffset += rd;
                    }
                    // The body bytes are decoded as ASCII into the name that checkConnect stores
                    // on the port.
                    ControlerName = System.Text.Encoding.ASCII.GetString(DataBuf);
                }
                catch
                {
                    ok = false;
                    Trace.WriteLine("DEBUG: TouchComPort::Exc READ TIMEOUT");
                }
            }
            portClose(COM);
            ret = (ok) ? ret : false;
            return ret;
        }

        private bool Mtr(string PortName, ref string ControlerName, ref int State)
        {
            try
            {
                return DusCore(PortName, ref ControlerName, ref State, "DUS", false);
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchComPort::Mtr()");
            }
            return false;
        }

        /// <summary>
        /// Probe for the EMC type. Like Exc, it accepts any complete reply and returns the body as
        /// the name, but the body length is the third header byte taken as it is.
        /// </summary>
        private bool Solrarel(string PortName, ref string ControlerName, ref int State)
        {
            bool ret = true;
            bool ok = true;
            SerialPort COM = null;
            if (ok)
            {
                try
                {
                    COM = new SerialPort();
                    COM.PortName = PortName;
                    COM.BaudRate = this.defBaudRate;
                    COM.DataBits = this.defCharSize;
                    COM.StopBits = this.defStopBit;
                    COM.Parity = this.defParity;
                    COM.ReadTimeout = this.defReadTimeOut;
                    COM.WriteTimeout = this.defWriteTimeOut;
                }
                catch
                {
                    ok = false;
                }
            }
            byte[] Sendbuf = { 0x02, (byte)0xA5, 0x01, 0x26 };	//[RV5.1.4ACポート番号変更対応]
            byte[] Recvbuf = new byte[3];
            ok = (ok) ? portOpen(COM, ref State) : ok;
            ok = (ok) ? portWrite(COM, Sendbuf) : ok;
            if (ok)
            {
                try
                {
                    int rxLen = Recvbuf.Length;
                    int rxOffset = 0;
                    int rd;
                    while (0 != rxLen)
                    {
                        rd = COM.Read(Recvbuf, rxOffset, rxLen);
                        rxLen -= rd;
                        rxOffset += rd;
                    }
                    // A length byte of 0 gives an empty body, so the read loop is skipped and the
                    // probe still succeeds.
                    byte[] DataBuf = new byte[Recvbuf[2]];
                    rxLen = DataBuf.Length;
                    rxOffset = 0;
                    while (0 != rxLen)
                    {
                        rd = COM.Read(DataBuf, rxOffset, rxLen);
                        rxLen -= rd;
                        rxOffset += rd;
                    }
                    ControlerName = System.Text.Encoding.ASCII.GetString(DataBuf);
                }
                catch
                {
                    ok = false;
                    Trace.WriteLine("DEBUG: TouchComPort::Solrarel READ TIMEOUT");
                }
            }
            portClose(COM);
            ret = (ok) ? ret : false;
            return ret;
        }

        // COM制御関数群
        private bool portOpen(SerialPort com, ref int state)
        {
            // state tells checkConnect why opening failed: 1 for access denied, 0 for success or
            // any other failure.
            bool ret = true;
            state = 0;		// ポート初期化エラー
            try
            {
                com.Open();
            }
            catch (System.UnauthorizedAccessException ex)
            {
                // COMポート使用中
                Trace.WriteLine("TRACE: TouchPort::portOpen() " + com.PortName + " catch:" + ex.Message);
                state = 1;		// ポートアクセスエラー
                ret = false;
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchPort::portOpen() " + com.PortName);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Writes the whole buffer in one call; any exception, such as a write timeout, gives
        /// false.
        /// </summary>
        private bool portWrite(SerialPort com, byte[] Sendbuf)
        {
            bool ret = true;
            try
            {
                com.Write(Sendbuf, 0, Sendbuf.Length);
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchPort::portWrite() " + com.PortName);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Fills the buffer completely, looping because Read can return fewer bytes than requested.
        /// A timeout or a zero-byte read stops the loop, and the result is true only when the byte
        /// count matches. For example, a 3-byte header arriving as 2 then 1 bytes succeeds, while 2
        /// bytes followed by a timeout fails. A zero-length buffer succeeds without reading.
        /// </summary>
        private bool portRead(SerialPort com, ref byte[] Recvbuf)
        {
            bool ret = false;
            try
            {
                int rxLen = Recvbuf.Length;
                int rxOffset = 0;
                while (0 < rxLen)
                {
                    int rd = 0;
                    try
                    {
                        rd = com.Read(Recvbuf, rxOffset, rxLen);
                    }
                    catch (System.TimeoutException ex)
                    {
                        Trace.WriteLine("TRACE: TouchPort::portRead() " + com.PortName + " System.TimeoutException=" + ex.Message);
                        // -1 forces the break below, so a partial read is reported as false
                        // instead of as an exception.
                        rd = -1;
                    }
                    if (0 >= rd)
                    {
                        break;
                    }
                    rxLen -= rd;
                    rxOffset += rd;
                }
                if (Recvbuf.Length == rxOffset)	// バイト数見合ったらOK
                {
                    ret = true;
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchPort::portRead() " + com.PortName);
                ret = false;
            }
            return ret;
        }

        private bool portClose(SerialPort com)
        {
            // A null port counts as closed, so callers can close unconditionally after a failed
            // setup.
            if (null == com)
            {
                Trace.WriteLine("TRACE: TouchPort::portClose()");
                return true;
            }
            bool ret = true;
            try
            {
                com.Close();
            }
            catch
            {
                Trace.WriteLine("CATCH: TouchPort::portClose() " + com.PortName);
                ret = false;
            }
            return ret;
        }
	}
}
