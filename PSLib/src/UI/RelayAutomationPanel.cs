/*
 * Shows the current relay's settings in a multi-column tree and its RCE communication parameters
 * in a bound grid, with Clear All, Read and Write header buttons. ResyncToModel takes the relay
 * from the dispatcher, rebuilds the tree, rebinds the grid cells and enables Clear All only when
 * the tree received at least one setting. Grid edits come back through CellChanged, which records
 * an undoable action and marks the model changed. Read and Write open one shared popup menu, and
 * the menu's parent item Tag records which button opened it. m_bSuppressLayout holds off DoLayout
 * until the panel is activated and while a resync runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using Strings = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	public partial class RelayAutomationPanel : PSLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Indexes into the popup menu's items; they must match the order in which
		/// BuildReadWriteMenu adds them. The separator is not an item, so Device is index 2.
		/// </summary>
		private const int RW_TEXTGLOBAL = 0;
		private const int RW_TEXTGROUP = 1;
		private const int RW_DEVICE = 2;
		private const int RW_VENDOR = 3;
		private const int RW_DEFAULTS = 4;

		#region Runtime UI
		// these UI elements are only created the first time they are needed
		private PopupMenu m_oMenuReadWrite;
		/// <summary>
		/// Reset by RebuildTree and set by FillNode when any setting row is added; ResyncToModel
		/// uses it to enable Clear All.
		/// </summary>
		private bool m_bHasSettings;
		/// <summary>
		/// Read and Write tag the header buttons; the other values tag the menu items and name the
		/// action chosen.
		/// </summary>
		private enum EButtonHint
		{
			Read,
			Write,
			CsvGlobal,
			CsvGroup,
			Relay,
			VendorFile,
			Definition
		}
		#endregion

		#region Public attributes and methods
		public void ShowStatus(string sText)
		{
			this.lblProgress.Text = sText;
			// Refresh repaints the label at once, so the text appears even while the UI thread
			// stays busy.
			this.lblProgress.Refresh();
		}

		public void ClearTrafficLog()
		{
		}

		public void LogTraffic(string sMessage)
		{
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Starts true so that DoLayout returns early until OnActivated or the end of ResyncToModel
		/// clears it.
		/// </summary>
		private bool m_bSuppressLayout = true;
		public RelayAutomationPanel()
		{
			// Must run first, because InitializeGrids and InitializeLiterals work on the controls
			// it creates.
			this.InitializeComponent();
			this.InitializeGrids();
			this.InitializeLiterals();

			this.lblProgress.Text = string.Empty;
			this.Dock = DockStyle.Fill;

			// header buttons
			this.HintControls = new Control[]
			{
				new HintPanelButton( Strings.RelaySettings_ClearAll, new EventHandler( this.btnClearAll_Click ) ),
				new HintPanelMultiButton( Strings.RelaySettings_Read, new EventHandler( this.btnReadWrite_Click ), EButtonHint.Read ),
				new HintPanelMultiButton( Strings.RelaySettings_Write, new EventHandler( this.btnReadWrite_Click ), EButtonHint.Write )
			};
		}
		#endregion

		#region Configuration
		/// <summary>
		/// Exposes the relay's zero-based group index as a one-based number: index 0 reads as 1,
		/// and setting 3 selects index 2.
		/// </summary>
		public int ActiveSettingsGroupNumber
		{
			get
			{
				return this.m_oRelay.ActiveSettingsGroupIndex + 1;
			}
			set
			{
				this.m_oRelay.SetActiveSettingsGroup( value - 1 );
			}
		}
		#endregion

		#region PersistentLeafPanel overrides
		protected override bool SupportsUndoRedo
		{
			get
			{
				return true;
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			this.ctrlTreeView.NodeStateImageList = Obsaro.Util.GeneralImagesHelper.SmallArrowsImageList;
			this.ctrlTreeView.DefaultExpandImageIndex = 1;
			// Image 1 of the small-arrows list marks expandable nodes and image 0 marks
			// collapsible ones.
			this.ctrlTreeView.DefaultCollapseImageIndex = 0;
		}

		public override void OnActivated()
		{
			base.OnActivated();
			this.m_bSuppressLayout = false;
		}

		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			this.DoLayout();
		}

		private void grid_SizeChanged( object sender, EventArgs e )
		{
			this.DoLayout();
		}

		private void splitContainer1_SplitterMoved( object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e )
		{
			this.DoLayout();
		}

		private void btnClearAll_Click( object sender, EventArgs e )
		{
			if ( DialogResult.Yes == MessageBox.Show( this.Dispatcher.MainForm,
				Strings.RelaySettings_Confirm,
				CysaRo.LocalizedStrings.SR.Confirm,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Hand ) )
			{
				// Runs only after the user confirms with Yes; passing true to NotifyModelChanged
				// marks a change that is not tied to a single cell edit.
				this.m_oRelay.ClearAllSettings( true );

				this.NotifyModelChanged( true );
			}
		}

		private void btnReadWrite_Click( object oSender, EventArgs e )
		{
			// The menu is built on the first click and reused afterwards.
			if ( null == this.m_oMenuReadWrite )
			{
				this.BuildReadWriteMenu();
			}

			Control oHintButton = (Control)oSender;
			// The button's Tag holds the EButtonHint given in the constructor, so one handler
			// serves both Read and Write.
			EButtonHint eButton = (EButtonHint)oHintButton.Tag;

			ParentBarItem oParent = this.m_oMenuReadWrite.ParentBarItem;
			oParent.Tag = eButton;
			// Read hides the two CSV items and shows Defaults; Write does the reverse. Device and
			// Vendor stay visible for both.
			oParent.Items[RW_TEXTGLOBAL].Visible = EButtonHint.Read != eButton;
			oParent.Items[RW_TEXTGROUP].Visible = EButtonHint.Read != eButton;
			oParent.Items[RW_DEFAULTS].Visible = EButtonHint.Read == eButton;

			// Rewritten on every show because the menu was built with group 0; active index 1
			// gives the text for group 2.
			oParent.Items[RW_TEXTGROUP].Text = Strings.RelaySettings_TextGroup( this.m_oRelay.ActiveSettingsGroupIndex + 1 );

			this.m_oMenuReadWrite.Show( oHintButton, new Point( 0, oHintButton.Height ) );
		}
		#endregion

		#region IUndoableResyncable Members
		protected override void ResyncToModel()
		{
			this.m_bSuppressLayout = true;

			// When the dispatcher now holds a different relay object, the undo/redo history is
			// cleared so that actions recorded against the old relay are dropped.
			if ( this.m_oRelay != this.PSDispatcher.Relay )
			{
				this.ResetActionStacks();
			}

			this.m_oRelay = this.PSDispatcher.Relay;

			this.RebuildTree();

			this.ResyncSingleGridToModel( this.gridRceComms, false );

			// Index 0 is the Clear All button created first in the constructor.
			this.HintControls[0/*btnClearAll*/].Enabled = this.m_bHasSettings;

			this.m_bSuppressLayout = false;

			this.DoLayout();
		}

		/// <summary>
		/// Ignores its parameters and always binds column 2 of rows 2 to 4 in gridRceComms to the
		/// relay's three RCE members. It passes this panel, which implements ICellChangeListener.
		/// </summary>
		protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths )
		{
			this.gridRceComms.SetTextBinding( 2, 2, this, null, this.m_oRelay, "RCE_CommType" );
			this.gridRceComms.SetTextBinding( 3, 2, this, null, this.m_oRelay, "RCE_CommParm1" );
			this.gridRceComms.SetTextBinding( 4, 2, this, null, this.m_oRelay, "RCE_CommParm2" );
		}
		#endregion

		#region ICellChangedListener Members
		public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixColumn,
			object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue )
		{
			// The action stores the old value, so an undo can write it back to the same cell and
			// data member.
			UndoRedoAction oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn,
				oDataSource, sDataMember, oOldValue );
			this.DoAction( oAction );

			this.NotifyModelChanged( false );
		}
		#endregion

		#region Internal implementation
		private void RebuildTree()
		{
			this.ctrlTreeView.Nodes.Clear();
			this.m_bHasSettings = false;

			string oRelayType = this.m_oRelay.OldNameplates.Relay.ModelNumber;
			// Falls back to the localized generic relay name when the nameplate has a null or
			// empty model number.
			if ( String.IsNullOrEmpty( oRelayType ) )
			{
				oRelayType = Obsaro.F6.LocalizedStrings.SR.EModelType_Relay;
			}

			var root = this.ctrlTreeView.Root.Nodes.Add( oRelayType );
			FillNode( root, this.m_oRelay.Settings.Root );
		}

		/// <summary>
		/// Adds child nodes first, then this node's setting rows, so settings follow the subgroups.
		/// A child that is not ControlledByRCE is skipped together with its whole subtree.
		/// </summary>
		private void FillNode( TreeNodeAdv oTreeNode, Obsaro.F6.Model.SettingsNode oParent )
		{
			// recursive for its children
			foreach ( Obsaro.F6.Model.SettingsNode child in oParent.Children )
			{
				if ( child.ControlledByRCE )
				{
					var item = oTreeNode.Nodes.Add( child.Name );
					FillNode( item, child );
				}
			}

			// fill in setting values for this node
			if ( oParent.ControlledByRCE )
			{
				foreach ( Obsaro.F6.Model.Setting setting in oParent.Settings )
				{
					// Each row shows the symbol (empty when null) in the first column, then the
					// value and the comment as sub-items.
					var item = oTreeNode.Nodes.Add( setting.Symbol ?? String.Empty );
					item.SubItems.Add( new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem( setting.Value ) );
					item.SubItems.Add( new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem( setting.Comment ) );
					this.m_bHasSettings = true;
				}
			}
		}

		private void InitializeGrids()
		{
			this.gridRceComms.BeginUpdate();

			// Hides header row 0 and header column 0, so the visible cells start at (1,1).
			this.gridRceComms.HideRows[0] = this.gridRceComms.HideCols[0] = true;
			// makes it easier to make the grids the same size
			this.gridRceComms.ForceGridToExactSize = true;

			this.gridRceComms.EndUpdate();
		}

		private void InitializeLiterals()
		{
			// Replaces the designer placeholder text with localized titles. The fourth tree column
			// keeps its designer text.
			this.gridRceComms.SetCellValue( 1, 1, Strings.DeviceParmPnl_RceTitle );
			this.gridRceComms.SetCellValue( 2, 1, Strings.DeviceParmPnl_RceType );

			this.ctrlTreeView.Columns[0].Text = Strings.RelaySettings_Name;
			this.ctrlTreeView.Columns[1].Text = Strings.RelaySettings_Value;
			this.ctrlTreeView.Columns[2].Text = Strings.RelaySettings_Comments;
		}

		private void ImportCsv( bool bReadIntoGlobal )
		{
			using ( SettingsImportOptionsDialog dlg = new SettingsImportOptionsDialog() )
			{
				dlg.Delimiter = EDelimiter.Comma;
				if ( DialogResult.OK == dlg.ShowDialog( this.TopLevelControl ) )
				{
					// An index of -1 reads into the global settings; otherwise the active group's
					// zero-based index is passed.
					this.PSDispatcher.ReadSettingsFile( dlg, bReadIntoGlobal ? -1 : this.m_oRelay.ActiveSettingsGroupIndex );
					this.NotifyModelChanged( true );
				}
			}
		}

		private void RunUserScript()
		{
			this.Cursor = Cursors.WaitCursor;
			// Disabling the top-level control blocks input while the scripts compile and the bound
			// method runs.
			this.TopLevelControl.Enabled = false;

			// build C# code from user code
			this.PSDispatcher.CompileScripts( this.lblProgress );
			// CompileScripts writes its progress to lblProgress, which is cleared before
			// execution.
			this.lblProgress.Text = String.Empty;

			// run assigned method
			this.PSDispatcher.ExecuteBinding( this.m_oRelay.OnUserSettingsButtonBinding, this.m_oRelay.FormulaContext, false, true );

			this.TopLevelControl.Enabled = true;
			this.Cursor = Cursors.Default;

			this.NotifyModelChanged( true );
		}

		private void BuildReadWriteMenu()
		{
			ParentBarItem oParent = MenuHelper.CreateParentItem( String.Empty );

			MenuHelper.AddItem( oParent, Strings.RelaySettings_TextGlobal, menuReadWrite_Clicked, EButtonHint.CsvGlobal );
			MenuHelper.AddItem( oParent, Strings.RelaySettings_TextGroup( 0 ), menuReadWrite_Clicked, EButtonHint.CsvGroup );
			// Items.Count is 2 at this point, so the separator falls between the CSV items and
			// Device.
			oParent.SeparatorIndices.Add( oParent.Items.Count );
			MenuHelper.AddItem( oParent, Strings.RelaySettings_Device, menuReadWrite_Clicked, EButtonHint.Relay );
			MenuHelper.AddItem( oParent, Strings.RelaySettings_Vendor, menuReadWrite_Clicked, EButtonHint.VendorFile );
			MenuHelper.AddItem( oParent, Strings.RelaySettings_Defaults, menuReadWrite_Clicked, EButtonHint.Definition );

			this.m_oMenuReadWrite = new PopupMenu();
			this.m_oMenuReadWrite.ParentBarItem = oParent;
		}

		private void menuReadWrite_Clicked( object oSender, EventArgs e )
		{
			BarItem oItem = (BarItem)oSender;
			EButtonHint eAction = (EButtonHint)oItem.Tag;
			// The parent item's Tag is set by btnReadWrite_Click before the menu is shown.
			EButtonHint eButton = (EButtonHint)( this.m_oMenuReadWrite.ParentBarItem.Tag );
			if ( EButtonHint.Read == eButton )
			{
			}
			else
			{
				switch ( eAction )
				{
					case EButtonHint.CsvGlobal:
						// true exports the global settings and false exports the active group.
						this.PSDispatcher.ExportCsv( true );
						break;
					case EButtonHint.CsvGroup:
						this.PSDispatcher.ExportCsv( false );
						break;
				}
			}
		}

		private void DoLayout()
		{
			// Called from OnLayout, grid resizes and splitter moves, so this check stops layout
			// work during construction and resync.
			if ( m_bSuppressLayout )
			{
				return;
			}
		}
		#endregion
	}
}
