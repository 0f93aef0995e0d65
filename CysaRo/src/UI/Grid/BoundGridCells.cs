/*
 * Connects individual grid cells to data objects and defines custom cell types for the grid. Cell
 * models for dropdown, ellipsis, combo-ellipsis and decimal up-down cells create their renderers.
 * The decimal up-down renderer reads its range, step, wrap flag and decimal places from a
 * DecimalUpDownCellInfo stored in the cell style through DecimalUpDownStyleProperties.
 * GridCellBinding reads a value with Pull and writes it with Push, either through a reflected
 * property or through an IList element indexed by the data member, and retargets onto a formula
 * holder's DisplayValue when the bound property holds one. SaveValue writes only changed values,
 * notifies the ICellChangeListener and refreshes the grid's formula hints, while subclasses hook
 * activation, clicks, dropdowns and validation.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using CysaRo.LocalizedStrings;

namespace Obsaro.UI.Grid
{

	/// <summary>
	/// Pairs a popup menu with the grid and the row and column it was built for; the constructor
	/// leaves Tag unset for the receiver to fill.
	/// </summary>
	public class PopupContextMenuCreatedEventArgs : EventArgs
	{
		
		public BoundGrid Grid { get; set; }

		public int Row { get; set; }
		
		public int Col { get; set; }
		
		public PopupMenu Menu { get; set; }
		
		public object Tag { get; set; }

		public PopupContextMenuCreatedEventArgs(PopupMenu oMenu, BoundGrid oGrid,int ixRow, int ixCol)
		{
			Menu = oMenu;
			Grid = oGrid;
			Row = ixRow;
			Col = ixCol;
		}
	}


	/// <summary>
	/// Cell model whose renderer draws two bitmap buttons, a pulldown and an ellipsis, in that
	/// order.
	/// </summary>
	[Serializable]
	public class ComboEllipsisCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "ComboEllipsisCellModel";

		/// <summary>
		/// Deserialization constructor used when a serialized grid model is restored.
		/// </summary>
		protected ComboEllipsisCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :	base(info, context, 2)
		{}

		public ComboEllipsisCellModel (GridModel grid) : base (grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return( new BitmapCellRenderer(control, this, new string[] { "GridBtnPulldown.bmp", "GridBtnEllipsis.bmp" }) );
		}
	}

    /// <summary>
    /// Numeric up-down cell model whose renderer formats values with a configurable number of
    /// decimal places.
    /// </summary>
    public class DecimalUpDownCellModel : GridNumericUpDownCellModel
    {
        public static string CELL_TYPE = "DecimalUpDown";

        public DecimalUpDownCellModel(GridModel grid)
            : base(grid)
        { }

        public DecimalUpDownCellModel(GridModel grid, int exp)
            : base(grid)
        { }

        // return an instance of the renderer class for this cell type
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new DecimalUpDownCellRenderer(control, this);
        }

    }
    /// <summary>
    /// Renders cell data as a decimal number formatting with the dec places data given
    /// </summary>
    public class DecimalUpDownCellRenderer : GridNumericUpDownCellRenderer
    {
        /// <summary>
        /// Stays null until OnInitialize finds a DecimalUpDownCellInfo, and OnButtonClicked then
        /// falls back to plain ToString.
        /// </summary>
        private string _format;
        private bool wrap = false;
        private double minimum;
        private double maximum;
        /// <summary>
        /// Both range flags start false and become true only when a cell info is found, so without
        /// one every range check in this renderer is skipped.
        /// </summary>
        private bool hasMinimum = false;
        private bool hasMaximum = false;
        private bool hasInitialValue = true;
        private double initialValue;
        private double step = 1;

        public DecimalUpDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        { }

        /// <summary>
        /// Copies the per-cell settings from the cell style each time the renderer is initialized
        /// for a cell; for example DecPlaces 2 builds "{0:F2}", so 3.14159 is shown as "3.14".
        /// </summary>
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            base.OnInitialize(rowIndex, colIndex);
            GridStyleInfo s = Grid.Model[rowIndex, colIndex];
            DecimalUpDownStyleProperties cp = new DecimalUpDownStyleProperties(s); 
            DecimalUpDownCellInfo ci = cp.Info;
            if(ci != null)
            {
                _format = "{0:F" + ci.DecPlaces + "}";
                wrap = ci.WrapValueF;
                minimum = ci.MinimumF;
                hasMinimum = true;
                maximum = ci.MaximumF;
                hasMaximum = true;
                initialValue = ci.StartValueF;
                step = ci.StepF;
            }
        }

        /// <summary>
        /// Button 0 steps up and any other button steps down; a step is applied only if the result
        /// stays inside the range, otherwise the value wraps to the opposite bound when wrap is on.
        /// With min 0, max 10, step 1 and wrap on, up from 10 fails 10 &lt;= 9 and gives 0; up from
        /// 9.5 also wraps to 0, and with wrap off it stays at 9.5.
        /// </summary>
        protected override void OnButtonClicked(int rowIndex, int colIndex, int button)
        {
            // Editing is started before the text is read so the edit control is active when its
            // text is replaced below.
            this.CurrentCell.BeginEdit();
            string s = this.TextBoxText;

            if (!this.IsReadOnly())
            {
                double v = minimum;
                try
                {
                    v = double.Parse(s);
                    if (button == 0) // Increment if up clicked
                    {
                        if (!hasMaximum || v <= maximum - step)
                            v += step;
                        else if (wrap && hasMinimum)
                            v = minimum;
                    }
                    else // Decrement if down clicked
                    {
                        if (!hasMinimum || v >= minimum + step)
                            v -= step;
                        else if (wrap && hasMaximum)
                            v = maximum;
                    }
                }
                catch
                {
                    // Text that double.Parse rejects, such as an empty box, resets the value to
                    // the configured start value instead of stepping.
                    if (hasInitialValue)
                        v = initialValue;
                    else
                        v = minimum;

                }

                // Cap value based on valid range
                if (hasMinimum)
                    v = Math.Max(minimum, v);
                // Clamping runs after both stepping and the fallback, so a start value of 15 with
                // a maximum of 10 is shown as 10.
                if (hasMaximum)
                    v = Math.Min(maximum, v);

                this.TextBoxText = _format != null ? string.Format(_format, v) : v.ToString();
            }
        }

        // Check to see if input text is within range values
        public override bool ValidateString(string sText)
        {
            // The base check runs first, then the text must parse as a double and lie inside
            // whichever bounds are set; with min 0 and max 10, "10.5" and "-1" are rejected.
            bool validString = base.ValidateString(sText);
            if (!validString)
                return false;

            double v;
            if (!double.TryParse(sText, out v))
                return false;

            if (hasMaximum && v > maximum)
            {
                return false;
            }
            if (hasMinimum && v < minimum)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Rejects unparsable or out-of-range text before the base renderer saves it; returning
        /// false leaves the base save uncalled, and any parse exception is treated the same as a
        /// range failure.
        /// </summary>
        protected override bool OnSaveChanges()
        {
            string s = this.TextBoxText;
            bool save = true;
            double v = minimum;
            try
            {
                v = double.Parse(s);
                // The range check applies minimum and maximum only when the matching
                // hasMinimum/hasMaximum flag is set.
                if ((hasMinimum && v < minimum) || (hasMaximum && v > maximum))
                    save = false;
            }
            catch
            {
                save = false;
            }
            if (save)
            {
                save = base.OnSaveChanges();
            }
            return save;
        }

        /// <summary>
        /// Setting Handled discards the keystroke after the base handler has seen it; a minimum of
        /// 0 blocks the minus key, while no minimum or a negative one allows it.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Only digits, '.', control keys and, when negative values are allowed, the minus sign
            // reach the text box. Culture-specific decimal separators are blocked.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.'
                && !(e.KeyChar == '-' && (!hasMinimum || minimum < 0)))
                e.Handled = true;
        }

    }

    /// <summary>
    /// Per-cell settings read by DecimalUpDownCellRenderer.OnInitialize; instances are stored in
    /// the cell style through DecimalUpDownStyleProperties.Info.
    /// </summary>
    public class DecimalUpDownCellInfo : GridNumericUpDownCellInfo
    {
        public int DecPlaces;
        public bool WrapValueF;
        public double MaximumF;
        public double MinimumF;
        public double StartValueF;
        public double StepF;
        /// <summary>
        /// The last argument becomes DecPlaces, the digit count placed after F in the renderer's
        /// format string.
        /// </summary>
        public DecimalUpDownCellInfo(double min, // minimum number allowed to be entered
										 double max, // max number allowed to be entered
										 double start, // the value that is displayed as intial if no OldValue or bad OldValue
										 double step, // Amount to increment or decrement by on Up and Down arrougs
										 bool wrap, // When using arrows, should wrap from minimum to max or max to minimum
                                         int shift1

			) : base()
            
		{
			WrapValueF = wrap;
			MaximumF = max;
			MinimumF = min;
			StartValueF = start;
			StepF = step;
            DecPlaces = shift1;
		}
    }

    public class DecimalUpDownStyleProperties : GridStyleInfoCustomProperties
    {
        /// <summary>
        /// Registers Info as a custom style property of type DecimalUpDownCellInfo, so it is stored
        /// in the style and read back through GetValue and SetValue.
        /// </summary>
        public static readonly StyleInfoProperty InfoProperty = CreateStyleInfoProperty(typeof(DecimalUpDownCellInfo), "Info");
        public DecimalUpDownStyleProperties(GridStyleInfo style)
            : base(style)
        { }

        /// <summary>
        /// Lets callers write (DecimalUpDownStyleProperties)style as shorthand for wrapping a
        /// style.
        /// </summary>
        public static explicit operator DecimalUpDownStyleProperties(GridStyleInfo style)
        {
            return new DecimalUpDownStyleProperties(style);
        }

        public static DecimalUpDownStyleProperties Default
        {
            get
            {
                return defaultObject;
            }
        }
        /// <summary>
        /// Wraps GridStyleInfo.Default and is created once, when the type is first initialized.
        /// </summary>
        private static DecimalUpDownStyleProperties defaultObject = new DecimalUpDownStyleProperties(GridStyleInfo.Default);
        public DecimalUpDownCellInfo Info
        {

            // Casts whatever is stored under InfoProperty, so a style without this property set
            // yields null, which the renderer checks for.
            get { return (DecimalUpDownCellInfo)this.style.GetValue(InfoProperty); }
            set { this.style.SetValue(InfoProperty, (DecimalUpDownCellInfo)value); }
        }
    }
  
	/// <summary>
	/// Cell model with a single pulldown bitmap button.
	/// </summary>
	[Serializable]
	public class DropdownCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "DropdownCellModel";

		protected DropdownCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :	base(info, context, 1)
		{}

		public DropdownCellModel (GridModel grid) : base (grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return( new BitmapCellRenderer(control, this, new string[] { "GridBtnPulldown.bmp" }) );
		}
	}

	/// <summary>
	/// Cell model with a single ellipsis bitmap button.
	/// </summary>
	[Serializable]
	public class EllipsisCellModel : BitmapCellModelBase
	{
		public static string CELL_TYPE = "EllipsisCellModel";

		protected EllipsisCellModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :	base(info, context, 1)
		{}

		public EllipsisCellModel (GridModel grid) : base (grid)
		{}

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return( new BitmapCellRenderer(control, this, new string[] { "GridBtnEllipsis.bmp" }) );
		}
	}

	/// <summary>
	/// Base binding between one grid cell and one data member; the grid calls the virtual hooks on
	/// cell events, and subclasses override them to save, validate or show menus.
	/// </summary>
	public class GridCellBinding
	{
        /// <summary>
        /// Never assigned, so it holds default(DateTime), DateTime.MinValue, which AdjustValue
        /// shows as empty text.
        /// </summary>
        private static DateTime NO_DATE_TIME;

        /// <summary>
        /// Whether the grids show primary or secondary values; set from the session preferences.
        /// </summary>
        public static Obsaro.Infrastructure.EDisplayUnitsPriSec PriSecMode { get; set; }

		/// <summary>
		/// Replaced by SetFormulaHolder when the bound property holds a formula holder, while
		/// m_oOriginalDataSource keeps the constructor's object, which is always what the listener
		/// receives.
		/// </summary>
		protected object m_oDataSource;
		protected object m_oOriginalDataSource;
		protected string m_sDataMember;
		protected PropertyInfo m_oPropertyInfo;
		protected FormulaHolderBase m_oFormulaHolder;
		protected ICellChangeListener m_oListener;
		/// <summary>
		/// In list mode the data member is parsed into m_iIndex and values are read and written by
		/// that index instead of through reflection.
		/// </summary>
		protected bool m_bIsList;
		protected int m_iIndex;
		protected object m_oDefaultValue;
		protected BoundGrid m_oGrid;
		public object Tag;

        /// <summary>
        /// Needs both a source and a member; PopupButtonBinding passes null for both, so Push and
        /// GetValue do nothing for it.
        /// </summary>
        public bool IsBound
        {
            get { return m_oDataSource != null && m_sDataMember != null; }
        }

        public bool IsFormulaBinding
        {
            get { return m_oFormulaHolder != null; }
        }

        public bool HasFormula
        {
            get { return IsFormulaBinding && m_oFormulaHolder.HasFormula; }
        }

        public bool IsValidFormula
        {
            get { return IsFormulaBinding && m_oFormulaHolder.IsValid; }
        }

        public bool IsDisconnectedFormula
        {
            get { return HasFormula && !m_oFormulaHolder.IsConnected; }
        }

        /// <summary>
        /// Sentinel used by DoubleCellBinding for cells shown as "*"; when null, the numeric type's
        /// MinValue is used instead.
        /// </summary>
        public object NoValue { get; set; }

        public string OldFormula { get; private set; }

        public object DefaultValue
        {
            get { return m_oDefaultValue; }
            set { m_oDefaultValue = value; }
        }

        public FormulaHolderBase FormulaHolder
        {
            get { return m_oFormulaHolder; }
        }

        public bool SuppressFormulaUnits { get; set; }

        public string DataMember
        {
            get { return m_sDataMember; }
        }

        public object DataSource
        {
            get { return m_oDataSource; }
        }

		/// <summary>
		/// Always false while formulas are disabled globally; otherwise true when this binding's
		/// holder has a formula, or when the source belongs to a vector that has a formula and
		/// whose display mode differs from its formula mode.
		/// </summary>
		public bool NeedsPopupFormulaEditor
		{
			get 
			{
				if(!BoundGrid.FormulasEnabled) { return false; }
				if(IsFormulaBinding && m_oFormulaHolder.HasFormula) { return true; }
				if(m_oDataSource is IFormulaHolderVector)
				{
					VectorFormulaBase vector = ((IFormulaHolderVector) m_oDataSource).ParentVector;
					if(vector.DisplayMode != vector.FormulaMode && vector.HasFormula) { return true; }
				}
				return false;
			}
		}

		/// <summary>
		/// The binding's own holder decides when it has a formula; otherwise a vector element
		/// reports invalid if either of the vector's two holders has an invalid formula.
		/// </summary>
		public bool HasInvalidFormula
		{
			get
			{
				if(IsFormulaBinding && m_oFormulaHolder.HasFormula) { return !m_oFormulaHolder.IsValid; }
				if(m_oDataSource is IFormulaHolderVector)
				{
					VectorFormulaBase vector = ((IFormulaHolderVector) m_oDataSource).ParentVector;
					if(vector.FormulaHolder1.HasFormula && !vector.FormulaHolder1.IsValid) { return true; }
					if(vector.FormulaHolder2.HasFormula && !vector.FormulaHolder2.IsValid) { return true; }
				}
				return false;
			}
		}


		/// <summary>
		/// For an IList source the data member must be a numeric index, so "3" binds to element 3
		/// and the element's runtime type is checked; other sources look the member up as a
		/// property. A property typed as a formula holder retargets the binding onto that holder.
		/// </summary>
		public GridCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
		{
			m_oGrid = oGrid;
			m_oDataSource = oDataSource;
			m_oOriginalDataSource = oDataSource;
			m_sDataMember = sDataMember;
			m_oListener = oListener;
			Tag = oTag;

			if(IsBound)
			{
                Type oType;
				if(m_oDataSource is IList) 
				{
                    m_bIsList = true;
                    // int.Parse throws FormatException when an IList source is given a member that
                    // is not an integer.
                    m_iIndex = int.Parse(sDataMember);
                    oType = ((IList)m_oDataSource)[m_iIndex].GetType();
				}
				else 
				{
                    m_oPropertyInfo = FindProperty(m_oDataSource.GetType(), m_sDataMember);
				    oType = m_oPropertyInfo.PropertyType;
				}

				// Both tests are needed because IsSubclassOf returns false for FormulaHolderBase
				// itself.
				if(oType == typeof(FormulaHolderBase) || oType.IsSubclassOf(typeof(FormulaHolderBase)))
				{
					FormulaHolderBase oFormulaHolder = GetValue() as FormulaHolderBase;
					SetFormulaHolder(oFormulaHolder);
				}
			}
		}

        /// <summary>
        /// Type.GetProperty throws AmbiguousMatchException when more than one property has the
        /// name, for example when a derived class hides a base property with new, so the search
        /// retries on the base type; a missing name returns null.
        /// </summary>
        private PropertyInfo FindProperty(Type oType, string sDataMember)
        {
            try
            {
                return oType.GetProperty(sDataMember);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                return FindProperty(oType.BaseType, sDataMember);
            }        
        }


        /// <summary>
        /// After this call GetValue and Push go through the holder's DisplayValue property rather
        /// than the original member.
        /// </summary>
        public void SetFormulaHolder(FormulaHolderBase oFormulaHolder)
        {
            m_oDataSource = oFormulaHolder;
            m_oFormulaHolder = oFormulaHolder;

            Type oType = m_oDataSource.GetType();
            m_oPropertyInfo = oType.GetProperty("DisplayValue");
        }

		/// <summary>
		/// Empty hooks that subclasses override; the base binding reacts to no cell events.
		/// </summary>
		public virtual void Activate(GridStyleInfo oSI)
		{}

		public virtual void Deactivate(GridStyleInfo oSI)
		{}

		public virtual bool ValidateString(GridStyleInfo oSI, string sText)
		{
			return true;
		}

		public virtual void Changed(GridStyleInfo oSI)
		{}

		public virtual void Clicked(GridStyleInfo oSI, int iButtonIndex)
		{}

		public virtual bool DropDown(int iLeft, int iTop)
		{
			return false;
		}

		public virtual void DropDownSelected(GridStyleInfo oSI, GridCurrentCell oCell)
		{}

        public virtual void ValidateAcceptedValue(GridCurrentCell oCell, System.ComponentModel.CancelEventArgs e)
        {}

		/// <summary>
		/// DBNull is replaced by the default value and that default is also written back to the
		/// style so the cell shows it; DateTime values are stored as UTC and converted back to
		/// local time by AdjustValue. A read-only property is skipped without error.
		/// </summary>
		public virtual void Push(GridStyleInfo oSI, object oValue)
		{
			if(!IsBound) { return; }

			if(oValue == DBNull.Value) 
			{ 
				oValue = m_oDefaultValue; 
                oSI.CellValue = AdjustValue(oValue);
			}
            else if(oValue is DateTime)
            {
                oValue = ((DateTime)oValue).ToUniversalTime();
            }

			if(m_bIsList)
			{
				((IList) m_oDataSource)[m_iIndex] = oValue;
			}
			else
			{
                if (m_oPropertyInfo.CanWrite)
                {
                    m_oPropertyInfo.SetValue(m_oDataSource, oValue, null);
                }
			}
		}

		/// <summary>
		/// Reads the bound value and converts it for display with AdjustValue, so subclasses can
		/// substitute display forms such as "*".
		/// </summary>
		public object Pull()
		{
			return AdjustValue(GetValue());
		}

        /// <summary>
        /// Example: a UTC DateTime is shown in local time, and DateTime.MinValue is shown as an
        /// empty string.
        /// </summary>
        protected virtual object AdjustValue(object oValue)
        {
            if (oValue is DateTime)
            {
                DateTime oDateTime = (DateTime)oValue;
                if (oDateTime == NO_DATE_TIME)
                {
                    oValue = string.Empty;
                }
                else
                {
                    oValue = oDateTime.ToLocalTime();
                }
            }
            return oValue;
        }

		/// <summary>
		/// Returns null when unbound; otherwise reads the list element or the reflected property
		/// without any display conversion.
		/// </summary>
		protected object GetValue()
		{
			if(!IsBound) { return null; }

			if(m_bIsList)
			{
				var oList = m_oDataSource as IList;
				return oList[m_iIndex];
			}
			else
			{
				return m_oPropertyInfo.GetValue(m_oDataSource,  null);
			}
		}

		/// <summary>
		/// Does nothing unless this binding has a formula holder.
		/// </summary>
		public void ShowFormulaEditor(GridStyleInfo oSI)
		{
			if(m_oFormulaHolder != null)
			{
				m_oGrid.ShowFormulaEditor(oSI, m_oFormulaHolder);
			}
		}

		/// <summary>
		/// Needs a formula holder. The old value and formula are captured first, units are applied
		/// unless the holder suppresses them, and the new formula is assigned; when value or text
		/// differ, the cell is refreshed with the formula text for formula-text bindings or the
		/// pulled value for other formula bindings, then the listener is told.
		/// </summary>
		public void CommitFormula(string sNewFormula, object oUnitsObject, GridStyleInfo oSI)
		{
			object oOldValue = m_oFormulaHolder.CurrentValueObject;
			OldFormula = m_oFormulaHolder.Formula;

			FormulaHolderUnitsBase oUnits = m_oDataSource as FormulaHolderUnitsBase;
			if(oUnits != null && !oUnits.SuppressFormulaUnits)
			{
				oUnits.FormulaUnitsObject = oUnitsObject;
			}
			m_oFormulaHolder.Formula = sNewFormula;
			object oNewValue = m_oFormulaHolder.CurrentValueObject;
			
			if(oOldValue != oNewValue || m_oFormulaHolder.Formula != OldFormula)
			{
				if(this is FormulaTextCellBinding)
				{
					oSI.Text = m_oFormulaHolder.Formula;
				}
				else if(IsFormulaBinding)
				{
					oSI.CellValue = Pull();
				}
				FireChange(oSI, oOldValue, oNewValue);
			}
		}

		/// <summary>
		/// Object.Equals compares boxed values by content, so an unchanged 1.0 is neither pushed
		/// nor reported, but formula hints are refreshed on every call.
		/// </summary>
		public void SaveValue(GridStyleInfo oSI, Object oNewValue)
		{
			Object oOldValue = Pull();

			if(!Object.Equals(oOldValue, oNewValue))
			{
				Push(oSI, oNewValue);
			}
			
			FireIfChanged(oSI, oOldValue, oNewValue);

			m_oGrid.UpdateFormulaHints(oSI);
		}

		internal void FireIfChanged(GridStyleInfo oSI, Object oOldValue, Object oNewValue)
		{
			if(!Object.Equals(oOldValue, oNewValue))
			{
				FireChange(oSI, oOldValue, oNewValue);
			}
		}

		/// <summary>
		/// The listener gets the original data source, the member, the tag, and the new value
		/// before the old one.
		/// </summary>
		internal void FireChange(GridStyleInfo oSI, Object oOldValue, Object oNewValue)
		{
			if(m_oListener != null)
			{
				m_oListener.CellChanged((BoundGrid)oSI.GetActiveGridView(), oSI.CellIdentity.RowIndex,
					oSI.CellIdentity.ColIndex, m_oOriginalDataSource, m_sDataMember, Tag, oNewValue, oOldValue);
			}
		}

		internal virtual void Validate(GridCurrentCell oCell, System.ComponentModel.CancelEventArgs e)
		{
		}
	}

	/// <summary>
	/// Unbound binding whose click shows a popup menu next to the cell.
	/// </summary>
	public class PopupButtonBinding : GridCellBinding
	{
		private PopupMenu m_oMenu;

		public PopupButtonBinding(BoundGrid oGrid, ICellChangeListener oListener, object oTag, PopupMenu oMenu)
			: base(oGrid, null, null, oListener, oTag)
		{
			m_oMenu = oMenu;
		}

        public override void Clicked(GridStyleInfo oSI, int iButtonIndex)
        {
            base.Clicked(oSI, iButtonIndex);

            if (m_oMenu != null)
            {
                // Uses the cell one column to the right; for cell (3, 2) the menu opens 5 pixels
                // right of and below the top-left corner of cell (3, 3).
                Rectangle oBounds = m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(oSI.CellIdentity.RowIndex, oSI.CellIdentity.ColIndex + 1));
                m_oMenu.Show(m_oGrid, new Point(5 + oBounds.X, 5 + oBounds.Y));
            }
        }

	}

	/// <summary>
	/// Reports button clicks to the listener as changes whose member slot carries a name instead of
	/// a data member.
	/// </summary>
	public class ButtonCellBinding : GridCellBinding
	{
		private string[] m_asButtonNames;
		private string m_sCellClickName;

        public ButtonCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag,
			string sCellClickName, string[] asButtonNames)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
	        m_asButtonNames = asButtonNames;
			m_sCellClickName = sCellClickName;
		}

		public override void Clicked(GridStyleInfo oSI, int iButtonIndex)
		{
			base.Clicked(oSI, iButtonIndex);
			string sName = m_sCellClickName;
			// A negative index means the cell itself was clicked and uses the cell click name;
			// otherwise the index selects from the button names, so it must be within that array.
			if(iButtonIndex >= 0) { sName = m_asButtonNames[iButtonIndex]; }

			if(m_oListener != null && sName != null)
			{
				m_oListener.CellChanged((BoundGrid)oSI.GetActiveGridView(), oSI.CellIdentity.RowIndex,
					oSI.CellIdentity.ColIndex, m_oOriginalDataSource, sName, Tag, null, null);
			}
		}
	}

	/// <summary>
	/// Saves the value both when an item is picked and when the cell loses focus.
	/// </summary>
	public class ComboBoxCellBinding : GridCellBinding
	{
		public ComboBoxCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{}

		public override void DropDownSelected(GridStyleInfo oSI, GridCurrentCell oCell)
		{
			base.DropDownSelected(oSI, oCell);
			SaveComboValue(oSI, oCell.Renderer.GetCellValue());
		}

		public override void Deactivate(GridStyleInfo oSI)
		{
			SaveComboValue(oSI, oSI.CellValue);
		}

		/// <summary>
		/// For an editable dropdown, a save that throws, such as typed text the property rejects,
		/// restores the bound value into the cell; for other styles the exception is rethrown.
		/// </summary>
		private void SaveComboValue(GridStyleInfo oSI, Object oValue)
		{
			try
			{
				SaveValue(oSI, oValue);
			}
			catch(Exception)
			{
				if(oSI.DropDownStyle == GridDropDownStyle.Editable)
				{
					oSI.CellValue = Pull();
					return;
				}
				throw;
			}

		}
	}

	public class PopupMenuCellBinding : GridCellBinding
	{
		private PopupMenu m_oMenu;
		private Control m_oControl;

        public PopupMenuCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember,
			ICellChangeListener oListener, object oTag, PopupMenu oMenu, Control oControl)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			m_oMenu = oMenu;
			m_oControl = oControl;
		}

		/// <summary>
		/// Reports the dropdown as handled even when no menu was given.
		/// </summary>
		public override bool DropDown(int iLeft, int iTop)
		{
			if(m_oMenu != null)
			{
				m_oMenu.Show(m_oControl, new Point(iLeft, iTop));
			}
			return true;
		}
	}

	/// <summary>
	/// Shows a Windows Forms context menu on dropdown; a menu must be supplied, as it is shown
	/// without a null check.
	/// </summary>
	public class ContextMenuCellBinding : GridCellBinding
	{
		private ContextMenu m_oMenu;
		private Control m_oControl;

        public ContextMenuCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember,
			ICellChangeListener oListener, object oTag, ContextMenu oMenu, Control oControl)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			m_oMenu = oMenu;
			m_oControl = oControl;
		}

		public override bool DropDown(int iLeft, int iTop)
		{
			m_oMenu.Show(m_oControl, new Point(iLeft, iTop));
			return true;
		}
	}


	/// <summary>
	/// Inherits the combo binding's save on deactivate and also saves on change and on click.
	/// </summary>
	public class CheckBoxCellBinding : ComboBoxCellBinding
	{
        public CheckBoxCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{}

		public override void Push(GridStyleInfo oSI, object oValue)
		{
			// In a tri-state checkbox the indeterminate entry is not a bool and is not written to
			// the data.
			if(oSI.TriState == true && oValue is bool == false)
			{
				return;
			}
			base.Push(oSI, oValue);
		}

		public override void Changed(GridStyleInfo oSI)
		{
			SaveValue(oSI, oSI.CellValue);
		}

		public override void Clicked(GridStyleInfo oSI, int iButtonIndex)
		{
			base.Clicked(oSI, iButtonIndex);
			if(oSI.Enabled && !oSI.ReadOnly && !oSI.GetActiveGridView().Model.ReadOnly)
			{
				// Anything not equal to true, such as false or an indeterminate entry, becomes
				// true, and true becomes false; the toggle is skipped for disabled or read-only
				// cells and read-only grids.
				oSI.CellValue = !oSI.CellValue.Equals(true);
				SaveValue(oSI, oSI.CellValue);
			}
		}

	}


	public class TextCellBinding : GridCellBinding
	{
		public TextCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{}

		/// <summary>
		/// Opens the formula editor on entry when this cell, or its vector, carries a formula.
		/// </summary>
		public override void Activate(GridStyleInfo oSI)
		{
			if(NeedsPopupFormulaEditor)
			{
				ShowFormulaEditor(oSI);
			}
		    
            base.Activate(oSI);
		}

        /// <summary>
        /// Only editable cells are saved, and not while the holder has a formula, so the displayed
        /// formula result is not written back as a typed value.
        /// </summary>
        public override void Deactivate(GridStyleInfo oSI)
		{
            if (oSI.Enabled && !oSI.ReadOnly)
            {
                if(!IsFormulaBinding || !m_oFormulaHolder.HasFormula)
                {
                    SaveValue(oSI, oSI.CellValue);
                }
            }
            base.Deactivate(oSI);
        }

		/// <summary>
		/// Any "=" in typed text of a formula binding, with formulas enabled, opens the formula
		/// editor and rejects the text instead of saving it.
		/// </summary>
		public override bool ValidateString(GridStyleInfo oSI, string sText)
		{
			if(sText.IndexOf("=") >= 0 && IsFormulaBinding && BoundGrid.FormulasEnabled) 
			{
				ShowFormulaEditor(oSI);
				return false;
			}
			return base.ValidateString(oSI, sText);
		}
	}

	public class SymbolCellBinding : TextCellBinding
	{
		public SymbolCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{}

		/// <summary>
		/// Rejects any text containing a space before the text-cell checks run.
		/// </summary>
		public override bool ValidateString(GridStyleInfo oSI, string sText)
		{
			if(sText.IndexOf(" ") >= 0)
			{
				return false;
			}
			return base.ValidateString(oSI, sText);
		}

        /// <summary>
        /// Cancels acceptance with an error message when the typed symbol is already used; the
        /// check applies only when the data source is a formula holder.
        /// </summary>
        public override void ValidateAcceptedValue(GridCurrentCell oCell, System.ComponentModel.CancelEventArgs e)
        {
            var sValue = ((GridControl)oCell.Grid)[oCell.RowIndex, oCell.ColIndex].CellValue as string;
            FormulaHolderBase oFormulaHolder = m_oDataSource as FormulaHolderBase;
            if (oFormulaHolder != null && oFormulaHolder.IsDuplicateSymbol(sValue))
            {
                e.Cancel = true;
                oCell.ErrorMessage = SR.FormulaError_DuplicateSymbol(sValue);
            }

            base.ValidateAcceptedValue(oCell, e);
        }
	}

	public class FormulaTextCellBinding : GridCellBinding
	{
        public FormulaTextCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			// Treats the data source as a formula holder; the cast throws InvalidCastException
			// when it is not one.
			m_oFormulaHolder = (FormulaHolderBase) m_oDataSource;
		}

		public override void Activate(GridStyleInfo oSI)
		{
			// Opens the formula editor on every activation while formulas are enabled, whether or
			// not a formula exists yet.
			if (BoundGrid.FormulasEnabled) { ShowFormulaEditor(oSI); }
			base.Activate(oSI);
		}
    
	}

	public class NumericCellBinding : TextCellBinding
	{
		/// <summary>
		/// Display format saved on Activate so Deactivate can restore it after editing.
		/// </summary>
		private string m_sSavedFormat;

		public NumericCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{}

		/// <summary>
		/// While editing, the units suffix is removed from the format so the text box holds only
		/// the number.
		/// </summary>
		public override void Activate(GridStyleInfo oSI)
		{
			base.Activate(oSI);
			m_sSavedFormat = oSI.Format;

			if(m_sSavedFormat != null)
			{
				oSI.Format = TrimUnits(m_sSavedFormat);
			}
		}

		public override void Deactivate(GridStyleInfo oSI)
		{
			if(m_sSavedFormat != null)
			{
				oSI.Format = m_sSavedFormat;
			}
			base.Deactivate(oSI);
		}

        /// <summary>
        /// Cuts at the first space, or drops a trailing degree sign: "0.00 m" becomes "0.00",
        /// "0.0°" becomes "0.0", and "0.00" is returned unchanged.
        /// </summary>
        private string TrimUnits(string sFormatString)
		{
			int iChr = sFormatString.IndexOf(" ");
			if(iChr < 0)
			{
				if(sFormatString.EndsWith("°"))
				{
					return sFormatString.Substring(0, sFormatString.Length - 1);
				}
				return sFormatString;
			}
			return sFormatString.Substring(0, iChr);
		}
    }

	/// <summary>
	/// A DBNull value is saved as 0.0 through the base Push.
	/// </summary>
	public class DoubleCellBinding : NumericCellBinding
	{
		public DoubleCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{ m_oDefaultValue = 0.0; }

		/// <summary>
		/// A lone minus sign left in the editor is cleared before the value is accepted.
		/// </summary>
		internal override void Validate(GridCurrentCell oCell, System.ComponentModel.CancelEventArgs e)
		{
			if (oCell.Renderer.ControlText == "-")
			{
				oCell.Renderer.ControlText = String.Empty;
			}
		}

		/// <summary>
		/// Typing "*" stores NoValue if set, otherwise the MinValue of a double or float cell; for
		/// other cell types "*" is passed through unchanged.
		/// </summary>
		public override void Push(GridStyleInfo oSI, object oValue)
		{
			if(oValue is string && (string) oValue == "*")
			{
				if(NoValue != null) { oValue = NoValue; }
				else if(oSI.CellValueType == typeof(double)) { oValue = double.MinValue; }
				else if(oSI.CellValueType == typeof(float)) { oValue = float.MinValue; }
			}

			base.Push(oSI, oValue);
		}

		/// <summary>
		/// Mirrors Push: the sentinel value is shown as "*", so Push "*" then Pull round-trips to
		/// "*".
		/// </summary>
		protected override object AdjustValue(object oValue)
		{
            oValue = base.AdjustValue(oValue);

            if (oValue is double && (double)oValue == (NoValue != null ? (double)NoValue : double.MinValue) ||
                oValue is float && (float)oValue == (NoValue != null ? (float)NoValue : float.MinValue))
			{
				return "*";
			}
			return oValue;
		}

		/// <summary>
		/// Accepts partial entries so typing can continue: empty text, "-", the decimal separator,
		/// or "-" followed by it; otherwise every character must be a digit, the separator's first
		/// character or "-", and the text must parse in the current culture. With "," as separator,
		/// "-," passes and "1e5" fails.
		/// </summary>
		public override bool ValidateString(GridStyleInfo oSI, string sText)
		{
			if(!base.ValidateString(oSI, sText))
			{
				return false;
			}

            double d;
            string decimalSep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string negSymbol = "-";
            char decSep = decimalSep[0];
            char negChar = '-';

            string dbMinus = negSymbol + decimalSep;

			// Trimming first keeps surrounding spaces from failing the character check.
			sText = sText.Trim();

            foreach (char c in sText)
            {
                if (!char.IsNumber(c) && c != decSep && c != negChar)
                {
                    return false;
                }
            }
            System.Globalization.NumberStyles allowStyle;
            allowStyle = (System.Globalization.NumberStyles.AllowLeadingWhite |
                System.Globalization.NumberStyles.AllowTrailingWhite |
                    System.Globalization.NumberStyles.AllowLeadingSign |
                        System.Globalization.NumberStyles.AllowDecimalPoint);
            if ((sText.Length==0) || sText.Equals(dbMinus) || sText.Equals(decimalSep) || sText.Equals(negSymbol) || Double.TryParse(sText, allowStyle, System.Globalization.NumberFormatInfo.CurrentInfo, out d))
            {
                return true;
            }
            else
            {
                return false;
            }


		}


	}

	/// <summary>
	/// A DBNull value is saved as 0.0f so float properties receive a float.
	/// </summary>
	public class FloatCellBinding : DoubleCellBinding
	{
		public FloatCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{ m_oDefaultValue = 0.0f; }
	}
}
