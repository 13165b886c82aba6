/*
 * A dialog that shows one DisplayObject's monitor, adapter and touch panel details and lets the
 * user pick its ID from a drop-down list. setData fills the text, decides from the driver and
 * touch state whether registering is allowed, and fills the list through setMonitorDisplayIDList.
 * Register parses the chosen item and writes it back to the DisplayObject through TpIDNew or TpID.
 * Both buttons hide the form instead of closing it and leave changeCancel and changeSelect for the
 * caller to read.
 */
using System;

using System.Windows.Forms;
using Microsoft.Win32;

using MonitorInfo.Control;
using MultiMonitorControler.Unmanaged;
using MultiMonitorControler.MonitorInfomation;

namespace MultiMonitorControler.Forms
{
	// ディスプレイ名選択ダイアログ
	public partial class DisplaySettingForm : Form
	{
        public DisplaySettingForm()
		{
			InitializeComponent();
		}

        #region メンバ
        /// <summary>
        /// Items bound to the combo box; cbTpIDSaveSelect parses the item at the selected index, so
        /// this array must stay the bound DataSource.
        /// </summary>
        string[] cbData;
        /// <summary>
        /// Set by setData and written back by cbTpIDSaveSelect.
        /// </summary>
        DisplayObject display;
		#endregion
		
		/// <summary>
		/// アクセス制御
		/// </summary>
		public bool AccessControl { get; set; }

