using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using LC = Obsaro.PSLib.LocalizedStrings.SR;
using LCshared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The Tools tab that edits the time characteristics of the library: the characteristics of
	/// one time function family by family, with the menu that adds, copies, moves, renames,
	/// deletes and imports them and opens the families and equations dialogs; the selected one's
	/// details, limits and table, and its plot at the time dials to plot.
	/// </summary>
	public class TimeCharacteristicsEditorPanel : PSLeafPanelBase, ICellChangeListener
	{
		private enum EMenu { Add, Copy, Move, Rename, Delete, EditFamilies, EditFormula, ImportChar, ImportTable, AddRow, AddColumn, DeleteRow, DeleteColumn }

		private const string PLOT = "Plot";
		private const int s_ixRow1stTable = 4;

		private ETimeFunction m_eTimeFunction;
		private TimeCharacteristic m_oCharacteristic;
		private string m_sFamily;
		private bool m_bResyncing;
		private int m_ixTableRow;
		private int m_ixTableCol;

		private BoundGrid m_oGridFunction;
		private TreeView m_oTree;
		private BoundGrid m_oGridDetails;
		private BoundGrid m_oGridLimits;
		private BoundGrid m_oGridTable;
		private GRTPointsPlot m_oPlot;
		private PopupMenu m_oMenu;
		private ParentBarItem m_oEditTableItem;

		public TimeCharacteristicsEditorPanel()
		{
			m_oGridFunction = NewGrid(2, 1);
			m_oGridFunction.Size = new Size(250, 30);
			m_oGridFunction.ColWidths[1] = 80;
			m_oGridFunction.ColWidths[2] = 160;
			m_oGridFunction[1, 1].Text = LC.CharEdit_Function;
			m_oGridFunction.SetCellReadOnly(1, 1, true);
			m_oGridFunction.SetEnumBinding(1, 2, this, null, this, "TimeFunction", Obsaro.F6.F6Shared.Localizer, typeof(ETimeFunction));

			m_oTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
			m_oTree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
			m_oTree.MouseUp += new MouseEventHandler(tree_MouseUp);
			m_oTree.AfterLabelEdit += new NodeLabelEditEventHandler(tree_AfterLabelEdit);

			Panel oLeft = new Panel { Dock = DockStyle.Left, Width = 260, Padding = new Padding(0, 35, 0, 0) };
			oLeft.Controls.Add(m_oTree);
			oLeft.Controls.Add(m_oGridFunction);

			m_oGridDetails = NewGrid(2, 1);
			m_oGridDetails.Location = new Point(5, 5);
			m_oGridDetails.ColWidths[1] = 140;
			m_oGridDetails.ColWidths[2] = 260;
			m_oGridDetails.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, 2));
			m_oGridDetails.SetBaseStyle(1, 1, EGridBaseStyle.TableBanner);

			m_oGridLimits = NewGrid(3, 1);
			m_oGridLimits.ColWidths[1] = 200;
			m_oGridLimits.ColWidths[2] = m_oGridLimits.ColWidths[3] = 100;
			m_oGridLimits.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, 3));
			m_oGridLimits.SetBaseStyle(1, 1, EGridBaseStyle.TableBanner);

			m_oGridTable = NewGrid(2, 1);
			m_oGridTable.DefaultColWidth = 70;
			m_oGridTable.PopupContextMenuCreated += new PopupContextMenuCreatedEventHandler(gridTable_PopupContextMenuCreated);

			Panel oMiddle = new Panel { Dock = DockStyle.Left, Width = 430, AutoScroll = true };
			oMiddle.Controls.AddRange(new Control[] { m_oGridDetails, m_oGridLimits, m_oGridTable });

			m_oPlot = new GRTPointsPlot(GRTPointsPlot.EPlotUsage.CharacteristicLibrary) { Dock = DockStyle.Fill, Visible = false };
			m_oPlot.PlotLabel.Visible = false;

			Controls.Add(m_oPlot);
			Controls.Add(oMiddle);
			Controls.Add(oLeft);

			BuildMenus();
		}

		/// <summary>
		/// The time function whose characteristics are shown.
		/// </summary>
		public ETimeFunction TimeFunction
		{
			get { return m_eTimeFunction; }
			set { m_eTimeFunction = value; }
		}

		private static CharacteristicLibrary Library
		{
			get { return DeviceFunctionBase.CharacteristicsLibrary; }
		}

		private static BoundGrid NewGrid(int icCols, int icRows)
		{
			BoundGrid oGrid = new BoundGrid();
			((System.ComponentModel.ISupportInitialize)oGrid).BeginInit();
			oGrid.ColCount = icCols;
			oGrid.RowCount = icRows;
			oGrid.DefaultRowHeight = 23;
			oGrid.HideCols[0] = oGrid.HideRows[0] = true;
			oGrid.Properties.BackgroundColor = Color.AliceBlue;
			((System.ComponentModel.ISupportInitialize)oGrid).EndInit();
			return oGrid;
		}

		private void BuildMenus()
		{
			EventHandler oHlr = new EventHandler(menuItem_Click);
			ParentBarItem oRoot = new ParentBarItem();
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuAdd, oHlr, EMenu.Add));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuCopy, oHlr, EMenu.Copy));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuMove, oHlr, EMenu.Move));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuRename, oHlr, EMenu.Rename));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuDelete, oHlr, EMenu.Delete));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuEditFamilies, oHlr, EMenu.EditFamilies));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuEditFormula, oHlr, EMenu.EditFormula));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuImportChar, oHlr, EMenu.ImportChar));
			oRoot.Items.Add(MenuHelper.CreateItem(LC.CharEdit_menuImportTable, oHlr, EMenu.ImportTable));
			m_oEditTableItem = MenuHelper.CreateParentItem(LC.TableChar_menuEditTable);
			AddTableItems(m_oEditTableItem, oHlr);
			oRoot.Items.Add(m_oEditTableItem);
			oRoot.SeparatorIndices.Add(5);
			oRoot.SeparatorIndices.Add(7);
			oRoot.BeforePopup += new System.ComponentModel.CancelEventHandler(menu_BeforePopup);
			m_oMenu = new PopupMenu() { ParentBarItem = oRoot };
		}

		private static void AddTableItems(ParentBarItem oParent, EventHandler oHlr)
		{
			MenuHelper.AddItem(oParent, LC.TableChar_menuAddRow, oHlr, EMenu.AddRow);
			MenuHelper.AddItem(oParent, LC.TableChar_menuAddColumn, oHlr, EMenu.AddColumn);
			MenuHelper.AddItem(oParent, LC.TableChar_menuDeleteRow, oHlr, EMenu.DeleteRow);
			MenuHelper.AddItem(oParent, LC.TableChar_menuDeleteColumn, oHlr, EMenu.DeleteColumn);
		}

		#region Resync

		protected override void ResyncToModel()
		{
			m_bResyncing = true;
			CharacteristicLibrary oLibrary = Library;
			// another library opened, or the characteristic deleted or of another function
			if (m_oCharacteristic != null && (oLibrary == null || !oLibrary.Characteristics.Contains(m_oCharacteristic) || m_oCharacteristic.TimeFunction != (ECharacteristic)m_eTimeFunction))
				m_oCharacteristic = null;

			m_oGridFunction.RefreshBinding(1, 2);
			m_oTree.BeginUpdate();
			m_oTree.Nodes.Clear();
			TreeNode oSelected = null;
			if (oLibrary != null)
			{
				foreach (CharacteristicFamily oFamily in oLibrary.CharacteristicFamilies)
				{
					TreeNode oFamilyNode = m_oTree.Nodes.Add(oFamily.Name);
					oFamilyNode.Tag = oFamily.Name;
					if (oSelected == null && string.Equals(oFamily.Name, m_sFamily, StringComparison.CurrentCultureIgnoreCase))
						oSelected = oFamilyNode;
					foreach (TimeCharacteristic oChar in oLibrary.FindCharacteristicsInFamily((ECharacteristic)m_eTimeFunction, oFamily.Name).OfType<TimeCharacteristic>())
					{
						TreeNode oNode = oFamilyNode.Nodes.Add(oChar.Name);
						oNode.Tag = oChar;
						if (oChar == m_oCharacteristic)
							oSelected = oNode;
					}
				}
			}
			m_oTree.ExpandAll();
			m_oTree.SelectedNode = oSelected;
			m_oTree.EndUpdate();
			m_bResyncing = false;
			ResyncCharacteristic();
		}

		/// <summary>
		/// The selected characteristic's grids and plot.
		/// </summary>
		private void ResyncCharacteristic()
		{
			ResyncDetails();
			ResyncLimits();
			ResyncTable();
			ResyncPlot();
		}

		private int AddRow(BoundGrid oGrid, string sLabel)
		{
			int ixRow = ++oGrid.RowCount;
			oGrid[ixRow, 1].Text = sLabel;
			oGrid.SetCellReadOnly(ixRow, 1, true);
			return ixRow;
		}

		private void ResyncDetails()
		{
			TimeCharacteristic oChar = m_oCharacteristic;
			m_oGridDetails.BeginUpdate();
			m_oGridDetails.RowCount = 1;
			m_oGridDetails[1, 1].Text = oChar == null ? LC.CharEdit_NoCharFound : LC.CharEdit_Editing(oChar.Family, oChar.Name);
			if (oChar != null)
			{
				m_oGridDetails.SetCellValue(AddRow(m_oGridDetails, LC.CharEdit_Family), 2, oChar.Family);
				m_oGridDetails.SetCellValue(AddRow(m_oGridDetails, LC.CharEdit_Characteristic), 2, oChar.Name);
				m_oGridDetails.SetCellReadOnly(GridRangeInfo.Cells(2, 2, 3, 2), true);
				m_oGridDetails.SetTextBinding(AddRow(m_oGridDetails, LC.CharEdit_Lookup), 2, this, null, oChar, "LookupLabel");
				int ixLocked = AddRow(m_oGridDetails, LC.CharEdit_Locked);
				m_oGridDetails.SetCheckBoxBinding(ixLocked, 2, this, null, oChar, "Locked");
				m_oGridDetails.SetCellReadOnly(ixLocked, 2, true);
				m_oGridDetails.SetTextBinding(AddRow(m_oGridDetails, LC.CharEdit_InstructionLeaflet), 2, this, null, oChar, "Leaflet");

				FormulaTimeCharacteristic oFormula = oChar as FormulaTimeCharacteristic;
				if (oFormula != null)
				{
					StringCollection cEquations = new StringCollection();
					foreach (Equation oEq in Library.Equations)
					{
						if (oEq.Characteristic == oChar.TimeFunction)
							cEquations.Add(oEq.Name);
					}
					int ixRow = AddRow(m_oGridDetails, LC.CharEdit_Formula_Formula);
					m_oGridDetails.SetBaseStyle(ixRow, 2, EGridBaseStyle.EnumCell);
					m_oGridDetails.SetChoiceListBinding(ixRow, 2, this, null, oFormula, "EquationName", cEquations);
					m_oGridDetails.SetCellTipText(ixRow, 2, LC.CharEdit_PickFormula_TT);
					Equation oEquation = Library.FindEquationByName(oChar.TimeFunction, oFormula.EquationName);
					ixRow = AddRow(m_oGridDetails, LC.CharEdit_Formula_Details);
					m_oGridDetails.SetCellValue(ixRow, 2, oEquation == null ? string.Empty : oEquation.Formula);
					m_oGridDetails.SetCellReadOnly(ixRow, 2, true);
					if (oFormula.ParameterValues.Count > 0)
					{
						ixRow = AddRow(m_oGridDetails, LC.CharEdit_Formula_Constants);
						m_oGridDetails[ixRow, 2].Text = LC.CharEdit_Formula_Values;
						m_oGridDetails.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(ixRow, 1, ixRow, 2));
						foreach (ParameterValue oParam in oFormula.ParameterValues)
							m_oGridDetails.SetDecimalBinding(AddRow(m_oGridDetails, oParam.Name), 2, this, null, oParam, "Value", "0.#####");
					}
				}
				if (oChar.Locked)
					m_oGridDetails.SetCellReadOnly(GridRangeInfo.Cells(2, 2, m_oGridDetails.RowCount, 2), true);
			}
			m_oGridDetails.EndUpdate(true);
		}

		private void ResyncLimits()
		{
			TimeCharacteristic oChar = m_oCharacteristic;
			m_oGridLimits.Visible = oChar != null;
			if (oChar == null)
				return;
			m_oGridLimits.Top = m_oGridDetails.Bottom + 10;
			m_oGridLimits.BeginUpdate();
			m_oGridLimits.RowCount = 1;
			m_oGridLimits[1, 1].Text = LC.CharEdit_Limits_Title;
			int ixRow = AddRow(m_oGridLimits, string.Empty);
			m_oGridLimits[ixRow, 2].Text = LC.CharEdit_Limits_Min;
			m_oGridLimits[ixRow, 3].Text = LC.CharEdit_Limits_Max;
			m_oGridLimits.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(ixRow, 1, ixRow, 3));

			FormulaTimeCharacteristic oFormula = oChar as FormulaTimeCharacteristic;
			if (oFormula != null)
			{
				// no limit is the sentinel Double.MinValue, shown and typed as "*"
				ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_TimeDial);
				m_oGridLimits.SetDecimalBinding(ixRow, 2, this, null, oFormula, "TimeDialMin", "0.###");
				m_oGridLimits.SetDecimalBinding(ixRow, 3, this, null, oFormula, "TimeDialMax", "0.###");
				m_oGridLimits.SetDecimalBinding(AddRow(m_oGridLimits, LC.CharEdit_Limits_DefTimeDial), 2, this, null, oFormula, "TimeDialDefault", "0.###");
				m_oGridLimits.SetDecimalBinding(AddRow(m_oGridLimits, LC.CharEdit_CharEdit_Limits_DefMinTime), 2, this, null, oFormula, "DefMinTimeStartsAt", "0.###");
			}
			else
			{
				// a table's limits are its time dials and tap values
				TableTimeCharacteristic oTable = (TableTimeCharacteristic)oChar;
				ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_TimeDial);
				if (oTable.TimeDialValues.Count > 0)
				{
					m_oGridLimits.SetCellValue(ixRow, 2, oTable.TimeDialValues.Min());
					m_oGridLimits.SetCellValue(ixRow, 3, oTable.TimeDialValues.Max());
				}
				ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_TapVal);
				if (oTable.Rows.Count > 0)
				{
					m_oGridLimits.SetCellValue(ixRow, 2, oTable.Rows.Min(r => r.TapValue));
					m_oGridLimits.SetCellValue(ixRow, 3, oTable.Rows.Max(r => r.TapValue));
				}
				ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_DefTimeDial);
				if (oTable.DefaultTimeDial != Double.MinValue)
					m_oGridLimits.SetCellValue(ixRow, 2, oTable.DefaultTimeDial);
				m_oGridLimits.SetCellReadOnly(GridRangeInfo.Cells(3, 2, ixRow, 3), true);
			}

			ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_Plotting);
			m_oGridLimits[ixRow, 2].Text = LC.CharEdit_Limits_PlotTimeDial;
			m_oGridLimits[ixRow, 3].Text = LC.CharEdit_PlotTimeDial;
			m_oGridLimits.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(ixRow, 1, ixRow, 3));
			// the flags are not saved; a read characteristic plots its first time dial
			if (oChar.PlotOnFlag == null)
				oChar.PlotOnFlag = new List<bool>();
			while (oChar.PlotOnFlag.Count < oChar.PlotValues.Count)
				oChar.PlotOnFlag.Add(oChar.PlotOnFlag.Count == 0);
			for (int i = 0; i < oChar.PlotValues.Count; i++)
			{
				ixRow = AddRow(m_oGridLimits, LC.CharEdit_Limits_Plot(i + 1));
				m_oGridLimits.SetDecimalBinding(ixRow, 2, this, PLOT, oChar.PlotValues, i.ToString(), "0.###");
				m_oGridLimits.SetCheckBoxBinding(ixRow, 3, this, PLOT, oChar.PlotOnFlag, i.ToString());
			}
			if (oChar.Locked)
				m_oGridLimits.SetCellReadOnly(GridRangeInfo.Cells(3, 2, m_oGridLimits.RowCount, 2), true);
			m_oGridLimits.EndUpdate(true);
		}

		private void ResyncTable()
		{
			TableTimeCharacteristic oTable = m_oCharacteristic as TableTimeCharacteristic;
			m_oGridTable.Visible = oTable != null;
			if (oTable == null)
				return;
			m_oGridTable.Top = m_oGridLimits.Bottom + 10;
			int icCols = oTable.TimeDialValues.Count;
			m_oGridTable.BeginUpdate();
			m_oGridTable.RowCount = 1;
			m_oGridTable.ColCount = 1 + Math.Max(icCols, 1);
			m_oGridTable.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, m_oGridTable.ColCount));
			m_oGridTable[1, 1].Text = LC.CharEdit_Tabular_TimeDefs;
			m_oGridTable.SetBaseStyle(1, 1, EGridBaseStyle.TableBanner);
			int ixRow = AddRow(m_oGridTable, string.Empty);
			m_oGridTable.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, m_oGridTable.ColCount));
			m_oGridTable[ixRow, 2].Text = LC.CharEdit_Tabular_TimeDial;
			m_oGridTable.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(ixRow, 1, ixRow, m_oGridTable.ColCount));
			ixRow = AddRow(m_oGridTable, LC.CharEdit_Tabular_TapVal);
			m_oGridTable.SetBaseStyle(ixRow, 1, EGridBaseStyle.ColumnHeader2);
			for (int ixCol = 0; ixCol < icCols; ixCol++)
				m_oGridTable.SetDecimalBinding(ixRow, ixCol + 2, this, null, oTable.TimeDialValues, ixCol.ToString(), "0.###");
			foreach (TableRow oRow in oTable.Rows)
			{
				ixRow = ++m_oGridTable.RowCount;
				m_oGridTable.SetDecimalBinding(ixRow, 1, this, null, oRow, "TapValue", "0.###");
				for (int ixCol = 0; ixCol < oRow.Values.Count && ixCol < icCols; ixCol++)
					m_oGridTable.SetDecimalBinding(ixRow, ixCol + 2, this, null, oRow.Values, ixCol.ToString(), "0.###");
			}
			if (oTable.Locked)
				m_oGridTable.SetCellReadOnly(GridRangeInfo.Cells(3, 1, m_oGridTable.RowCount, m_oGridTable.ColCount), true);
			m_oGridTable.EndUpdate(true);
		}

		/// <summary>
		/// The characteristic at each time dial to plot, from a tap value of 1 on.
		/// </summary>
		private void ResyncPlot()
		{
			TimeCharacteristic oChar = m_oCharacteristic;
			m_oPlot.Visible = oChar != null;
			if (oChar == null)
				return;
			TimeFaultSpec oFault = new TimeFaultSpec();
			for (int i = 0; i < oChar.PlotValues.Count; i++)
			{
				if (!oChar.PlotOnFlag[i] || oChar.PlotValues[i] <= 0)
					continue;
				TimeCharacteristicElement oElement = new TimeCharacteristicElement();
				oElement.TimeCharacteristic = oChar;
				oElement.PickupSetting.CurrentValue = 1;
				oElement.CharacteristicMultiplier.CurrentValue = 1;
				oElement.TimeDialSetting.CurrentValue = oChar.PlotValues[i];
				oElement.UpdateEquation(oChar.TimeFunction);
				(oChar.IsUnder ? oFault.UnderTimeElements : oFault.OverTimeElements).Add(oElement);
			}
			EFunctionType eType = FunctionType(m_eTimeFunction);
			LocalPlotSettings oSettings = new LocalPlotSettings();
			oSettings.Initialize(eType);
			m_oPlot.FunctionType = eType;
			m_oPlot.UseUnderXxFunction = oChar.IsUnder;
			m_oPlot.LocalPlotSettings = oSettings;
			m_oPlot.Fault = oFault;
			m_oPlot.UpdateAll();
		}

		private static EFunctionType FunctionType(ETimeFunction eFunction)
		{
			switch (eFunction)
			{
				case ETimeFunction.Overcurrent: return EFunctionType.Current;
				case ETimeFunction.OverVoltage:
				case ETimeFunction.UnderVoltage: return EFunctionType.Voltage;
				case ETimeFunction.VperHz: return EFunctionType.VperHz;
				default: return EFunctionType.Frequency;
			}
		}

		#endregion

		#region Tree and menus

		private void tree_AfterSelect(object oSender, TreeViewEventArgs e)
		{
			if (m_bResyncing)
				return;
			m_oCharacteristic = e.Node.Tag as TimeCharacteristic;
			m_sFamily = m_oCharacteristic != null ? m_oCharacteristic.Family : (string)e.Node.Tag;
			ResyncCharacteristic();
		}

		private void tree_MouseUp(object oSender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			TreeNode oNode = m_oTree.GetNodeAt(e.Location);
			if (oNode != null)
				m_oTree.SelectedNode = oNode;
			m_oMenu.Show(m_oTree, e.Location);
		}

		/// <summary>
		/// The table's rows and columns are added and deleted from its grid's menu.
		/// </summary>
		private void gridTable_PopupContextMenuCreated(object oSender, PopupContextMenuCreatedEventArgs e)
		{
			if (m_oCharacteristic == null || m_oCharacteristic.Locked)
				return;
			m_ixTableRow = e.Row;
			m_ixTableCol = e.Col;
			AddTableItems(e.Menu.ParentBarItem, new EventHandler(menuItem_Click));
		}

		private void menu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
		{
			bool bChar = m_oCharacteristic != null;
			bool bUnlocked = bChar && !m_oCharacteristic.Locked;
			bool bTable = bUnlocked && m_oCharacteristic is TableTimeCharacteristic;
			foreach (BarItem oItem in m_oMenu.ParentBarItem.Items)
			{
				if (oItem.Tag is EMenu)
				{
					switch ((EMenu)oItem.Tag)
					{
						case EMenu.Copy:
						case EMenu.Move: oItem.Enabled = bChar; break;
						case EMenu.Rename:
						case EMenu.Delete: oItem.Enabled = bUnlocked; break;
						case EMenu.ImportTable: oItem.Enabled = bTable; break;
					}
				}
			}
			m_oEditTableItem.Visible = bTable;
			// from the tree, rows and columns are added and deleted at the table's end
			if (bTable)
			{
				m_ixTableRow = s_ixRow1stTable - 1 + ((TableTimeCharacteristic)m_oCharacteristic).Rows.Count;
				m_ixTableCol = 1 + ((TableTimeCharacteristic)m_oCharacteristic).TimeDialValues.Count;
			}
		}

		private void menuItem_Click(object oSender, EventArgs e)
		{
			switch ((EMenu)((BarItem)oSender).Tag)
			{
				case EMenu.Add: AddCharacteristic(); break;
				case EMenu.Copy: MoveCopyCharacteristic(false); break;
				case EMenu.Move: MoveCopyCharacteristic(true); break;
				case EMenu.Rename:
					m_oTree.LabelEdit = true;
					m_oTree.SelectedNode.BeginEdit();
					break;
				case EMenu.Delete:
					Library.Characteristics.Remove(m_oCharacteristic);
					m_oCharacteristic = null;
					CharacteristicsChanged();
					break;
				case EMenu.EditFamilies: EditFamilies(); break;
				case EMenu.EditFormula:
					using (CharacteristicsEditEquationsDlg oDlg = new CharacteristicsEditEquationsDlg(m_eTimeFunction))
					{
						oDlg.ShowDialog(TopLevelControl);
						if (oDlg.CharacteristicChanged)
							CharacteristicsChanged();
					}
					break;
				case EMenu.ImportChar: ImportCharacteristics(); break;
				case EMenu.ImportTable: ImportTable(); break;
				default: EditTable((EMenu)((BarItem)oSender).Tag); break;
			}
		}

		private void CharacteristicsChanged()
		{
			PSDispatcher.NotifyCharacteristicsModelChanged(false);
			ResyncToModel();
		}

		private void AddCharacteristic()
		{
			string sFamily = m_sFamily;
			if (sFamily == null && Library.CharacteristicFamilies.Count > 0)
				sFamily = Library.CharacteristicFamilies[0].Name;
			using (AddCharacteristicDialog oDlg = new AddCharacteristicDialog(this, m_eTimeFunction, Library.CharacteristicFamilies, sFamily))
			{
				if (oDlg.ShowDialog(TopLevelControl) != DialogResult.OK)
					return;
				Library.Characteristics.Add(oDlg.NewCharacteristic);
				m_oCharacteristic = oDlg.NewCharacteristic;
			}
			CharacteristicsChanged();
		}

		/// <summary>
		/// Moves or copies the selected characteristic to a family the user picks. A locked one is
		/// not moved; one of the same name in the family is overwritten when the user agrees,
		/// unless it is locked. A copy into its own family takes a name of its own.
		/// </summary>
		private void MoveCopyCharacteristic(bool bMove)
		{
			TimeCharacteristic oChar = m_oCharacteristic;
			if (bMove && oChar.Locked)
			{
				MessageBox.Show(TopLevelControl, LC.CharEdit_MoveCopyLockedChar(oChar.Name, oChar.Family), LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string sFamily;
			using (CharacteristicQueryFamilyDlg oDlg = new CharacteristicQueryFamilyDlg(bMove ? CharacteristicQueryFamilyDlg.EUsage.MoveTo : CharacteristicQueryFamilyDlg.EUsage.CopyTo))
			{
				if (oDlg.ShowDialog(TopLevelControl) != DialogResult.OK)
					return;
				sFamily = oDlg.Family;
			}
			bool bSameFamily = oChar.IsInFamily(sFamily);
			if (bMove && bSameFamily)
			{
				MessageBox.Show(TopLevelControl, LC.CharEdit_MoveCopySameFamily, LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (!bSameFamily && !MakeRoom(oChar.Name, sFamily))
				return;
			if (!bMove)
			{
				oChar = (TimeCharacteristic)oChar.Clone();
				oChar.Locked = false;
				if (bSameFamily)
				{
					oChar.Name = Library.UniqueAlternateName(oChar.TimeFunction, sFamily, oChar.Name);
					oChar.LookupLabel = null;
				}
				Library.Characteristics.Add(oChar);
			}
			oChar.Family = sFamily;
			m_oCharacteristic = oChar;
			CharacteristicsChanged();
		}

		/// <summary>
		/// Removes the characteristic of the name in the family, when the user agrees to
		/// overwrite it; false when it is kept.
		/// </summary>
		private bool MakeRoom(string sName, string sFamily)
		{
			TimeCharacteristic oExisting = Library.FindTimeCharacteristicByName<TimeCharacteristic>(m_eTimeFunction, sName, sFamily);
			if (oExisting == null)
				return true;
			if (oExisting.Locked)
			{
				MessageBox.Show(TopLevelControl, LC.CharEdit_MoveCopyLockedChar(sName, sFamily), LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (MessageBox.Show(TopLevelControl, LC.CharEdit_MoveCopyOverwriteChar(sName, sFamily), LCshared.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			Library.Characteristics.Remove(oExisting);
			return true;
		}

		private void tree_AfterLabelEdit(object oSender, NodeLabelEditEventArgs e)
		{
			m_oTree.LabelEdit = false;
			TimeCharacteristic oChar = e.Node.Tag as TimeCharacteristic;
			if (oChar == null || e.Label == null || e.Label.Trim() == oChar.Name)
			{
				e.CancelEdit = true;
				return;
			}
			string sName = e.Label.Trim();
			if (sName.Length == 0 || Library.FindTimeCharacteristicByName<Characteristic>(m_eTimeFunction, sName, oChar.Family) != null)
			{
				e.CancelEdit = true;
				MessageBox.Show(TopLevelControl, LC.QyChar_CharNotUnique, LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			oChar.Name = sName;
			BeginInvoke(new MethodInvoker(CharacteristicsChanged));
		}

		/// <summary>
		/// The families dialog; a family renamed there takes its characteristics along.
		/// </summary>
		private void EditFamilies()
		{
			Dictionary<CharacteristicFamily, string> cNames = Library.CharacteristicFamilies.ToDictionary(f => f, f => f.Name);
			using (EditCharacteristicFamiliesDialog oDlg = new EditCharacteristicFamiliesDialog(PSDispatcher))
			{
				oDlg.ShowDialog(TopLevelControl);
				if (!oDlg.CharacteristicChanged)
					return;
				foreach (KeyValuePair<CharacteristicFamily, string> oFamily in cNames)
				{
					if (oFamily.Key.Name != oFamily.Value && Library.CharacteristicFamilies.Contains(oFamily.Key))
					{
						foreach (Characteristic oChar in Library.FindAllCharacteristicsInFamily(oFamily.Value))
							oChar.Family = oFamily.Key.Name;
						if (string.Equals(m_sFamily, oFamily.Value, StringComparison.CurrentCultureIgnoreCase))
							m_sFamily = oFamily.Key.Name;
					}
				}
				if (!string.IsNullOrEmpty(oDlg.AddedFamilyName))
				{
					m_sFamily = oDlg.AddedFamilyName;
					m_oCharacteristic = null;
				}
			}
			CharacteristicsChanged();
		}

		/// <summary>
		/// The characteristics of the shown function from another library file, with the families
		/// and equations they need.
		/// </summary>
		private void ImportCharacteristics()
		{
			string sPath;
			using (OpenFileDialog oDlg = new OpenFileDialog())
			{
				oDlg.Filter = Obsaro.F6.LocalizedStrings.SR.Dispatcher_CharXmlFilter;
				oDlg.CheckFileExists = true;
				oDlg.RestoreDirectory = true;
				if (oDlg.ShowDialog(TopLevelControl) != DialogResult.OK)
					return;
				sPath = oDlg.FileName;
			}
			CharacteristicLibrary oImport;
			try
			{
				XmlSerializer oSerializer = XmlSerializerHelper.GetXmlSerializer(typeof(CharacteristicLibrary));
				using (FileStream oStream = File.OpenRead(sPath))
					oImport = (CharacteristicLibrary)oSerializer.Deserialize(oStream);
				oImport.PostProcessDeserialization();
			}
			catch (Exception oException)
			{
				MessageBox.Show(TopLevelControl, oException.Message, Obsaro.F6.LocalizedStrings.SR.CharacteristicReadError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			foreach (TimeCharacteristic oChar in oImport.FindCharacteristicsOfType((ECharacteristic)m_eTimeFunction).OfType<TimeCharacteristic>())
			{
				if (!MakeRoom(oChar.Name, oChar.Family))
					continue;
				if (!Library.ContainsFamilyNamed(oChar.Family))
					Library.CharacteristicFamilies.Add(new CharacteristicFamily() { Name = oChar.Family, Locked = false });
				string sEquation = oChar.GetEquationName();
				Equation oEquation = sEquation == null ? null : oImport.FindEquationByName(oChar.TimeFunction, sEquation);
				if (oEquation != null && Library.FindEquationByName(oChar.TimeFunction, sEquation) == null)
					Library.Equations.Add(oEquation);
				Library.Characteristics.Add(oChar);
				m_oCharacteristic = oChar;
			}
			CharacteristicsChanged();
		}

		private void ImportTable()
		{
			using (OpenFileDialog oDlg = new OpenFileDialog())
			{
				oDlg.Filter = LC.ExcelFileFilter;
				oDlg.FilterIndex = 2;
				oDlg.CheckFileExists = true;
				oDlg.RestoreDirectory = true;
				if (oDlg.ShowDialog(TopLevelControl) != DialogResult.OK)
					return;
				if (HandleExcelImport(oDlg.FileName, (TableTimeCharacteristic)m_oCharacteristic))
					CharacteristicsChanged();
			}
		}

		/// <summary>
		/// A row or column added after the one clicked, or the one clicked deleted when the user
		/// agrees.
		/// </summary>
		private void EditTable(EMenu eMenu)
		{
			TableTimeCharacteristic oTable = (TableTimeCharacteristic)m_oCharacteristic;
			int ixRow = m_ixTableRow - s_ixRow1stTable;
			int ixCol = m_ixTableCol - 2;
			switch (eMenu)
			{
				case EMenu.AddRow:
					oTable.InsertRow(Math.Max(ixRow + 1, 0));
					break;
				case EMenu.AddColumn:
					oTable.InsertColumn(Math.Max(ixCol + 1, 0));
					break;
				case EMenu.DeleteRow:
					if (ixRow < 0 || ixRow >= oTable.Rows.Count ||
						MessageBox.Show(TopLevelControl, LC.CharEdit_TableBasedRowDelete, LCshared.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return;
					oTable.DeleteRow(ixRow);
					break;
				case EMenu.DeleteColumn:
					if (ixCol < 0 || ixCol >= oTable.TimeDialValues.Count ||
						MessageBox.Show(TopLevelControl, LC.CharEdit_TableBasedColumnDelete, LCshared.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return;
					oTable.DeleteColumn(ixCol);
					break;
			}
			CharacteristicsChanged();
		}

		#endregion

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			if (oSrcGrid == m_oGridFunction)
			{
				m_oCharacteristic = null;
				BeginInvoke(new MethodInvoker(ResyncToModel));
				return;
			}
			if ((string)oTag == PLOT && oNewValue is double && (double)oNewValue == 0)
			{
				MessageBox.Show(TopLevelControl, LC.CharEdit_NoZero, LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
				return;
			}
			if (sDataMember == "LookupLabel" && !string.IsNullOrEmpty((string)oNewValue) &&
				Library.FindCharacteristicsInFamily(m_oCharacteristic.TimeFunction, m_oCharacteristic.Family).Any(c => c != m_oCharacteristic && string.Equals(c.LookupLabel, (string)oNewValue, StringComparison.CurrentCultureIgnoreCase)))
			{
				MessageBox.Show(TopLevelControl, LC.QyChar_LookupNotUnique, LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
				return;
			}
			PSDispatcher.NotifyCharacteristicsModelChanged(false);
			if (sDataMember == "EquationName")
			{
				// the details show the new equation's constants
				((FormulaTimeCharacteristic)m_oCharacteristic).InitializeParameters(Library);
				BeginInvoke(new MethodInvoker(ResyncCharacteristic));
			}
			else if (oSrcGrid == m_oGridTable)
			{
				// the limits show the table's new range
				BeginInvoke(new MethodInvoker(ResyncCharacteristic));
			}
			else
			{
				ResyncPlot();
			}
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
