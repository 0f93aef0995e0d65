using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using Obsaro.Util;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Details panel for the control panel, either standalone or as part of a test plan.
	/// </summary>
	public class ControlPanelDetailsPanel : DetailsOuterPanelBase
	{
		#region Instance Fields
		private ControlPanelOverview m_oPnlOverview;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlPanelDetailsPanel"/> class.
		/// </summary>
		public ControlPanelDetailsPanel() : this(false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlPanelDetailsPanel"/> class.
		/// </summary>
		/// <param name="bIsStandaloneCP">if set to <c>true</c> the
		/// panel is a Standalone panel (not part of a test plan).</param>
		public ControlPanelDetailsPanel(bool bIsStandaloneCP)
		{
			// Set before InitializeComponent and before BuildUI runs, because BuildUI reads this
			// flag to pick the overview mode and the hint buttons.
			this.IsStandaloneCP = bIsStandaloneCP;
			InitializeComponent();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether the target panel is the
		/// one for the standalone control panel or not.
		/// </summary>
		/// <value>
		///   <c>true</c> if the target context is the Standalone control
		///   panel; otherwise, <c>false</c>.
		/// </value>
		public bool IsStandaloneCP
		{
			get;
			set;
		}

		#endregion

		#region Overridden Methods
		/// <summary>
		/// Builds the UI.
		/// </summary>
		protected override void BuildUI()
		{
			base.BuildUI();

			// The image list is assigned before any inner tab is added, so every tab added below
			// can use it.
			m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;

			var oPnlSources = new SourcesPanel(ETestContext.CPTest);
			// The overview gets the same standalone flag, and is kept in a field so its click
			// handler can serve the standalone hint buttons below.
			m_oPnlOverview = new ControlPanelOverview(this.IsStandaloneCP);

			// Inner tab panels
			AddInnerTabPanel(m_oPnlOverview, SR.CPStepPanel_Overview, ECommonInnerTabs.Overview);
			AddInnerTabPanel(oPnlSources, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(new ControlPanelIOPanel(), SR.CPStepPanel_CombinedIO, EControlPanelTabs.CombinedIO);
			AddInnerTabPanel(new ControlPanelTimersPanel(), SR.CommonTab_Timers, ECommonInnerTabs.Timers);
			AddInnerTabPanel(new CPSymmetricalComponentsCalculator(), SR.CPStepPanel_SymmCalc, EControlPanelTabs.SymmetricCalc);
			AddInnerTabPanel(new ControlPanelMeterSetupPanel(), SR.CPStepPanel_Metering, EControlPanelTabs.Metering);
			AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);
			// Hint controls


			if (this.IsStandaloneCP)
			{
				// Standalone buttons route to the overview's handler and identify themselves by
				// the plain strings "IMPORT", "SAVE" and "CONNECT"; the handler must recognise
				// exactly these strings.
				var evtHandler = new System.EventHandler(m_oPnlOverview.hintButton_Clicked);

				this.HintControls = new Control[]
				{
					new HintPanelButton(SR.CP_BtnImport, evtHandler, "IMPORT"),
					new HintPanelButton(SR.CP_BtnSave, evtHandler, "SAVE"),
					new HintPanelButton(SR.CP_BtnConnect, evtHandler, "CONNECT")
				};
			}
			else
			{
				// Inside a test plan the buttons route to this panel's own handler and are
				// identified by EButtonHint values instead of strings.
				var evtHandler = new System.EventHandler(hintButton_Clicked);

				// The Run button takes a fourth argument, false for the office product and true
				// otherwise.
				this.HintControls = new Control[]
				{
					new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_New, evtHandler, EButtonHint.New),
					new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, evtHandler, EButtonHint.Save),
					new HintPanelButton(SR.BtnTools, evtHandler, EButtonHint.Tools),
					new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Run, evtHandler, EButtonHint.Run, !ProtSuite.IsOfficeProduct)
				};
			}

			// The same hint text is used in both modes.
			this.HintText = SR.CP_OuterTabHint;
		}

		#endregion


		#region IDisposable Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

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