		/// <summary>
		/// numDisplay is how many numbered IDs to offer and nowID the current one. Any exception is
		/// swallowed, which can leave the form partly filled.
		/// </summary>
		public void setData( DisplayObject d, int numDisplay, int nowID)
        {
            try
            {
                this.display = d;

                // モニタ情報表示テキストボックスにモニタ情報を入れる
                tbNameDisplay.Text = getMonitorDisplayInfoText(d);
                // Puts the caret at the start with nothing highlighted.
                tbNameDisplay.SelectionStart = 0;
                tbNameDisplay.SelectionLength = 0;

                string noEntryID;

                // ドライバ情報未登録
                if (!d.DevService_Entry)
                {
                    noEntryID = MultiMonitorControler.Properties.Resources.DriverInformationIsNotRegistered;
                    this.btnReg.Enabled = false;

                }
                else if (0 < d.DigimonInfo.touchInst.Length)
                {
                    noEntryID = "";
                    this.btnReg.Enabled = true;
                }
                else
                {
                    noEntryID = MultiMonitorControler.Properties.Resources.BasicSettingHasNotBeenCompleted;
                    this.btnReg.Enabled = false;
                }

                setMonitorDisplayIDList(noEntryID, numDisplay, nowID);

                // アクセス制御
                if (this.AccessControl)
                {
                    this.cbTpID.Enabled = false;
                    this.btnReg.Enabled = false;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// モニタ情報表示用テキスト取得
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private string getMonitorDisplayInfoText( DisplayObject d )
        {
            // Stays empty if anything below throws.
            string rtn = "";
            try
            {
                string monName;
                // Name priority: EDID name, then the physical monitor description, then the
                // Unregistered text in parentheses.
                if (0 < d.DigimonInfo.edidName.Length)
                {
                    monName = d.DigimonInfo.edidName.ToString();
                }
                else
                {
                    if (0 < d.PhysicalMonitor.szPhysicalMonitorDescription.Length)
                    {
                        monName = d.PhysicalMonitor.szPhysicalMonitorDescription;
                    }
                    else
                    {
                        monName = "(" + Properties.Resources.Unregistered  + ")";
                    }
                }

                rtn = Properties.Resources.SECTION_Monior + Environment.NewLine +
                    " " + monName + Environment.NewLine +
                    " " + d.DigimonInfo.monitorInst.ToString() + Environment.NewLine + Environment.NewLine +
                    Properties.Resources.SECTION_DisplayAdapter + Environment.NewLine +
                    " " + d.DisplayInfo.DeviceString.ToString()  + Environment.NewLine +
                    " " + d.DisplayInfo.DeviceID.ToString() + Environment.NewLine + Environment.NewLine +

                    Properties.Resources.SECTION_TouchPanel + Environment.NewLine;

                // With no touch instances a no-basic-setting note is shown instead of TPNames.
                if (0 == d.DigimonInfo.touchInst.Length)
                {
                    rtn += "(" + Properties.Resources.NoBasicSetting + ")";
                    rtn += Environment.NewLine;
                }
                else
                {
                    rtn += d.TPNames;
                }

            }
            catch (Exception)
            {
            }
            return rtn;
        }

        /// <summary>
        /// 【暫定】TPID 設定ダイアログの初期フォーカス
        /// </summary>
        /// <param name="selNo"></param>
        public void setTpIDFocus(int selNo)
        {
            // The ComboBox rejects an index outside the list with ArgumentOutOfRangeException; -1
            // clears the selection.
            this.cbTpID.SelectedIndex = selNo;
        }

        /// <summary>
        /// コンボボックスにIDリストをセット
        /// </summary>
        /// <param name="noEntry"></param>
        /// <param name="numDisplay"></param>
        /// <param name="nowID"></param>
        private void setMonitorDisplayIDList(string noEntry, int numDisplay, int nowID)
        {
            try
            {

                // A non-empty message becomes the only item and the list is disabled.
                if (0 < noEntry.Length)
                {
                    cbData = new string[1];
                    cbData[0] = noEntry;

                    this.cbTpID.DataSource = cbData;
                    this.cbTpID.Enabled = false;
                }
                else
                {
                    // 選択可能項目数
                    int numItems = numDisplay;
                    // One extra slot is added when the current ID is negative or above numDisplay.
                    // Example: numDisplay 3, nowID 5 gives "1","2","3","5" with index 3 selected;
                    // nowID -1 puts the Unregistered text in that slot; nowID 2 selects index 1;
                    // nowID 0 gives index -1, so nothing is selected.
                    if (0 > nowID)
                    {
                        numItems++;
                    }
                    else if (numDisplay < nowID)
                    {
                        numItems++;
                    }

                    // 選択可能項目数分の配列を作る
                    cbData = new string[numItems];

                    // 選択可能項目数までを表示させる
                    int i;
                    for(i=0;i<numDisplay;i++)
                    {
                        cbData[i] = (i + 1).ToString();
                    }

                    int selNo = nowID - 1;
                    if (0 > nowID)
                    {
                        selNo = numItems - 1;
                        cbData[selNo] = Properties.Resources.Unregistered;
                    }
                    else if (numDisplay < nowID)
                    {
                        selNo = numItems - 1;
                        cbData[selNo] = nowID.ToString();
                    }

                    this.cbTpID.DataSource = cbData;
                    this.cbTpID.Enabled = true;

                                        // Selected only after the DataSource is bound, so the
                                        // index refers to the new items.
                                        this.setTpIDFocus(selNo);
                }

            }
            catch (Exception)
            {
            }

        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared before saving; the form hides only when a selection was saved.
                changeCancel = false;
                if (this.cbTpIDSaveSelect())
                {
                    this.Hide();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides without touching the DisplayObject.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                changeCancel = true;

                this.Hide();
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Once set to true, the code here never sets it back to false.
		/// </summary>
		public bool changeSelect { get; set; }
		public bool changeCancel { get; set; }
		
		
        private bool cbTpIDSaveSelect()
        {
                // 未選択
                if (0 > this.cbTpID.SelectedIndex)
                {
                    return false;
                }

                // An item that is not a number makes int.Parse throw; btnReg_Click swallows it and
                // the form stays shown.
                int selTpID = int.Parse(this.cbData[this.cbTpID.SelectedIndex]);

                // 選択が前回変更されたかどうか
                if (!this.changeSelect)
                {
                    // Compared with the DisplayObject's current ID.
                    this.changeSelect = this.display.TpID != selTpID;
                }

                // TpID を 変更予定値にする
                if (this.changeSelect)
                {
                    // TpIDNew also copies the ID into both halves in mirror mode.
                    this.display.TpIDNew = selTpID;
                }
                else
                {
                    // 表示が更新されない問題対策のため　登録未状態から遷移しないことが判明しているときのみ保存用メソッドをコールする
                    this.display.TpID = selTpID;
                }

                return true;
        }
	}
}
