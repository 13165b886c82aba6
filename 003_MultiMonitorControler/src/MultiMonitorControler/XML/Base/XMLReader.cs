/*
 * Loads an XML file from the folder of the running executable and copies, for up to attributesMax
 * entries, each entry's id attribute and the text of a configured list of child elements into
 * string tables. Callers fill separates, attributes and elements first, then call loadXML with a
 * file name. initReader builds the path, the xmlPath setter checks that the file exists, and
 * loadAttributes walks the tree. loadState ends true only when the file existed, parsed and was
 * read without an exception.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace MultiMonitorControler.XML.Base
{
  public class XMLReader
  {
    private String xmlPathValue = null;
    protected XElement rootEl = null;
    public int attributesMax = 4;

    public XMLReader()
    {
    }
    public Boolean loadState { get; set; }
    public String xmlPath
    {
      get
      {
        return this.xmlPathValue;
      }
      set
      {
        this.xmlPathValue = value;
        this.loadState = File.Exists( this.xmlPathValue );
      }
    }
    public String[] separates { get; set; }
    public String[][] attributes { get; set; }
    public String[][] elements { get; set; }
    public String[] attributesValues { get; set; }
    public String[][] values { get; set; }

    public Boolean loadXML( String _fname )
    {
      Boolean result = false;
      try
      {
        this.initReader( _fname );

        if( this.loadState )
        {
          this.rootEl = XElement.Load( this.xmlPath );
          if( this.rootEl != null )
          {
            result = loadAttributes( this.rootEl );
          }
        }
      }
      catch( Exception )
      {
        result = false;
      }
      // Overwriting loadState here means a file that exists but fails to parse or read still ends
      // with loadState false.
      this.loadState = result;
      return result;
    }
    private void initReader( String _fname )
    {
      this.loadState = false;
      try
      {
        String exePath = Environment.GetCommandLineArgs()[0];
        // For an executable in a folder named dir, the path becomes dir\ followed by _fname; any
        // exception leaves loadState false, so loadXML skips loading.
        this.xmlPath = Path.GetDirectoryName( exePath ) + @"\" + _fname;
      }
      catch( Exception )
      {
      }
    }
    private Boolean loadAttributes( XElement _root )
    {
      Boolean result = false;
      try
      {
        XElement xSeparates = _root.Element( this.separates[0] );
        int slot = 0;

        // Both tables are rebuilt on every load, and each unfilled slot keeps an empty id and a
        // one-element array holding an empty string; with two matching entries and attributesMax
        // 4, slots 2 and 3 stay empty.
        this.attributesValues = new String[this.attributesMax];
        this.values = new String[this.attributesMax][];
        for( int i = 0; i < this.attributesMax; i++ )
        {
          this.attributesValues[i] = "";
          this.values[i] = new String[1];
          this.values[i][0] = "";
        }
        for( int i = 0; i < this.attributes.Length; i++ )
        {
          // A missing section is not an error: the tables stay at their empty defaults and the
          // method still returns true.
          if( xSeparates != null )
          {
            foreach( XElement xType in
              xSeparates.Elements( this.attributes[i][0] ) )
            {
              XAttribute xID = xType.Attribute( this.attributes[i][1] );
              if( xID != null )
              {
                // slot keeps counting across all attribute kinds, so every kind shares the same
                // attributesMax slots.
                this.attributesValues[slot] = xID.Value;
                this.values[slot] = 
                  new String[this.elements[i].Length];
                for( int j = 0; j < this.elements[i].Length; j++ )
                {
                  this.values[slot][j] = this.element2String(
                    xType.Element( this.elements[i][j] ) );
                }
                slot++;
                if( this.attributesMax <= slot ) break;
              }
            }
          }
        }
        result = true;
      }
      catch( Exception )
      {
      }
      return result;
    }
    ///
    /// element to string
    /// 
    private String element2String( XElement _e )
    {
      String result = "";
      try
      {
        if( _e != null )
        {
          result = _e.Value;
        }
      }
      catch( Exception )
      {
        result = "";
      }
      return result;
    }
    ///
    /// element to int
    /// 
    private int element2Int( XElement _e )
    {
      // TryParse writes 0 on failure, so non-numeric text yields 0, and only a null element yields
      // -1.
      int result = -1;
      try
      {
        if( _e != null )
        {
          Int32.TryParse( _e.Value, out result );
        }
      }
      catch( Exception )
      {
        result = -1;
      }
      return result;
    }
  }
}
