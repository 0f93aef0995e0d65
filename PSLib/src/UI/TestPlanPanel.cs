/*
 * Builds the test-plan tab, which holds steps, worksheet and notes sub-tabs and a row of hint
 * buttons. The constructor only runs the designer setup. BuildUI overrides the base version: it
 * first runs the base version, then adds the three inner tabs, sets the hint text and creates the
 * hint buttons. All hint buttons share one click handler, and each button carries its own
 * EButtonHint value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using LocStrings = Obsaro.PSLib.LocalizedStrings.SR;
using SharedStrings = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	public class TestPlanPanel : PSOuterTabPanelBase
	{
		private System.ComponentModel.IContainer components;

		public TestPlanPanel()
		{
			InitializeComponent();
		}

		protected override void BuildUI()
		{
			base.BuildUI();

			// Each inner tab is registered with an enum key (ETestPlanTabs or ECommonInnerTabs)
			// next to its localized caption.
			this.AddInnerTabPanel(new TestStepsPanel(), LocStrings.TestPlanPanel_Tabs_TestSteps, ETestPlanTabs.TestSteps);
			this.AddInnerTabPanel(new WorksheetPanel(EUIContext.TestPlan), LocStrings.TestPlanPanel_Tabs_Worksheet, ECommonInnerTabs.Worksheet);
			this.AddInnerTabPanel(new PSDualNotesPanel(EUIContext.TestPlan), LocStrings.CommonTab_Notes, ECommonInnerTabs.Notes);
			// Caps the inner tab control at 1050 by 700 pixels.
			this.MaxInnerTabControlSize = new Size(1050, 700);

			this.HintText = LocStrings.TestPlanPanel_Hint;
			// One handler serves all six buttons; the EButtonHint passed with each button is what
			// tells them apart.
			EventHandler oHintHandler = new EventHandler(hintButton_Clicked);
			this.HintControls = new Control[]
			{
				new HintPanelButton(SharedStrings.HintBtn_Edit, oHintHandler, EButtonHint.EditTests),
				new HintPanelButton(SharedStrings.HintBtn_Open, oHintHandler, EButtonHint.OpenTest),
				new HintPanelMultiButton(SharedStrings.HintBtn_Save, oHintHandler, EButtonHint.Save),
				new HintPanelButton(SharedStrings.HintBtn_CloseFile, oHintHandler, EButtonHint.Close),
				new HintPanelButton(LocStrings.BtnPrevWork, oHintHandler, EButtonHint.PrevTravelerWork),
				new HintPanelMultiButton(SharedStrings.HintBtn_Run, oHintHandler, EButtonHint.Run, !ProtSuite.IsOfficeProduct)
			};
			((IHintButton)this.HintControls[3]).AutofitToText();
			((IHintButton)this.HintControls[4]).AutofitToText();
			// Indexes 3 and 4 are the close-file and previous-work buttons, in array order, so
			// reordering the array breaks the autofit casts above and this visibility rule. Those
			// two buttons are shown only for field test, electrician or inspector products.
			this.HintControls[3].Visible = this.HintControls[4].Visible =
				ProtSuite.IsFieldTestProduct || ProtSuite.IsElectricianProduct || ProtSuite.IsInspectorProduct;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container comes from InitializeComponent, so it is disposed only on
			// an explicit dispose.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
