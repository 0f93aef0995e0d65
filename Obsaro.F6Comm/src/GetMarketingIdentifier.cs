using System;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Protocol to Get the Marketing Identifier.
  /// </summary>
  public class GetMarketingIdentifier : F6ProtocolBase
  {
    public string MarketingIdentifier;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.GetMarketingIdentifier; }
    }

    /// <summary>
    /// The reply may hold more bytes than the 128 read here.
    /// </summary>
    protected override bool HasExtraResponseBytes
    {
      get { return true; }
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      //the marketing identifier is 128 character string.
      this.MarketingIdentifier = oSerializer.ByteDeserializeString("MarketingIdentifier", 128);

    }

    public Version FWVersion
    {
      get { return ParseMarketingIdentifier(MarketingIdentifier); }
    }

    /// <summary>
    /// Parses the marketing identifier so as not to include characters.
    /// </summary>
    /// <param name="sMktId">The MarketingIdentifier string.</param>
    /// <returns>A proper System.Version</returns>
    internal static Version ParseMarketingIdentifier(string sMktId)
    {
      // A null identifier throws here rather than giving 0.0.0.
      sMktId = sMktId.Trim();

      
      // Version does not like letters, so filter things out
      for (int i = sMktId.Length - 1; i >= 0; --i)
      {
        if (!Char.IsDigit(sMktId[i]) && sMktId[i] != '.')
        {
          sMktId = sMktId.Substring(i + 1);
          break;
        }
      }

      Version v;
      // An empty or unparsable tail, such as "3" alone, gives 0.0.0 instead of throwing.
      if (String.IsNullOrEmpty(sMktId) || !Version.TryParse(sMktId, out v))
      {
        return new Version(0, 0, 0);
      }
      else
      {
        return v;
      }  
    }
  }
}
