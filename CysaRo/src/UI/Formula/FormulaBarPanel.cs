using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.UI.Formula
{
	/// <summary>
	/// The popup in which a grid cell's formula is edited: Enter (or OK) closes it with Selected and
	/// the grid commits the formula, Escape closes it with Canceled.
	/// </summary>
	public class FormulaBarPanel : UserControl
	{
		private PopupControlContainer m_oPopupContainer;
		private Label m_oSymbolLabel;
		private TextBox m_oFormulaText;
		private Button m_oOkButton;
		private FormulaHolderBase m_oFormulaHolder;

		public FormulaBarPanel()
		{
			Size = new Size(420, 34);
			m_oSymbolLabel = new Label();
			m_oSymbolLabel.Bounds = new Rectangle(4, 8, 60, 18);
			m_oSymbolLabel.Text = "=";
			m_oFormulaText = new TextBox();
			m_oFormulaText.Bounds = new Rectangle(66, 5, 300, 22);
			m_oFormulaText.KeyDown += new KeyEventHandler(formulaText_KeyDown);
			m_oOkButton = new Button();
			m_oOkButton.Text = "OK";
			m_oOkButton.Bounds = new Rectangle(370, 4, 44, 25);
			m_oOkButton.Click += delegate { ClosePopupAndChildren(true); };
			Controls.AddRange(new Control[] { m_oSymbolLabel, m_oFormulaText, m_oOkButton });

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
		/// The formula as typed.
		/// </summary>
		public string EditableFormula
		{
			get { return m_oFormulaText.Text; }
		}

		/// <summary>
		/// The units the formula is written in (null for a holder without units).
		/// </summary>
		public object UnitsScale
		{
			get
			{
				FormulaHolderUnitsBase oUnits = m_oFormulaHolder as FormulaHolderUnitsBase;
				return oUnits == null ? null : oUnits.FormulaUnitsObject;
			}
		}

		public void SetFormulaHolder(FormulaHolderBase oFormulaHolder)
		{
			m_oFormulaHolder = oFormulaHolder;
			m_oSymbolLabel.Text = string.IsNullOrEmpty(oFormulaHolder.Symbol) ? "=" : oFormulaHolder.Symbol + " =";
			m_oFormulaText.Text = oFormulaHolder.HasFormula ? oFormulaHolder.Formula : oFormulaHolder.CurrentValueString;
			m_oFormulaText.SelectAll();
		}

		public void ShowPopup(Point oScreenLocation)
		{
			m_oPopupContainer.ShowPopup(oScreenLocation);
			m_oFormulaText.Focus();
		}

		public new bool Focus()
		{
			return m_oFormulaText.Focus();
		}

		/// <summary>
		/// Closes the popup, keeping the formula (Selected) or dropping it (Canceled).
		/// </summary>
		public void ClosePopupAndChildren(bool bAcceptChange)
		{
			m_oPopupContainer.HidePopup(bAcceptChange ? PopupCloseType.Selected : PopupCloseType.Canceled);
		}

		private void formulaText_KeyDown(object sender, KeyEventArgs e)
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
