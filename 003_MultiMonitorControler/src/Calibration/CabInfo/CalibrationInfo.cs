/*
 * Runs an on-screen touch calibration for one monitor, plus a mapping mode that records which
 * input devices the user touches. Two panel forms raise paint, raw mouse, keyboard, HID and button
 * events, and both are wired to the same handlers here. Each handler picks the mapping,
 * confirm-image or calibration path from shared flags. In calibration, raw samples for the current
 * mark are gathered in CabRawDB, reduced to one point and stored in CabSave. MarkNo then moves
 * across the four marks until the panel is deactivated with FormNext set. Panel buttons are turned
 * into synthetic key presses, and any press that arrives while a raw-input handler is still
 * running is held back and replayed when that handler ends.
 */
using MultiMonitorControler;
using System;
using System.Diagnostics;
using System.Drawing;

namespace Calibration.CabInfo
{
    /// <summary>
    /// Keeps the calibration state for one monitor, owns both panel forms, and forwards many
    /// properties to the mark, area and save helpers it creates.
    /// </summary>
    class CalibrationInfo
    {
        /// <summary>
        /// Mouse scale values exposed through MouseScaleLTRB; it stays null until that setter runs,
        /// so the getter's trace loop needs a prior set with at least four entries.
        /// </summary>
        private ushort[] usMouseScaleLTRB = null;

        // calibration
        private Panel.CalibrationPanelForm CabPanel;
        /// <summary>
        /// Owns the mark rectangles, the form size, the raw maxima and the drawing helpers;
        /// FormX..FormH and RawMaxW/H are read back from here.
        /// </summary>
        private Mark.CalibrationTouchMark CabTouchM;
        /// <summary>
        /// Per-mark raw rectangles that RawAreaJudge tests against when CabInputAreaType is not 1.
        /// </summary>
        private Data.CalibrationRawArea CabRawA;
        /// <summary>
        /// Holds the per-mark raw results and the orientation and mouse-mode settings; it is reset
        /// when UserRetry becomes true.
        /// </summary>
        private Data.CalibrationSaveData CabSave;
        /// <summary>
        /// Collects raw samples for the current mark during one touch; CalibrationModeProc fills
        /// and clears it, and MakeSaveRawData reduces it to a single point.
        /// </summary>
        private Data.CalibrationRawDataBuff CabRawDB;
        /// <summary>
        /// Number of calibration marks; it sizes the helpers and bounds MarkNo, which moves from 0
        /// to MarkMax-1 and finishes at the last mark.
        /// </summary>
        private int MarkMax = 4;    // 1～4点

        // for MultiMapping
        private Panel.CalibrationPanelForm MapPanel;
        /// <summary>
        /// Length of the current run of consecutive mapping hits on the same target; it is capped
        /// at MappingTouchMax.
        /// </summary>
        private int MappingTouchHitCnt = 0;
        /// <summary>
        /// Target index of the previous mapping hit, or -1 when there is none; a different index
        /// restarts the run at 1.
        /// </summary>
        private int MappingTouchPreHit = -1;
        /// <summary>
        /// Number of consecutive hits on one target needed before that target is marked as touched;
        /// with 2, the same device must be hit twice in a row.
        /// </summary>
        private int MappingTouchMax = 2;
        /// <summary>
        /// Count of entries in the mapping lists that are searched; the three arrays below must
        /// hold at least this many items, or the index loops throw.
        /// </summary>
        public int MappingTargetNum { get; set; } = 0;
        public String[] MappingTargetList { get; set; } = null;
        public String[] MappingTargetDevNameList { get; set; } = null;
        /// <summary>
        /// Per-target flag that becomes 1 once the target reaches MappingTouchMax consecutive hits;
        /// this class never clears it back to 0.
        /// </summary>
        public int[] MappingTouchList { get; set; } = null;

        // info
        public void Close()
        {
            // Disposes both panels; the null checks let Close run even when the constructor failed
            // before creating them.
            if ( CabPanel != null )
            {
                CabPanel.Dispose();
            }
            if ( MapPanel != null )
            {
                MapPanel.Dispose();
            }
        }

        // calibration
        public int OrientationMonitor {
            get { return CabSave.OrientationMonitor; }
            set { CabSave.OrientationMonitor = value; }
        }
        public int OrientationDriver {
            get { return CabSave.OrientationDriver; }
            set { CabSave.OrientationDriver = value; }
        }
        /// <summary>
        /// Form geometry setters write the same value into the mark helper and both panels, so all
        /// three must already exist; the constructor therefore creates them before assigning
        /// FormX..FormH.
        /// </summary>
        public int FormX {
            get { return CabTouchM.FormX; }
            set { CabTouchM.FormX = value; CabPanel.FormX = value; MapPanel.FormX = value; }
        }
        public int FormY {
            get { return CabTouchM.FormY; }
            set { CabTouchM.FormY = value; CabPanel.FormY = value; MapPanel.FormY = value; }
        }
        public int FormW {
            get { return CabTouchM.FormW; }
            set { CabTouchM.FormW = value; CabPanel.FormW = value; MapPanel.FormW = value; }
        }
        public int FormH {
            get { return CabTouchM.FormH; }
            set { CabTouchM.FormH = value; CabPanel.FormH = value; MapPanel.FormH = value; }
        }
        /// <summary>
        /// The raw maximum goes to both the mark helper and the raw area helper, so mark centres
        /// and acceptance areas use the same raw scale.
        /// </summary>
        public float RawMaxW {
            get { return CabTouchM.RawMaxW; }
            set { CabTouchM.RawMaxW = value; CabRawA.RawMaxW = value; }
        }
        public float RawMaxH {
            get { return CabTouchM.RawMaxH; }
            set { CabTouchM.RawMaxH = value; CabRawA.RawMaxH = value; }
        }
        public float RawPointX {
            get { return CabTouchM.RawPointX; }
            set { CabTouchM.RawPointX = value; }
        }
        public float RawPointY {
            get { return CabTouchM.RawPointY; }
            set { CabTouchM.RawPointY = value; }
        }
        public bool MouseInputMode {
            get { return CabSave.MouseInputMode; }
            set { CabSave.MouseInputMode = value; }
        }
        public int MouseMaxW { get; set; }
        public int MouseMaxH { get; set; }
        public int MouseAreaX { get; set; } = 0;
        public int MouseAreaY { get; set; } = 0;
        public int MouseAreaW { get; set; } = 0;
        public int MouseAreaH { get; set; } = 0;
        public bool MarkMode {
            get { return CabTouchM.MarkMode; }
            set { CabTouchM.MarkMode = value; }
        }
        public float MarkOffset {
            get { return CabTouchM.MarkOffset; }
            set { CabTouchM.MarkOffset = value; }
        }
        public float MarkLineWidth {
            get { return CabTouchM.MarkLineWidth; }
            set { CabTouchM.MarkLineWidth = value; }
        }
        public float MarkLineCrossOffset {
            get { return CabTouchM.MarkLineCrossOffset; }
            set { CabTouchM.MarkLineCrossOffset = value; }
        }
        /// <summary>
        /// Getters report true if either panel reports true; setters write CabPanel and then copy
        /// back what CabPanel now holds, so MapPanel always ends with CabPanel's stored value.
        /// </summary>
        public bool PanelVisible {
            get { return CabPanel.PanelVisible || MapPanel.PanelVisible; }
            set { CabPanel.PanelVisible = value; MapPanel.PanelVisible = CabPanel.PanelVisible; }
        }
        /// <summary>
        /// Changing activation also drops any held-back Enter and Esc presses, so a deferred key
        /// from an earlier state cannot act on the new one; a held-back Space count is left as it
        /// is.
        /// </summary>
        public bool PanelActive {
            get { return CabPanel.PanelActive || MapPanel.PanelActive; }
            set {
                CabPanel.PanelActive = value;
                MapPanel.PanelActive = CabPanel.PanelActive;
                EVCntUserNext = 0;
                EVCntUserCancel = 0;
            }
        }
        public bool UserCancel {
            get { return CabPanel.UserCancel || MapPanel.UserCancel; }
            set { CabPanel.UserCancel = value; MapPanel.UserCancel = CabPanel.UserCancel; }
        }
        /// <summary>
        /// Setting retry to true also clears the saved raw points through CabSave.RawSaveReset, so
        /// the next round of marks starts from nothing.
        /// </summary>
        public bool UserRetry {
            get { return CabPanel.UserRetry || MapPanel.UserRetry; }
            set { CabPanel.UserRetry = value; MapPanel.UserRetry = CabPanel.UserRetry; if (CabPanel.UserRetry) { CabSave.RawSaveReset(); } }
        }
        public bool ConfirmMode {
            get { return CabPanel.ConfirmMode || MapPanel.ConfirmMode; }
            set { CabPanel.ConfirmMode = value; MapPanel.ConfirmMode = CabPanel.ConfirmMode; }
        }
        public bool ConfirmTouchPointImage {
            get { return CabPanel.ConfirmTouchPointImage || MapPanel.ConfirmTouchPointImage; }
            set { CabPanel.ConfirmTouchPointImage = value; MapPanel.ConfirmTouchPointImage = CabPanel.ConfirmTouchPointImage; }
        }
        public String DisplayDevName { get; set; }
        public String MonitorDevName { get; set; }
        public String RegKey { get; set; }
        public String TouchDeviceSymbol { get; set; }

        /// <summary>
        /// True while a raw-input handler is running; CommonDummyRawInputKeyboard checks it so that
        /// panel buttons are counted instead of re-entering the keyboard handler in the middle of
        /// an event.
        /// </summary>
        private bool EVBusy { get; set; } = false;
        /// <summary>
        /// Counts of held-back Enter, Esc and Space button presses; DummyRawInputKeyboardCall
        /// replays each as one key press at most and then sets it to zero.
        /// </summary>
        private int EVCntUserNext { get; set; } = 0;
        private int EVCntUserCancel { get; set; } = 0;
        private int EVCntUserReset { get; set; } = 0;

        public bool FormNext { get; set; } = false;
        /// <summary>
        /// Index of the mark being calibrated, or -1 when none is in progress; CalibrationModeProc
        /// and RawAreaJudge ignore input while it is negative.
        /// </summary>
        public int MarkNo { get; set; }       // 0～
        /// <summary>
        /// In this class MarkDrawNo is only ever set to -1, by MarkNoInit and MarkNoClear.
        /// </summary>
        public int MarkDrawNo { get; set; }   // 0～
        public bool MappingMode { get; set; } = false;

