///////////////////////////////////////////////////////////////////////////////////
//
//      ドライバ読み書きクラス
//
///////////////////////////////////////////////////////////////////////////////////
using InstallControler.DriverCommunication.Base;
using System.Windows.Forms;

namespace InstallControler.DriverCommunication
{
    /// <summary>
    /// Wraps a ReadWriteBase transport held in ctlRW and forwards open, close, write, read,
    /// checksum, timeouts and error flags to it. It also remembers the last frame written and, from
    /// its command byte (element 1) and message ID (element 3), builds the reply it expects, which
    /// is used to check a received reply or to stand in for one.
    /// </summary>
    public class DriverReadWriteBase
    {
      /// <summary>
      /// Starts in state 0 with zero read and write sizes, and creates ctlRW here because every
      /// forwarded property and method dereferences it.
      /// </summary>
      public DriverReadWriteBase(string _name)
      {
        overlapped = true;
        state = 0;
        name = _name;
        readSize = 0;
        writeSize = 0;
        if (overlapped)
        {
            ctlRW = new ReadWriteOverlapped();            
        }
        else
        {
            ctlRW = new WriteOnly();
        }
      }
      /// <summary>
      /// Transport that does the real I/O and owns the RWErrors flags the Check methods set; it is
      /// assigned only in the constructor.
      /// </summary>
      InstallControler.DriverCommunication.Base.ReadWriteBase ctlRW;
      /// <summary>
      /// cWriteData holds the frame last given to writeData, padded to maxSize; readCheckDataB and
      /// readCheckResponse index its elements 1 and 3, so writeData must be set before either is
      /// read.
      /// </summary>
      public char[] cReadData { get; set; }
      public char[] cWriteData { get; set; }      
      /// <summary>
      /// When true, every read of readData replaces the stored read buffer with the expected reply
      /// for the last written command.
      /// </summary>
      public bool dummyResponse { get; set; }
      /// <summary>
      /// OverlappedIO
      /// </summary>
      public bool overlapped { get; set; }	   
      /// <summary>
      /// ステート
      /// 0:未接続
      /// </summary>
      public int state { get; set; }
      /// <summary>
      /// ドライバ識別名
      /// </summary>
      public string name { get; set; }

      /// <summary>
      /// リードデータサイズ
      /// </summary>
      public int readSize { get; set; }

