using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// The list of touch devices on a panel: one item a device, named by its instance path and
    /// labelled with its connection, monitor ID and device type.
    /// </summary>
    public class DeviceListView : ListView
    {
        public enum DeviceListViewSizeType
        {
            DLV_SIZE_NORMAL,
            DLV_SIZE_SMALL
        }

        private string first = "";

        public DeviceListViewSizeType DLV_SIZE { get; set; }

        /// <summary>
        /// The instance path of the first item; the value set stands while the list is empty.
        /// </summary>
        public string First
        {
            get { return (0 < Items.Count) ? Items[0].Name : first; }
            set { first = value ?? ""; }
        }

        public int iconWidth { get; set; }
        public int iconHeight { get; set; }
        public bool iconName { get; set; }
        public bool iconSelection { get; set; }
        public bool iconFocusLeaveOn { get; set; }

        public void Add(string inst, string connectionString, string monitorId, string deviceType)
        {
            if (View.LargeIcon == View && null == LargeImageList)
            {
                // A blank icon: it gives each item its width.
                LargeImageList = new ImageList();
                LargeImageList.ImageSize = new Size(Math.Max(16, iconWidth), Math.Max(16, iconHeight));
                LargeImageList.Images.Add(new Bitmap(LargeImageList.ImageSize.Width, LargeImageList.ImageSize.Height));
            }
            ListViewItem item = new ListViewItem(iconName ? connectionString.TrimEnd() + Environment.NewLine + monitorId + Environment.NewLine + deviceType : "");
            item.Name = inst;
            item.ImageIndex = 0;
            Items.Add(item);
        }

        /// <summary>
        /// Selects the device's item; null or an unknown path clears the selection.
        /// </summary>
        public void Select(string inst)
        {
            foreach (ListViewItem item in Items)
            {
                item.Selected = string.Equals(item.Name, inst, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string Selected()
        {
            return (0 < SelectedItems.Count) ? SelectedItems[0].Name : string.Empty;
        }
    }
}
