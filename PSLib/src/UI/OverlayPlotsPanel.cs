using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The overlays tab of the response test history: the runs put aside for overlay (from the
	/// history browser's overlay buttons), one kind of plot at a time, listed with their colour
	/// and drawn over each other, each run's measured points joined in order of their test value
	/// and its expected values dashed. Unticked runs are not drawn; runs can be taken off the
	/// list or the list cleared.
	/// </summary>
	public class OverlayPlotsPanel : PSLeafPanelBase
	{
		private static readonly Color[] s_aoPalette = new Color[] {
			Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

		private Label lblCategory;
		private ComboBox cmbCategory;
		private ListView lstRuns;
		private Button btnRemove;
		private Button btnClear;
		private OverlayPlotArea plotArea;
		private bool m_bIgnoreEvents;

		public OverlayPlotsPanel()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			cmbCategory.SelectedIndexChanged += cmbCategory_SelectedIndexChanged;
			lstRuns.ItemChecked += lstRuns_ItemChecked;
			btnRemove.Click += btnRemove_Click;
			btnClear.Click += btnClear_Click;
		}

		private OverlayResultCollection CurrentCollection
		{
			get
			{
				return cmbCategory.SelectedItem == null ? null :
					TestResultOverlayContainer.SingletonInstance.GetResultsCollection((EOverlayCategory)cmbCategory.SelectedItem);
			}
		}

		#region Resync
		protected override void ResyncToModel()
		{
			m_oTest = PSDispatcher.Test;
			GenericResponseTest oGRT = m_oTest as GenericResponseTest;

			// Only kinds holding results are offered; the one holding results of the test shown
			// is chosen, else the one chosen before, else the first.
			object oPrevious = cmbCategory.SelectedItem;
			m_bIgnoreEvents = true;
			cmbCategory.Items.Clear();
			EOverlayCategory? eOfTest = null;
			foreach (OverlayResultCollection oCollection in TestResultOverlayContainer.SingletonInstance.OverlayCollections)
			{
				if (oCollection.OverlayCategory == EOverlayCategory.None || oCollection.OverlayInfos.Count == 0)
					continue;
				cmbCategory.Items.Add(oCollection.OverlayCategory);
				if (oGRT != null && oCollection.OverlayInfos.Any(o => o.Test == oGRT))
					eOfTest = oCollection.OverlayCategory;
			}
			if (eOfTest.HasValue)
				cmbCategory.SelectedItem = eOfTest.Value;
			else if (oPrevious != null && cmbCategory.Items.Contains(oPrevious))
				cmbCategory.SelectedItem = oPrevious;
			else if (cmbCategory.Items.Count > 0)
				cmbCategory.SelectedIndex = 0;
			m_bIgnoreEvents = false;

			ResyncRuns();
		}

		private void ResyncRuns()
		{
			OverlayResultCollection oCollection = CurrentCollection;
			m_bIgnoreEvents = true;
			lstRuns.BeginUpdate();
			lstRuns.Items.Clear();
			if (oCollection != null)
			{
				for (int ix = 0; ix < oCollection.OverlayInfos.Count; ix++)
				{
					OverlayTestRunInfo oInfo = oCollection.OverlayInfos[ix];
					// Runs get their colour once, in the order they stand when first shown.
					if (oInfo.DefaultColor.IsEmpty)
						oInfo.DefaultColor = NextFreeColor(oCollection);
					ListViewItem oItem = new ListViewItem(new string[] {
						oInfo.TestName, oInfo.TestPlanName, oInfo.RelayName, oInfo.TestRun.TimestampString_Local,
						CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), oInfo.TestRun.TestStatus) });
					oItem.Tag = oInfo;
					oItem.Checked = !plotArea.Hidden.Contains(oInfo);
					oItem.ForeColor = oInfo.DisplayColor;
					lstRuns.Items.Add(oItem);
				}
				oCollection.ListChanged = false;
			}
			lstRuns.EndUpdate();
			m_bIgnoreEvents = false;

			btnRemove.Enabled = btnClear.Enabled = oCollection != null && oCollection.OverlayInfos.Count > 0;
			plotArea.SetRuns(oCollection == null ? new List<OverlayTestRunInfo>() : oCollection.OverlayInfos);
		}

		private static Color NextFreeColor(OverlayResultCollection oCollection)
		{
			foreach (Color oColor in s_aoPalette)
			{
				if (!oCollection.OverlayInfos.Any(o => o.DefaultColor == oColor))
					return oColor;
			}
			return s_aoPalette[oCollection.OverlayInfos.Count % s_aoPalette.Length];
		}
		#endregion

		#region Events
		private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_bIgnoreEvents)
				ResyncRuns();
		}

		private void lstRuns_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			OverlayTestRunInfo oInfo = (OverlayTestRunInfo)e.Item.Tag;
			if (e.Item.Checked)
				plotArea.Hidden.Remove(oInfo);
			else
				plotArea.Hidden.Add(oInfo);
			plotArea.Invalidate();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			OverlayResultCollection oCollection = CurrentCollection;
			if (oCollection == null)
				return;
			foreach (ListViewItem oItem in lstRuns.SelectedItems)
			{
				oCollection.OverlayInfos.Remove((OverlayTestRunInfo)oItem.Tag);
				plotArea.Hidden.Remove((OverlayTestRunInfo)oItem.Tag);
			}
			ResyncToModel();
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			if (cmbCategory.SelectedItem == null)
				return;
			TestResultOverlayContainer.SingletonInstance.ClearOverlays((EOverlayCategory)cmbCategory.SelectedItem);
			plotArea.Hidden.Clear();
			ResyncToModel();
		}
		#endregion

		#region Layout
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (lstRuns == null)
				return;
			lstRuns.Width = Math.Max(300, ClientSize.Width - 10);
			plotArea.Top = btnRemove.Bottom + 8;
			plotArea.Size = new Size(Math.Max(300, ClientSize.Width - 10), Math.Max(250, ClientSize.Height - plotArea.Top - 5));
		}

		private void InitializeComponent()
		{
			this.lblCategory = new Label();
			this.cmbCategory = new ComboBox();
			this.lstRuns = new ListView();
			this.btnRemove = new Button();
			this.btnClear = new Button();
			this.plotArea = new OverlayPlotArea();
			this.SuspendLayout();

			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new Point(5, 9);
			this.lblCategory.Text = LocalizedStrings.SR.ToolsTab_Overlay;

			this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCategory.Location = new Point(110, 5);
			this.cmbCategory.Size = new Size(200, 21);

			this.lstRuns.CheckBoxes = true;
			this.lstRuns.FullRowSelect = true;
			this.lstRuns.HideSelection = false;
			this.lstRuns.View = View.Details;
			this.lstRuns.Location = new Point(5, 32);
			this.lstRuns.Size = new Size(900, 130);
			this.lstRuns.Columns.Add("Test", 200);
			this.lstRuns.Columns.Add("Test plan", 200);
			this.lstRuns.Columns.Add("Relay", 180);
			this.lstRuns.Columns.Add("Run", 170);
			this.lstRuns.Columns.Add("Status", 100);

			this.btnRemove.Location = new Point(5, 168);
			this.btnRemove.Size = new Size(100, 23);
			this.btnRemove.Text = "Remove";
			this.btnClear.Location = new Point(110, 168);
			this.btnClear.Size = new Size(100, 23);
			this.btnClear.Text = "Clear";

			this.plotArea.Location = new Point(5, 199);
			this.plotArea.Size = new Size(900, 420);

			this.Controls.AddRange(new Control[] { lblCategory, cmbCategory, lstRuns, btnRemove, btnClear, plotArea });
			this.Name = "OverlayPlotsPanel";
			this.Size = new Size(923, 631);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Draws the runs over one another on common axes fitted to all of them: test value
		/// across, result up.
		/// </summary>
		private class OverlayPlotArea : Control
		{
			private const int s_iMarginLeft = 60;
			private const int s_iMarginBottom = 36;
			private const int s_iMarginTop = 12;
			private const int s_iMarginRight = 16;

			private List<OverlayTestRunInfo> m_cRuns = new List<OverlayTestRunInfo>();

			public OverlayPlotArea()
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
				BackColor = Color.White;
				Hidden = new HashSet<OverlayTestRunInfo>();
			}

			public HashSet<OverlayTestRunInfo> Hidden { get; private set; }

			public void SetRuns(List<OverlayTestRunInfo> cRuns)
			{
				m_cRuns = new List<OverlayTestRunInfo>(cRuns);
				Invalidate();
			}

			/// <summary>
			/// The run's points that have a result, in order of their test value: test value,
			/// measured result (NaN when the relay did not operate) and expected result.
			/// </summary>
			private static List<double[]> GetPoints(OverlayTestRunInfo oInfo)
			{
				List<double[]> cPoints = new List<double[]>();
				foreach (TestPointResult oResult in oInfo.TestRun.TestPointResults)
				{
					ResultInfoTestPointValue oValue = oResult.PrimaryResult as ResultInfoTestPointValue;
					if (oValue == null || oValue.Value == double.MinValue)
						continue;
					double dActual = oValue.Operation == EResultOperation.Operation ? oValue.Actual : double.NaN;
					double dExpected = oValue.ExpectedOperation == EResultExpected.Value ? oValue.Expected : double.NaN;
					cPoints.Add(new double[] { oValue.Value, dActual, dExpected });
				}
				cPoints.Sort((a, b) => a[0].CompareTo(b[0]));
				return cPoints;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				Graphics g = e.Graphics;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				Rectangle rcPlot = new Rectangle(s_iMarginLeft, s_iMarginTop,
					Math.Max(10, Width - s_iMarginLeft - s_iMarginRight), Math.Max(10, Height - s_iMarginTop - s_iMarginBottom));

				List<KeyValuePair<OverlayTestRunInfo, List<double[]>>> cShown = new List<KeyValuePair<OverlayTestRunInfo, List<double[]>>>();
				foreach (OverlayTestRunInfo oInfo in m_cRuns)
				{
					if (!Hidden.Contains(oInfo))
						cShown.Add(new KeyValuePair<OverlayTestRunInfo, List<double[]>>(oInfo, GetPoints(oInfo)));
				}

				double dMinX = double.MaxValue, dMaxX = double.MinValue, dMinY = double.MaxValue, dMaxY = double.MinValue;
				foreach (var oRun in cShown)
				{
					foreach (double[] adPoint in oRun.Value)
					{
						dMinX = Math.Min(dMinX, adPoint[0]);
						dMaxX = Math.Max(dMaxX, adPoint[0]);
						for (int ix = 1; ix < 3; ix++)
						{
							if (double.IsNaN(adPoint[ix]))
								continue;
							dMinY = Math.Min(dMinY, adPoint[ix]);
							dMaxY = Math.Max(dMaxY, adPoint[ix]);
						}
					}
				}

				using (Pen oAxisPen = new Pen(Color.Black))
				{
					g.DrawRectangle(oAxisPen, rcPlot);
				}
				if (dMinX > dMaxX || dMinY > dMaxY)
					return;
				// A single value still gets a range to be drawn in.
				if (dMaxX - dMinX < 1e-12) { dMinX -= 1; dMaxX += 1; }
				if (dMaxY - dMinY < 1e-12) { dMinY -= 1; dMaxY += 1; }
				double dPadY = (dMaxY - dMinY) * 0.05;
				dMinY -= dPadY;
				dMaxY += dPadY;

				Func<double, float> fnX = d => rcPlot.Left + (float)((d - dMinX) / (dMaxX - dMinX) * rcPlot.Width);
				Func<double, float> fnY = d => rcPlot.Bottom - (float)((d - dMinY) / (dMaxY - dMinY) * rcPlot.Height);

				DrawScale(g, rcPlot, dMinX, dMaxX, dMinY, dMaxY, fnX, fnY);

				foreach (var oRun in cShown)
				{
					Color oColor = oRun.Key.DisplayColor.IsEmpty ? Color.Black : oRun.Key.DisplayColor;
					using (Pen oPen = new Pen(oColor, 2f))
					using (Pen oExpectedPen = new Pen(oColor, 1f) { DashStyle = DashStyle.Dash })
					using (Brush oBrush = new SolidBrush(oColor))
					{
						DrawLine(g, oExpectedPen, oRun.Value, 2, fnX, fnY);
						DrawLine(g, oPen, oRun.Value, 1, fnX, fnY);
						foreach (double[] adPoint in oRun.Value)
						{
							if (!double.IsNaN(adPoint[1]))
								g.FillEllipse(oBrush, fnX(adPoint[0]) - 3, fnY(adPoint[1]) - 3, 6, 6);
						}
					}
				}
			}

			private static void DrawLine(Graphics g, Pen oPen, List<double[]> cPoints, int ixValue, Func<double, float> fnX, Func<double, float> fnY)
			{
				PointF? oLast = null;
				foreach (double[] adPoint in cPoints)
				{
					if (double.IsNaN(adPoint[ixValue]))
					{
						// A point without a value breaks the line.
						oLast = null;
						continue;
					}
					PointF oPoint = new PointF(fnX(adPoint[0]), fnY(adPoint[ixValue]));
					if (oLast.HasValue)
						g.DrawLine(oPen, oLast.Value, oPoint);
					oLast = oPoint;
				}
			}

			private void DrawScale(Graphics g, Rectangle rcPlot, double dMinX, double dMaxX, double dMinY, double dMaxY, Func<double, float> fnX, Func<double, float> fnY)
			{
				using (Pen oGridPen = new Pen(Color.Gainsboro))
				using (Brush oTextBrush = new SolidBrush(ForeColor))
				{
					for (int ix = 0; ix <= 5; ix++)
					{
						double dX = dMinX + (dMaxX - dMinX) * ix / 5;
						double dY = dMinY + (dMaxY - dMinY) * ix / 5;
						float fX = fnX(dX);
						float fY = fnY(dY);
						g.DrawLine(oGridPen, fX, rcPlot.Top, fX, rcPlot.Bottom);
						g.DrawLine(oGridPen, rcPlot.Left, fY, rcPlot.Right, fY);
						string sX = dX.ToString("0.###");
						SizeF oSizeX = g.MeasureString(sX, Font);
						g.DrawString(sX, Font, oTextBrush, fX - oSizeX.Width / 2, rcPlot.Bottom + 4);
						string sY = dY.ToString("0.###");
						SizeF oSizeY = g.MeasureString(sY, Font);
						g.DrawString(sY, Font, oTextBrush, rcPlot.Left - oSizeY.Width - 4, fY - oSizeY.Height / 2);
					}
				}
			}
		}
	}
}
