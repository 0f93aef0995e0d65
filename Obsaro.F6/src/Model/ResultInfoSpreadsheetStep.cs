/*
 * Stores a spreadsheet result as Syncfusion grid data plus its layout: row heights, column widths,
 * frozen rows and columns, header visibility and covered cell ranges, each serialized as XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.Model
{
	public class ResultInfoSpreadsheetStep : ResultInfoBase
	{
		[XmlElement("spreadsheet-data")]
		public GridData GridData { get; set; }
		[XmlElement("row-heights")]
		public int[] RowHeights { get; set; }
		[XmlElement("col-widths")]
		public int[] ColWidths { get; set; }
		[XmlElement("frozen-rows")]
		public int FrozenRows { get; set; }
		[XmlElement("frozen-cols")]
		public int FrozenCols { get; set; }
		[XmlElement("show-row-headers")]
		public bool ShowRowHeaders { get; set; }
		[XmlElement("show-col-headers")]
		public bool ShowColHeaders { get; set; }
		[XmlArray("covered-ranges")]
		[XmlArrayItem("covered-range")]
		public List<int[]> CoveredRanges { get; set; }
	}
}