        /// <summary>
        /// Creates the helpers, applies defaults and wires both panels to the same handlers, so the
        /// active mode flags decide which panel's events take effect.
        /// </summary>
        public CalibrationInfo()
        {
            // An exception in any step is only traced, and members assigned after the failing step
            // keep their field defaults.
            try
            {
                // calibration
                EVBusy = false;
                EVCntUserNext = 0;
                EVCntUserCancel = 0;
                EVCntUserReset = 0;

                MarkMax = 4;    // 1～4点

                // The helpers must exist before the property assignments below, because those
                // setters write through CabTouchM, CabPanel, MapPanel, CabRawA and CabSave.
                CabPanel = new Panel.CalibrationPanelForm();
                CabTouchM = new Mark.CalibrationTouchMark(MarkMax);
                CabRawA = new Data.CalibrationRawArea(MarkMax);
                CabSave = new Data.CalibrationSaveData(MarkMax);
                CabRawDB = new Data.CalibrationRawDataBuff();
                MapPanel = new Panel.CalibrationPanelForm();

                DisplayDevName = "";
                FormNext = false;
                PanelVisible = false;
                ConfirmTouchPointImage = false;
                // Default form is 800x600 at the origin, and the raw range is 0x7fff on both axes,
                // so one pixel is about 40.96 raw units across and 54.6 down.
                FormX = 0;
                FormY = 0;
                FormW = 800;
                FormH = 600;
                RawMaxW = (float)(0x7fff);
                RawMaxH = (float)(0x7fff);
                RawPointX = (float)(500);   // RAWレベルのマウスポインタ直径
                RawPointY = (float)(500);
                MouseInputMode = false;
                MouseMaxW = 0xffff;
                MouseMaxH = 0xffff;
                // Every panel event from CabPanel goes to the shared handlers; which path runs
                // depends on MappingMode and ConfirmTouchPointImage at the time of the event, not
                // on which panel sent it.
                CabPanel.EVH_PanelPaint += new EventHandler<Calibration.CabInfo.Panel.CalibrationPanelPaintEvent>(OnPanelPaint);
                CabPanel.EVH_RawInputMouse += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputMouseEvent>(OnRawInputMouse);
                CabPanel.EVH_RawInputKeyboard += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputKeyboardEvent>(OnRawInputKeyboard);
                CabPanel.EVH_RawInputHid += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputHidEvent>(OnRawInputHid);
                CabPanel.EVH_UserNext += new EventHandler<EventArgs>(OnUserNext);
                CabPanel.EVH_UserCancel += new EventHandler<EventArgs>(OnUserCancel);
                CabPanel.EVH_UserReset += new EventHandler<EventArgs>(OnUserReset);

                // for MultiMapping
                MappingTargetNum = 0;
                // One-element placeholder arrays with MappingTargetNum 0, so the mapping loops run
                // zero times until real lists are assigned.
                MappingTargetList = new String[1];
                MappingTargetList[0] = "";
                MappingTargetDevNameList = new String[1];
                MappingTargetDevNameList[0] = "";
                MappingTouchList = new int[1];
                MappingTouchList[0] = 0;
                // MapPanel gets the same handler set as CabPanel, so mapping input arriving on it
                // follows the same mode dispatch.
                MapPanel.EVH_PanelPaint += new EventHandler<Calibration.CabInfo.Panel.CalibrationPanelPaintEvent>(OnPanelPaint);
                MapPanel.EVH_RawInputMouse += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputMouseEvent>(OnRawInputMouse);
                MapPanel.EVH_RawInputKeyboard += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputKeyboardEvent>(OnRawInputKeyboard);
                MapPanel.EVH_RawInputHid += new EventHandler<Calibration.CabInfo.Panel.CalibrationRawInputHidEvent>(OnRawInputHid);
                MapPanel.EVH_UserNext += new EventHandler<EventArgs>(OnUserNext);
                MapPanel.EVH_UserCancel += new EventHandler<EventArgs>(OnUserCancel);
                MapPanel.EVH_UserReset += new EventHandler<EventArgs>(OnUserReset);
            }
            catch
            {
                Trace.WriteLine("CATCH: CalibrationInfo::CalibrationInfo()");
            }
            return;
        }

#region CABPANEL
        /// <summary>
        /// Shows the panel for the current mode. Mapping mode restarts the hit run so an earlier
        /// touch cannot count toward the first new hit. Calibration mode sets MarkNo to 0 so
        /// touches go to the first mark.
        /// </summary>
        public void PanelShow()
        {
            if ( MappingMode ) {
                Trace.WriteLine("TRACE: CalibrationInfo::PanelShow() MappingMode");
                MappingTouchPreHit = -1;
                MappingTouchHitCnt = 0;
                MapPanel.FormShow();
                MapPanel.MouseMappingGuidOn();
            } else {
                Trace.WriteLine("TRACE: CalibrationInfo::PanelShow()");
                MarkNoInit();
                CabPanel.FormShow();
                CabPanel.CalibrationGuidOn();
            }
            // Set last, and for both panels, because the input and paint handlers ignore
            // everything while PanelVisible is false.
            PanelVisible = true;

            return;
        }

        /// <summary>
        /// Hides the panel for the current mode; PanelVisible is cleared first so input arriving
        /// while hiding is ignored, and calibration also sets MarkNo to -1 to stop sample
        /// collection.
        /// </summary>
        public void PanelHide()
        {
            PanelVisible = false;
            if ( MappingMode ) {
                Trace.WriteLine("TRACE: CalibrationInfo::PanelHide() MappingMode");
                MapPanel.FormHide();
            } else {
                Trace.WriteLine("TRACE: CalibrationInfo::PanelHide()");
                MarkNoClear();
                CabPanel.FormHide();
            }

            return;
        }

        /// <summary>
        /// Returns the panel flags to a neutral state before a run; PanelActive's setter also drops
        /// held-back Enter and Esc presses, and UserRetry=false leaves the saved raw data
        /// untouched.
        /// </summary>
        public void PanelControlReset(bool _active)
        {
            PanelVisible = false;
            PanelActive = _active;
            UserCancel = false;
            UserRetry = false;
            FormNext = false;
            return;
        }

        /// <summary>
        /// Builds the mark rectangles, raw areas and save-number list in order, then points each
        /// mark's raw area at the save slot chosen by GetSaveRawDataNoListNo, which relies on
        /// RawSaveNoEntry having run. After the loop, RawDummyEntry gets the ideal mark centres
        /// from getIdeal.
        /// </summary>
        public void PanelInfoEntry()
        {
            CabTouchM.MarkRecEntry();
            CabRawA.RawAreaEntry();
            CabSave.RawSaveNoEntry();
            for (int i = 0; i < MarkMax; i++)
            {
                // タッチ領域情報レベルで除外されたマークNo.に対する行わないタッチ領域情報は、用いない。
                CabRawA.SetRawAreaNo(i, CabSave.GetSaveRawDataNoListNo(i));
            }
            // タッチ領域情報レベルで除外されたマーク用のダミーのRAWデータを登録する。
            CabSave.RawDummyEntry(getIdeal);
            return;
        }

        // Change Direct Save Data
        public void SetDirectSaveCnt(int _cnt)
        {
            // Writes the saved count directly, bypassing the touch flow; GetSaveCnt reads back the
            // same CabSave.SaveCnt.
            CabSave.SaveCnt = _cnt;
        }

        /// <summary>
        /// Direct writes go to CabSave's direct store; DrawCabTouchPoint reads that store when
        /// ConfirmMode is false.
        /// </summary>
        public void SetDirectSaveRawDataX(int _no, int _x)
        {
            Trace.WriteLine("TRACE: SetDirectSaveRawDataX() no=" + _no + " val=" + _x);
            CabSave.SetDirectSaveRawDataX(_no, _x);
        }

        public void SetDirectSaveRawDataY(int _no, int _y)
        {
            Trace.WriteLine("TRACE: SetDirectSaveRawDataY() no=" + _no + " val=" + _y);
            CabSave.SetDirectSaveRawDataY(_no, _y);
        }

        // No Direct Save Data
        public int GetSaveCnt()
        {
            return CabSave.SaveCnt;
        }

        /// <summary>
        /// The saved point is a PointF and is truncated toward zero, so 1234.9 becomes 1234.
        /// </summary>
        public int GetSaveRawDataX(int _no)
        {
            return (int)(CabSave.GetSaveRawData(_no).X);
        }

        public int GetSaveRawDataY(int _no)
        {
            return (int)(CabSave.GetSaveRawData(_no).Y);
        }


        /// <summary>
        /// Mark centre in raw units, truncated to int; getIdeal collects these for marks 0..3.
        /// </summary>
        public int GetMarkRawCenterX(int _no)
        {
            return (int)(CabTouchM.GetMarkRawCenter(_no).X);
        }

        public int GetMarkRawCenterY(int _no)
        {
            return (int)(CabTouchM.GetMarkRawCenter(_no).Y);
        }

        /// <summary>
        /// Reads the mark and area for the current MarkNo, so callers must make sure MarkNo is a
        /// valid index.
        /// </summary>
        private RectangleF GetMarkRecCur()
        {
            return CabTouchM.GetMarkRec(MarkNo);
        }

        private RectangleF GetRawAreaCur()
        {
            return CabRawA.GetRawArea(MarkNo);
        }

        /// <summary>
        /// Stores the reduced point for the current mark. In dummy test mode with DummyAll, the
        /// same point is written to four consecutive marks and MarkNo moves ahead by three: from 0
        /// it ends at 3, the last mark, so SaveRawDataAndPanelCtl then takes its finish path.
        /// </summary>
        private void SetSaveRawDataCur(PointF _rawPoint)
        {
            if (MultiMonitorControler.Properties.Settings.Default.TestCabDummyMode)
            {
                Trace.WriteLine("TRACE: SetSaveRawDataCur() TestCabDummyMode="+MultiMonitorControler.Properties.Settings.Default.TestCabDummyMode);
                if (CabSave.DummyAll)
                {
                    Trace.WriteLine("TRACE: SetSaveRawDataCur() DummyAll");
                    CabSave.SetSaveRawData(MarkNo, _rawPoint);
                    MarkNo++;
                    CabSave.SetSaveRawData(MarkNo, _rawPoint);
                    MarkNo++;
                    CabSave.SetSaveRawData(MarkNo, _rawPoint);
                    MarkNo++;
                    CabSave.SetSaveRawData(MarkNo, _rawPoint);
                }
                else
                {
                    CabSave.SetSaveRawData(MarkNo, _rawPoint);
                }
            }
            else
            {
                CabSave.SetSaveRawData(MarkNo, _rawPoint);
            }
            return;
        }

        /// <summary>
        /// Save-array index for the current mark; ChangeIdealRawData doubles it to find the x,y
        /// pair in getIdeal.
        /// </summary>
        private int GetSaveRawDataArrNo()
        {
            return CabSave.GetSaveRawDataArrNo(MarkNo);
        }

        /// <summary>
        /// Decides whether a raw point counts for the current mark. Input type 1 checks the
        /// distance to the ideal mark centre on a copy, so the snapped value is thrown away and
        /// only the verdict is used. Otherwise the point must lie inside the mark's raw rectangle,
        /// edges included.
        /// </summary>
        private bool RawAreaJudge(int _x, int _y)
        {
            bool resf = false;
            if (0 > MarkNo)
            {
                return false;
            }
            if (1 == MultiMonitorControler.Properties.Settings.Default.CabInputAreaType)
            {
                PointF rawXY = new PointF(_x, _y);
                resf = ChangeIdealRawData(ref rawXY, 1);
            }
            else
            {
                RectangleF tArea = GetRawAreaCur();
                // A rectangle with zero or negative width rejects every point, so a mark whose
                // area was not set up can never collect samples.
                if ((0 < tArea.Width) && (tArea.Left <= _x) && (_x <= tArea.Right) && (tArea.Top <= _y) && (_y <= tArea.Bottom))
                {
                    resf = true;
                }
                Trace.WriteLine("TRACE: RawAreaJudge() " + CabRawDB.getRawDataBuffCnt.ToString().PadLeft(3) + "/" + CabRawDB.getRawDataBuffMax.ToString().PadRight(3) + " Mark No." + MarkNo.ToString() + " " + (((resf)) ? "Area OK." : "Area NG."));
            }
            return resf;
        }

