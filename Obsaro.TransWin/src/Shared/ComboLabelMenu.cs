/*
 * A small user control that pairs a light-yellow bold label with a Syncfusion drop-type button
 * inside a bordered panel. The control's text is the label's text, and the inner button is handed
 * out as it is, so callers wire its clicks or menus themselves. The designer sets the label's
 * starting text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.UI.Shared;
using System.Resources;

namespace Obsaro.TransWin.Shared
{
	public class ComboLabelMenu : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private Syncfusion.Windows.Forms.ButtonAdv buttonAdv2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ComboLabelMenu()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Hides the control's own Text property. Reads and writes go to the label, so callers see
		/// the label's caption and not the UserControl's text.
		/// </summary>
		public string Text
		{
			get { return label2.Text; }
			set { label2.Text = value; }
		}
		
		/// <summary>
		/// Returns the inner drop button itself rather than a wrapper, so handlers and menus that
		/// callers attach act on that button directly.
		/// </summary>
		public Syncfusion.Windows.Forms.ButtonAdv Button
		{
			get { return buttonAdv2; }
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
				    components.Dispose();
                }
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonAdv2 = new Syncfusion.Windows.Forms.ButtonAdv();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.buttonAdv2);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(50, 25);
			this.panel1.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.LightYellow;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Font = new System.Drawing.Font("Tahoma", 7.813954F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "T9";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonAdv2
			// 
			this.buttonAdv2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.buttonAdv2.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Custom;
			this.buttonAdv2.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Drop;
			this.buttonAdv2.ComboEditBackColor = System.Drawing.Color.Empty;
			this.buttonAdv2.IsMouseDown = false;
			this.buttonAdv2.Location = new System.Drawing.Point(28, 1);
			this.buttonAdv2.Name = "buttonAdv2";
			this.buttonAdv2.Size = new System.Drawing.Size(22, 21);
			this.buttonAdv2.TabIndex = 3;
			this.buttonAdv2.UseVisualStyle = true;
			// 
			// ComboLabelMenu
			// 
			this.BackColor = System.Drawing.SystemColors.HighlightText;
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Arial Narrow", 7.813954F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ComboLabelMenu";
			this.Size = new System.Drawing.Size(53, 25);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
