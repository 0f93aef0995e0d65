/*
 * Lets the user pick a system reference frequency from presets or enter a custom one, and exposes
 * it as CyclesReferenceFrequency. Choosing a preset in the combo disables the numeric box and
 * copies the preset into it, while Custom enables the box for typing. A change in either control
 * raises ValueChanged with null event args, so listeners get no data from the args and must read
 * the property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.TransWin.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro.TransWin.Shared
{
    public class SystemFrequencyPanel : UserControl
    {
        #region Events

        public event EventHandler ValueChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The getter maps the 60, 50 and 25 Hz entries to those numbers and Custom to the spin
        /// value. The setter works in reverse: 50 selects Hertz50, while 47.5 selects Custom, and
        /// both write the number into the spin.
        /// </summary>
        [Browsable(false)]
        public double CyclesReferenceFrequency
        {
          get
          {
            switch ((ELineFrequency)cmbLineFrequency.SelectedValue)
            {
              case ELineFrequency.Hertz60:
                return 60;
              case ELineFrequency.Hertz50:
                return 50;
              case ELineFrequency.Hertz25:
                return 25;
              case ELineFrequency.Custom:
                return (double)spinCustomFrequency.Value;
              // -1 marks a selection that none of the cases above covers.
              default:
                return -1;
            }
          }
          set
          {
            // The comparison is an exact double match, so 59.999 is treated as custom, not as 60
            // Hz.
            if (value == 60)
            {
              cmbLineFrequency.SelectedValue = ELineFrequency.Hertz60;
            }
            else if (value == 50)
            {
              cmbLineFrequency.SelectedValue = ELineFrequency.Hertz50;
            }
            else if (value == 25)
            {
              cmbLineFrequency.SelectedValue = ELineFrequency.Hertz25;
            }
            else
            {
              cmbLineFrequency.SelectedValue = ELineFrequency.Custom;
            }
            // The spin receives the value even for presets, so it mirrors the current frequency.
            // The value must lie within the spin's Minimum and Maximum.
            spinCustomFrequency.Value = (decimal)value;
          }
        }
        #endregion

        #region Constructor

        public SystemFrequencyPanel()
        {
            InitializeComponent();
            InitializeLiterals();

            // The getter casts SelectedValue to ELineFrequency, so it relies on this fill giving
            // the combo items of that enum.
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbLineFrequency, typeof(ELineFrequency));
        }

        #endregion

        #region Events

        private void cmbLineFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while no item is selected, and then nothing is updated and no
            // event is raised.
            if (cmbLineFrequency.SelectedValue != null)
            {
                spinCustomFrequency.Enabled = (ELineFrequency)cmbLineFrequency.SelectedValue == ELineFrequency.Custom;

                if (!spinCustomFrequency.Enabled)
                {
                    // Keeps the disabled spin showing the preset. If this changes the spin's
                    // value, the spin's own handler also fires, so one selection can raise
                    // ValueChanged twice.
                    spinCustomFrequency.Value = (decimal)CyclesReferenceFrequency;
                }

                if (ValueChanged != null)
                {
                    ValueChanged(this, null);
                }
            }
        }

        private void spinCustomFrequency_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, null);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings.
        /// </summary>
        void InitializeLiterals()
        {
            lblCustom.Text = SR.SysFreq_Custom;
            grpRefFrequency.Text = SR.SysFreq_SysRef;
        }

        #endregion

        #region InitializeComponent
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpRefFrequency;
        private NumericUpDownExt spinCustomFrequency;
        private System.Windows.Forms.Label lblCustom;
        private System.Windows.Forms.ComboBox cmbLineFrequency;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpRefFrequency = new System.Windows.Forms.GroupBox();
            this.spinCustomFrequency = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblCustom = new System.Windows.Forms.Label();
            this.cmbLineFrequency = new System.Windows.Forms.ComboBox();
            this.grpRefFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinCustomFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // grpRefFrequency
            // 
            this.grpRefFrequency.Controls.Add(this.spinCustomFrequency);
            this.grpRefFrequency.Controls.Add(this.lblCustom);
            this.grpRefFrequency.Controls.Add(this.cmbLineFrequency);
            this.grpRefFrequency.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRefFrequency.ForeColor = System.Drawing.Color.Navy;
            this.grpRefFrequency.Location = new System.Drawing.Point(0, 0);
            this.grpRefFrequency.Name = "grpRefFrequency";
            this.grpRefFrequency.Size = new System.Drawing.Size(200, 99);
            this.grpRefFrequency.TabIndex = 15;
            this.grpRefFrequency.TabStop = false;
            this.grpRefFrequency.Text = "$System Reference";
            // 
            // spinCustomFrequency
            // 
            this.spinCustomFrequency.DecimalPlaces = 3;
            this.spinCustomFrequency.Enabled = false;
            this.spinCustomFrequency.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinCustomFrequency.Location = new System.Drawing.Point(114, 59);
            this.spinCustomFrequency.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.spinCustomFrequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinCustomFrequency.Name = "spinCustomFrequency";
            this.spinCustomFrequency.Size = new System.Drawing.Size(74, 25);
            this.spinCustomFrequency.TabIndex = 35;
            this.spinCustomFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinCustomFrequency.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinCustomFrequency.ValueChanged += new System.EventHandler(this.spinCustomFrequency_ValueChanged);
            // 
            // lblCustom
            // 
            this.lblCustom.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustom.ForeColor = System.Drawing.Color.Navy;
            this.lblCustom.Location = new System.Drawing.Point(10, 46);
            this.lblCustom.Name = "lblCustom";
            this.lblCustom.Size = new System.Drawing.Size(96, 50);
            this.lblCustom.TabIndex = 34;
            this.lblCustom.Text = "$Custom";
            this.lblCustom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLineFrequency
            // 
            this.cmbLineFrequency.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLineFrequency.Items.AddRange(new object[] {
            "60 Hz",
            "50 Hz",
            "25 Hz",
            "Custom"});
            this.cmbLineFrequency.Location = new System.Drawing.Point(114, 25);
            this.cmbLineFrequency.Name = "cmbLineFrequency";
            this.cmbLineFrequency.Size = new System.Drawing.Size(74, 25);
            this.cmbLineFrequency.TabIndex = 32;
            this.cmbLineFrequency.Text = "60 Hz";
            this.cmbLineFrequency.SelectedIndexChanged += new System.EventHandler(this.cmbLineFrequency_SelectedIndexChanged);
            // 
            // SystemFrequencyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grpRefFrequency);
            this.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "SystemFrequencyPanel";
            this.Size = new System.Drawing.Size(200, 100);
            this.grpRefFrequency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinCustomFrequency)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