        private void MarkNoInit()
        {
            MarkNo = 0;
            MarkDrawNo = -1;
        }

        private void MarkNoClear()
        {
            MarkNo = -1;
            MarkDrawNo = -1;
        }

        /// <summary>
        /// Reduces the buffered samples to one raw point using CabSamplingMode: 0 takes the first
        /// kept sample, 1 takes the last kept sample, and any other value averages the kept
        /// samples. CutTop and CutBottom drop samples from each end, and an empty buffer gives
        /// (0,0).
        /// </summary>
        private PointF MakeSaveRawData()
        {
            PointF rtnPoint = new PointF(0, 0);
            // Any exception, such as an index outside the buffer after the cuts, yields (0,0),
            // which is then stored like a real measurement.
            try {
                //      生データが入っているならばそのデータ
                //              生データが2点以上在れば、平均値
                //      エラーならば(0,0)
                if (0 >= CabRawDB.getRawDataBuffCnt)
                {
                    Trace.WriteLine("TRACE: MakeSaveRawData() Not Entry.");
                }
                else if (MultiMonitorControler.Properties.Settings.Default.CabSamplingMode == 0)
                {
                    Trace.WriteLine("TRACE: MakeSaveRawData() CabSamplingMode Fast Only.");
                    // Mode 0 takes the sample just after the top cut: with CutTop 2, sample index
                    // 2 is used.
                    int no = CabRawDB.getRawDataBuffCutTop;
                    Data.CalibrationRawData.tgEETI data = CabRawDB.GetSaveRawDataBuff(no);
                    rtnPoint = new PointF(data.x, data.y);
                }
                else if (MultiMonitorControler.Properties.Settings.Default.CabSamplingMode == 1)
                {
                    Trace.WriteLine("TRACE: MakeSaveRawData() CabSamplingMode Last Only.");
                    // Mode 1 takes the last sample before the bottom cut: 10 samples with
                    // CutBottom 1 give index 8.
                    int no = CabRawDB.getRawDataBuffCnt - 1 - CabRawDB.getRawDataBuffCutBottom; // 最新
                    Data.CalibrationRawData.tgEETI data = CabRawDB.GetSaveRawDataBuff(no);
                    rtnPoint = new PointF(data.x, data.y);
                }
                else
                {
                    Trace.WriteLine("TRACE: MakeSaveRawData() CabSamplingMode Average.");
                    // bufXY is sized for the whole buffer, but only the samples between the cuts
                    // are written and counted in bufNo, which becomes the divisor.
                    int bufCnt = CabRawDB.getRawDataBuffCnt;
                    int bufNo = 0;
                    int maxCnt = bufCnt;
                    PointF[] bufXY = new PointF[bufCnt];
                    double avgX = 0;
                    double avgY = 0;
                    PointF maxXY = new PointF(0, 0);
                    PointF minXY = new PointF(0, 0);
                    bool anyDiffXY = false;

                    // 総和と最大最小値の算出
                    maxCnt = maxCnt - CabRawDB.getRawDataBuffCutBottom;
                    // Example: 6 samples with CutTop 1 and CutBottom 2 read indices 1..3, so three
                    // samples are summed and bufNo ends at 3.
                    for (int i = CabRawDB.getRawDataBuffCutTop; i < maxCnt; i++)
                    {
                        Data.CalibrationRawData.tgEETI data = CabRawDB.GetSaveRawDataBuff(i);
                        bufXY[bufNo] = new PointF(data.x, data.y);
                        avgX += bufXY[bufNo].X;
                        avgY += bufXY[bufNo].Y;
                        if (0 == bufNo)
                        {
                            maxXY = new PointF(bufXY[bufNo].X, bufXY[bufNo].Y);
                            minXY = new PointF(bufXY[bufNo].X, bufXY[bufNo].Y);
                        }
                        else
                        {
                            maxXY.X = (maxXY.X < bufXY[bufNo].X) ? (bufXY[bufNo].X) : (maxXY.X);
                            maxXY.Y = (maxXY.Y < bufXY[bufNo].Y) ? (bufXY[bufNo].Y) : (maxXY.Y);
                            minXY.X = (minXY.X > bufXY[bufNo].X) ? (bufXY[bufNo].X) : (minXY.X);
                            minXY.Y = (minXY.Y > bufXY[bufNo].Y) ? (bufXY[bufNo].Y) : (minXY.Y);
                            // anyDiffXY becomes true only if some kept sample differs from the
                            // first kept one; when all are equal, the first sample is used as is
                            // and no division happens.
                            if ((bufXY[0].X != bufXY[bufNo].X) || (bufXY[0].Y != bufXY[bufNo].Y))
                            {
                                anyDiffXY = true;
                            }
                        }
                        bufNo++;
                    }
                    // 異なるRaw値が来ている場合、平均をとる。
                    if (anyDiffXY)
                    {
                        // 平均をタッチ領域情報として設定する。
                        double resX = avgX / bufNo;
                        // Example average: kept x values 100, 102 and 104 give 306/3 = 102; max
                        // and min are traced only.
                        double resY = avgY / bufNo;
                        rtnPoint = new PointF((float)(resX), (float)(resY));
                        // 詳細なログを出力する。
                        Trace.WriteLine("TRACE: MakeSaveRawData()");
                        Trace.WriteLine("TRACE:   Max(x,y)=" + maxXY.X + "," + maxXY.Y);
                        Trace.WriteLine("TRACE:   Min(x,y)=" + minXY.X + "," + minXY.Y);
                        Trace.WriteLine("TRACE:   Ave(x,y)=" + rtnPoint.X + "," + rtnPoint.Y);
                    }
                    else
                    {
                        rtnPoint = new PointF(bufXY[0].X, bufXY[0].Y);
                        Trace.WriteLine("TRACE: MakeSaveRawData()");
                        Trace.WriteLine("TRACE:   All(x,y)=" + rtnPoint.X + "," + rtnPoint.Y);
                    }
                }
            }
            catch
            {
                rtnPoint = new PointF(0, 0);
                Trace.WriteLine("CATCH: CalibrationInfo::MakeSaveRawData()");
            }
            return rtnPoint;
        }

        /// <summary>
        /// Compares a raw point with the ideal centre of the current mark and, if it is close
        /// enough, replaces the point with that centre and returns true. Range mode 1 measures in
        /// pixels. The raw-unit branch uses the same raw X/Y range for both range types, and the
        /// distance, truncated to int, must not exceed either range component.
        /// </summary>
        private bool ChangeIdealRawData(ref PointF _rawXY, int _rangeType)
        {
            bool rtnf = false;
            int arrTmp = GetSaveRawDataArrNo();
            arrTmp *= 2;    // sizeof((1)(x,y)(1))
            ushort[] ideal = getIdeal;

            // getIdeal stores x,y pairs, so save index n reads elements 2n and 2n+1; index 3 reads
            // elements 6 and 7.
            PointF markPoint = new PointF(ideal[arrTmp], ideal[arrTmp + 1]);
            PointF idealRange = new PointF(0, 0);
            PointF markXY = new PointF(0, 0);
            PointF valXY = new PointF(0, 0);
            if (1 == MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangePMode) {
                if (1 == _rangeType) {
                    // タグレット円半分
                    idealRange = new PointF((MultiMonitorControler.Properties.Settings.Default.CabMarkPX / 2), MultiMonitorControler.Properties.Settings.Default.CabMarkPY / 2);
                    idealRange.X -= MultiMonitorControler.Properties.Settings.Default.CabMarkEllipseOffset;
                    idealRange.Y -= MultiMonitorControler.Properties.Settings.Default.CabMarkEllipseOffset;
                } else {
                    idealRange = new PointF( MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangePX, MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangePY );
                }
                // Pixel scale uses the longer form side as width and the shorter as height
                // whatever the orientation. With 800x600 and raw 32767, the scale is about 40.96
                // and 54.61, so raw (4096,5461) maps to about (100,100) pixels.
                SizeF scrLen = new SizeF( FormW > FormH ? FormW : FormH, FormW > FormH ? FormH : FormW);
                PointF rawScale = new PointF( RawMaxW / scrLen.Width, RawMaxH / scrLen.Height );
                markXY = new PointF( markPoint.X / rawScale.X, markPoint.Y / rawScale.Y );
                valXY  = new PointF( _rawXY.X / rawScale.X, _rawXY.Y / rawScale.Y );
            } else {
                if (1 == _rangeType) {
                    idealRange = new PointF(MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangeRawX, MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangeRawY);
                } else {
                    idealRange = new PointF(MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangeRawX, MultiMonitorControler.Properties.Settings.Default.CabChgIdealRangeRawY);
                }
                markXY = new PointF( markPoint.X, markPoint.Y );
                valXY  = new PointF( _rawXY.X, _rawXY.Y );
            }
            // Example in pixels: mark at (100,100) and touch at (103,104) give distance 5; with
            // range (10,10) the touch snaps to the mark's raw centre. A distance of 10.9 becomes
            // 10 and still passes.
            double valDistance = Misc.calculation2PointLength(markXY.X, markXY.Y, valXY.X, valXY.Y);
            int valInt = (int)valDistance;
            if (valInt <= idealRange.X && valInt <= idealRange.Y) {
                _rawXY = new PointF(markPoint.X, markPoint.Y);
                rtnf = true;
            }
            if (rtnf)
            {
                Trace.WriteLine("TRACE: ChangeIdealRawData() " + CabRawDB.getRawDataBuffCnt.ToString().PadLeft(3) + "/" + CabRawDB.getRawDataBuffMax.ToString().PadRight(3) + " "
                    + ((_rangeType == 0) ? "Changed Ideal Point." : "Range OK.")
                    );
            } else {
                Trace.WriteLine("TRACE: ChangeIdealRawData() " + CabRawDB.getRawDataBuffCnt.ToString().PadLeft(3) + "/" + CabRawDB.getRawDataBuffMax.ToString().PadRight(3) + " "
                    + ((_rangeType == 0) ? "Not Ideal Range." : "Range NG.")
                    );
            }
            return rtnf;
        }

        /// <summary>
        /// Finalises the current mark. CabChgIdealMode 0 stores the reduced point unchanged. Mode 1
        /// snaps it to the ideal centre when it is in range and otherwise stores it as measured.
        /// Mode 2 snaps it or returns without storing, leaving MarkNo unchanged so the same mark
        /// must be touched again.
        /// </summary>
        private void SaveRawDataAndPanelCtl()
        {
            // 保存する生データを算出
            PointF rawXY = MakeSaveRawData();
            int actChgIdeal = MultiMonitorControler.Properties.Settings.Default.CabChgIdealMode;
            if (actChgIdeal != 0)
            {
                if (ChangeIdealRawData(ref rawXY, 0) == false)
                {
                    if (actChgIdeal == 2)
                    {
                        Trace.WriteLine("TRACE: CalibrationInfo::SaveRawDataAndPanelCtl() Range Out");
                        return;
                    }
                }
            }
            // 生データを収集用のデータに入れる。
            SetSaveRawDataCur(rawXY);
            // Marks 0..MarkMax-2 advance and repaint so the next mark is drawn. The last mark, or
            // a MarkNo pushed to the end by dummy mode, clears MarkNo and deactivates the panel
            // with FormNext set.
            if ((0 <= MarkNo) && (MarkNo < (MarkMax - 1)))
            {
                int next = MarkNo + 1;
                Trace.WriteLine("TRACE: CalibrationInfo::SaveRawDataAndPanelCtl() Next No." + next);
                MarkNo = next;
                CabPanel.FormRefresh();
            }
            else
            {
                // 最終処理
                Trace.WriteLine("TRACE: CalibrationInfo::SaveRawDataAndPanelCtl() Finish");
                MarkNoClear();
                FormNext = true;
                PanelActive = false;
            }
        }

