/*
 * A user control that pairs a reporting-window chooser with a multi-column tree of checkable
 * tests. Three radio modes (all available, the last N months, or an explicit date range) each
 * write a UTC start/end pair and raise ReportWindowChanged. The month spinner and the date pickers
 * change the range only while their own mode is selected. Changes to the tree's checked nodes pass
 * through a count filter and raise TestCountChanged unless IgnoreCollectionChanged is set. The
 * owner fills the tree through TreeView, Clear, AddNewSubItem, ColumnHeaders and ShowRootNode. The
 * first range is built in OnLoad, so handlers attached after the control loads miss that first
 * ReportWindowChanged.
 */
namespace Obsaro.UI.Shared
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections.Generic;
	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Tools;
	using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
	using TreeNodeAdv = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv;
	using Obsaro.Util;
	
	public class TestSelectionControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Tree depths used by CountCheckedNodesAtLevel, counted from the top-level nodes (1) down
		/// to the children of the third level (4).
		/// </summary>
		const int LEVEL_RELAY = 1;
		const int LEVEL_PLAN = 2;
		const int LEVEL_TEST = 3;
		const int LEVEL_RUN  = 4;
  
    	/// <summary>
    	/// Last CheckedNodes count seen; it starts at 0, so the first non-empty selection counts as
    	/// a change.
    	/// </summary>
    	private int m_icPrevCount = 0;
    	/// <summary>
    	/// Number of sort columns currently inserted after column 0; ColumnHeaders uses it to
    	/// remove exactly those columns before it inserts new ones.
    	/// </summary>
    	private int m_icSortColumns = 0;
    	/// <summary>
    	/// Both stay at their default, DateTime.MinValue, until InitializeWidgets runs from OnLoad.
    	/// </summary>
    	private DateTime m_oDateRangeStart_utc, m_oDateRangeEnd_utc;
    	private System.Windows.Forms.GroupBox grpTests;
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView multiColumnTreeView1;
    private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
    private System.Windows.Forms.Panel pnlSouth;
    private System.Windows.Forms.Label lblCount;
    private System.Windows.Forms.Panel pnlSW;
    private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutSW;
    private System.Windows.Forms.LinkLabel lnkNone;
    private System.Windows.Forms.LinkLabel lnkAll;
    private System.Windows.Forms.Panel pnlNorth;
    private System.Windows.Forms.GroupBox grpWindow;
    private System.Windows.Forms.RadioButton rbAll;
    private System.Windows.Forms.Label lblTo;
    private System.Windows.Forms.Label lblFrom;
    private System.Windows.Forms.RadioButton rbDates;
    private DateTimePickerAdv dtTo;
    private DateTimePickerAdv dtFrom;
    private System.Windows.Forms.NumericUpDown spinMonths;
    private System.Windows.Forms.RadioButton rbRecent;


		
    /// <summary>
    /// Exposes the inner tree so the owner can add nodes and read CheckedNodes directly.
    /// </summary>
    public Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView TreeView
    {
      get
      {
        return this.multiColumnTreeView1;
      }
    }

    public DateTime DateRangeStart_utc
    {
      get
      {
        return m_oDateRangeStart_utc;
      }
    }

    public DateTime DateRangeEnd_utc
    {
      get
      {
        return m_oDateRangeEnd_utc;
      }
    }

    /// <summary>
    /// Setting true raises CheckedChanged only if the state actually changes; the Recent handler
    /// then rebuilds the range and raises ReportWindowChanged.
    /// </summary>
    public bool IsRecentDates
    {
      get
      {
        return this.rbRecent.Checked;
      }
      set
      {
        this.rbRecent.Checked = value;
      }
    }

    public string TestGroupTitle
    {
      get
      {
        return this.grpTests.Text;
      }
      set
      {
        this.grpTests.Text = value;
      }
    }

    public string TestCountText
    {
      get
      {
        return this.lblCount.Text;
      }
      set
      {
        this.lblCount.Text = value;
      }
    }
		
    public event EventHandler TestCountChanged;
    public event EventHandler ReportWindowChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		public TestSelectionControl()
		{
			InitializeComponent();

      // Checkbox interaction set in the designer is turned off here, after InitializeComponent, so
      // this setting is the one in force.
      multiColumnTreeView1.InteractiveCheckBoxes = false;
      // The collection events feed checkedNodes_CollectionChanged, which turns them into
      // TestCountChanged.
      multiColumnTreeView1.CheckedNodes.CollectionChanged +=new System.ComponentModel.CollectionChangeEventHandler(checkedNodes_CollectionChanged);
      
      multiColumnTreeView1.RightImageList = GeneralImagesHelper.PassFailImageList;

      // These handlers are attached after InitializeComponent, so the designer's rbAll.Checked and
      // picker values raise no range events.
      this.rbAll.CheckedChanged += new EventHandler(rbAll_CheckedChanged);
      this.rbRecent.CheckedChanged += new EventHandler(rbRecent_CheckedChanged);
      this.rbDates.CheckedChanged += new EventHandler(rbDates_CheckedChanged);
      this.spinMonths.ValueChanged += new EventHandler(spinMonths_ValueChanged);
      this.dtFrom.ValueChanged += new EventHandler(dtFrom_ValueChanged);
      this.dtTo.ValueChanged += new EventHandler(dtTo_ValueChanged);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
      // Width adds the group box's left offset again after its right edge so the margin on the
      // right matches the one on the left.
      this.Width = grpTests.Left + grpTests.Right;
      // Leaves 5 pixels below the tests group box.
      this.Height = grpTests.Bottom + 5;
      // Initial values are set after sizing, and again on every load.
      InitializeWidgets();
		}

    private void checkedNodes_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
    {
      // CheckedNodes can change without its count changing, so listeners are told only when the
      // count differs from the last one seen.
      if (multiColumnTreeView1.CheckedNodes.Count != m_icPrevCount)
      {
        // While muted the count is still followed, so the first change after a fill is seen.
        m_icPrevCount = multiColumnTreeView1.CheckedNodes.Count;
        // The CollectionChangeEventArgs is passed on to listeners as a plain EventArgs.
        if (!IgnoreCollectionChanged && this.TestCountChanged != null)
        {
          this.TestCountChanged(this, e);
        }
      }
    }

    /// <summary>
    /// Each radio button raises CheckedChanged both when it becomes checked and when it is cleared,
    /// so switching modes runs two handlers; the one for the newly checked button runs last and its
    /// range stays.
    /// </summary>
    private void rbAll_CheckedChanged(object oSender, EventArgs e)
    {
      // The end is captured once, when the mode is selected, and is not refreshed afterwards.
      m_oDateRangeEnd_utc = DateTime.UtcNow;
      // MinValue as the start means no lower bound; FormatTimestamp shows such a value as "*".
      m_oDateRangeStart_utc = DateTime.MinValue;

      OnReportWindowChanged();
    }

    private void rbRecent_CheckedChanged(object oSender, EventArgs e)
    {
      m_oDateRangeEnd_utc = DateTime.UtcNow;
      // Start is N months before now, counted in UTC; with 12 months at 10:00 on 15 March the
      // start is 10:00 on 15 March a year earlier. The spinner keeps N between 1 and 64.
      m_oDateRangeStart_utc = DateTime.UtcNow.AddMonths(-(int) this.spinMonths.Value);

      OnReportWindowChanged();
    }

    /// <summary>
    /// Picker values are local times and are converted to UTC so all three modes report the range
    /// the same way.
    /// </summary>
    private void rbDates_CheckedChanged(object oSender, EventArgs e)
    {
      // ToUniversalTime treats values of Unspecified kind as local time.
      m_oDateRangeEnd_utc = this.dtTo.Value.ToUniversalTime();
      m_oDateRangeStart_utc = this.dtFrom.Value.ToUniversalTime();

      OnReportWindowChanged();
    }

    /// <summary>
    /// Picker changes only update the range while Date Range is selected; otherwise the mode's own
    /// range stays.
    /// </summary>
    private void dtTo_ValueChanged(object sender, EventArgs e)
    {
      if (rbDates.Checked == true)
      {
        m_oDateRangeEnd_utc = this.dtTo.Value.ToUniversalTime();
        OnReportWindowChanged();
      }
    }

    private void dtFrom_ValueChanged(object sender, EventArgs e)
    {
      if (rbDates.Checked == true)
      {
        m_oDateRangeStart_utc = this.dtFrom.Value.ToUniversalTime();
        OnReportWindowChanged();
      }
    }

    private void spinMonths_ValueChanged(object sender, EventArgs e)
    {
      if (rbRecent.Checked == true)
      {
        // Only the start moves here; the end keeps the UTC time taken when Recent was last
        // selected.
        m_oDateRangeStart_utc = DateTime.UtcNow.AddMonths(-(int) this.spinMonths.Value);
        OnReportWindowChanged();
      }
    }

    public void Clear()
    {
      // Removes only the nodes; sort columns set through ColumnHeaders stay in place.
      this.multiColumnTreeView1.Nodes.Clear();
    }

		/// <summary>
		/// Sub-items fill the columns after the tree column in the order they are added, so the
		/// first one lands under column 1. Each is centered.
		/// </summary>
		public void AddNewSubItem(TreeNodeAdv oParentNode, string s)
		{
			TreeNodeAdvSubItem subItem;

			subItem = new TreeNodeAdvSubItem(s);
			subItem.Alignment = StringAlignment.Center;
			oParentNode.SubItems.Add(subItem);
		}

		public void AddNewSubItem(TreeNodeAdv oParentNode, string s, object oTag)
		{
			AddNewSubItem(oParentNode, s);
			// The tag goes on the sub-item just added, which is always the last one in the list.
			oParentNode.SubItems[oParentNode.SubItems.Count - 1].Tag = oTag;
		}

    public bool AllAvailableOption
    {
      get { return this.rbAll.Checked; }
      set { this.rbAll.Checked = value; }
    }

    public bool DateRangeOption
    {
      get { return this.rbDates.Checked; }
      set { this.rbDates.Checked = value; }
    }

    public int RecentMonths
    {
      get { return (int) this.spinMonths.Value; }
      // NumericUpDown throws when the value is outside its 1 to 64 range; while Recent is
      // selected, a valid change moves the range start through spinMonths_ValueChanged.
      set { this.spinMonths.Value = value; }
    }

    public DateTime FromDate
    {
      get { return this.dtFrom.Value; }
      // Writing a picker raises its ValueChanged handler, which updates the range only in Date
      // Range mode.
      set { this.dtFrom.Value = value; }
    }

    public DateTime ToDate
    {
      get { return this.dtTo.Value; }
      set { this.dtTo.Value = value; }
    }

    /// <summary>
    /// While set, changes of the checked nodes raise no TestCountChanged (the owner fills the tree
    /// and tells its listeners once at the end).
    /// </summary>
    public bool IgnoreCollectionChanged { get; set; }

    public LinkLabel SelectAllLink
    {
      get { return this.lnkAll; }
    }

    public LinkLabel SelectNoneLink
    {
      get { return this.lnkNone; }
    }

    public GroupBox ReportingWindowGrp
    {
      get { return this.grpWindow; }
    }

    /// <summary>
    /// The sort fields shown as columns between the tree column and the fixed columns (type, last
    /// run, pass/fail), in the order the sub-items are added.
    /// </summary>
    public List<string> ColumnHeaders
    {
      set
      {
        // Column 0 is the tree column, sort columns take indices 1 to m_icSortColumns, and the
        // four fixed columns follow. For example, with 2 old and 3 new headers, indices 1–2 are
        // removed, new columns go in at 1, 2 and 3, and the fixed columns move to 4–7.
        var cColumns = this.multiColumnTreeView1.Columns;
        if (m_icSortColumns > 0)
        {
          cColumns.RemoveRange(1, m_icSortColumns);
        }
        // A null list clears the sort columns and adds none.
        m_icSortColumns = value == null ? 0 : value.Count;
        for (int i = 0; i < m_icSortColumns; i++)
        {
          var oColumn = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
          oColumn.Text = value[i];
          cColumns.Insert(1 + i, oColumn);
        }
        // Invalidate(true) repaints the child controls as well, so headers and rows are redrawn
        // with the new columns.
        this.multiColumnTreeView1.Invalidate(true);
      }
    }

		public void ShowRootNode(string sText)
		{
			multiColumnTreeView1.Root.Text = sText;
			multiColumnTreeView1.Root.Visible = true;
		}

    public string FormatTimestamp(DateTime oTimestamp)
    {
      // MinValue or anything at or below it prints as "*" instead of a date.
      if (oTimestamp <= System.DateTime.MinValue)
      {
        return "*";
      }
      else
      {
        // A four-digit year, the current culture's abbreviated month name, the day, then two
        // spaces and a 24-hour time.
        string sFormat = "yyyy-MMM-dd  HH:mm";
        return oTimestamp.ToString(sFormat);
      }
    }

    private void InitializeWidgets()
    {
      // rbAll is still checked from the designer at this point, so these spinner and picker writes
      // leave the range untouched.
      this.spinMonths.Value = 12;
      DateTime dtNowLocal = DateTime.Now;
      // The From default is twelve months before now, in local time, which matches the spinner's
      // default of 12.
      this.dtFrom.Value = dtNowLocal.AddMonths(-12);
      // The To date is the last second of today in local time: midnight tonight minus one second,
      // e.g. 23:59:59 today, so results from the whole of today fall inside the range.
      this.dtTo.Value = new DateTime(dtNowLocal.Year, dtNowLocal.Month, dtNowLocal.Day).AddDays(1).AddSeconds(-1);
      rbAll.Checked = true;
      // Setting Checked to true raises no CheckedChanged when rbAll is already checked from the
      // designer, so the handler is called directly to fill the range fields and raise
      // ReportWindowChanged once.
      rbAll_CheckedChanged(rbAll, null);
    }

    private void OnReportWindowChanged()
    {
      // With no subscribers nothing is raised.
      if (this.ReportWindowChanged != null)
      {
        // Listeners receive null for the event arguments.
        this.ReportWindowChanged(this, null);
      }
    }

    /// <summary>
    /// Counts nodes at one depth below the top level (1 for the top, up to 4 for the deepest) whose
    /// box is checked or partly checked. Nodes deeper than four levels are never counted.
    /// </summary>
    private int CountCheckedNodesAtLevel(int iLevel)
    {
      int icCount = 0;
      // All four levels are walked whatever iLevel is, so each call visits the whole tree down to
      // depth four.
      foreach (TreeNodeAdv oTreeNodeRelay in multiColumnTreeView1.Nodes)
      {
        if ( (iLevel == LEVEL_RELAY) && (oTreeNodeRelay.CheckState != CheckState.Unchecked) )
        {
          icCount++;
        }
        foreach (TreeNodeAdv oTreeNodeTestPlan in oTreeNodeRelay.Nodes)
        {
          if ( (iLevel == LEVEL_PLAN) && (oTreeNodeTestPlan.CheckState != CheckState.Unchecked) )
          {
            icCount++;
          }
          foreach (TreeNodeAdv oTreeNodeTest in oTreeNodeTestPlan.Nodes)
          {
            if ( (iLevel == LEVEL_TEST) && (oTreeNodeTest.CheckState != CheckState.Unchecked) )
            {
              icCount++;
            }
            foreach (TreeNodeAdv oTreeNodeRun in oTreeNodeTest.Nodes)
            {
              if ( (iLevel == LEVEL_RUN) && (oTreeNodeRun.CheckState != CheckState.Unchecked) )
              {
                icCount++;
              }
            }
          }

        }
      }
      return icCount;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing )
      {
        // components owns the layout helpers built with it in InitializeComponent, so they are
        // disposed with the control.
        if ( components != null )
          components.Dispose();
      }
      base.Dispose(disposing);
		}


    #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo treeNodeAdvSubItemStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo treeColumnAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem1});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem2});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem6 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem3,
            treeNodeAdvSubItem4,
            treeNodeAdvSubItem5,
            treeNodeAdvSubItem6});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem7 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem7});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem8 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem8});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem9 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv6 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem9});
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem10 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
      Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv7 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem10});
      this.grpTests = new System.Windows.Forms.GroupBox();
      this.multiColumnTreeView1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView();
      this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
      this.pnlSouth = new System.Windows.Forms.Panel();
      this.pnlSW = new System.Windows.Forms.Panel();
      this.lnkNone = new System.Windows.Forms.LinkLabel();
      this.lnkAll = new System.Windows.Forms.LinkLabel();
      this.lblCount = new System.Windows.Forms.Label();
      this.pnlNorth = new System.Windows.Forms.Panel();
      this.grpWindow = new System.Windows.Forms.GroupBox();
      this.rbAll = new System.Windows.Forms.RadioButton();
      this.lblTo = new System.Windows.Forms.Label();
      this.lblFrom = new System.Windows.Forms.Label();
      this.rbDates = new System.Windows.Forms.RadioButton();
      this.dtTo = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
      this.dtFrom = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
      this.spinMonths = new System.Windows.Forms.NumericUpDown();
      this.rbRecent = new System.Windows.Forms.RadioButton();
      this.flowLayoutSW = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.grpTests.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.multiColumnTreeView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
      this.pnlSouth.SuspendLayout();
      this.pnlSW.SuspendLayout();
      this.pnlNorth.SuspendLayout();
      this.grpWindow.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dtTo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtTo.Calendar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtFrom.Calendar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinMonths)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayoutSW)).BeginInit();
      this.SuspendLayout();
      // 
      // grpTests
      // 
      this.grpTests.BackColor = System.Drawing.Color.Transparent;
      this.grpTests.Controls.Add(this.multiColumnTreeView1);
      this.grpTests.Location = new System.Drawing.Point(10, 153);
      this.grpTests.Name = "grpTests";
      this.grpTests.Padding = new System.Windows.Forms.Padding(10, 10, 10, 1);
      this.borderLayout1.SetPosition(this.grpTests, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
      this.borderLayout1.SetPreferredSize(this.grpTests, new System.Drawing.Size(753, 356));
      this.grpTests.Size = new System.Drawing.Size(750, 380);
      this.grpTests.TabIndex = 41;
      this.grpTests.TabStop = false;
      this.grpTests.Text = "$Select Results";
      // 
      // multiColumnTreeView1
      // 
      this.multiColumnTreeView1.AutoAdjustMultiLineHeight = true;
      treeNodeAdvStyleInfo1.InteractiveCheckBox = true;
      treeNodeAdvStyleInfo1.ShowCheckBox = true;
      this.multiColumnTreeView1.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - SubItem", treeNodeAdvSubItemStyleInfo1),
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard", treeNodeAdvStyleInfo1),
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - Column", treeColumnAdvStyleInfo1)});
      treeColumnAdv1.Highlighted = true;
      treeColumnAdv1.Width = 275;
      treeColumnAdv2.Highlighted = false;
      treeColumnAdv2.Text = "$Type";
      treeColumnAdv2.Width = 125;
      treeColumnAdv3.Highlighted = false;
      treeColumnAdv3.Text = "$Last Run";
      treeColumnAdv3.Width = 200;
      treeColumnAdv4.Highlighted = false;
      treeColumnAdv4.Text = "p/f";
      treeColumnAdv5.Highlighted = false;
      treeColumnAdv5.Width = 24;
      this.multiColumnTreeView1.Columns.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv[] {
            treeColumnAdv1,
            treeColumnAdv2,
            treeColumnAdv3,
            treeColumnAdv4,
            treeColumnAdv5});
      this.multiColumnTreeView1.ColumnsHeaderBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
      this.multiColumnTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
      // 
      // 
      // 
      this.multiColumnTreeView1.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.multiColumnTreeView1.HelpTextControl.Location = new System.Drawing.Point(0, 0);
      this.multiColumnTreeView1.HelpTextControl.Name = "m_helpText";
      this.multiColumnTreeView1.HelpTextControl.Size = new System.Drawing.Size(63, 19);
      this.multiColumnTreeView1.HelpTextControl.TabIndex = 0;
      this.multiColumnTreeView1.HelpTextControl.Text = "help text";
      this.multiColumnTreeView1.InteractiveCheckBoxes = true;
      this.multiColumnTreeView1.Location = new System.Drawing.Point(10, 25);
      this.multiColumnTreeView1.Name = "multiColumnTreeView1";
      treeNodeAdvSubItem1.Text = "Node0";
      treeNodeAdv1.Expanded = true;
      treeNodeAdv1.InteractiveCheckBox = true;
      treeNodeAdvSubItem2.Text = "Node1";
      treeNodeAdv2.Expanded = true;
      treeNodeAdvSubItem3.Text = "Node3";
      treeNodeAdvSubItem4.Text = "SSim";
      treeNodeAdvSubItem5.Text = "2009/12/19";
      treeNodeAdvSubItem6.Text = "p/f";
      treeNodeAdv3.ShowCheckBox = true;
      treeNodeAdv3.ShowPlusMinus = false;
      treeNodeAdv3.Text = "Test 1";
      treeNodeAdvSubItem7.Text = "Node4";
      treeNodeAdv4.Expanded = true;
      treeNodeAdv4.ShowCheckBox = true;
      treeNodeAdv4.Text = "Test 2";
      treeNodeAdvSubItem8.Text = "Node6";
      treeNodeAdv5.ShowCheckBox = true;
      treeNodeAdv5.Text = "Test 3";
      treeNodeAdvSubItem9.Text = "Node7";
      treeNodeAdv6.ShowCheckBox = true;
      treeNodeAdv6.Text = "Test 4";
      treeNodeAdv2.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv3,
            treeNodeAdv4,
            treeNodeAdv5,
            treeNodeAdv6});
      treeNodeAdv2.ShowCheckBox = true;
      treeNodeAdv2.Text = "Test Plan 1";
      treeNodeAdvSubItem10.Text = "Node2";
      treeNodeAdv7.ShowCheckBox = true;
      treeNodeAdv7.Text = "TestPlan 2";
      treeNodeAdv1.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv2,
            treeNodeAdv7});
      treeNodeAdv1.ShowCheckBox = true;
      treeNodeAdv1.ShowOptionButton = false;
      treeNodeAdv1.Text = "Relay";
      this.multiColumnTreeView1.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv1});
      this.multiColumnTreeView1.ShowCheckBoxes = true;
      this.multiColumnTreeView1.Size = new System.Drawing.Size(730, 354);
      this.multiColumnTreeView1.TabIndex = 0;
      this.multiColumnTreeView1.Text = "multiColumnTreeView1";
      // 
      // 
      // 
      this.multiColumnTreeView1.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
      this.multiColumnTreeView1.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.multiColumnTreeView1.ToolTipControl.Location = new System.Drawing.Point(0, 0);
      this.multiColumnTreeView1.ToolTipControl.Name = "m_toolTip";
      this.multiColumnTreeView1.ToolTipControl.Size = new System.Drawing.Size(53, 19);
      this.multiColumnTreeView1.ToolTipControl.TabIndex = 1;
      this.multiColumnTreeView1.ToolTipControl.Text = "toolTip";
      this.multiColumnTreeView1.TransparentControls = true;
      // 
      // borderLayout1
      // 
      this.borderLayout1.BottomMargin = 2;
      this.borderLayout1.ContainerControl = this;
      this.borderLayout1.HGap = 0;
      this.borderLayout1.HorzFarMargin = 10;
      this.borderLayout1.HorzNearMargin = 10;
      this.borderLayout1.TopMargin = 5;
      this.borderLayout1.VGap = 5;
      // 
      // pnlSouth
      // 
      this.pnlSouth.Controls.Add(this.pnlSW);
      this.pnlSouth.Controls.Add(this.lblCount);
      this.pnlSouth.Location = new System.Drawing.Point(10, 538);
      this.pnlSouth.Name = "pnlSouth";
      this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom);
      this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(631, 27));
      this.pnlSouth.Size = new System.Drawing.Size(750, 27);
      this.pnlSouth.TabIndex = 44;
      // 
      // pnlSW
      // 
      this.pnlSW.Controls.Add(this.lnkNone);
      this.pnlSW.Controls.Add(this.lnkAll);
      this.pnlSW.Location = new System.Drawing.Point(3, 3);
      this.pnlSW.Name = "pnlSW";
      this.pnlSW.Size = new System.Drawing.Size(350, 14);
      this.pnlSW.TabIndex = 45;
      this.pnlSW.Visible = false;
      // 
      // lnkNone
      // 
      this.lnkNone.AutoSize = true;
      this.lnkNone.Location = new System.Drawing.Point(0, 0);
      this.lnkNone.Name = "lnkNone";
      this.lnkNone.Size = new System.Drawing.Size(81, 14);
      this.lnkNone.TabIndex = 52;
      this.lnkNone.TabStop = true;
      this.lnkNone.Text = "$Select None";
      // 
      // lnkAll
      // 
      this.lnkAll.AutoSize = true;
      this.lnkAll.Location = new System.Drawing.Point(91, 0);
      this.lnkAll.Name = "lnkAll";
      this.lnkAll.Size = new System.Drawing.Size(64, 14);
      this.lnkAll.TabIndex = 51;
      this.lnkAll.TabStop = true;
      this.lnkAll.Text = "$Select All";
      // 
      // lblCount
      // 
      this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblCount.Location = new System.Drawing.Point(499, 3);
      this.lblCount.Name = "lblCount";
      this.lblCount.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.lblCount.Size = new System.Drawing.Size(248, 20);
      this.lblCount.TabIndex = 44;
      this.lblCount.Text = "Tests Selected";
      this.lblCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // pnlNorth
      // 
      this.pnlNorth.Controls.Add(this.grpWindow);
      this.pnlNorth.Location = new System.Drawing.Point(10, 5);
      this.pnlNorth.Name = "pnlNorth";
      this.borderLayout1.SetPosition(this.pnlNorth, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
      this.borderLayout1.SetPreferredSize(this.pnlNorth, new System.Drawing.Size(105, 143));
      this.pnlNorth.Size = new System.Drawing.Size(750, 143);
      this.pnlNorth.TabIndex = 45;
      // 
      // grpWindow
      // 
      this.grpWindow.BackColor = System.Drawing.Color.Transparent;
      this.grpWindow.Controls.Add(this.rbAll);
      this.grpWindow.Controls.Add(this.lblTo);
      this.grpWindow.Controls.Add(this.lblFrom);
      this.grpWindow.Controls.Add(this.rbDates);
      this.grpWindow.Controls.Add(this.dtTo);
      this.grpWindow.Controls.Add(this.dtFrom);
      this.grpWindow.Controls.Add(this.spinMonths);
      this.grpWindow.Controls.Add(this.rbRecent);
      this.grpWindow.Location = new System.Drawing.Point(3, 3);
      this.grpWindow.Name = "grpWindow";
      this.grpWindow.Size = new System.Drawing.Size(350, 136);
      this.grpWindow.TabIndex = 43;
      this.grpWindow.TabStop = false;
      this.grpWindow.Text = "$Reporting Window";
      // 
      // rbAll
      // 
      this.rbAll.AutoSize = true;
      this.rbAll.Checked = true;
      this.rbAll.Location = new System.Drawing.Point(21, 23);
      this.rbAll.Name = "rbAll";
      this.rbAll.Size = new System.Drawing.Size(92, 18);
      this.rbAll.TabIndex = 40;
      this.rbAll.TabStop = true;
      this.rbAll.Text = "$All available";
      this.rbAll.UseVisualStyleBackColor = true;
      // 
      // lblTo
      // 
      this.lblTo.Location = new System.Drawing.Point(125, 99);
      this.lblTo.Name = "lblTo";
      this.lblTo.Size = new System.Drawing.Size(63, 24);
      this.lblTo.TabIndex = 39;
      this.lblTo.Text = "$To";
      this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblFrom
      // 
      this.lblFrom.Location = new System.Drawing.Point(125, 73);
      this.lblFrom.Name = "lblFrom";
      this.lblFrom.Size = new System.Drawing.Size(63, 24);
      this.lblFrom.TabIndex = 38;
      this.lblFrom.Text = "$From";
      this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // rbDates
      // 
      this.rbDates.AutoSize = true;
      this.rbDates.Location = new System.Drawing.Point(21, 77);
      this.rbDates.Name = "rbDates";
      this.rbDates.Size = new System.Drawing.Size(96, 18);
      this.rbDates.TabIndex = 37;
      this.rbDates.Text = "$Date Range";
      this.rbDates.UseVisualStyleBackColor = true;
      // 
      // dtTo
      // 
      this.dtTo.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.dtTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dtTo.Calendar.AllowMultipleSelection = false;
      this.dtTo.Calendar.Culture = new System.Globalization.CultureInfo("en-US");
      this.dtTo.Calendar.DaysFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtTo.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtTo.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtTo.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dtTo.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
      this.dtTo.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dtTo.Calendar.HeaderHeight = 20;
      this.dtTo.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
      this.dtTo.Calendar.Location = new System.Drawing.Point(0, 0);
      this.dtTo.Calendar.Name = "monthCalendar";
      this.dtTo.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
      this.dtTo.Calendar.SelectedDates = new System.DateTime[0];
      this.dtTo.Calendar.Size = new System.Drawing.Size(206, 174);
      this.dtTo.Calendar.SizeToFit = true;
      this.dtTo.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
      this.dtTo.Calendar.TabIndex = 0;
      this.dtTo.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
      this.dtTo.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
      this.dtTo.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      this.dtTo.Calendar.NoneButton.BackColor = System.Drawing.Color.AliceBlue;
      this.dtTo.Calendar.NoneButton.Location = new System.Drawing.Point(134, 0);
      this.dtTo.Calendar.NoneButton.Size = new System.Drawing.Size(72, 20);
      this.dtTo.Calendar.NoneButton.Text = "None";
      this.dtTo.Calendar.NoneButton.UseVisualStyle = true;
      this.dtTo.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      this.dtTo.Calendar.TodayButton.BackColor = System.Drawing.Color.AliceBlue;
      this.dtTo.Calendar.TodayButton.Location = new System.Drawing.Point(0, 0);
      this.dtTo.Calendar.TodayButton.Size = new System.Drawing.Size(134, 20);
      this.dtTo.Calendar.TodayButton.Text = "Today";
      this.dtTo.Calendar.TodayButton.UseVisualStyle = true;
      this.dtTo.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtTo.CalendarForeColor = System.Drawing.SystemColors.ControlText;
      this.dtTo.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
      this.dtTo.Culture = new System.Globalization.CultureInfo("en-US");
      this.dtTo.CustomFormat = "MMM dd, yyyy";
      this.dtTo.DropDownImage = null;
      this.dtTo.DropDownNormalColor = System.Drawing.Color.LightSteelBlue;
      this.dtTo.DropDownPressedColor = System.Drawing.Color.Blue;
      this.dtTo.DropDownSelectedColor = System.Drawing.Color.LightSteelBlue;
      this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtTo.Location = new System.Drawing.Point(198, 101);
      this.dtTo.MinValue = new System.DateTime(0L);
      this.dtTo.Name = "dtTo";
      this.dtTo.ShowCheckBox = false;
      this.dtTo.Size = new System.Drawing.Size(120, 20);
      this.dtTo.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
      this.dtTo.TabIndex = 36;
      this.dtTo.UseCurrentCulture = true;
      this.dtTo.Value = new System.DateTime(2009, 7, 7, 17, 14, 17, 46);
      // 
      // dtFrom
      // 
      this.dtFrom.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
      this.dtFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dtFrom.Calendar.AllowMultipleSelection = false;
      this.dtFrom.Calendar.Culture = new System.Globalization.CultureInfo("en-US");
      this.dtFrom.Calendar.DaysFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtFrom.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtFrom.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtFrom.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dtFrom.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
      this.dtFrom.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.dtFrom.Calendar.HeaderHeight = 20;
      this.dtFrom.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
      this.dtFrom.Calendar.Location = new System.Drawing.Point(0, 0);
      this.dtFrom.Calendar.Name = "monthCalendar";
      this.dtFrom.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
      this.dtFrom.Calendar.SelectedDates = new System.DateTime[0];
      this.dtFrom.Calendar.Size = new System.Drawing.Size(206, 174);
      this.dtFrom.Calendar.SizeToFit = true;
      this.dtFrom.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
      this.dtFrom.Calendar.TabIndex = 0;
      this.dtFrom.Calendar.ThemedEnabledScrollButtons = false;
      this.dtFrom.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
      this.dtFrom.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
      this.dtFrom.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      this.dtFrom.Calendar.NoneButton.BackColor = System.Drawing.Color.AliceBlue;
      this.dtFrom.Calendar.NoneButton.Location = new System.Drawing.Point(134, 0);
      this.dtFrom.Calendar.NoneButton.Size = new System.Drawing.Size(72, 20);
      this.dtFrom.Calendar.NoneButton.Text = "None";
      this.dtFrom.Calendar.NoneButton.UseVisualStyle = true;
      this.dtFrom.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2003;
      this.dtFrom.Calendar.TodayButton.BackColor = System.Drawing.Color.AliceBlue;
      this.dtFrom.Calendar.TodayButton.Location = new System.Drawing.Point(0, 0);
      this.dtFrom.Calendar.TodayButton.Size = new System.Drawing.Size(134, 20);
      this.dtFrom.Calendar.TodayButton.Text = "Today";
      this.dtFrom.Calendar.TodayButton.UseVisualStyle = true;
      this.dtFrom.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.dtFrom.CalendarForeColor = System.Drawing.SystemColors.ControlText;
      this.dtFrom.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
      this.dtFrom.Culture = new System.Globalization.CultureInfo("en-US");
      this.dtFrom.CustomFormat = "MMM dd, yyyy";
      this.dtFrom.DropDownImage = null;
      this.dtFrom.DropDownNormalColor = System.Drawing.Color.LightSteelBlue;
      this.dtFrom.DropDownPressedColor = System.Drawing.Color.Blue;
      this.dtFrom.DropDownSelectedColor = System.Drawing.Color.LightSteelBlue;
      this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtFrom.IsNullDate = true;
      this.dtFrom.Location = new System.Drawing.Point(198, 75);
      this.dtFrom.MinValue = new System.DateTime(0L);
      this.dtFrom.Name = "dtFrom";
      this.dtFrom.NullString = "";
      this.dtFrom.ShowCheckBox = false;
      this.dtFrom.Size = new System.Drawing.Size(120, 20);
      this.dtFrom.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
      this.dtFrom.TabIndex = 35;
      this.dtFrom.UseCurrentCulture = true;
      this.dtFrom.Value = new System.DateTime(2009, 7, 8, 7, 19, 29, 62);
      // 
      // spinMonths
      // 
      this.spinMonths.Location = new System.Drawing.Point(198, 48);
      this.spinMonths.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
      this.spinMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.spinMonths.Name = "spinMonths";
      this.spinMonths.Size = new System.Drawing.Size(69, 22);
      this.spinMonths.TabIndex = 32;
      this.spinMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.spinMonths.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
      // 
      // rbRecent
      // 
      this.rbRecent.AutoSize = true;
      this.rbRecent.Location = new System.Drawing.Point(21, 50);
      this.rbRecent.Name = "rbRecent";
      this.rbRecent.Size = new System.Drawing.Size(160, 18);
      this.rbRecent.TabIndex = 27;
      this.rbRecent.Text = "$Recent Tests (months)";
      this.rbRecent.UseVisualStyleBackColor = true;
      // 
      // flowLayoutSW
      // 
      this.flowLayoutSW.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Center;
      this.flowLayoutSW.AutoHeight = true;
      this.flowLayoutSW.ContainerControl = this.pnlSW;
      this.flowLayoutSW.HGap = 10;
      this.flowLayoutSW.VGap = 0;
      // 
      // TestSelectionControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.grpTests);
      this.Controls.Add(this.pnlNorth);
      this.Controls.Add(this.pnlSouth);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.Navy;
      this.Name = "TestSelectionControl";
      this.Size = new System.Drawing.Size(770, 567);
      this.grpTests.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.multiColumnTreeView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
      this.pnlSouth.ResumeLayout(false);
      this.pnlSW.ResumeLayout(false);
      this.pnlSW.PerformLayout();
      this.pnlNorth.ResumeLayout(false);
      this.grpWindow.ResumeLayout(false);
      this.grpWindow.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dtTo.Calendar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtTo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtFrom.Calendar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinMonths)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayoutSW)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion
	}
}
