using System;
using System.Globalization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A cell bound to an integer member; shown and typed in hexadecimal when IsHex is set.
	/// </summary>
	public class IntegerCellBinding : NumericCellBinding
	{
		public IntegerCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			m_oDefaultValue = 0;
		}

		public bool IsHex { get; set; }

		public override void Activate(GridStyleInfo oSI)
		{
			// Hex text is not an int to the grid, so the cell holds it as text while it is edited.
			if(IsHex)
				oSI.CellValueType = typeof(string);
			base.Activate(oSI);
		}

		public override bool ValidateString(GridStyleInfo oSI, string sText)
		{
			if(!base.ValidateString(oSI, sText))
				return false;
			sText = sText.Trim();
			for(int ix = 0; ix < sText.Length; ix++)
			{
				char c = sText[ix];
				bool bOk = char.IsDigit(c) || (ix == 0 && c == '-' && !IsHex) || (IsHex && Uri.IsHexDigit(c));
				if(!bOk)
					return false;
			}
			return true;
		}

		public override void Push(GridStyleInfo oSI, object oValue)
		{
			if(oValue is string)
			{
				string sValue = ((string) oValue).Trim();
				if(sValue.Length == 0)
					oValue = DBNull.Value;
				else
					oValue = IsHex ? int.Parse(sValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture) : int.Parse(sValue, CultureInfo.CurrentCulture);
			}
			base.Push(oSI, oValue);
		}

		protected override object AdjustValue(object oValue)
		{
			oValue = base.AdjustValue(oValue);
			if(IsHex && oValue is int)
				return ((int) oValue).ToString("X");
			return oValue;
		}
	}
}
