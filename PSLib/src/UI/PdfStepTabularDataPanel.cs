using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The data items of a PDF step, one per form field, in the data entry details grid: their
	/// labels, tooltips, types, choices, expected values and ratings.
	/// </summary>
	public class PdfStepTabularDataPanel : PSLeafPanelBase
	{
		private DataEntryDetailsControl ctrlDetails;

		public PdfStepTabularDataPanel()
		{
			this.ctrlDetails = new DataEntryDetailsControl();
			this.ctrlDetails.IsPdfUsage = true;
			this.ctrlDetails.Location = new System.Drawing.Point(5, 5);
			this.Controls.Add(this.ctrlDetails);
			this.AutoScroll = true;
			this.Dock = DockStyle.Fill;
		}

		protected override void ResyncToModel()
		{
			// Undo/redo stacks belong to the step being shown.
			if (m_oTest != PSDispatcher.Test)
				ResetActionStacks();
			m_oTest = PSDispatcher.Test;
			ctrlDetails.SetModel(m_oTest, EPSTestStepType.PDF_DATA_ENTRY);
			ResyncSingleGridToModel(ctrlDetails.Grid, true);
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			ctrlDetails.Resync();
		}
	}
}
