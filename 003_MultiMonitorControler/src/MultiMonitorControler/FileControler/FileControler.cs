/*
 * File helpers built on System.IO. FileCopy copies one file over another in its constructor and
 * records whether the target exists afterward. FileList takes a sorted snapshot of the names of
 * one folder's files with a given extension. FileIO splits a full path into name, name without
 * extension, extension and folder, and can delete that file or overwrite it from another. FileCopy
 * and FileIO catch their failures and report them only as false results.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace MultiMonitorControler.FileControler
{
	class FileCopy
	{
		/// <summary>
		/// Stays false unless the copy ran and the target exists afterward; a missing source or any
		/// exception leaves it false.
		/// </summary>
		private bool	bResult;
		private bool setResult { set{ bResult	= value; } }

		public bool getResult	{ get { return bResult;}}

		public FileCopy(string fname, string tname)
		{
			// ファイルのチェック
			if (File.Exists(fname) == false) {
				// 無かったらBreak
				return ;
			}
			try {
				// 上書きせざるを得ないことに注意
				File.Copy(fname, tname, true);
				if(File.Exists(tname)) {
					setResult = true;
				}
			} catch {
				
			}
		}
	}
	/// <summary>
	/// The names of the files with the extension (without its dot) in a folder, in name order;
	/// none when the folder does not exist.
	/// </summary>
	class FileList
	{
		private string[] names;

		public FileList(string path, string ext)
		{
			// For path "C:\data" and ext "xml" the pattern is "*.xml", and files "b.xml" and
			// "a.xml" become {"a.xml", "b.xml"}. With a three-letter extension, Windows pattern
			// matching also returns longer ones such as ".xmlx". The list is fixed at construction
			// and does not follow later folder changes.
			names = Directory.Exists(path) ? Directory.GetFiles(path, "*." + ext).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
		}

		public int getNumber() { return names.Length; }

		/// <summary>
		/// Throws IndexOutOfRangeException for an index outside 0 to getNumber()-1, including -1.
		/// </summary>
		public string getFileName(int index) { return names[index]; }

		/// <summary>
		/// The index of the name, ignoring case; -1 when it is not listed.
		/// </summary>
		public int getFileNameToIndex(string target) { return Array.FindIndex(names, n => 0 == string.Compare(n, target, true)); }
	}
	class FileIO
	{
		private bool	bResult;
		/// <summary>
		/// Set once by the constructor. If it throws part way, the fields not yet set keep their
		/// defaults and getResult stays false.
		/// </summary>
		private string	strFullName;
		private string	strName;
		private string	strNameBody;
		private string	strExtention;
		private bool	bExists;
		private string	strPath;

		private bool	setResult		{ set{ bResult	= value; } }
		private string	setFullName		{ set{ strFullName	= value; } }
		private string	setName			{ set{ strName		= value; } }
		private string	setNameBody		{ set{ strNameBody	= value; } }
		private string	setExtention	{ set{ strExtention	= value; } }
		private bool	setExists		{ set{ bExists		= value; } }
		private string	setPath			{ set{ strPath		= value; } }

		// Readonly
		public bool		getResult	{ get { return bResult;}}
		public string	getFullName	{ get { return strFullName;}}
		public string	getName		{ get { return strName;}}
		public string	getNameBody	{ get { return strNameBody;}}
		public string	getExtention{ get { return strExtention;}}
		public bool		getExists	{ get { return bExists;}}
		public string	getPath		{ get { return strPath;}}

		// Constructor
		public FileIO(string fname)
		{
			// For "C:\a\b.txt": name "b.txt", extension ".txt", body "b". FullName has 10
			// characters, so the path is the first 10-5-1 = 4 of them, "C:\a". A name without an
			// extension, such as "README", gives extension "" and body "README".
			setFullName = fname;
			try {
				FileInfo fi = new FileInfo(getFullName);
				setName = fi.Name;
				setExtention = fi.Extension;
				setExists = fi.Exists;
				setNameBody = getName.Substring(0,getName.Length-getExtention.Length);
				string	tname = fi.FullName;
				// The extra 1 drops the separator between the folder and the name.
				setPath = tname.Substring(0,tname.Length-getName.Length-1);
				setResult = true;
			} catch {
				
			}
		}

		// Public Method
		public bool Delete()
		{
			// Any exception while deleting is reported as false.
			bool	b = false;

			try {
				FileInfo fi = new FileInfo(getFullName);
				fi.Delete();
				b = !fi.Exists;
			} catch {
				b = false;
			}
			return b;
		}

		/// <summary>
		/// Copies srcFileName onto this object's full name, overwriting any file there. True only
		/// when the source exists and the target exists after the copy; a missing source or an
		/// exception gives false.
		/// </summary>
		public bool Copy(String srcFileName)
		{
			bool	b = false;

			try {
				FileInfo fi = new FileInfo(srcFileName);
				if(fi.Exists) {
					fi.CopyTo(getFullName,true);
					FileInfo fo = new FileInfo(getFullName);
					b = fo.Exists;
				}
			} catch {
				b = false;
			}
			return b;
		}
	}
}