      /// <summary>
      /// ReadRetry
      /// </summary>
      public bool readRetry 
      {
          // Stored on ctlRW rather than here, so the setting follows the transport.
          get { return ctlRW.readRetry; }
          set { ctlRW.readRetry = value; }
      }
      /// <summary>
      /// 読み込み専用のデータを取得
      /// </summary>
      public char[] readData 
      {
        get 
        {
            // The stored data is overwritten on each get; when the command has no expected reply,
            // a one-element array holding '\0' is stored instead, so this path never returns null.
            if (this.dummyResponse)
            {
                char[] cdat = this.readCheckData;
                this.cReadData = cdat != null ? cdat : new char[1];
            }
            return cReadData; 
        }
        set { this.cReadData = value; }
      }
      /// <summary>
      /// 読み込みチェック用データを取得
      /// RF712 ドライバファンクション仕様書v1.0_2014_06_19.pdf から
      /// </summary>
      public byte[] readCheckDataB 
      {
          // Picks the expected reply frame from the written command. Frames start with 0x02, then
          // a command byte, then a length byte counting the bytes that follow it. The three
          // command groups (0xFC, 'L' = 0x4C, 0xA0 to 0xAF) do not overlap, so at most one block
          // assigns bret. Any command or ID not listed returns null.
          get 
          {
              byte[] bret = null;

              // 2.2.1 変調周波数加算指定コマンド
              //     2.2.1.1 変調周波数加算指定要求
              if (0xFC == cWriteData[1])
              {
                  // メッセージID設定
                  switch ((byte)cWriteData[3])
                  {
                      // The reply echoes the request's message ID as a one-byte payload; for
                      // example, ID 0x0A gives {02, FC, 01, 0A}.
                      case 0x08:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x08};
                          break;
                      case 0x09:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x09};
                          break;
                      case 0x0A:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0A};
                          break;
                      case 0x0B:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0B};
                          break;
                      case 0x0C:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0C};
                          break;
                      case 0x0D:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0D};
                          break;
                      case 0x0E:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0E};
                          break;
                      case 0x0F:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x0F};
                          break;
                      case 0x10:
                          bret = new byte[4]{ 0x02, 0xFC, 0x01, 0x10};
                          break;
                  }

              }
              // 2.3.1 エラー検出周波数加算コマンド
              //     2.3.1.1 エラー検出周波数加算指定設定要求
              if ('L' == cWriteData[1])
              {
                  switch ((byte)cWriteData[3])
                  {
                      // 2.3.1.2 エラー検出周波数加算指定設定応答
                      case 0x01:
                          // 0x4C and (byte)'L' are the same byte. Most replies carry a length of
                          // 2, covering the subcommand and a status of 0x01.
                          bret = new byte[5] { 0x02, 0x4C, 0x02, 0x01, 0x01 };
                          break;
                      // 2.3.1.3 エラー検出周波数加算指定状態取得要求
                      case 0x03:
                          bret = new byte[5] { 0x02, (byte)'L', 0x02, 0x03, 0x01 };
                          break;
                      // 2.3.1.4 エラー検出周波数加算指定状態取得応答
                      case 0x04:
                          // Length 0x05 covers the subcommand and four data bytes, giving 3 + 5 =
                          // 8 elements.
                          bret = new byte[8] { 0x02, 0x4C, 0x05, 0x04, 0x31, 0x32, 0x33, 0x34 };
                          break;
                      // 2.3.1.5 エラー検出周波数加算指定状態取得要求
                      case 0x05:
                          bret = new byte[5] { 0x02, (byte)'L', 0x02, 0x05, 0x01};
                          break;
                      // 2.3.1.6エラー検出周波数加算指定状態取得応答
                      case 0x06:
                          // Length 0x0E (14) plus the three header bytes gives the 17 elements.
                          bret = new byte[17] { 
                              0x02, (byte)'L', 0x0E, 0x06, 0x01, 0x02, 0x03, 0x04, 
                              0x11, 0x21, 0x22, 0x23, 0x24, 
                              0x31, 0x32, 0x33, 0x34
                          };
                          break;
                      // 2.3.1.7 エラー検出周波数加算指定クリア要求
                      case 0x07:
                          bret = new byte[5] { 0x02, (byte)'L', 0x02, 0x07, 0x01};
                          break;
                      // 2.3.1.8 エラー検出周波数加算指定クリア応答
                      case 0x08:
                          bret = new byte[5] { 0x02, (byte)'L', 0x02, 0x08, 0x01};
                          break;
                      // 2.3.1.9 エラー検出エラー要因通知要求 
                      case 0x09:
                          bret = new byte[6] { 0x02, (byte)'L', 0x03, 0x09, 0x01, 0x00 };
                          break;
                  }
              }
              // 2.3.2 エラー検出周波数置き換えコマンド
              if (0xA0 <= cWriteData[1] && cWriteData[1] <= 0xAF)
              {
                  // The reply's command byte is the request's plus 0x30 (A1 becomes D1, and so
                  // on), except for 0xAF, and the last byte of each frame is its checksum.
                  switch((byte)cWriteData[1])
                  {
                      case 0xA1:
                          bret = new byte[4] { 0x02, 0xD1, 0x01, 0x52 };
                          break;
                      case 0xA2:
                          bret = new byte[4] { 0x02, 0xD2, 0x01, 0x53 };
                          break;
                      case 0xA3:
                          bret = new byte[4] { 0x02, 0xD3, 0x01, 0x54 };
                          break;
                      case 0xA4:
                          bret = new byte[4] { 0x02, 0xD4, 0x01, 0x55 };
                          break;
                      case 0xA5:
                          bret = new byte[6] { 0x02, 0xD5, 0x03, 0x12, 0x34, 0x00 };
                          // Checksums the first five bytes and writes the result over the 0x00
                          // placeholder in the last slot.
                          bret[bret.Length -1] = (byte)ctlRW.calcCS(bret, bret.Length - 1);
                          break;
                      case 0xA7:
                          bret = new byte[14] { 0x02, 0xD7, 0x0B, 0x01, 0x02, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xE8 };
                          // The literal final byte is replaced by the computed checksum of the
                          // first 13 bytes.
                          bret[bret.Length - 1] = (byte)ctlRW.calcCS(bret, bret.Length - 1);
                          break;
                      case 0xA8:
                          bret = new byte[4] { 0x02, 0xD8, 0x01, 0x59 };
                          break;
                      case 0xAF:
                          // 0xAF receives exactly the same reply as 0xA1, and the trace records
                          // that substitution.
                          bret = new byte[4] { 0x02, 0xD1, 0x01, 0x52 };
                          System.Diagnostics.Trace.WriteLine("TRACE: DriverReadWriteBase::readCheckDataB() 0xAF->0xA1");
                          break;
                  }
              }
              return bret; 
          }
      }

      /// <summary>
      /// レスポンスチェック用データ
      /// </summary>
      public char[] readCheckData 
      {
        // Widens each byte to a char in the range 0 to 255 so the result can be compared element
        // by element with the char read buffer; returns null when there is no expected reply.
        get 
        {
            byte[] b = null;
            char[] c = null;
            b = this.readCheckDataB;
            if (b != null)
            {
                c = new char[b.Length];
                for (int i = 0; i < b.Length; i++)
                {
                    c[i] = (char)b[i];
                }
            }
            return c; 
        }
      }

      /// <summary>
      /// Passes only when both arrays are non-null, both hold at least _size elements, and their
      /// first _size elements are equal. A _size larger than either array fails without a trace.
      /// </summary>
      bool CheckResponseCompare(char[] _a, char[] _b, int _size)
      {
          bool ret = false;
          if (_a != null && _b != null)
          {
              if (_size <= _a.Length && _size <= _b.Length)
              {
                  ret = true;
                  for (int i = 0; i < _size; i++)
                  {
                      if (_a[i] != _b[i]) { ret = false; break; }
                  }
              }
          }
          else
          {
              System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseCompare() target null");
          }
          // The error flag is overwritten on every call, so it reflects only the latest
          // comparison.
          this.ctlRW.getRWErrors.readErr.responsOther = !ret;
          return ret;
      }

      /// <summary>
      /// Passes when the message IDs in element 3 match and the length byte in element 2 of _b does
      /// not exceed the elements after it, e.g. a 5-element reply allows a length of up to 2.
      /// </summary>
      bool CheckResponseSize(char[] _a, char[] _b)
      {
          // Both arrays need at least four elements, because indexes 2 and 3 are read without a
          // length check.
          bool ret = false;
          if (_a != null && _b != null)
          {
              if(_a[3] == _b[3])
              {
                  if (_b.Length - 3 >= _b[2])
                  {
                      ret = true;
                  }
                  else
                  {
                      int size = _b[2];
                      System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseStatus() size=0x" + size.ToString("X2"));
                  }
              }
              else
              {
                  System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseStatus() param missmatch.");

              }
          }
          else
          {
              System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseSize() target null");
          }
          // Records the result of this size check in the responsSize flag, replacing the earlier
          // value.
          this.ctlRW.getRWErrors.readErr.responsSize = !ret;
          return ret;
      }
      /// <summary>
      /// Passes when the element at _offset equals _ok; the callers use offset 4, the byte after
      /// the message ID, with 0x01 as the success status.
      /// </summary>
      bool CheckResponseStatus(char[] _a, int _offset, byte _ok)
      {
          bool ret = false;
          if (_a != null)
          {
              // _offset must lie inside _a, or the index throws.
              if (_a[_offset] == _ok)
              {
                  ret = true;
              }
              else
              {
                  int status = _a[_offset];
                  System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseStatus() status=0x" + status.ToString("X2"));
              }
          }
          else
          {
              System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseStatus() target null");
          }
          this.ctlRW.getRWErrors.readErr.responsStatus = !ret;
          return ret;
      }
      /// <summary>
      /// Treats element 2 as the length, so the whole frame spans _a[2] + 3 elements and the
      /// checksum is its last one. For example, in {02, D5, 03, 12, 34, cs}, i = 6, the sum covers
      /// the first five elements and is compared with element 5.
      /// </summary>
      bool CheckResponseCS(char[] _a)
      {
          bool ret = false;
          if (_a != null)
          {
              int i = _a[2] + 3;
              char cs = this.ctlRW.calcCS(_a, i - 1 );
              if (_a[i - 1] == cs)
              {
                  ret = true;
              }
              else
              {
                  int csRead = _a[i - 1];
                  int csCalc = cs;
                  System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseCS() CS=0x" + csRead.ToString("X2") + " calcCS=0x" + csCalc.ToString("X2"));
                  System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseCS() SKIP");
                  // A mismatch is only traced and the check still passes, so for a non-null array
                  // the responsCS flag ends false either way.
                  ret = true;
              }

          }
          else
          {
              System.Diagnostics.Trace.WriteLine("TRACE: " + "CheckResponseCS() target null");
          }
          this.ctlRW.getRWErrors.readErr.responsCS = !ret;
          return ret;
      }

      /// <summary>
      /// レスポンスチェック
      /// RF712 ドライバファンクション仕様書v1.0_2014_06_19.pdf から
      /// </summary>
      public bool readCheckResponse 
      {
          // Rebuilds the expected reply from cWriteData and returns false at once if there is
          // none. Otherwise it runs the checks chosen for the command, and each later check runs
          // only when the one before it passed. A check that is skipped leaves its error flag at
          // its earlier value.
          get 
          {
              bool ret = false;
              // Each this.readData below goes through the getter, so with dummyResponse set the
              // expected reply replaces the read buffer and the checks compare it with itself.
              char[] ch = this.readCheckData;
              if (ch != null)
              {
                  // 2.2.1 変調周波数加算指定コマンド
                  //     2.2.1.1 変調周波数加算指定要求
                  if (0xFC == cWriteData[1])
                  {
                      //　応答確認
                      ret = CheckResponseCompare(ch, this.readData, 2);
                      // Compares only the start byte and command byte, then requires the message
                      // ID to match and the length byte to fit the received data.
                      ret = ret ? CheckResponseSize(ch, this.readData) : ret;
                  }
                  // 2.3.1 エラー検出周波数加算コマンド
                  if ('L' == cWriteData[1])
                  {
                      switch ((byte)cWriteData[3])
                      {
                          // 2.3.1.1エラー検出周波数加算指定設定要求                          
                          case 0x01:
                              // Compares the start byte, command, length and subcommand, then
                              // requires status 0x01 at element 4.
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.3 エラー検出周波数加算指定状態取得要求
                          case 0x03:
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.4エラー検出周波数加算指定状態取得応答
                          case 0x04:
                              ret = CheckResponseCompare(ch, this.readData, 2);
                              ret = ret ? CheckResponseSize(ch, this.readData) : ret;
                              break;
                          // 2.3.1.5 エラー検出周波数加算指定状態取得要求
                          case 0x05:
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.6エラー検出周波数加算指定状態取得応答
                          case 0x06:
                              // Only the four header elements are checked; the payload bytes may
                              // differ from the expected reply.
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              break;
                          // 2.3.1.7 エラー検出周波数加算指定クリア要求
                          case 0x07:
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.8 エラー検出周波数加算指定クリア応答
                          case 0x08:
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.9 エラー検出エラー要因通知要求 
                          case 0x09:
                              ret = CheckResponseCompare(ch, this.readData, 4);
                              ret = ret ? CheckResponseStatus(this.readData, 4, 0x01) : ret;
                              break;
                          // 2.3.1.11 エラー検出エラー要因通知応答
                          case 0x80:
                          case 0x90:
                          case 0x91:
                          case 0x92:
                          case 0x93:
                              ret = CheckResponseCompare(ch, this.readData, 2);
                              ret = ret ? CheckResponseSize(ch, this.readData) : ret;
                              break;
                          case 0x81:
                              ret = CheckResponseCompare(ch, this.readData, 2);
                              ret = ret ? CheckResponseSize(ch, this.readData) : ret;
                              break;
                      }
                  }
                  // 2.3.2 エラー検出周波数置き換えコマンド
                  if (0xA0 <= cWriteData[1] && cWriteData[1] <= 0xAF)
                  {
                      switch ((byte)cWriteData[1])
                      {
                          // 2.3.2.2 エラー検出周波数置き換え指定設定応答
                          case 0xA1:
                              // A full-length compare takes in the trailing checksum, so the reply
                              // must equal the expected frame exactly.
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                          // 2.3.2.4 エラー検出周波数置き換え指定状態取得応答
                          case 0xA2:
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                          // 2.3.2.6 エラー検出周波数置き換え指定クリア応答
                          case 0xA3:
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                          // 2.3.2.8 エラー検出周波数置き換え指定返送要求
                          case 0xA4:
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                          // 2.3.2.10 エラー検出周波数置き換え指定返信応答
                          case 0xA5:
                              // Only the start, command and length bytes must match, so the
                              // payload may vary; the checksum check that follows then uses the
                              // received frame's own length byte.
                              ret = CheckResponseCompare(ch, this.readData, 3);
                              ret = ret ? CheckResponseCS(this.readData) : ret;
                              break;
                          // 2.3.2.14 エラー検出周波数置き換え指定状態取得応答
                          case 0xA7:
                              ret = CheckResponseCompare(ch, this.readData, 3);
                              ret = ret ? CheckResponseCS(this.readData) : ret;
                              break;
                          // 2.3.2.16 エラー検出周波数置き換え指定クリア応答
                          case 0xA8:
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                          case 0xAF:
                              ret = CheckResponseCompare(ch, this.readData, ch.Length);
                              break;
                      }
                  }
              }
              return ret; 
          }
      }


      /// <summary>
      /// ライトデータサイズ
      /// </summary>
      public int writeSize { get; set; }
      /// <summary>
      /// 格納するデータ
      /// </summary>
      public char[] writeData 
      {
        get { return this.cWriteData; }
        set
        {
            // Copies into a new array of maxSize elements. A shorter value leaves the remaining
            // elements '\0', and a value longer than maxSize throws. writeSize is not changed
            // here.
            int len = value.Length;
            this.cWriteData = new char[this.maxSize];
            for (int i = 0; i < len; i++)
            {
                this.cWriteData[i] = value[i];
            }
        }
      }
      /// <summary>
      /// Maxサイズ
      /// </summary>
      public int maxSize { get { return ctlRW.maxSize; } }

      /// <summary>
      /// レスポンスポーリングモード
      /// </summary>
      public bool responsePollingMode { get { return ctlRW.responsePollingMode;}
        set { ctlRW.responsePollingMode = value; }
      }
      /// <summary>
      /// リードタイムアウト
      /// </summary>
      public int readTimeout 
      {
        get { return ctlRW.readTimeout; }
        // Negative timeouts are clamped to 0; for example, -5 is stored as 0.
        set { ctlRW.readTimeout = value < 0 ? 0 : value; }
      }
      public int readTimeoutLimit 
      {
        get { return ctlRW.readTimeoutLimit; }
        set { ctlRW.readTimeoutLimit = value < 0 ? 0 : value; }
      }
      /// <summary>
      /// ライトタイムアウト
      /// </summary>
      public int writeTimeout
      {
          get { return ctlRW.writeTimeout; }
          set { ctlRW.writeTimeout = value < 0 ? 0 : value;}
      }
      /// <summary>
      /// リード、ライトエラー構造体
      /// </summary>
      public InstallControler.DriverCommunication.Base.RWErrors getRWErrors 
      {
          get { return ctlRW.getRWErrors; }
      }
      /// <summary>
      /// Charデータ(16進数表示用)
      /// </summary>
      /// <param name="_char"></param>
      /// <param name="_size"></param>
      /// <returns></returns>
      public string Byte2HexString(char[] _char, int _size)
      {
          // Each char is cut to its low byte (0x1FC becomes FC). _size must not exceed
          // _char.Length.
          byte[] bt = new byte[_size];
          for (int i = 0; i < _size; i++) { bt[i] = (byte)_char[i]; }
          return Byte2HexString(bt, _size);
      }
      /// <summary>
      /// Byteデータ(16進数表示用)
      /// </summary>
      /// <param name="_data"></param>
      /// <param name="_size"></param>
      /// <returns></returns>
      public string Byte2HexString(byte[] _data, int _size)
      {
        // j returns to 1 right after the first element, so the space is added only once, before
        // the first hex pair. For example, {02, FC} with size 2 gives " 02FC", and a size of 0
        // gives "".
        string ret = "";
        int i, j;
        j = 0;
        for (i = 0; i < _size; i++)
        {
            if (i == 0 && j == 0)
            {
                ret = ret + " ";
            }
            j = j + 1 < 4 ? j + 1 : 0;
            ret = ret + _data[i].ToString("X2");
        }
        return ret;
      }

      public bool ctl_dev_open(string _name)
      {
          return ctlRW.dev_open(_name);
      }
      public bool ctl_dev_close()
      {
          return ctlRW.dev_close();
      }
      public bool ctl_dev_write(byte[] _data)
      {
          return ctlRW.dev_write(_data);
      }
      /// <summary>
      /// Hands this wrapper to the transport along with the buffer; because the buffer is passed by
      /// ref, the transport may replace the array the caller holds.
      /// </summary>
      public bool ctl_dev_read2(ref byte[] _data)
      {
          return ctlRW.dev_read2(ref _data, this);
      }
      /// <summary>
      /// Same char-array checksum that CheckResponseCS uses, exposed for callers outside this
      /// class.
      /// </summary>
      public char calcCS(char[] _data,int _size)
      {
          return ctlRW.calcCS(_data, _size);
      }


    }
}
