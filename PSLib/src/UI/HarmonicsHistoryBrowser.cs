/*
 * Shows the harmonic results of one historical test run in three forms: a point grid, a read-only
 * text list and a bar plot. A selection change in the run history stores the run and calls
 * SelectNewTestRun, which refreshes the grid and then UpdatePlot; ResyncToModel also replots.
 * UpdatePlot reads only the first test point's primary result and emits one bar channel and one
 * text line per component, sorted by amplitude. The checkbox collapses the plot panel, and
 * display-format preference changes resync the grid at once or, when hidden, set NeedsResync
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.Preferences;

namespace Obsaro.PSLib.UI
{
	public partial class HarmonicsHistoryBrowser : HistoryBrowserBase
	{
		#region private data
		// used when the view model changes the selected test run.
		TestRun m_oSelectedTestRun;
		/// <summary>
		/// Bar width applied to every channel UpdatePlot creates.
		/// </summary>
		const double BAR_WIDTH = 0.2;
		#endregion private data

		public HarmonicsHistoryBrowser ()
		{
			InitializeComponent();

			// Overrides the designer's false.
			ctrlHarmonicsPointGrid.IsHistory = true;
			ctrlTestRunHistory.SelectedTestRunChanged += new Obsaro.F6.UI.HistoryBrowserGrid.SelectedTestRunChangedEventHandler(ctrlTestRunHistory_SelectedTestRunChanged);

			// Set before the handler is attached, so it does not fire for this initial value and
			// the plot panel stays expanded.
			chkShowSpectrum.Checked = true;
			chkShowSpectrum.Text = Obsaro.PSLib.LocalizedStrings.SR.HarmonicResult_chkbox;
			chkShowSpectrum.CheckedChanged += new EventHandler(ChkShowSpectrum_CheckedChanged);

			txtHarmonics.ReadOnly = true;

			this.Dock = DockStyle.Fill;
		}

		#region base overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Done at load so the left panel takes the control's BackColor as it is then,
			// replacing the designer's gradient.
			splitContainerLeftRight.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(BackColor);
		}

		#endregion base overrides

		#region event handlers

		void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
		{
			// Stored first because UpdatePlot, reached through SelectNewTestRun, returns early
			// while this is null.
			m_oSelectedTestRun = oSelectedTestRun;
			SelectNewTestRun(oSelectedTestRun);
		}

		void ChkShowSpectrum_CheckedChanged (object sender, EventArgs e)
		{
			splitContainerLeftRight.Panel2Collapsed = !chkShowSpectrum.Checked;
		}

		#endregion event handlers

		#region private methods

		/// <summary>
		/// Handle a change in one of the preferences.
		/// </summary>
		/// <param name="e"></param>
		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			base.HandlePreferencesChanged(e);
			bool needResync = false;

			// Something happened that might require refreshing the contents of the grids.
			if ((e.Hint == EPreferenceHint.GlobalPreferences && e.IsItemEqual(EPreferenceItem.InstrumentDisplayFormat))
				|| (e.Hint == EPreferenceHint.F6Preferences && e.IsItemEqual(F6.Preferences.EPreferenceItemF6.DisplayFormat)))
			{
				needResync = true;
			}

			// Fully refresh
			if (needResync)
			{
				if (IsShowing)
				{
					ctrlHarmonicsPointGrid.ResyncGrid();
				}
				else
				{
					NeedsResync = true;
				}
			}
		}

		protected override void SelectNewTestRun (TestRun oTestRun)
		{
			base.SelectNewTestRun(oTestRun);
			// Requires m_oTest to be a HarmonicsTest, or the cast throws.
			ctrlHarmonicsPointGrid.SetConditions(oTestRun, (HarmonicsTest)m_oTest);
			ctrlHarmonicsPointGrid.ResyncGrid();
			UpdatePlot();
		}

		protected override void ResyncToModel ()
		{
			base.ResyncToModel();
			UpdatePlot();
		}

		public void UpdatePlot()
		{
			if (m_oSelectedTestRun == null)
				return;
			// Requires at least one test point whose primary result is a harmonic result; other
			// points are ignored.
			Obsaro.F6.Model.ResultInfoHarmonic oHarmonicResult = (Obsaro.F6.Model.ResultInfoHarmonic)m_oSelectedTestRun.TestPointResults[0].PrimaryResult;

			int iBarIndex = 0;
			// Tracks the highest harmonic order, not amplitude, to size the x-axis.
			double dMax = Double.MinValue;

			string[] asLinesContent = new string[oHarmonicResult.Components.Count];

			// Channels are rebuilt between BeginUpdate and EndUpdate so the plot redraws once.
			plot1.BeginUpdate();
			// Plot
			plot1.Channels.Clear();

			// Labels

			plot1.XAxes[0].Title.Text = "$Harmonic Order";
			plot1.YAxes[0].Title.Text = "$Amplitude (% of fundamental)";
			plot1.XAxes[0].Title.Visible = plot1.YAxes[0].Title.Visible = true;
			plot1.XAxes[0].Title.Font = plot1.YAxes[0].Title.Font = new System.Drawing.Font("Tahoma", 8);
			plot1.XAxes[0].Title.MarginOuter = plot1.YAxes[0].Title.MarginOuter = 0.5;
			plot1.XAxes[0].Title.MarginSpacing = plot1.YAxes[0].Title.MarginSpacing = 0;
			plot1.XAxes[0].ScaleDisplay.Margin = plot1.YAxes[0].ScaleDisplay.Margin = 0;
			// Added only once, so repeated calls do not stack titles.
			if (plot1.Labels.Count < 1)
			{
				plot1.Labels.Add(new Iocomp.Classes.PlotLabelBasic() { Text = Obsaro.PSLib.LocalizedStrings.SR.HarmonicResult_PlotTitle });
			}

			// Sort the components by amplitude, largest first
			List<Obsaro.F6.Model.HarmonicResultComponent> oSortedComponentList = new List<Obsaro.F6.Model.HarmonicResultComponent>();
			oSortedComponentList.AddRange(oHarmonicResult.Components);
			oSortedComponentList.Sort(new HarmonicInfoSorter());

			foreach (Obsaro.F6.Model.HarmonicResultComponent oHarmonicResultComponent in oSortedComponentList)
			{
				Iocomp.Classes.PlotChannelBar oPlotChannelBar = new Iocomp.Classes.PlotChannelBar();
				// Colours cycle by index; with an 8-colour palette, index 9 would reuse colour 1.
				oPlotChannelBar.Color = Obsaro.Util.ColorHelper.DefaultCustomColors[iBarIndex % Obsaro.Util.ColorHelper.DefaultCustomColors.Length];

				oPlotChannelBar.AddXY(oHarmonicResultComponent.Order, oHarmonicResultComponent.Percent);
				oPlotChannelBar.Width = BAR_WIDTH;
				plot1.Channels.Add(oPlotChannelBar);

				// The first argument is the 1-based rank by amplitude.
				asLinesContent[iBarIndex] = LocalizedStrings.SR.HarmonicResult_Item(iBarIndex + 1, oHarmonicResultComponent.Order, oHarmonicResultComponent.Percent);
				dMax = Math.Max(dMax, oHarmonicResultComponent.Order);
				iBarIndex++;
			}

			// Span is at least 10; a max order of 15 gives 2 + 15 = 17, while a max order of 7
			// gives 10.
			plot1.XAxes[0].Span = Math.Max(10, 2+ (int)dMax);
			plot1.XAxes[0].ScaleDisplay.GeneratorFixed.MajorCount = 11;
			plot1.EndUpdate();

			//Copy to textbox for copy/paste purposes
			txtHarmonics.Lines = asLinesContent;

			// Leaves the caret at the start with nothing selected.
			txtHarmonics.Select(0, 0);
			txtHarmonics.Refresh();

		}

		class HarmonicInfoSorter : IComparer<Obsaro.F6.Model.HarmonicResultComponent>
		{
			public int Compare(Obsaro.F6.Model.HarmonicResultComponent o1, Obsaro.F6.Model.HarmonicResultComponent o2)
			{
				// Swapping the operands gives descending order; equal percents have no guaranteed
				// order, since List.Sort is unstable.
				return o2.Percent.CompareTo(o1.Percent); // descending order
			}
		}

		#endregion private methods
	}
}
