/*
 * Wraps one CalibrationControl that maps touch devices (TargetList) to monitor panels, and stores
 * the result for each device. The constructor copies the display and monitor name lists and sizes
 * every panel from application settings and the control's area limit. It then gives each panel the
 * monitor name whose display name matches the panel's own. Entry and Start forward to the
 * control's MappingEntry and MappingStart. Update writes each device's MonitorSymbol and
 * MonitorMapping registry values, and UpdateMonitorMapping rewrites only the mappings that differ;
 * after either, the device is sent a mapping-changed notice. The regKey field carries the current
 * target into the adjustment helpers, so it must be set before each helper call.
 */
using MultiMonitorControler;
using MultiMonitorControler.RegstryAccess;
using Calibration.Control; 
using Calibration.DriverCommunication;

namespace Calibration
{
    class MonitorMappingMain
    {
        /// <summary>
        /// Created in the constructor and not replaced afterwards. UserCancel, UserRetry and
        /// SOLRAREL_AdjustmentMode read and write through it, so those properties work only once
        /// construction has created it.
        /// </summary>
        private CalibrationControl MappingCtl;
        /// <summary>
        /// Closes the control. When SOLRAREL_AdjustmentMode is set, it undoes what Start turned on:
        /// for each of the first TargetNum targets it writes 0 to the adjustment registry value and
        /// sends the driver-off request. Helper failures are only traced.
        /// </summary>
        public void Close()
        {
            if( MappingCtl != null )
            {
                MappingCtl.Close();
   
                // Adjrustment Mode
                if( SOLRAREL_AdjustmentMode )
                {
                    for( int iNum=0; iNum<TargetNum; iNum++ )
                    {
                        // regKey must be set first, because both helpers take no argument and open
                        // the registry key and device named by this field.
                        regKey = TargetList[ iNum ];
                        RegAdjustmentEntryOff();
                        DevAdjustmentDriverOff();
                    }
                }
            }
        }
        /// <summary>
        /// Current target key for the adjustment helpers. Close and Start reassign it once per
        /// target before calling them.
        /// </summary>
        string regKey = "";

