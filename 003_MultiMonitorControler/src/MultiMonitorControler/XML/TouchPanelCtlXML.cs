/*
 * Describes one kind of configuration entry and reads it from Controller.config when constructed:
 * a SoftwareSettings section holding TYPE elements keyed by an id attribute, each with sixteen
 * named child values. Each plain getter looks up the position of one child name and passes it,
 * with a type id, to GetTypeIdIndex. The DefaultOr wrappers call those getters and replace
 * negative results with fixed numbers. EditProperties is separate and wraps the ResidentMode
 * application setting, saving on each write.
 */
using System;

namespace MultiMonitorControler.XML
{
  public class SoftwareSetting : XMLSettingBase
  {
    /// <summary>
    /// Name of the section element looked up under the root.
    /// </summary>
    private String[] separatesDefault = new String[] { "SoftwareSettings" };
    /// <summary>
    /// One attribute kind: entries are TYPE elements identified by their id attribute.
    /// </summary>
    private String[][] attributesDefault = new String[][]{
      new String[]{   "TYPE"  ,
                      "id"}
    };
    /// <summary>
    /// The sixteen child elements read for each TYPE entry; their order fixes where each text lands
    /// in values, and every getter below names one of them.
    /// </summary>
    private String[][] elementsDefault = new String[][]{
      new String[]{ "EnableTouch",
                    "Enable3D",
                    "TouchInputSetting",
                    "TouchInputRangeConstSetting",
                    "TouchInputArea",
                    "TouchInputAreaMin",
                    "TouchInputAreaMax",
                    "TouchChattering",
                    "TouchChatteringMin",
                    "TouchChatteringMax",
                    "TouchBeepFreq",
                    "TouchBeepFreqMin",
                    "TouchBeepFreqMax",
                    "TouchBeepDuration",
                    "TouchBeepDurationMin",
                    "TouchBeepDurationMax" }
    };

    public SoftwareSetting()
    {
      this.separates = this.separatesDefault;
      this.attributes = this.attributesDefault;
      this.elements = this.elementsDefault;
      // The three tables are assigned before this call so that they are in place when the
      // configuration file is loaded.
      this.Load(@"Controller.config");
    }

    public int GetEnableTouch( int _type_id )
    {
      // Each getter resolves the element's position by name and hands it, with the type id, to
      // GetTypeIdIndex, so renaming an entry in elementsDefault needs the matching string here
      // changed too.
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "EnableTouch" ) );
    }
    public int GetEnable3D( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "Enable3D" ) );
    }

    public int GetTouchInputSetting( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchInputSetting" ) );
    }
    public int GetTouchInputRangeConstSetting( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchInputRangeConstSetting" ) );
    }
    public int GetTouchInputArea( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchInputArea" ) );
    }
    public int GetTouchInputAreaMin( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchInputAreaMin" ) );
    }
    public int GetTouchInputAreaMax( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchInputAreaMax" ) );
    }
    public int GetTouchChattering( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchChattering" ) );
    }
    public int GetTouchChatteringMin( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchChatteringMin" ) );
    }
    public int GetTouchChatteringMax( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchChatteringMax" ) );
    }
    public int GetTouchBeepFreq( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepFreq" ) );
    }
    public int GetTouchBeepFreqMin( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepFreqMin" ) );
    }
    public int GetTouchBeepFreqMax( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepFreqMax" ) );
    }
    public int GetTouchBeepDuration( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepDuration" ) );
    }
    public int GetTouchBeepDurationMin( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepDurationMin" ) );
    }
    public int GetTouchBeepDurationMax( int _type_id )
    {
      return this.GetTypeIdIndex( _type_id, this.GetElmIndex( "TouchBeepDurationMax" ) );
    }

    /// <summary>
    /// The DefaultOr wrappers keep any result of zero or more and replace only negative ones with a
    /// fixed value: a TouchInputArea of -1 becomes 0, and a stored 0 comes back as 0.
    /// </summary>
    public int GetDefaultOrTouchInputArea( int _type_id )
    {
      int result = this.GetTouchInputArea( _type_id );
      if( result < 0 ) result = 0;
      return result;
    }
    public int GetDefaultOrTouchInputAreaMin( int _type_id )
    {
      int result = this.GetTouchInputAreaMin( _type_id );
      if( result < 0 ) result = 1;
      return result;
    }
    public int GetDefaultOrTouchInputAreaMax( int _type_id )
    {
      int result = this.GetTouchInputAreaMax( _type_id );
      if( result < 0 ) result = 32767;
      return result;
    }
    public int GetDefaultOrTouchChattering( int _type_id )
    {
      int result = this.GetTouchChattering( _type_id );
      if( result < 0 ) result = 0;
      return result;
    }
    public int GetDefaultOrTouchChatteringMin( int _type_id )
    {
      int result = this.GetTouchChatteringMin( _type_id );
      if( result < 0 ) result = 0;
      return result;
    }
    public int GetDefaultOrTouchChatteringMax( int _type_id )
    {
      int result = this.GetTouchChatteringMax( _type_id );
      if( result < 0 ) result = 65535;
      return result;
    }
    public int GetDefaultOrTouchBeepFreq( int _type_id )
    {
      int result = this.GetTouchBeepFreq( _type_id );
      // Example: GetTouchBeepFreq returning -1 gives 1000 here, while returning 2000 passes
      // through unchanged.
      if( result < 0 ) result = 1000;
      return result;
    }
    public int GetDefaultOrTouchBeepFreqMin( int _type_id )
    {
      int result = this.GetTouchBeepFreqMin( _type_id );
      if( result < 0 ) result = 37;
      return result;
    }
    public int GetDefaultOrTouchBeepFreqMax( int _type_id )
    {
      int result = this.GetTouchBeepFreqMax( _type_id );
      if( result < 0 ) result = 32767;
      return result;
    }
    public int GetDefaultOrTouchBeepDuration( int _type_id )
    {
      int result = this.GetTouchBeepDuration( _type_id );
      if( result < 0 ) result = 55;
      return result;
    }
    public int GetDefaultOrTouchBeepDurationMin( int _type_id )
    {
      int result = this.GetTouchBeepDurationMin( _type_id );
      if( result < 0 ) result = 1;
      return result;
    }
    public int GetDefaultOrTouchBeepDurationMax( int _type_id )
    {
      int result = this.GetTouchBeepDurationMax( _type_id );
      // Bounds such as this maximum come back as fixed numbers; nothing here checks a value
      // against its Min and Max.
      if( result < 0 ) result = 5000;
      return result;
    }
  }

  /// <summary>
  ///カスタマイズユーザーセッティングのプロパティです。
  /// </summary>
  internal class EditProperties
  {
    /// <summary>
    ///コンストラクタです。
    /// </summary>
    public EditProperties()
    {
      //処理なし
    }

    /// <summary>
    ///常駐モード取得
    /// </summary>
    private Boolean GetResidentMode()
    {
      // Reads the user-scoped ResidentMode value from the application settings.
      return Properties.Settings.Default.ResidentMode;
    }
    /// <summary>
    ///常駐モード設定
    /// </summary>
    private void SetResidentMode( Boolean _mode )
    {
      Properties.Settings.Default.ResidentMode = _mode;

      // Save runs on every assignment, so each change to ResidentMode is written to the user
      // settings store at once.
      Properties.Settings.Default.Save();
    }
    /// <summary>
    ///常駐モード
    /// </summary>
    public Boolean ResidentMode
    {
      get
      {
        return this.GetResidentMode();
      }
      set
      {
        this.SetResidentMode( value );
      }
    }

  }
}
