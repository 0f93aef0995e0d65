/*
 * Shows one work order for viewing only: the constructor fetches the order header and its device
 * statuses from the web services helper, puts the header into the entry fields and lists the
 * devices in the grid. The order of setup matters, because controls must exist, be localized, be
 * locked and hold the reason codes before data is pushed into them. SortColumn and SortAscending
 * are shared by the header-click handler, SortRelays and ResyncGrid. Each sort replaces the device
 * list with a newly ordered copy, and the grid is refilled from that copy. The OK button only
 * hides the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Metadata;
using Syncfusion.Windows.Forms.Grid;
using CysaRo.LocalizedStrings;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
    public partial class WorkOrderViewDetailsDlg : Form
    {
        /// <summary>
        /// Fetched once in the constructor and only read afterwards, by ResyncData.
        /// </summary>
        private readonly WorkOrderInfo m_oWorkOrderInfo;
        /// <summary>
        /// Rows for the grid. It is not null after construction, because a null service result
        /// becomes an empty list, and SortRelays replaces it on every sort.
        /// </summary>
        private List<DeviceWorkOrderStatus> m_oWorkOrderDevices;

        /// <summary>
        /// Grid column of the current sort, which is also the index into ColumnProperties; it
        /// starts at 0, so the first fill is sorted ascending by Name.
        /// </summary>
        private int SortColumn;
        private bool SortAscending = true;

        private List<UserInfo> m_cUserInfos = new List<UserInfo>();
        /// <summary>
        /// Grid rows: 0 holds the banner and 1 the column headers, so device rows start at 2.
        /// </summary>
        private const int TABLEHD = 0;
        private const int COLHD = 1;

        public Guid CreatedWorkOrderGuid { get; set; }

        /// <summary>
        /// One property name per data column, in the same order as the headers that InitializeGrid
        /// sets: column 0 sorts by Name and column 4 by LastModified_utc.
        /// </summary>
        private static readonly string[] ColumnProperties = { "Name", "PlanCount", "DownloadStatus", "DownloadDate", "LastModified_utc" };

        #region ctor
        /// <summary>
        /// Data is fetched before the controls are built. Reason codes are filled before ResyncData
        /// so that SelectedItem can match the stored code, and SortRelays runs before the first
        /// ResyncGrid so that the initial rows are already ordered.
        /// </summary>
        public WorkOrderViewDetailsDlg(Obsaro.PSLib.IO.ProtectionWebServicesHelper oWebServicesHelper, Guid workOrderId)
        {
            m_oWorkOrderInfo = oWebServicesHelper.GetWorkOrderInfo(workOrderId);
            var workOrderDevices = oWebServicesHelper.GetWorkOrderDevicesStatus(workOrderId);
            m_oWorkOrderDevices = workOrderDevices == null ? new List<DeviceWorkOrderStatus>() : workOrderDevices.ToList();
            InitializeComponent();
            InitializeLiterals();
            SetReadOnly(true);
            this.txtOrderNum.Enabled = false;
            InitializeGrid();
            FillReasonCodes();
            this.btnOK.Click += new EventHandler(btn_Click);
            this.grid1.CellClick += grid_CellClick;
            ResyncData();
            SortRelays();
            ResyncGrid();
        }
        #endregion ctor

        #region Events

        /// <summary>
        /// Hides the dialog instead of closing it, so this click does not dispose the instance.
        /// </summary>
        private void btn_Click(object oSender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Only clicks on the column header row re-sort. For example, clicking column 2 twice sorts
        /// ascending by DownloadStatus and then descending. The tag is cleared on the old column
        /// before being set on the new one, so that only one header carries a direction.
        /// </summary>
        private void grid_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e.RowIndex == COLHD)
            {
                //Remove tag from previous column
                grid1[COLHD, SortColumn].Tag = null;
                if (e.ColIndex == SortColumn)
                    SortAscending = !SortAscending;
                else
                {
                    SortAscending = true;
                    SortColumn = e.ColIndex;
                }
                //Set the tag to be used when resyncing
                grid1[COLHD, SortColumn].Tag = SortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                SortRelays();
                ResyncGrid();
            }
        }

        #endregion

        #region Setup

        /// <summary>
        /// Items come from the session's ReasonForTesting picklist; entries whose names are null,
        /// empty or whitespace are skipped.
        /// </summary>
        private void FillReasonCodes()
        {
            Picklist picklist = ProtSuite.SessionF6Preferences.F6Metadata.GetPicklist(EBuiltInPicklist.ReasonForTesting);
            this.cmbReason.Items.Clear();
            foreach (PicklistItem pi in picklist.Items)
            {
                if (!string.IsNullOrWhiteSpace(pi.Name))
                {
                    this.cmbReason.Items.Add(pi.Name);
                }
            }
        }

        private void InitializeLiterals()
        {
            this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            this.lblOrderNumber.Text = PSLib.LocalizedStrings.SR.ViewWO_ID;
            this.lblAssign.Text = PSLib.LocalizedStrings.SR.CreatWO_Assign;
            this.lblDue.Text = PSLib.LocalizedStrings.SR.CreatWO_Due;
            this.lblReason.Text = PSLib.LocalizedStrings.SR.CreatWO_Reason;
            this.lblDescription.Text = PSLib.LocalizedStrings.SR.CreatWO_Desc;
            this.lblComments.Text = PSLib.LocalizedStrings.SR.CreatWO_Comments;
            this.Text = PSLib.LocalizedStrings.SR.ViewWO_Title;
        }

        #endregion Setup

        #region Populate Data

        /// <summary>
        /// A null DueDate puts the picker into its null-date state instead of setting a value, and
        /// the reason is chosen by matching ReasonCode against the item text.
        /// </summary>
        private void ResyncData()
        {
            txtOrderNum.Text = m_oWorkOrderInfo.WorkOrderNumber;
            if (m_oWorkOrderInfo.DueDate != null)
                dtDue.Value = m_oWorkOrderInfo.DueDate.Value;
            else
                dtDue.IsNullDate = true;
            cmbReason.SelectedItem = m_oWorkOrderInfo.ReasonCode;
            txtDescription.Text = m_oWorkOrderInfo.Description;
            txtComments.Text = m_oWorkOrderInfo.Comments;
            txtAssign.Text = m_oWorkOrderInfo.AssignedUserName;
        }

        /// <summary>
        /// A single flag drives every field: text and date fields become read-only, the up-down
        /// buttons are hidden, and the reason and assignee controls are disabled.
        /// </summary>
        private void SetReadOnly(bool bReadOnly)
        {
            this.txtOrderNum.ReadOnly = this.txtDescription.ReadOnly =
                this.txtComments.ReadOnly = this.dtDue.ReadOnly = bReadOnly;
            this.dtDue.ShowUpDown = this.dtDue.ShowUpDownOnFocus = !bReadOnly;
            this.cmbReason.Enabled = this.txtAssign.Enabled = !bReadOnly;
        }
        #endregion

        #region Setup Grid

        /// <summary>
        /// Replaces the designer's placeholder header texts with localized strings, inside
        /// BeginUpdate and EndUpdate so the grid repaints once.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            grid1[TABLEHD, 0].Text = Obsaro.PSLib.LocalizedStrings.SR.ViewWO_RelayTitle;
            grid1[COLHD, 0].Text = Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_Device;
            grid1[COLHD, 1].Text = Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_PlanCount;
            grid1[COLHD, 2].Text = Obsaro.PSLib.LocalizedStrings.SR.ViewWO_RelayDLStatus;
            grid1[COLHD, 3].Text = Obsaro.PSLib.LocalizedStrings.SR.ViewWO_RelayDLDate;
            grid1[COLHD, 4].Text = Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_Mod;
            grid1.ForceVerticalFitToParent = true;
            grid1.Rows.FrozenCount = 1;

            grid1.EndUpdate();
        }
        #endregion

        #region Sort

        /// <summary>
        /// Orders by a property that is named at runtime, and returns a new list. OrderBy is
        /// stable, so equal keys keep their previous order. propName must name a public property of
        /// each item's runtime type.
        /// </summary>
        public List<T> Sort<T>(bool sortAscending, string propName, List<T> values)
        {
            return sortAscending
                ? values.OrderBy(n => GetDynamicSortProperty(n, propName)).ToList()
                : values.OrderByDescending(n => GetDynamicSortProperty(n, propName)).ToList();
        }

        /// <summary>
        /// Looks up the property by reflection on each call, using the item's runtime type.
        /// </summary>
        public object GetDynamicSortProperty(object item, string propName)
        {
            return item.GetType().GetProperty(propName).GetValue(item, null);
        }

        private void SortRelays()
        {
            m_oWorkOrderDevices = Sort(SortAscending, PropNameFromIndex(), m_oWorkOrderDevices);
        }

        private string PropNameFromIndex()
        {
            return ColumnProperties[SortColumn];
        }
        #endregion

        #region Translate Strings

        /// <summary>
        /// Maps the known status strings to localized text. Any other value is shown with a "$"
        /// prefix, for example "Pending" becomes "$Pending".
        /// </summary>
        private String TranslateEnumString(string downloadStatus)
        {
            switch (downloadStatus)
            {
                case "OK":
                    return Obsaro.PSLib.LocalizedStrings.SR.ViewWO_StatusOK;
                case "Never_Downloaded":
                    return Obsaro.PSLib.LocalizedStrings.SR.ViewWO_StatusNeverDL;
                case "Local_Out_of_Date":
                    return Obsaro.PSLib.LocalizedStrings.SR.ViewWO_StatusOutofdate;
                default:
                    return "$" + downloadStatus;
            }
        }
        #endregion Translate Strings

        #region Resync Grid

        /// <summary>
        /// An empty list returns before the grid is touched, which leaves its row count as set by
        /// the designer. Otherwise there are two header rows plus one row per device, so three
        /// devices give RowCount 5, with data in rows 2 to 4.
        /// </summary>
        private void ResyncGrid()
        {
            if (m_oWorkOrderDevices == null || m_oWorkOrderDevices.Count <= 0)
                return;
            grid1.RowCount = 2 + m_oWorkOrderDevices.Count;

            int deviceRow = 2;
            foreach (var tmp in m_oWorkOrderDevices)
            {
                // The displayed name comes from the nameplate entry whose Code is "Name", and is
                // empty when there is no such entry.
                var nameDetail = tmp.NameplateDetails.FirstOrDefault(n => n.Code == "Name");
                string name = nameDetail == null ? string.Empty : nameDetail.Value;

                grid1.SetCellValue(deviceRow, 0, name);
                grid1.SetCellReadOnly(deviceRow, 0, true);

                grid1.SetCellValue(deviceRow, 1, tmp.PlanCount);
                grid1.SetCellReadOnly(deviceRow, 1, true);

                grid1.SetCellValue(deviceRow, 2, TranslateEnumString(tmp.DownloadStatus));
                grid1.SetCellReadOnly(deviceRow, 2, true);

                // A null download date shows as an empty cell; the same is done for the modified
                // date below.
                string sDateDownload = "";
                if (tmp.DownloadDate != null)
                    sDateDownload = DateHelper.GetTimestampString((DateTime)tmp.DownloadDate, ETimestampFormat.DateTime);
                grid1.SetCellValue(deviceRow, 3, sDateDownload, false);
                grid1.SetCellReadOnly(deviceRow, 3, true);

                string sLastModified = "";
                if (tmp.LastModified_utc != null)
                    sLastModified = DateHelper.GetTimestampString((DateTime)tmp.LastModified_utc, ETimestampFormat.DateTime);
                grid1.SetCellValue(deviceRow, 4, sLastModified, false);
                grid1.SetCellReadOnly(deviceRow, 4, true);
                ++deviceRow;
            }
        }

        #endregion Resync Grid
    }
}
