/*
 * Builds an indexed list of touch-panel devices for the form by walking native device-manager
 * enumerations, then serves per-entry data, display labels and sorting. For each category set in
 * the target bit mask (USB, driver, unknown, COM), the constructor points the target field at that
 * category and calls one of the enumeration methods. Each enumeration method loops over the
 * devices it finds, drops duplicates or entries tied to service records, and appends DeviceInfo
 * objects to devArr. Keys come from GetMultipleSettings when its CheckCount holds, and otherwise
 * from fixed values and application settings. After construction the other methods read entries by
 * position, set sort keys and reorder devArr.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Diagnostics;

using MultiMonitorControler.Properties;
using MultiMonitorControler.AppInformation;
using MultiMonitorControler.DevServiceInfomation;
using MultiMonitorControler.RegstryAccess;
using MultiMonitorControler.Unmanaged;
using MultiMonitorControler.Device.TouchPort;

namespace MultiMonitorControler.DeviceInfomation {
	internal class DeviceList:DeviceListBase {

		/// <summary>
		/// Holds only DeviceInfo objects, in discovery order until a sort method runs. Every
		/// accessor casts and indexes it without a bounds check, so an index at or past Count
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		ArrayList devArr;
		/// <summary>
		/// During construction this is the category being enumerated: each Entry method stamps new
		/// entries with it and counts existing labels by it. After the constructor it holds the
		/// full mask passed in.
		/// </summary>
		int target;

		//Core Function
		public int Count() { return devArr.Count; }
		/// <summary>
		/// Tests the bits of the entry's device type in the order USB, COM, driver level, so an
		/// entry with several bits reports the first. Returns null for an index at or past Count,
		/// or when no bit matches, instead of throwing.
		/// </summary>
		public string DeviceTypeStr(int no) {
			if(devArr.Count <= no) { return null; }
			DeviceInfo di = (DeviceInfo)devArr[no];
			if((UnmanagedControler.CONNECT_USB & di.getDevType) != 0) { return "USB"; } 
			if((UnmanagedControler.CONNECT_COM & di.getDevType) != 0) { return "COM"; }
			if(((int)DEVICE_TYPE.DEVICE_TYPE_LEVEL1 & di.getDevType) != 0) { return "DRIVER"; }
			return null;
		}


		/// <summary>
		/// Categories are filled in the order USB, driver, unknown, COM. Later ones check devArr
		/// for instance ids already added, so moving a block changes which entries count as
		/// duplicates.
		/// </summary>
		public DeviceList(Panels.BaseForm _BF, int target, int num, DevServiceInfo[] dsaArr) : base(_BF) {
			devArr = new ArrayList();

			GetMultipleSettings gms = new GetMultipleSettings();
			// CheckCount selects the settings-driven key lists; otherwise fixed values and
			// Settings.Default keys are used.
			if(gms.CheckCount) {
				//## USB
				if((UnmanagedControler.CONNECT_USB & target) != 0) {
					Trace.WriteLine("TRACE-2: CONNECT_USB Start");
					// Set before each enumeration so that DeviceListTypeCount and new DeviceInfo
					// entries use this single category rather than the whole mask.
					this.target = UnmanagedControler.CONNECT_USB;
					//VID
					KeyDetail[] kdArr = gms.InstallMultipleDeviceKeyDetails;
					// The direct keys and their types are passed along so DeviceListHidDetailEntry
					// can give matching instance ids a mouse type.
					string[] keysArr = gms.InstallMultipleDirectKeys;
					int[] keyTypesArr = gms.InstallMultipleDirectKeyTypes;
					if(kdArr != null) {
						foreach(KeyDetail kd in kdArr) {
							DeviceListHidDetailEntry(kd, num, dsaArr, keysArr, keyTypesArr);
						}
					}
					//Composite
					KeyDetail[] kdArr2 = gms.InstallMultipleCompositeKeyDetails;
					if(kdArr2 != null) {
						foreach(KeyDetail kd in kdArr2) {
							DeviceListHidCompositeDetailEntry(kd.VID, kd.PID, kd.REV, kd.MI, kd.COL, num, dsaArr);
						}
					}
				}

				//## Driver
				if(((UnmanagedControler.DRIVERS_TO_DEVICE_LIST & target) != 0) || ((UnmanagedControler.DRIVERS_TO_STATUS_LIST & target) != 0)) {
					if((UnmanagedControler.DRIVERS_TO_DEVICE_LIST & target) != 0) {
						Trace.WriteLine("TRACE-2: DRIVERS_TO_DEVICE_LIST Start");
						this.target = UnmanagedControler.DRIVERS_TO_DEVICE_LIST;
					} else {
						Trace.WriteLine("TRACE-2: DRIVERS_TO_STATUS_LIST Start");
						this.target = UnmanagedControler.DRIVERS_TO_STATUS_LIST;
					}
					string[] keysArr = gms.InstallMultipleDirectKeys;
					int[] keyTypesArr = gms.InstallMultipleDirectKeyTypes;
					if((keysArr != null) && (keyTypesArr != null)) {
						// keysArr and keyTypesArr are read in parallel by position, so keyTypesArr
						// must be at least as long as keysArr. With the MATECatNet controller
						// every key is enumerated with its own type; otherwise only keys whose
						// type is 0 are enumerated.
						int i=0;
						foreach(string key in keysArr) {
							if(AppInfo.InstallController.MATECatNet == appInfo.data().getInstallControllerType) {
								DeviceListHidEntry(key, num, dsaArr, keyTypesArr[i], true);
							} else {
								if(0 == keyTypesArr[i]) {
									DeviceListHidEntry(key, num, dsaArr, keyTypesArr[i], true);
								}
							}
							i++;
						}
					}
				}

				//## COM
				if((UnmanagedControler.UNKNOWN_TO_DEVICE_LIST & target) != 0) {
					this.target = UnmanagedControler.UNKNOWN_TO_DEVICE_LIST;
					// COM keys from the settings are enumerated as unknown entries, not as COM
					// connections.
					string[] keysArr = gms.InstallMultipleCOMKeys;
					if(keysArr != null) {
						foreach(string key in keysArr) {
							DeviceListUnknownEntry(key, num, dsaArr);
						}
					}
				}
			} else {
				string devUSB = "HID\\VID_0AFA&PID_07D2&MI_00";
				string devDrv = Settings.Default.InstallHidDeviceKey;
				string devCom = Settings.Default.InstallSerialInstance;

				//## USB
				if((UnmanagedControler.CONNECT_USB & target) != 0) {
					Trace.WriteLine("TRACE-2: CONNECT_USB Start");
					this.target = UnmanagedControler.CONNECT_USB;
					// Three single-key HID scans are followed by one composite scan, and each call
					// continues the USB label numbering from what is already listed.
					DeviceListHidDetailEntry(new KeyDetail(3823,-1,-1,-1,1), num, dsaArr, null, null);
					DeviceListHidDetailEntry(new KeyDetail(2810,-1,-1,-1,1), num, dsaArr, null, null);
					DeviceListHidDetailEntry(new KeyDetail(1659,-1,-1,-1,1), num, dsaArr, null, null);
					DeviceListHidCompositeDetailEntry(2810,-1,-1,0,-1, num, dsaArr);
					Trace.WriteLine("TRACE-2: CONNECT_USB End");
				}

				//## Driver
				if((UnmanagedControler.DRIVERS_TO_DEVICE_LIST & target) != 0) {
					Trace.WriteLine("TRACE-2: DRIVERS_TO_DEVICE_LIST Start");
					this.target = UnmanagedControler.DRIVERS_TO_DEVICE_LIST;
					DeviceListHidEntry(devDrv, num, dsaArr, 0, true);
					if(AppInfo.InstallController.MATECatNet == appInfo.data().getInstallControllerType) {
						DeviceListHidEntry(devUSB, num, dsaArr, 1, true);
					}
					//Unknown
					if((UnmanagedControler.UNKNOWN_TO_DEVICE_LIST & target) != 0) {
						this.target = UnmanagedControler.UNKNOWN_TO_DEVICE_LIST;
						DeviceListUnknownEntry(devCom, num, dsaArr);
					}
					Trace.WriteLine("TRACE-2: DRIVERS_TO_DEVICE_LIST End");
				} else if((UnmanagedControler.DRIVERS_TO_STATUS_LIST & target) != 0) {
					Trace.WriteLine("TRACE-2: DRIVERS_TO_STATUS_LIST Start");
					this.target = UnmanagedControler.DRIVERS_TO_STATUS_LIST;
					DeviceListHidEntry(devDrv, num, dsaArr, 0, true);
					if(AppInfo.InstallController.MATECatNet == appInfo.data().getInstallControllerType) {
						DeviceListHidEntry(devUSB, num, dsaArr, 1, true);
					}
					Trace.WriteLine("TRACE-2: DRIVERS_TO_STATUS_LIST End");
				}
			}

			//## COM
			if((UnmanagedControler.CONNECT_COM & target) != 0) {
				Trace.WriteLine("TRACE-2: CONNECT_COM Start");
				this.target = UnmanagedControler.CONNECT_COM;
				DeviceListComEntry(num, dsaArr);
				Trace.WriteLine("TRACE-2: CONNECT_COM End");
			}

			// Restores the full mask once construction ends.
			this.target = target;
		}

		/// <summary>
		/// Counts by exact equality, so with the single-bit values put into target it returns the
		/// number of entries already in that category. For example, with two USB entries listed,
		/// the next USB label is 3.
		/// </summary>
		int DeviceListTypeCount(int type) {
			int count=0;
			for(int i=0; i<devArr.Count; i++) {
				if(type == ((DeviceInfo)devArr[i]).getDevType) {
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Enumerates COM devices. exDevMgrFindCom is called with 1 first and 2 after that, and a
		/// nonzero return ends the loop. Each path found is matched against service records, then
		/// kept or dropped, and optionally checked against the touch-port configuration.
		/// </summary>
		void DeviceListComEntry(int num, DevServiceInfo[] dsaArr) {
			StringBuilder strPath = new StringBuilder(1024);
			int labelCount = DeviceListTypeCount(target);
			int i=1;
			// Created only when DeviceListComConnectTarget is set, which is also the only case in
			// which it is used below.
			TouchComPort touchPorts = null;
			if(Settings.Default.DeviceListComConnectTarget) {
				touchPorts = new TouchComPort(appInfo.data().XMLComm, appInfo.data().XMLHWSS, false);
			}
			while(true) {
				strPath.Length = 0;
				if(UnmanagedControler.exDevMgrFindCom(strPath, i) != 0) {
					break;
				}
				//DevServiceInfoListCheck
				int dsai = -1;
				// Keeps the last matching service record among the first num entries. Records with
				// a controller or device type of 255 are ignored unless UninstallRegDelete is set.
				for(int j=0; j<num; j++) {
					if( (Settings.Default.UninstallRegDelete || 
                         ((255 != dsaArr[j].getControllerType) && 
                          (255 != dsaArr[j].getDeviceType)))) {
						if(Misc.CompareStringToInstanceId(strPath.ToString(), dsaArr[j].getPort)) {
							dsai = j;
						}
					}
				}
				bool add = false;
				bool notUsed = false;
				// No record: the path is listed as used. A record but an empty list: listed as not
				// used. A record and existing entries: listed as not used only if no listed
				// instance id equals the record's key with '#' turned into '\\'; otherwise the
				// path is dropped.
				if(0 > dsai) {
					add = true;
				} else if(0 >= devArr.Count) {
					notUsed = true;
					add = true;
				} else {
					add = true;
					string key = dsaArr[dsai].getKey.Replace('#','\\');
					for(int j=0; j<devArr.Count; j++) {
						if(Misc.CompareStringToUpper(((DeviceInfo)devArr[j]).getInstId,key)) {
							add = false;
							break;
						}
					}
					notUsed = add;
				}
				// With connection filtering on, a port survives only if its COM number parses to a
				// non-negative value and the touch-port configuration has a port for it whose
				// controller type is non-negative.
				if(Settings.Default.DeviceListComConnectTarget) {
					if (add) {
                        StringBuilder devInfoName = new StringBuilder(1024);
                        UnmanagedControler.exDevMgrFindInfoName(devInfoName);
                        int comNo = Misc.GetComNameToComNo(devInfoName.ToString());
                        if (0 <= comNo) {
						    TouchConnectPort port = touchPorts.GetPort(comNo);
						    if (null != port) {
							    if(0 > port.controlerType) {
								    add = false;
							    }
						    } else {
							    add = false;
						    }
                        } else {
                            add = false;
                        }
					}
				}
				if(add) {
					labelCount++;
					// DeviceInfo receives its 1-based position, the current category, the running
					// label, the path, false and the not-used flag.
					devArr.Add(new DeviceInfo((devArr.Count+1), target, labelCount, strPath.ToString(), false, notUsed));
				}
				// Every call after the first asks for the next device.
				i=2;
			}
		}

		/// <summary>
		/// Enumerates HID devices for one key, using the same 1-then-2 index scheme. For mouseType
		/// 1 the instance id is the text left in the path buffer after exDevMgrFindHid. Otherwise
		/// it is the parent instance id, and devices without one are skipped.
		/// </summary>
		void DeviceListHidEntry(string key, int num, DevServiceInfo[] dsaArr, int mouseType, bool mode) {
			StringBuilder strPath = new StringBuilder(1024);
			StringBuilder strDev = new StringBuilder(1024);
			int labelCount = DeviceListTypeCount(target);
			int i=1;
			while(true) {
				strPath.Length = 0;
				strDev.Length = 0;
				strPath.Append(key);
				if(UnmanagedControler.exDevMgrFindHid(strPath, i) != 0) {
					break;
				} else {
					if(1 == mouseType) {
						// From here on strDev and strPath are the same builder, so clearing one
						// clears both on each pass.
						strDev = strPath;
					} else {
						UnmanagedControler.exDevMgrFindInfoParInstId(strDev);
						if(0 >= strDev.Length) {
							i=2;
							continue;
						}
					}
				}

				// Linear, case-insensitive search; dai equal to Count means the id is not listed
				// yet.
				int dai = 0;
				for(; dai<devArr.Count; dai++) {
					if(Misc.CompareStringToUpper(((DeviceInfo)devArr[dai]).getInstId, strDev.ToString())) {
						break;
					}
				}
				if(dai >= devArr.Count) {
					bool add = true;
					bool notUsed = false;
					// A device whose id matches a service key is still listed, but its last flag
					// becomes false. It is left out only when UninstallRegDelete is off and a
					// matching record has a controller or device type of 255.
					for(int j=0; j<num; j++) {
						if(0 < dsaArr[j].getKey.Length) {
							string key2 = dsaArr[j].getKey.Replace('#','\\');
							if(Misc.CompareStringToUpper(strDev.ToString(), key2)) {
								add = false;
								if(!Settings.Default.UninstallRegDelete) {
									if((255 == dsaArr[j].getControllerType) ||
									   (255 == dsaArr[j].getDeviceType)) {
										notUsed = true;
									}
								}
							}
						}
					}
					if(!notUsed) {
						labelCount++;
						// The last argument is add, which is true only when no service record
						// matched.
						DeviceInfo devInfo = new DeviceInfo((devArr.Count + 1), target, labelCount, strDev.ToString(), true, add);
						devInfo.setMouseType = mouseType;
						devArr.Add(devInfo); 
					}
				}
				i=2;
			}
		}

		/// <summary>
		/// Enumerates HID devices by the KeyDetail fields; exDevMgrFindHid2 takes mi before rev.
		/// Only parent instance ids are used. Ids that chkDsa reports as registered to the
		/// installed controller type are skipped, and so are ids already listed.
		/// </summary>
		void DeviceListHidDetailEntry(KeyDetail kd, int num, DevServiceInfo[] dsaArr, string[] directKeys , int[] directKeyTypes ) {

			int vid=kd.VID; int pid=kd.PID; int rev=kd.REV; int mi=kd.MI; int col=kd.COL;

			StringBuilder strDev = new StringBuilder(1024);
			int labelCount = DeviceListTypeCount(target);
			int i=1;
			while(true) {
				strDev.Length = 0;
				if(UnmanagedControler.exDevMgrFindHid2(vid, pid, mi, rev, col, i) != 0) {
					break;
				} else {
					UnmanagedControler.exDevMgrFindInfoParInstId(strDev);
					if(0 >= strDev.Length) {
						i=2;
						continue;
					}
				}
				if(chkDsa(strDev.ToString(), num, dsaArr)) {
					i=2;
					continue;
				}
				int dai=0;
				for(;dai<devArr.Count;dai++) {
					if(Misc.CompareStringToUpper(((DeviceInfo)devArr[dai]).getInstId, strDev.ToString())) {
						break;
					}
				}
				if(devArr.Count <= dai) {
					// mouseType stays 0 unless the MATECatNet controller is installed and direct
					// keys were given; the fallback path passes null for both.
					int mouseType = 0;
					if(AppInfo.InstallController.MATECatNet == appInfo.data().getInstallControllerType) {
						if((null != directKeys) && (null != directKeyTypes)) {
							int j=0;
							foreach(string directKey in directKeys) {
								string hwid = strDev.ToString();
								// Prefix match, ignoring case: the first key in directKeys that starts
								// the instance id gives the mouse type from the same position in
								// directKeyTypes.
								if((directKey.Length <= hwid.Length) && 
								   Misc.CompareStringToUpper(directKey, hwid.Substring(0,directKey.Length))) {
									mouseType = directKeyTypes[j];
									break;
								}
								j++;
							}
						}
					}
					labelCount++;
					// Entries from this method are always listed as used.
					DeviceInfo devInfo = new DeviceInfo((devArr.Count + 1), target, labelCount, strDev.ToString(), true, false);
					devInfo.setMouseType = mouseType;
					devArr.Add(devInfo); 
				}
				i=2;
			}
		}

		/// <summary>
		/// Same enumeration as DeviceListHidDetailEntry, but filtered on whether the parent
		/// instance id contains "&amp;MI_".
		/// </summary>
		void DeviceListHidCompositeDetailEntry(int vid, int pid, int rev, int mi, int col, int num, DevServiceInfo[] dsaArr) {
			StringBuilder strDev = new StringBuilder(1024);
			int labelCount = DeviceListTypeCount(target);
			int i=1;
			while(true) {
				bool mode = false;
				strDev.Length = 0;
				if(0 != UnmanagedControler.exDevMgrFindHid2(vid, pid, mi, rev, col, i)) {
					break;
				}
				UnmanagedControler.exDevMgrFindInfoParInstId(strDev);
				if(0 >= strDev.Length) {
					i=2;
					continue;
				}
				// With DeviceListHidCompositePar on, only ids without "&MI_" are kept; with it
				// off, only ids with "&MI_" are kept. Every id that passes sets mode to true, so
				// composite entries always get true there.
				if(Settings.Default.DeviceListHidCompositePar) {
					if(chkMi(strDev.ToString())) {
						i=2;
						continue;
					} else {
						mode = true;
					}
				} else {
					if(chkMi(strDev.ToString())) {
						mode = true;
					} else {
						i=2;
						continue;
					}
				}
				if(chkDsa(strDev.ToString(), num, dsaArr)) {
					i=2;
					continue;
				}
				int dai=0;
				for(;dai<devArr.Count;dai++) {
					if(Misc.CompareStringToUpper(((DeviceInfo)devArr[dai]).getInstId, strDev.ToString())) {
						break;
					}
				}
				if(dai>=devArr.Count) {
					labelCount++;
					devArr.Add(new DeviceInfo((devArr.Count+1), target, labelCount, strDev.ToString(), mode, false));
				}
				i=2;
			}
		}
		/// <summary>
		/// Searches for "&amp;MI_" without regard to case. A null string throws inside ToUpper; the
		/// exception is caught and the method returns false.
		/// </summary>
		bool chkMi(string _str) {
			int index = -1;
			try {
				index = _str.ToUpper().IndexOf("&MI_");
			} catch {
				index  = -1;
			}
			if(0 > index) {
				return false;
			} else {
				return true;
			}
		}
		/// <summary>
		/// Converts '\\' to '#' so the id can be compared with service keys. The first record with
		/// a matching key decides: the result is true only when its controller type equals the
		/// installed controller type. It is false otherwise, or when no record matches.
		/// </summary>
		bool chkDsa(string _str, int _num, DevServiceInfo[] _dsaArr) {
			int dai = -1;
			string key = _str.Replace('\\','#');
			for(int j=0; j<_num; j++) {
				if(Misc.CompareStringToUpper(key, _dsaArr[j].getKey)) {
					if(appInfo.data().getInstallControllerType != _dsaArr[j].getControllerType) {
						break;
					}
					dai = j;
					break;
				}
			}
			if(0 > dai) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Enumerates devices under one key through exDevMgrFind, using the same 1-then-2 index
		/// scheme. A path already in devArr is skipped, unless UninstallRegDelete is off and its
		/// service record exists with a controller or device type of 255; in that case it is added
		/// again.
		/// </summary>
		void DeviceListUnknownEntry(string unknown, int num, DevServiceInfo[] dsaArr) {
			StringBuilder strPath = new StringBuilder(1024);
			int labelCount = DeviceListTypeCount(target);
			int i=1;
			while(true) {
				strPath.Length = 0;
				strPath.Append(unknown);
				if(UnmanagedControler.exDevMgrFind(strPath, i) != 0) {
					break;
				}
				int k=0;
				for(; k<devArr.Count; k++) {
					if(Misc.CompareStringToUpper(((DeviceInfo)devArr[k]).getInstId,strPath.ToString())) {
						// The service entry of the listed path; a path with none stays listed once.
						int d = Array.FindIndex(dsaArr, 0, num, s => Misc.CompareStringToUpper(s.getKey.Replace('#','\\'), strPath.ToString()));
						if( (Settings.Default.UninstallRegDelete || (0 > d) ||
                             ((255 != dsaArr[d].getControllerType) && 
                              (255 != dsaArr[d].getDeviceType)))) {
							break;
						} else {
							// Setting k to Count ends the loop with k past Count, which makes the
							// check below add the path again.
							k = devArr.Count;	
						}
					}
				}
				// unknownCandidate is true when any service key, with '#' turned into '\\', equals
				// the path.
				if(devArr.Count <= k) {
					bool unknownCandidate = false;
					for(int j=0; j<num; j++) {
						if(0 < dsaArr[j].getKey.Length) {
							string key = dsaArr[j].getKey.Replace('#','\\');
							if(Misc.CompareStringToUpper(strPath.ToString(), key)) {
								unknownCandidate = true;
							}
						}
					}
					labelCount++;
					devArr.Add(new DeviceInfo((devArr.Count+1), target, labelCount, strPath.ToString(), false, unknownCandidate));
				}
				i=2;
			}
		}

		//Machine Access
		public int getNumber() {
			return devArr.Count;
		}

		public int getIndex(int index) {
			return ((DeviceInfo)devArr[index]).getIndex;
		}

		public int getDevType(int index) {
			return ((DeviceInfo)devArr[index]).getDevType;
		}

		public string getInstId(int index) {
			return ((DeviceInfo)devArr[index]).getInstId;
		}

		public string getHwId(int index) {
			return ((DeviceInfo)devArr[index]).getHwId;
		}

		public string getName(int index) {
			return ((DeviceInfo)devArr[index]).getName;
		}

		public string getInfFile(int index) {
			return ((DeviceInfo)devArr[index]).getInfFile;
		}

		public bool getNotUsed(int index) {
			return ((DeviceInfo)devArr[index]).getNotUsed;
		}

		/// <summary>
		/// Builds a new DeviceNodeStatus from the stored value on each call.
		/// </summary>
		public DeviceNodeStatus getNodeStatus(int index) {
			return new DeviceNodeStatus(((DeviceInfo)devArr[index]).getNodeSt);
		}

		public int getMouseType(int index) {
			return ((DeviceInfo)devArr[index]).getMouseType;
		}


		/// <summary>
		/// ArrayList.Clone is shallow. The new list holds the same DeviceInfo objects, so a change
		/// to an entry shows in both lists, but reordering the copy leaves devArr as it is.
		/// </summary>
		public ArrayList infoClone() {
			return (ArrayList)devArr.Clone();
		}

		/// <summary>
		/// True for any mouse type above 0.
		/// </summary>
		public bool MouseOnlyDevice(int index) {
			if(0 >= ((DeviceInfo)devArr[index]).getMouseType) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Matches devType by equality, unlike the bit tests in DeviceTypeStr; any other value
		/// gives "Unkown". Mode 0 gives the short list text and mode 1 the list-view text.
		/// </summary>
		private string DevTypeDisplayName(int index, int mode) {
			string listStrings = "Unkown";
 
			int devType = ((DeviceInfo)devArr[index]).getDevType;

			if( UnmanagedControler.CONNECT_USB == devType) {
				//## USB
				listStrings = makeDevTypeDisplayNameUSBPort(index, mode);
			} else if(UnmanagedControler.CONNECT_COM == devType) {
				//## COM
				listStrings = makeDevTypeDisplayNameCOMPort(index, mode);
			} else if(UnmanagedControler.DRIVERS_TO_DEVICE_LIST == devType 
				|| UnmanagedControler.UNKNOWN_TO_DEVICE_LIST == devType
				|| UnmanagedControler.DRIVERS_TO_STATUS_LIST == devType) {
				//## Driver
				listStrings = makeDevTypeDisplayNameDriver(devType, index, mode);			
			}
			return listStrings;
		}

		private string makeDevTypeDisplayNameUSBPort(int index, int mode) {

			string displayName = "";

			// Mode 0 appends the per-type label; for example, the second USB entry becomes "Touch
			// Panel Controler(2)".
			if(mode == 0) {
				displayName = "Touch Panel Controler";
				displayName = displayName + "(" + ((DeviceInfo)devArr[index]).getTypeIndex + ")";
			} else {
				displayName = "Touch Panel" + System.Environment.NewLine + "Controler" ;
				displayName = displayName??"";
			}
			return displayName;
		}


		private string makeDevTypeDisplayNameCOMPort(int index, int mode) {

			string displayName = "";

			if(mode == 0) {
				displayName = ((DeviceInfo)devArr[index]).getName;
			} else {

				displayName = ((DeviceInfo)devArr[index]).getName;

				// Stays Resources.Unconnected when the name yields no COM number, when no port is
				// configured for it, or when the controller type is outside 0 to 3.
				string controllerName = Resources.Unconnected;
                int comNo = Misc.GetComNameToComNo(displayName);
                if (0 <= comNo) {
				    // A new TouchComPort is built on every call.
				    TouchComPort touchPorts = new TouchComPort(XMLComm, XMLHWSS, false);
				    TouchConnectPort port = touchPorts.GetPort(comNo);
				    if (null != port) {
					    switch(port.controlerType) {
					    case 0:
						    controllerName = "DUS";
						    controllerName += " Controler";
						    break;
					    case 1:
						    controllerName = "EXC";
						    controllerName += " Controler";
						    break;
					    case 2:
						    controllerName = "MTR";
						    controllerName += " Controler";
						    break;
					    case 3:
						    controllerName = "SOLRAREL";
						    controllerName += " Controler";
						    break;
					    }
				    }
                }
				// For example, the name "COM3" whose configured port has controller type 1 gives
				// "(COM3)", a line break, then "EXC Controler".
				displayName = "(" + displayName + ")";
				displayName += System.Environment.NewLine;
				displayName += controllerName;
			}

			return displayName;

		}

		private string makeDevTypeDisplayNameDriver(int devType, int index, int mode) {

			string displayName = "";

			if(mode == 0) {
				displayName = MouseOnlyDevice(index)?"Mouse":"Touch";
				displayName += " Driver";
			} else {

				// Mode 1 reads the driver's registry port entry. A non-empty entry gives the port
				// name from the enum key, or "COMx" when that name is empty; no entry gives "USB".
				// The result is, for example, "(COM4)" or "(USB)".
				DriverRegAccess dra = new DriverRegAccess(((DeviceInfo)devArr[index]).getInstId);
				string portEntry = dra.PortEntry;
				if(0 < portEntry.Length) {
					EnumRegAccess era = new EnumRegAccess(portEntry);
					displayName = era.DeviceParametersPortName;
                    if (0 >= displayName.Length) {
                        displayName = "COMx";
                    }
				} else {
					displayName = "USB";
				}
				displayName = "(" + displayName + ")";
			}

			return displayName;
		}

		/// <summary>
		/// Returns the same text as getStatusListName.
		/// </summary>
		public string getDeviceListName(int index) {
			return DevTypeDisplayName(index, 0);
		}

		public string getStatusListName(int index) {
			return DevTypeDisplayName(index, 0);
		}

		public string getListViewName(int index) {
			return DevTypeDisplayName(index, 1);
		}

		/// <summary>
		/// Sets the key that SortArrClass compares; each entry needs one before sorting.
		/// </summary>
		public void setListStr(int index, string str) {
			((DeviceInfo)devArr[index]).SortStr = str;
		}

		public string getListStr(int index) {
			return ((DeviceInfo)devArr[index]).SortStr;
		}
		
		/// <summary>
		/// Sorts the whole list by SortStr; an empty list returns early.
		/// </summary>
		public void SortArr() {
			if(1 > devArr.Count) {
				return;
			}
			devArr.Sort(new SortArrClass());
		}

		/// <summary>
		/// Sorts each run of consecutive entries with the same device type on its own. It takes the
		/// run length from the type index of the run's last element, so it relies on labels
		/// numbering 1..n within each run.
		/// </summary>
		public void SortArrToDevType() {
			if(1 > devArr.Count) {
				return;
			}
			int index = 0;
			int count = 0;
			// For example, with types USB,USB,COM,COM,COM and labels 1,2,1,2,3: at i=2 the type
			// changes and count is 2, so positions 0-1 are sorted. At i=4, the last element, count
			// is 3, so positions 2-4 are sorted. A run of one element is never sorted.
			for(int i=1; i<devArr.Count; i++) {
				DeviceInfo devInfoN1 = (DeviceInfo)devArr[i-1];
				DeviceInfo devInfoN = (DeviceInfo)devArr[i];
				if(devInfoN1.getDevType != devInfoN.getDevType) {
					if(1 < (count = devInfoN1.getTypeIndex)) {
						devArr.Sort(index, count, new SortArrClass());
					}
					index = i;
				} else {
					if(devArr.Count == (i+1)) {
						if(1 < (count = devInfoN.getTypeIndex)) {
							devArr.Sort(index, count, new SortArrClass());
						}
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Orders entries by SortStr using String.CompareTo, which compares by culture. An entry whose
	/// SortStr is null throws when it is the left operand.
	/// </summary>
	public class SortArrClass : System.Collections.IComparer
	{
		int IComparer.Compare(Object x, Object y) {
                DeviceInfo dInfoX = (DeviceInfo) x;
                DeviceInfo dInfoY = (DeviceInfo) y;
                return dInfoX.SortStr.CompareTo(dInfoY.SortStr);
		}
	}
}
