/*
 * Builds a display label for a catalog relay entry: trimmed manufacturer and model, plus the
 * sub-model number in parentheses.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.DataObjects.RelayTemplate.RelayTemplateCatalog
{
  public static class RelayTemplateCatalogExtensions
  {    
    public static string Description( this RelayEntry entry )
    {
      string sDesc = entry.Manufacturer.Trim();
      if( !string.IsNullOrWhiteSpace( sDesc ) )
        sDesc += ": ";
      // For example, " ABC ", "X1" and "2" give "ABC: X1(2)"; a blank manufacturer gives just
      // "X1".
      sDesc += entry.Model.Trim();

      if( !string.IsNullOrWhiteSpace( entry.SubModelNumber ) )
        sDesc += $"({entry.SubModelNumber})";
      
      return sDesc;
    }
  }
}
