using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Windows;

using Obsaro.UI.Grid;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.RelayTemplates
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class EnumValue {
    
    private string idField;
    
    private string enum_valueField;

    private static System.Xml.Serialization.XmlSerializer s_oSerializer;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string enum_value {
        get {
            return this.enum_valueField;
        }
        set {
            this.enum_valueField = value;
        }
    }

    private static System.Xml.Serialization.XmlSerializer Serializer {
        get {
            if( s_oSerializer == null ) {
                var serializerFactory = new System.Xml.Serialization.XmlSerializerFactory();
                s_oSerializer = serializerFactory.CreateSerializer( typeof( EnumValue ) );
            }
            return s_oSerializer;
        }
    }

    public virtual string Serialize() {
        StreamReader streamReader = null;
        MemoryStream memoryStream = null;
        try {
            memoryStream = new MemoryStream();
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            XmlWriter xmlWriter = XmlWriter.Create( memoryStream, xmlWriterSettings );
            Serializer.Serialize( xmlWriter, this );
            memoryStream.Seek( 0, SeekOrigin.Begin );
            streamReader = new StreamReader( memoryStream );
            return streamReader.ReadToEnd();
        }
        finally {
            if( streamReader != null )
                streamReader.Dispose();
            if( memoryStream != null )
                memoryStream.Dispose();
        }
    }

    public static bool Deserialize( string input, out EnumValue obj, out System.Exception exception ) {
        exception = null;
        obj = null;
        try {
            obj = Deserialize( input );
            return true;
        }
        catch( System.Exception e ) {
            exception = e;
            return false;
        }
    }

    public static bool Deserialize( string input, out EnumValue obj ) {
        System.Exception exception = null;
        return Deserialize( input, out obj, out exception );
    }

    public static EnumValue Deserialize( string input ) {
        StringReader stringReader = null;
        try {
            stringReader = new StringReader( input );
            return ( (EnumValue)( Serializer.Deserialize( XmlReader.Create( stringReader ) ) ) );
        }
        finally {
            if( stringReader != null )
                stringReader.Dispose();
        }
    }

    public static EnumValue Deserialize( System.IO.Stream s ) {
        return ( (EnumValue)( Serializer.Deserialize( s ) ) );
    }

    public virtual bool SaveToFile( string fileName, out System.Exception exception ) {
        exception = null;
        try {
            SaveToFile( fileName );
            return true;
        }
        catch( System.Exception e ) {
            exception = e;
            return false;
        }
    }

    public virtual void SaveToFile( string fileName ) {
        StreamWriter streamWriter = null;
        try {
            string xmlString = this.Serialize();
            FileInfo xmlFile = new FileInfo( fileName );
            streamWriter = xmlFile.CreateText();
            streamWriter.WriteLine( xmlString );
            streamWriter.Close();
        }
        finally {
            if( streamWriter != null )
                streamWriter.Dispose();
        }
    }

    public static bool LoadFromFile( string fileName, out EnumValue obj, out System.Exception exception ) {
        exception = null;
        obj = null;
        try {
            obj = LoadFromFile( fileName );
            return true;
        }
        catch( System.Exception e ) {
            exception = e;
            return false;
        }
    }

    public static bool LoadFromFile( string fileName, out EnumValue obj ) {
        System.Exception exception = null;
        return LoadFromFile( fileName, out obj, out exception );
    }

    public static EnumValue LoadFromFile( string fileName ) {
        FileStream stream = null;
        StreamReader sr = null;
        try {
            stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );
            sr = new StreamReader( stream );
            string xmlString = sr.ReadToEnd();
            sr.Close();
            stream.Close();
            return Deserialize( xmlString );
        }
        finally {
            if( stream != null )
                stream.Dispose();
            if( sr != null )
                sr.Dispose();
        }
    }
  }

  public class PackagingHelper2
  {
    #region Fields

    private const String DOCS_FOLDER = "Docs";
    
    #endregion Fields

    public static bool HideFormulasWhenSerializing { get; set; }
    
    #region Methods

    private static void LogException( Exception e, bool bError )
    {
    }

    public static String GetPartXML( Stream oStream, Guid oID )
    {
      String wXML = null;

      try
      {
        using ( Package p = Package.Open( oStream, FileMode.Open, FileAccess.Read ) )
        {
          wXML = GetPartXML( p, oID );

          ClosePackage( p, oStream );
        }
      }
      catch
      {
      }

      return wXML;
    }

    public static byte[] GetRelayAttachmentBytes( Guid guid, Stream oStream )
    {
      byte[] bytes = null;

      using ( Package p = Package.Open( oStream, FileMode.Open, FileAccess.Read ) )
      {
        try
        {
          Uri uri = MakeUri( DOCS_FOLDER, guid );

          if( p.PartExists( uri ) )
          {
            PackagePart ppart = p.GetPart( uri );
            
            using ( MemoryStream ms = new MemoryStream() )
            {
              ppart.GetStream( FileMode.Open, FileAccess.Read ).CopyTo( ms );
              bytes = ms.ToArray();
            }
          }

          ClosePackage( p, oStream );
        }
        catch( Exception err )
        {
          LogException( err, true );
        }
      }

      return bytes;
    }
    
    public static void CopyStream( Stream input, Stream output )
    {
      var buffer = new byte[ 4096 ];
      int read;
      while( ( read = input.Read( buffer, 0, buffer.Length ) ) > 0 )
        output.Write( buffer, 0, read );
    }

    #region Open/Close Package

    public static Package OpenPackage( string sPath, bool bReadOnly, out FileStream oStream )
    {
      FileAccess eAccess = bReadOnly ? FileAccess.Read : FileAccess.ReadWrite;
      FileShare eShare = bReadOnly ? FileShare.ReadWrite : FileShare.Read;

      oStream = new FileStream( sPath, FileMode.Open, eAccess, eShare );
      return Package.Open( oStream, FileMode.Open, eAccess );
    }

    internal static void ClosePackage( Package oPackage, Stream oStream )
    {
      oPackage?.Close();

      oStream?.Dispose();
    }

    internal static void FlushPackage( Package oPackage, FileStream oStream )
    {
      oPackage?.Flush();

      oStream?.Flush();
    }

    #endregion Open/Close Package

    #region Get XML

    public static String GetCatalogXML( Package oPackage )
    {
      return GetPartAsText( oPackage, s_oCatalogUri );
    }

    public static String GetPartXML( Package oPackage, string sInnerPath )
    {
      return GetPartAsText( oPackage, MakeUri( sInnerPath ) );
    }

    public static String GetPartXML( Package oPackage, Guid oID )
    {
      return GetPartAsText( oPackage, MakeUri( oID ) );
    }
    #endregion Get XML

    public static String PkgPathFromFullPath( string sPath )
    {
      if( sPath == null )
        return null;
      return sPath.Split( new[] { '%' } )[ 0 ];
    }

    #region Copy Stream To/From Package

    public static void CopyStreamToPart( Package oPackage, string sFolder, Guid oID, Stream oInStream )
    {
      using ( var stream = oPackage.CreatePart( MakeUri( sFolder, oID ), "application/octet-stream", CompressionOption.Normal ).GetStream( FileMode.Create, FileAccess.Write ) )
      {
        CopyStream( oInStream, stream );
      }
    }

    public static void CopyPartToStream( Package oPackage, string sFolder, Guid oID, Stream oOutStream )
    {
      Uri uri = MakeUri( sFolder, oID );
      if( oPackage.PartExists( uri ) )
      {
        using ( var stream = oPackage.GetPart( uri ).GetStream( FileMode.Open, FileAccess.Read ) )
        {
          CopyStream( stream, oOutStream );
        }
      }
    }

    public static void CopyPartToPart( Package oSrcPkg, Package oDstPkg, Uri oUri )
    {
      if( oSrcPkg.PartExists( oUri ) )
      {
        PackagePart oSrcPart = oSrcPkg.GetPart( oUri );

        using ( var stream = oSrcPart.GetStream( FileMode.Open, FileAccess.Read ) )
        {
          using ( var dstStream = oDstPkg.CreatePart( oUri, oSrcPart.ContentType, CompressionOption.Normal ).GetStream( FileMode.Create, FileAccess.Write ) )
          {
            CopyStream( stream, dstStream );
          }
        }
      }
    }

    #endregion Copy Stream To/From Package

    public static List<Uri> GetPartsInFolders( Package oPackage )
    {
      List<Uri> oRetUris = new List<Uri>();
      PackagePartCollection ppc = oPackage.GetParts();
      foreach( PackagePart pp in ppc )
      {
        // matches anything with a slash in it
        if( pp.Uri.ToString().Substring( 1 ).Contains( "/" ) )
        {
          oRetUris.Add( pp.Uri );
        }
      }
      return oRetUris;
    }

    /// <summary>
    /// Returns the Uri's of all the parts in a named folder
    /// </summary>
    public static List<Uri> GetPartsInFolder( Package oPackage, string sFolder )
    {
      List<Uri> oRetUris = new List<Uri>();
      PackagePartCollection ppc = oPackage.GetParts();
      foreach( PackagePart pp in ppc )
      {
        // starts with the folder pathname
        if( pp.Uri.ToString().StartsWith( "/" + sFolder ) )
        {
          oRetUris.Add( pp.Uri );
        }
      }
      return oRetUris;
    }

    public static void DeletePart( Package oPackage, Guid oID )
    {
      oPackage.DeletePart( MakeUri( oID ) );
    }

    private static String GetPartAsText( Package oPackage, Uri oPartUri )
    {
      String wRetString;
      try
      {
        if( !oPackage.PartExists( oPartUri ) )
          return null;
        using ( StreamReader sr = new StreamReader( oPackage.GetPart( oPartUri ).GetStream( FileMode.Open, FileAccess.Read ) ) )
        {
          wRetString = sr.ReadToEnd();
        }
      }
      catch( Exception e )
      {
        LogException( e, true );
        wRetString = null;
      }
      return wRetString;
    }

    public static Uri MakeUri( string sInnerPath )
    {
      Uri oUri = new Uri( sInnerPath + ".xml", UriKind.Relative );
      return PackUriHelper.CreatePartUri( oUri );
    }

    private static Uri MakeUri( Guid oID )
    {
      return MakeUri( oID.ToString() );
    }

    private static Uri MakeUri( string sFolder, Guid oID )
    {
      return MakeUri( sFolder + "/" + oID );
    }

    #endregion Methods
    
    #region Private Fields

    private static readonly Uri s_oCatalogUri = PackUriHelper.CreatePartUri( new Uri( "catalog.xml", UriKind.Relative ) );


    #endregion Private Fields
  }
}
