// Stand-in for Syncfusion.Windows.Forms.Tools.DoubleTextBox (Essential Tools): a text box that holds a number with
// NumberDecimalDigits decimals; on leaving it, a value outside MinValue..MaxValue either goes back to the last good
// value or keeps the focus (OnValidationFailed).
using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Windows.Forms.Tools
{
	public class DoubleTextBox : TextBoxExt
	{
		private double m_dValue;
		private double m_dLastGood;
		private double m_dMinValue = double.MinValue;
		private double m_dMaxValue = double.MaxValue;
		private int m_iDecimalDigits = 2;

		public DoubleTextBox()
		{
			MinMaxValidation = MinMaxValidation.Validate;
			ShowValue();
		}

		public event EventHandler DoubleValueChanged;

		public double DoubleValue
		{
			get { return m_dValue; }
			set
			{
				bool bChanged = value != m_dValue;
				m_dValue = m_dLastGood = value;
				ShowValue();
				if(bChanged && DoubleValueChanged != null)
					DoubleValueChanged(this, EventArgs.Empty);
			}
		}

		public double MinValue
		{
			get { return m_dMinValue; }
			set { m_dMinValue = value; }
		}

		public double MaxValue
		{
			get { return m_dMaxValue; }
			set { m_dMaxValue = value; }
		}

		public int NumberDecimalDigits
		{
			get { return m_iDecimalDigits; }
			set
			{
				m_iDecimalDigits = value;
				ShowValue();
			}
		}

		public MinMaxValidation MinMaxValidation { get; set; }
		public OnValidationFailed OnValidationFailed { get; set; }
		/// <summary>
		/// Only stored here, and the box draws as its base text box, whereas in Syncfusion this
		/// turns on themed drawing.
		/// </summary>
		public bool ThemesEnabled { get; set; }

		private void ShowValue()
		{
			Text = m_dValue.ToString("F" + m_iDecimalDigits, CultureInfo.CurrentCulture);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			double dValue;
			if(double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue) && dValue != m_dValue)
			{
				m_dValue = dValue;
				if(DoubleValueChanged != null)
					DoubleValueChanged(this, EventArgs.Empty);
			}
			base.OnTextChanged(e);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if(MinMaxValidation == MinMaxValidation.KeyPress && !char.IsControl(e.KeyChar))
			{
				string sText = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
				double dValue;
				if(double.TryParse(sText, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue) && dValue > m_dMaxValue)
					e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			double dValue;
			if(Text.Length == 0 && NullString.Length > 0)
				Text = NullString;
			else if(!double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue))
				ShowValue();
			else if(MinMaxValidation != MinMaxValidation.None && (dValue < m_dMinValue || dValue > m_dMaxValue))
			{
				if(OnValidationFailed == OnValidationFailed.TextBoxValidate)
				{
					if(MinMaxValidation == MinMaxValidation.SelectOnValidation)
						SelectAll();
					e.Cancel = true;
				}
				else
					DoubleValue = m_dLastGood;
			}
			else
			{
				m_dLastGood = dValue;
				ShowValue();
			}
			base.OnValidating(e);
		}
	}
}
