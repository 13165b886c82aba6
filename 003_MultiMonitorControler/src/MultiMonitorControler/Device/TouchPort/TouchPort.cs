/*
 * Holds the settings of one touch connection port as plain properties: port name, number,
 * controller name, retry count, and a controller type that is stored as ControloerType but read
 * and written as int.
 */
using System.Security.Permissions;

namespace MultiMonitorControler.Device.TouchPort {
	internal class TouchPort {

		//##Class implementation

		public TouchPort() {}
	}

	//## [TouchConnectPort]
	public class TouchConnectPort {
		private string _port;
		private int _no;
		private ControloerType _controlerType = ControloerType.known;
		private string _controler;
		private int _tryCount;

		public string port {
			get { return _port; }
			set { _port = value; }
		}
		public int no {
			get { return _no; }
			set { _no = value; }
		}
		public string controler {
			get { return _controler; }
			set { _controler = value; } 
		}
		/// <summary>
		/// The setter casts any int without a range check; DeviceList treats a negative value as a
		/// port with no usable controller.
		/// </summary>
		public int controlerType {
			get { return (int)_controlerType; } 
			set { _controlerType = (ControloerType)value; }
		}
		public int tryCount {
			set { _tryCount = value; }
			get { return _tryCount; }
		}
	}
}
