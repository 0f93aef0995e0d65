namespace Obsaro.PSLib.UI
{
	using Obsaro.PSLib.LocalizedStrings;
	using Obsaro.UI.OuterTabPanels;
	using System.Drawing;

	/// <summary>
	/// Outer tab panel for general characteristics. It has no inner tabs of its own here and only
	/// sets its size limit and hint.
	/// </summary>
	public class GeneralCharacteristicsPanel : OuterTabPanelBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public GeneralCharacteristicsPanel()
		{
            this.InitializeComponent();
            // Built in the constructor, since this private BuildUI is not an override and nothing
            // else calls it.
            this.BuildUI();
        }

        private void BuildUI()
        {
            // Caps the inner tab area at 1000 by 750 pixels.
            this.MaxInnerTabControlSize = new Size(1000, 750);
            this.HintText = SR.Hint_GeneralCharacteristics;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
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
