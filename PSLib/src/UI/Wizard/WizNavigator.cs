/*
 * Provides a strip of six wizard buttons (start, section start, next section, open, save and
 * finish) placed by the designer code, each with a balloon tooltip from localized strings. The
 * control attaches no click handlers itself. It exposes each button through a read-only property
 * so the hosting wizard can attach handlers and change the buttons' state.
 */
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Preferences;
using Obsaro.Util;
using Obsaro.UI.Shared;
using LocStrings = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.Wizard
{
    public class WizNavigator : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Button btnNextSection;
        private Button btnSectionStart;
        private Button btnFinish;
        private Button btnStart;
		private Button btnOpen;
		private Button btnSave;
		private ToolTip toolTip1;

		/// <summary>
		/// Each getter returns the designer-created button itself, so a host attaches Click
		/// handlers or toggles Enabled directly on the visible control.
		/// </summary>
		public Button BtnNextSection { get { return this.btnNextSection; } }
		public Button BtnSectionStart { get { return this.btnSectionStart; } }
		public Button BtnFinish { get { return this.btnFinish; } }
		public Button BtnStart { get { return this.btnStart; } }
		public Button BtnOpen { get { return this.btnOpen; } }
		public Button BtnSave { get { return this.btnSave; } }

		public WizNavigator()
		{
			// Must run first, because it creates toolTip1 and the buttons that the SetToolTip
			// calls below use.
			InitializeComponent();
			

			// Set up tooltips for buttons.
			this.toolTip1.SetToolTip(this.btnStart, LocStrings.WizNav_Start_TT);
			this.toolTip1.SetToolTip(this.btnSectionStart, LocStrings.WizNav_StartSection_TT);
			this.toolTip1.SetToolTip(this.btnNextSection, LocStrings.WizNav_NextSection_TT);
			this.toolTip1.SetToolTip(this.btnFinish, LocStrings.WizNav_Finish_TT);
			this.toolTip1.SetToolTip(this.btnOpen, LocStrings.WizNav_OpenFile_TT);
			this.toolTip1.SetToolTip(this.btnSave, LocStrings.WizNav_SaveFile_TT);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// toolTip1 was created with the components container, so disposing the container also
			// disposes the tooltip.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizNavigator));
			this.btnNextSection = new System.Windows.Forms.Button();
			this.btnSectionStart = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnSave = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnNextSection
			// 
			this.btnNextSection.Image = ((System.Drawing.Image)(resources.GetObject("btnNextSection.Image")));
			this.btnNextSection.Location = new System.Drawing.Point(115, 10);
			this.btnNextSection.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnNextSection.Name = "btnNextSection";
			this.btnNextSection.Size = new System.Drawing.Size(40, 30);
			this.btnNextSection.TabIndex = 7;
			this.btnNextSection.UseVisualStyleBackColor = true;
			// 
			// btnSectionStart
			// 
			this.btnSectionStart.Image = ((System.Drawing.Image)(resources.GetObject("btnSectionStart.Image")));
			this.btnSectionStart.Location = new System.Drawing.Point(67, 10);
			this.btnSectionStart.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnSectionStart.Name = "btnSectionStart";
			this.btnSectionStart.Size = new System.Drawing.Size(40, 30);
			this.btnSectionStart.TabIndex = 6;
			this.btnSectionStart.UseVisualStyleBackColor = true;
			// 
			// btnFinish
			// 
			this.btnFinish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFinish.BackgroundImage")));
			this.btnFinish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnFinish.Location = new System.Drawing.Point(323, 2);
			this.btnFinish.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(57, 47);
			this.btnFinish.TabIndex = 9;
			this.btnFinish.UseVisualStyleBackColor = true;
			// 
			// btnStart
			// 
			this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
			this.btnStart.Location = new System.Drawing.Point(9, 10);
			this.btnStart.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(50, 30);
			this.btnStart.TabIndex = 8;
			this.btnStart.UseVisualStyleBackColor = true;
			// 
			// btnOpen
			// 
			this.btnOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpen.BackgroundImage")));
			this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnOpen.Location = new System.Drawing.Point(176, 1);
			this.btnOpen.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(57, 47);
			this.btnOpen.TabIndex = 11;
			this.btnOpen.UseVisualStyleBackColor = true;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 300;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 100;
			// 
			// btnSave
			// 
			this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
			this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.btnSave.Location = new System.Drawing.Point(246, 1);
			this.btnSave.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(57, 47);
			this.btnSave.TabIndex = 12;
			this.btnSave.UseVisualStyleBackColor = true;
			// 
			// WizNavigator
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnNextSection);
			this.Controls.Add(this.btnSectionStart);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "WizNavigator";
			this.Size = new System.Drawing.Size(395, 50);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
