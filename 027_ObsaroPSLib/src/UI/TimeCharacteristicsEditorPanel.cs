using System.Windows.Forms;
using Obsaro.F6.Model;
using LCshared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The Tools tab that shows the time characteristics of the library, family by family, and
	/// fills a new tabular characteristic from an Excel sheet for the add dialog.
	/// </summary>
	public class TimeCharacteristicsEditorPanel : PSLeafPanelBase
	{
		private ListView m_oList;

		public TimeCharacteristicsEditorPanel()
		{
			m_oList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
			m_oList.Columns.Add("Family", 200);
			m_oList.Columns.Add("Name", 250);
			m_oList.Columns.Add("Description", 400);
			Controls.Add(m_oList);
		}

		protected override void ResyncToModel()
		{
			m_oList.BeginUpdate();
			m_oList.Items.Clear();
			CharacteristicLibrary oLibrary = DeviceFunctionBase.CharacteristicsLibrary;
			if (oLibrary != null)
			{
				foreach (Characteristic oChar in oLibrary.Characteristics)
					m_oList.Items.Add(new ListViewItem(new string[] { oChar.Family, oChar.Name, oChar.Description }) { Tag = oChar });
			}
			m_oList.EndUpdate();
		}

		/// <summary>
		/// Reads the table of oCharacteristic from the Excel file; on failure the reason is shown
		/// and false returned.
		/// </summary>
		public bool HandleExcelImport(string sPath, TableTimeCharacteristic oCharacteristic)
		{
			TabularCharacteristicExcelImportHelper.EError eError;
			string sError;
			if (TabularCharacteristicExcelImportHelper.ImportExcelFile(sPath, oCharacteristic, out eError, out sError))
				return true;
			MessageBox.Show(this, string.IsNullOrEmpty(sError) ? eError.ToString() : sError, LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}
	}
}
