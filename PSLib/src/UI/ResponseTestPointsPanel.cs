using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The test points tab of a response test: the points grid with the characteristic they are
	/// judged against, and the plot of points and characteristic beside it. Selecting a point
	/// marks it on the plot and makes it the test's selected point.
	/// </summary>
	public class ResponseTestPointsPanel : ResponseTestLeafPanelBase
	{
		private Label lblCharacteristic;
		private ComboBox cmbCharacteristic;
		private GRTPointsGrid ctrlTestPoints;
		private GRTPointsPlot plot1;

		public ResponseTestPointsPanel()
		{
			InitializeComponent();

			PreferredLocation = new Point(5, 10);
			Dock = DockStyle.Fill;

			ctrlTestPoints.ValuesChanged += ctrlTestPoints_ValuesChanged;
			ctrlTestPoints.SelectionChanged += ctrlTestPoints_SelectionChanged;
			ctrlTestPoints.AddPointRequested += ctrlTestPoints_AddPointRequested;
			ctrlTestPoints.AddMultiPointRequested += ctrlTestPoints_AddMultiPointRequested;
			cmbCharacteristic.SelectedIndexChanged += cmbCharacteristic_SelectedIndexChanged;
			plot1.PlotLabel.Visible = false;
		}

		#region Properties
		protected override GRTPointsPlot PointsPlot
		{
			get { return plot1; }
		}

		protected override int SelectedCharacteristic
		{
			get { return cmbCharacteristic.SelectedIndex; }
		}

		public override string HelpContext
		{
			get { return GRT == null ? null : Obsaro.F6.Util.HelpContextMap.GetProtestMacroHelpID(GRT.ProtestMacro); }
		}
		#endregion

		#region Resync
		protected override void ResyncToModel()
		{
			// Undo actions hold the points of the test shown, so another test clears them.
			if (m_oTest != PSDispatcher.Test)
				ResetActionStacks();
			m_oTest = PSDispatcher.Test;
			if (GRT == null)
				return;

			GRT.PerformAllCalculations();

			// The choices are filled without writing back to the test.
			m_bIgnoreCharacteristicsEvents = true;
			SetCharacteristicChoices(PSDispatcher.TestPlan.Relay, GRT, cmbCharacteristic, lblCharacteristic, GRT.ResponseTest.CharacteristicType);
			m_bIgnoreCharacteristicsEvents = false;

			base.ResyncToModel();

			TestRun oRun = GRT.CurrentTestRun;
			ctrlTestPoints.SetConditions(oRun, GRT);
			ctrlTestPoints.SetCharacteristic(CurrentCharacteristic);
			ctrlTestPoints.Resync();
			plot1.BuildNewPlot(oRun, GRT, CurrentCharacteristic, CurrentCharIsUnder);
			plot1.MarkerChanged(ctrlTestPoints.SelectedTestPointIndex);

			LayoutControls();
		}
		#endregion

		#region Events
		private void ctrlTestPoints_SelectionChanged(object sender, EventArgs e)
		{
			plot1.MarkerChanged(ctrlTestPoints.SelectedTestPointIndex);
			GRT.ResponseTest.SelectedPointIndex = ctrlTestPoints.SelectedTestPointIndex;
			NotifyModelChanged(false);
		}

		private void ctrlTestPoints_ValuesChanged(object sender, EventArgs e)
		{
			plot1.UpdateAll();
		}

		private void ctrlTestPoints_AddPointRequested(object sender, EventArgs e)
		{
			// The new point goes after the selected one, or at the end with none selected.
			int ixSelected = ctrlTestPoints.SelectedTestPointIndex;
			int cPoints = GRT.ResponseTest.MultipleTestPoints == null ? 0 : GRT.ResponseTest.MultipleTestPoints.Count;
			AddSingleTestPointAt(ixSelected < 0 ? cPoints : ixSelected + 1);
		}

		/// <summary>
		/// The points grid's multipoint dialog was accepted: its range (a count of points from the
		/// minimum to the maximum, or a step) is appended as new points with their expected values.
		/// </summary>
		private void ctrlTestPoints_AddMultiPointRequested(object sender, EventArgs e)
		{
			MultipleTestPointsRange oRange = ctrlTestPoints.PointsRange;
			long lcPoints = oRange.IsDelta ? (long)Math.Abs((oRange.MaximumValue - oRange.MinimumValue) / oRange.DeltaValue) + 1 : oRange.NumOfTestPoints;
			double dStep = oRange.IsDelta ? (oRange.IsIncreasingOrder ? oRange.DeltaValue : -oRange.DeltaValue)
				: (lcPoints > 1 ? (oRange.MaximumValue - oRange.MinimumValue) / (lcPoints - 1) : 0);
			for (long i = 0; i < lcPoints; i++)
			{
				int ixTarget = GRT.ResponseTest.MultipleTestPoints == null ? 0 : GRT.ResponseTest.MultipleTestPoints.Count;
				TestPoint oPoint = MakeNewTestPoint(ixTarget);
				oPoint.Value.CurrentValue = oRange.MinimumValue + i * dStep;
				GRT.ResponseTest.SetExpected(oPoint, GRT.CurrentCharacteristic);
				GRT.ResponseTest.InsertTestPointAt(oPoint, ixTarget);
			}
			// the new points take the test's unit converters, as the points read with the test do
			GRT.ResponseTest.Converters = GRT.Converters;
			NotifyModelChanged(true);
			PerformLayout();
		}

		private void cmbCharacteristic_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreCharacteristicsEvents || GRT == null)
				return;
			string sToolTip = HandleCharacteristicChange(GRT);
			ctrlTestPoints.SetCharacteristic(CurrentCharacteristic);
			if (sToolTip != null)
				toolTip1.SetToolTip(cmbCharacteristic, sToolTip);
			NotifyModelChanged(true);
		}
		#endregion

		#region Layout
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutControls();
		}

		/// <summary>
		/// The characteristic choice shows only when there is more than one; the grid takes the
		/// width it needs and the plot the rest of the panel beside it.
		/// </summary>
		private void LayoutControls()
		{
			if (ctrlTestPoints == null)
				return;
			bool bHasChar = cmbCharacteristic.Items.Count > 1;
			lblCharacteristic.Visible = cmbCharacteristic.Visible = bHasChar;
			int iTop = bHasChar ? cmbCharacteristic.Bottom + 8 : 5;

			ctrlTestPoints.Location = new Point(5, iTop);
			ctrlTestPoints.Size = new Size(Math.Max(150, Math.Min(ctrlTestPoints.PreferredWidth, ClientSize.Width / 2)),
				Math.Max(150, Math.Min(ctrlTestPoints.PreferredHeight, ClientSize.Height - iTop - 5)));

			// the plot shows or hides itself as it is built (a layout during its build must not undo that)
			plot1.Location = new Point(ctrlTestPoints.Right + 10, iTop);
			plot1.Size = new Size(Math.Max(250, ClientSize.Width - plot1.Left - 10), Math.Max(250, Math.Min(ClientSize.Height - iTop - 10, 500)));
		}
		#endregion

		#region Component Designer generated code
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblCharacteristic = new Label();
			this.cmbCharacteristic = new ComboBox();
			this.ctrlTestPoints = new GRTPointsGrid();
			this.plot1 = new GRTPointsPlot();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblCharacteristic
			// 
			this.lblCharacteristic.AutoSize = true;
			this.lblCharacteristic.Location = new Point(5, 9);
			this.lblCharacteristic.Name = "lblCharacteristic";
			// 
			// cmbCharacteristic
			// 
			this.cmbCharacteristic.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCharacteristic.Location = new Point(110, 5);
			this.cmbCharacteristic.Name = "cmbCharacteristic";
			this.cmbCharacteristic.Size = new Size(300, 21);
			// 
			// ctrlTestPoints
			// 
			this.ctrlTestPoints.Location = new Point(5, 35);
			this.ctrlTestPoints.Name = "ctrlTestPoints";
			this.ctrlTestPoints.Size = new Size(500, 300);
			// 
			// plot1
			// 
			this.plot1.Location = new Point(515, 35);
			this.plot1.Name = "plot1";
			this.plot1.Size = new Size(350, 350);
			// 
			// ResponseTestPointsPanel
			// 
			this.Controls.Add(this.lblCharacteristic);
			this.Controls.Add(this.cmbCharacteristic);
			this.Controls.Add(this.ctrlTestPoints);
			this.Controls.Add(this.plot1);
			this.Name = "ResponseTestPointsPanel";
			this.Size = new Size(923, 631);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
