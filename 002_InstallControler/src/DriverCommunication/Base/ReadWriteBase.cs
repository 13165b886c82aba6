/*
 * Holds the shared pieces for talking to a device driver. These are Win32 CreateFile-style access,
 * share, creation and attribute enums, and a default buffer size and timeouts kept in settable
 * properties. It also holds a lazily created pair of read and write error flag sets, and virtual
 * open, close, read and write hooks that report failure until a subclass overrides them. Two
 * checksum routines sum a packet while skipping its first element. Timeouts are in milliseconds,
 * and the larger read timeout limit is a separate value that TouchDeviceDUS switches to for one
 * command.
 */
namespace InstallControler.DriverCommunication.Base
{
	public class RWErrors
	{
		/// <summary>
		/// One set of failure flags; each of the four arrays holds 10 extra flags, all false after
		/// construction.
		/// </summary>
		public class ErrorFlags
		{
			public bool open;
			public bool size;
			public bool timeout;
			public bool other;

			public bool responsStatus;
			public bool responsSize;
			public bool responsCS;
			public bool responsOther;
			public bool[] other0;
			public bool[] other1;
			public bool[] other2;
			public bool[] other3;

			public ErrorFlags()
			{
				int i;
				int num = 10;
				other0 = new bool[num];
				other1 = new bool[num];
				other2 = new bool[num];
				other3 = new bool[num];
				for (i = 0; i < num; i++ ) {
					other0[i] = false;
					other1[i] = false;
					other2[i] = false;
					other3[i] = false;
				}
			}
		}
		/// <summary>
		/// Reads and writes keep separate flag sets, so a failure in one direction does not mark
		/// the other.
		/// </summary>
		public ErrorFlags readErr = new ErrorFlags();
		public ErrorFlags writeErr = new ErrorFlags();

		public RWErrors()
		{
		}
	}

    public class ReadWriteBase
    {
        public enum DesiredAccess : uint
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            /// <summary>
            /// Combined value 0xC0000000, asking for both read and write access.
            /// </summary>
            GENERIC_R_W = GENERIC_READ | GENERIC_WRITE,
        }

        public enum ShareMode : uint
        {
            FILE_SHARE_READ = 0x00000001,
            FILE_SHARE_WRITE = 0x0000002,
            FILE_SHARE_DELETE = 0x00000004,
            FILE_SHARE_R_W = FILE_SHARE_READ | FILE_SHARE_WRITE,
            FILE_SHARE_NONE = 0x000000000,
        }
        public enum CreationDisposition : uint
        {
            CREATE_NEW          = 1,
            CREATE_ALWAYS       = 2,
            OPEN_EXISTING       = 3,
            OPEN_ALWAYS         = 4,
            TRUNCATE_EXISTING   = 5,
        }
        public enum FlagsAndAttributes : uint
        {
            FILE_ATTRIBUTE_ARCHIVE              = 0x00000020,
            FILE_ATTRIBUTE_ENCRYPTED            = 0x00004000,
            FILE_ATTRIBUTE_HIDDEN               = 0x00000002,
            FILE_ATTRIBUTE_NORMAL               = 0x00000080,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED  = 0x00002000,
            FILE_ATTRIBUTE_OFFLINE              = 0x00001000,
            FILE_ATTRIBUTE_READONLY             = 0x00000001,
            FILE_ATTRIBUTE_SYSTEM               = 0x00000004,
            FILE_ATTRIBUTE_TEMPORARY            = 0x00000100,
            /// <summary>
            /// Same value as the Win32 FILE_FLAG_OVERLAPPED flag, not an attribute bit.
            /// </summary>
            FILE_ATTRIBUTE_OVERLAPPED           = 0x40000000,
            FILE_ATTRIBUTE_NONE                 = 0x00000000
        }

		/// <summary>
		/// Default for maxSize; TouchDevice allocates every command packet at maxSize chars and
		/// leaves unused trailing slots zero.
		/// </summary>
		public const int READ_WRITE_BUFFER_SIZE = 64;
		public const int READ_TIMEOUT_TIME = 10000;				// 10 sec
		public const int READ_TIMEOUT_TIME_LIMIT = 30000;		// 30 sec
		public const int WRITE_TIMEOUT_TIME = 10000;			// 10 sec

		private int maxSizeValue = READ_WRITE_BUFFER_SIZE;
		public int maxSize { get { return maxSizeValue; } set { maxSizeValue = value; } }

		private bool responsePollingModeValue = false;
		public bool responsePollingMode { get { return responsePollingModeValue; } set { responsePollingModeValue = value; } }

		private int readTimeoutValue = READ_TIMEOUT_TIME;
		private int readTimeoutLimitValue = READ_TIMEOUT_TIME_LIMIT;
		private int writeTimeoutValue = WRITE_TIMEOUT_TIME;

		public int readTimeout { get { return readTimeoutValue; } set { readTimeoutValue = value; } }
		public int readTimeoutLimit { get { return readTimeoutLimitValue; } set { readTimeoutLimitValue = value; } }
		public int writeTimeout { get { return writeTimeoutValue; } set { writeTimeoutValue = value; } }

		public bool readRetry { get; set; }

		public ReadWriteBase()
		{
			readRetry = false;
		}

		private RWErrors rwErrors;
		/// <summary>
		/// Created on first access and reused afterwards, so all callers of one object share a
		/// single RWErrors instance.
		/// </summary>
		public RWErrors getRWErrors { get {
			if (rwErrors == null) {
				rwErrors = new RWErrors();
			}
			return rwErrors;
		} }
		/// <summary>
		/// These base hooks always return false; a subclass must override them for any real I/O.
		/// </summary>
		public virtual bool dev_open(string _name)
		{
			return false;
		}
        public virtual bool dev_close()
        {
            return false;
        }
        public virtual bool dev_read(ref byte[] _buffer)
        {
            return false;
        }
		public virtual bool dev_read2(ref byte[] _buffer, DriverReadWriteBase _rw)
		{
			return false;
		}
        public virtual bool dev_write(byte[] _buffer)
        {
            return false;
        }

		/// <summary>
		/// Widens each byte to a char and reuses the char overload; a _size larger than
		/// _data.Length makes the copy throw.
		/// </summary>
		public char calcCS(byte[] _data, int _size)
		{
			char[] data2 = new char[_size];
			for (int i=0; i<_size; i++) {
				data2[i] = (char)_data[i];
			}
			return calcCS(data2, _size);
		}

		/// <summary>
		/// Sums elements 1 to _size-1, skipping index 0 where TouchDevice packets put the header.
		/// The sum uses byte arithmetic that wraps modulo 256, and the low 7 bits are kept.
		/// Example: {0x02, 0xF0, 0x20} sums to 0x110, wraps to 0x10, and returns 0x10. A _size of 0
		/// or 1 returns 0.
		/// </summary>
		public char calcCS(char[] _data, int _size)
		{
			byte sum = 0;
			int first = 1;
			for (int i = first; i < _size; i++)
			{
				// The cast to byte drops any char bits above 0xFF before adding.
				sum += (byte)_data[i];
			}
			return (char)(sum & 0x7f);
		}

		/// <summary>
		/// Uses the same index range but sums in int and keeps the low 8 bits, so {0x02, 0x90}
		/// gives 0x90 here against 0x10 from calcCS.
		/// </summary>
		public char calcCS_old(char[] _data, int _size)
		{
			int sum = 0;
			int first = 1;
			for (int i = first; i < _size; i++)
			{
				sum += _data[i];
			}
			return (char)(sum & 0x00ff);
		}
	}
}
