// Stand-in for Syncfusion.Windows.Forms.Tools.IntegerTextBox (Essential Tools): a text box that holds a whole number
// between MinValue and MaxValue; an out-of-range or unreadable entry goes back to the last good value when the box
// is left.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Windows.Forms.Tools
{
	public class IntegerTextBox : TextBoxExt
	{
		private long m_lValue;
		private long m_lLastGood;
		private long m_lMinValue = long.MinValue;
		private long m_lMaxValue = long.MaxValue;

		public IntegerTextBox()
		{
			Text = "0";
		}

		public event EventHandler IntegerValueChanged;

		/// <summary>Kept for the designer: a minus typed over a whole selection is taken at once here.</summary>
		public bool NegativeInputPendingOnSelectAll { get; set; }

		private System.Drawing.Color m_oReadOnlyBackColor = System.Drawing.Color.Empty;

		/// <summary>The back colour while the box is read-only.</summary>
		public System.Drawing.Color ReadOnlyBackColor
		{
			get { return m_oReadOnlyBackColor; }
			set { m_oReadOnlyBackColor = value; if(ReadOnly && !value.IsEmpty) BackColor = value; }
		}

		protected override void OnReadOnlyChanged(EventArgs e)
		{
			if(ReadOnly && !m_oReadOnlyBackColor.IsEmpty)
				BackColor = m_oReadOnlyBackColor;
			else if(!ReadOnly)
				ResetBackColor();
			base.OnReadOnlyChanged(e);
		}

		public long IntegerValue
		{
			get { return m_lValue; }
			set
			{
				bool bChanged = value != m_lValue;
				m_lValue = m_lLastGood = value;
				Text = value.ToString(CultureInfo.CurrentCulture);
				if(bChanged && IntegerValueChanged != null)
					IntegerValueChanged(this, EventArgs.Empty);
			}
		}

		public long MinValue
		{
			get { return m_lMinValue; }
			set { m_lMinValue = value; }
		}

		public long MaxValue
		{
			get { return m_lMaxValue; }
			set { m_lMaxValue = value; }
		}

		public string OverflowIndicatorToolTipText { get; set; }

		protected override void OnTextChanged(EventArgs e)
		{
			long lValue;
			if(long.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out lValue) && lValue != m_lValue)
			{
				m_lValue = lValue;
				if(IntegerValueChanged != null)
					IntegerValueChanged(this, EventArgs.Empty);
			}
			base.OnTextChanged(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			long lValue;
			if(Text.Length == 0 && NullString.Length > 0)
				Text = NullString;
			else if(!long.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out lValue) || lValue < m_lMinValue || lValue > m_lMaxValue)
				Text = m_lLastGood.ToString(CultureInfo.CurrentCulture);
			else
				m_lLastGood = lValue;
			base.OnValidating(e);
		}
	}
}
