// Stand-in for Syncfusion's GridStyleInfo (Essential Grid): a copy of what a style holds, for the command stack's
// undo and redo, and the reset of its image list.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridStyleInfo
	{
		public void ResetImageList() { Reset("ImageList"); }

		private void RecordChange()
		{
			if(m_oModel != null && !m_bIsBaseStyle)
				m_oModel.RecordStyleChange(this);
		}

		internal Dictionary<string, object> Snapshot()
		{
			Dictionary<string, object> c = new Dictionary<string, object>();
			foreach(KeyValuePair<string, object> kv in m_cValues)
			{
				object o = kv.Value;
				if(o is GridFontInfo)
				{
					GridFontInfo oFont = new GridFontInfo();
					oFont.CopyFrom((GridFontInfo)o);
					o = oFont;
				}
				else if(o is GridBordersInfo)
				{
					GridBordersInfo oBorders = new GridBordersInfo();
					oBorders.CopyFrom((GridBordersInfo)o);
					o = oBorders;
				}
				else if(o is GridMarginsInfo)
				{
					GridMarginsInfo oMargins = new GridMarginsInfo();
					oMargins.CopyFrom((GridMarginsInfo)o);
					o = oMargins;
				}
				c[kv.Key] = o;
			}
			return c;
		}

		internal void Restore(Dictionary<string, object> cValues)
		{
			m_cValues.Clear();
			foreach(KeyValuePair<string, object> kv in Snapshot(cValues))
				m_cValues[kv.Key] = kv.Value;
			if(m_oModel != null)
				m_oModel.OnStyleChanged(this);
		}

		private static Dictionary<string, object> Snapshot(Dictionary<string, object> cValues)
		{
			GridStyleInfo o = new GridStyleInfo();
			foreach(KeyValuePair<string, object> kv in cValues)
				o.m_cValues[kv.Key] = kv.Value;
			return o.Snapshot();
		}
	}
}
