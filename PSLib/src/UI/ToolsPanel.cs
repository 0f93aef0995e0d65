using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;
using D = Obsaro.ProTesTConverter;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Outer tab panel containing all the Tools features inner tabs.
	/// </summary>
	public class ToolsPanel : PSOuterTabPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolsPanel"/> class.
		/// </summary>
		public ToolsPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/sets a value indicating whether the Characteristics Editor prompt 
		/// to save if there were changes should be skipped when the Ok button is pressed.
		/// It's set to true in the OK event if the user choose to not save the changes.
		/// It is used by the OnDeactivated event handler to prevent ask the user again
		/// when leaving the tools panel.
		/// </summary>
		public bool SkipQuerySaveCharacteristics
		{
			get;
			set;
		}
		#endregion


		#region Overridden Methods
		/// <summary>
		/// Handles the <see cref="E:Deactivated"></see> event.
		/// </summary>
		public override void OnDeactivated()
		{
			// base class first
			base.OnDeactivated();
			// The conditions are checked left to right and stop at the first false one. The save
			// prompt only appears when the skip flag is clear, the characteristics need saving and
			// the main form is not closing.
			if (!SkipQuerySaveCharacteristics && ((PSDispatcher)Dispatcher).CharacteristicNeedsSave && 
				!((PSMainForm)Dispatcher.MainForm).InClosingEvent && ((PSDispatcher)Dispatcher).QuerySaveCharacteristics(false) != DialogResult.Yes)
			{
				// Set when the user answers anything other than Yes, so later deactivations do not
				// ask again while the flag stays set.
				SkipQuerySaveCharacteristics = true;
			}
		}

		/// <summary>
		/// Builds the UI.
		/// </summary>
		protected override void BuildUI()
		{
			base.BuildUI();

			// The bulk converter edition gets only the converter tab. It returns early, so the
			// size limit below is never applied to it.
			if (ProtSuite.IsBulkDbConverter)
			{
				// Here the second argument is true; the regular tools tab further down passes
				// false.
				AddInnerTabPanel(new D.ProTesTConverterPanel(ProtSuite.SessionF6Preferences, true, ProtSuite.IsBELRAVELProduct), SR.ToolsTab_ProtestConverter, EToolsTabs.ProtestConverter);
				return;
			}

			#region Inner tab panels
			// Set after base.BuildUI, so this overrides whatever size the base assigns.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);

			// Notifications
			if (!ProtSuite.IsBELRAVELProduct && ProtSuite.SupportsPWeb)
			{
				AddInnerTabPanel(new NotificationsPanel(this), SR.ToolsTab_Notifications, EToolsTabs.Notifications);
			}

			// Skipped only when the product is both BELRAVEL and field test; any other combination
			// keeps these two tabs.
			if (!ProtSuite.IsBELRAVELProduct || !ProtSuite.IsFieldTestProduct)
			{
				// Characteristics
				AddInnerTabPanel(new TimeCharacteristicsEditorPanel(), SR.ToolsTab_EditCharacteristics, EToolsTabs.CharacteristicsEditor);

				// ProTesT Conversion
				AddInnerTabPanel(new D.ProTesTConverterPanel(ProtSuite.SessionF6Preferences, false, ProtSuite.IsBELRAVELProduct), SR.ToolsTab_ProtestConverter, EToolsTabs.ProtestConverter);

				// F6Test Conversion
				AddInnerTabPanel(new D.F6TestConverterPanel(ProtSuite.SessionF6Preferences), SR.ToolsTab_F6testConverter, EToolsTabs.F6testConverter);
			}
			// This tab and all tabs below it are added for every edition except the bulk
			// converter.
			AddInnerTabPanel(new PsxFileToolsPanel(), SR.ToolsTab_PsxFileTools, EToolsTabs.Touchup);
			if (ProtSuite.SupportsPWeb)
			{
				AddInnerTabPanel(new ToolsUploadPanel(this), SR.ToolsTab_PWUpload, EToolsTabs.PWebUpload);
			}

			// Calculators
			AddInnerTabPanel(new VectorCalcToolsPanel(), SR.ToolsTab_Vector, EToolsTabs.VectorCalc);
			AddInnerTabPanel(new ScriptSourcesPanel(), SR.ToolsTab_Scripting, EToolsTabs.Scripting);

			// Wizard/Automation
			AddInnerTabPanel(new AutomationPanel(), SR.ToolsTab_Automation, EToolsTabs.Automation);
			#endregion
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