        /// <summary>
        /// Runs the sample state machine for one input event. While touching, in-area samples are
        /// buffered and an out-of-area sample empties the buffer, so the whole touch must stay
        /// inside the area. On release the sample is reduced and saved only if the buffer is full,
        /// and the buffer is always cleared afterward.
        /// </summary>
        private void CalibrationModeProc(int _id, int _status, int _x, int _y, bool _touchDown, bool _mouseMode)
        {
            bool areaInFlag = RawAreaJudge(_x, _y);
            if ((_mouseMode) && (areaInFlag == false))
            {
                // With MousePointMode 1, mouse input counts as in-area wherever it lands, which
                // lets any mouse click collect samples.
                if (1 == MultiMonitorControler.Properties.Settings.Default.MousePointMode)
                {
                    Trace.WriteLine("TRACE: CalibrationInfo::CalibrationModeProc() MousePointMode Area OK");
                    areaInFlag = true;
                }
            }
            if (0 <= MarkNo)
            {
                if (_touchDown)
                {
                    if (areaInFlag)
                    {
                        CabRawDB.SetSaveRawDataBuff(_id, _status, _x, _y);
                    }
                    else
                    {
                        CabRawDB.ResetSaveRawDataBuff();
                    }
                }
                else
                {
                    // When CabSamplingMax is 1, the release sample itself is recorded first, so a
                    // single click can fill a one-sample buffer before the full check.
                    if (1 == MultiMonitorControler.Properties.Settings.Default.CabSamplingMax)
                    {
                        if (areaInFlag)
                        {
                            CabRawDB.SetSaveRawDataBuff(_id, _status, _x, _y);
                        }
                        else
                        {
                            CabRawDB.ResetSaveRawDataBuff();
                        }
                    }
                    // A touch released before getRawDataBuffMax samples arrive is discarded by the
                    // reset below, and the user must touch the same mark again.
                    if (CabRawDB.getRawDataBuffMax <= CabRawDB.getRawDataBuffCnt)
                    {
                        Trace.WriteLine("RAW_INPUT: HID ID=" + _id + " STATUS=" + _status.ToString("x2") + " " + _x.ToString().PadLeft(6, ' ') + "," + _y.ToString().PadLeft(6, ' ') +
                            " MARK=" + MarkNo + " AREA=" + ((areaInFlag) ? "1" : "0"));
                        SaveRawDataAndPanelCtl();
                    }
                    CabRawDB.ResetSaveRawDataBuff();
                }
            }
        }

        /// <summary>
        /// Writes one raw mouse record to the trace for diagnosis; formatting errors are caught so
        /// logging cannot break the input path.
        /// </summary>
        private void LogRawInputMouse(Panel.CalibrationRawInputMouseEvent _e)
        {
            try
            {
                Trace.WriteLine("RAW_INPUT: F:0x" + _e.Flags.ToString("x").PadLeft(2, '0') +
                    " BF:0x" + _e.ButtonFlags.ToString("x").PadLeft(2, '0') +
                    " BD:0x" + _e.ButtonData.ToString("x").PadLeft(2, '0') +
                    " RB:0x" + _e.RawButtons.ToString("x").PadLeft(4, '0') +
                    " X,Y= (" + _e.LastX.ToString().PadLeft(6, ' ') + ") (" + _e.LastY.ToString().PadLeft(6, ' ') +
                    ") Ex:0x" + _e.Extra.ToString("x").PadLeft(8, '0') + 
                    " (cursor X,Y)= (" + _e.cursorX.ToString().PadLeft(6, ' ') + ") (" + _e.cursorY.ToString().PadLeft(6, ' ') + ")"
                    );
            }
            catch
            {
                Trace.WriteLine("CATCH: LogRawInputMouse()");
            }
        }

        /// <summary>
        /// Returns 0 when two device symbol names match after the four-character prefix is removed
        /// and the length of the fixed suffix string is cut from the end. The end is cut whenever
        /// the name is longer than the suffix, whatever those characters are. A null or too-short
        /// name throws, and two different placeholder strings are then compared, so the result is
        /// 1.
        /// </summary>
        private int CompareSymbolName(String _name1, String _name2)
        {
            String cStr = "\\\\?\\";
            String cUSB1 = "";
            String cUSB2 = "";
            try {
                cUSB1 = _name1.Substring(cStr.Length);
                cUSB2 = _name2.Substring(cStr.Length);
                String cID = "#{e6f07b5f-ee97-4a90-b076-33f57bf4eaa7}";
                if( cID.Length < cUSB1.Length){
                    cUSB1 = cUSB1.Substring(0, cUSB1.Length-cID.Length);
                }
                if( cID.Length < cUSB2.Length){
                    cUSB2 = cUSB2.Substring(0, cUSB2.Length-cID.Length);
                }
            } catch {
                Trace.WriteLine("CATCH: CompareSymbolName()");
                cUSB1 = "nm1";
                cUSB2 = "nm2";
            }
            if (Misc.CompareStringToUpper(cUSB1, cUSB2) == false) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Exceptions from the mapping mouse path are traced and swallowed, so a bad event cannot
        /// reach the panel's event source.
        /// </summary>
        private void MappingModeOnRawInputMouse(Panel.CalibrationRawInputMouseEvent _e)
        {
            try {
                MappingModeOnRawInputMouseProc(_e);
            } catch {
                Trace.WriteLine("CATCH: MappingModeOnRawInputMouse()");
            }
        }

        /// <summary>
        /// Mapping mode counts only left-button-down events from a named device; moves, releases
        /// and events with an empty device name are ignored.
        /// </summary>
        private void MappingModeOnRawInputMouseProc(Panel.CalibrationRawInputMouseEvent _e)
        {
            if (_e.inputDevName == null) 
            {
                return;
            } else if (_e.inputDevName.Length <= 0) {
                return;
            }
            // MappingModeでもマウスインプットは使える
            bool leftButtonDown = true;
            leftButtonDown = (leftButtonDown) ? _e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN) : leftButtonDown;
            if (leftButtonDown == false)
            {
                return;
            }
            Trace.WriteLine("RAW_INPUT: $$$$$ MOUSE (MappingMode) $$$$$");
            LogRawInputMouse(_e);
            MappingModeOnRawInputMouseProcSub(_e.inputDevName);
        }
        /// <summary>
        /// Finds the first target whose symbol matches and tracks hits in a row. A non-target
        /// clears the run. A new target starts a run of 1. The same target again adds to the run,
        /// up to MappingTouchMax. Example with a maximum of 2: A,A marks A; A,B,A marks nothing.
        /// </summary>
        private void MappingModeOnRawInputMouseProcSub(String _inputDevName)
        {
            int hitIndex = (-1);

            for (int i = 0; i < MappingTargetNum; i++) {
                if( CompareSymbolName(_inputDevName, MappingTargetList[i]) == 0) {
                    hitIndex = i;
                    break;
                }
            }
            if (hitIndex < 0) {
                Trace.WriteLine("RAW_INPUT: HID NOT_TARGET=" + _inputDevName);
                MappingTouchPreHit = -1;
                MappingTouchHitCnt = 0;
                return;
            }
            // 連続ヒットのカウント
            if (MappingTouchPreHit != hitIndex) {
                MappingTouchPreHit = hitIndex;
                MappingTouchHitCnt = 1;
                return;
            }
            // 単純に回数を加算するだけ
            // カウント値がOverflowしないようにする。
            MappingTouchHitCnt = (MappingTouchHitCnt >= MappingTouchMax) ? (MappingTouchMax) : (MappingTouchHitCnt + 1);
            // Once the run reaches the maximum the target is flagged; further hits keep the count
            // at the maximum instead of letting it grow.
            MappingTouchList[hitIndex] = (MappingTouchHitCnt >= MappingTouchMax) ? (1) : (MappingTouchList[hitIndex]);
            // メッセージに表示
            if (MappingTouchHitCnt >= MappingTouchMax) {
                // Rebuilds the device message from every flagged target, numbered from 1 in list
                // order, so targets flagged earlier stay listed after a new one is added.
                int hitCnt = 0;
                string mesgSub = "";
                for (int i = 0; i < MappingTargetNum; i++) {
                    if (MappingTouchList[i] !=  0) {
                        hitCnt++;
                        mesgSub += "  (" + hitCnt + ") " + MappingTargetDevNameList[i] + System.Environment.NewLine;
                    }
                }
                MapPanel.SetMouseMappingDeviceName(mesgSub);
            }
        }

        /// <summary>
        /// The confirm-image mouse path only traces left-button-down events; it does not change the
        /// calibration state.
        /// </summary>
        private void ConfirmTouchPointImageModeOnRawInputMouse(Panel.CalibrationRawInputMouseEvent _e)
        {
            try {
                ConfirmTouchPointImageModeOnRawInputMouseProc(_e);
            } catch {
                Trace.WriteLine("CATCH: ConfirmTouchPointImageModeOnRawInputMouse()");
            }
        }

        private void ConfirmTouchPointImageModeOnRawInputMouseProc(Panel.CalibrationRawInputMouseEvent _e)
        {
            bool leftButtonDown = true;
            leftButtonDown = (leftButtonDown) ? _e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN) : leftButtonDown;
            if (leftButtonDown == false)
            {
                return;
            }
            Trace.WriteLine("RAW_INPUT: $$$$$ MOUSE (ConfirmTouchPointImageMode) $$$$$");
            LogRawInputMouse(_e);
            return;
        }

        /// <summary>
        /// Converts an absolute mouse position into screen pixels inside the configured mouse area
        /// and checks that it falls within the form, edges included. Example: MouseMaxW 65535, area
        /// width 1920 at X 0, and input 32768 give about 960.
        /// </summary>
        private bool CabMouseAreaCheck(int _mX, int _mY, ref float _scX, ref float _scY)
        {
            bool res = false;
            try {
                float scaleX = _mX / (MouseMaxW / (float)MouseAreaW);
                float scaleY = _mY / (MouseMaxH / (float)MouseAreaH);
                _scX = scaleX + MouseAreaX;
                _scY = scaleY + MouseAreaY;
                if ((_scX < FormX) || (_scX > (FormX + FormW)) || (_scY < FormY) || (_scY > (FormY + FormH))) {
                    res = false;
                } else {
                    res = true;
                }
            } catch {
                res = false;
                Trace.WriteLine("CATCH: CalibrationInfo::CabMouseAreaCheck()");
            }
            return res;
        }

