/*
 * Builds one legend row for a plotted signal: a visibility check box, a colour swatch, a colour
 * picker button and a name label. Items built with data read their starting colour, name and
 * visibility from the SignalInfo. They also wire handlers that push colour picks back to the
 * signal and recompute visibility on each check change. Visibility combines the check box, the
 * owning TraceGroup's visibility and any overlay's visibility, and the LegendForm is told only
 * when the result changes. Empty items, used for placeholders and drag ghosts, skip all data
 * binding and event wiring.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Plotting.LocalizedStrings;
using Obsaro.Plotting.Model;

#endregion Using Directives

namespace Obsaro.Plotting.UI.Legend
{
    public class TraceItem : System.Windows.Forms.UserControl
    {
        #region Construction

        static TraceItem()
        {
        }

        public static TraceItem EmptyTraceItem()
        {
            return new TraceItem((TraceGroup)null, (SignalInfo)null, true);
        }
        public TraceItem(TraceGroup oTraceGroup, SignalInfo oSignalInfo)
            : this(oTraceGroup, oSignalInfo, false)
        {
        }
        /// <summary>
        /// With bIsEmpty set, construction stops after layout, so empty items need no group or
        /// signal and never get handlers; null arguments only work with it set.
        /// </summary>
        private TraceItem(TraceGroup oTraceGroup, SignalInfo oSignalInfo, bool bIsEmpty)
        {
            InitializeComponent();

            // The arrow bitmap is a static shared by every item, loaded from the embedded resource
            // on the first construction only, with magenta pixels made transparent.
            if (s_oDownArrowIcon == null)
            {
                s_oDownArrowIcon = new Bitmap(typeof(TraceItem).Assembly.GetManifestResourceStream("Obsaro.Plotting.images.SmDnArrow.bmp"));
                s_oDownArrowIcon.MakeTransparent(Color.Magenta);
            }

            this.Left = 2;
            this.Width = ITEM_DEFAULT_WIDTH;

            if (bIsEmpty)
                return;

            InitializeLiterals();

            // Data initialization

            m_oTraceGroup = oTraceGroup;
            m_oSignalInfo = oSignalInfo;

            btnColorPicker.ColorUI.ColorGroups = ColorUIGroups.CustomColors | ColorUIGroups.StandardColors;
            btnColorPicker.ColorUI.SelectedColorGroup = ColorUISelectedGroup.CustomColors;
            btnColorPicker.BackgroundImage = s_oDownArrowIcon;

            btnColorPicker.BackgroundImageLayout = ImageLayout.Center;

            this.TraceColor = oSignalInfo.PlotChannel.Color;
            txtTraceName.Text = oSignalInfo.SignalName;
            // Set before the handlers below are attached, so restoring the stored visibility does
            // not run UpdateTraceVisibility during construction.
            cbTraceVisible.CheckState = oSignalInfo.TraceVisible ? CheckState.Checked : CheckState.Unchecked;

            // COnfigure event handlers

            cbTraceVisible.CheckStateChanged += new EventHandler(cbTraceVisible_CheckStateChanged);
            btnColorPicker.ColorSelected += new EventHandler(btnColorPicker_ColorSelected);

            txtTraceName.MouseDown += new MouseEventHandler(txtTraceName_MouseDown);
        }

        #endregion
        #region Properties
        public Color TraceColor
        {
            get { return txtSwatch.BackColor; }
            // The swatch's back colour holds the value; the setter also syncs the picker's
            // selection but does not notify the signal.
            set { btnColorPicker.SelectedColor = txtSwatch.BackColor = value; }
        }

        public TraceGroup TraceGroup
        {
            get { return m_oTraceGroup; }
            set { m_oTraceGroup = value; }
        }

        public SignalInfo SignalInfo
        {
            get { return m_oSignalInfo; }
        }

        public bool IsChecked
        {
            get { return cbTraceVisible.CheckState == CheckState.Checked; }
        }

        public bool IsCheckable
        {
            set { cbTraceVisible.Enabled = value; }
        }

        public string TraceName
        {
            get { return txtTraceName.Text; }
            set { txtTraceName.Text = value; }
        }

        public bool IsAlone
        {
            get {
                // False when the item has no group, as with an empty item.
                return m_oTraceGroup != null && m_oTraceGroup.ChildCount == 1;
            }
        }


        public ColorPickerButton ColorPickerBtn { get { return btnColorPicker; }  }
        public CheckBoxAdv VisibleCheckbox { get { return cbTraceVisible; } }
        #endregion Properties

        #region Protected
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Fields
        #region Private Member Methods
        private void InitializeComponent()
        {
            this.cbTraceVisible = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.txtSwatch = new System.Windows.Forms.Label();
            this.btnColorPicker = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.txtTraceName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbTraceVisible)).BeginInit();
            this.SuspendLayout();
            // 
            // cbTraceVisible
            // 
            this.cbTraceVisible.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.cbTraceVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTraceVisible.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.cbTraceVisible.GradientStart = System.Drawing.SystemColors.Control;
            this.cbTraceVisible.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.cbTraceVisible.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.cbTraceVisible.Location = new System.Drawing.Point(2, 0);
            this.cbTraceVisible.Name = "cbTraceVisible";
            this.cbTraceVisible.ShadowColor = System.Drawing.Color.Black;
            this.cbTraceVisible.ShadowOffset = new System.Drawing.Point(2, 2);
            this.cbTraceVisible.Size = new System.Drawing.Size(20, 18);
            this.cbTraceVisible.StretchImage = false;
            this.cbTraceVisible.TabIndex = 0;
            this.cbTraceVisible.ThemesEnabled = false;
            // 
            // txtSwatch
            // 
            this.txtSwatch.BackColor = System.Drawing.SystemColors.Control;
            this.txtSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSwatch.Font = new System.Drawing.Font("Arial", 7.813954F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSwatch.ForeColor = System.Drawing.Color.Black;
            this.txtSwatch.Location = new System.Drawing.Point(22, 1);
            this.txtSwatch.Name = "txtSwatch";
            this.txtSwatch.Size = new System.Drawing.Size(16, 17);
            this.txtSwatch.TabIndex = 3;
            this.txtSwatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnColorPicker
            // 
            this.btnColorPicker.ColorUISize = new System.Drawing.Size(208, 230);
            this.btnColorPicker.CustomTabName = "$Standard";
            this.btnColorPicker.Location = new System.Drawing.Point(38, 1);
            this.btnColorPicker.Name = "btnColorPicker";
            this.btnColorPicker.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.StandardColors;
            this.btnColorPicker.Size = new System.Drawing.Size(18, 17);
            this.btnColorPicker.StandardTabName = "$Full";
            this.btnColorPicker.SystemTabName = "";
            this.btnColorPicker.TabIndex = 4;
            this.btnColorPicker.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTraceName
            // 
            this.txtTraceName.AutoEllipsis = true;
            this.txtTraceName.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTraceName.Location = new System.Drawing.Point(60, 1);
            this.txtTraceName.Name = "txtTraceName";
            this.txtTraceName.Size = new System.Drawing.Size(195, 14);
            this.txtTraceName.TabIndex = 5;
            this.txtTraceName.Text = "(trace name)";
            // 
            // TraceItem
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.txtTraceName);
            this.Controls.Add(this.btnColorPicker);
            this.Controls.Add(this.txtSwatch);
            this.Controls.Add(this.cbTraceVisible);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Name = "TraceItem";
            this.Size = new System.Drawing.Size(ITEM_DEFAULT_WIDTH, 18);
            ((System.ComponentModel.ISupportInitialize)(this.cbTraceVisible)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Construction
        /// <summary>
        /// Create control that is communicated 
        /// </summary>
        /// <returns></returns>
        public Control CreateGhostItem()
        {
            // Built empty, so the ghost has no signal, group or handlers and only mirrors this
            // item's look; the pink background marks it as the dragged copy.
            TraceItem oItem = new TraceItem(null, null, true);
            oItem.TraceColor = this.TraceColor;
            oItem.TraceName = this.TraceName;
            oItem.Height = Height;
            oItem.cbTraceVisible.CheckState = IsChecked ? CheckState.Checked : CheckState.Unchecked;
            oItem.cbTraceVisible.Enabled = this.cbTraceVisible.Enabled;
            oItem.BackColor = Color.Pink;
            return oItem;
        }

        public void ForceVisible()
        {
            cbTraceVisible.CheckState = CheckState.Checked;
        }

        internal void UpdateTraceVisibility()
        {
            // Requires a group and a signal, so it applies only to items built with data. The
            // trace shows only when the box is checked, the group is visible, and there is either
            // no overlay or a visible one.
            bool bVisible = IsChecked &&
                            m_oTraceGroup.GroupVisible &&
                            (m_oSignalInfo.OverlayInfo == null || m_oSignalInfo.OverlayInfo.IsVisible);
            // The signal is updated and the legend form notified only on a real change, so
            // repeated calls with the same inputs do nothing.
            if (m_oSignalInfo.TraceVisible != bVisible)
            {
                m_oSignalInfo.TraceVisible = bVisible;
                m_oTraceGroup.LegendForm.HandleTraceVisibilityChanged(m_oSignalInfo);
            }
        }

        internal void UpdateTraceCheckability()
        {
            // Enables the box under the same group and overlay conditions as UpdateTraceVisibility
            // but leaves its check state alone, so the user's choice comes back when the box is
            // usable again.
            bool bVisible = m_oTraceGroup.GroupVisible &&
                            (m_oSignalInfo.OverlayInfo == null || m_oSignalInfo.OverlayInfo.IsVisible);

            cbTraceVisible.Enabled = bVisible;
        }
        #region Private Member Methods
        private void btnColorPicker_ColorSelected(object sender, EventArgs e)
        {
            // The swatch is set first and its colour then passed to the signal, so TraceColor and
            // the signal agree after a pick.
            txtSwatch.BackColor = ((ColorPickerButton)sender).SelectedColor;
            m_oSignalInfo.SetSignalColor(txtSwatch.BackColor);
        }

        private void cbTraceVisible_CheckStateChanged(object sender, EventArgs e)
        {
            UpdateTraceVisibility();
        }
        void txtTraceName_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press starts a drag, and it assumes the top-level control is a
            // LegendForm.
            if (e.Button == MouseButtons.Left )
            {
                // Converts the click from label coordinates to this item's coordinates, e.g. a
                // click at (5, 3) in the label at (60, 1) gives (65, 4).
                Point offsets = new Point(e.X, e.Y);
                offsets.Offset(txtTraceName.Left, txtTraceName.Top);


                ((LegendForm)TopLevelControl).BeginDraggingChild(this, CreateGhostItem(), offsets, txtTraceName.PointToScreen(new Point(e.X, e.Y)));
            }
        }
        #endregion Member Methods
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Stretches the name label to the right edge, e.g. a 258-pixel item with the label at
            // x = 60 leaves 198 pixels for the name.
            this.txtTraceName.Width = this.Width - txtTraceName.Left;
        }

        #region Localization Methods

        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder tab names with localized strings; empty items
            // skip this.
            btnColorPicker.CustomTabName = SR.ColorTab_Standard;
            btnColorPicker.StandardTabName = SR.ColorTab_Full;
        }

        #endregion

        #region Data
        #region Constants
        /// <summary>
        /// Used both for the designer size and for the width set on every item at construction.
        /// </summary>
        public const int ITEM_DEFAULT_WIDTH = 258;
        #endregion Constants
        #region Static Fields
        static Bitmap s_oDownArrowIcon;
        #endregion Fields
        #region Fields
        Syncfusion.Windows.Forms.ColorPickerButton btnColorPicker;
        SignalInfo m_oSignalInfo;
        TraceGroup m_oTraceGroup;
        Syncfusion.Windows.Forms.Tools.CheckBoxAdv cbTraceVisible;
        private System.Windows.Forms.Label txtSwatch;
        private System.Windows.Forms.Label txtTraceName;
        private System.ComponentModel.Container components = null;
        #endregion Fields
        #endregion Data
    }
}
