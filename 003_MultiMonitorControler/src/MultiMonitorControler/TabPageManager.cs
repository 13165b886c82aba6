/*
 * Lets tab pages of a WinForms TabControl be hidden and shown again by name. The constructor
 * records each page present at that moment, in order, as visible. Each visibility change clears
 * the control and re-adds only the recorded visible pages in their original order, keeping the
 * same page selected where possible.
 */
using System.Windows.Forms;

namespace MultiMonitorControler
{
    public class TabPageManager
    {
        /// <summary>
        /// Holds references to hidden pages too, so they can be re-added later.
        /// </summary>
        TabPageInfo[] _tabPageInfos;
        TabControl _tabControl;
        public TabPageManager(TabControl crl)
        {
            _tabControl = crl;
            _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];
            for(int i=0;i<_tabControl.TabPages.Count;i++)
            {
                _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i],true);
            }
        }

        public void ChangeTabPageVisible(string Name,bool v)
        {
            int n = -1;
            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                // Matched by the Name read at construction; with duplicate names the first wins.
                if (_tabPageInfos[i].Name == Name)
                {
                    n = i;
                    break;
                }
            }
            if (n < 0)
                return;
            // An unchanged state returns early and skips the rebuild.
            if (_tabPageInfos[n].Visible ==v)
                return;
            _tabPageInfos[n].Visible = v;

            _tabControl.SuspendLayout();
            _tabControl.Visible = false;
            // The selection is kept by name because indices shift once pages are removed.
            string selectedNmae = _tabControl.SelectedIndex >= 0 ? _tabControl.TabPages[_tabControl.SelectedIndex].Name : null;

            try
            {
                _tabControl.TabPages.Clear();
            }
            catch { }

            int NewIndex = 0;
            // Stays 0 (first tab) when the selected page was just hidden; e.g. with A, B, C and B
            // selected, hiding A puts B at index 0.
            int NewSelectedIndex = 0;

            for (int i = 0; i < _tabPageInfos.Length; i++)
            {
                if (_tabPageInfos[i].Visible == true)
                {
                    if (_tabPageInfos[i].Name == selectedNmae)
                    {
                        NewSelectedIndex = NewIndex;
                    }
                    NewIndex++;
                    _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                }
            }

            _tabControl.SelectedIndex = NewSelectedIndex;
            _tabControl.Visible = true;
            _tabControl.ResumeLayout();
        }


        private class TabPageInfo
        {
            public string Name;
            public TabPage TabPage;
            public bool Visible;
            public TabPageInfo(TabPage page,bool v)
            {
                Name = page.Name;
                TabPage = page;
                Visible = v;
            }
        }
    }
}
