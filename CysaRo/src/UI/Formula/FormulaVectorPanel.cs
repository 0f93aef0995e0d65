using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.FormulaEngine;

namespace Obsaro.UI.Formula
{
	/// <summary>
	/// The popup in which the two formulas of a vector (magnitude and angle, or real and imaginary)
	/// are edited together. The formulas are written into the vector as they are entered; the grid
	/// restores the vector when the popup closes with Canceled.
	/// </summary>
	public class FormulaVectorPanel : UserControl
	{
		private PopupControlContainer m_oPopupContainer;
		private TextBox m_oFormula1;
		private TextBox m_oFormula2;
		private Button m_oOkButton;
		private VectorFormulaBase m_oVector;

		public FormulaVectorPanel()
		{
			Size = new Size(420, 64);
			m_oFormula1 = new TextBox();
			m_oFormula1.Bounds = new Rectangle(6, 6, 360, 22);
			m_oFormula2 = new TextBox();
			m_oFormula2.Bounds = new Rectangle(6, 34, 360, 22);
			m_oOkButton = new Button();
			m_oOkButton.Text = "OK";
			m_oOkButton.Bounds = new Rectangle(370, 19, 44, 25);
			m_oOkButton.Click += delegate { ClosePopupAndChildren(true); };
			m_oFormula1.KeyDown += new KeyEventHandler(formula_KeyDown);
			m_oFormula2.KeyDown += new KeyEventHandler(formula_KeyDown);
			Controls.AddRange(new Control[] { m_oFormula1, m_oFormula2, m_oOkButton });

			m_oPopupContainer = new PopupControlContainer();
			m_oPopupContainer.Size = Size;
			Dock = DockStyle.Fill;
			m_oPopupContainer.Controls.Add(this);
		}

		public PopupControlContainer PopupContainer
		{
			get { return m_oPopupContainer; }
		}

		/// <summary>
		/// Fills the popup from the vector of oFormulaHolder; the caret starts in the left or right formula.
		/// </summary>
		public void InitPopup(IFormulaHolderVector oFormulaHolder, bool bLeftSide, GridStyleInfo oSI)
		{
			m_oVector = oFormulaHolder.ParentVector;
			m_oFormula1.Text = m_oVector.FormulaHolder1.HasFormula ? m_oVector.Formula1 : m_oVector.FormulaHolder1.CurrentValueString;
			m_oFormula2.Text = m_oVector.FormulaHolder2.HasFormula ? m_oVector.Formula2 : m_oVector.FormulaHolder2.CurrentValueString;
			(bLeftSide ? m_oFormula1 : m_oFormula2).Select();
		}

		public void ShowPopup(Point oScreenLocation)
		{
			m_oPopupContainer.ShowPopup(oScreenLocation);
		}

		/// <summary>
		/// Closes the popup; accepting writes both formulas into the vector first.
		/// </summary>
		public void ClosePopupAndChildren(bool bAcceptChange)
		{
			if(bAcceptChange && m_oVector != null)
			{
				m_oVector.Formula1 = m_oFormula1.Text;
				m_oVector.Formula2 = m_oFormula2.Text;
			}
			m_oPopupContainer.HidePopup(bAcceptChange ? PopupCloseType.Selected : PopupCloseType.Canceled);
		}

		private void formula_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				ClosePopupAndChildren(true);
				e.Handled = e.SuppressKeyPress = true;
			}
			else if(e.KeyCode == Keys.Escape)
			{
				ClosePopupAndChildren(false);
				e.Handled = e.SuppressKeyPress = true;
			}
		}
	}
}
