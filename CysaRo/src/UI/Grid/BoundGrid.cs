/*
 * Binds individual grid cells to members of data objects and adds formula editing on top of
 * StyledGrid. Each Set...Binding method builds a GridCellBinding subclass for one cell, stores it
 * in that cell style's Tag, then runs SetupBinding: the cell pulls its value from the data member
 * and UpdateFormulaHints sets its formula icon, back color and tip text. The constructor wires
 * grid events that look up the binding in the affected cell's Tag and forward activation,
 * validation, clicks, drop-downs and clipboard work to it. The formula bar and the vector formula
 * panel are created on first use and reused. Shared flags and fields record which popup is open
 * and which cell or vector it edits, so the close-up handlers can commit or restore that holder's
 * backup.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Preferences;
using Obsaro.Infrastructure;
/* Begin - Add references needed for formula editing. */
using Obsaro.Util;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using Obsaro.UI.Formula;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using CysaRo.LocalizedStrings;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Metadata;
using System.Windows.Forms.Design;
/* End - Add references needed for formula editing. */

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Most handlers below read a cell's binding with "as GridCellBinding" and do nothing when the
	/// Tag holds none. A few methods (SetDefaultValue, RefreshFormula, the close-up handlers,
	/// GetBindingTag, GetOldFormula) cast or dereference it directly, so those need a bound cell.
	/// </summary>
	public class BoundGrid : StyledGrid
	{
		#region Constructors
		/// <summary>
		/// The handlers are attached once for each grid instance. The three icons loaded here are
		/// the only images that GetBackgroundImage and SetCellValidation put behind a cell.
		/// </summary>
		public BoundGrid ()
		{
			/* Begin - Wire the event handlers we need for formula editing. */
			Click += new System.EventHandler(this.grid_Click);
			this.CurrentCellActivating += new Syncfusion.Windows.Forms.Grid.GridCurrentCellActivatingEventHandler(this.grid_CurrentCellActivating);
			this.CurrentCellValidateString += new Syncfusion.Windows.Forms.Grid.GridCurrentCellValidateStringEventHandler(this.grid_CurrentCellValidateString);
			this.CurrentCellDeactivating += new System.ComponentModel.CancelEventHandler(this.grid_CurrentCellDeactivating);
			this.CurrentCellDeactivated += new Syncfusion.Windows.Forms.Grid.GridCurrentCellDeactivatedEventHandler(this.grid_CurrentCellDeactivated);
			this.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			this.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.grid_CellClick);
			this.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.grid_CellButtonClicked);
			this.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(this.grid_CurrentCellShowingDropDown);
			this.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.grid_CurrentCellCloseDropDown);

			// Cut, copy and paste get custom handlers, and each handler marks the event as
			// handled.
			this.ClipboardCut += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.grid_ClipboardCut);
			this.ClipboardCopy += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.grid_ClipboardCopy);
			this.ClipboardPaste += new Syncfusion.Windows.Forms.Grid.GridCutPasteEventHandler(this.grid_ClipboardPaste);

			// The resource names must match the embedded bitmap paths exactly, because
			// GetManifestResourceStream gives no stream for a name that does not exist.
			m_oValidFormulaIcon = new Bitmap(typeof(BoundGrid).Assembly.GetManifestResourceStream("CysaRo.Images.FormulaIconValid.bmp"));
			m_oInvalidFormulaIcon = new Bitmap(typeof(BoundGrid).Assembly.GetManifestResourceStream("CysaRo.Images.FormulaIconInvalid.bmp"));
			m_oPresentFormulaIcon = new Bitmap(typeof(BoundGrid).Assembly.GetManifestResourceStream("CysaRo.Images.FormulaIconPresent.bmp"));
			// Cyan pixels become transparent, so only the icon's shape is drawn over the cell's
			// own background color.
			m_oValidFormulaIcon.MakeTransparent(Color.Cyan);
			m_oInvalidFormulaIcon.MakeTransparent(Color.Cyan);
			m_oPresentFormulaIcon.MakeTransparent(Color.Cyan);
			/* End - Wire the event handlers we need for formula editing. */
		}
		#endregion

		#region Private static members
		/* Begin - Put our formula editing code under a flag. */
		protected static bool s_bFormulasEnabled = true;
		/* End - Put our formula editing code under a flag. */
		#endregion

		#region Public static properties
		/* Begin - FormulaEnabled property née FormulasActive.... */
		public static bool FormulasEnabled
		{
			// The flag is static, so it applies to every BoundGrid at once. When it is false, '='
			// in a checkbox cell does not open the editor, a right-click passes no holder to the
			// context menu, and the Edit Formula item is left out.
			get { return s_bFormulasEnabled; }
			set { s_bFormulasEnabled = value; }
		}
		/* End - FormulaEnabled property née FormulasActive.... */
		#endregion

		#region Public properties - Readonly
		/* Begin - An official way to see if we're in formula mode. */
		public bool HasFormulaPopupChildren
		{
			// The two flags are set in BasicShowFormulaBar and BasicShowVectorFormulaEditor and
			// are cleared only in their close-up handlers, so this stays true until a popup has
			// actually closed.
			get { return m_bFormulaPanelShowing || m_bFormulaVectorPanelShowing; }
		}
		/* End - An official way to see if we're in formula mode. */
		#endregion

		#region Public accessors
		/* Begin - Accessors for some private variables. */
		[DefaultValue(0d)]
		public double DefaultDoubleBindingValue
		{
			// SetDecimalBinding copies this value into each new DoubleCellBinding when the binding
			// is created. A later change affects only bindings made after it.
			get;
			set;
		}

		public PopupMenu PopupContextMenu
		{
			// The menu is rebuilt on each right-click by ShowPopupContextMenu, so this returns the
			// latest one, or null before the first right-click.
			get { return m_oPopupContextMenu; }
		}
		/* End - Accessors for some private variables. */
		#endregion

		#region Public methods
		/* Begin - Override Get Standard cell BG from StyledGrid */
		public override Color GetStandardCellBG(GridStyleInfo oSI) 
		{
			// Bound cells whose binding reports a formula take the formula back color. Every other
			// cell keeps StyledGrid's standard color.
			GridCellBinding oGCB = oSI.Tag as GridCellBinding;
			if (oGCB != null && oGCB.IsBound && oGCB.HasFormula)
				return StylePreferences.GridFormulaCellBackColor;
			
			return base.GetStandardCellBG(oSI);
		}
		/* End - Override Get Standard cell BG from StyledGrid */

		/* Begin - Some exposed utility functions for derived classes. */
		public void CloseAnyFormulaPopup(bool bAcceptChange)
		{
			// Only one panel is closed. If both flags were ever set, the formula bar would be
			// closed first and the vector panel left open. grid_CurrentCellDeactivated passes true
			// to accept the edit, and TopLevel_Deactivate passes false.
			if (m_bFormulaPanelShowing)
				m_oFormulaBarPanel.ClosePopupAndChildren(bAcceptChange);
			else if (m_bFormulaVectorPanelShowing)
				m_oFormulaVectorPanel.ClosePopupAndChildren(bAcceptChange);
		}
		/* End - Some exposed utility functions for derived classes. */
		#endregion

		#region Binding methods - public API
		public void SetTextBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat)
		{
			// The binding is set up, and its value pulled, before the format is applied. The
			// format only changes how the pulled value is displayed.
			this.SetTextBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember);
			this[ixRow, ixColumn].Format = sFormat;
		}

		public void SetTextBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, bool bWrapText)
		{
			this.SetTextBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember);
			this[ixRow, ixColumn].WrapText = bWrapText;
		}

		public void SetTextBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			// Text bindings skip SetupNumeric, so the cell keeps its current value type and
			// format.
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new TextCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			this.SetupBinding(oSI, oBinding);
		}

		/// <summary>
		/// An invalid state puts the invalid icon behind the cell. A valid state removes any
		/// background image and resets the interior, and it puts back no formula icon. A later
		/// UpdateFormulaHints call restores that icon.
		/// </summary>
		public void SetCellValidation(int ixRow, int ixColumn, bool bValid)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			if (!bValid)
			{
				oSI.BackgroundImage = m_oInvalidFormulaIcon;
			}
			else
			{
				oSI.BackgroundImage = null;
				oSI.ResetInterior();
			}
		}

		public void SetSymbolBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new SymbolCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			this.SetupBinding(oSI, oBinding);
		}

		public void SetFormulaTextBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, FormulaHolderBase oFormulaHolder)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			// The binding targets the holder's "Formula" member, so the cell edits the formula
			// text in place. UpdateFormulaHints gives this binding type no formula back color, no
			// valid icon and no symbol tip.
			GridCellBinding oBinding = new FormulaTextCellBinding(this, oFormulaHolder, "Formula", oListener, oTag);
			this.SetupBinding(oSI, oBinding);
		}
	
		public void SetFloatBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat)
		{
			GridStyleInfo oSI = this[ixRow,ixColumn];
			FloatCellBinding oBinding = new FloatCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			// SetupNumeric clears CellValue and sets the value type before SetupBinding pulls the
			// value. The reverse order would wipe the pulled value.
			this.SetupNumeric(oSI, sFormat, typeof(float));
			this.SetupBinding(oSI, oBinding);
		}

		public void SetDecimalBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat)
		{
			SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormat, null);			
		}

		public void SetDecimalBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat, object oNoValue)
		{
			GridStyleInfo oSI = this[ixRow,ixColumn];
			DoubleCellBinding oBinding = new DoubleCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			// Both values are set before SetupBinding, so they are already in place when the
			// binding's first Pull runs. A null oNoValue is what the shorter overload passes.
			oBinding.DefaultValue = DefaultDoubleBindingValue;
			oBinding.NoValue = oNoValue;
			this.SetupNumeric(oSI, sFormat, typeof(double));
			this.SetupBinding(oSI, oBinding);	   
		}

		/// <summary>
		/// A whole number shown without a format of its own.
		/// </summary>
		public void SetIntegerBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			// No format and decimal display. SetupNumeric still types the cell as int.
			SetIntegerBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, null, false);
		}

		public void SetIntegerBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat)
		{
			SetIntegerBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormat, false);
		}

		public void SetIntegerBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat, bool bIsHex)
		{
			GridStyleInfo oSI = this[ixRow,ixColumn];
			IntegerCellBinding oBinding = new IntegerCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			// IsHex is set before the first pull, so the initial value is already shown in the
			// chosen radix.
			oBinding.IsHex = bIsHex;
			SetupNumeric(oSI, sFormat, typeof(int));
			SetupBinding(oSI, oBinding);
		}

		public void SetDefaultValue(int ixRow, int ixColumn, object oDefault)
		{
			GridStyleInfo oSI = this[ixRow,ixColumn];
			// This is a direct cast: the cell must already be bound, and a null Tag fails on the
			// assignment. The cell is not re-pulled, so what it shows does not change until the
			// next refresh.
			GridCellBinding oBinding = (GridCellBinding)oSI.Tag;
			oBinding.DefaultValue = oDefault;
		}

		/* Begin - New functions for proper units conversions. */
		public void SetUnitsBinding<T>(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			UnitsConverter<T> oConverter, T eDisplay, T eStore)
		{
			// The grid format comes from the display units and the scale factor from the
			// converter's display-to-store factor. Both are fixed at bind time, so changing
			// display units needs a new binding.
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oConverter.GridFormatString(eDisplay), oConverter.Factor(eDisplay, eStore));
		}

		public void SetFormulaUnitsBinding<T>(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			// The holder is read by reflection from the public property named sDataMember. A
			// missing property gives a null PropertyInfo and fails on GetValue, and a holder of
			// another type fails the cast. The cell is then bound as a double to the same member,
			// using the holder's own display-units format.
			FormulaHolderUnits<T> oHolder = (FormulaHolderUnits<T>)oDataSource.GetType().GetProperty(sDataMember).GetValue(oDataSource, null);
			SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oHolder.Converter.GridFormatString(oHolder.DisplayUnits));
		}

		public void SetUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, 
			UnitsConverterBase oConverter, object eDisplay, object eStore)
		{
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oConverter.GridFormatString(eDisplay), oConverter.Factor(eDisplay, eStore));
		}

		public void SetFormulaUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, object eDisplay)
		{		
			// The holder's display units are set before the binding is made, so the format string
			// and the holder agree on the units shown.
			FormulaHolderUnitsBase oHolder = (FormulaHolderUnitsBase)oDataSource.GetType().GetProperty(sDataMember).GetValue(oDataSource, null);
			oHolder.DisplayUnitsObject = eDisplay;
			SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oHolder.Converter.GridFormatString(eDisplay));
		}

		public void SetTemperatureBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, 
			EDisplayUnitsTemperature eModelUnits, EDisplayUnitsTemperature eDisplayUnits, string sFormat)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			// The binding gets both the model and display units instead of the single factor that
			// SetScaledBinding passes.
			TemperatureCellBinding oBinding = new TemperatureCellBinding(this, oDataSource, sDataMember, oListener, oTag, eModelUnits, eDisplayUnits);
			SetupNumeric(oSI, sFormat, typeof(double));
			SetupBinding(oSI, oBinding);
		}

		public void SetFormulaTimeBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EDisplayUnitsTime eDisplay)
		{
			FormulaHolderTime oHolder = (FormulaHolderTime)oDataSource.GetType().GetProperty(sDataMember).GetValue(oDataSource, null);
			oHolder.DisplayUnits = eDisplay;
			SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oHolder.Converter.GridFormatString(eDisplay));
		}

		public void SetFormulaPriSecBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EDisplayUnitsPriSec eDisplay, bool bSuppressUnits, string sFormat)
		{
			FormulaHolderPriSec oHolder = (FormulaHolderPriSec)oDataSource.GetType().GetProperty(sDataMember).GetValue(oDataSource, null);
			oHolder.DisplayUnits = eDisplay;
			oHolder.SuppressFormulaUnits = bSuppressUnits;
			// A non-null sFormat from the caller takes precedence. Otherwise the converter's
			// format for eDisplay is used.
			SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, (sFormat != null) ? sFormat : oHolder.Converter.GridFormatString(eDisplay));
		}

		public void SetTimeUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			ETimeBindingUnits eModelUnits, SessionPreferences oPreferences, double dfCyclesRefFreq) 
		{
			// The reference frequency is not shown in the unit symbol.
			SetTimeUnitsBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, eModelUnits, oPreferences, dfCyclesRefFreq, false);
		}

		public void SetTimeUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			ETimeBindingUnits eModelUnits, SessionPreferences oPreferences, double dfCyclesRefFreq, bool bShowRefFreq) 
		{
			// a time kept in whole microseconds (a long member, e.g. a TransWin timer's expected time) is
			// in microseconds whatever the display choice the caller names
			System.Reflection.PropertyInfo oMember = oDataSource == null ? null : oDataSource.GetType().GetProperty(sDataMember);
			if(oMember != null && oMember.PropertyType == typeof(long))
				eModelUnits = ETimeBindingUnits.Microseconds;
			// The factor depends on the session's current time units, the units the model stores
			// and, for cycle-based units, the reference frequency. All three are read once, at
			// bind time.
			double dfFactor = TimeUnitsConverter.GetDisplayToModelScaleFactor(oPreferences, eModelUnits, dfCyclesRefFreq);
			string sFormat = GetTimeFormatString(oPreferences, bShowRefFreq, dfCyclesRefFreq);
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormat, dfFactor);
		}

		public string GetTimeFormatString(SessionPreferences oPreferences, bool bShowRefFreq, double dfCyclesRefFreq) 
		{
			
				// The unit symbol is escaped before it is put into the preferences' base format,
				// so its letters print literally instead of being read as numeric format
				// characters. The reference frequency is passed only when it should appear in the
				// symbol; otherwise 0 is passed.
				return string.Format(oPreferences.GridBasicFormatStringTime, 
					UnitsConverterBase.EscapedFormatString(oPreferences.CurrentTimeUnitsSymbol(bShowRefFreq ? dfCyclesRefFreq : 0)));
		}

		public void SetDecimalOrTimeUnitsFormulaBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormatString,
			SessionPreferences oPreferences, bool bIsTimeUnits)
		{
			// Time cells use the session's current time units and ignore sFormatString. Other
			// cells use sFormatString as a plain decimal format.
			if (bIsTimeUnits)
				SetFormulaTimeBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oPreferences.UnitsTime);
			else
				SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString);
		}

		/// <summary>
		/// A formula cell shown as primary/secondary (a pri/sec value when bIsPriSec), in the
		/// preferred time units (a time value when bIsTimeUnits), or as a plain number.
		/// </summary>
		public void SetPriSecOrDecimalOrTimeUnitsFormulaBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EDisplayUnitsPriSec ePriSecMode, string sFormatString, SessionPreferences oPreferences, bool bIsTimeUnits, bool bIsPriSec)
		{
			// The type checks protect the casts in the callees. Time is tested first, so a holder
			// that fails both tests, or has its flag off, falls back to a plain decimal binding.
			// For example, bIsTimeUnits true with a FormulaHolderPriSec holder and bIsPriSec true
			// gives the pri/sec binding.
			object oHolder = oDataSource.GetType().GetProperty(sDataMember).GetValue(oDataSource, null);
			if (bIsTimeUnits && oHolder is FormulaHolderTime)
				SetFormulaTimeBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oPreferences.UnitsTime);
			else if (bIsPriSec && oHolder is FormulaHolderPriSec)
				SetFormulaPriSecBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, ePriSecMode, false, sFormatString);
			else
				SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString);
		}

		/// <summary>
		/// Limits a pri/sec cell to dMin..dMax, given in the holder's stored units and checked in
		/// the units shown.
		/// </summary>
		public void SetPriSecMinMaxValidation(int ixRow, int ixColumn, string sName, double dMin, double dMax, FormulaHolderPriSec oHolder, EDisplayUnitsPriSec eDisplay)
		{
			// Without a PSConverter, the factor stays 1.0 and the unit text stays empty, so the
			// limits pass through unchanged. With a converter, dMin 0.5 and a stored-to-display
			// factor of 1000 become a minimum of 500 in the shown units.
			double dfFactor = 1.0;
			string sUnits = string.Empty;
			if (oHolder.PSConverter != null)
			{
				dfFactor = oHolder.PSConverter.Factor(oHolder.StoredUnits, eDisplay);
				sUnits = oHolder.PSConverter.UnitSymbol(eDisplay);
			}
			SetMinMaxValidation(ixRow, ixColumn, sName, sUnits, dMin * dfFactor, dMax * dfFactor);
		}

		/// <summary>
		/// Removes the rows from ixFirstRow up to the last icKeepAtEnd rows (footers), which stay.
		/// </summary>
		public void TrimRows(int ixFirstRow, int icKeepAtEnd)
		{
			Rows.RemoveRange(ixFirstRow, RowCount - icKeepAtEnd);
		}

		/// <summary>
		/// A stored result tolerance (a plain number): as given when a percent, in the preferred
		/// time units when a time (stored in seconds), else scaled to the pri/sec units shown.
		/// </summary>
		public void SetToleranceResultBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EDisplayUnitsPriSec ePriSecMode, SessionPreferences oPreferences, double dfCyclesRefFreq, string sFormatString, PriSecConverter oConverter,
			bool bIsTimeUnits, bool bIsPercent)
		{
			// The checks run in order, so percent takes precedence over time. In the pri/sec case
			// the scale is the reciprocal of UnitsFactor: a UnitsFactor of 0.01 gives a scale
			// factor of 100.
			if (bIsPercent)
				SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString);
			else if (bIsTimeUnits)
				SetTimeUnitsBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, ETimeBindingUnits.Seconds, oPreferences, dfCyclesRefFreq, false);
			else
				SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oConverter.GridFormatString(ePriSecMode), 1 / oConverter.UnitsFactor(ePriSecMode));
		}

		public void SetDecimalOrTimeUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormatString,
			ETimeBindingUnits eModelUnits, SessionPreferences oPreferences, double dfCyclesRefFreq, bool bShowRefFreq, bool bIsTimeUnits)
		{
			// Only the time path uses eModelUnits, dfCyclesRefFreq and bShowRefFreq. The decimal
			// path uses only sFormatString.
			if (bIsTimeUnits)
				SetTimeUnitsBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, eModelUnits, oPreferences, dfCyclesRefFreq, bShowRefFreq);
			else
				SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString);
		}

		public void SetResistanceUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			// A factor of 1000 between the display and stored values. A stored 2500 shows as
			// "2.5 Ω", given that ScaledCellBinding divides on display.
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, "#.0 \\" + SR.EDisplayUnitsResistance_Ohms_SYMBOL, 1000);
		}

		public void SetCapacitanceUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			// The letters p and F are backslash-escaped so they print as the literal unit text.
			// The factor of 1000 matches the resistance binding above.
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, "#.0 \\p\\F", 1000);
		}

		public void SetMicroUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat)
		{
			// A factor of one million, with the caller's format unchanged.
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormat, 1e6);
		}

		public void SetTravelUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			SessionPreferences oPreferences, bool bIsLinear)
		{
			// bIsLinear selects length or rotation for both the factor and the format, taken from
			// the session preferences. Both are captured now, so a later change in preferences
			// needs the cell to be bound again.
			double dfFactor = oPreferences.UnitsConversionFactor(bIsLinear ? EUnitsType.Length : EUnitsType.Rotation);
			string sFormatString = bIsLinear ? oPreferences.GridFormatStringLength : oPreferences.GridFormatStringRotation;
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString, dfFactor);
		}

		public void SetVelocityUnitsBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			SessionPreferences oPreferences, bool bIsLinear)
		{
			// Same pattern as travel, with linear or angular velocity.
			double dfFactor = oPreferences.UnitsConversionFactor(bIsLinear ? EUnitsType.LinearVelocity : EUnitsType.AngularVelocity);
			string sFormatString = bIsLinear ? oPreferences.GridFormatStringLinVelocity : oPreferences.GridFormatStringAngVelocity;
			SetScaledBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, sFormatString, dfFactor);
		}

		/// <summary>
		/// Every units-based helper above ends here. The cell is typed as double, and the factor is
		/// held by the ScaledCellBinding for its conversions between the grid and the data member.
		/// </summary>
		public void SetScaledBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, string sFormat, double dfScaleFactor)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			ScaledCellBinding oBinding = new ScaledCellBinding(this, oDataSource, sDataMember, oListener, oTag, dfScaleFactor);
			SetupNumeric(oSI, sFormat, typeof(double));
			SetupBinding(oSI, oBinding);
		}
		/* End - New functions for proper units conversions. */

		public void SetVectorBinding(int ixRow, int ixColumnL, int ixColumnR, ICellChangeListener oListener, object oTag, VectorFormulaBase oDataSource, EVectorMode eDisplayMode)
		{
			// The two cells bind to the vector's FormulaHolder1 and FormulaHolder2 members with a
			// fixed three-decimal format. The vector popup code treats the right cell as the
			// column after the left one, so popup editing expects ixColumnR to be ixColumnL + 1.
			oDataSource.DisplayMode = eDisplayMode;
			SetDecimalBinding(ixRow, ixColumnL, oListener, oTag, oDataSource, "FormulaHolder1", "0.000");
			SetDecimalBinding(ixRow, ixColumnR, oListener, oTag, oDataSource, "FormulaHolder2", "0.000");
		}

		/// <summary>
		/// As above, with the vector shown in primary or secondary units.
		/// </summary>
		public void SetVectorBinding(int ixRow, int ixColumnL, int ixColumnR, ICellChangeListener oListener, object oTag, VectorFormula oDataSource, EVectorMode eDisplayMode, EDisplayUnitsPriSec eDisplayUnits)
		{
			// Display units are set on the vector before the shared overload binds both halves.
			oDataSource.DisplayMode = eDisplayMode;
			oDataSource.DisplayUnits = eDisplayUnits;
			SetVectorBinding(ixRow, ixColumnL, ixColumnR, oListener, oTag, (VectorFormulaBase)oDataSource, eDisplayMode);
		}
		#endregion

		#region Binding methods -- internal support
		/* Begin - A hook to put a specified formula into a cell without going through the usual validation. */
		internal string RefreshFormula(int ixRow, int ixCol, string sFormula)
		{
			GridStyleInfo oSI = this[ixRow, ixCol];
			// This casts the Tag directly, so the cell must carry a binding. If the binding has no
			// holder, nothing changes and null is returned. Otherwise the previous formula is
			// returned so the caller can put it back.
			FormulaHolderBase oFormulaHolder = ((GridCellBinding)oSI.Tag).FormulaHolder;
			string sOldFormula = null;
			if (oFormulaHolder != null)
			{
				sOldFormula = oFormulaHolder.Formula;
				oFormulaHolder.Formula = sFormula;
				UpdateFormulaHints(oSI);
			}
			return sOldFormula;
		}
		/* End - A hook to put a specified formula into a cell without going through the usual validation. */

		public void RefreshBinding(int ixRow, int ixColumn)
		{
			// The value is re-read from the data member and the hints are refreshed. Cells without
			// a bound binding are left as they are.
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding != null && oBinding.IsBound)
			{
				this.PullValue(oSI, oBinding);
				UpdateFormulaHints(oSI);			
			}
		}

		public void RefreshBinding(int ixRow, int ixColumn, object oValue)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding != null && oBinding.IsBound)
			{
				// The value is shown in the cell and pushed to the data member. If this cell is
				// the current cell, its open editor control gets the value too, so the editor does
				// not keep showing the old text. Here hints are refreshed only for formula
				// bindings.
				oSI.CellValue = oValue;
				oBinding.Push(oSI, oValue);
				if (oBinding.IsFormulaBinding) 
					UpdateFormulaHints(oSI);
				if (ixRow == CurrentCell.RowIndex && ixColumn == CurrentCell.ColIndex && CurrentCell.Renderer != null)
					CurrentCell.Renderer.ControlValue = oValue;
			}
		}

		/// <summary>
		/// This returns null for unbound cells. GetBindingTag and GetOldFormula dereference the
		/// result without a check.
		/// </summary>
		private GridCellBinding GetBinding(int ixRow, int ixCol)
		{
			GridStyleInfo oSI = this[ixRow, ixCol];
			return oSI.Tag as GridCellBinding;
		}

		public object GetBindingTag(int ixRow, int ixCol)
		{
			return GetBinding(ixRow, ixCol).Tag;
		}
		
		public string GetOldFormula(int ixRow, int ixCol)
		{
			return GetBinding(ixRow, ixCol).OldFormula;
		}

		public void ClearBindings(GridRangeInfo oRange)
		{
			// Both ends of the range are inclusive, in rows and in columns.
			for (int r = oRange.Top; r <= oRange.Bottom; r++)
				for (int c = oRange.Left; c <= oRange.Right; c++)
					this.ClearBinding(r, c);
		}

		public void ClearBinding(int ixRow, int ixCol)
		{
			// With the Tag cleared, UpdateFormulaHints finds no binding. Neither of its color
			// branches runs and it only clears the tip, so any formula icon or back color already
			// on the cell stays.
			GridStyleInfo oSI = this[ixRow, ixCol];
			oSI.CellValue = null;
			oSI.Tag = null;
			this.UpdateFormulaHints(oSI);
		}

		public void SetPicklistBinding(int ixRow, int ixCol, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, 
			Picklist oPicklist, bool bAllowEditLocalValues)
		{
			// When local edits are allowed, the edit-list entry is added after the picklist names,
			// so it appears last in the drop-down.
			StringCollection scChoices = oPicklist.Names;

			if (bAllowEditLocalValues)
				scChoices.Add(SR.PickList_EditList);

			// The base style is made an exclusive combo here because SetChoiceListBinding sets
			// only the choices and the binding.
			this.SetBaseStyle(ixRow, ixCol, EGridBaseStyle.ComboExclusive);
			this.SetChoiceListBinding(ixRow, ixCol, oListener, oTag, oDataSource, sDataMember, scChoices);
		}

		public void SetDictionaryBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			Dictionary<string, object> oDictionary)
		{
			// Each key becomes the display text and its value becomes the stored value, in the
			// dictionary's enumeration order. The first entry's value is the initial value, so an
			// empty dictionary fails on the [0] index.
			ArrayList oDataSourceList = MakeDictionaryDataSource(oDictionary);
			SetChoiceDatasourceBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oDataSourceList, "Display", "Value", ((DataSourceElement)oDataSourceList[0]).Value);
		}

		public void SetEnumBindingList(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EnumLocalizer oLocalizer, Type oEnumType, string sVariant, params object[] aoUseValues)
		{
			this.SetEnumBindingList(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oLocalizer, oEnumType, sVariant, (IEnumerable)aoUseValues);
		}

		public void SetEnumBindingList(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EnumLocalizer oLocalizer, Type oEnumType, string sVariant, IEnumerable cUseValues)
		{
			// cUseValues lists the values to keep. All enum values are collected, each kept value
			// is removed from that list, and the remainder is passed to SetEnumBinding for
			// removal. For an enum {A, B, C} with cUseValues {B}, the removal list is {A, C} and
			// only B is shown. Values that are not members of the enum are ignored.
			List<object> cEnumsToShow = oEnumType.GetEnumValues().Cast<object>().ToList();
			foreach (object oUseValue in cUseValues)
				if (cEnumsToShow.Contains(oUseValue))
					cEnumsToShow.Remove(oUseValue);
			this.SetEnumBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oLocalizer, oEnumType, sVariant, cEnumsToShow);
		}

		public void SetEnumBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, EnumLocalizer oLocalizer, Type oEnumType)
		{
			// A null variant and an empty removal list, so every enum value is offered.
			this.SetEnumBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oLocalizer, oEnumType, null);	
		}

		public void SetEnumBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember,
			EnumLocalizer oLocalizer, Type oEnumType, string sVariant, params object[] aoRemoveValues)
		{
			this.SetEnumBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oLocalizer, oEnumType, sVariant, (IEnumerable)aoRemoveValues);
		}

		public void SetEnumBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, 
			EnumLocalizer oLocalizer, Type oEnumType, string sVariant, IEnumerable cRemoveValues)
		{
			// The removals run before the initial value is taken from element 0, so removing every
			// value makes that index fail.
			ArrayList oDataSourceList = MakeEnumDataSource(oLocalizer, oEnumType, sVariant);
			if (cRemoveValues != null)
			{
				foreach (object oRemoveVal in cRemoveValues)
					EnumLocalizer.Remove(oDataSourceList, oRemoveVal);
			}

			SetChoiceDatasourceBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, oDataSourceList, "Display", "Value", ((DataSourceElement)oDataSourceList[0]).Value);
		}

		public void SetChoiceListBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, StringCollection cChoices)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new ComboBoxCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			oSI.ChoiceList = cChoices;
			this.SetupBinding(oSI, oBinding);
		}

		public void SetChoiceListIndexBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, StringCollection cChoices)
		{
			// Each choice is paired with its position, so the data member receives an int. With
			// choices "Low" and "High", picking "High" stores 1. No initial value is given.
			List<DataSourceElement> cList = new List<DataSourceElement>();
			for (int i = 0; i < cChoices.Count; i++)
			{
				DataSourceElement oSource = new DataSourceElement(i, cChoices[i]);
				cList.Add(oSource);
			}
			SetChoiceDatasourceBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sDataMember, cList, "Display", "Value", null);
		}

		public void SetChoiceDatasourceBinding(int ixRow, int ixCol, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, object oChoicesDatasource, string sDisplayMember, string sValueMember)
		{
			SetChoiceDatasourceBinding(ixRow, ixCol, oListener, oTag, oDataSource, sDataMember, oChoicesDatasource, sDisplayMember, sValueMember, null);
		}

		public void SetChoiceDatasourceBinding(int ixRow, int ixCol, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, object oChoicesDatasource, string sDisplayMember, string sValueMember, object oInitialValue)
		{
			SetChoiceDatasourceBinding(ixRow, ixCol, oListener, oTag, oDataSource, sDataMember, oChoicesDatasource, sDisplayMember, sValueMember, oInitialValue, true);
		}

		public void SetChoiceDatasourceBinding(int ixRow, int ixCol, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, object oChoicesDatasource, string sDisplayMember, string sValueMember, object oInitialValue, bool bIsExclusive)
		{
			// ResetCellValueType drops any type left from an earlier numeric binding on the cell.
			// The choices and initial value are installed before SetupBinding. A bound binding's
			// pull then overwrites the initial value, so the initial value is kept only when the
			// binding is not bound.
			this.SetBaseStyle(ixRow, ixCol, bIsExclusive ? EGridBaseStyle.ComboExclusive : EGridBaseStyle.ComboNonExclusive);
			GridStyleInfo oSI = this[ixRow, ixCol];
			oSI.ResetCellValueType();			
			GridCellBinding oBinding = new ComboBoxCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			this.SetupChoiceCellDatasource(oSI, oChoicesDatasource, sDisplayMember, sValueMember, oInitialValue);
			this.SetupBinding(oSI, oBinding);
		}

		public void SetCheckBoxBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			// The checkbox style is applied before the binding pulls its value, so the value lands
			// in a checkbox cell.
			this.ApplyCheckBoxStyle(oSI);
			GridCellBinding oBinding = new CheckBoxCellBinding(this, oDataSource, sDataMember, oListener, oTag);
			this.SetupBinding(oSI, oBinding);
		}

		public void SetItemNumberBtnPopup(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, PopupMenu oMenu, int ixItem)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			// The button label is the 1-based item number: ixItem 0 shows "1". This binding has no
			// data member.
			GridCellBinding oBinding = new PopupButtonBinding(this, oListener, oTag, oMenu);
			this.SetupBinding(oSI, oBinding);
			oSI.CellType = "PushButton";
			oSI.Description = (ixItem + 1).ToString();
		}

		public void SetPopupMenuBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, PopupMenu oMenu)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new PopupMenuCellBinding(this, oDataSource, sDataMember, oListener, oTag, oMenu, this);
			this.SetupBinding(oSI, oBinding);
		}

		public void SetContextMenuBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sDataMember, ContextMenu oMenu)
		{
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new ContextMenuCellBinding(this, oDataSource, sDataMember, oListener, oTag, oMenu, this);
			this.SetupBinding(oSI, oBinding);
			// The menu opens from the cell's drop-down button, as a popup-menu cell's does.
			oSI.CellType = "ComboBox";
			oSI.DropDownStyle = GridDropDownStyle.Exclusive;
		}

		public void SetButtonBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, 
			object oDataSource, string sDataMember, ECustomCellModel eCustomModel, string sCellClickName, params string[] asButtonNames)
		{
			// The cell type is the registered name of the custom model. The cell is enabled so its
			// buttons can be clicked even if an inherited style disabled it.
			string sCellType = CustomCellModelName(eCustomModel);
			GridStyleInfo oSI = this[ixRow, ixColumn];
			GridCellBinding oBinding = new ButtonCellBinding(this, oDataSource, sDataMember, oListener, oTag, sCellClickName, asButtonNames);
			oSI.CellType = sCellType;
			oSI.Enabled = true;
			this.SetupBinding(oSI, oBinding);
		}

		public void SetButtonBinding(int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, 
			ECustomCellModel eCustomModel, params string[] asButtonNames)
		{
			// The same button cell with no data source, no data member and no click name.
			this.SetButtonBinding(ixRow, ixColumn, oListener, oTag, null, null, eCustomModel, null, asButtonNames);
		}
		#endregion

		#region utility code for reading data
		/// <summary>
		/// A cell whose binding needs the popup editor, except the text-formula type, gets an icon
		/// and the formula back color. Any other cell with a holder gets its icon, which may be
		/// null, and default colors. Cells without a holder keep their colors. The tip reads
		/// "symbol: info". A holder with symbol "Vp" and formula "2*x" and no units of its own
		/// gives "Vp: 2*x". With no symbol and no formula, the tip is cleared.
		/// </summary>
		internal void UpdateFormulaHints(GridStyleInfo oSI)
		{
			GridCellBinding oBinding = (GridCellBinding)(oSI.Tag);
			Image oImage = GetBackgroundImage(oBinding);
			bool bNeedsFormulaEditor = (oBinding != null && oBinding.NeedsPopupFormulaEditor);
			// This var is different from bNeedsFormulaEditor when text bindings are used.
			bool bHasFormulaHolder = (oBinding != null && oBinding.FormulaHolder != null);
			// Different from bNeedsFormulaEditor && bHasFormulaHolder -- the text binding case ignores the needs flag because it works fully in-cell.
			if (bNeedsFormulaEditor && !(oBinding is FormulaTextCellBinding))
			{
				oSI.BackgroundImage = oImage;
				oSI.BackColor = StylePreferences.GridFormulaCellBackColor;
			}
			else if (bHasFormulaHolder)
			{
				oSI.BackgroundImage = oImage;
				oSI.ResetBackColor();
				oSI.ResetInterior();
			}

			string sSymbol = null;
			string sInfo = string.Empty;
			bool bHasInfo = false;
			if (bHasFormulaHolder)
			{
				FormulaHolderBase oHolder = oBinding.FormulaHolder;
				if (!String.IsNullOrEmpty(oHolder.Symbol))
				{
					sSymbol = oHolder.Symbol;
					bHasInfo = !(oBinding is FormulaTextCellBinding);  // Symbols are generally irrelevant in text bindings.
				}
				FormulaHolderUnitsBase oUnitsHolder = oHolder as FormulaHolderUnitsBase;
				// Only a units holder that has not suppressed its formula units wraps the tip text
				// in a unit format.
				bool bNeedsOwnUnits = (oUnitsHolder != null && !oUnitsHolder.SuppressFormulaUnits);
				if (oHolder.HasFormula)
				{
					// The converter's format for the formula units has a placeholder where the
					// formula text goes.
					if (bNeedsOwnUnits && oUnitsHolder.Converter != null)
						sInfo = string.Format(oUnitsHolder.Converter.FormatString(oUnitsHolder.FormulaUnitsObject), oHolder.Formula);
					else
						sInfo = oHolder.Formula;
					bHasInfo = true;
				}
				else if (bNeedsOwnUnits)
				{
					// With no formula, the holder's current value is shown in its stored units.
					sInfo = string.Format(oUnitsHolder.Converter.FormatString(oUnitsHolder.StoredUnitsObject), oHolder.CurrentValueString);
				}
				else
				{
					// Here sInfo becomes the shown text, but it becomes a tip only if the holder
					// also has a symbol.
					sInfo = oSI.FormattedText;
				}
			}

			if (bHasInfo)
				oSI.CellTipText = (sSymbol == null) ? sInfo : string.Format("{0}: {1}", sSymbol, sInfo);
			else
				oSI.CellTipText = null;
		}

		/// <summary>
		/// The order of checks sets priority: a disconnected formula shows the present icon, an
		/// invalid one shows the invalid icon, and a valid one shows the valid icon. Text-formula
		/// cells are the exception and get no valid icon. Bindings that need no popup editor get no
		/// image.
		/// </summary>
		private Image GetBackgroundImage(GridCellBinding oBinding)
		{
			if (oBinding == null || !oBinding.NeedsPopupFormulaEditor)
				return null;
			else
			{
				if (oBinding.IsDisconnectedFormula)
					return m_oPresentFormulaIcon;
				else if (!oBinding.HasInvalidFormula)
				{
					if (oBinding is FormulaTextCellBinding)
						return null;
					else
						return m_oValidFormulaIcon;
				}
				else
					return m_oInvalidFormulaIcon;
			}
		}

		/// <summary>
		/// The Tag must be set first, because UpdateFormulaHints reads the binding from it. The
		/// pull runs before the hints, so a tip built from FormattedText shows the pulled value.
		/// </summary>
		private void SetupBinding(GridStyleInfo oSI, GridCellBinding oBinding)
		{
			oSI.Tag = oBinding;
			this.PullValue(oSI, oBinding);
			this.UpdateFormulaHints(oSI);
		}

		private void SetupNumeric(GridStyleInfo oSI, string sFormat, Type oType)
		{
			oSI.Format = sFormat;
			oSI.CellValue = null;
			oSI.CellValueType = oType;
		}

		private void PullValue(GridStyleInfo oSI, GridCellBinding oBinding)
		{
			if (oBinding != null && oBinding.IsBound)
			{
				// IgnoreReadOnly is turned on for the assignment so read-only cells can still
				// display their bound value, and the previous setting is put back afterwards.
				bool bIgnoreReadOnly = IgnoreReadOnly;
				IgnoreReadOnly = true;
				oSI.CellValue = oBinding.Pull();
				IgnoreReadOnly = bIgnoreReadOnly;
			}
		}

		/// <summary>
		/// The key is the display text and the dictionary value is the stored Value, in the same
		/// (value, display) argument order used for the enum and index lists.
		/// </summary>
		private ArrayList MakeDictionaryDataSource(Dictionary<string, object> cDictionary)
		{
			ArrayList cList  = new ArrayList();
			foreach (string sKey in cDictionary.Keys)
			{
				DataSourceElement oSource = new DataSourceElement(cDictionary[sKey], sKey);
				cList.Add(oSource);
			}
			return cList;
		}

		private ArrayList MakeEnumDataSource(EnumLocalizer oLocalizer, Type oEnum, string sVariant)
		{
			ArrayList oDataSourceList;
			// Without a localizer, the display text is the enum identifier's own name and sVariant
			// is not used.
			if (oLocalizer == null)
			{
				oDataSourceList = new ArrayList();
				foreach (object oValue in Enum.GetValues(oEnum))
					oDataSourceList.Add(new DataSourceElement(oValue, Enum.GetName(oEnum, oValue)));
			}
			else
			{
				oDataSourceList = oLocalizer.MakeDataSource(oEnum, sVariant);
			}
			return oDataSourceList;
		}

		private void SetupChoiceCellDatasource(GridStyleInfo oSI, object oDataSource, string sDisplayMember, string sValueMember, object oInitialValue)
		{
			// ChoiceList is cleared so the data source alone supplies the items. DisplayMember and
			// ValueMember must name properties of the list's elements; the callers in this class
			// pass "Display" and "Value".
			oSI.ChoiceList = null;
			oSI.CellType = "ComboBox";
			oSI.DisplayMember = sDisplayMember;
			oSI.ValueMember = sValueMember;
			oSI.Enabled = true;
			oSI.DataSource = oDataSource;
			if (oInitialValue != null)
				oSI.CellValue = oInitialValue;
		}
		#endregion

		#region private grid event handlers
		protected void grid_CurrentCellActivating(Object sender, GridCurrentCellActivatingEventArgs e) 
		{
			GridStyleInfo oSI = this[e.RowIndex, e.ColIndex];
			GridCellBinding oGCB = oSI.Tag as GridCellBinding;
			// Read-only cells return before anything is saved or recolored. The saved color and
			// interior are single fields because only one cell is current at a time.
			// grid_CurrentCellDeactivated puts them back.
			if (oSI.ReadOnly)
				return;
			m_oSavedBackColor = oSI.BackColor;
			m_oSavedInterior = oSI.Interior;
			oSI.BackColor = StylePreferences.GridActiveCellBackColor;
			if (oGCB == null)
				return;
			// The deactivating flag is cleared only when a bound cell activates. Until then,
			// grid_CurrentCellValidateString skips its checks.
			m_bIsDeactivating = false;
			/* CellBinding object ChangeListener and Tag data are all in the binding object now. */
			oGCB.Activate(oSI);
		}

		/* Begin - Let binding level verify date/time entry */
		protected void grid_CurrentCellValidateString(object sender, GridCurrentCellValidateStringEventArgs  e)
		{
			// Text validation is skipped while a cell is leaving. The flag is set in
			// grid_CurrentCellDeactivating.
			if (m_bIsDeactivating)
				return;
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			GridCellBinding oBinding = GetBinding(CurrentCell.RowIndex, CurrentCell.ColIndex);
			if (oBinding == null)
				return;
			// Cancelling the event rejects the typed text, so the cell stays in edit with the text
			// unaccepted.
			if (!oBinding.ValidateString(oSI, e.Text))
				e.Cancel = true;
		}
		/* End - Let binding level verify date/time entry */

		protected void grid_CurrentCellDeactivating(object sender, CancelEventArgs e)
		{
			m_bIsDeactivating = true;
		}

		protected void grid_CurrentCellDeactivated(object sender, GridCurrentCellDeactivatedEventArgs  e)
		{
			// An open formula popup is closed with its change accepted before the cell's colors
			// are restored.
			CloseAnyFormulaPopup(true);
			GridStyleInfo oSI = this[e.RowIndex, e.ColIndex];
			if (oSI.ReadOnly)
				return;

			GridCellBinding oGCB = oSI.Tag as GridCellBinding;

			// Formula bindings other than text formulas get the formula or the normal back color,
			// depending on whether they need the popup editor. Other cells get back the color
			// saved at activation.
			if (oGCB != null && oGCB.IsFormulaBinding && !(oGCB is FormulaTextCellBinding))
				oSI.BackColor = oGCB.NeedsPopupFormulaEditor ? StylePreferences.GridFormulaCellBackColor : StylePreferences.GridNormalCellBackColor;
			else
				oSI.BackColor = m_oSavedBackColor;

			if (oGCB == null || !oGCB.IsFormulaBinding)
				oSI.Interior = m_oSavedInterior;
			// Restoring the cell interior should just clear all the autocomputed colors.  Formula cells need them, but they aren't deactivated that way.
			
			if (oGCB != null)
				oGCB.Deactivate(oSI);
		}

		/// <summary>
		/// The binding of the new current cell is told it changed. Unbound cells are ignored.
		/// </summary>
		private void grid_CurrentCellChanged(object oSender, EventArgs e) 
		{
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			GridCellBinding oGCB = GetBinding(CurrentCell.RowIndex, CurrentCell.ColIndex);
			if (oGCB == null)
				return;
			oGCB.Changed(oSI);
		}

		protected override void OnCurrentCellValidating(CancelEventArgs e) 
		{
			GridCellBinding oGCB = GetBinding(CurrentCell.RowIndex, CurrentCell.ColIndex);
			if (oGCB == null)
				return;
			// The binding receives the grid's current cell and the cancel arguments, so it decides
			// whether the value may leave the cell.
			oGCB.Validate(CurrentCell, e);
		}

		private void grid_Click(object oSender, EventArgs e)
		{
			if (this.CurrentCell != null)
			{
				int r, c;
				// The click point is converted to a row and column. A click on a disabled cell
				// other than the current one moves the current cell to (-1, -1), leaving no cell
				// current.
				ViewLayout.PointToClientRowCol(((MouseEventArgs)e).Location, out r, out c, true, GridCellSizeKind.VisibleSize);
				if (this[r,c].Enabled == false)
					if (r != this.CurrentCell.RowIndex || c != this.CurrentCell.ColIndex)
						this.CurrentCell.MoveTo(-1,-1);
			}
		}

		private void grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			this.HandleCellClick(e.RowIndex, e.ColIndex, e.MouseEventArgs);
		}

		private void grid_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
		{
			// A pending edit elsewhere must be confirmed first. If it cannot be confirmed, the
			// button click is dropped.
			if (!this.ConfirmCurrentChanges(e.RowIndex, e.ColIndex))
				return;

			GridStyleInfo oSI = this[e.RowIndex, e.ColIndex];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding == null)
				return;
			oBinding.Clicked(oSI, e.ButtonIndex);				
		}

		private void grid_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
		{
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding == null)
				return;

			// left is the total width of columns 0 to col-1, which is the cell's left edge. top is
			// the total height of rows 0 to row, which is the cell's bottom edge. With column
			// widths 20 and 80 and the current column 2, left is 100. When the binding shows its
			// own drop-down and returns true, the grid's drop-down is cancelled.
			int left = Model.ColWidths.GetTotal(0, CurrentCell.ColIndex - 1);
			int top = Model.RowHeights.GetTotal(0, CurrentCell.RowIndex); 

			if (oBinding.DropDown(left, top))
				e.Cancel = true;
		}

		private void grid_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs  e)
		{
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding == null)
				return;			

			// Only a close by selection is forwarded; a cancelled drop-down leaves the binding
			// untouched.
			if (e.PopupCloseType == PopupCloseType.Selected)
				oBinding.DropDownSelected(oSI, CurrentCell);
		}


		protected override void OnCurrentCellControlGotFocus(ControlEventArgs e)
		{
			base.OnCurrentCellControlGotFocus(e);
			// While the cell's edit control has focus, clicks inside it are routed to
			// HandleCellClick. The lost-focus override removes the handler, and a new delegate for
			// the same method and target matches the one that was added.
			e.Control.MouseClick += new MouseEventHandler(currentCellControl_MouseClick);
		}

		protected override void OnCurrentCellControlLostFocus(ControlEventArgs e)
		{
			base.OnCurrentCellControlLostFocus(e);
			e.Control.MouseClick -= new MouseEventHandler(currentCellControl_MouseClick);
		}

		private void currentCellControl_MouseClick(object sender, MouseEventArgs e)
		{
			this.HandleCellClick(CurrentCell.RowIndex, CurrentCell.ColIndex, e);
		}

		protected override void OnCheckBoxClick(GridCellClickEventArgs e)
		{
			// The base handling runs first, and HandleCheckboxClick may then cancel the click to
			// open the formula editor.
			base.OnCheckBoxClick(e);
			this.HandleCheckboxClick(e);
		}

		/* Begin - Formula bar editor event handlers. */
		public override void OnCurrentCellKeyPress(KeyPressEventArgs e)
		{
			base.OnCurrentCellKeyPress(e);
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			// Only cells bound with CheckBoxCellBinding react here. '=' opens the formula editor
			// when formulas are enabled and the binding has a holder. A space is swallowed when
			// the popup editor is needed, so the box does not toggle.
			CheckBoxCellBinding oBinding = oSI.Tag as CheckBoxCellBinding;
			if (oBinding == null)
				return;
			if (e.KeyChar == '=' && s_bFormulasEnabled && oBinding.FormulaHolder != null)
			{
				e.Handled = true;
				oBinding.ShowFormulaEditor(oSI);
			}
			else if (e.KeyChar == ' ' && oBinding.NeedsPopupFormulaEditor)
				e.Handled = true;
		}

		protected override void OnCurrentCellAcceptedChanges(CancelEventArgs e)
		{
			GridStyleInfo oSI = this[CurrentCell.RowIndex, CurrentCell.ColIndex];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			// The binding can cancel the accepted value through the event arguments.
			if (oBinding != null)
				oBinding.ValidateAcceptedValue(CurrentCell, e);
		}

		private void grid_ClipboardPaste(object sender, GridCutPasteEventArgs e)
		{
		}

		private void grid_ClipboardCopy(object sender, GridCutPasteEventArgs e)
		{
			string sParsedText = string.Empty;
			// With no selection, or while a single cell is being edited, only the current cell's
			// text goes to the clipboard. Otherwise the cells are joined with tabs, and each row
			// ends with CRLF.
			GridRangeInfo oActiveRange = this.Selections.Ranges.ActiveRange;

			// If there is nothing selected, or there is only an active edit, then push the active cell's text to the clipboard
			if (oActiveRange.IsEmpty || (CurrentCell.IsEditing && oActiveRange.Height == 1 && oActiveRange.Width == 1))
			{
				sParsedText = GetCurrentCellCutCopyText();
			}
			else
			{
				// A whole-row selection copies columns 1 to ColCount.
				int left = (oActiveRange.IsRows) ? 1 : oActiveRange.Left;
				int right = (oActiveRange.IsRows) ? ColCount : oActiveRange.Right;

				for (int y = oActiveRange.Top; y <= oActiveRange.Bottom; y++)
				{
					for (int x = left; x <= right; x++)
					{
						sParsedText = sParsedText + this[y, x].Text;
						if (x != oActiveRange.Right)
						{
							sParsedText = sParsedText + "\t";
						}
					}
					sParsedText = sParsedText + "\r\n";
				}
			}

			Clipboard.SetDataObject(new DataObject(sParsedText));
			e.Handled = true;
			// Marking the event handled with a true result tells the grid the copy is done, so the
			// grid does not copy as well.
			e.Result = true;
		}

		private void grid_ClipboardCut(object sender, GridCutPasteEventArgs e)
		{
			// The range is copied first, and only the first range in the list is cleared.
			CutPaste.Copy();  // Copy to clipboard first.

			e.Handled = true;
			if (e.RangeList.Count < 1)
				return;

			GridRangeInfo oCurrentRange = e.RangeList[0];

			for (int x = oCurrentRange.Left; x <= oCurrentRange.Right; x++)
			{
				for (int y = oCurrentRange.Top; y <= oCurrentRange.Bottom; y++)
				{
					GridStyleInfo oStyle = this[y, x];

					// Skip the readonly cells (Relaybuilder) or non bound cells (TCCEditor TCC Curve)
					GridCellBinding oBinding = oStyle.Tag as GridCellBinding;
					// Read-only cells, cells without a bound binding and the like keep their
					// contents.
					if (oStyle.ReadOnly || oBinding == null || !oBinding.IsBound)
						continue;

					RefreshBinding(y, x, null);  // Make sure the user sees a blank after cut.
					// Re-pulling shows whatever the data member holds after the null push.
					RefreshBinding(y, x);
				}
			}
		}

		private string GetCurrentCellCutCopyText()
		{
			// Text-box editors give only the selected text. Other renderers give their whole
			// control text, or their value as a string. Without a renderer the result is an empty
			// string.
			GridCurrentCell oCurrentCell = CurrentCell;
			if (oCurrentCell != null && oCurrentCell.Renderer != null)
			{
				GridCellRendererBase oRenderer = oCurrentCell.Renderer;
				if (oRenderer.Control is GridOriginalTextBoxControl)
				{
					return ((GridOriginalTextBoxControl)oRenderer.Control).SelectedText;
				}
				else if (oRenderer.Control is GridTextBoxControl)
				{
					return ((GridTextBoxControl)oRenderer.Control).SelectedText;
				}
				else if (oRenderer.HasControlText)
				{
					return oRenderer.ControlText;
				}
				else if (oRenderer.HasControlValue)
				{
					return oRenderer.ControlValue.ToString();
				}
			}
			return string.Empty;
		}

		protected override void OnPasteCellText(GridPasteCellTextEventArgs e)
		{
			// Exclusive combo cells reject pasted text with a beep. The binding must then accept
			// the string. Setting Text parses it into CellValue, which is saved through the
			// binding. Any exception in that step beeps and cancels the paste.
			base.OnPasteCellText(e);  // Let Syncfusion validate if it can
			if (e.Cancel)
				return;

			GridStyleInfo oSI = this[e.RowIndex, e.ColIndex];
			if (oSI.BaseStyle == BaseStyleName(EGridBaseStyle.ComboExclusive))
			{ // Note that checkboxes appear in a non-exclusive combo, so they're all right, but they aren't useful from these paste events.
				e.Cancel = true;
				System.Media.SystemSounds.Beep.Play();
				return;
			}
			GridCellBinding oBinding = GetBinding(e.RowIndex, e.ColIndex);
			if (oBinding == null)
				return;
			if (!oBinding.ValidateString(oSI, e.Text)) 
			{
				e.Cancel = true;
				return;
			}
			try 
			{
				oSI.Text = e.Text;
				oBinding.SaveValue(oSI, oSI.CellValue);
			} 
			catch (Exception) 
			{
				System.Media.SystemSounds.Beep.Play();
				e.Cancel = true;
			}  
		}
		#endregion

		protected virtual void formulaBar_CloseUp(object sender, PopupClosedEventArgs e)
		{
			// m_oCurrentFormulaBindingCell was set by ShowFormulaEditor when the bar opened.
			GridStyleInfo oSI = m_oCurrentFormulaBindingCell;
			GridCellBinding oGCB = (GridCellBinding)(oSI.Tag);
			
			if (e.PopupCloseType == PopupCloseType.Selected)
			{
				// A selected close commits the edited formula with the panel's units scale. Any
				// other close restores the backup taken in BasicShowFormulaBar.
				string sFormula = m_oFormulaBarPanel.EditableFormula;
				oGCB.CommitFormula(sFormula, m_oFormulaBarPanel.UnitsScale, oSI);
				UpdateFormulaHints(oSI);
			}
			else
			{
				oGCB.FormulaHolder.Restore();
			}
			// The flag is cleared before the current cell moves away, so CloseAnyFormulaPopup sees
			// no open bar during the move.
			m_bFormulaPanelShowing = false;
			CurrentCell.MoveTo(-1,-1);
		}

		private void formulaVectorPanel_CloseUp(object sender, PopupClosedEventArgs e)
		{
			// The right cell is taken as the column after the saved left column, in the current
			// cell's row.
			GridStyleInfo oSI = this[CurrentCell.RowIndex, m_iSavedLeftColumn];
			GridStyleInfo oSIR = this[CurrentCell.RowIndex, m_iSavedLeftColumn + 1];
			GridCellBinding oGCBL = (GridCellBinding)(oSI.Tag);
			GridCellBinding oGCBR = (GridCellBinding)(oSIR.Tag);
			
			if (e.PopupCloseType == PopupCloseType.Selected)
			{
				// A selected close raises change notifications for each half with its old and new
				// values. Any other close restores the vector's backup.
				oGCBL.FireIfChanged(oSI, m_oCurrentVector.OldValue1, m_oCurrentVector.NewValue1);
				oGCBR.FireIfChanged(oSIR, m_oCurrentVector.OldValue2, m_oCurrentVector.NewValue2);
			}
			else
			{
				m_oCurrentVector.Restore();
			}
			// The display mode saved when the panel opened is restored. Both bindings are given
			// the vector's current holders and refreshed, and then the vector state is cleared.
			m_oCurrentVector.DisplayMode = m_eDisplayMode;
			oGCBL.SetFormulaHolder(m_oCurrentVector.FormulaHolder1);
			oGCBR.SetFormulaHolder(m_oCurrentVector.FormulaHolder2);
			RefreshBinding(CurrentCell.RowIndex, m_iSavedLeftColumn);
			RefreshBinding(CurrentCell.RowIndex, m_iSavedLeftColumn + 1);
			m_oCurrentVector = null;
			m_bFormulaVectorPanelShowing = false;
			CurrentCell.MoveTo(-1,-1);
		}

		private void TopLevel_Deactivate(object sender, EventArgs e)
		{
			// ActiveForm is null only when no form of this application is active, so popups close
			// without accepting only when focus leaves the application.
			if (System.Windows.Forms.Form.ActiveForm == null)
				CloseAnyFormulaPopup(false);
		}

		protected bool ConfirmCurrentChanges(int ixRow, int ixCol)
		{
			// If the clicked cell is already current and in the selected row, there is nothing to
			// confirm. Otherwise a failed confirm keeps the current cell, and a successful one
			// ends the edit and moves to the clicked cell.
			if (CurrentCell.RowIndex == ixRow && CurrentCell.ColIndex == ixCol && ixRow == SelectedRow)
				return true;
			if (!CurrentCell.ConfirmChanges())
				return false;
			CurrentCell.EndEdit();
			CurrentCell.MoveTo(ixRow, ixCol);
			return true;
		}

		/* Begin - Code to bring up the formula editors. */
		internal virtual void ShowFormulaEditor(GridStyleInfo oSI, FormulaHolderBase oFormulaHolder)
		{
			// Nothing opens for a read-only cell or model. A grid that sits inside a
			// FormulaVectorPanel opens the plain bar for vector holders, so a vector panel never
			// opens another vector panel from inside itself.
			if (oSI.ReadOnly || oSI.GetGridModel().ReadOnly)
				return;
			m_oCurrentFormulaBindingCell = oSI;
			/* Begin - Fix a bug that leaves us in a recursive grid. */
			if (oFormulaHolder is IFormulaHolderVector && !(this.Parent is FormulaVectorPanel))
				BasicShowVectorFormulaEditor(oSI, (IFormulaHolderVector)oFormulaHolder);
			/* End - Fix a bug that leaves us in a recursive grid. */
			else
				BasicShowFormulaBar(oSI, oFormulaHolder);
		}

		protected void BasicShowFormulaBar(GridStyleInfo oSI, FormulaHolderBase oFormulaHolder)
		{
			// A second call while the bar is open is ignored. The panel and its close handler are
			// created only once. The holder is backed up before the bar shows, so a cancel can
			// Restore it.
			if (m_bFormulaPanelShowing)
				return;
			m_bFormulaPanelShowing = true;
			if (m_oFormulaBarPanel == null)
			{
				m_oFormulaBarPanel = new FormulaBarPanel();
				m_oFormulaBarPanel.PopupContainer.CloseUp += new PopupClosedEventHandler(this.formulaBar_CloseUp);
				HookDeactivateEventHandler();
			}
			m_oFormulaBarPanel.SetFormulaHolder(oFormulaHolder);
			oFormulaHolder.Backup();
			Rectangle rectCurrentCell = RangeInfoToRectangle(GridRangeInfo.Cell(oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex));
			// The popup opens 5 pixels inside the cell's top-left corner, in screen coordinates.
			// Focus is deferred through BeginInvoke so it runs after the popup is shown.
			m_oFormulaBarPanel.ShowPopup(PointToScreen(new Point(rectCurrentCell.Left + 5, rectCurrentCell.Top + 5)));
			BeginInvoke(new InvokeDelegate(m_oFormulaBarPanel.Focus));
		}

		/// <summary>
		/// Matches the signature of Focus, which returns bool, so the panel's Focus can be queued
		/// with BeginInvoke.
		/// </summary>
		private delegate bool InvokeDelegate();

		protected void BasicShowVectorFormulaEditor(GridStyleInfo oSI, IFormulaHolderVector oFormulaHolder)
		{
			if (m_bFormulaVectorPanelShowing)
				return;
			m_bFormulaVectorPanelShowing = true;
			if (m_oFormulaVectorPanel == null)
			{
				m_oFormulaVectorPanel = new FormulaVectorPanel();
				m_oFormulaVectorPanel.PopupContainer.CloseUp += new PopupClosedEventHandler(this.formulaVectorPanel_CloseUp);
				HookDeactivateEventHandler();
			}
			// The vector, the left column and the display mode are saved for
			// formulaVectorPanel_CloseUp, and a backup is taken for cancel. A right-side click
			// moves both oSI and the saved column one column left: a click at column 5 saves
			// column 4, and the close refreshes columns 4 and 5.
			m_oCurrentVector = oFormulaHolder.ParentVector;
			m_iSavedLeftColumn = oSI.CellIdentity.ColIndex;
			m_eDisplayMode = m_oCurrentVector.DisplayMode;
			m_oCurrentVector.Backup();
			if (oFormulaHolder.IsRightSideFormula)
				oSI = this[oSI.CellIdentity.RowIndex, --m_iSavedLeftColumn];
			Rectangle rectCurrentCell = RangeInfoToRectangle(GridRangeInfo.Cell(oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex));
			m_oFormulaVectorPanel.InitPopup(oFormulaHolder, oFormulaHolder.IsLeftSideFormula, oSI);
			m_oFormulaVectorPanel.ShowPopup(PointToScreen(new Point(rectCurrentCell.Left + 5, rectCurrentCell.Top + 5)));
		}

		private void HookDeactivateEventHandler()
		{
			// The top-level Form's Deactivate event is hooked at most once per grid, when the
			// first popup is created. The cast requires the top-level control to be a Form.
			if (!m_bDeactivateEventHooked)
			{
				m_bDeactivateEventHooked = true;
				((System.Windows.Forms.Form)TopLevelControl).Deactivate += new System.EventHandler(this.TopLevel_Deactivate);
			}
		}

		private void HandleCheckboxClick(GridCellClickEventArgs e)
		{
			GridStyleInfo oSI = this[e.RowIndex, e.ColIndex];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (oBinding == null)
				return;
			bool bNeedsFormulaEditor = oBinding.NeedsPopupFormulaEditor;
			// A right-click on a formula binding forces the editor even when the binding does not
			// need it. The row is selected first when row selection is enabled, and cancelling
			// stops the box from toggling.
			if (e.MouseEventArgs.Button == MouseButtons.Right && oBinding.IsFormulaBinding) // The checkbox control itself will handle the left mouse click, which operates as a normal check box.
				bNeedsFormulaEditor = true;

			if (bNeedsFormulaEditor)
			{
				if (RowSelectionMode != EGridRowSelectionMode.Disabled)
					this.SelectRow(e.RowIndex);
				ShowFormulaEditor(oSI, oBinding.FormulaHolder);
				e.Cancel = true;
			}
		}

		private void HandleCellClick(int ixRow, int ixCol, MouseEventArgs e)
		{
			GridStyleInfo oSI = this[ixRow, ixCol];

			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			if (e.Button == MouseButtons.Right)
			{
				// A right-click always shows the context menu, even on unbound cells. The holder
				// is passed only for formula bindings while formulas are enabled, and that holder
				// is what enables the Edit Formula item.
				bool bAutoFormulaEditor = oBinding != null && oBinding.IsFormulaBinding && s_bFormulasEnabled;
				ShowPopupContextMenu(oSI, bAutoFormulaEditor ? oBinding.FormulaHolder : null);
				return;
			}
			if (oBinding == null)
				return;
			
			// A checkbox cell with a formula opens the formula editor instead of being clicked.
			if (oBinding is CheckBoxCellBinding && oBinding.NeedsPopupFormulaEditor && oSI.Enabled && !oSI.ReadOnly)
			{
				ShowFormulaEditor(oSI, oBinding.FormulaHolder);
				return;
			}


			// A button index of -1 marks a click on the cell as a whole, while
			// grid_CellButtonClicked passes the index of the button that was pressed.
			oBinding.Clicked(oSI, -1);			
		}

		#region Popup----------------------
		private void ShowPopupContextMenu(GridStyleInfo oSI, FormulaHolderBase oHolder)
		{
			// Item 0 is Copy All and item 1, when formulas are enabled, is Edit Formula. The cell
			// is stored in the parent Tag and the holder in item 1's Tag, where
			// ContextMenu_ShowFormulaEditor reads them.
			ParentBarItem oParentBar = new ParentBarItem();
			MenuHelper.AddItem(oParentBar, SR.ContextMenu_CopyAll, new EventHandler(this.contextMenu_CopyAll), null);
			if (FormulasEnabled)
				MenuHelper.AddItem(oParentBar, SR.ContextMenu_EditFormula, new EventHandler(this.ContextMenu_ShowFormulaEditor), null);

			m_oPopupContextMenu = new PopupMenu();
			m_oPopupContextMenu.ParentBarItem = oParentBar;

			oParentBar.Tag = oSI;
			if (oParentBar.Items.Count > 1)
			{
				oParentBar.Items[1].Enabled = (oHolder != null);
				if (oHolder != null)
					oParentBar.Items[1].Tag = oHolder;
			}

			// The event's subscribers may append their own items. A separator is added before the
			// first appended item only if any were added.
			int ixInsertPoint = m_oPopupContextMenu.ParentBarItem.Items.Count;
			if (PopupContextMenuCreated != null)
				PopupContextMenuCreated(this, new PopupContextMenuCreatedEventArgs(m_oPopupContextMenu, this, oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex));

			// Add a seperator
			if (oParentBar.Items.Count > ixInsertPoint)
			{
				oParentBar.SeparatorIndices.Add(ixInsertPoint);
			}

			// Show popup
			Rectangle rectCurrentCell = RangeInfoToRectangle(GridRangeInfo.Cell(oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex));
			// The menu opens at an offset of 8 and 7 pixels from the cell's top-left corner, in
			// the grid's client coordinates.
			m_oPopupContextMenu.Show(this, new Point(8 + rectCurrentCell.X, 7 + rectCurrentCell.Y));
		}

		/// <summary>
		/// Raised by ShowPopupContextMenu after the built-in items are in place, with the menu,
		/// this grid and the cell's row and column.
		/// </summary>
		public event PopupContextMenuCreatedEventHandler PopupContextMenuCreated;

		private void contextMenu_CopyAll(object oSender, EventArgs e)
		{
			Obsaro.Util.GridClipboardHelper.ClipboardCopy(this);
		}

		private void ContextMenu_ShowFormulaEditor(object oSender, EventArgs e)
		{
			// The cell comes from the parent Tag and the holder from the clicked item's Tag, both
			// set in ShowPopupContextMenu.
			this.ShowFormulaEditor((GridStyleInfo)m_oPopupContextMenu.ParentBarItem.Tag, (FormulaHolderBase)((BarItem)oSender).Tag);
		}
		#endregion

		#region Private members -- state, image data, color memory
		protected bool m_bFormulaPanelShowing = false; /* Whether a functions dropdown is showing. */
		private bool m_bFormulaVectorPanelShowing = false; /* Whether a vector popup is showing. */
		private bool m_bDeactivateEventHooked = false; /* Whether the top-level form's Deactivate event is hooked. */
		private bool m_bIsDeactivating = false; /* Whether I'm in the middle of full cell deactivation. */
		protected FormulaBarPanel m_oFormulaBarPanel; /* The common formula bar used in all grids. */
		protected FormulaVectorPanel m_oFormulaVectorPanel; /* The common vector popup used in all grids. */
		private VectorFormulaBase m_oCurrentVector; /* Keeps track of current vector formula editor. */
		/// <summary>
		/// The left column of the vector pair being edited, already moved left for a right-side
		/// click.
		/// </summary>
		private int m_iSavedLeftColumn;
		/// <summary>
		/// The vector's display mode when its panel opened, put back on close.
		/// </summary>
		private EVectorMode m_eDisplayMode;
		private Bitmap m_oValidFormulaIcon;
		private Bitmap m_oInvalidFormulaIcon;
		private Bitmap m_oPresentFormulaIcon;
		/// <summary>
		/// The cell whose formula the bar is editing. It is set in ShowFormulaEditor and read in
		/// formulaBar_CloseUp.
		/// </summary>
		protected GridStyleInfo m_oCurrentFormulaBindingCell;
		private PopupMenu m_oPopupContextMenu;
		/// <summary>
		/// The color and interior captured when a writable cell activates, restored when it
		/// deactivates.
		/// </summary>
		private Color m_oSavedBackColor;
		private BrushInfo m_oSavedInterior;
		#endregion
	}
}
