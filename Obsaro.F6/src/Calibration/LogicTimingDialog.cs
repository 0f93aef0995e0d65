using System;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.Calibration
{
	/// <summary>
	/// Dialog for entering the logic timer test options.
	/// </summary>
	public partial class LogicTimingDialog : Form
	{

      /// <summary>
		/// Default constructor of LogicTimingDialog class.
      /// </summary>
      public LogicTimingDialog()
      {
         InitializeComponent();
         // This must run after InitializeComponent, because that method creates btnOK.
         InitializeLiterals();
         // Set after InitializeComponent, so this value takes effect over any designer setting.
         StartPosition = FormStartPosition.CenterScreen;
      }

      #region Implementation

      #region Event Handlers
      private void btnOK_Click(object sender, EventArgs e)
		{
			
		}

		private void SetDisplay()
		{

		}

		private void InitializeLiterals()
		{
			// Replaces the designer placeholder text "$OK" with the localized label.
			btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
		}

		private void lblVoltageRange_Click( object sender, EventArgs e )
		{

		}

      #endregion

      #endregion
	}
}
