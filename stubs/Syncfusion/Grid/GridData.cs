// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's cell data by row and column (GridData,
// GridStyleInfo.Store), the column styles (ColStyles) and the model's hidden rows and columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridStyleInfo
	{
		/// <summary>The column whose style this is (ColStyles), or -1.</summary>
		internal int m_ixColStyle = -1;

		/// <summary>A copy of the values set on this style.</summary>
		public GridStyleInfoStore Store
		{
			get { return ToStore(); }
		}

		/// <summary>Gives the style the store's values, replacing its own.</summary>
		internal void SetStore(GridStyleInfoStore oStore)
		{
			m_cValues.Clear();
			if(oStore != null)
				foreach(KeyValuePair<string, object> kv in oStore.m_cValues)
					m_cValues[kv.Key] = kv.Value;
			if(m_oModel != null)
				m_oModel.OnStyleChanged(this);
		}
	}

	/// <summary>Kept in XML (a spreadsheet step's cells saved with it or cloned for a run) with its counts
	/// and each cell's values that read back from text: texts, numbers, flags, alignments, colours (pictures,
	/// fonts and other objects are left out).</summary>
	public partial class GridData : IXmlSerializable
	{
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void WriteXml(XmlWriter oWriter)
		{
			oWriter.WriteAttributeString("rows", RowCount.ToString(CultureInfo.InvariantCulture));
			oWriter.WriteAttributeString("cols", ColCount.ToString(CultureInfo.InvariantCulture));
			Dictionary<long, GridStyleInfoStore> cCells = m_oLiveModel != null ? m_oLiveModel.CopyOfCells().m_cCells : m_cCells;
			foreach(KeyValuePair<long, GridStyleInfoStore> kv in cCells)
			{
				if(kv.Value == null)
					continue;
				oWriter.WriteStartElement("cell");
				oWriter.WriteAttributeString("row", ((int)(kv.Key >> 32)).ToString(CultureInfo.InvariantCulture));
				oWriter.WriteAttributeString("col", ((int)kv.Key).ToString(CultureInfo.InvariantCulture));
				foreach(KeyValuePair<string, object> oValue in kv.Value.m_cValues)
				{
					if(oValue.Value == null)
						continue;
					TypeConverter oConverter = TypeDescriptor.GetConverter(oValue.Value.GetType());
					if(!oConverter.CanConvertTo(typeof(string)) || !oConverter.CanConvertFrom(typeof(string)))
						continue;
					oWriter.WriteStartElement("value");
					oWriter.WriteAttributeString("name", oValue.Key);
					oWriter.WriteAttributeString("type", oValue.Value.GetType().AssemblyQualifiedName);
					oWriter.WriteString(oConverter.ConvertToInvariantString(oValue.Value));
					oWriter.WriteEndElement();
				}
				oWriter.WriteEndElement();
			}
		}

		public void ReadXml(XmlReader oReader)
		{
			RowCount = int.Parse(oReader.GetAttribute("rows") ?? "0", CultureInfo.InvariantCulture);
			ColCount = int.Parse(oReader.GetAttribute("cols") ?? "0", CultureInfo.InvariantCulture);
			bool bEmpty = oReader.IsEmptyElement;
			oReader.ReadStartElement();
			if(bEmpty)
				return;
			while(oReader.MoveToContent() == XmlNodeType.Element)
			{
				if(oReader.LocalName != "cell")
				{
					oReader.Skip();
					continue;
				}
				long lKey = ((long)int.Parse(oReader.GetAttribute("row"), CultureInfo.InvariantCulture) << 32)
					| (uint)int.Parse(oReader.GetAttribute("col"), CultureInfo.InvariantCulture);
				GridStyleInfoStore oStore = new GridStyleInfoStore();
				bool bEmptyCell = oReader.IsEmptyElement;
				oReader.ReadStartElement();
				if(!bEmptyCell)
				{
					while(oReader.MoveToContent() == XmlNodeType.Element)
					{
						string sName = oReader.GetAttribute("name");
						Type oType = Type.GetType(oReader.GetAttribute("type") ?? string.Empty, false);
						string sText = oReader.ReadElementContentAsString();
						if(sName != null && oType != null)
							oStore.m_cValues[sName] = TypeDescriptor.GetConverter(oType).ConvertFromInvariantString(sText);
					}
					oReader.ReadEndElement();
				}
				m_cCells[lKey] = oStore;
			}
			oReader.ReadEndElement();
		}

		/// <summary>The grid whose cells a live GridData reads and writes (GridControlBase.Data); null for a copy.</summary>
		[NonSerialized]
		private GridModel m_oLiveModel;

		internal bool IsLive { get { return m_oLiveModel != null; } }

		/// <summary>Holds the model's cells from now on (GridModel.Data given this).</summary>
		internal void Attach(GridModel oModel)
		{
			m_cCells.Clear();
			m_oLiveModel = oModel;
		}

		/// <summary>Keeps the values of oCopy, those of the model that held it until now.</summary>
		internal void Detach(GridData oCopy)
		{
			m_oLiveModel = null;
			RowCount = oCopy.RowCount;
			ColCount = oCopy.ColCount;
			m_cCells.Clear();
			foreach(KeyValuePair<long, GridStyleInfoStore> kv in oCopy.m_cCells)
				m_cCells[kv.Key] = kv.Value;
		}

		public GridData() { }

		internal GridData(GridModel oModel)
		{
			m_oLiveModel = oModel;
			RowCount = oModel.RowCount + 1;
			ColCount = oModel.ColCount + 1;
		}
	}

	/// <summary>The style of each column: what is set on it goes to the column's cells, also to those that
	/// come with more rows.</summary>
	public class GridColStylesCollection
	{
		private readonly GridModel m_oModel;
		private readonly Dictionary<int, GridStyleInfo> m_cStyles = new Dictionary<int, GridStyleInfo>();

		internal GridColStylesCollection(GridModel oModel)
		{
			m_oModel = oModel;
		}

		public GridStyleInfo this[int ixCol]
		{
			get
			{
				GridStyleInfo oSI;
				if(!m_cStyles.TryGetValue(ixCol, out oSI))
				{
					oSI = new GridStyleInfo();
					m_oModel.RangeStyles.Add(new GridRangeStyle(GridRangeInfo.Col(ixCol), oSI));
					oSI.m_oModel = m_oModel;
					oSI.m_ixColStyle = ixCol;
					m_cStyles[ixCol] = oSI;
				}
				return oSI;
			}
		}
	}

	public partial class GridModel
	{
		private GridColStylesCollection m_cColStyles;

		public GridColStylesCollection ColStyles { get { return m_cColStyles ?? (m_cColStyles = new GridColStylesCollection(this)); } }
		public GridRowColHidden HideCols { get { return Cols.Hidden; } }
		public GridRowColHidden HideRows { get { return Rows.Hidden; } }
	}

	public partial class GridControlBase
	{
		/// <summary>The cells' values, read and written in place.</summary>
		public GridData Data { get { return new GridData(Model); } }
		public GridColStylesCollection ColStyles { get { return Model.ColStyles; } }

		/// <summary>Uncovers every covered range.</summary>
		public void ResetCoveredRanges()
		{
			CoveredRanges.Clear();
		}
	}
}
