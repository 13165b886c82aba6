/*
 * Shows and hides pages of a TabControl. Every page the control had at construction is kept in
 * _tabPageInfos with a Visible flag, and the control's page list is rebuilt from the visible ones
 * in their original order. Pages are matched by their Tag, a hexadecimal string with a
 * two-character prefix that getTagInt parses, either exactly or after masking with _tabGroupMask.
 * SetIndexToVisible, SetTagToVisible and SetGroupToVisible only change flags; UpdateVisible, or
 * ChangeTabPageVisible for one index, applies them to the control.
 */
using System;
using System.Windows.Forms;

namespace MultiMonitorControler.TabPageManager
{
    /// <summary>
    /// Tagでグループ設定して属性変更できるようにした
    /// </summary>
    public class TabPageManager
    {
        /// <summary>
        /// Private class
        /// </summary>
        private class TabPageInfo
        {
            public TabPage TabPage;
            public bool Visible;

            public TabPageInfo(TabPage page, bool v)
            {
                TabPage = page;
                Visible = v;
            }
        }
        private TabPageInfo[] _tabPageInfos;
        private TabControl _tabControl;

        /// <summary>
        /// The default of -1 keeps all bits, so group matching becomes an exact tag match until a
        /// mask is set.
        /// </summary>
        public int _tabGroupMask = -1;      // 属性グループマスク

        public TabPageManager(TabControl crl)
        {
            _tabControl = crl;
            // Pages are captured once here; pages added to the control later are not tracked.
            _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];
            for (int i = 0; i < _tabControl.TabPages.Count; i++)
            {
                _tabPageInfos[i] =  new TabPageInfo(_tabControl.TabPages[i], true);
            }
        }
        public void ChangeTabPageVisible(int index, bool v)
        {
            // Skips the rebuild when the flag is unchanged; unlike UpdateVisible, the selected
            // index is not restored afterwards.
            if (_tabPageInfos[index].Visible == v) return;

            _tabPageInfos[index].Visible = v;

            _tabControl.SuspendLayout();
            // Clearing and re-adding all visible pages keeps them in their original order.
            _tabControl.TabPages.Clear();
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                if (_tabPageInfos[i].Visible)
                {
                    _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                }
            }
            _tabControl.ResumeLayout();
        }
        public void SetIndexToVisible(int index, bool v)
        {
            _tabPageInfos[index].Visible = v;
        }
        public void SetTagToVisible(int tag, bool v)
        {
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                // getTagInt throws on a null or non-hex Tag, and these tag methods do not catch
                // it.
                if (tag == getTagInt(i))
                {
                    _tabPageInfos[i].Visible = v;
                }
            }
        }
        public bool GetTagToVisible(int tag)
        {
            bool rt = false;
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                if (tag == getTagInt(i))
                {
                    // Only the first page with the tag is reported.
                    rt = _tabPageInfos[i].Visible;
                    break;
                }
            }
            return rt;
        }
        public bool CheckTabPage(int tag)
        {
            bool rt = false;
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                if (tag == getTagInt(i))
                {
                    rt = true;
                    break;
                }
            }
            return rt;
        }
        public void SelectTab2Tag(string tagStr)
        {
            try
            {
                for (int i = 0; i < _tabControl.TabCount; i++)
                {
                    // Only pages currently shown are searched; a null Tag throws and the catch
                    // ends the search silently.
                    if (tagStr == _tabControl.TabPages[i].Tag.ToString())
                    {
                        _tabControl.SelectedTab = _tabControl.TabPages[i];
                        break;
                    }
                }
            }
            catch
            {
            }
        }
        public void SetGroupToVisible(int group, bool v)
        {
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                // With mask 0xF0, a tag "0x12" masks to 0x10 and so belongs to group 0x10.
                if (group == (_tabGroupMask & getTagInt(i)))
                {
                    _tabPageInfos[i].Visible = v;
                }
            }
        }
        public void UpdateVisible()
        {
            int selindex = _tabControl.SelectedIndex;
            _tabControl.SuspendLayout();
            _tabControl.TabPages.Clear();
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                if (_tabPageInfos[i].Visible)
                {
                    _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                }
            }
            // The old index is restored only while it is in range; after an earlier page is
            // hidden, the same index shows a different page.
            if (selindex < _tabControl.TabPages.Count)
            {
                _tabControl.SelectedIndex = selindex;
            }
            _tabControl.ResumeLayout();
        }

        /// <summary>
        /// 属性グループマスク
        /// </summary>
        public int TabGroupMask
        {
            set { _tabGroupMask = value;}
            get { return _tabGroupMask;}
        }

        private int getTagInt(int index)
        {
            // For a tag "0x1A", "1A" is parsed as hex into 26; a tag shorter than two characters
            // throws.
            string str = _tabPageInfos[index].TabPage.Tag.ToString().Substring(2);     // 先頭の0xをはずす
            return int.Parse(str, System.Globalization.NumberStyles.HexNumber);
        }
    }
}