        /// <summary>
        /// Turns a screen pixel into raw touch units relative to the form and rotates it by
        /// OrientationDriver. Example: 800-wide form, raw max 32767, pixel x 400 gives raw 16383.
        /// Orientation 1 then uses the scaled y as x, and RawMaxW minus the scaled x as y.
        /// </summary>
        private void CabMousePixel2Raw(float _scX, float _scY, ref int _rawX, ref int _rawY)
        {
            // MousePoint2RawPoint
            float preX = _scX;
            float preY = _scY;
            int tmpX = 0;
            int tmpY = 0;
            try {
                preX -= FormX;
                preY -= FormY;
                tmpX = (int)(preX *(RawMaxW / (float)FormW));
                tmpY = (int)(preY *(RawMaxH / (float)FormH));
                // In MousePointMode 1 the rotation is skipped, so the raw value stays in form
                // orientation.
                if (1 == MultiMonitorControler.Properties.Settings.Default.MousePointMode)
                {
                    // TEST: MousePoint
                    Trace.WriteLine("TRACE: CalibrationInfo::CabMousePixel2Raw() MousePointMode");
                }
                else {
                    switch (OrientationDriver) {
                    case 0:
                        break;
                    case 1:
                        preX = tmpY;
                        preY = (int)(RawMaxW) - tmpX;
                        tmpX = (int)preX;
                        tmpY = (int)preY;
                        break;
                    case 2:
                        preX = (int)(RawMaxW) - tmpX;
                        preY = (int)(RawMaxH) - tmpY;
                        tmpX = (int)preX;
                        tmpY = (int)preY;
                        break;
                    case 3:
                        preX = (int)(RawMaxH) - tmpY;
                        preY = tmpX;
                        tmpX = (int)preX;
                        tmpY = (int)preY;
                        break;
                    }
                }
            } catch {
                tmpX = 0;
                tmpY = 0;
                Trace.WriteLine("CATCH: CalibrationInfo::CabMousePixel2Raw()");
            }
            _rawX = tmpX;
            _rawY = tmpY;

            return;
        }

        /// <summary>
        /// Dummy contact ID for mouse input: it counts up on each read while the left button is
        /// held, and on a read after release it goes back to 0 and returns 0.
        /// </summary>
        private int CabMouseDummyIdCnt {
            get {
                int res = 0;
                if (CabMouseLeftButtonDown) {
                    CabMouseDummyIdCntValue++;
                } else {
                    res = CabMouseDummyIdCntValue;
                    res += (0 == res) ? (0) : (1);
                    CabMouseDummyIdCntValue = 0;
                }

                return CabMouseDummyIdCntValue;
            }
        }

        /// <summary>
        /// Ends any mouse stroke in progress and empties the sample buffer so its samples are not
        /// saved; returns whether a stroke was active.
        /// </summary>
        private bool CabMouseReset()
        {
            bool preFlag = CabMouseLeftButtonDown;
            if (CabMouseLeftButtonDown) {
                CabMouseLeftButtonDown = false;
                CabRawDB.ResetSaveRawDataBuff();
            }
            return preFlag;
        }

        /// <summary>
        /// Starts a fresh mouse stroke; a stroke that was still open is reset first, so a second
        /// button-down without a release discards the earlier samples.
        /// </summary>
        private bool CabMouseStart()
        {
            bool preFlag = CabMouseReset();
            CabMouseLeftButtonDown = true;
            return preFlag;
        }

        /// <summary>
        /// Ends the stroke without clearing the buffer, so the following CalibrationModeProc call
        /// can still save it on release; returns whether a stroke was active.
        /// </summary>
        private bool CabMouseEnd()
        {
            bool preFlag = CabMouseLeftButtonDown;
            CabMouseLeftButtonDown = false;
            return preFlag;
        }

        /// <summary>
        /// Mouse stroke state: the button flag doubles as the touch-down flag for
        /// CalibrationModeProc, and the last in-form position is reused when a release lands
        /// outside the form.
        /// </summary>
        private bool CabMouseLeftButtonDown = false;
        private float CabMouseLastScX;
        private float CabMouseLastScY;
        private int CabMouseDummyIdCntValue = 0;
        private void CalibrationModeOnRawInputMouse(Panel.CalibrationRawInputMouseEvent _e)
        {
            try {
                CalibrationModeOnRawInputMouseProc(_e);
            } catch {
                Trace.WriteLine("CATCH: CalibrationModeOnRawInputMouse()");
            }
        }

