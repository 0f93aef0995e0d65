/*
 * Plot and phasor display preferences are edited here and kept in step with the shared
 * SessionF6Preferences object. Each user edit goes through one handler per control, which writes
 * the preference and calls NotifyPreferencesChanged with a hint, an item id and the new value.
 * ResyncToModel copies the stored values back into the controls under m_bIgnoreEvents, so loading
 * triggers no writes or notifications. The restore-defaults link sets the controls to their
 * defaults and lets those same handlers store and announce each change. The constructor builds the
 * controls, localizes them, sets up the pickers and fills the combo, and only then attaches the
 * handlers.
 */
namespace Obsaro.Plotting.UI
{
    using Obsaro.F6.Preferences;
    using Obsaro.F6.UI;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;
    using Obsaro.Plotting.Preferences;
    using Obsaro.Plotting.Model;
    using Obsaro.Plotting;
    using Obsaro.Preferences;

    /// <summary>
    /// Leaf panel for plot and phasor display preferences. Each control writes straight into the
    /// session preferences and announces the change; ResyncToModel copies the preferences back into
    /// the controls.
    /// </summary>
    public class PlotPreferencesPanel : F6LeafPanelBase
    {
        #region Fields

        /// <summary>The session F6 preferences.</summary>
        SessionF6Preferences m_oPrefs = (SessionF6Preferences)PlotModel.PlotPreferences;

        /// <summary>Whether control events are ignored while resyncing to the model.</summary>
        bool m_bIgnoreEvents;

        private System.Windows.Forms.Label lblPlotBg;
        private Syncfusion.Windows.Forms.ColorPickerButton btnPlotBGColorPicker;
        private Syncfusion.Windows.Forms.ColorPickerButton btnPlotGridColorPicker;
        /// <summary>
        /// Used as a colour swatch: the colour handlers and ResyncToModel set its BackColor to the
        /// chosen colour, and it carries no text.
        /// </summary>
        private System.Windows.Forms.Label txtSwatchPlotBG;
        private System.Windows.Forms.Label lblDrawYOrigin;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.ComboBox cmbDrawYOrigin;
        private System.Windows.Forms.CheckBox chkIncludeYAxisZero;
        private System.Windows.Forms.NumericUpDown spinTraceThickness;
        private System.Windows.Forms.LinkLabel lnkRestoreDefaults;
        private System.Windows.Forms.CheckBox chkCommonVScaling;
        private System.Windows.Forms.Label lblPhasorBg;
        private Syncfusion.Windows.Forms.ColorPickerButton btnPhasorBGColorPicker;
        private System.Windows.Forms.Label txtSwatchPhasorBG;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label txtSwatchPlotGridColor;
        private System.Windows.Forms.CheckBox chkShowPlotGridLines;
        private System.Windows.Forms.CheckBox chkShowPhasorGridLines;
        private System.Windows.Forms.Label lblColor1;
        private Syncfusion.Windows.Forms.ColorPickerButton btnPhasorGridColorPicker;
        private System.Windows.Forms.Label txtSwatchPhasorGridColor;
        private System.Windows.Forms.CheckBox chkCommonAScaling;
        private System.Windows.Forms.Label lblTraceColor;
        private Syncfusion.Windows.Forms.ColorPickerButton btnTraceColorPicker;
        private System.Windows.Forms.Label txtSwatchTraceColor;
        private System.Windows.Forms.NumericUpDown spinNumberOfCursors;
        private System.Windows.Forms.Label lblfCursorCount;
        /// <summary>
        /// Created first in InitializeComponent and disposed in Dispose only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public PlotPreferencesPanel()
        {
            // This must run first, because every later step here dereferences controls that it
            // creates; called earlier, they would throw NullReferenceException.
            InitializeComponent();
            // Replaces the designer's "$..." placeholder texts, so no placeholder stays visible.
            InitializeLiterals();

            // Runs after InitializeComponent, so the font, text and tab names set here replace the
            // designer's values for each of the five pickers.
            InitializeColorPicker(btnPlotBGColorPicker);
            InitializeColorPicker(btnPlotGridColorPicker);
            InitializeColorPicker(btnPhasorBGColorPicker);
            InitializeColorPicker(btnPhasorGridColorPicker);
            InitializeColorPicker(btnTraceColorPicker);

            // The combo is filled before any handler is attached, so the first selection made here
            // does not write YOriginDrawPolicy.
            Plotting.ObsaroPlot.Localizer.FillFromEnum(cmbDrawYOrigin, typeof(EDrawYOrigin));

            // Handlers are attached last so that the designer defaults (thickness 2, cursors 2)
            // and the combo fill do not overwrite the stored preferences.
            btnPlotBGColorPicker.ColorSelected += btnPlotBGColorPicker_ColorSelected;
            btnPlotGridColorPicker.ColorSelected += btnPlotGridColorPicker_ColorSelected;
            btnPhasorBGColorPicker.ColorSelected += btnPhasorBGColorPicker_ColorSelected;
            btnPhasorGridColorPicker.ColorSelected += btnPhasorGridColorPicker_ColorSelected;
            btnTraceColorPicker.ColorSelected += btnTraceColorPicker_ColorSelected;
            spinTraceThickness.ValueChanged += spinTraceThickness_ValueChanged;
            spinNumberOfCursors.ValueChanged += spinNumberOfCursors_ValueChanged;
            cmbDrawYOrigin.SelectedValueChanged += cmbDrawYOrigin_SelectedValueChanged;
            chkIncludeYAxisZero.CheckedChanged += chkIncludeYAxisZero_CheckedChanged;
            chkCommonVScaling.CheckedChanged += chkCommonVScaling_CheckedChanged;
            chkCommonAScaling.CheckedChanged += chkCommonAScaling_CheckedChanged;
            chkShowPlotGridLines.CheckedChanged += chkShowPlotGridLines_CheckedChanged;
            chkShowPhasorGridLines.CheckedChanged += chkShowPhasorGridLines_CheckedChanged;
            lnkRestoreDefaults.LinkClicked += lnkRestoreDefaults_Clicked;
        }

