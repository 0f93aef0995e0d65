using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.IO.Packaging;
using System.Windows;

using Obsaro.UI.Grid;

namespace Obsaro.F6.Model.RelayTemplates
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute( "System.Xml", "4.7.2102.0" )]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute( "code" )]
  [System.Xml.Serialization.XmlTypeAttribute( AnonymousType = true, TypeName = "RelayTemplate" )]
  [System.Xml.Serialization.XmlRootAttribute( "relay-template", Namespace = "", IsNullable = false, ElementName = "relay-template" )]
  public class RelayTemplate
  {
    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "version" )]
    public string Version
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( "relay-type" )]
    public string RelayType
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "sub-model-number" )]
    public string SubModelNumber
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "name" )]
    public string Name
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "model" )]
    public string Model
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "manufacturer" )]
    public string Manufacturer
    {
      get;
      set;
    }

    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "device-identification" )]
    public string DeviceIdentification
    {
      get;
      set;
    }


    [System.Xml.Serialization.XmlAttributeAttribute( AttributeName = "template-id" )]
    public string TemplateId
    {
      get;
      set;
    }

    private static System.Xml.Serialization.XmlSerializer Serializer
    {
      get
      {
        if( s_oSerializer == null )
        {
          var serializerFactory = new System.Xml.Serialization.XmlSerializerFactory();
          s_oSerializer = serializerFactory.CreateSerializer( typeof( RelayTemplate ) );
        }
        return s_oSerializer;
      }
    }

    public virtual bool SaveToFile( string fileName, out System.Exception exception )
    {
      exception = null;
      try
      {
        SaveToFile( fileName );
        return true;
      }
      catch( System.Exception e )
      {
        exception = e;
        return false;
      }
    }

    public virtual void SaveToFile( string fileName )
    {
      StreamWriter streamWriter = null;
      try
      {
        string xmlString = this.Serialize();
        FileInfo xmlFile = new FileInfo( fileName );
        streamWriter = xmlFile.CreateText();
        streamWriter.WriteLine( xmlString );
        streamWriter.Close();
      }
      finally
      {
        if( streamWriter != null )
          streamWriter.Dispose();
      }
    }

    public static bool LoadFromFile( string fileName, out RelayTemplate obj, out System.Exception exception )
    {
      exception = null;
      obj = null;
      try
      {
        obj = LoadFromFile( fileName );
        return true;
      }
      catch( System.Exception e )
      {
        exception = e;
        return false;
      }
    }

    public static bool LoadFromFile( string fileName, out RelayTemplate obj )
    {
      System.Exception exception = null;
      return LoadFromFile( fileName, out obj, out exception );
    }

    public static RelayTemplate LoadFromFile( string fileName )
    {
      FileStream stream = null;
      StreamReader sr = null;
      try
      {
        stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );
        sr = new StreamReader( stream );
        string xmlString = sr.ReadToEnd();
        sr.Close();
        stream.Close();
        return Deserialize( xmlString );
      }
      finally
      {
        if( stream != null )
          stream.Dispose();
        if( sr != null )
          sr.Dispose();
      }
    }

    public virtual string Serialize()
    {
      StreamReader streamReader = null;
      MemoryStream memoryStream = null;
      try
      {
        memoryStream = new MemoryStream();
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        xmlWriterSettings.Indent = true;
        xmlWriterSettings.IndentChars = "  ";
        XmlWriter xmlWriter = XmlWriter.Create( memoryStream, xmlWriterSettings );
        Serializer.Serialize( xmlWriter, this );
        memoryStream.Seek( 0, SeekOrigin.Begin );
        streamReader = new StreamReader( memoryStream );
        return streamReader.ReadToEnd();
      }
      finally
      {
        if( streamReader != null )
          streamReader.Dispose();
        if( memoryStream != null )
          memoryStream.Dispose();
      }
    }

    public static bool Deserialize( string input, out RelayTemplate obj, out System.Exception exception )
    {
      exception = null;
      obj = null;
      try
      {
        obj = Deserialize( input );
        return true;
      }
      catch( System.Exception e )
      {
        exception = e;
        return false;
      }
    }

    public static bool Deserialize( string input, out RelayTemplate obj )
    {
      System.Exception exception = null;
      return Deserialize( input, out obj, out exception );
    }

    public static RelayTemplate Deserialize( string input )
    {
      StringReader stringReader = null;
      try
      {
        stringReader = new StringReader( input );
        return ( (RelayTemplate)( Serializer.Deserialize( XmlReader.Create( stringReader ) ) ) );
      }
      finally
      {
        if( stringReader != null )
          stringReader.Dispose();
      }
    }


    public static RelayTemplate Deserialize( System.IO.Stream s )
    {
      return ( (RelayTemplate)( Serializer.Deserialize( s ) ) );
    }

    [System.Xml.Serialization.XmlElementAttribute( "relay" )]
    public Relay Relay
    {
      get;
      set;
    }
    #region Private Fields

    private static System.Xml.Serialization.XmlSerializer s_oSerializer;
    #endregion Private Fields

    #region UI support

    [XmlIgnore]
    public int UIIndex
    {
      get;
      set;
    }

    public void UpdateFromRelayEntry( RelayEntry oRelayEntry )
    {
      if( oRelayEntry == null )
        return;
      Version = oRelayEntry.Version;
      RelayType = oRelayEntry.RelayType;
      SubModelNumber = oRelayEntry.SubModelNumber;
      Name = oRelayEntry.Name;
      Model = oRelayEntry.Model;
      Manufacturer = oRelayEntry.Manufacturer;
    }

    #endregion
  }
}
