/*
 * A small user control holding one flat Syncfusion toggle button inside a bordered panel, and
 * handing that button out through the Button property so the host can wire its events and read its
 * state.
 */
namespace Obsaro.TransWin.Shared
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;

    /// <summary>
    /// Summary description for ComboMenu.
    /// </summary>
    public class ComboMenu : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdv2;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public ComboMenu()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the designer-created button itself, so changes made by callers show on the
        /// control.
        /// </summary>
        public Syncfusion.Windows.Forms.ButtonAdv Button
        {
            get
            {
                return buttonAdv2;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal releases the designer container; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAdv2 = new Syncfusion.Windows.Forms.ButtonAdv();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonAdv2);
            this.panel1.Font = new System.Drawing.Font("Tahoma", 7.813954F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(17, 21);
            this.panel1.TabIndex = 3;
            // 
            // buttonAdv2
            // 
            this.buttonAdv2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Flat;
            this.buttonAdv2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.buttonAdv2.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Inset;
            this.buttonAdv2.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Toggle;
            this.buttonAdv2.ComboEditBackColor = System.Drawing.Color.Empty;
            this.buttonAdv2.Font = new System.Drawing.Font("Arial Narrow", 7.813954F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonAdv2.IsMouseDown = false;
            this.buttonAdv2.Location = new System.Drawing.Point(-1, -2);
            this.buttonAdv2.Name = "buttonAdv2";
            this.buttonAdv2.Size = new System.Drawing.Size(18, 21);
            this.buttonAdv2.TabIndex = 3;
            this.buttonAdv2.UseVisualStyle = true;
            // 
            // ComboMenu
            // 
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial Narrow", 7.813954F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ComboMenu";
            this.Size = new System.Drawing.Size(17, 21);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