        /// <summary>
        /// Follows the standard dispose pattern: owned components are released only on an explicit
        /// dispose, never from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control. The spinner ranges set here (thickness 1 to 5, cursors
        /// 1 to 8) are what the handlers' int casts and the assignments in ResyncToModel and
        /// restore defaults depend on. BeginInit/EndInit bracket the spinner setup so that Minimum,
        /// Maximum and Value are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPlotBg = new System.Windows.Forms.Label();
            this.btnPlotBGColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtSwatchPlotBG = new System.Windows.Forms.Label();
            this.spinTraceThickness = new System.Windows.Forms.NumericUpDown();
            this.lblDrawYOrigin = new System.Windows.Forms.Label();
            this.lblThickness = new System.Windows.Forms.Label();
            this.cmbDrawYOrigin = new System.Windows.Forms.ComboBox();
            this.chkIncludeYAxisZero = new System.Windows.Forms.CheckBox();
            this.lnkRestoreDefaults = new System.Windows.Forms.LinkLabel();
            this.chkCommonVScaling = new System.Windows.Forms.CheckBox();
            this.lblPhasorBg = new System.Windows.Forms.Label();
            this.btnPhasorBGColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtSwatchPhasorBG = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.btnPlotGridColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtSwatchPlotGridColor = new System.Windows.Forms.Label();
            this.chkShowPlotGridLines = new System.Windows.Forms.CheckBox();
            this.chkShowPhasorGridLines = new System.Windows.Forms.CheckBox();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.btnPhasorGridColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtSwatchPhasorGridColor = new System.Windows.Forms.Label();
            this.chkCommonAScaling = new System.Windows.Forms.CheckBox();
            this.lblTraceColor = new System.Windows.Forms.Label();
            this.btnTraceColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtSwatchTraceColor = new System.Windows.Forms.Label();
            this.spinNumberOfCursors = new System.Windows.Forms.NumericUpDown();
            this.lblfCursorCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spinTraceThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumberOfCursors)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPlotBg
            // 
            this.lblPlotBg.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlotBg.Location = new System.Drawing.Point(176, 211);
            this.lblPlotBg.Name = "lblPlotBg";
            this.lblPlotBg.Size = new System.Drawing.Size(320, 32);
            this.lblPlotBg.TabIndex = 34;
            this.lblPlotBg.Text = "$Plot background color";
            this.lblPlotBg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPlotBGColorPicker
            // 
            this.btnPlotBGColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnPlotBGColorPicker.CustomTabName = "Standard";
            this.btnPlotBGColorPicker.Font = new System.Drawing.Font("Wingdings", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPlotBGColorPicker.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPlotBGColorPicker.Location = new System.Drawing.Point(536, 215);
            this.btnPlotBGColorPicker.Name = "btnPlotBGColorPicker";
            this.btnPlotBGColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.btnPlotBGColorPicker.Size = new System.Drawing.Size(24, 24);
            this.btnPlotBGColorPicker.StandardTabName = "Full";
            this.btnPlotBGColorPicker.SystemTabName = "";
            this.btnPlotBGColorPicker.TabIndex = 33;
            this.btnPlotBGColorPicker.Text = "t     ";
            this.btnPlotBGColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSwatchPlotBG
            // 
            this.txtSwatchPlotBG.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatchPlotBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatchPlotBG.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatchPlotBG.ForeColor = System.Drawing.Color.Black;
            this.txtSwatchPlotBG.Location = new System.Drawing.Point(504, 214);
            this.txtSwatchPlotBG.Name = "txtSwatchPlotBG";
            this.txtSwatchPlotBG.Size = new System.Drawing.Size(32, 26);
            this.txtSwatchPlotBG.TabIndex = 32;
            this.txtSwatchPlotBG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinTraceThickness
            // 
            this.spinTraceThickness.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinTraceThickness.Location = new System.Drawing.Point(448, 24);
            this.spinTraceThickness.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinTraceThickness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinTraceThickness.Name = "spinTraceThickness";
            this.spinTraceThickness.Size = new System.Drawing.Size(72, 24);
            this.spinTraceThickness.TabIndex = 31;
            this.spinTraceThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinTraceThickness.ThousandsSeparator = true;
            this.spinTraceThickness.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblDrawYOrigin
            // 
            this.lblDrawYOrigin.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDrawYOrigin.Location = new System.Drawing.Point(24, 166);
            this.lblDrawYOrigin.Name = "lblDrawYOrigin";
            this.lblDrawYOrigin.Size = new System.Drawing.Size(280, 32);
            this.lblDrawYOrigin.TabIndex = 26;
            this.lblDrawYOrigin.Text = "$Draw Y Axes Origins";
            this.lblDrawYOrigin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblThickness
            // 
            this.lblThickness.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThickness.Location = new System.Drawing.Point(176, 23);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(264, 32);
            this.lblThickness.TabIndex = 25;
            this.lblThickness.Text = "$Plot line thickness";
            this.lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDrawYOrigin
            // 
            this.cmbDrawYOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrawYOrigin.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDrawYOrigin.Location = new System.Drawing.Point(320, 169);
            this.cmbDrawYOrigin.Name = "cmbDrawYOrigin";
            this.cmbDrawYOrigin.Size = new System.Drawing.Size(200, 22);
            this.cmbDrawYOrigin.TabIndex = 24;
            // 
            // chkIncludeYAxisZero
            // 
            this.chkIncludeYAxisZero.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeYAxisZero.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeYAxisZero.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkIncludeYAxisZero.Location = new System.Drawing.Point(120, 67);
            this.chkIncludeYAxisZero.Name = "chkIncludeYAxisZero";
            this.chkIncludeYAxisZero.Size = new System.Drawing.Size(400, 32);
            this.chkIncludeYAxisZero.TabIndex = 35;
            this.chkIncludeYAxisZero.Text = "$Include zero in all YAxes ranges";
            this.chkIncludeYAxisZero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkRestoreDefaults
            // 
            this.lnkRestoreDefaults.AutoSize = true;
            this.lnkRestoreDefaults.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRestoreDefaults.Location = new System.Drawing.Point(44, 468);
            this.lnkRestoreDefaults.Name = "lnkRestoreDefaults";
            this.lnkRestoreDefaults.Size = new System.Drawing.Size(104, 14);
            this.lnkRestoreDefaults.TabIndex = 38;
            this.lnkRestoreDefaults.TabStop = true;
            this.lnkRestoreDefaults.Text = "$Restore Defaults";
            // 
            // chkCommonVScaling
            // 
            this.chkCommonVScaling.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCommonVScaling.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCommonVScaling.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkCommonVScaling.Location = new System.Drawing.Point(61, 96);
            this.chkCommonVScaling.Name = "chkCommonVScaling";
            this.chkCommonVScaling.Size = new System.Drawing.Size(459, 32);
            this.chkCommonVScaling.TabIndex = 39;
            this.chkCommonVScaling.Text = "$Use Common YAxis Scaling for Voltage Signals";
            this.chkCommonVScaling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhasorBg
            // 
            this.lblPhasorBg.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhasorBg.Location = new System.Drawing.Point(176, 295);
            this.lblPhasorBg.Name = "lblPhasorBg";
            this.lblPhasorBg.Size = new System.Drawing.Size(320, 32);
            this.lblPhasorBg.TabIndex = 44;
            this.lblPhasorBg.Text = "$Phasor background color";
            this.lblPhasorBg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPhasorBGColorPicker
            // 
            this.btnPhasorBGColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnPhasorBGColorPicker.CustomTabName = "Standard";
            this.btnPhasorBGColorPicker.Font = new System.Drawing.Font("Wingdings", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPhasorBGColorPicker.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPhasorBGColorPicker.Location = new System.Drawing.Point(536, 299);
            this.btnPhasorBGColorPicker.Name = "btnPhasorBGColorPicker";
            this.btnPhasorBGColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.btnPhasorBGColorPicker.Size = new System.Drawing.Size(24, 24);
            this.btnPhasorBGColorPicker.StandardTabName = "Full";
            this.btnPhasorBGColorPicker.SystemTabName = "";
            this.btnPhasorBGColorPicker.TabIndex = 43;
            this.btnPhasorBGColorPicker.Text = "t     ";
            this.btnPhasorBGColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSwatchPhasorBG
            // 
            this.txtSwatchPhasorBG.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatchPhasorBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatchPhasorBG.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatchPhasorBG.ForeColor = System.Drawing.Color.Black;
            this.txtSwatchPhasorBG.Location = new System.Drawing.Point(504, 298);
            this.txtSwatchPhasorBG.Name = "txtSwatchPhasorBG";
            this.txtSwatchPhasorBG.Size = new System.Drawing.Size(32, 26);
            this.txtSwatchPhasorBG.TabIndex = 42;
            this.txtSwatchPhasorBG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColor
            // 
            this.lblColor.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColor.Location = new System.Drawing.Point(396, 253);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(100, 32);
            this.lblColor.TabIndex = 47;
            this.lblColor.Text = "$Color";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPlotGridColorPicker
            // 
            this.btnPlotGridColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnPlotGridColorPicker.CustomTabName = "Standard";
            this.btnPlotGridColorPicker.Font = new System.Drawing.Font("Wingdings", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPlotGridColorPicker.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPlotGridColorPicker.Location = new System.Drawing.Point(536, 257);
            this.btnPlotGridColorPicker.Name = "btnPlotGridColorPicker";
            this.btnPlotGridColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.btnPlotGridColorPicker.Size = new System.Drawing.Size(24, 24);
            this.btnPlotGridColorPicker.StandardTabName = "Full";
            this.btnPlotGridColorPicker.SystemTabName = "";
            this.btnPlotGridColorPicker.TabIndex = 46;
            this.btnPlotGridColorPicker.Text = "t     ";
            this.btnPlotGridColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSwatchPlotGridColor
            // 
            this.txtSwatchPlotGridColor.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatchPlotGridColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatchPlotGridColor.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatchPlotGridColor.ForeColor = System.Drawing.Color.Black;
            this.txtSwatchPlotGridColor.Location = new System.Drawing.Point(504, 256);
            this.txtSwatchPlotGridColor.Name = "txtSwatchPlotGridColor";
            this.txtSwatchPlotGridColor.Size = new System.Drawing.Size(32, 26);
            this.txtSwatchPlotGridColor.TabIndex = 45;
            this.txtSwatchPlotGridColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkShowPlotGridLines
            // 
            this.chkShowPlotGridLines.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowPlotGridLines.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowPlotGridLines.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowPlotGridLines.Location = new System.Drawing.Point(57, 253);
            this.chkShowPlotGridLines.Name = "chkShowPlotGridLines";
            this.chkShowPlotGridLines.Size = new System.Drawing.Size(350, 32);
            this.chkShowPlotGridLines.TabIndex = 48;
            this.chkShowPlotGridLines.Text = "$Show grid scale lines on plots";
            this.chkShowPlotGridLines.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkShowPhasorGridLines
            // 
            this.chkShowPhasorGridLines.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowPhasorGridLines.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowPhasorGridLines.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowPhasorGridLines.Location = new System.Drawing.Point(57, 337);
            this.chkShowPhasorGridLines.Name = "chkShowPhasorGridLines";
            this.chkShowPhasorGridLines.Size = new System.Drawing.Size(350, 32);
            this.chkShowPhasorGridLines.TabIndex = 52;
            this.chkShowPhasorGridLines.Text = "$Show grid lines on Phasors";
            this.chkShowPhasorGridLines.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColor1
            // 
            this.lblColor1.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColor1.Location = new System.Drawing.Point(396, 337);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(100, 32);
            this.lblColor1.TabIndex = 51;
            this.lblColor1.Text = "$Color";
            this.lblColor1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPhasorGridColorPicker
            // 
            this.btnPhasorGridColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnPhasorGridColorPicker.CustomTabName = "Standard";
            this.btnPhasorGridColorPicker.Font = new System.Drawing.Font("Wingdings", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnPhasorGridColorPicker.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPhasorGridColorPicker.Location = new System.Drawing.Point(536, 341);
            this.btnPhasorGridColorPicker.Name = "btnPhasorGridColorPicker";
            this.btnPhasorGridColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.btnPhasorGridColorPicker.Size = new System.Drawing.Size(24, 24);
            this.btnPhasorGridColorPicker.StandardTabName = "Full";
            this.btnPhasorGridColorPicker.SystemTabName = "";
            this.btnPhasorGridColorPicker.TabIndex = 50;
            this.btnPhasorGridColorPicker.Text = "t     ";
            this.btnPhasorGridColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSwatchPhasorGridColor
            // 
            this.txtSwatchPhasorGridColor.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatchPhasorGridColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatchPhasorGridColor.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatchPhasorGridColor.ForeColor = System.Drawing.Color.Black;
            this.txtSwatchPhasorGridColor.Location = new System.Drawing.Point(504, 340);
            this.txtSwatchPhasorGridColor.Name = "txtSwatchPhasorGridColor";
            this.txtSwatchPhasorGridColor.Size = new System.Drawing.Size(32, 26);
            this.txtSwatchPhasorGridColor.TabIndex = 49;
            this.txtSwatchPhasorGridColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkCommonAScaling
            // 
            this.chkCommonAScaling.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCommonAScaling.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCommonAScaling.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkCommonAScaling.Location = new System.Drawing.Point(61, 126);
            this.chkCommonAScaling.Name = "chkCommonAScaling";
            this.chkCommonAScaling.Size = new System.Drawing.Size(459, 32);
            this.chkCommonAScaling.TabIndex = 53;
            this.chkCommonAScaling.Text = "$Use Common YAxis Scaling for Current Signals";
            this.chkCommonAScaling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTraceColor
            // 
            this.lblTraceColor.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraceColor.Location = new System.Drawing.Point(19, 379);
            this.lblTraceColor.Name = "lblTraceColor";
            this.lblTraceColor.Size = new System.Drawing.Size(477, 32);
            this.lblTraceColor.TabIndex = 56;
            this.lblTraceColor.Text = "$Plot trace color (test points and characteristics plots)";
            this.lblTraceColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTraceColorPicker
            // 
            this.btnTraceColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnTraceColorPicker.CustomTabName = "Standard";
            this.btnTraceColorPicker.Font = new System.Drawing.Font("Wingdings", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnTraceColorPicker.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTraceColorPicker.Location = new System.Drawing.Point(536, 383);
            this.btnTraceColorPicker.Name = "btnTraceColorPicker";
            this.btnTraceColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.btnTraceColorPicker.Size = new System.Drawing.Size(24, 24);
            this.btnTraceColorPicker.StandardTabName = "Full";
            this.btnTraceColorPicker.SystemTabName = "";
            this.btnTraceColorPicker.TabIndex = 55;
            this.btnTraceColorPicker.Text = "t     ";
            this.btnTraceColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtSwatchTraceColor
            // 
            this.txtSwatchTraceColor.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatchTraceColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatchTraceColor.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatchTraceColor.ForeColor = System.Drawing.Color.Black;
            this.txtSwatchTraceColor.Location = new System.Drawing.Point(504, 382);
            this.txtSwatchTraceColor.Name = "txtSwatchTraceColor";
            this.txtSwatchTraceColor.Size = new System.Drawing.Size(32, 26);
            this.txtSwatchTraceColor.TabIndex = 54;
            this.txtSwatchTraceColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spinNumberOfCursors
            // 
            this.spinNumberOfCursors.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinNumberOfCursors.Location = new System.Drawing.Point(496, 424);
            this.spinNumberOfCursors.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spinNumberOfCursors.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinNumberOfCursors.Name = "spinNumberOfCursors";
            this.spinNumberOfCursors.Size = new System.Drawing.Size(50, 24);
            this.spinNumberOfCursors.TabIndex = 58;
            this.spinNumberOfCursors.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinNumberOfCursors.ThousandsSeparator = true;
            this.spinNumberOfCursors.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblfCursorCount
            // 
            this.lblfCursorCount.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfCursorCount.Location = new System.Drawing.Point(222, 420);
            this.lblfCursorCount.Name = "lblfCursorCount";
            this.lblfCursorCount.Size = new System.Drawing.Size(264, 32);
            this.lblfCursorCount.TabIndex = 57;
            this.lblfCursorCount.Text = "$Default number of cursors";
            this.lblfCursorCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PlotPreferencesPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.spinNumberOfCursors);
            this.Controls.Add(this.lblfCursorCount);
            this.Controls.Add(this.lblTraceColor);
            this.Controls.Add(this.btnTraceColorPicker);
            this.Controls.Add(this.txtSwatchTraceColor);
            this.Controls.Add(this.chkCommonAScaling);
            this.Controls.Add(this.chkShowPhasorGridLines);
            this.Controls.Add(this.lblColor1);
            this.Controls.Add(this.btnPhasorGridColorPicker);
            this.Controls.Add(this.txtSwatchPhasorGridColor);
            this.Controls.Add(this.chkShowPlotGridLines);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnPlotGridColorPicker);
            this.Controls.Add(this.txtSwatchPlotGridColor);
            this.Controls.Add(this.lblPhasorBg);
            this.Controls.Add(this.btnPhasorBGColorPicker);
            this.Controls.Add(this.txtSwatchPhasorBG);
            this.Controls.Add(this.chkCommonVScaling);
            this.Controls.Add(this.lnkRestoreDefaults);
            this.Controls.Add(this.chkIncludeYAxisZero);
            this.Controls.Add(this.lblPlotBg);
            this.Controls.Add(this.btnPlotBGColorPicker);
            this.Controls.Add(this.txtSwatchPlotBG);
            this.Controls.Add(this.spinTraceThickness);
            this.Controls.Add(this.lblDrawYOrigin);
            this.Controls.Add(this.lblThickness);
            this.Controls.Add(this.cmbDrawYOrigin);
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "PlotPreferencesPanel";
            this.Size = new System.Drawing.Size(663, 505);
            ((System.ComponentModel.ISupportInitialize)(this.spinTraceThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumberOfCursors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Event handlers

        private void spinTraceThickness_ValueChanged(object sender, EventArgs e)
        {
            // ResyncToModel assigns Value, which raises ValueChanged. Without this guard, loading
            // would write the same value back and announce a change that the user never made.
            if (m_bIgnoreEvents)
                return;

            
            // The spinner has no decimal places and a range of 1 to 5, so the cast to int loses
            // nothing.
            m_oPrefs.PlotLineThickness = (int)spinTraceThickness.Value;
            // The value announced is read back from the preference after the write. For example,
            // if the user steps from 2 to 3, PlotLineThickness becomes 3 and 3 is announced under
            // LineThickness.
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.LineThickness, m_oPrefs.PlotLineThickness);

        }

        private void spinNumberOfCursors_ValueChanged(object sender, EventArgs e)
        {
          if (m_bIgnoreEvents)
                return;

            // The spinner has no decimal places and a range of 1 to 8, so the cast keeps the whole
            // value.
            m_oPrefs.NumberOfCursors = (int)spinNumberOfCursors.Value;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.NumberOfCursors, m_oPrefs.NumberOfCursors);           
        }
               
        /// <summary>
        /// Fires for user picks, for the SelectedValue assignment in restore defaults and, with the
        /// guard set, during ResyncToModel.
        /// </summary>
        private void cmbDrawYOrigin_SelectedValueChanged(object sender, EventArgs e)
        {
            if(m_bIgnoreEvents)
                return;

            // SelectedValue is null while nothing is selected, for example when an assigned value
            // matches no item. That case is ignored rather than cast.
            if (cmbDrawYOrigin.SelectedValue != null)
            {
                // The cast requires FillFromEnum to bind each item's value as an EDrawYOrigin.
                m_oPrefs.YOriginDrawPolicy = (EDrawYOrigin)cmbDrawYOrigin.SelectedValue;
                NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.YOriginsDrawPolicy, m_oPrefs.YOriginDrawPolicy);
            }
        }

        private void btnPlotBGColorPicker_ColorSelected(object sender, EventArgs e)
        {
            if(m_bIgnoreEvents)
                return;

            // The chained assignment gives the preference and the swatch the same colour. The
            // sender and event args are never read, so restoring defaults can call this with null.
            m_oPrefs.PlotBackColor = txtSwatchPlotBG.BackColor = btnPlotBGColorPicker.SelectedColor;
            // Plot colours are announced with EPreferenceItemPlot ids, and phasor colours with
            // EPreferenceItemF6 ids.
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.PlotBackColor, m_oPrefs.PlotBackColor);
        }

        private void btnPlotGridColorPicker_ColorSelected(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            // Same pattern as the background: one assignment updates both the preference and the
            // swatch, and only then is the change announced.
            m_oPrefs.PlotGridColor = txtSwatchPlotGridColor.BackColor = btnPlotGridColorPicker.SelectedColor;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.PlotGridColor, m_oPrefs.PlotGridColor);
        }

