using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CysaRo.LocalizedStrings;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.TransWin.StateSimulation
{
    /// <summary>
    /// This class contains the controls that display in the Phase Rotate tab in State Simulation.
    /// </summary>
    public class PhaseRotateControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Shared.HintPanelButton hintPanelButton1;

        public PhaseRotateControl()
        {
            InitializeComponent();
            // Replaces the designer placeholder caption with localized text, so it must run after
            // InitializeComponent has created the button.
            InitializeLiterals();
        }

        /// <summary>
        /// Exposes the phase-rotate button so the owning panel can attach its click handling; this
        /// control itself handles no clicks.
        /// </summary>
        public Button Button
        {
            get { return hintPanelButton1; }
        }


        #region Initialization

        /// <summary>
        /// Assigns language phrases to the controls on this form.
        /// </summary>
        private void InitializeLiterals()
        {
            this.hintPanelButton1.Text = Obsaro.F6.LocalizedStrings.SR.BtnPhaseRotate;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the hint button, so disposing it also disposes the button.
            if (disposing && (components != null))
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
            this.hintPanelButton1 = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.SuspendLayout();
            // 
            // hintPanelButton1
            // 
            this.hintPanelButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.hintPanelButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.hintPanelButton1.Location = new System.Drawing.Point(65, 3);
            this.hintPanelButton1.Name = "hintPanelButton1";
            this.hintPanelButton1.Size = new System.Drawing.Size(150, 30);
            this.hintPanelButton1.TabIndex = 0;
            this.hintPanelButton1.Text = "$Phase Rotate ";
            this.hintPanelButton1.UseVisualStyleBackColor = true;
            // 
            // PhaseRotateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.hintPanelButton1);
            this.Name = "btnPhaseRotate";
            this.Size = new System.Drawing.Size(285, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
