using System;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A cell that shows its member divided by a factor, the display-to-model one (a change of units,
	/// e.g. seconds shown as milliseconds with 0.001); a value typed in is multiplied by it to be stored.
	/// </summary>
	public class ScaledCellBinding : DoubleCellBinding
	{
		private double m_dfScaleFactor;

		public ScaledCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag, double dfScaleFactor)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			m_dfScaleFactor = dfScaleFactor;
		}

		public double ScaleFactor
		{
			get { return m_dfScaleFactor; }
		}

		public override void Push(GridStyleInfo oSI, object oValue)
		{
			if(oValue is double || oValue is float || oValue is int || oValue is long)
			{
				double dfStored = Convert.ToDouble(oValue) * m_dfScaleFactor;
				Type oType = m_oPropertyInfo != null && !m_bIsList ? m_oPropertyInfo.PropertyType : typeof(double);
				oValue = oType == typeof(float) ? (object)(float) dfStored : oType == typeof(int) ? (object)(int) Math.Round(dfStored) :
					oType == typeof(long) ? (object)(long) Math.Round(dfStored) : dfStored;
			}
			base.Push(oSI, oValue);
		}

		protected override object AdjustValue(object oValue)
		{
			oValue = base.AdjustValue(oValue);
			if(oValue is double || oValue is float || oValue is int || oValue is long)
				return Convert.ToDouble(oValue) / m_dfScaleFactor;
			return oValue;
		}
	}
}
