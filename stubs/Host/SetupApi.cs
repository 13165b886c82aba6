// Stand-in for the two setupapi.dll calls OEMControler makes, with their Windows signatures,
// working on the DriverStore stand-in.
using System;
using System.Text;
using Host;

namespace InstallControler.OEMControlerClass
{
	public static class SetupApi
	{
		/// <summary>
		/// CopyStyle and the buffer size are ignored here; setupapi honours both.
		/// </summary>
		public static bool SetupCopyOEMInf(string SourceInfFileName, string OEMSourceMediaLocation, int OEMSourceMediaType,
			int CopyStyle, StringBuilder DestinationInfFileName, int DestinationInfFileNameSize, ref int RequiredSize,
			IntPtr DestinationInfFileNameComponent)
		{
			string oem = DriverStore.Add(SourceInfFileName);
			if (0 == oem.Length) { return false; }
			string dest = System.IO.Path.Combine(DriverStore.Folder, oem);
			RequiredSize = dest.Length + 1;
			if (null != DestinationInfFileName) { DestinationInfFileName.Length = 0; DestinationInfFileName.Append(dest); }
			return true;
		}

		public static bool SetupUninstallOEMInf(string InfFileName, int Flags, IntPtr Reserved)
		{
			return DriverStore.Remove(InfFileName);
		}
	}
}
