/*
 * Binds a FileList snapshot of one folder to a ListBox. Each row shows a file's name without
 * extension, in the snapshot's order, so a ListBox index also works as a FileList index. Update
 * rebuilds the snapshot and the rows together, and the index-based getters assume both came from
 * the same Update.
 */
using System;
using System.Windows.Forms;

using MultiMonitorControler.FileControler;

namespace MultiMonitorControler.FileInfomation
{
	// ***********************************************************************
	// File List Controler
	// ***********************************************************************
	class FileListCtl
	{
		private FileList flaMain;
		private string path;
		private string ext;

		private ListBox lbox;

		public  FileListCtl(ListBox lbox, String path ,String ext){ 
			this.lbox = lbox;
			this.path = path;
			this.ext = ext;
			Entry();
		}

		public int getSelected{
			get { 
				return lbox.SelectedIndex;
			}
		}

		/// <summary>
		/// Needs a selected row. With none, SelectedIndex is -1 and the lookup throws.
		/// </summary>
		public string getSelectFile{
			get { 
				return flaMain.getFileName( lbox.SelectedIndex);
			}
		}

		public int getFileNameToIndex(string target)
		{
			return flaMain.getFileNameToIndex (target);
		}

		public void Entry()
		{
			flaMain = new FileList( path, ext );
		}
		public void Clear()
		{
			// Removes the first item until none are left.
			for(;0 < lbox.Items.Count;) {
				lbox.Items.RemoveAt (0);
			}
		}
		public void Display()
		{
			for(int i = 0;i < flaMain.getNumber ();i++) {
				FileIO fm = new FileIO(path + "\\" + flaMain.getFileName (i));
				lbox.Items.Add(fm.getNameBody);
			}
		}
		public void Update()
		{
			Entry();
			Clear ();
			Display();
		}

		/// <summary>
		/// If the list shrank past the old index, no item is selected.
		/// </summary>
		public void UpdateReselect()
		{
			int n = lbox.SelectedIndex;
			Update ();
			lbox.SelectedIndex = (n < lbox.Items.Count) ? n : -1;
		}
	}
}