        // construct
        public MonitorMappingMain( int _targetNum, string[] _targetList, int _displayNum, string[] _displayList, string[] _monitorList )
        {
            TargetNum = _targetNum;
            TargetList = _targetList;
            DisplayNum = _displayNum;
            // When DisplayNum is zero or negative, both arrays get one slot so they are never
            // empty. The copy loop then copies nothing and that slot stays null. Otherwise the
            // source arrays need at least DisplayNum entries.
            DisplayList = new string[ ( 0 < DisplayNum ) ? DisplayNum : 1 ];
            MonitorList = new string[ ( 0 < DisplayNum ) ? DisplayNum : 1 ];
            for( int i=0; i<DisplayNum; i++ )
            {
                DisplayList[i] = _displayList[i];
                MonitorList[i] = _monitorList[i];
            }

            System.Diagnostics.Trace.WriteLine( "LOG: MonitorMappingMain() step1" );
            // DEBUG
            // _displayList
            for( int i=0; i<DisplayNum; i++ )
            {
                System.Diagnostics.Trace.WriteLine( "LOG: _displayList[" + i.ToString() + "]=[" +  _displayList[i] + "]" );
            }

            // DisplayList
            for( int i=0; i<DisplayNum; i++ )
            {
                System.Diagnostics.Trace.WriteLine( "LOG: DisplayList[" + i.ToString() + "]=[" +  DisplayList[i] + "]" );
            }

            // _monitorList
            for( int i=0; i<DisplayNum; i++ )
            {
                System.Diagnostics.Trace.WriteLine( "LOG: _monitorList[" + i.ToString() + "]=[" +  _monitorList[i] + "]" );
            }

            // MonitorList
            for( int i=0; i<DisplayNum; i++ )
            {
                System.Diagnostics.Trace.WriteLine( "LOG: MonitorList[" + i.ToString() + "]=[" +  MonitorList[i] + "]" );
            }

            // MappingControl
            MappingCtl = new CalibrationControl();
            // These setters write through to MappingCtl, so they must come after the control is
            // created above.
            UserCancel  = false;
            UserRetry = false;

            // raw max wide height
            int rawWide = MultiMonitorControler.Properties.Settings.Default.CabRawW;
            int rawHeight = MultiMonitorControler.Properties.Settings.Default.CabRawH;
            // point posix x
            int markX = MultiMonitorControler.Properties.Settings.Default.CabMarkX;
            int markY = MultiMonitorControler.Properties.Settings.Default.CabMarkY;

            // mouse max wide height
            int mouseWide = MultiMonitorControler.Properties.Settings.Default.CabMouseW;
            int mouseHeight = MultiMonitorControler.Properties.Settings.Default.CabMouseH;
            // CabInfoLimitX, CabInfoLimitY
            int limitX = 0;
            int limitY = 0;
            int limitW = 0;
            int limitH = 0;
            // GetAreaLimit fills the four values by ref; the zero starting values are what it
            // receives.
            MappingCtl.GetAreaLimit( ref limitX, ref limitY, ref limitW, ref limitH );

            // Monitor Cnt All
            for( int i=0; i<MappingCtl.PanelCnt; i++ )
            {
                // Every panel gets the same raw size, mark point, mouse size and mouse area;
                // nothing here varies per panel.
                MappingCtl.SetRawMaxWH( i, rawWide, rawHeight );
                MappingCtl.SetRawPointXY( i, markX, markY );
                MappingCtl.SetMouseMaxWH( i, mouseWide, mouseHeight );
                MappingCtl.SetMouseAreaXYWH( i, limitX, limitY, limitW, limitH );
            }

            // monitor device name DETECTION
            string lDev;

            // Gives each panel a monitor name. The panel's display device name is looked up in
            // DisplayList with Misc.CompareStringToUpper, and the MonitorList entry at the same
            // index is stored. Example: with DisplayList {A, B} and MonitorList {M0, M1}, a panel
            // reporting B gets M1. A panel with no match keeps the empty name set just before the
            // search.
            for( int iNum=0; iNum<MappingCtl.PanelCnt; iNum++ )
            { 
                MappingCtl.SetMonitorDevName( iNum, "" );
                lDev = MappingCtl.GetDisplayDevName( iNum );
                for( int iDevNum=0; iDevNum<DisplayNum; iDevNum++ )
                {
                    // COMPARE
                    if( Misc.CompareStringToUpper( lDev, DisplayList[ iDevNum] ) )
                    {
                        // SET MonitorDevName
                        MappingCtl.SetMonitorDevName( iNum, MonitorList[ iDevNum ] );
                        // The first match wins if DisplayList holds the same name twice.
                        break;
                    }
                }
            }
        
            // log
            System.Diagnostics.Trace.WriteLine( "LOG: CabInfoInit() step3" );
            for( int i=0; i<MappingCtl.PanelCnt; i++ )
            {
               System.Diagnostics.Trace.WriteLine( "LOG: GetDisplayDevName(" + i.ToString() + ")=[" +  MappingCtl.GetDisplayDevName( i ) + "]" );
            }
            // log
            for( int i=0; i<MappingCtl.PanelCnt; i++ )
            {
               System.Diagnostics.Trace.WriteLine( "LOG: GetMonitorDevName(" + i.ToString() + ")=[" +  MappingCtl.GetMonitorDevName( i ) + "]" );
            }
        }

        // TargetNum
        public int TargetNum{ get; set; }
        // TargetList
        public string[] TargetList{ get; set; }
        public int DisplayNum{ get; set; }
        /// <summary>
        /// DisplayList and MonitorList are parallel: entry i of one pairs with entry i of the
        /// other.
        /// </summary>
        public string[] DisplayList{ get; set; }
        public string[] MonitorList{ get; set; }

        /// <summary>
        /// Mapping Control UserCancel
        /// </summary>
        public bool UserCancel{ 
            get{
                return MappingCtl.UserCancel;
            }
            set{
                MappingCtl.UserCancel = value;
            }
        }
        /// <summary>
        /// Mapping Control UserRetry
        /// </summary>
        public bool UserRetry{ 
            get{
                return MappingCtl.UserRetry;
            }
            set{
                MappingCtl.UserRetry = value;
            }
        }

        /// <summary>
        /// Adjustment Mode
        /// </summary>
        public bool SOLRAREL_AdjustmentMode { 
            get{ return MappingCtl.SOLRAREL_AdjustmentMode; } 
            set{ MappingCtl.SOLRAREL_AdjustmentMode = value; } 
        }

