/*
 * Shows the COMTRADE recording of the current playback test as two bound grids, one for analog
 * channels and one for digital channels, each in its own half of a split container. Users can
 * toggle channels in use, edit transformer ratios and test scaling, assign analog channels to
 * sources, and add or delete channels. The constructor builds the controls, grids and localized
 * text. ResyncToModel refreshes m_oTest and rebuilds both grids from PlaybackTest.Comtrade. Grid
 * edits and button clicks return through CellChanged, which updates dependent cells or the model
 * and then calls NotifyModelChanged. m_bHideUnused filters the channel list for both the grid
 * rebuilds and the source menu lookup, so rows and list indexes stay aligned.
 */
namespace Obsaro.F6.UI
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using Obsaro.F6.Model;
   using Obsaro.F6.LocalizedStrings;
   using Obsaro.F6.Model.Comtrade;
   using Obsaro.F6.Preferences;
   using Obsaro.UI;
   using Obsaro.UI.Grid;
   using Obsaro.UI.LeafPanels;
   using Obsaro.UI.Shared;
   using Obsaro.Units;
   using Syncfusion.Windows.Forms.Grid;
   using Syncfusion.Windows.Forms.Tools;
   using Syncfusion.Windows.Forms.Tools.Events;
   using Syncfusion.Windows.Forms.Tools.Enums;
   using Syncfusion.Windows.Forms.Tools.XPMenus;
   using dStyle = Obsaro.UI.Grid.EGridBaseStyle;
   using eButton = Obsaro.UI.Grid.ECustomCellModel;
   using SR = LocalizedStrings.SR;

   /// <summary>
   /// COMTRADE Detail Panel
   /// </summary>
   public class ComtradePanel : F6LeafPanelBase, ICellChangeListener
   {
      #region Constants

      // Literals
      private const int s_ixFirstAnalogRow = 5;
      /// <summary>
      /// Rows 1 to 4 are headers (banner, section title and two column-header rows), so channel
      /// data starts at row 5 in both grids.
      /// </summary>
      private const int s_ixFirstDigitalRow = 5;
      // Conditionals
      private const string ADD_ANALOG = "AddAnalog";
      /// <summary>
      /// These names return as sDataMember in CellChanged from the add and delete button bindings.
      /// </summary>
      private const string ADD_DIGITAL = "AddDigital";
      /// <summary>
      /// Bound to the delete button in the last column of each data row. CellChanged matches these
      /// names to remove the channel held in the button's tag.
      /// </summary>
      private const string DROP_ANALOG = "DropAnalog";
      private const string DROP_DIGITAL = "DropDigital";
      // Column indexes for Analog grid
      private const int ADD = 1;
      /// <summary>
      /// NUM through USE are shared by both grids. The digital grid reuses columns 7 to 9 for its
      /// own fields.
      /// </summary>
      private const int NUM = 2;
      /// <summary>
      /// NAM is bound to the channel's Label. SYMB is bound to ChannelID under the Formula ID
      /// header. The digital grid always hides SYMB, and the analog grid hides it unless the
      /// session enables the signal generator.
      /// </summary>
      private const int NAM = 3;
      private const int SYMB = 4;
      private const int PHA = 5;
      private const int USE = 6;
      /// <summary>
      /// SRC to DELA are used only in the analog grid, whose ColCount of 15 makes DELA its last
      /// column. SRC holds the source text and the source-menu button, PRI and SEC hold the ratio
      /// terms, PS holds the enum, PMAX and SMAX hold the two maxima, and TSCA and TMAX hold the
      /// test scaling and maximum.
      /// </summary>
      private const int SRC = 7;
      private const int PRI = 8;
      private const int SEC = 9;
      private const int PS = 10;
      private const int PMAX = 11;
      private const int SMAX = 12;
      private const int TSCA = 13;
      private const int TMAX = 14;
      private const int DELA = 15;
      // Column indexes for Digital grid
      private const int OUTP = 7;
      /// <summary>
      /// These share values with SRC, PRI and SEC, so they are valid only on gridDigital. Its
      /// ColCount of 9 makes DELD its last column.
      /// </summary>
      private const int NORM = 8;
      private const int DELD = 9;
      #endregion

      #region Data Members

      // Members for handling custom grid behaviors on custom channels:
      private bool m_bHideUnused;
      /// <summary>
      /// Holds the clicked row minus s_ixFirstAnalogRow, set when the source menu opens.
      /// sourceMenu_click uses it as an index into the displayed analog channel list, so the
      /// row-to-channel mapping must not change while the menu is open.
      /// </summary>
      private int m_ixTargetChannel;
      /// <summary>
      /// Null until the first ADD_ANALOG click builds it. It is then reused for every later add.
      /// </summary>
      private PopupMenu m_oUnitsMenu;

      private System.Windows.Forms.Panel pnlButtons;
      private Syncfusion.Windows.Forms.Tools.FlowLayout footerLayout;
      private System.Windows.Forms.LinkLabel lnkSelectAll;
      private System.Windows.Forms.LinkLabel lnkSelectNone;
      private System.Windows.Forms.LinkLabel lnkSelectAllAnalog;
      private System.Windows.Forms.LinkLabel lnkSelectNoneAnalog;
      private System.Windows.Forms.LinkLabel lnkSelectAllDigital;
      private System.Windows.Forms.LinkLabel lnkSelectNoneDigital;
      private System.Windows.Forms.LinkLabel spacer;
      private System.Windows.Forms.LinkLabel lnkShowHideUnused;
      /// <summary>
      /// The bindings on both grids receive this panel, which implements ICellChangeListener, so
      /// edits and button clicks in either grid arrive in CellChanged.
      /// </summary>
      private Obsaro.UI.Grid.BoundGrid gridAnalog;
      private Obsaro.UI.Grid.BoundGrid gridDigital;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Panel1 hosts gridAnalog and Panel2 hosts gridDigital. DoLayout sizes each grid to fit its
      /// own panel.
      /// </summary>
      private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;

      #endregion

      #region Properties

      /// <summary>
      /// Gets the Help Topic for the current panel
      /// </summary>
      public override string HelpContext
      {
         get
         {
            return "466";
         }
      }

      #endregion

      /// <summary>
      /// Constructs the panel
      /// </summary>
      public ComtradePanel()
      {
         // Must run first, because every later step uses the controls it creates.
         InitializeComponent();

         // Setup the Grids
         InitializeGrids();

         // Replaces the designer's placeholder header text with localized strings; it needs the
         // grids already set up.
         InitializeGridLiterals();
         // Set up the view
         InitializeLiterals();

         // Visual cues for the Panels
         this.splitContainerAdv1.Panel1.BackgroundColor
            = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
         // Replaces the designer's gradient backgrounds with plain AliceBlue, matching the panel's
         // BackColor.
         this.splitContainerAdv1.Panel2.BackgroundColor
          = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
         // Each splitter move changes both panel sizes, so DoLayout re-fits both grids.
         this.splitContainerAdv1.SplitterMoved += splitContainerAdv1_SplitterMoved;
         this.Dock = DockStyle.Fill;
      }

      #region Disposal

      /// <summary>
      /// Disposes the panel
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose(bool disposing)
      {
         // The child controls are released by base.Dispose through the Controls collection.
         // components holds only the items created with it, such as footerLayout.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      #endregion

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNone = new System.Windows.Forms.LinkLabel();
            this.lnkSelectAllAnalog = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNoneAnalog = new System.Windows.Forms.LinkLabel();
            this.lnkSelectAllDigital = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNoneDigital = new System.Windows.Forms.LinkLabel();
            this.spacer = new System.Windows.Forms.LinkLabel();
            this.lnkShowHideUnused = new System.Windows.Forms.LinkLabel();
            this.footerLayout = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.gridAnalog = new Obsaro.UI.Grid.BoundGrid();
            this.gridDigital = new Obsaro.UI.Grid.BoundGrid();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDigital)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.lnkSelectAll);
            this.pnlButtons.Controls.Add(this.lnkSelectNone);
            this.pnlButtons.Controls.Add(this.lnkSelectAllAnalog);
            this.pnlButtons.Controls.Add(this.lnkSelectNoneAnalog);
            this.pnlButtons.Controls.Add(this.lnkSelectAllDigital);
            this.pnlButtons.Controls.Add(this.lnkSelectNoneDigital);
            this.pnlButtons.Controls.Add(this.spacer);
            this.pnlButtons.Controls.Add(this.lnkShowHideUnused);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 601);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1220, 48);
            this.pnlButtons.TabIndex = 6;
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Location = new System.Drawing.Point(20, 5);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(67, 17);
            this.lnkSelectAll.TabIndex = 29;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "$Select all";
            this.lnkSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // lnkSelectNone
            // 
            this.lnkSelectNone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectNone.AutoSize = true;
            this.lnkSelectNone.Location = new System.Drawing.Point(107, 5);
            this.lnkSelectNone.Name = "lnkSelectNone";
            this.lnkSelectNone.Size = new System.Drawing.Size(87, 17);
            this.lnkSelectNone.TabIndex = 28;
            this.lnkSelectNone.TabStop = true;
            this.lnkSelectNone.Text = "$Select none";
            this.lnkSelectNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // lnkSelectAllAnalog
            // 
            this.lnkSelectAllAnalog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectAllAnalog.AutoSize = true;
            this.lnkSelectAllAnalog.Location = new System.Drawing.Point(214, 5);
            this.lnkSelectAllAnalog.Name = "lnkSelectAllAnalog";
            this.lnkSelectAllAnalog.Size = new System.Drawing.Size(111, 17);
            this.lnkSelectAllAnalog.TabIndex = 27;
            this.lnkSelectAllAnalog.TabStop = true;
            this.lnkSelectAllAnalog.Text = "$Select all analog";
            this.lnkSelectAllAnalog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectAllAnalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // lnkSelectNoneAnalog
            // 
            this.lnkSelectNoneAnalog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectNoneAnalog.AutoSize = true;
            this.lnkSelectNoneAnalog.Location = new System.Drawing.Point(345, 5);
            this.lnkSelectNoneAnalog.Name = "lnkSelectNoneAnalog";
            this.lnkSelectNoneAnalog.Size = new System.Drawing.Size(126, 17);
            this.lnkSelectNoneAnalog.TabIndex = 26;
            this.lnkSelectNoneAnalog.TabStop = true;
            this.lnkSelectNoneAnalog.Text = "$Deselect all analog";
            this.lnkSelectNoneAnalog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectNoneAnalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // lnkSelectAllDigital
            // 
            this.lnkSelectAllDigital.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectAllDigital.AutoSize = true;
            this.lnkSelectAllDigital.Location = new System.Drawing.Point(491, 5);
            this.lnkSelectAllDigital.Name = "lnkSelectAllDigital";
            this.lnkSelectAllDigital.Size = new System.Drawing.Size(105, 17);
            this.lnkSelectAllDigital.TabIndex = 25;
            this.lnkSelectAllDigital.TabStop = true;
            this.lnkSelectAllDigital.Text = "$Select all digital";
            this.lnkSelectAllDigital.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectAllDigital.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // lnkSelectNoneDigital
            // 
            this.lnkSelectNoneDigital.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkSelectNoneDigital.AutoSize = true;
            this.lnkSelectNoneDigital.Location = new System.Drawing.Point(616, 5);
            this.lnkSelectNoneDigital.Name = "lnkSelectNoneDigital";
            this.lnkSelectNoneDigital.Size = new System.Drawing.Size(120, 17);
            this.lnkSelectNoneDigital.TabIndex = 24;
            this.lnkSelectNoneDigital.TabStop = true;
            this.lnkSelectNoneDigital.Text = "$Deselect all digital";
            this.lnkSelectNoneDigital.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSelectNoneDigital.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_LinkClicked);
            // 
            // spacer
            // 
            this.spacer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spacer.AutoSize = true;
            this.spacer.Location = new System.Drawing.Point(756, 5);
            this.spacer.Name = "spacer";
            this.spacer.Size = new System.Drawing.Size(0, 17);
            this.spacer.TabIndex = 20;
            this.spacer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.spacer.Visible = false;
            // 
            // lnkShowHideUnused
            // 
            this.lnkShowHideUnused.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkShowHideUnused.AutoSize = true;
            this.lnkShowHideUnused.Location = new System.Drawing.Point(776, 5);
            this.lnkShowHideUnused.Name = "lnkShowHideUnused";
            this.lnkShowHideUnused.Size = new System.Drawing.Size(91, 17);
            this.lnkShowHideUnused.TabIndex = 14;
            this.lnkShowHideUnused.TabStop = true;
            this.lnkShowHideUnused.Text = "$Hide unused";
            this.lnkShowHideUnused.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkShowHideUnused.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnShowHideUnused_LinkClicked);
            // 
            // footerLayout
            // 
            this.footerLayout.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Center;
            this.footerLayout.ContainerControl = this.pnlButtons;
            this.footerLayout.HGap = 20;
            this.footerLayout.HorzFarMargin = 20;
            this.footerLayout.HorzNearMargin = 20;
            this.footerLayout.TopMargin = 5;
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235)))))
            , System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233)))))
            );
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridAnalog);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235)))))
            , System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233)))))
            );
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridDigital);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1220, 601);
            this.splitContainerAdv1.SplitterDistance = 300;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Metro;
            this.splitContainerAdv1.TabIndex = 15;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // gridAnalog
            // 
            this.gridAnalog.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
            this.gridAnalog.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.CancelSelection;
            this.gridAnalog.ColCount = 15;
            this.gridAnalog.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 74),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 62),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 87),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 22)});
            this.gridAnalog.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 4, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 4, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 4, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 12, 4, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 13, 3, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 4, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 10, 4, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 13, 1, 14)});
            this.gridAnalog.DefaultColWidth = 100;
            this.gridAnalog.DefaultRowHeight = 23;
            this.gridAnalog.ForceGridToExactSize = false;
            this.gridAnalog.ForceVerticalFitToParent = false;
            this.gridAnalog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridAnalog.HighlightFrozenLine = false;
            this.gridAnalog.HMargin = 10;
            this.gridAnalog.HorizontalThumbTrack = true;
            this.gridAnalog.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAnalog.HScrollPixel = true;
            this.gridAnalog.Location = new System.Drawing.Point(13, 30);
            this.gridAnalog.MaxRows = -1;
            this.gridAnalog.Name = "gridAnalog";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(15);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$COMTRADE Analog Channel Details";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 13);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle4.StyleInfo.Text = "$Files Info";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 14);
            gridRangeStyle5.StyleInfo.BaseStyle = "";
            gridRangeStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle6.StyleInfo.Text = "$Analog Channels";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Chan Index";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Channel ID";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Formula ID";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Phase";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Use in Playback";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$F6 Source";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Transformer Ratio";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$P/S";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Max Value (Primary)";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Max Value (Secondary)";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Test";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 8);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.Text = "$Primary";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.Text = "$Secondary";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 13);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Scaling";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 14);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle23.StyleInfo.Text = "$Maximum";
            this.gridAnalog.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23});
            this.gridAnalog.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOutside | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeItems) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRange) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleMouseMove)));
            this.gridAnalog.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridAnalog.RowCount = 4;
            this.gridAnalog.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridAnalog.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeModel;
            this.gridAnalog.Size = new System.Drawing.Size(1091, 162);
            this.gridAnalog.SizingParent = this;
            this.gridAnalog.SmartSizeBox = false;
            this.gridAnalog.TabIndex = 10;
            this.gridAnalog.ThemesEnabled = true;
            this.gridAnalog.VerticalThumbTrack = true;
            this.gridAnalog.VMargin = 10;
            this.gridAnalog.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAnalog.VScrollPixel = true;
            this.gridAnalog.WatermarkString = null;
            this.gridAnalog.WrapByColumns = false;
            // 
            // gridDigital
            // 
            this.gridDigital.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
            this.gridDigital.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.CancelSelection;
            this.gridDigital.ColCount = 9;
            this.gridDigital.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 141),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 22)});
            this.gridDigital.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 4, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 4, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 4, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 4, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4)});
            this.gridDigital.DefaultColWidth = 100;
            this.gridDigital.DefaultRowHeight = 23;
            this.gridDigital.ForceGridToExactSize = false;
            this.gridDigital.ForceVerticalFitToParent = false;
            this.gridDigital.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDigital.HighlightFrozenLine = false;
            this.gridDigital.HMargin = 10;
            this.gridDigital.HorizontalThumbTrack = true;
            this.gridDigital.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDigital.HScrollPixel = true;
            this.gridDigital.Location = new System.Drawing.Point(198, 36);
            this.gridDigital.MaxRows = -1;
            this.gridDigital.Name = "gridDigital";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle26.StyleInfo.Text = "$COMTRADE Digital Channel Details";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle27.StyleInfo.Text = "$Digital Channels";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "$Chan No.";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "$COMTRADE Channel";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Formula ID";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle31.StyleInfo.Text = "$phase";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Use in Playback";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle33.StyleInfo.Text = "$Wired Output";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle34.StyleInfo.Text = "$Normal State";
            this.gridDigital.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34});
            this.gridDigital.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOutside | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeItems) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRange) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleMouseMove)));
            this.gridDigital.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridDigital.RowCount = 4;
            this.gridDigital.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridDigital.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeModel;
            this.gridDigital.Size = new System.Drawing.Size(732, 158);
            this.gridDigital.SizingParent = this;
            this.gridDigital.SmartSizeBox = false;
            this.gridDigital.TabIndex = 11;
            this.gridDigital.ThemesEnabled = true;
            this.gridDigital.VerticalThumbTrack = true;
            this.gridDigital.VMargin = 10;
            this.gridDigital.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDigital.VScrollPixel = true;
            this.gridDigital.WatermarkString = null;
            this.gridDigital.WrapByColumns = false;
            // 
            // ComtradePanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainerAdv1);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 7.813954F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ComtradePanel";
            this.Size = new System.Drawing.Size(1220, 649);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.footerLayout)).EndInit();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDigital)).EndInit();
            this.ResumeLayout(false);

      }
      #endregion

      #region Overrides of F6PanelBase

      /// <summary>
      /// On Load handler
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         // Setting the grid background to the panel colour lets the area outside the cells blend
         // with the panel.
         this.gridAnalog.Properties.BackgroundColor = this.BackColor;
         this.gridDigital.Properties.BackgroundColor = this.BackColor;

         // Any resize of either grid re-fits both grids.
         this.gridDigital.Resize += grid_Resize;
         // DoLayout resizes the grids itself, so these handlers can also be raised while DoLayout
         // is running.
         this.gridAnalog.Resize += grid_Resize;
      }

      /// <summary>
      /// Do layout for this comtrade panel
      /// </summary>
      /// <param name="e">The event arguments</param>
      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);
         // Runs after base.OnLayout so that docking has already sized the split container and the
         // button strip, whose panel sizes DoLayout reads.
         DoLayout();
      }

      /// <summary>
      /// Wired in the constructor rather than in InitializeComponent.
      /// </summary>
      void splitContainerAdv1_SplitterMoved(
        object sender,
        SplitterMoveEventArgs e)
      {
         DoLayout();
      }

      void grid_Resize(object sender, EventArgs e)
      {
         DoLayout();
      }

      /// <summary>
      /// All six select links share this handler, and the sender alone picks the action. For
      /// example, lnkSelectNoneAnalog gives bMakeInUse false, runs the analog block and skips the
      /// digital block.
      /// </summary>
      private void btnSelect_LinkClicked(
        object oSender,
        LinkLabelLinkClickedEventArgs e)
      {
         // Only the three "select all" links set channels in use. The analog block skips the
         // digital-only links and the digital block skips the analog-only links, so lnkSelectAll
         // and lnkSelectNone act on both lists.
         bool bMakeInUse = oSender == lnkSelectAll
                     || oSender == lnkSelectAllAnalog
                     || oSender == lnkSelectAllDigital;

         // Analog channels...
         if (oSender != lnkSelectAllDigital && oSender != lnkSelectNoneDigital)
         {
            // Walks the full AnalogChannels collection rather than the filtered display list, so
            // channels hidden as unused are changed too.
            foreach (Model.Comtrade.AnalogChannel oChan in PlaybackTest.Comtrade.AnalogChannels)
            {
               oChan.InUse = bMakeInUse;
               // A deselected channel is also detached from every source or wired output that
               // still plays it.
               if (!bMakeInUse)
                  DisconnectComtradeChannels(oChan);
            }
         }
         // Digital channels...
         if (oSender != lnkSelectAllAnalog && oSender != lnkSelectNoneAnalog)
         {
            foreach (Model.Comtrade.DigitalChannel oChan in PlaybackTest.Comtrade.DigitalChannels)
            {
               oChan.InUse = bMakeInUse;
               if (!bMakeInUse)
                  DisconnectComtradeChannels(oChan);
            }
         }

         // This passes true, the same flag CellChanged uses when a channel is added or removed.
         NotifyModelChanged(true);
      }

      private void btnShowHideUnused_LinkClicked(
        object sender,
        LinkLabelLinkClickedEventArgs e)
      {
         // The label is picked from the old flag before it flips, so it names the action the next
         // click will take. For example, while unused rows are hidden, clicking shows them and the
         // link then offers to hide.
         lnkShowHideUnused.Text = m_bHideUnused
                                      ? SR.ShowHideUnused_Hide
                                      : SR.ShowHideUnused_Show;
         // The flip happens after the label change, so ResyncToModel rebuilds both grids with the
         // new filter.
         m_bHideUnused = !m_bHideUnused;
         ResyncToModel();
      }

      private void sourceMenu_click(object oSender, EventArgs e)
      {
         // For a source entry the Tag is a Source. Any other tag type becomes null through the as
         // cast below, and that null is passed on to AssignChannelToSource.
         object oTag = ((BarItem)oSender).Tag;
         // This uses the same m_bHideUnused filter as ResyncAnalogGrid, so the index taken from
         // the clicked row points at the same channel. For example, row 7 gives index 2, the third
         // displayed channel.
         Model.Comtrade.AnalogChannel oAnChan = PlaybackTest.Comtrade.GetAnalogChannels(m_bHideUnused)[m_ixTargetChannel];
         Source oSrc = oTag as Source;
         AssignChannelToSource(oAnChan, oSrc, true);
         // Only the analog grid is rebuilt here, since a source assignment touches only analog
         // rows.
         ResyncSingleGridToModel(gridAnalog, false);
         NotifyModelChanged(false);
      }

      /// <summary>
      /// Click handler for every item of m_oUnitsMenu.
      /// </summary>
      private void unitsMenu_Click(object oSender, EventArgs e)
      {
         // The menu item's Tag carries the EUnits for the new channel.
         PlaybackTest.Comtrade.AddNewAnalogChannel(
            PlaybackTest, (EUnits)((BarItem)oSender).Tag);
         // This passes true because the set of channels changed.
         NotifyModelChanged(true);
      }

      #endregion

      /// <summary>
      /// Sync the grid to the model
      /// </summary>
      protected override void ResyncToModel()
      {
         // Suspending layout keeps the two grid rebuilds from each triggering a layout.
         // ResumeLayout(true) then runs one pass, which reaches DoLayout through OnLayout.
         SuspendLayout();
         // Refresh m_oTest first, because the digital grid reads its wired outputs through it.
         m_oTest = ((F6Dispatcher)Dispatcher).Test;
         // The digital grid is rebuilt before the analog grid, and both rebuilds pass true.
         ResyncSingleGridToModel(gridDigital, true);
         ResyncSingleGridToModel(gridAnalog, true);
         ResumeLayout(true);
      }

      /// <summary>
      /// Updates the grid specified by resync
      /// </summary>
      /// <param name="oGrid"></param>
      /// <param name="bPreserveColumnWidths"></param>
      protected override void ResyncGridToModel(
        BoundGrid oGrid,
        bool bPreserveColumnWidths)
      {
         // Any grid other than gridAnalog is rebuilt as the digital grid.
         if (oGrid == gridAnalog)
         {
            ResyncAnalogGrid(oGrid, bPreserveColumnWidths);
         }
         else
         {
            ResyncDigitalGrid(oGrid, bPreserveColumnWidths);
         }
      }

      private void ResyncAnalogGrid(
        BoundGrid oGrid,
        bool bPreserveColumnWidths)
      {
         // The Formula ID column is shown only while the session enables the signal generator. It
         // is re-evaluated on every resync.
         oGrid.HideCols[4] = !((SessionF6Preferences)Obsaro.UI.Shared.TabPanelBase.SessionPreferences).EnableSignalGenerator;
         // The info button sits in row 1, last column. It has no data source, and CellChanged
         // sends its InspectComtradeInfo name to ShowComtradeInfo. It is bound again on every
         // resync.
         oGrid.SetButtonBinding(1, oGrid.ColCount, this, null, eButton.InfoButton,
                                "InspectComtradeInfo");
         // Cut back to the four header rows, which drops every old data row. With no channels the
         // grid keeps only its headers.
         oGrid.RowCount = s_ixFirstAnalogRow - 1;
         // This is the same filtered call that sourceMenu_click indexes into.
         Model.Comtrade.AnalogChannel[] aoChans = PlaybackTest.Comtrade.GetAnalogChannels(m_bHideUnused);
         int cChans = aoChans.Length;
         if (cChans < 1)
            return;
         // For example, three channels give a RowCount of 4 + 3 = 7, with the data in rows 5 to 7.
         oGrid.RowCount += cChans;
         // Base styles are applied to whole columns of the data rows before the per-row bindings
         // below.
         oGrid.SetBaseStyle(dStyle.CustomSourceCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, USE, oGrid.RowCount, USE));
         oGrid.SetBaseStyle(dStyle.DecimalCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, PS, oGrid.RowCount, PS));
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, NUM, oGrid.RowCount, NUM));
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, PHA, oGrid.RowCount, PHA));
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, SRC, oGrid.RowCount, SRC));
         // A single range covers both PMAX and SMAX, columns 11 and 12.
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, PMAX, oGrid.RowCount, SMAX));
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstAnalogRow, TMAX, oGrid.RowCount, TMAX));
         // Long channel labels are cut with an ellipsis instead of wrapping.
         oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixFirstAnalogRow, NAM, oGrid.RowCount, NAM));
         for (int ix = 0; ix < cChans; ix++)
         {
            int ixRow = ix + s_ixFirstAnalogRow;
            Model.Comtrade.AnalogChannel oChan = aoChans[ix];
            // The NUM cell carries both the info button and the displayed number.
            oGrid.SetButtonBinding(ixRow, NUM, this, oChan, eButton.InfoButton,
                                   "InspectAnalogInfo");
            // The shown number is the 1-based position in the displayed list. With unused rows
            // hidden, the third visible channel shows 3 whatever its place in the recording.
            oGrid.SetCellValue(ixRow, NUM, ix + 1);
            oGrid.SetTextBinding(ixRow, NAM, this, ix, oChan, "Label", false);
            oGrid.SetTextBinding(ixRow, SYMB, this, ix, oChan, "ChannelID", false);
            oGrid.SetTextBinding(ixRow, PHA, this, ix, oChan, "ChannelPhase", false);
            oGrid.SetCheckBoxBinding(ixRow, USE, this, ix, oChan, "InUse");
            // SRC holds plain text from GetSourcesList, not a binding. It changes only when the
            // grid is rebuilt or when CellChanged blanks it.
            oGrid.SetCellValue(ixRow, SRC, PlaybackTest.GetSourcesList(oChan));
            oGrid.SetButtonBinding(ixRow, SRC, this, oChan, eButton.CustomAssignmentMenu, SOURCE_MENU);
            oGrid.SetBaseStyle(ixRow, SRC, dStyle.TextCell);
            // The "0" format shows the ratio terms as whole numbers.
            oGrid.SetDecimalBinding(ixRow, PRI, this, ix, oChan, "Primary", "0");
            // Both ratio terms must be at least 1.
            oGrid.SetMinValidation(ixRow, PRI, SR.EChannelPS_Primary, string.Empty, 1.0);
            oGrid.SetDecimalBinding(ixRow, SEC, this, ix, oChan, "Secondary", "0");
            oGrid.SetMinValidation(ixRow, SEC, SR.EChannelPS_Secondary, string.Empty, 1.0);
            oGrid.SetEnumBinding(ixRow, PS, this, ix, oChan, "ChannelPS", F6Shared.Localizer, typeof(EChannelPS), "SYMB");
            // The unit label is passed through EscapedFormatString before it is appended to the
            // numeric format.
            string sMaxFormat = string.Format("0.000 {0}", UnitsConverterBase.EscapedFormatString(oChan.UnitsLabel));
            // PMAX is bound, so CellChanged can refresh it with RefreshBinding. SMAX is a plain
            // value and needs SetSecondaryMax.
            oGrid.SetDecimalBinding(ixRow, PMAX, this, ix, oChan, "PrimaryMaximum", sMaxFormat);
            // TMAX gets its own unit suffix: V or A for voltage and current, otherwise the custom
            // playback units. SMAX uses the channel's UnitsLabel instead, so the two can differ
            // for custom channels.
            sMaxFormat = "0.0## "
                         + UnitsConverterBase.EscapedFormatString(
                              oChan.IsVoltage ? "V" : (oChan.IsCurrent ? "A" : GetCustomChannelPlaybackUnits(oChan)));
            // SetSecondaryMax builds its own format, so the sMaxFormat computed just above is used
            // only for TMAX.
            SetSecondaryMax(oGrid, ixRow, oChan);
            // Allows up to twelve decimals, so very small scale factors stay visible.
            oGrid.SetDecimalBinding(ixRow, TSCA, this, ix, oChan, "TestScaling", "#.0##########");
            oGrid.SetDecimalBinding(ixRow, TMAX, this, ix, oChan, "TestMaximum", sMaxFormat);
            // Bound on the gridAnalog field. ResyncGridToModel routes only gridAnalog here, so it
            // is the same grid as oGrid.
            gridAnalog.SetButtonBinding(ixRow, DELA, this, oChan, eButton.DeleteButton, DROP_ANALOG);
         }
      }

      /// <summary>
      /// Called for each row by ResyncAnalogGrid, and by CellChanged after a Primary, Secondary or
      /// ChannelPS edit.
      /// </summary>
      private void SetSecondaryMax(BoundGrid oGrid, int ixRow, Model.Comtrade.AnalogChannel oChan)
      {
         // The shown secondary maximum is SecondaryMaximum times UnitsScale, e.g. 57.7 × 2 =
         // 115.4. It is written as a plain cell value, not a binding, so CellChanged must call
         // this again after any ratio edit.
         double dMax = oChan.UnitsScale * oChan.SecondaryMaximum;
         // For custom channels this suffix uses UnitsLabel, while the TMAX column uses
         // GetCustomChannelPlaybackUnits.
         string sMaxFormat = "0.0## "
                             + UnitsConverterBase.EscapedFormatString(
                                oChan.IsVoltage ? "V" : (oChan.IsCurrent ? "A" : oChan.UnitsLabel));
         oGrid.SetCellValue(ixRow, SMAX, dMax, sMaxFormat);
      }

      private void ResyncDigitalGrid(
        BoundGrid oGrid,
        bool bPreserveColumnWidths)
      {
         // As in the analog grid, the grid is cut back to the four header rows before rebuilding.
         oGrid.RowCount = s_ixFirstDigitalRow - 1;
         Model.Comtrade.DigitalChannel[] aoChans = PlaybackTest.Comtrade.GetDigitalChannels(m_bHideUnused);
         int cChans = aoChans.Length;
         if (cChans < 1)
            return;
         oGrid.RowCount += cChans;
         // The digital grid sets no style for SYMB, since InitializeGrids hides that column.
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstDigitalRow, NUM, oGrid.RowCount, NUM));
         oGrid.SetBaseStyle(dStyle.CustomSourceCell, GridRangeInfo.Cells(s_ixFirstDigitalRow, USE, oGrid.RowCount, USE));
         oGrid.SetBaseStyle(dStyle.TextCell, GridRangeInfo.Cells(s_ixFirstDigitalRow, OUTP, oGrid.RowCount, OUTP));
         oGrid.SetBaseStyle(dStyle.DecimalCell, GridRangeInfo.Cells(s_ixFirstDigitalRow, NORM, oGrid.RowCount, NORM));
         oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixFirstDigitalRow, NAM, oGrid.RowCount, NAM));
         for (int ix = 0; ix < cChans; ix++)
         {
            int ixRow = ix + s_ixFirstDigitalRow;
            Model.Comtrade.DigitalChannel oChan = aoChans[ix];
            oGrid.SetButtonBinding(ixRow, NUM, this, oChan, eButton.InfoButton,
                                   "InspectDigitalInfo");
            oGrid.SetCellValue(ixRow, NUM, ix + 1);
            oGrid.SetTextBinding(ixRow, NAM, this, ix, oChan, "Label", false);
            oGrid.SetTextBinding(ixRow, SYMB, this, ix, oChan, "ChannelID", false);
            oGrid.SetTextBinding(ixRow, PHA, this, ix, oChan, "ChannelPhase", false);
            oGrid.SetCheckBoxBinding(ixRow, USE, this, ix, oChan, "InUse");
            // Reads wired outputs through m_oTest, which ResyncToModel refreshes just before
            // calling this.
            oGrid.SetCellValue(ixRow, OUTP, m_oTest.GetDigitalOutputsList(oChan));
            oGrid.SetEnumBinding(ixRow, NORM, this, ix, oChan, "NormalState", F6Shared.Localizer, typeof(ENormalState), null);
            oGrid.SetButtonBinding(ixRow, DELD, this, oChan, eButton.DeleteButton, DROP_DIGITAL);
         }

         // Extra empty row to be display friendly
         ++oGrid.RowCount;
         // The spacer row is added only when channels exist, because of the early return above.
         // For example, two channels fill rows 5 and 6, and row 7 becomes a 10-pixel spacer. The
         // analog grid has no such row.
         oGrid.SetBaseStyle(dStyle.SpaceRow, GridRangeInfo.Row(oGrid.RowCount));
         oGrid.RowHeights[oGrid.RowCount] = 10;
      }

      /// <summary>
      /// Implement ICellChangeListener
      /// </summary>
      /// <param name="oSrcGrid"></param>
      /// <param name="ixRow"></param>
      /// <param name="ixCol"></param>
      /// <param name="oDataSource"></param>
      /// <param name="sDataMember"></param>
      /// <param name="oTag"></param>
      /// <param name="oNewValue"></param>
      /// <param name="oOldValue"></param>
      public void CellChanged(
        BoundGrid oSrcGrid,
        int ixRow,
        int ixCol,
        object oDataSource,
        string sDataMember,
        object oTag,
        object oNewValue,
        object oOldValue)
      {
         // Shared by the SOURCE_MENU and InUse cases.
         Model.Comtrade.AnalogChannel oAChan = null;
         // Only ADD_DIGITAL, DROP_ANALOG and DROP_DIGITAL set this to true.
         bool bNeedsToNotifyUserPrefsChanged = false;
         switch (sDataMember)
         {
            // The source menu opens only for channels in use. Custom channels get the Customize
            // menu; the others get Voltage or Current. This returns without notifying, because
            // sourceMenu_click notifies once a source is chosen.
            case SOURCE_MENU:
               oAChan = oTag as Model.Comtrade.AnalogChannel;
               if (oAChan != null && oAChan.InUse)
               {
                  // For example, a click on row 6 stores index 1 for sourceMenu_click to use.
                  m_ixTargetChannel = ixRow - s_ixFirstAnalogRow;
                  ESimpleSourceMenu eMenu
                     = oAChan.IsCustom
                          ? ESimpleSourceMenu.Customize
                          : (oAChan.IsVoltage ? ESimpleSourceMenu.Voltage : ESimpleSourceMenu.Current);
                  // sourceMenu_click is passed as the handler for the menu items.
                  ShowSimpleSourceAssignmentMenu(
                     gridAnalog, ixRow, ixCol, eMenu, sourceMenu_click, false, true);
               }
               return;
            // After a scaling edit, TMAX re-reads its bound TestMaximum value.
            case "TestScaling":
               gridAnalog.RefreshBinding(ixRow, TMAX);
               break;
            // A ratio or P/S change alters both maxima. The test maximum is refreshed only for
            // non-custom channels.
            case "Primary":
            case "Secondary":
            case "ChannelPS":
               gridAnalog.RefreshBinding(ixRow, PMAX);
               // These three data members come only from analog bindings, so the cast holds.
               Model.Comtrade.AnalogChannel oChan = (Model.Comtrade.AnalogChannel)oDataSource;
               SetSecondaryMax(gridAnalog, ixRow, oChan);
               // Custom channels keep their test maximum cell unchanged here.
               if (oChan.IsCustom)
               {
                  break;
               }
               gridAnalog.RefreshBinding(ixRow, TMAX);
               break;
            case "InUse":
               // Checking a box needs no cleanup. Unchecking it disconnects the channel and blanks
               // its source or output text.
               if ((bool)oNewValue)
                  break;
               // The checkbox binding supplies the channel as oDataSource, and its type selects
               // the grid to clean up.
               if (oDataSource is Model.Comtrade.AnalogChannel)
               {
                  oAChan = (Model.Comtrade.AnalogChannel)oDataSource;
                  DisconnectComtradeChannels(oAChan);
                  // A non-custom channel only has its SRC text blanked, with no full rebuild.
                  gridAnalog.SetCellValue(ixRow, SRC, string.Empty);
                  if (oAChan.IsCustom)
                  {
                     // Force a refresh since unchecking a source assignment
                     // box disables the channel in the list of channels
                     // available for assignment for custom channels
                     ResyncSingleGridToModel(gridAnalog, false);
                  }
               }
               else if (oDataSource is Model.Comtrade.DigitalChannel)
               {
                  DisconnectComtradeChannels((Model.Comtrade.DigitalChannel)oDataSource);
                  // ixRow is the row of the digital grid that raised the change.
                  gridDigital.SetCellValue(ixRow, OUTP, string.Empty);
               }
               break;
            case "InspectComtradeInfo":
               ShowComtradeInfo();
               // The three inspect cases return without NotifyModelChanged, since showing
               // information does not change the model.
               return;
            case "InspectAnalogInfo":
               ShowComtradeAnalogChannelInfo((Model.Comtrade.AnalogChannel)oTag);
               return;
            case "InspectDigitalInfo":
               ShowComtradeDigitalChannelInfo((Model.Comtrade.DigitalChannel)oTag);
               return;
            // The units menu is built once on first use and reused. The channel itself is added in
            // unitsMenu_Click.
            case ADD_ANALOG:
               if (m_oUnitsMenu == null)
               {
                  // The menu is given unitsMenu_Click as the click handler for its items.
                  m_oUnitsMenu = BuildUnitsMenu(unitsMenu_Click);
               }
               // Returns without notifying. The model changes only when a units item is clicked.
               gridAnalog.ShowPopupMenu(ixRow, ixCol, m_oUnitsMenu);
               return;
            case ADD_DIGITAL:
               // A digital channel is added at once, with no units choice.
               PlaybackTest.Comtrade.AddNewDigitalChannel(PlaybackTest);
               bNeedsToNotifyUserPrefsChanged = true;
               break;
            case DROP_ANALOG:
               // A true result ends the delete here without changing the model.
               if (VerifyGridRowDelete(oSrcGrid))
                  return;
               // The tag is the channel given to the delete button's binding in ResyncAnalogGrid.
               Model.Comtrade.AnalogChannel oADrop = (Model.Comtrade.AnalogChannel)oTag;
               // Detach the channel before removing it so no source or wired output keeps a
               // reference to a channel that is gone.
               DisconnectComtradeChannels(oADrop);
               // The channel is removed from the full collection, not the filtered display list.
               PlaybackTest.Comtrade.AnalogChannels.Remove(oADrop);
               bNeedsToNotifyUserPrefsChanged = true;
               break;
            case DROP_DIGITAL:
               if (VerifyGridRowDelete(oSrcGrid))
                  return;
               Model.Comtrade.DigitalChannel oDDrop = (Model.Comtrade.DigitalChannel)oTag;
               DisconnectComtradeChannels(oDDrop);
               PlaybackTest.Comtrade.DigitalChannels.Remove(oDDrop);
               bNeedsToNotifyUserPrefsChanged = true;
               break;
         }
         // Adding or removing a channel passes true. Value edits and InUse changes pass false.
         NotifyModelChanged(bNeedsToNotifyUserPrefsChanged);
      }

      /// <summary>
      /// The analog overload clears sources in m_oTest. The digital overload below clears wired
      /// outputs.
      /// </summary>
      private void DisconnectComtradeChannels(Model.Comtrade.AnalogChannel oChan)
      {
         foreach (Source oSrc in m_oTest.Sources)
         {
            // Match by reference, and turn recording off on any source that loses its waveform.
            if (ReferenceEquals(oSrc.WaveformProvider, oChan))
            {
               oSrc.WaveformProvider = null;
               oSrc.RecordingEnabled = false;
            }
         }
      }

      private void DisconnectComtradeChannels(Model.Comtrade.DigitalChannel oChan)
      {
         // Only DefaultWiredOutputs is scanned for references to the channel.
         foreach (WiredOutput oOut in m_oTest.DefaultWiredOutputs)
         {
            if (ReferenceEquals(oOut.ComtradeChannel, oChan))
            {
               oOut.ComtradeChannel = null;
            }
         }
      }

      private void ShowComtradeInfo()
      {
         // Opens the file details with the recording header, owned by the top-level window.
         ComtradeFileDetails.Show(TopLevelControl, PlaybackTest.Comtrade.ComtradeHeader, Dispatcher);
      }

      private void ShowComtradeDigitalChannelInfo(Model.Comtrade.DigitalChannel oChan)
      {
         // An empty circuit component is shown as the "none" text.
         string sMsg = SR.Comtrade_DigitalChannelInfo(
           oChan.CircuitComponent.Length > 0 ? oChan.CircuitComponent : SR.Comtrade_ChannelNone);

         ShowChannelInfo(sMsg);
      }

      private void ShowComtradeAnalogChannelInfo(Model.Comtrade.AnalogChannel oChan)
      {
         // The sampling text comes from a property, while the other three sections are formatted
         // with channel values.
         string sSamples = SR.Comtrade_ChannelSampling;

         string sChan = SR.Comtrade_AnalogChannelInfo(
           oChan.CircuitComponent.Length > 0 ? oChan.CircuitComponent : SR.Comtrade_ChannelNone,
           oChan.Scale,
           oChan.Offset,
           oChan.Skew);
         // Sample indexes are shown 1-based, so index 0 appears as 1.
         string sMax = SR.Comtrade_AnalogChannelMax(
           oChan.SignalMaximumPrimary,
           oChan.SignalMaximumSecondary,
           oChan.SignalMaximumTest,
           1 + oChan.SampleIndexMax);

         // The minimum's sample index is shifted the same way.
         string sMin = SR.Comtrade_AnalogChannelMin(
           oChan.SignalMinimumPrimary,
           oChan.SignalMinimumSecondary,
           oChan.SignalMinimumTest,
           1 + oChan.SampleIndexMin);

         // Blank lines separate the sampling, channel, maximum and minimum sections in the message
         // box.
         var sInfo = string.Format("{0}       \n\n{1}       \n\n{2}       \n\n{3}       \n", sSamples, sChan, sMax, sMin);

         ShowChannelInfo(sInfo);
      }

      #region GridSetters

      /// <summary>
      /// Called once from the constructor, before any resync adds data rows.
      /// </summary>
      private void InitializeGrids()
      {
         gridAnalog.BeginUpdate();
         // Row 0 and column 0 are the grid's own headers and stay hidden.
         gridAnalog.HideRows[0] = true;
         gridAnalog.HideCols[0] = true;
         // Replaces the VMargin of 10 set in InitializeComponent.
         gridAnalog.VMargin = 25;
         gridAnalog.UseNewLayoutApproach = true;

         // The add button sits in column 1 of the last header row, beside the first data row.
         gridAnalog.SetButtonBinding(4, 1, this, -1, eButton.CustomAddButton, ADD_ANALOG);

         // Freezing the four header rows keeps them in view above the channel rows.
         gridAnalog.Rows.FrozenCount = 4;
         gridAnalog.EndUpdate(false);

         gridDigital.BeginUpdate();
         gridDigital.HideRows[0] = true;
         gridDigital.HideCols[0] = true;
         // The digital grid never shows the Formula ID column.
         gridDigital.HideCols[SYMB] = true;
         gridDigital.VMargin = 25;
         gridDigital.UseNewLayoutApproach = true;

         gridDigital.SetButtonBinding(4, 1, this, -1, eButton.CustomAddButton, ADD_DIGITAL);

         gridDigital.Rows.FrozenCount = 4;
         gridDigital.EndUpdate(false);
      }

      private void InitializeGridLiterals()
      {
         // Analog Grid
         gridAnalog.SetCellValue(1, 2, SR.Comtrade_AnalogDetails);
         // TSCA is column 13, the start of the row-1 cell that spans columns 13 and 14.
         gridAnalog.SetCellValue(1, TSCA, SR.Comtrade_FilesInfo);

         gridAnalog.SetCellValue(2, 2, SR.Comtrade_AnalogChnls);
         gridAnalog.SetCellValue(3, NUM, SR.Comtrade_ChanNo);
         gridAnalog.SetCellValue(3, NAM, SR.Comtrade_ComtradeChnl);
         gridAnalog.SetCellValue(3, SYMB, SR.Comtrade_FormulaID);
         gridAnalog.SetCellValue(3, PHA, SR.Comtrade_Phase);
         gridAnalog.SetCellValue(3, USE, SR.Comtrade_Use_In_Playback);
         gridAnalog.SetCellValue(3, SRC, SR.Comtrade_Source);
         // The ratio header in row 3 spans PRI and SEC, and row 4 below names each term.
         gridAnalog.SetCellValue(3, PRI, SR.Comtrade_XformerRatio);
         gridAnalog.SetCellValue(3, PS, SR.Comtrade_POverS);
         gridAnalog.SetCellValue(3, PMAX, SR.Comtrade_PrimMaxVal);
         gridAnalog.SetCellValue(3, SMAX, SR.Comtrade_SecondaryMaxVal);
         gridAnalog.SetCellValue(3, TSCA, SR.Comtrade_Test);
         gridAnalog.SetCellValue(4, PRI, SR.Comtrade_Primary);
         gridAnalog.SetCellValue(4, SEC, SR.Comtrade_Secondary);
         gridAnalog.SetCellValue(4, TSCA, SR.Comtrade_Scaling);
         gridAnalog.SetCellValue(4, TMAX, SR.Comtrade_Maximum);

         // Digital Grid
         gridDigital.SetCellValue(1, 2, SR.Comtrade_DigitalDetails);
         gridDigital.SetCellValue(2, 2, SR.Comtrade_DigitalChnls);
         // The digital grid gets no SYMB header, since that column is always hidden.
         gridDigital.SetCellValue(3, NUM, SR.Comtrade_Dig_ChanNo);
         gridDigital.SetCellValue(3, NAM, SR.Comtrade_Dig_ComtradeChnl);
         gridDigital.SetCellValue(3, PHA, SR.Comtrade_Phase);
         gridDigital.SetCellValue(3, USE, SR.Comtrade_Dig_Use_In_Playback);
         gridDigital.SetCellValue(3, OUTP, SR.Comtrade_Wired_Output);
         gridDigital.SetCellValue(3, NORM, SR.Comtrade_Normal_State);
      }

      private void InitializeLiterals()
      {
         // Replaces the designer's placeholder text. After the first show/hide click,
         // btnShowHideUnused_LinkClicked sets lnkShowHideUnused from other strings.
         lnkSelectAll.Text = SR.Comtrade_LnkSelectAll;
         lnkSelectNone.Text = SR.Comtrade_LnkSelectNone;
         lnkSelectAllAnalog.Text = SR.Comtrade_LnkSelectAllAnalog;
         lnkSelectNoneAnalog.Text = SR.Comtrade_LnkSelectNoneAnalog;
         lnkSelectAllDigital.Text = SR.Comtrade_LnkSelectAllDigital;
         lnkSelectNoneDigital.Text = SR.Comtrade_LnkSelectNoneDigital;
         lnkShowHideUnused.Text = SR.Comtrade_LnkShowHideUnused;
      }

      private void DoLayout()
      {
         // Analog Grid
         SuspendLayout();
         // Leave 10 px horizontally and 20 px below the grid. The grid is then centred, e.g. a max
         // width of 1200 and a grid width of 1000 gives Left = 100.
         int iMaxWidth = splitContainerAdv1.Panel1.Width - 10;
         // The width comes from the panel's Width, while the height comes from its client area
         // minus the grid's top offset.
         int iMaxHeight = splitContainerAdv1.Panel1.ClientRectangle.Height - gridAnalog.Top - 20;

         gridAnalog.FitExactWithinSize(new Size(iMaxWidth, iMaxHeight));
         // Integer division rounds the centring down. For example, a spare width of 101 gives Left
         // = 50.
         gridAnalog.Left = (iMaxWidth - gridAnalog.Width) / 2;

         // Digital Grid
         iMaxWidth = splitContainerAdv1.Panel2.ClientRectangle.Width - 10;
         iMaxHeight = splitContainerAdv1.Panel2.ClientRectangle.Height - gridDigital.Top - 20;

         gridDigital.FitExactWithinSize(new Size(iMaxWidth, iMaxHeight));
         // The digital grid is centred the same way within Panel2.
         gridDigital.Left = (iMaxWidth - gridDigital.Width) / 2;

         // Pass false so resuming does not force a layout pass; OnLayout calls DoLayout, so
         // forcing one here would re-enter this method.
         ResumeLayout(false);
      }

      #endregion

      private void ShowChannelInfo(string sMsg)
      {
         // The message box is owned by the dispatcher's main form and shows a single OK button.
         MessageBox.Show(Dispatcher.MainForm, sMsg, SR.Comtrade_ChannelInfoCaption,
                         MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
   }
}
