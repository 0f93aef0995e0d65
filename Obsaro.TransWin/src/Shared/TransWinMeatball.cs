/*
 * Runs a borderless, elliptical startup dialog that offers three file-type choices and an exit
 * button. Pointing at a choice's label or button makes it the current Selection and highlights
 * only that button, and moving off any of them restores the default first choice. Clicking a
 * choice closes with OK, Exit or Escape closes with Cancel, and Enter closes with OK unless the
 * pointer is on the exit button. Callers read Selection and NoShowMeatball once the dialog has
 * closed. The paint overrides clip the form to an ellipse and stamp a build-level watermark over
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Reporting.Services;

using CysaRo.LocalizedStrings;
using Obsaro.UI.Shared;
using Obsaro.Util;
using L = CysaRo.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
	public class TransWinMeatball : Form
	{
		private const EFileType DEFAULT_SELECTION = EFileType.Playback;

        /// <summary>
        /// Starts false and flips only through the context-menu item; callers read it through
        /// NoShowMeatball.
        /// </summary>
        private bool m_bNoShowMeatball;
        /// <summary>
        /// True only while the pointer is on the exit button; it decides which result Enter gives.
        /// </summary>
        private bool m_bIsCancel;
        /// <summary>
        /// Set by the hover handlers, reset to Playback on mouse leave, and Undefined while the
        /// exit button is hovered.
        /// </summary>
        private EFileType m_eSelection;
        /// <summary>
        /// Stays empty unless the entry assembly's configuration names ALPHA, BETA or DEBUG;
        /// OnPaint draws the watermark only when it is non-empty.
        /// </summary>
        private string m_sSoftwareLevel = string.Empty;

		private BalloonToolTip _StartUpBalloonToolTip;
		private ColorButton btnSelection1;
		private ColorButton btnSelection2;
        private ColorButton btnSelection3;
        /// <summary>
        /// These colours come from the constructor and are applied by SetupButtonColors, replacing
        /// the colours the designer code sets.
        /// </summary>
        protected Color _hoverColor;
        protected Color _hoverShadeColor;
        private ColorButton btnExit;
        protected Color _normalColor;
		private System.Windows.Forms.Label lblSelection1;
		private System.Windows.Forms.Label lblSelection2;
		private System.Windows.Forms.Label lblSelection3;
		private System.Windows.Forms.ImageList _StartUpImageList;

		private MainFrameBarManager _StartUpMainFrameBarManager;
        private BarItem _ExitBarItem;
		private BarItem _ShowStartUpDialogBarItem;
		private System.ComponentModel.IContainer components;
        private Label lblVersion;
		private PopupMenu _StartUpPopupMenu;
		private ParentBarItem _StartUpParentBarItem;

		private PopupMenusManager _StartUpPopupMenusManager;

		protected Color _normalShadeColor;

		public EFileType Selection
		{
			get	{ return m_eSelection;	}
		}

        public bool NoShowMeatball
        {
            get { return m_bNoShowMeatball; }
        }

		//=========================================================================================
		// Note this is a special init that passes in the Localizer to the constructer
		//=========================================================================================
		public TransWinMeatball(EnumLocalizer oLocalizer,
            Color normalColor,
            Color normalShadeColor,
            Color hoverColor,
            Color hoverShadeColor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Visible = false;
			// This form is drawn with all of its own pixels, nicer than control drawing
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            SetStyle(ControlStyles.DoubleBuffer, true);

			// The colours must be stored before the SetupButton calls below, because
			// SetupButtonColors reads these fields.
			this._hoverColor = hoverColor;
			this._hoverShadeColor = hoverShadeColor;
			this._normalColor = normalColor;
			this._normalShadeColor = normalShadeColor;

			// Each call tags the button and label with its file type and takes their text and
			// tooltip from the localizer's "Meatball" and "Tooltip" entries.
			SetupButton(btnSelection1,	lblSelection1, oLocalizer, EFileType.Playback);
			SetupButton(btnSelection2,	lblSelection2, oLocalizer, EFileType.StateSimul);
			SetupButton(btnSelection3,	lblSelection3, oLocalizer, EFileType.Recording);
			SetupButtonColors(btnExit);

			InitializeLiterals();

            Assembly oAsm = Assembly.GetEntryAssembly();
            if (oAsm != null)
            {
                // The configuration is upper-cased so the match ignores case, and the first hit
                // wins in the order ALPHA, BETA, DEBUG; for example "BetaDebug" becomes
                // "BETADEBUG" and gives the Beta level.
                AssemblyConfigurationAttribute configAttr = (AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(oAsm, typeof(AssemblyConfigurationAttribute));
				if (configAttr.Configuration.ToUpper().IndexOf("ALPHA") >= 0)
                {
                    m_sSoftwareLevel = SR.Alpha;
                }
                else if (configAttr.Configuration.ToUpper().IndexOf("BETA") >= 0)
                {
                    m_sSoftwareLevel = SR.Beta;
                }
                else if (configAttr.Configuration.ToUpper().IndexOf("DEBUG") >= 0)
                {
                    m_sSoftwareLevel = SR.Debug;
                }
                
                AssemblyFileVersionAttribute attrbutes = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(oAsm, typeof(AssemblyFileVersionAttribute));
                lblVersion.Text = SR.LblVersion(attrbutes.Version);
            }

            // KeyPreview lets the form's KeyPress handler see Escape and Enter even when a child
            // control has focus.
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(this_KeyPress);

            
            lblSelection1.MouseEnter += new EventHandler(selection1_On);
            lblSelection2.MouseEnter += new EventHandler(selection2_On);
            lblSelection3.MouseEnter += new EventHandler(selection3_On);

            btnSelection1.MouseEnter += new EventHandler(selection1_On);
            btnSelection2.MouseEnter += new EventHandler(selection2_On);
            btnSelection3.MouseEnter += new EventHandler(selection3_On);
            btnExit.MouseEnter += new EventHandler(selectionExit_On);

            // Every choice and the exit button share one leave handler, so whenever the pointer is
            // on none of them the form is back in its default state.
            lblSelection1.MouseLeave += new EventHandler(selection_Off);
            lblSelection2.MouseLeave += new EventHandler(selection_Off);
            lblSelection3.MouseLeave += new EventHandler(selection_Off);

            btnSelection1.MouseLeave += new EventHandler(selection_Off);
            btnSelection2.MouseLeave += new EventHandler(selection_Off);
            btnSelection3.MouseLeave += new EventHandler(selection_Off);
            btnExit.MouseLeave += new EventHandler(selection_Off);


			// This matches the visual state selection_Off restores, with the first button shown
			// active.
			btnSelection1.State = ColorButton.ColorButtonStates.Active;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Generated
		/// <summary>
		/// The texts, tooltips and button colours set here are overwritten after this method runs;
		/// the fixed 574x466 size keeps the ellipse region in OnPaint the same on every paint.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransWinMeatball));
			_StartUpBalloonToolTip = new BalloonToolTip(this.components);
			this.lblSelection3 = new System.Windows.Forms.Label();
			this.lblSelection1 = new System.Windows.Forms.Label();
			this.lblSelection2 = new System.Windows.Forms.Label();
			this.btnSelection1 = new ColorButton();
			this.btnSelection2 = new ColorButton();
			this.btnSelection3 = new ColorButton();
            this.btnExit = new ColorButton();
			this._StartUpImageList = new System.Windows.Forms.ImageList(this.components);
			this._StartUpMainFrameBarManager = new Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager(this);
            this._ExitBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this._ShowStartUpDialogBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this._StartUpParentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this._StartUpPopupMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
			this._StartUpPopupMenusManager = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
			this._StartUpMainFrameBarManager.BeginInit();
			this.SuspendLayout();
			// 
			// lblSelection3
			// 
			this.lblSelection3.BackColor = System.Drawing.Color.Transparent;
			this.lblSelection3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSelection3.Font = new System.Drawing.Font("Arial", 15F, FontStyle.Bold);
			this.lblSelection3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSelection3.Location = new System.Drawing.Point(216, 352);
			this.lblSelection3.Name = "_Label3";
			this.lblSelection3.Size = new System.Drawing.Size(240, 64);
			this.lblSelection3.TabIndex = 0;
			this.lblSelection3.Text = "<Option 3>";
			this.lblSelection3.TextAlign = ContentAlignment.MiddleLeft;
			this._StartUpBalloonToolTip.SetToolTip(this.lblSelection3, "<Tooltip 3>");
			this.lblSelection3.Click += new System.EventHandler(this.btn_click);
			// 
			// lblSelection1
			// 
			this.lblSelection1.BackColor = System.Drawing.Color.Transparent;
			this.lblSelection1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSelection1.Font = new System.Drawing.Font("Arial", 15F, FontStyle.Bold);
			this.lblSelection1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSelection1.Location = new System.Drawing.Point(192, 176);
			this.lblSelection1.Name = "_Label1";
			this.lblSelection1.Size = new System.Drawing.Size(264, 64);
			this.lblSelection1.TabIndex = 1;
			this.lblSelection1.Text = "<Option1>";
			this.lblSelection1.TextAlign = ContentAlignment.MiddleLeft;
			this._StartUpBalloonToolTip.SetToolTip(this.lblSelection1, "<Tooltip 1>");
			this.lblSelection1.Click += new System.EventHandler(this.btn_click);
			// 
			// lblSelection2
			// 
			this.lblSelection2.BackColor = System.Drawing.Color.Transparent;
			this.lblSelection2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSelection2.Font = new System.Drawing.Font("Arial", 15F, FontStyle.Bold);
			this.lblSelection2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSelection2.Location = new System.Drawing.Point(152, 264);
			this.lblSelection2.Name = "_Label2";
			this.lblSelection2.Size = new System.Drawing.Size(352, 72);
			this.lblSelection2.TabIndex = 2;
			this.lblSelection2.Text = "<Option 2>";
			this.lblSelection2.TextAlign = ContentAlignment.MiddleLeft;
			this._StartUpBalloonToolTip.SetToolTip(this.lblSelection2, "<Tooltip 2>");
			this.lblSelection2.Click += new System.EventHandler(this.btn_click);
			// 
			// btnSelection1
			// 
			this.btnSelection1.Active = true;
			this.btnSelection1.Blink = false;
			this.btnSelection1.BlinkOffColorA = System.Drawing.Color.Empty;
			this.btnSelection1.BlinkOffColorB = System.Drawing.Color.Empty;
			this.btnSelection1.BlinkOffTime = 0;
			this.btnSelection1.BlinkOnColorA = System.Drawing.Color.Empty;
			this.btnSelection1.BlinkOnColorB = System.Drawing.Color.Empty;
			this.btnSelection1.BlinkOnTime = 0;
			this.btnSelection1.ButtonStyle = ColorButton.ButtonStyles.Graphics;
			this.btnSelection1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelection1.GradientStyle = ColorButton.GradientStyles.NorthSouth;
			this.btnSelection1.HorizontalLineColor = System.Drawing.Color.Empty;
			this.btnSelection1.HorizontalLineWidth = 0;
			this.btnSelection1.HorizontalLineY = 0;
			this.btnSelection1.HoverBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection1.HoverColorA = System.Drawing.Color.WhiteSmoke;
			this.btnSelection1.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.btnSelection1.Location = new System.Drawing.Point(128, 192);
			this.btnSelection1.Name = "_ColorButton1";
			this.btnSelection1.NormalBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection1.NormalColorA = System.Drawing.Color.White;
			this.btnSelection1.NormalColorB = System.Drawing.Color.SteelBlue;
			this.btnSelection1.ShowHorizontalLine = false;
			this.btnSelection1.SigmaBellShape = false;
			this.btnSelection1.SigmaBellShapeFactor = 0.5F;
			this.btnSelection1.Size = new System.Drawing.Size(56, 44);
			this.btnSelection1.SmoothingQuality = ColorButton.SmoothingQualities.High;
			this.btnSelection1.TabIndex = 3;
			this._StartUpBalloonToolTip.SetToolTip(this.btnSelection1, "Tooltip 1");
			this.btnSelection1.Click += new System.EventHandler(this.btn_click);
			// 
			// btnSelection2
			// 
			this.btnSelection2.Active = true;
			this.btnSelection2.Blink = false;
			this.btnSelection2.BlinkOffColorA = System.Drawing.Color.Empty;
			this.btnSelection2.BlinkOffColorB = System.Drawing.Color.Empty;
			this.btnSelection2.BlinkOffTime = 0;
			this.btnSelection2.BlinkOnColorA = System.Drawing.Color.Empty;
			this.btnSelection2.BlinkOnColorB = System.Drawing.Color.Empty;
			this.btnSelection2.BlinkOnTime = 0;
			this.btnSelection2.ButtonStyle = ColorButton.ButtonStyles.Graphics;
			this.btnSelection2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelection2.GradientStyle = ColorButton.GradientStyles.NorthSouth;
			this.btnSelection2.HorizontalLineColor = System.Drawing.Color.Empty;
			this.btnSelection2.HorizontalLineWidth = 0;
			this.btnSelection2.HorizontalLineY = 0;
			this.btnSelection2.HoverBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection2.HoverColorA = System.Drawing.Color.WhiteSmoke;
			this.btnSelection2.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.btnSelection2.Location = new System.Drawing.Point(88, 280);
			this.btnSelection2.Name = "_ColorButton2";
			this.btnSelection2.NormalBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection2.NormalColorA = System.Drawing.Color.White;
			this.btnSelection2.NormalColorB = System.Drawing.Color.SteelBlue;
			this.btnSelection2.ShowHorizontalLine = false;
			this.btnSelection2.SigmaBellShape = false;
			this.btnSelection2.SigmaBellShapeFactor = 0.5F;
			this.btnSelection2.Size = new System.Drawing.Size(56, 44);
			this.btnSelection2.SmoothingQuality = ColorButton.SmoothingQualities.High;
			this.btnSelection2.TabIndex = 4;
			this._StartUpBalloonToolTip.SetToolTip(this.btnSelection2, "Tooltip 2");
			this.btnSelection2.Click += new System.EventHandler(this.btn_click);
			// 
			// btnSelection3
			// 
			this.btnSelection3.Active = true;
			this.btnSelection3.Blink = false;
			this.btnSelection3.BlinkOffColorA = System.Drawing.Color.Empty;
			this.btnSelection3.BlinkOffColorB = System.Drawing.Color.Empty;
			this.btnSelection3.BlinkOffTime = 0;
			this.btnSelection3.BlinkOnColorA = System.Drawing.Color.Empty;
			this.btnSelection3.BlinkOnColorB = System.Drawing.Color.Empty;
			this.btnSelection3.BlinkOnTime = 0;
			this.btnSelection3.ButtonStyle = ColorButton.ButtonStyles.Graphics;
			this.btnSelection3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelection3.GradientStyle = ColorButton.GradientStyles.NorthSouth;
			this.btnSelection3.HorizontalLineColor = System.Drawing.Color.Empty;
			this.btnSelection3.HorizontalLineWidth = 0;
			this.btnSelection3.HorizontalLineY = 0;
			this.btnSelection3.HoverBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection3.HoverColorA = System.Drawing.Color.WhiteSmoke;
			this.btnSelection3.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.btnSelection3.Location = new System.Drawing.Point(152, 360);
			this.btnSelection3.Name = "_ColorButton3";
			this.btnSelection3.NormalBorderColor = System.Drawing.Color.Transparent;
			this.btnSelection3.NormalColorA = System.Drawing.Color.White;
			this.btnSelection3.NormalColorB = System.Drawing.Color.SteelBlue;
			this.btnSelection3.ShowHorizontalLine = false;
			this.btnSelection3.SigmaBellShape = false;
			this.btnSelection3.SigmaBellShapeFactor = 0.5F;
			this.btnSelection3.Size = new System.Drawing.Size(56, 44);
			this.btnSelection3.SmoothingQuality = ColorButton.SmoothingQualities.High;
			this.btnSelection3.TabIndex = 5;
			this._StartUpBalloonToolTip.SetToolTip(this.btnSelection3, "Tooltip 3");
			this.btnSelection3.Click += new System.EventHandler(this.btn_click);
			// 
			// btnExit
			// 
			this.btnExit.Active = true;
			this.btnExit.Blink = false;
			this.btnExit.BlinkOffColorA = System.Drawing.Color.Empty;
			this.btnExit.BlinkOffColorB = System.Drawing.Color.Empty;
			this.btnExit.BlinkOffTime = 0;
			this.btnExit.BlinkOnColorA = System.Drawing.Color.Empty;
			this.btnExit.BlinkOnColorB = System.Drawing.Color.Empty;
			this.btnExit.BlinkOnTime = 0;
			this.btnExit.ButtonStyle = ColorButton.ButtonStyles.Graphics;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.Font = new System.Drawing.Font("Arial Rounded MT Bold", 11.16279F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.GradientStyle = ColorButton.GradientStyles.NorthSouth;
			this.btnExit.HorizontalLineColor = System.Drawing.Color.Empty;
			this.btnExit.HorizontalLineWidth = 0;
			this.btnExit.HorizontalLineY = 0;
			this.btnExit.HoverBorderColor = System.Drawing.Color.Transparent;
			this.btnExit.HoverColorA = System.Drawing.Color.WhiteSmoke;
			this.btnExit.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.btnExit.Location = new System.Drawing.Point(240, 419);
			this.btnExit.Name = "btnExit";
			this.btnExit.NormalBorderColor = System.Drawing.Color.Transparent;
			this.btnExit.NormalColorA = System.Drawing.Color.White;
			this.btnExit.NormalColorB = System.Drawing.Color.SteelBlue;
			this.btnExit.ShowHorizontalLine = false;
			this.btnExit.SigmaBellShape = false;
			this.btnExit.SigmaBellShapeFactor = 0.5F;
			this.btnExit.Size = new System.Drawing.Size(88, 40);
			this.btnExit.SmoothingQuality = ColorButton.SmoothingQualities.High;
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "$Exit";
			this._StartUpBalloonToolTip.SetToolTip(this.btnExit, "$Exit");
			this.btnExit.Click += new System.EventHandler(OnExitClick);
			// 
			// _StartUpImageList
			// 
			this._StartUpImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_StartUpImageList.ImageStream")));
			this._StartUpImageList.TransparentColor = System.Drawing.Color.Transparent;
			this._StartUpImageList.Images.SetKeyName(0, "");
			this._StartUpImageList.Images.SetKeyName(1, "");
			// 
			// _StartUpMainFrameBarManager
			// 
			this._StartUpMainFrameBarManager.BarPositionInfo = ((System.IO.MemoryStream)(resources.GetObject("_StartUpMainFrameBarManager.BarPositionInfo")));
			this._StartUpMainFrameBarManager.Categories.Add("PopUpMenu");
			this._StartUpMainFrameBarManager.CurrentBaseFormType = "";
			this._StartUpMainFrameBarManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.255814F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._StartUpMainFrameBarManager.Form = this;
			this._StartUpMainFrameBarManager.ImageList = null;
            this._StartUpMainFrameBarManager.Items.AddRange(new BarItem[] {
            this._ExitBarItem,
            this._ShowStartUpDialogBarItem,
            this._StartUpParentBarItem});
			this._StartUpMainFrameBarManager.LargeImageList = null;
			this._StartUpMainFrameBarManager.ResetCustomization = false;
			this._StartUpMainFrameBarManager.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
			// 
			// _ExitBarItem
			// 
			this._ExitBarItem.CategoryIndex = 0;
			this._ExitBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 7.255814F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._ExitBarItem.ID = "Exit";
			this._ExitBarItem.ImageIndex = 1;
			this._ExitBarItem.ImageList = this._StartUpImageList;
			this._ExitBarItem.ShortcutText = "";
			this._ExitBarItem.Text = "$Exit";
			this._ExitBarItem.Click += new System.EventHandler(this.OnExitClick);
			// 
			// _ShowStartUpDialogBarItem
			// 
			this._ShowStartUpDialogBarItem.CategoryIndex = 0;
			this._ShowStartUpDialogBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 7.255814F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._ShowStartUpDialogBarItem.ID = "Show Startup Dialog";
			this._ShowStartUpDialogBarItem.ImageIndex = 0;
			this._ShowStartUpDialogBarItem.ImageList = this._StartUpImageList;
			this._ShowStartUpDialogBarItem.ShortcutText = "";
			this._ShowStartUpDialogBarItem.Text = "$Show Startup Dialog";
			this._ShowStartUpDialogBarItem.Click +=new System.EventHandler(showStartupMenuItem_Click);
			// 
			// _StartUpParentBarItem
			// 
			this._StartUpParentBarItem.CategoryIndex = 0;
			this._StartUpParentBarItem.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 7.255814F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this._StartUpParentBarItem.ID = "StartUp Parent";
			this._StartUpParentBarItem.Items.AddRange(new BarItem[] {this._ExitBarItem,this._ShowStartUpDialogBarItem});
			this._StartUpParentBarItem.ShortcutText = "";
			this._StartUpParentBarItem.Text = "$StartUp Parent";
			// 
			// _StartUpPopupMenu
			// 
			this._StartUpPopupMenu.ParentBarItem = this._StartUpParentBarItem;
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.Font = new System.Drawing.Font("Tahoma", 6.139535F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(422, 142);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(114, 24);
			this.lblVersion.TabIndex = 7;
			this.lblVersion.Text = "label1";
			// 
			// TransWinMeatball
			// 
			this.AccessibleName = "TransWinStartUp";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Desktop;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(574, 466);
            this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnSelection3);
			this.Controls.Add(this.btnSelection2);
			this.Controls.Add(this.btnSelection1);
			this.Controls.Add(this.lblSelection2);
			this.Controls.Add(this.lblSelection1);
			this.Controls.Add(this.lblSelection3);
			this.Font = new System.Drawing.Font("Arial", 9.75F);
			this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(574, 466);
			this.MinimumSize = new System.Drawing.Size(574, 466);
			this.Name = "TransWinMeatball";
			this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "$TransWin";
			this._StartUpPopupMenusManager.SetXPContextMenu(this, this._StartUpPopupMenu);
			this._StartUpMainFrameBarManager.EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// All three labels and all three buttons use this handler, and it ignores the sender, so
		/// the chosen file type is whatever the last hover left in m_eSelection.
		/// </summary>
		private void btn_click(object sender, System.EventArgs e)
		{
			this.Hide();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Shared by the exit button and the context menu's Exit item.
		/// </summary>
		private void OnExitClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
            Close();
        }


        private void this_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape always cancels, whatever is hovered.
            if (e.KeyChar == ((char)Keys.Escape))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter gives Cancel only while the exit button is hovered; otherwise it gives OK
                // with the current Selection.
                DialogResult = (m_bIsCancel) ? DialogResult.Cancel : DialogResult.OK;
                Close();
            }
        }
		//======================================================
		// This is an intimate part of the code to allow for the 
		// one variable (m_bNoShowMeatball) to determine if the start up works.
		//======================================================
		private void showStartupMenuItem_Click(object sender, System.EventArgs e)
        {
            // Each click flips the flag; for example, the first click sets it true and shows image
            // 0, and a second click restores false and image 1.
            m_bNoShowMeatball = !m_bNoShowMeatball;
			_ShowStartUpDialogBarItem.ImageIndex = (m_bNoShowMeatball) ? 0 : 1;
		}

		//==========================================================================================
		// Paint a fancy meatball hehehehe
		//==========================================================================================
		protected override void OnPaintBackground(PaintEventArgs pea)
		{
            // A 3-pixel inset ellipse becomes the window region; with the 574x466 client area it
            // spans (3,3) to (571,463), so the corners of the background image are cut away.
            using (System.Drawing.Drawing2D.GraphicsPath oPath = new System.Drawing.Drawing2D.GraphicsPath())
            {
                Rectangle rect = this.ClientRectangle;
                rect.Inflate(-3, -3);
                oPath.AddEllipse(rect);
                this.Region = new Region(oPath);
                base.OnPaintBackground(pea);
                // The clip is reset after base painting so later drawing in this pass is not
                // clipped by it.
                pea.Graphics.ResetClip();
            }
        }

		protected override void OnPaint(PaintEventArgs pea)
		{
            using (System.Drawing.Drawing2D.GraphicsPath oPath = new System.Drawing.Drawing2D.GraphicsPath())
            {
                Rectangle rect = this.ClientRectangle;
                rect.Inflate(-3, -3);
                oPath.AddEllipse(rect);
                // The region is rebuilt on every paint, just as in OnPaintBackground, so both
                // passes use the same ellipse.
                this.Region = new Region(oPath);
                base.OnPaint(pea);
                pea.Graphics.ResetClip();
            }

			// The level text is drawn rotated by -25 degrees at (-65, 250) in the rotated
			// coordinates, in a pale yellow with alpha 100 of 255 so the controls stay readable
			// beneath it.
			if (m_sSoftwareLevel.Length > 0)
			{
				pea.Graphics.RotateTransform(-25F);
                pea.Graphics.DrawString(m_sSoftwareLevel, new Font("Arial", 100), new SolidBrush(Color.FromArgb(100, 255, 255, 128)),
					-65F, 250F);
			}
        }

        private void selection1_On(object oSender, EventArgs e)
        {
            BasicSelectOn(DialogResult.OK, EFileType.Playback, true, false, false, false);
        }

        private void selection2_On(object oSender, EventArgs e)
        {
            BasicSelectOn(DialogResult.OK, EFileType.StateSimul, false, true, false, false);
        }

        private void selection3_On(object oSender, EventArgs e)
        {
            BasicSelectOn(DialogResult.OK, EFileType.Recording, false, false, true, false);
        }

        private void selectionExit_On(object oSender, EventArgs e)
        {
            BasicSelectOn(DialogResult.Cancel, EFileType.Undefined, false, false, false, true);
        }

        /// <summary>
        /// Stores the file type and makes only the button whose flag is true active; bX also sets
        /// the flag that makes Enter cancel.
        /// </summary>
        private void BasicSelectOn(DialogResult oDR, EFileType eSel, 
            bool b1, bool b2, bool b3, bool bX)
        {
            m_eSelection = eSel;
            btnSelection1.State = (b1) ? ColorButton.ColorButtonStates.Active  : ColorButton.ColorButtonStates.Normal;
            btnSelection2.State = (b2) ? ColorButton.ColorButtonStates.Active  : ColorButton.ColorButtonStates.Normal;
            btnSelection3.State = (b3) ? ColorButton.ColorButtonStates.Active  : ColorButton.ColorButtonStates.Normal;
            btnExit.State =       (bX) ? ColorButton.ColorButtonStates.Active  : ColorButton.ColorButtonStates.Normal;

            m_bIsCancel = bX;
        }

        /// <summary>
        /// Restores the default choice, Playback with the first button active, and clears the
        /// cancel flag.
        /// </summary>
        private void selection_Off(object oSender, EventArgs e)
        {
            m_eSelection = EFileType.Playback;

            btnSelection1.State = ColorButton.ColorButtonStates.Active;
            btnSelection2.State = ColorButton.ColorButtonStates.Normal;
            btnSelection3.State = ColorButton.ColorButtonStates.Normal;
            btnExit.State = ColorButton.ColorButtonStates.Normal;

            m_bIsCancel = false;
        }


		private void SetupButton(ColorButton button, Label label, EnumLocalizer oLocalizer, EFileType eSelection)
		{
			// Layout is suspended on both controls while their colours, tags, text and tooltips
			// change, then resumed together below.
			button.SuspendLayout();
			label.SuspendLayout();
			SetupButtonColors(button);

			// The file type is stored in Tag on both the button and the label.
			button.Tag = eSelection;

			label.Tag = eSelection;
			label.Text = oLocalizer.EnumString(typeof(EFileType), eSelection, "Meatball");

			string sToolTip = oLocalizer.EnumString(typeof(EFileType), eSelection, "Tooltip");

			this._StartUpBalloonToolTip.SetToolTip(label, sToolTip);
			this._StartUpBalloonToolTip.SetToolTip(button, sToolTip);
            button.ResumeLayout();
			label.ResumeLayout();

		}
        /// <summary>
        /// The shade colour is the A end of each gradient, and the base colour is used for both the
        /// B end and the border, in the normal state and in the hover state.
        /// </summary>
        private void SetupButtonColors(ColorButton button)
        {
            button.NormalColorA = this._normalShadeColor;
            button.NormalBorderColor = this._normalColor;
            button.NormalColorB = this._normalColor;

            button.HoverColorA = this._hoverShadeColor;
            button.HoverBorderColor = this._hoverColor;
            button.HoverColorB = this._hoverColor;
        }

		/// <summary>
		/// Runs after InitializeComponent so these localized strings replace the designer text.
		/// </summary>
		private void InitializeLiterals()
		{
			btnExit.Text = SR.BtnExit;
			this._StartUpBalloonToolTip.SetToolTip(btnExit, SR.BtnExit);
			_ExitBarItem.Text = SR.BtnExit;
			_ShowStartUpDialogBarItem.Text = Obsaro.TransWin.LocalizedStrings.SR.PrefGen_ShowStartupDlg;
			

			// Separated from designer code so it can be run time localized
			Text = Application.ProductName;
		}

    }
}