        /// <summary>
        /// Handles calibration mouse input only from the configured touch device, only with
        /// absolute positions, and only for left-button changes or moves. Any other button flag
        /// resets the stroke. The point is then converted to raw units and passed on as touch data.
        /// </summary>
        private void CalibrationModeOnRawInputMouseProc(Panel.CalibrationRawInputMouseEvent _e)
        {
            // Device Symbol を見て動作を排他にする
            if (_e.inputDevName == null) 
            {
                return;
            } else if (_e.inputDevName.Length <= 0) {
                return;
            }

            // funcFlag removes only the left-down and left-up bits from ButtonFlags, so any value
            // left over means another button or wheel action.
            bool bitInputChkmodeAbsolute = _e.chkBitFlags(Panel.CalibrationRawInputMouseEvent.MOUSE_MOVE_ABSOLUTE);
            int funcFlag = _e.ButtonFlags;
            funcFlag -= (_e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN))? Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN : 0;
            funcFlag -= (_e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_UP))? Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_UP : 0;

            // Mouse input check
            if (CompareSymbolName(_e.inputDevName, TouchDeviceSymbol) != 0) {
                return;
            }
            if (bitInputChkmodeAbsolute == false) {
                Trace.WriteLine("RAW_INPUT: Not MOUSE_MOVE_ABSOLUTE");
                LogRawInputMouse(_e);
                return;
            }
            if (funcFlag != 0)
            {
                Trace.WriteLine("RAW_INPUT: RI_MOUSE_XXX_BUTTON_XXX");
                LogRawInputMouse(_e);
                CabMouseReset();
                return;
            }
            bool bEnd = false;
            if (_e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN))
            {
                Trace.WriteLine("RAW_INPUT: RI_MOUSE_LEFT_BUTTON_DOWN");
                LogRawInputMouse(_e);
                // マウス入力開始データ
                CabMouseStart();
            }
            else if (_e.chkBitButtonFlags(Panel.CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_UP))
            {
                Trace.WriteLine("RAW_INPUT: RI_MOUSE_LEFT_BUTTON_UP");
                LogRawInputMouse(_e);
                // マウス入力終了データ
                bEnd = CabMouseEnd();
            }
            // 座標が触わられるべき座標にあるか、
            float nowScX = 0;
            float nowScY = 0;
            // Out-of-form moves are ignored. An out-of-form release uses the last in-form
            // position, or 0,0 from the field defaults if none was recorded, so a touch that ends
            // past the edge can still complete.
            if (CabMouseAreaCheck(_e.LastX, _e.LastY, ref nowScX, ref nowScY)) {
                CabMouseLastScX = nowScX;
                CabMouseLastScY = nowScY;
            } else if (bEnd) {
                // 離してる時の座標は、最終の座標を使う
                Trace.WriteLine("RAW_INPUT: CabMouseAreaCheck() = false (EndData)");
                nowScX = CabMouseLastScX;
                nowScY = CabMouseLastScY;
            } else {
                Trace.WriteLine("RAW_INPUT: CabMouseAreaCheck() = false");
                LogRawInputMouse(_e);
                return;
            }

            int rawX = 0;
            int rawY = 0;
            CabMousePixel2Raw(nowScX, nowScY, ref rawX, ref rawY);
            // Mouse Dummy ID
            int id = CabMouseDummyIdCnt;
            int status = 0;
            // Mouse Touch Down Lost 対応
            // CabMouseLeftButtonDown を TouchDown Flag に いれこむ
            CalibrationModeProc(id, status, rawX, rawY, CabMouseLeftButtonDown, true);
            return;
        }

        /// <summary>
        /// The mapping keyboard path catches exceptions and only traces them.
        /// </summary>
        private void MappingModeOnRawInputKeyboard(Panel.CalibrationRawInputKeyboardEvent _e)
        {
            try {
                MappingModeOnRawInputKeyboardProc(_e);
            } catch {
                Trace.WriteLine("CATCH: MappingModeOnRawInputKeyboard()");
            }
        }

        /// <summary>
        /// Only key-down events (Flags 0) act. Enter finishes mapping with FormNext set, Esc
        /// cancels, and both deactivate the panel; other keys are traced only.
        /// </summary>
        private void MappingModeOnRawInputKeyboardProc(Panel.CalibrationRawInputKeyboardEvent _e)
        {
            // KeyDownイベントのみ
            if (0 != _e.Flags) {
                return;
            }

            switch (_e.VKey) {
            case 13:    // Enter
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY Enter (MappingMode) $$$$$");
                FormNext = true;
                PanelActive = false;
                break;
            case 27:    // ESC
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY ESC (MappingMode) $$$$$");
                UserCancel = true;
                PanelActive = false;
                break;
            case 32:    // SPACE
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY SPACE (MappingMode) $$$$$");
                break;
            default:
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY 0x"+_e.VKey.ToString("x2")+" (MappingMode) $$$$$");
                break;
            }
            return;
        }
        /// <summary>
        /// Enter accepts the shown result. Esc cancels and Space retries only when ConfirmMode is
        /// true; otherwise those keys are traced and ignored. Retry also clears the saved raw data
        /// through the UserRetry setter.
        /// </summary>
        private void ConfirmTouchPointImageModeOnRawInputKeyboard(Panel.CalibrationRawInputKeyboardEvent _e)
        {
            // KeyDownイベントのみ
            if (0 != _e.Flags) {
                return;
            }

            switch (_e.VKey) {
            case 13:    // Enter
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY Enter (ConfirmTouchPointImage) $$$$$");
                FormNext = true;
                PanelActive = false;
                break;
            case 27:    // ESC
                if (ConfirmMode) {
                    Trace.WriteLine("RAW_INPUT: $$$$$ KEY ESC (ConfirmTouchPointImage) $$$$$");
                    UserCancel = true;
                    PanelActive = false;
                } else {
                    Trace.WriteLine("RAW_INPUT: $$$$$ KEY ESC (ConfirmTouchPointImage) ConfirmMode=false $$$$$");
                }
                break;
            case 32:    // SPACE
                if (ConfirmMode) {
                    Trace.WriteLine("RAW_INPUT: $$$$$ KEY SPACE (ConfirmTouchPointImage) $$$$$");
                    UserRetry = true;
                    PanelActive = false;
                } else {
                    Trace.WriteLine("RAW_INPUT: $$$$$ KEY SPACE (ConfirmTouchPointImage) ConfirmMode=false $$$$$");
                }
                break;
            default:
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY 0x"+_e.VKey.ToString("x2")+" (ConfirmTouchPointImage) $$$$$");
                break;
            }
            return;
        }

        /// <summary>
        /// During calibration only Esc acts: it stops the mark sequence and cancels. Enter and
        /// Space are traced only, so the sequence moves on through touches alone.
        /// </summary>
        private void CalibrationModeOnRawInputKeyboard(Panel.CalibrationRawInputKeyboardEvent _e)
        {
            // KeyDownイベントのみ
            if (0 != _e.Flags) {
                return;
            }

            switch (_e.VKey) {
            case 13:    // Enter
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY Enter (Calibration) $$$$$");
                break;
            case 27:    // ESC
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY ESC (Calibration) $$$$$");
                MarkNoClear();
                UserCancel = true;
                PanelActive = false;
                break;
            case 32:    // SPACE
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY SPACE (Calibration) $$$$$");
                break;
            default:
                Trace.WriteLine("RAW_INPUT: $$$$$ KEY 0x" + _e.VKey.ToString("x2") + " (Calibration) $$$$$");
                break;
            }
            return;
        }

        /// <summary>
        /// Confirm-image HID input is traced only; the ID, status, X and Y arrays are read at the
        /// same indices, so they must have equal lengths.
        /// </summary>
        private void ConfirmTouchPointImageModeOnRawInputHid(Panel.CalibrationRawInputHidEvent _e)
        {
            for (int i = 0; i < _e.EETI_IDs.Length; i++) {
                Trace.WriteLine( "RAW_INPUT: HID[" + i + "] ID=" + _e.EETI_IDs[i] + " STATUS=" + _e.EETI_STATUSs[i].ToString("x") + " " + _e.EETI_Xs[i] + "," + _e.EETI_Ys[i]);
            }
            return;
        }

        private bool pInputTouchDown = false;
        /// <summary>
        /// Touch-down flag that traces each change between down and up; setting the same value
        /// again is silent.
        /// </summary>
        private bool inputTouchDown
        {
            get {
                return pInputTouchDown;
            }
            set {
                if (value) {
                    if (pInputTouchDown != value) {
                        Trace.WriteLine("RAW_INPUT: Touch Down");
                    }
                } else {
                    if (pInputTouchDown != value) {
                        Trace.WriteLine("RAW_INPUT: Touch Up");
                    }
                }
                pInputTouchDown = value;
            }
        }

        private void MappingModeOnRawInputHid(Panel.CalibrationRawInputHidEvent _e)
        {
            try {
                MappingModeOnRawInputHidProc(_e);
            } catch {
                Trace.WriteLine("CATCH: MappingModeOnRawInputHid()");
            }
        }
        /// <summary>
        /// Mapping counts a HID report only when bit 0 of the first contact's status is clear,
        /// which is a release, so each touch counts once.
        /// </summary>
        private void MappingModeOnRawInputHidProc(Panel.CalibrationRawInputHidEvent _e)
        {
            if (_e.inputDevName == null) 
            {
                return;
            } else if (_e.inputDevName.Length <= 0) {
                return;
            }

            if( (1 & _e.EETI_STATUSs[0]) != 0){
                // リリースしてなければ作動しない。
                return;
            }

            Trace.WriteLine("RAW_INPUT: $$$$$ HID (MappingMode) $$$$$");
            MappingModeOnRawInputMouseProcSub(_e.inputDevName);
        }

        /// <summary>
        /// Calibration HID input must come from TouchDeviceSymbol, compared whole, without the
        /// prefix and suffix handling used for mouse input. Only the first contact is used, and
        /// status bit 0 is passed on as the touch-down flag.
        /// </summary>
        private void CalibrationModeOnRawInputHid(Panel.CalibrationRawInputHidEvent _e)
        {
            // シンボルチェック
            if (Misc.CompareStringToUpper(TouchDeviceSymbol, _e.inputDevName) == false) {
                Trace.WriteLine("RAW_INPUT: HIT TARGET____=" + TouchDeviceSymbol);
                Trace.WriteLine("RAW_INPUT: HIT NOT_TARGET=" + _e.inputDevName);
                return;
            }
            inputTouchDown = (1 & _e.EETI_STATUSs[0]) != 0;
            CalibrationModeProc(_e.EETI_IDs[0], _e.EETI_STATUSs[0], _e.EETI_Xs[0], _e.EETI_Ys[0], (1 & _e.EETI_STATUSs[0]) != 0, false);
        }

        /// <summary>
        /// Places a text box half the form's size. Mode 0 centres it and moves it up 40; any other
        /// mode centres it on the quarter-height line and moves it down 40. For 800x600 the box is
        /// 400x300 at (200,110) or at (200,40).
        /// </summary>
        private void DrawMessage(Graphics _g, String _msg, int _mode)
        {
            // サイズ
            SizeF size = new SizeF();
            size.Width = (CabTouchM.FormW / 2f);
            size.Height = (CabTouchM.FormH / 2f);

            // 座標
            PointF position = new PointF();
            if (_mode == 0)
            {
                position.X = (CabTouchM.FormW / 2f);
                position.Y = (CabTouchM.FormH / 2f);
                position.X -= (size.Width / 2);
                position.Y -= (size.Height / 2);
                position.Y -= 40;
            }
            else
            {
                position.X = (CabTouchM.FormW / 2f);
                position.Y = (CabTouchM.FormH / 4f);
                position.X -= (size.Width / 2);
                position.Y -= (size.Height / 2);
                position.Y += 40;
            }
            // 矩形
            RectangleF rec = new RectangleF(position, size);

            CabTouchM.StringDraw(_g, rec, _msg, CabPanel.labelFontFamily);

            return;
        }

        /// <summary>
        /// Draws the centre mark and four full-length guide lines, placed from mark 0's centre and
        /// mark 0's size. Example: mark 0 at (10,10,40,40) on an 800-wide form gives vertical lines
        /// at x=30 and x=790.
        /// </summary>
        private void DrawCabInfo(Graphics _g)
        {
            // 中心点
            PointF position = new PointF();
            position.X = (CabTouchM.FormW / 2f);
            position.Y = (CabTouchM.FormH / 2f);
            CabTouchM.MonitorCenterMarkDraw(_g, position);
            // 外枠実線
            RectangleF rec = new RectangleF();
            rec.X = CabTouchM.GetMarkRec(0).X + (CabTouchM.GetMarkRec(0).Width / 2);
            rec.Y = CabTouchM.GetMarkRec(0).Y + (CabTouchM.GetMarkRec(0).Height / 2);
            rec.Width = CabTouchM.FormW - (CabTouchM.GetMarkRec(0).Width);
            rec.Height = CabTouchM.FormH - (CabTouchM.GetMarkRec(0).Height);

            PointF first = new PointF();
            PointF second = new PointF();
            // 左
            first.X = rec.X; first.Y = 0;
            second.X = rec.X; second.Y = CabTouchM.FormH;
            CabTouchM.TouchLineDraw(_g, first, second);
            // 右
            first.X = rec.X + rec.Width; first.Y = 0;
            second.X = rec.X + rec.Width; second.Y = CabTouchM.FormH;
            CabTouchM.TouchLineDraw(_g, first, second);
            // 上
            first.X = 0; first.Y = rec.Y;
            second.X = CabTouchM.FormW; second.Y = rec.Y;
            CabTouchM.TouchLineDraw(_g, first, second);
            // 下
            first.X = 0; first.Y = rec.Y + rec.Height;
            second.X = CabTouchM.FormW; second.Y = rec.Y + rec.Height;
            CabTouchM.TouchLineDraw(_g, first, second);
            return;
        }

        /// <summary>
        /// Joins the four touch points in the order 0-1, 1-3, 3-2, 2-0, which traces the outline
        /// when the points are left-top, right-top, left-bottom and right-bottom.
        /// </summary>
        private void DrawCabCorrectionRect(Graphics _g)
        {
            // タッチ点
            PointF point0 = DrawCabCorrectionRectSub(0);
            PointF point1 = DrawCabCorrectionRectSub(1);
            PointF point2 = DrawCabCorrectionRectSub(2);
            PointF point3 = DrawCabCorrectionRectSub(3);
            PointF first = point0;
            PointF second = point1;
            CabTouchM.TouchLineDrawRed(_g, first, second);
            first = point1;
            second = point3;
            CabTouchM.TouchLineDrawRed(_g, first, second);
            first = point2;
            second = point3;
            CabTouchM.TouchLineDrawRed(_g, first, second);
            first = point0;
            second = point2;
            CabTouchM.TouchLineDrawRed(_g, first, second);

            return;
        }
        /// <summary>
        /// Maps a stored raw point to form pixels for OrientationMonitor; ConfirmMode reads the
        /// saved points, otherwise the direct values. Case 2 mirrors both axes: raw (0,0) on
        /// 800x600 lands at (800,600). Any value outside 0..3 is treated like 0.
        /// </summary>
        private PointF DrawCabCorrectionRectSub(int _no)
        {
            PointF pp = new PointF(0, 0);
        
            int curOrientationMonitor = OrientationMonitor;
            PointF rawP = new PointF(0, 0);
            if (ConfirmMode) {
                rawP = CabSave.GetSaveRawData(_no);
            } else {
                rawP.X = CabSave.GetDirectSaveRawDataX(_no);
                rawP.Y = CabSave.GetDirectSaveRawDataY(_no);
            }
        
            switch (curOrientationMonitor)
            {
            case 0:
                pp.X = rawP.X / (RawMaxW / (float)FormW);
                pp.Y = rawP.Y / (RawMaxH / (float)FormH);
                break;
            case 1:
                pp.X = (RawMaxH - rawP.Y) / (RawMaxW / (float)FormW);
                pp.Y = rawP.X / (RawMaxH / (float)FormH);
                break;
            case 2:
                pp.X = (RawMaxW - rawP.X) / (RawMaxW / (float)FormW);
                pp.Y = (RawMaxH - rawP.Y) / (RawMaxH / (float)FormH);
                break;
            case 3:
                pp.X = rawP.Y / (RawMaxW / (float)FormW);
                pp.Y = (RawMaxW - rawP.X) / (RawMaxH / (float)FormH);
                break;
            default:
                pp.X = rawP.X / (RawMaxW / (float)FormW);
                pp.Y = rawP.Y / (RawMaxH / (float)FormH);
                break;
            }

            return pp;
        }

        private void DrawCabMarkPoint(Graphics _g, int _no)
        {
            // 位置
            RectangleF rec = CabTouchM.GetMarkRec(_no);
            CabTouchM.MarkDrawCrossLine(_g, rec, Color.Blue, 1f, MarkLineCrossOffset, true);
            CabTouchM.MarkDrawEllipse(_g, rec, Color.Blue, 1f);
            return;
        }
        /// <summary>
        /// Draws a red cross where the stored raw point for the mark falls on screen. The
        /// raw-to-pixel mapping is the same as DrawCabCorrectionRectSub, and the mark's rectangle
        /// size is reused, centred on that point.
        /// </summary>
        private void DrawCabTouchPoint(Graphics _g, int _no)
        {
            // 座標
            RectangleF rec = CabTouchM.GetMarkRec(_no);

            // 生データで描く
            int curOrientationMonitor = OrientationMonitor;
            PointF rawP = new PointF( 0, 0 );
            if ( ConfirmMode ) {
                rawP = CabSave.GetSaveRawData( _no );
            } else {
                rawP.X = CabSave.GetDirectSaveRawDataX( _no );
                rawP.Y = CabSave.GetDirectSaveRawDataY( _no );
            }
            switch (curOrientationMonitor)
            {
            case 0:
                rec.X = rawP.X / ( RawMaxW / (float)FormW );
                rec.Y = rawP.Y / ( RawMaxH / (float)FormH );
                break;
            case 1:
                rec.X = ( RawMaxH - rawP.Y ) / ( RawMaxW / (float)FormW );
                rec.Y = rawP.X / ( RawMaxH / (float)FormH );
                break;
            case 2:
                rec.X = ( RawMaxW - rawP.X ) / ( RawMaxW / (float)FormW );
                rec.Y = ( RawMaxH - rawP.Y ) / ( RawMaxH / (float)FormH );
                break;
            case 3:
                rec.X = rawP.Y / ( RawMaxW / (float)FormW );
                rec.Y = ( RawMaxW - rawP.X ) / ( RawMaxH / (float)FormH );
                break;
            default:
                rec.X = rawP.X / ( RawMaxW / (float)FormW );
                rec.Y = rawP.Y / ( RawMaxH / (float)FormH );
                break;
            }

            // 座標調整
            rec.X -= ( rec.Width / 2 );
            rec.Y -= ( rec.Height / 2 );
            Trace.WriteLine("TRACE: DrawCabTouchPoint() om=" + curOrientationMonitor + " no." + _no + " raw x,y= " + rawP.X.ToString("F3").PadLeft(9, ' ') + "," + rawP.Y.ToString("F3").PadLeft(9, ' ') +
                " (pixel x,y,w,h)= " + rec.X.ToString("F3").PadLeft(9, ' ') + "," + rec.Y.ToString("F3").PadLeft(9, ' ') + "," + rec.Width.ToString("F3").PadLeft(9, ' ') + "," + rec.Height.ToString("F3").PadLeft(9, ' ') +
                " max w,h= " + RawMaxW.ToString().PadLeft(5, ' ') + "," + RawMaxH.ToString().PadLeft(5, ' ') + 
                " form w,h= " + FormW.ToString().PadLeft(5, ' ') + "," + FormH.ToString().PadLeft(5, ' '));

            // 実施点の座標にバツ印を描く
            CabTouchM.MarkDrawCrossLine(_g, rec, Color.Red, MarkLineWidth, 0f, true);
            return;
        }

        /// <summary>
        /// Both flag values are fixed at 0xffff, so this path always draws the guide lines, every
        /// blue mark and then every red touch point, with the red crosses on top. The correction
        /// outline is added only in test display mode.
        /// </summary>
        private void ConfirmTouchPointImageModeOnPanelPaint(object _sender, Panel.CalibrationPanelPaintEvent _e)
        {
            int flag = 0xffff;
            int flagP = 0xffff;
            if (flag != 0)
            {
                DrawCabInfo(_e.GP);
            }
            if (MultiMonitorControler.Properties.Settings.Default.TestCabCorrectionDisplayMode)
            {
                DrawCabCorrectionRect(_e.GP);
            }
            if (flagP != 0)
            {
                for (int i = 0; i < MarkMax; i++)
                {
                    if ((1 & flagP) != 0)
                    {
                        DrawCabMarkPoint(_e.GP, i);
                    }
                }
                for (int i = 0; i < MarkMax; i++)
                {
                    if ((2 & flagP) != 0)
                    {
                        DrawCabTouchPoint(_e.GP, i);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Draws only the current mark normally. In ideal-display test mode it also draws the other
        /// marks in blue and the guide lines. Nothing mark-related is drawn once MarkNo is -1.
        /// </summary>
        public void CalibrationModeOnPanelPaint(object _sender, Calibration.CabInfo.Panel.CalibrationPanelPaintEvent _e)
        {
            int flag = 0;
            int flagP = 0xffff;

            if (MultiMonitorControler.Properties.Settings.Default.TestCabIdealDisplayMode)
            {
                flag = 0xffff;
                for (int i = 0; i < MarkMax; i++)
                {
                    if (MarkNo != i) {
                        DrawCabMarkPoint(_e.GP, i);
                    }
                }
            }

            if (flag != 0)
            {
                DrawCabInfo(_e.GP);
            }
            if (flagP != 0)
            {
                int noNow = MarkNo;
                if (0 <= noNow)
                {
                    CabTouchM.MarkDraw(_e.GP, CabTouchM.GetMarkRec(noNow), 0);
                }
            }
            return;
        }

        /// <summary>
        /// Builds a key-down event for the given key code and sends it through OnRawInputKeyboard,
        /// so panel buttons follow the same mode and visibility checks as real keys.
        /// </summary>
        private void DummyRawInputKeyboard(object _sender, int _vkey) {
            try {
                Panel.CalibrationRawInputKeyboardEvent e = new Panel.CalibrationRawInputKeyboardEvent();
                e.Flags = 0x0;
                e.VKey = _vkey;
                OnRawInputKeyboard(_sender, e);
            } catch {
                Trace.WriteLine("CATCH: DummyRawInputKeyboard()");
            }
            return;
        }

        /// <summary>
        /// Inside a raw-input handler the button is only counted, which keeps the keyboard handler
        /// from running inside another handler. Otherwise it is sent as a key at once.
        /// </summary>
        private void CommonDummyRawInputKeyboard(object _sender, int _vkey) {
            try {
                if (EVBusy) {
                    Trace.WriteLine("TRACE: CommonDummyRawInputKeyboard() save _vkey=0x" + _vkey.ToString("x"));
                    EVCntUserNext += (13 == _vkey) ? (1) : (0);
                    EVCntUserCancel += (27 == _vkey) ? (1) : (0);
                    EVCntUserReset += (32 == _vkey) ? (1) : (0);
                } else {
                    Trace.WriteLine("TRACE: CommonDummyRawInputKeyboard() call _vkey=0x" + _vkey.ToString("x"));
                    DummyRawInputKeyboard(_sender, _vkey);
                }
            } catch {
                Trace.WriteLine("CATCH: CommonDummyRawInputKeyboard()");
            }
            return;
        }

        /// <summary>
        /// Replays held-back presses as Enter, then Esc, then Space, one each at most. Each counter
        /// is set to zero before its replay, so the OnRawInputKeyboard call inside cannot replay it
        /// again. An Enter that changes PanelActive also drops a pending Esc through that setter.
        /// </summary>
        private void DummyRawInputKeyboardCall(object _sender) {
            if (0 < EVCntUserNext) {
                Trace.WriteLine("TRACE: DummyRawInputKeyboardCall() call _vkey=0x0d");
                EVCntUserNext = 0;
                DummyRawInputKeyboard(_sender, 13);
            }
            if (0 < EVCntUserCancel) {
                Trace.WriteLine("TRACE: DummyRawInputKeyboardCall() call _vkey=0x1b");
                EVCntUserCancel = 0;
                DummyRawInputKeyboard(_sender, 27);
            }
            if (0 < EVCntUserReset) {
                Trace.WriteLine("TRACE: DummyRawInputKeyboardCall() call _vkey=0x20");
                EVCntUserReset = 0;
                DummyRawInputKeyboard(_sender, 32);
            }
            return;
        }

        /// <summary>
        /// Paints only while the panel is visible and active and not in mapping mode; the mapping
        /// panel's own drawing is not done here.
        /// </summary>
        public void OnPanelPaint(object _sender, Panel.CalibrationPanelPaintEvent _e)
        {
            try {
                if (PanelVisible && PanelActive && (MappingMode == false)) {
                    if (ConfirmTouchPointImage) {
                        ConfirmTouchPointImageModeOnPanelPaint(_sender, _e);
                    } else {
                        CalibrationModeOnPanelPaint(_sender, _e);
                    }
                }
            } catch {
                Trace.WriteLine("CATCH: OnPanelPaint()");
            }
            return;
        }

        /// <summary>
        /// Mouse input is handled only when MouseInputMode is true, and HID input only when it is
        /// false, so the two sources never feed samples into the same stroke.
        /// </summary>
        public void OnRawInputMouse(object _sender, Panel.CalibrationRawInputMouseEvent _e)
        {
            EVBusy = true;
            try
            {
                // EVBusy stays true for the whole dispatch and is cleared in finally, so held-back
                // button presses are replayed only after this event has been fully handled.
                if (PanelVisible && PanelActive && MouseInputMode)
                {
                    if (MappingMode) {
                        MappingModeOnRawInputMouse(_e);
                    } else if (ConfirmTouchPointImage) {
                        ConfirmTouchPointImageModeOnRawInputMouse(_e);
                    } else {
                        CalibrationModeOnRawInputMouse(_e);
                    }
                }
            } catch {
                Trace.WriteLine("CATCH: OnRawInputMouse()");
            } finally {
                EVBusy = false;
            }
            DummyRawInputKeyboardCall(_sender);
            return;
        }

        public void OnRawInputKeyboard(object _sender, Panel.CalibrationRawInputKeyboardEvent _e)
        {
            EVBusy = true;
            try
            {
                // Keyboard input does not depend on MouseInputMode, so Enter and Esc work with
                // either touch source.
                if (PanelVisible && PanelActive) {
                    if (MappingMode) {
                        MappingModeOnRawInputKeyboard(_e);
                    } else if (ConfirmTouchPointImage) {
                        ConfirmTouchPointImageModeOnRawInputKeyboard(_e);
                    } else {
                        CalibrationModeOnRawInputKeyboard(_e);
                    }
                }
            }
            catch
            {
                Trace.WriteLine("CATCH: OnRawInputKeyboard()");
            }
            finally
            {
                EVBusy = false;
            }
            DummyRawInputKeyboardCall(_sender);
            return;
        }

        public void OnRawInputHid(object _sender, Panel.CalibrationRawInputHidEvent _e)
        {
            EVBusy = true;
            try
            {
                if (PanelVisible && PanelActive && (MouseInputMode == false))   // マウスと混合入力するとTouchDown Upが御互いに存在することがある
                {
                    if (MappingMode) {
                        MappingModeOnRawInputHid(_e);
                    } else if (ConfirmTouchPointImage) {
                        ConfirmTouchPointImageModeOnRawInputHid(_e);
                    } else {
                        CalibrationModeOnRawInputHid(_e);
                    }
                }
            } catch {
                Trace.WriteLine("CATCH: OnRawInputKeyboard()");
            } finally {
                EVBusy = false;
            }
            DummyRawInputKeyboardCall(_sender);
            return;
        }

        /// <summary>
        /// Each panel button stands for a key: Next for Enter, Cancel for Esc and Reset for Space.
        /// </summary>
        public void OnUserNext(object _sender, EventArgs _e)
        {
            CommonDummyRawInputKeyboard(_sender, 13);
            return;
        }

        public void OnUserCancel(object _sender, EventArgs _e)
        {
            CommonDummyRawInputKeyboard(_sender, 27);
            return;
        }

        public void OnUserReset(object _sender, EventArgs _e)
        {
            CommonDummyRawInputKeyboard(_sender, 32);
            return;
        }
#endregion //CABPANEL

#region DATA
        /// <summary>
        /// Returns the four saved raw points as x,y ushort pairs in the order left-top, right-top,
        /// left-bottom, right-bottom. A test rotation mode may replace them, and the result is
        /// always a new 8-element array.
        /// </summary>
        public ushort [] getCorrection {
            get {
                ushort[] iTmp = new ushort[8];
                ushort[] oTmp = new ushort[8];
                int arryPoint = 0;
                int rawNo = 0;

                ///*** left-top
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-top
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** left-bott
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-bott
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                // TEST
                if (0 != MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode) {
                    Trace.WriteLine("TRACE: CalibrationInfo::getCorrection() TestCorrectionRotationMode=" + MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode);
                    if (1 == MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode) {
                        iTmp = getCorrectionTest1(getIdeal, iTmp);
                    } else if (2 == MultiMonitorControler.Properties.Settings.Default.TestCorrectionRotationMode) {
                        iTmp = getCorrectionTest2(getIdeal, iTmp);
                    }
                }

                for (int i = 0; i < 8; i += 2)
                {
                    oTmp[i] = iTmp[i];
                    oTmp[i + 1] = iTmp[i + 1];
                    Trace.WriteLine("TRACE: CalibrationInfo::getCorrection (ushort x,y)= " + oTmp[i].ToString().PadLeft(5) + " " + oTmp[i + 1].ToString().PadLeft(5) + " (ushort hex x,y)= " + oTmp[i].ToString("x2").PadLeft(4, '0') + " " + oTmp[i + 1].ToString("x2").PadLeft(4, '0'));
                }

                return oTmp;
            }
        }
        /// <summary>
        /// Same pairs as getCorrection without the test rotation step, so callers can read the
        /// unadjusted measurements.
        /// </summary>
        public ushort[] getCorrectionOriginal {
            get {
                ushort[] iTmp = new ushort[8];
                ushort[] oTmp = new ushort[8];
                int arryPoint = 0;
                int rawNo = 0;

                ///*** left-top
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-top
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** left-bott
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-bott
                iTmp[arryPoint] = (ushort)GetSaveRawDataX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetSaveRawDataY(rawNo);
                arryPoint++;
                rawNo++;

                for (int i = 0; i < 8; i += 2)
                {
                    oTmp[i] = iTmp[i];
                    oTmp[i + 1] = iTmp[i + 1];
                    Trace.WriteLine("TRACE: CalibrationInfo::getCorrectionOriginal (ushort x,y)= " + oTmp[i].ToString().PadLeft(5) + " " + oTmp[i + 1].ToString().PadLeft(5) + " (ushort hex x,y)= " + oTmp[i].ToString("x2").PadLeft(4, '0') + " " + oTmp[i + 1].ToString("x2").PadLeft(4, '0'));
                }

                return oTmp;
            }
        }

        /// <summary>
        /// For each point, takes the offset measured minus ideal. Orientation 1 scales the x offset
        /// by W/H and the y offset by H/W: on 800x600, offsets (30,30) become (40,22). Each ideal
        /// point then gets another point's offset, in a fixed order per orientation.
        /// </summary>
        private ushort [] getCorrectionTest1(ushort[] ideal, ushort [] measured)
        {
            Trace.WriteLine("TEST: getCorrectionTest1()");
            int[] corr = new int[8];
            ushort[] resCorr = new ushort[8];
            for (int i = 0; i < 8; i+=2)
            {
                corr[i] = measured[i] - ideal[i];
                corr[i + 1] = measured[i + 1] - ideal[i + 1];
                // 対角線変換法
                PointF r = new PointF((float)(FormW) / (float)(FormH), (float)(FormH) / (float)(FormW));
                Point p = new Point(corr[i], corr[i + 1]);

                switch( OrientationDriver ){
                    case 0:
                        break;
                    case 1:
                        p.X = (int) ( p.X * r.X );
                        p.Y = (int) ( p.Y * r.Y );
                        break;
                    case 2:
                        // 上下左右反転して、再作動した結果、軸データが逆になる。
                        break;
                    case 3:
                        // 上下左右反転して、再作動した結果、軸データが逆になる。
                        break;
                }

                corr[i] = p.X;
                corr[i + 1] = p.Y;
            }
        
            switch (OrientationDriver)
            {
            case 0:
                resCorr[0] = (ushort)(ideal[0] + corr[0]);
                resCorr[1] = (ushort)(ideal[1] + corr[1]);
                resCorr[2] = (ushort)(ideal[2] + corr[2]);
                resCorr[3] = (ushort)(ideal[3] + corr[3]);
                resCorr[4] = (ushort)(ideal[4] + corr[4]);
                resCorr[5] = (ushort)(ideal[5] + corr[5]);
                resCorr[6] = (ushort)(ideal[6] + corr[6]);
                resCorr[7] = (ushort)(ideal[7] + corr[7]);
                break;
            case 1:
                // タッチ点[n]真値 = タッチ点[n+1]差分値　で軸は回転しているだけではない。
                resCorr[0] = (ushort)(ideal[0] + corr[4]);
                resCorr[1] = (ushort)(ideal[1] + corr[5]);
                resCorr[2] = (ushort)(ideal[2] + corr[0]);
                resCorr[3] = (ushort)(ideal[3] + corr[1]);
                resCorr[4] = (ushort)(ideal[4] + corr[6]);
                resCorr[5] = (ushort)(ideal[5] + corr[7]);
                resCorr[6] = (ushort)(ideal[6] + corr[2]);
                resCorr[7] = (ushort)(ideal[7] + corr[3]);
                break;
            case 2:
                // 上下左右反転に相当
                resCorr[0] = (ushort)(ideal[0] + corr[6]);
                resCorr[1] = (ushort)(ideal[1] + corr[7]);
                resCorr[2] = (ushort)(ideal[2] + corr[4]);
                resCorr[3] = (ushort)(ideal[3] + corr[5]);
                resCorr[4] = (ushort)(ideal[4] + corr[2]);
                resCorr[5] = (ushort)(ideal[5] + corr[3]);
                resCorr[6] = (ushort)(ideal[6] + corr[0]);
                resCorr[7] = (ushort)(ideal[7] + corr[1]);
                break;
            case 3:
                resCorr[0] = (ushort)(ideal[0] + corr[2]);
                resCorr[1] = (ushort)(ideal[1] + corr[3]);
                resCorr[2] = (ushort)(ideal[2] + corr[6]);
                resCorr[3] = (ushort)(ideal[3] + corr[7]);
                resCorr[4] = (ushort)(ideal[4] + corr[0]);
                resCorr[5] = (ushort)(ideal[5] + corr[1]);
                resCorr[6] = (ushort)(ideal[6] + corr[4]);
                resCorr[7] = (ushort)(ideal[7] + corr[5]);
                break;
            }
        

            return resCorr;
        }

        /// <summary>
        /// Orientation 0 returns a copy of the measured values. Otherwise each point gets a
        /// PointRotation built from its own ideal and measured values and the form size. Each
        /// output slot then calls Rotation on another point's object, using the slot index and the
        /// slot's ideal point, in the same order as getCorrectionTest1.
        /// </summary>
        private ushort[] getCorrectionTest2(ushort[] _ideal, ushort[] _measured)
        {
            Trace.WriteLine("TEST: getCorrectionTest2()");
            ushort[] resCorr = new ushort[8];
            if (OrientationDriver == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    resCorr[i] = _measured[i];
                }
                return resCorr;
            }

            PointF[] ideal = { new PointF(_ideal[0], _ideal[1]), new PointF(_ideal[2], _ideal[3]), new PointF(_ideal[4], _ideal[5]), new PointF(_ideal[6], _ideal[7]) };
            PointF[] cord = { new PointF(_measured[0], _measured[1]), new PointF(_measured[2], _measured[3]), new PointF(_measured[4], _measured[5]), new PointF(_measured[6], _measured[7]) };

            PointRotation[] offsets = new PointRotation[4];
            offsets[0] = new PointRotation(0, ideal[0], cord[0], new SizeF(FormW, FormH));
            offsets[1] = new PointRotation(1, ideal[1], cord[1], new SizeF(FormW, FormH));
            offsets[2] = new PointRotation(2, ideal[2], cord[2], new SizeF(FormW, FormH));
            offsets[3] = new PointRotation(3, ideal[3], cord[3], new SizeF(FormW, FormH));

            PointF[] turned = new PointF[4];
            switch (OrientationDriver)
            {
            case 1:
                turned[0] = offsets[2].Rotation(0, ideal[0]);
                turned[1] = offsets[0].Rotation(1, ideal[1]);
                turned[2] = offsets[3].Rotation(2, ideal[2]);
                turned[3] = offsets[1].Rotation(3, ideal[3]);
                break;
            case 2:
                turned[0] = offsets[3].Rotation(0, ideal[0]);
                turned[1] = offsets[2].Rotation(1, ideal[1]);
                turned[2] = offsets[1].Rotation(2, ideal[2]);
                turned[3] = offsets[0].Rotation(3, ideal[3]);
                break;
            case 3:
                turned[0] = offsets[1].Rotation(0, ideal[0]);
                turned[1] = offsets[3].Rotation(1, ideal[1]);
                turned[2] = offsets[0].Rotation(2, ideal[2]);
                turned[3] = offsets[2].Rotation(3, ideal[3]);
                break;
            case 0:
                break;
            }

            // Results are truncated to ushort; for orientation 0 this code is not reached because
            // of the early return above.
            resCorr[0] = (ushort)(turned[0].X);
            resCorr[1] = (ushort)(turned[0].Y);
            resCorr[2] = (ushort)(turned[1].X);
            resCorr[3] = (ushort)(turned[1].Y);
            resCorr[4] = (ushort)(turned[2].X);
            resCorr[5] = (ushort)(turned[2].Y);
            resCorr[6] = (ushort)(turned[3].X);
            resCorr[7] = (ushort)(turned[3].Y);

            return resCorr;
        }

        /// <summary>
        /// Ideal raw centres of marks 0..3 as x,y ushort pairs in the same order as getCorrection;
        /// ChangeIdealRawData and RawDummyEntry read them by index.
        /// </summary>
        public ushort[] getIdeal
        {
            get
            {
                ushort[] iTmp = new ushort[8];
                ushort[] oTmp = new ushort[8];
                int arryPoint = 0;
                int rawNo = 0;

                ///*** left-top
                iTmp[arryPoint] = (ushort)GetMarkRawCenterX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetMarkRawCenterY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-top
                iTmp[arryPoint] = (ushort)GetMarkRawCenterX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetMarkRawCenterY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** left-bott
                iTmp[arryPoint] = (ushort)GetMarkRawCenterX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetMarkRawCenterY(rawNo);
                arryPoint++;
                rawNo++;

                ///*** right-bott
                iTmp[arryPoint] = (ushort)GetMarkRawCenterX(rawNo);
                arryPoint++;
                iTmp[arryPoint] = (ushort)GetMarkRawCenterY(rawNo);
                arryPoint++;
                rawNo++;

                for (int i = 0; i < 8; i += 2)
                {
                    oTmp[i] = iTmp[i];
                    oTmp[i + 1] = iTmp[i + 1];
                }

                return oTmp;
            }
        }
#endregion //DATA

#region MOUSE LTRB
        /// <summary>
        /// Traces the first four values as two x,y pairs on both get and set, so the array must
        /// hold at least four entries; the getter returns the stored array itself.
        /// </summary>
        public ushort [] MouseScaleLTRB
        {
            get {
                for (int i = 0; i < 4; i += 2) {
                    Trace.WriteLine("TRACE: CalibrationInfo::MouseScaleLTRB(get) (ushort x,y)= " + usMouseScaleLTRB[i].ToString().PadLeft(5) + " " + usMouseScaleLTRB[i + 1].ToString().PadLeft(5) + " (ushort hex x,y)= " + usMouseScaleLTRB[i].ToString("x2").PadLeft(4, '0') + " " + usMouseScaleLTRB[i + 1].ToString("x2").PadLeft(4, '0'));
                }
                return usMouseScaleLTRB;
            }
            set {
                usMouseScaleLTRB = value;
                for (int i = 0; i < 4; i += 2) {
                    Trace.WriteLine("TRACE: CalibrationInfo::MouseScaleLTRB(set) (ushort x,y)= " + usMouseScaleLTRB[i].ToString().PadLeft(5) + " " + usMouseScaleLTRB[i + 1].ToString().PadLeft(5) + " (ushort hex x,y)= " + usMouseScaleLTRB[i].ToString("x2").PadLeft(4, '0') + " " + usMouseScaleLTRB[i + 1].ToString("x2").PadLeft(4, '0'));
                }
            }
        }
#endregion //MOUSE LTRB
    }
}