        private void btnPhasorBGColorPicker_ColorSelected(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            m_oPrefs.PhasorBackColor = txtSwatchPhasorBG.BackColor = btnPhasorBGColorPicker.SelectedColor;
            // PhasorBackColor lives in the F6 preference set, hence the EPreferenceItemF6 id.
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemF6.PhasorBackColor, m_oPrefs.PhasorBackColor);

        }

        private void btnPhasorGridColorPicker_ColorSelected(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            // The chained assignment keeps the swatch and PhasorGridColor equal to the picker's
            // selection.
            m_oPrefs.PhasorGridColor = txtSwatchPhasorGridColor.BackColor = btnPhasorGridColorPicker.SelectedColor;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemF6.PhasorGridColor, m_oPrefs.PhasorGridColor);
        }

        private void btnTraceColorPicker_ColorSelected(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            m_oPrefs.TraceColor = txtSwatchTraceColor.BackColor = btnTraceColorPicker.SelectedColor;
            // The swatch's BackColor was just given the same colour as TraceColor, so the value
            // announced is the stored one.
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.PlotTraceColor, txtSwatchTraceColor.BackColor);
        }

        private void chkIncludeYAxisZero_CheckedChanged(object sender, EventArgs e)
        {
            if(m_bIgnoreEvents)
                return;

            // A CheckBox raises CheckedChanged only when Checked actually changes, so a click that
            // lands on the same state writes nothing.
            m_oPrefs.ForceYAxisZero = chkIncludeYAxisZero.Checked;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.ForceYAxisZero, m_oPrefs.ForceYAxisZero);
        }

        private void chkCommonVScaling_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            // Voltage and current scaling are separate preferences, each announced under its own
            // id (CommonVScaling, CommonAScaling).
            m_oPrefs.UseCommonVoltageScaling = chkCommonVScaling.Checked;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.CommonVScaling, m_oPrefs.UseCommonVoltageScaling);
        }

        private void chkCommonAScaling_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            m_oPrefs.UseCommonCurrentScaling = chkCommonAScaling.Checked;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.CommonAScaling, m_oPrefs.UseCommonCurrentScaling);
        }

        private void chkShowPlotGridLines_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            // Controls the grid on plots only. The phasor grid has its own checkbox and
            // preference.
            m_oPrefs.ShowPlotGridLines= chkShowPlotGridLines.Checked;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemPlot.ShowPlotGridLines, m_oPrefs.ShowPlotGridLines);
        }

        private void chkShowPhasorGridLines_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
                return;

            // ShowPhasorGrid is an F6 preference, announced as
            // EPreferenceItemF6.ShowPhasorGridlines.
            m_oPrefs.ShowPhasorGrid = chkShowPhasorGridLines.Checked;
            NotifyPreferencesChanged(EPreferenceHint.ValueChanged, EPreferenceItemF6.ShowPhasorGridlines, m_oPrefs.ShowPhasorGrid);
        }

        /// <summary>
        /// The control values are set while m_bIgnoreEvents is false. Each change therefore runs
        /// its handler, which writes the preference and announces it. A control already at its
        /// default raises no change event and announces nothing.
        /// </summary>
        private void lnkRestoreDefaults_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
            // the defaults must lie within 1 to 8 cursors and 1 to 5 thickness.
            spinNumberOfCursors.Value = SessionPlotPreferences.Default_CursorCount;
            // For example, if the cursor spinner held 4, the assignment above raised ValueChanged
            // and its handler stored and announced the default. A spinner already at its default
            // stays silent.
            spinTraceThickness.Value = SessionPlotPreferences.Default_TraceThickness;
            chkIncludeYAxisZero.Checked = SessionPlotPreferences.Default_ForceYAxisZero;
            chkCommonVScaling.Checked = SessionPlotPreferences.Default_CommonVoltageScaling;
            chkCommonAScaling.Checked = SessionPlotPreferences.Default_CommonCurrentScaling;
            chkShowPlotGridLines.Checked = SessionPlotPreferences.Default_ShowPlotGridLines;
            chkShowPhasorGridLines.Checked = SessionF6Preferences.Default_ShowPhasorGridLines;
            // Assigning SelectedValue moves the selection to the matching item and raises
            // SelectedValueChanged, so the handler stores the default YOriginDrawPolicy.
            cmbDrawYOrigin.SelectedValue = SessionPlotPreferences.Default_DrawYOrigin;

            // A new colour is assigned and then followed by a direct handler call, so that the
            // preference and swatch are updated and the change is announced. An unchanged colour
            // is skipped so that nothing is announced for it.
            if (btnPlotBGColorPicker.SelectedColor != Plotting.Preferences.SessionPlotPreferences.Default_PlotBackColor)
            {
                btnPlotBGColorPicker.SelectedColor = Plotting.Preferences.SessionPlotPreferences.Default_PlotBackColor;
                // The picker is not relied on to raise ColorSelected for a SelectedColor
                // assignment, so the handler is called directly. Null arguments are fine because
                // it reads neither.
                btnPlotBGColorPicker_ColorSelected(null, null);
            }
            // The trace colour picker is not among the colours reset here, so TraceColor keeps its
            // current value.
            if (btnPlotGridColorPicker.SelectedColor != Plotting.Preferences.SessionPlotPreferences.Default_PlotGridColor)
            {
                btnPlotGridColorPicker.SelectedColor = Plotting.Preferences.SessionPlotPreferences.Default_PlotGridColor;
                btnPlotGridColorPicker_ColorSelected(null, null);
            }
            if (btnPhasorBGColorPicker.SelectedColor != SessionF6Preferences.Default_PhasorBackColor)
            {
                btnPhasorBGColorPicker.SelectedColor = SessionF6Preferences.Default_PhasorBackColor;
                btnPhasorBGColorPicker_ColorSelected(null, null);
            }
            if (btnPhasorGridColorPicker.SelectedColor != SessionF6Preferences.Default_PhasorGridColor)
            {
                btnPhasorGridColorPicker.SelectedColor = SessionF6Preferences.Default_PhasorGridColor;
                btnPhasorGridColorPicker_ColorSelected(null, null);
            }
        }

        /// <summary>
        /// The controls are loaded under m_bIgnoreEvents, so none of them writes back or notifies.
        /// The preference values must fit the spinner ranges, or the assignment throws before the
        /// flag is cleared.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Set before any control is touched. Every guarded handler returns at once while it is
            // true.
            m_bIgnoreEvents = true;

            spinTraceThickness.Value = m_oPrefs.PlotLineThickness;
            // The spinner assignments throw if a stored value lies outside 1 to 8 cursors or 1 to
            // 5 thickness.
            spinNumberOfCursors.Value = m_oPrefs.NumberOfCursors;
            // If the stored policy matches no combo item, SelectedValue ends up null. The handler
            // would ignore that even without the flag.
            cmbDrawYOrigin.SelectedValue = m_oPrefs.YOriginDrawPolicy;
            chkIncludeYAxisZero.Checked = m_oPrefs.ForceYAxisZero;
            chkCommonVScaling.Checked = m_oPrefs.UseCommonVoltageScaling;
            chkCommonAScaling.Checked = m_oPrefs.UseCommonCurrentScaling;
            chkShowPlotGridLines.Checked = m_oPrefs.ShowPlotGridLines;
            chkShowPhasorGridLines.Checked = m_oPrefs.ShowPhasorGrid;
            //picker panel
            txtSwatchPlotBG.BackColor = m_oPrefs.PlotBackColor;
            btnPlotBGColorPicker.SelectedColor = m_oPrefs.PlotBackColor;
            // The picker's SelectedColor is set first and the swatch then gets the same value. If
            // the picker raises ColorSelected here, the flag makes the handler do nothing.
            txtSwatchPlotGridColor.BackColor = btnPlotGridColorPicker.SelectedColor = m_oPrefs.PlotGridColor;

            txtSwatchPlotBG.BackColor = btnPlotBGColorPicker.SelectedColor = m_oPrefs.PlotBackColor;
            txtSwatchPhasorGridColor.BackColor = btnPhasorGridColorPicker.SelectedColor = m_oPrefs.PhasorGridColor;
            txtSwatchPhasorBG.BackColor = btnPhasorBGColorPicker.SelectedColor = m_oPrefs.PhasorBackColor;
            txtSwatchTraceColor.BackColor = btnTraceColorPicker.SelectedColor = m_oPrefs.TraceColor;

            // Cleared only after every control holds its stored value, so that later user edits
            // are written and announced again.
            m_bIgnoreEvents = false;
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings. lblColor and lblColor1
        /// share one string.
        /// </summary>
        private void InitializeLiterals()
        {
            // Texts come from two resource sets, F6.LocalizedStrings and
            // Plotting.LocalizedStrings, depending on the label.
            lblThickness.Text = F6.LocalizedStrings.SR.PlotPrefs_LineThickness;
            lblDrawYOrigin.Text = F6.LocalizedStrings.SR.PlotPrefs_YAxisOrigins;
            lblfCursorCount.Text = F6.LocalizedStrings.SR.PlotPrefs_DefaultCursors;
            lblPlotBg.Text = F6.LocalizedStrings.SR.PlotPrefs_BackgroundColor;
            chkCommonVScaling.Text = Plotting.LocalizedStrings.SR.PrefPlot_CommonScalingVoltage;
            chkCommonAScaling.Text = Plotting.LocalizedStrings.SR.PrefPlot_CommonScalingCurrent;
            chkIncludeYAxisZero.Text =F6.LocalizedStrings.SR.PlotPrefs_IncludeY0;
            lnkRestoreDefaults.Text = F6.LocalizedStrings.SR.PlotPrefs_RestoreDefaults;
            chkShowPlotGridLines.Text = Plotting.LocalizedStrings.SR.PrefPlot_ShowGrid;
            // The plot grid colour and the phasor grid colour each have a label, and both show the
            // same localized word.
            lblColor.Text  =lblColor1.Text= F6.LocalizedStrings.SR.PlotPrefs_Color;
            chkShowPhasorGridLines.Text = F6.LocalizedStrings.SR.PlotPrefs_ShowPhasorGrid;
            lblPhasorBg.Text = F6.LocalizedStrings.SR.PlotPrefs_PhasorBG;
            lblTraceColor.Text = F6.LocalizedStrings.SR.PlotPrefs_TraceColor;
        }

        /// <summary>
        /// Overrides the designer font and text of each picker and localizes its tab names. Only
        /// the custom and standard colour groups are offered.
        /// </summary>
        private void InitializeColorPicker(ColorPickerButton oPicker)
        {
            // The custom group's tab gets the "Standard" string and the standard group's tab gets
            // the "Full" string, the same pairing the designer used.
            oPicker.CustomTabName = Plotting.LocalizedStrings.SR.ColorTab_Standard;
            oPicker.StandardTabName = Plotting.LocalizedStrings.SR.ColorTab_Full;
            // Flags are combined with bitwise OR. The system colour group is left out, which
            // matches the empty SystemTabName in the designer.
            oPicker.ColorUI.ColorGroups =
                ColorUIGroups.CustomColors |
                ColorUIGroups.StandardColors;

            // A new Font is created for each picker, replacing the designer's picker font with the
            // Tahoma 10.2 point font the panel's labels use.
            oPicker.Font = new Font("Tahoma", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // Replaces the designer text, so each picker shows a single down-arrow character.
            oPicker.Text = "▼";
        }

        #endregion 
    }
    
}