        // public Entry
        public bool Entry()
        {
            bool blRet = false;

            // Any exception from MappingEntry becomes false, so callers see only success or
            // failure.
            try
            {
                blRet = MappingCtl.MappingEntry( TargetNum, TargetList );
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::Entry()" );
                blRet = false;
            }

            return blRet;
        }

        // public Start
        public bool Start()
        {
            bool blRet = false;

            try
            {
                // Adjrustment Mode
                if( SOLRAREL_AdjustmentMode )
                {
                    // Before mapping, adjustment is turned on for each target, registry value
                    // first and then the driver request; Close turns both off. A helper failure
                    // does not stop the start.
                    for( int iNum=0; iNum<TargetNum; iNum++ )
                    {
                        regKey = TargetList[ iNum ];
                        RegAdjustmentEntryOn();
                        DevAdjustmentDriverOn();
                    }
                }

                // Start
                UserCancel = false;
                UserRetry = false;
                // On false, MappingCtl.UserCancel separates a user cancel from other failures.
                // Only the trace differs; the return is false either way.
                blRet = MappingCtl.MappingStart();
                if( blRet )
                {
                    System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::Start() OK" );
                }
                else if( MappingCtl.UserCancel )
                {
                    System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::Start() Cancel" );
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::Start() Cancel (other)" );
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::Start()" );
                blRet = false;
            }

            return blRet;
        }

        /// <summary>
        /// キャリブレーションサービスのレジストリ情報の書き換え
        /// </summary>
        /// <returns>書き換え結果</returns>
        public bool Update()
        {
            // True when every device was told of its new mapping; a failure also shows the message
            // box.
            bool blRet = false;
            // Starts true and is cleared by any device that fails to start or fails to accept the
            // notice. The loop still goes on to the remaining devices.
            bool blSendRet = true;

            try
            {
                System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::Update()" );

                // TOUCH DEVICE LOOP
                for( int iCnt=0; iCnt<TargetNum; iCnt++ )
                {
                    System.Diagnostics.Trace.WriteLine( "TRACE: TargetList[" + iCnt.ToString() + "] = " + TargetList[iCnt] );

                    // W/CLASS
                    DriverRegAccessParts regAccess = new DriverRegAccessParts( TargetList[iCnt], CalibrationCnst.REG_PARTS );

                    // MonitorSymbol, MonitorMapping DELETE
                    regAccess.DeleteRegEntry( "MonitorSymbol" );
                    // Both values are removed first, so a device that no panel claims ends up with
                    // neither value.
                    regAccess.DeleteRegEntry( "MonitorMapping" );

                    // Caribration PANEL LOOP
                    for( int iCntPanel=(MappingCtl.PanelCnt-1); 0<=iCntPanel; iCntPanel-- )
                    {
                        // MY ACCOUNT CHECK
                        int[] touchList = MappingCtl.GetMappingTouchList( iCntPanel );

                        // log
                        for( int iCnt2=0; iCnt2<TargetNum; iCnt2++ )
                        {
                            // touchList must hold at least TargetNum entries. A shorter list
                            // throws here, and Update returns false through the catch.
                            System.Diagnostics.Trace.WriteLine( "TRACE: Panel[" + iCntPanel.ToString() + "] TouchList[" + iCnt2.ToString() + "] = " + touchList[iCnt2].ToString() );
                        }
                        
                        // MY ACCOUNT CHAECK
                        if( 1 == touchList[iCnt] )
                        {
                            // log
                            System.Diagnostics.Trace.WriteLine( "TRACE: Panel[" + iCntPanel.ToString() + "] MonDev=[" + MappingCtl.GetMonitorDevName( iCntPanel ) + "]" );

                            // MonitorSymbol, MonitorMapping SET
                            regAccess.MonitorSymbolEntry = MappingCtl.GetMonitorDevName( iCntPanel );
                            regAccess.MonitorMappingEntry = MappingCtl.GetMonitorMapping( iCntPanel );
                            // Panels are scanned from the last index down, and the loop stops at
                            // the first one marking this device with 1, so the highest-numbered
                            // panel wins. Example: with PanelCnt 3 and panels 0 and 2 both marking
                            // the device, panel 2's monitor name and mapping are written.
                            break;
                        }
                    }

                    // comunication classen
                    TouchDevice device = new TouchDevice( TargetList[ iCnt ] );
                    // TOUCH START
                    if ( device.Start() )
                    {
                        // MonitorMapping Change SEND
                        if ( device.SendMonitorMappingChanged() == false )
                        {
                            // ng
                            blSendRet = false;
                        }
            
                        // TOUCH DEVICE FINISH
                        device.Finish();
                    }
                    else
                    {
                        // ng
                        blSendRet = false;
                    }
                }
                // Only the device notices decide this value. A registry write that throws lands in
                // the catch instead.
                blRet = blSendRet;

                // host MSG
                if ( blSendRet == false )
                {
                    // If it is background resident, Not open message.
                    if ( MultiMonitorControler.AppGlobal.externalResident == false ) 
                    {
                        // message
                        System.Windows.Forms.MessageBox.Show(
                                MultiMonitorControler.Properties.Resources.SettingSaveFaild,
                                MultiMonitorControler.Properties.Resources.TITLE_SettingChanged,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Exclamation
                                );
                    }
                }
            }
            catch
            {
                // An exception ends the device loop early, so later targets are neither written
                // nor notified, and no message box is shown.
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::Update()" );
                blRet = false;
            }



            return blRet;
        }

        /// <summary>
        /// キャリブレーションサービスのレジストリ情報の書き換え
        /// </summary>
        /// <returns>書き換え結果</returns>
        public bool UpdateMonitorMapping()
        {
            // True only if at least one device's MonitorMapping was rewritten. Send failures show
            // the message box but leave this value as it is.
            bool blRet = false;
            bool blSendRet = true;

            try
            {
                System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::UpdateMonitorMapping()" );
                // TOUCH DEVICE LOOP
                for( int iCnt=0; iCnt<TargetNum; iCnt++ )
                {
                    // W/CLASS
                    DriverRegAccessParts regAccess = new DriverRegAccessParts( TargetList[iCnt], CalibrationCnst.REG_PARTS );

                    // RegAccess
                    string lRegMonitorName = regAccess.MonitorSymbolEntry;
                    string lMonitorName = "";
                    // Placeholder; it is replaced whenever a panel matches below.
                    ushort[] lMapping = new ushort[ 1 ];

                    // Panel data
                    for( int iCnt2=0; iCnt2<MappingCtl.PanelCnt; iCnt2++ )
                    {
                        // get moniter
                        string lCab = MappingCtl.GetMonitorDevName( iCnt2 );
                        // compare RegAccess
                        if( Misc.CompareStringToUpper( lRegMonitorName, lCab ) )
                        {
                            // get (panel)
                            lMonitorName = MappingCtl.GetMonitorDevName( iCnt2 );
                            // The first panel whose monitor name matches the device's stored
                            // MonitorSymbol supplies the name and the mapping.
                            lMapping = MappingCtl.GetMonitorMapping( iCnt2 );
                            break;
                        }
                    }

                    // have lMonitorName
                    if( 0 < lMonitorName.Length )
                    {
                        // RegAccess CMP
                        if ( regAccess.MonitorMappingCompare( lMapping ) )
                        {
                            System.Diagnostics.Trace.WriteLine( "TRACE:  TargetList[" + iCnt.ToString() + "] = " + TargetList[iCnt] + " NOT UPDATE" );
                            // An unchanged mapping skips the rest of this iteration, including the
                            // device notice.
                            continue;
                        }

                        // MonitorMapping SET
                        regAccess.MonitorMappingEntry = lMapping;
                        blRet = true;
                        System.Diagnostics.Trace.WriteLine( "TRACE:  TargetList[" + iCnt.ToString() + "] = " + TargetList[iCnt] + " UPDATE" );
                    }
                    else
                    {
                        // MonitorSymbol, MonitorMapping DELETE
                        regAccess.DeleteRegEntry( "MonitorSymbol" );
                        // No panel carries this device's stored monitor, so both values are
                        // removed; the device is still notified below.
                        regAccess.DeleteRegEntry( "MonitorMapping" );
                        System.Diagnostics.Trace.WriteLine( "TRACE:  TargetList[" + iCnt.ToString() + "] = " + TargetList[iCnt] + " DELETE" );
                    }

                    // comunication classen
                    TouchDevice device = new TouchDevice( TargetList[ iCnt ] );
                    // TOUCH START
                    if ( device.Start() )
                    {
                        // MonitorMapping Change SEND
                        if ( device.SendMonitorMappingChanged() == false )
                        {
                            // ng
                            blSendRet = false;
                        }
            
                        // TOUCH DEVICE FINISH
                        device.Finish();
                    }
                    else
                    {
                        // ng
                        blSendRet = false;
                    }
                }

                // Same rule as Update: the message appears only when the application is not
                // running in the background.
                if ( blSendRet == false )
                {
                    // If it is background resident, Not open message.
                    if ( MultiMonitorControler.AppGlobal.externalResident == false ) 
                    {
                        System.Windows.Forms.MessageBox.Show(
                            MultiMonitorControler.Properties.Resources.SettingSaveFaild,
                            MultiMonitorControler.Properties.Resources.TITLE_SettingChanged,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation
                            );
                    }
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::UpdateMonitorMapping()" );
                // Devices rewritten before the exception keep their new registry values even
                // though false is returned.
                blRet = false;
            }

            return blRet;
        }


        // RegAdjustmentEntryOn
        private void RegAdjustmentEntryOn()
        {
            RegAdjustmentEntryOnOff( true );
        }
        // RegAdjustmentEntryOff
        private void RegAdjustmentEntryOff()
        {
            RegAdjustmentEntryOnOff( false );
        }
        // RegAdjustmentEntryOnOff
        private void RegAdjustmentEntryOnOff( bool onoff )
        {
            System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::RegAdjustmentEntryOnOff() onoff=" + onoff.ToString() );
            try
            {
                DriverRegAccessParts regAccess = new DriverRegAccessParts( regKey, CalibrationCnst.REG_PARTS );
                // Writes 1 or 0 through a DriverRegAccessParts built from regKey and
                // CalibrationCnst.REG_PARTS. Errors are traced and swallowed, so callers cannot
                // tell whether the write failed.
                regAccess.AdjustmentEntry = onoff ? 1 : 0;
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::RegAdjustmentEntryOnOff()" );
            }
            return;
        }

        // DevAdjustmentEntryOn
        private bool DevAdjustmentEntryOn()
        {
            return DevAdjustmentEntryOnOff( true );
        }
        // DevAdjustmentEntryOff
        private bool DevAdjustmentEntryOff()
        {
            return DevAdjustmentEntryOnOff( false );
        }
        // DevAdjustmentEntryOnOff
        private bool DevAdjustmentEntryOnOff( bool onoff )
        {
            bool retBool = true;

            System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::DevAdjustmentEntryOnOff() onoff=" + onoff.ToString() );

            try
            {
                // Opens the device for regKey and sends SendAdjustment, calling Finish only after
                // a successful Start. Returns false if Start fails, the send fails or anything
                // throws.
                TouchDevice device = new TouchDevice( regKey, false );
                if( device.Start() )
                {
                    if( device.SendAdjustment( onoff ) == false )
                    {
                        retBool = false;
                    }
                    device.Finish();
                }
                else
                {
                    retBool = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::DevAdjustmentEntryOnOff()" );
                retBool = false;
            }

            return retBool;
        }

        // DevAdjustmentDriverOn
        private bool DevAdjustmentDriverOn()
        {
            return DevAdjustmentDriverOnOff( true );
        }
        // DevAdjustmentDriverOff
        private bool DevAdjustmentDriverOff()
        {
            return DevAdjustmentDriverOnOff( false );
        }
        // DevAdjustmentDriverOnOff
        private bool DevAdjustmentDriverOnOff( bool onoff )
        {
            bool retBool = true;

            System.Diagnostics.Trace.WriteLine( "TRACE: MonitorMappingMain::DevAdjustmentDriverOnOff() onoff=" + onoff.ToString() );

            try
            {
                // Same shape as DevAdjustmentEntryOnOff but sends SendAdjustmentDriver. Start and
                // Close reach it through DevAdjustmentDriverOn and DevAdjustmentDriverOff and do
                // not use its result.
                TouchDevice device = new TouchDevice( regKey, false );
                if( device.Start() )
                {
                    if( device.SendAdjustmentDriver( onoff ) == false )
                    {
                        retBool = false;
                    }
                    device.Finish();
                }
                else
                {
                    retBool = false;
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine( "CATCH: MonitorMappingMain::DevAdjustmentDriverOnOff()" );
                retBool = false;
            }

            return retBool;
        }

    }
}
