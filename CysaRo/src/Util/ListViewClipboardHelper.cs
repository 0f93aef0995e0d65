using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obsaro.Util
{
  public class ListViewClipboardHelper
  {
    // Used to ignore columns that shouldn't be copied to the clipboard --- .NET should 
    // really have a Width property so I wouldn't need to do this. 
    // Or ListView should have a way of exchanging data
    const string sIsHiddenColumn = "potrzebie";

    public static void ClipboardCopy(ListView oListView)
    {
      StringBuilder oClipboard = new StringBuilder();

      // create headers
      ListView.ColumnHeaderCollection oCollection = oListView.Columns;
      for (int ixColumn = 0; ixColumn < oCollection.Count; ixColumn++)
      {
        string sHeaderText = GetHeaderTextForDisplayIndex(oCollection, ixColumn);
        if (!IsHiddenColumn(sHeaderText))
        {
          oClipboard.Append(FixDoubleQuotesForExcel(sHeaderText));
          if (ixColumn < oCollection.Count)
          {
            oClipboard.Append('\t');
          }
        }
      }
      if (oCollection.Count > 0)
      {
        oClipboard.Append(Environment.NewLine);
      }

      // Create rows
      ListView.ListViewItemCollection oRows = oListView.Items;
      for (int ixRow = 0; ixRow < oRows.Count; ixRow++)
      {
        ListViewItem.ListViewSubItemCollection oColumns =
          oRows[ixRow].SubItems;
        for (int ixColumn = 0; ixColumn < oColumns.Count; ixColumn++)
        {
          string sCellText = GetColumnTextForDisplayIndex(oCollection, ixColumn, oColumns);
          if (!IsHiddenColumn(sCellText))
          {
            oClipboard.Append(FixDoubleQuotesForExcel(sCellText));
            if (ixColumn < oColumns.Count)
            {
              oClipboard.Append('\t');
            }
          }
        }
        oClipboard.Append(Environment.NewLine);
      }
      Clipboard.SetText(oClipboard.ToString());      
    }

    private static string GetHeaderTextForDisplayIndex(ListView.ColumnHeaderCollection oCollection,
      int iDisplayIndex)
    {
      // Look for the column that should be shown iDisplayIndex-th
      for (int ixCol = 0; ixCol < oCollection.Count; ixCol++)
      {
        if (oCollection[ixCol].DisplayIndex == iDisplayIndex &&
          oCollection[ixCol].Width > 0)
        {
          return oCollection[ixCol].Text;
        }
      }
      return sIsHiddenColumn;
    }

    private static string GetColumnTextForDisplayIndex(ListView.ColumnHeaderCollection oCollection,
      int iDisplayIndex, ListViewItem.ListViewSubItemCollection oRow)
    {
      // Look for the column that should be shown iDisplayIndex-th
      for (int ixCol = 0; ixCol < oCollection.Count; ixCol++)
      {
        if (oCollection[ixCol].DisplayIndex == iDisplayIndex &&
          oCollection[ixCol].Width > 0)
        {
          return ixCol < oRow.Count ? oRow[ixCol].Text : string.Empty;
        }
      }
      return sIsHiddenColumn;
    }

    private static bool IsHiddenColumn(string sString)
    {
      return sString == sIsHiddenColumn;
    }

    /// <summary>
    /// Paste in Excel does not like if all cell contents except empty string start
    /// and end with '"' to start a csv block. So we do a dumb one-level unsealing of
    /// "this value"
    /// </summary>
    private static string FixDoubleQuotesForExcel(string sSource)
    {
      if (string.IsNullOrEmpty(sSource))
      {
        return sSource;
      }
      if (sSource[0] != '"')
      {
        return sSource;
      }
      string sFour35s = @"""""""";
      int cQuotesFound = 0;
      string sFixed = string.Empty;
      int cFinalLen = 0;
      for (int ix = 0; ix < sSource.Length; ix++)
      {
        if (sSource[ix] == '"' && cQuotesFound < 2)
        {
          sFixed += sFour35s;
          cFinalLen += 3;
          cQuotesFound++;
        }
        else
        {
          sFixed += sSource[ix].ToString();
          cFinalLen++;
        }
      }

      if (cQuotesFound == 1)
      {
        string sOriginalMatchLast3 = @""""""""; ;
        string sReplaceWithMatchLast3 = @" """;
        sFixed = sFixed.Replace(sOriginalMatchLast3, sReplaceWithMatchLast3);
      }
      return sFixed;
    }
  }
}
