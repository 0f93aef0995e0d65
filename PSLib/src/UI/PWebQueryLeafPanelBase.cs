/*
 * Provides a base panel that shows query results in a grid with header-click sorting, a column
 * filter and centred layout. Subclasses supply the grid, filter, query control, record type and
 * queryColumnSet, and then call InitializeColumnFilter. A click on the sort header row flips or
 * moves the sort, calls the Sorter delegate and resyncs the grid. A change of filter also resyncs.
 * A server resync clears rows when the connected user changes and rebuilds the query control.
 * getFilterColumn and blockedByFilter let subclasses skip records whose filtered property does not
 * match the filter text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.UI.OuterTabPanels;

namespace Obsaro.PSLib.UI
{
    public class PWebQueryLeafPanelBase : PWebLeafPanelBase
    {
        #region Constructors

        protected PWebQueryLeafPanelBase(PSOuterTabPanelBase pOuterPanel, bool bIncludeAddWorkOrderButton)
            : base(pOuterPanel, bIncludeAddWorkOrderButton)
        { }

        protected PWebQueryLeafPanelBase() { }

        #endregion

        #region Properties

        #region Public

        // Page-specific:
        public BoundGrid            Grid            { get; set; }
        public ColumnFilter         CtlFilter       { get; set; }
        public int                  SortColumn      { get; set; }
        public int                  SortRow         { get; set; }
        public SortRows             Sorter          { get; set; }
        public QueryControl         CtlQuery        { get; set; }
        public Type                 RecordType      { get; set; }
        public Panel                PnlCenter       { get; set; }
        public Panel                PnlQuery        { get; set; }
        /// <summary>
        /// Column indexes listed here ignore header clicks; grid_CellClick needs this array to be
        /// set.
        /// </summary>
        public int[]                NoSort          { get; set; }

        #endregion

        #region Protected + Private

        /// <summary>
        /// Maps each filter display name, shown in CtlFilter, to the record property name that
        /// blockedByFilter reads by reflection on RecordType.
        /// </summary>
        protected Dictionary<string, string> queryColumnSet;
        protected bool SortAscending { get; set; }

        #endregion

        #endregion

        #region Delegates/Events

        /// <summary>
        /// Called with the new direction after a header click; it must reorder the data that the
        /// next grid resync reads.
        /// </summary>
        public delegate void SortRows(bool sortAscending);

        #endregion

        #region Methods

        protected void InitializeColumnFilter()
        {
            // The no-filter entry goes in first, so index 0 means no filter, which is the test in
            // getFilterColumn. The sorted keys follow it, and CtlFilter and queryColumnSet must be
            // assigned before this call.
            CtlFilter.ColumnItems.Add(CysaRo.LocalizedStrings.SR.ColFilterDisp_NoFilter);
            CtlFilter.FilterColumn = 0;
            CtlFilter.ColumnItems.AddRange(queryColumnSet.Keys.OrderBy(x => x).ToArray());
            CtlFilter.FilterChanged += new EventHandler(ctlFilter_FilterChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            // In the designer the method returns before base.OnLoad, so the base load logic and
            // the grid colour set-up do not run there.
            if (DesignMode) return;

            base.OnLoad(e);
            UpdateConnectionStatusCues();
            Grid.Properties.BackgroundColor = BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Base layout is skipped in design mode as well, so DoLayout never touches the grid or
            // panels in the designer.
            if (DesignMode) return;

            base.OnLayout(e);
            DoLayout();
        }

        protected void grid_CellClick(object oSender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // Only clicks on the header row count, and not in NoSort columns.
            if (e.RowIndex == SortRow && !NoSort.Contains(e.ColIndex))
            {
                // Clears the direction marker on the old sort column before the sort column may
                // change.
                Grid[SortRow, SortColumn].Tag = null;

                // A second click on the same column reverses the order. Any other column starts
                // ascending.
                if (e.ColIndex == SortColumn)
                {
                    SortAscending = !SortAscending;
                }
                else
                {
                    SortAscending = true;
                    SortColumn = e.ColIndex;
                }

                Cursor = Cursors.WaitCursor;
                try
                {
                    Grid[SortRow, SortColumn].Tag = SortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    // Sorter must be assigned before a header click. The finally block restores
                    // the cursor even if sorting or resyncing throws.
                    Sorter(SortAscending);

                    // resync the grid
                    ResyncSingleGridToModel(Grid, true);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        protected void ctlFilter_FilterChanged(object sender, EventArgs e)
        {
            // resync the grid
            ResyncSingleGridToModel(Grid, true);
        }

        /// <summary>
        /// Holds the user name from the last resync, so a change of user can be detected.
        /// </summary>
        private string m_sConnectedUsername = "";
        protected override void BasicResyncToServer()
        {
            if (m_sConnectedUsername != WebServicesHelper.ConnectedUserName)
            {
                // Cutting the row count to SortRow removes the data rows below the header, so rows
                // loaded for another user are not shown.
                Grid.RowCount = SortRow;    // this will clear out the grid
                m_sConnectedUsername = WebServicesHelper.ConnectedUserName;
            }

            CtlQuery.Rebuild();

            // Layout again, because gaining/losing work order filter affects layout
            DoLayout();
        }

        protected string getFilterColumn()
        {
            // No filter
            if (CtlFilter.FilterColumn < 1) return null;

            // Returns null when the name is empty or is not a queryColumnSet key, so the caller
            // treats it as no filter.
            string name = CtlFilter.FilterColumnName;
            if (name == "" || !queryColumnSet.ContainsKey(name)) return null;

            return queryColumnSet[name];
        }

        protected bool blockedByFilter(object oHistoryItem, string filterOn)
        {
            // Filter not set - track all updates
            if (filterOn == null)
                return false;

            // Reads the property at run time. For example, with MatchCase off, MatchText "ab" and
            // a value of "XAbc", the value becomes "xabc", which contains "ab", so the item is not
            // blocked.
            string valOriginal = RecordType.GetProperty(filterOn).GetValue(oHistoryItem, null).ToString();
            string valCompare = CtlFilter.MatchText;

            if (!CtlFilter.MatchCase)
            {
                valOriginal = valOriginal.ToLower();
                valCompare = valCompare.ToLower();
            }

            return (valOriginal != valCompare) && !valOriginal.Contains(valCompare);
        }


        /// <summary>
        /// Uses the default comparer on each item's property value and returns a new list, leaving
        /// the input list in its original order.
        /// </summary>
        public List<T> Sort<T>(bool sortAscending, string propName, List<T> values)
        {
            if (sortAscending)
                return values.OrderBy(n => GetDynamicSortProperty(n, propName)).ToList();
            else
                return values.OrderByDescending(n => GetDynamicSortProperty(n, propName)).ToList();
        }

        /// <summary>
        /// Looks the property up on the item's runtime type, not on T, so derived items are read by
        /// their own type.
        /// </summary>
        public object GetDynamicSortProperty(object item, string propName)
        {
            //Use reflection to get order type
            return item.GetType().GetProperty(propName).GetValue(item, null);
        }

        protected virtual void DoLayout()
        {
            if (!Grid.UseNewLayoutApproach) return;
           
            // Centres the query panel. For example, a centre width of 800 and a panel width of 400
            // gives Left 200. A panel wider than the centre is clamped to 5.
            PnlQuery.Left = Math.Max(5, (PnlCenter.Width - PnlQuery.Width) / 2);
            Grid.Left = Math.Max(5, (PnlCenter.Width - Grid.ExactWidth) / 2);
            
            // give the grid all remaining space
            Grid.FitExactWithinSize(PnlCenter.Width, PnlCenter.Height - (Grid.Top + 20));
        }

        #endregion
    }
}
