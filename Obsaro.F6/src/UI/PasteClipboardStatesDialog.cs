/*
 * Shows a modal choice of how states pasted from the clipboard go into a simulation: either
 * replace every existing state, or insert them at the start, at the end, or before a chosen state.
 * The constructor lists each existing state in the combo box. It wires the change handlers only
 * after that setup, and OnLoad sizes the form before calling SetUpOptions. Every handler funnels
 * into SetUpOptions, which keeps the radio buttons, combo box and replace checkbox consistent. The
 * shared m_bIgnoreEvents flag stops the control changes SetUpOptions makes from re-entering the
 * handlers. The outcome is exposed through IsReplaceAll and InsertAt.
 */
using System;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
	///<summary>Dialog that allows user to decide how to paste test states from clipboard into simulation.</summary>
	public class PasteClipboardStatesDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the eight source checkboxes in the order chkAdd0 to chkAdd7, so index 0 is chkAdd0
		/// and index 7 is chkAdd7.
		/// </summary>
		private CheckBox[] m_aoChkAddSrc;

		///<summary>Indicates whether state data in simulation must be replaced with states from clipboard</summary>
		public bool IsReplaceAll
		{
			// A checkbox that is checked but disabled still counts as false here.
			get {return chkRemoveAll.Checked && chkRemoveAll.Enabled;}
		}

		///<summary>Indicates where to insert states from clipboard given current state list</summary>
		public int InsertAt
		{
			// Returns a position in the existing state list, measured before the paste.
			get
			{
				if (rbFirst.Checked) return 0;
				// One past the last state, e.g. 5 when the simulation holds 5 states.
				if (rbLast.Checked) return m_icAllStates;
				// Combo item i is state i, so the selected index is directly the insert-before
				// position. It is -1 when nothing is selected, which happens when no radio is
				// checked, e.g. an empty simulation before the user picks rbFirst.
				return cmbState.SelectedIndex;	// insert before this state
			}
		}

		/// <summary>
		/// m_icAllStates is the number of states at construction time and bounds InsertAt and
		/// SetUpOptions. m_icPsmStates counts those states whose IsPsmState flag is set.
		/// </summary>
		int m_icAllStates, m_icPsmStates;
		/// <summary>
		/// True only while SetUpOptions is changing controls, so the handlers those changes raise
		/// return at once.
		/// </summary>
		bool m_bIgnoreEvents;


		///<summary>Class c-tor</summary>
		public PasteClipboardStatesDialog(IPsmStateSimulation oPsmSSim)
		{
			// InitializeLiterals must come after InitializeComponent, because the controls it
			// labels are created there.
			this.InitializeComponent();
			this.InitializeLiterals();

			// Create array for source state checkboxes
			m_aoChkAddSrc = new CheckBox[] {chkAdd0, chkAdd1, chkAdd2, chkAdd3, chkAdd4, chkAdd5, chkAdd6, chkAdd7}; 
			
			// Look for PSM states and list all states in state combobox
			m_icAllStates = ((TestBase)oPsmSSim).States.Count;
			for (int i=0; i<m_icAllStates; ++i)
			{
				var oState = ((TestBase)oPsmSSim).States[i];
				if (oState.IsPsmState) m_icPsmStates++;
				// Each item reads as the label plus a 1-based "N of M" text, e.g. the third of
				// five states gives StateNofM(3, 5). Items are added in state order, which keeps
				// combo indices equal to state indices.
				cmbState.Items.Add(string.Format("{0} ({1})", oState.Label, F6.LocalizedStrings.SR.StateNofM(i+1, m_icAllStates)));
			}
			// Starts with no state selected, so insert-before has no target until one is chosen.
			cmbState.SelectedIndex = -1;		// none

			// The handlers are attached only after the combo is filled and cleared. Otherwise
			// those setup steps could run cmbState_SelectedIndexChanged, which checks
			// rbInsertBefore.
			this.cmbState.SelectedIndexChanged += new System.EventHandler(this.cmbState_SelectedIndexChanged);			
			this.chkRemoveAll.CheckedChanged += new System.EventHandler(this.chkRemoveAll_CheckedChanged);
			this.rbFirst.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			this.rbLast.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			this.rbInsertBefore.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);

			// Starts unchecked, so IsReplaceAll is false unless the user opts in.
			chkRemoveAll.Checked = false;
			grpSources.Visible = false;		// Not handling any custom sources right now (they embeded by string references).
		}


		/// <summary>
		/// Layout is computed here from the designer's fixed pixel positions, then the options are
		/// made consistent with the state count.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// Panel width is the placement group's left margin plus the right edge of the
			// rightmost visible group. With the sources group hidden this gives 66 + 466 = 532.
			pnlCenter.Width = grpPlacement.Left + (grpSources.Visible ? grpSources.Right : grpPlacement.Right);
			// Form width mirrors the panel's left margin on the right. With the panel at left 46
			// the right edge is 46 + 532 = 578, so the width becomes 624.
			this.Width = pnlCenter.Right + pnlCenter.Left;
			// Cancel is right-aligned 15 px inside the panel's right edge: 578 - 100 - 15 = 463.
			btnCancel.Left = pnlCenter.Right - btnCancel.Width - 15;
			// OK sits 15 px left of Cancel: 463 - 100 - 15 = 348.
			btnOK.Left = btnCancel.Left - btnOK.Width - 15;

			SetUpOptions();
		}

		/// <summary>
		/// Ticking or clearing replace-all changes which placements make sense, so the options are
		/// derived again.
		/// </summary>
		void chkRemoveAll_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents) return;
			SetUpOptions();
		}

		/// <summary>
		/// Raised for both the radio being unchecked and the one being checked, so SetUpOptions may
		/// run twice per click.
		/// </summary>
		void rb_CheckedChanged(object oSender, EventArgs e)
		{
			if (m_bIgnoreEvents) return;
			SetUpOptions();

			// This must run after SetUpOptions, which clears the combo whenever insert-before is
			// not checked. Picking state 0 here makes InsertAt return 0 instead of -1. Setting the
			// index raises cmbState_SelectedIndexChanged, which only re-checks the already checked
			// rbInsertBefore.
			if (oSender==rbInsertBefore && rbInsertBefore.Checked && cmbState.SelectedIndex<0)
				cmbState.SelectedIndex = 0;
		}

		void chkRemovePSM_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents) return;
			SetUpOptions();
		}

		/// <summary>
		/// Choosing a state switches placement to insert-before. The resulting radio event runs
		/// SetUpOptions with rbInsertBefore checked, so the new selection is kept.
		/// </summary>
		void cmbState_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents) return;
			rbInsertBefore.Checked = true;	// Selecting from the combobox intends to go for this option
		}

		///<summary>Makes sure that options are consistent with current values.</summary>
		private void SetUpOptions()
		{
			// Set first so that the Checked and SelectedIndex assignments below do not run the
			// handlers, which would call back into this method.
			m_bIgnoreEvents = true;

			// Replace all?
			bool bStatesInSimulation = !chkRemoveAll.Checked && m_icAllStates>0;
			// This runs before the Enabled updates, so rbLast.Enabled still holds the previous
			// pass's value. rbLast is therefore checked only when placement options go from
			// unavailable to available, e.g. when replace-all is cleared, not on every call.
			if (bStatesInSimulation && !rbLast.Enabled) rbLast.Checked = true;	// default to follow states already present
			// Inserting at the beginning stays possible in an empty simulation, but not when every
			// state is being replaced.
			rbFirst.Enabled = !chkRemoveAll.Checked;
			rbLast.Enabled = bStatesInSimulation;
			rbInsertBefore.Enabled = bStatesInSimulation;
			cmbState.Enabled = bStatesInSimulation;
			// With nothing to place relative to, all radios are cleared, and InsertAt falls
			// through to the combo index of -1.
			if (!bStatesInSimulation)
				rbFirst.Checked = rbLast.Checked = rbInsertBefore.Checked = false;
			// The combo keeps a selection only while insert-before is both enabled and checked.
			if (!rbInsertBefore.Enabled || !rbInsertBefore.Checked)
				cmbState.SelectedIndex = -1;

			m_bIgnoreEvents = false;
		}

		///<summary>Initialize text on this dialog from resource file.</summary>
		private void InitializeLiterals ()
		{
			this.Text							= F6.LocalizedStrings.SR.PasteClipboardStateDlg_Title;
			chkRemoveAll.Text					= F6.LocalizedStrings.SR.PasteClipboardStateDlg_ReplaceAll;
			grpPlacement.Text					= F6.LocalizedStrings.SR.PasteClipboardStateDlg_InsertStates;
			rbFirst.Text						= F6.LocalizedStrings.SR.PasteClipboardStateDlg_AtBeginning;
			rbLast.Text							= F6.LocalizedStrings.SR.PasteClipboardStateDlg_AtEnd;
			rbInsertBefore.Text					= F6.LocalizedStrings.SR.PasteClipboardStateDlg_BeforeState;
			grpSources.Text						= F6.LocalizedStrings.SR.PasteClipboardStateDlg_AddSources;
			btnOK.Text							= CysaRo.LocalizedStrings.SR.BtnOK;
			btnCancel.Text						= CysaRo.LocalizedStrings.SR.BtnCancel;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		# region Window Designed generated code
		private System.ComponentModel.IContainer components;
		private Obsaro.UI.Shared.HintPanelButton btnOK;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.CheckBox chkRemoveAll;
        private System.Windows.Forms.GroupBox grpSources;
        private System.Windows.Forms.CheckBox chkAdd0;
        private System.Windows.Forms.CheckBox chkAdd1;
        private System.Windows.Forms.CheckBox chkAdd2;
        private System.Windows.Forms.CheckBox chkAdd3;
        private System.Windows.Forms.CheckBox chkAdd4;
        private System.Windows.Forms.CheckBox chkAdd5;
        private System.Windows.Forms.CheckBox chkAdd6;
        private System.Windows.Forms.CheckBox chkAdd7;
        private System.Windows.Forms.GroupBox grpPlacement;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.RadioButton rbInsertBefore;
        private System.Windows.Forms.RadioButton rbLast;
        private System.Windows.Forms.RadioButton rbFirst;

		private void InitializeComponent ()
		{
            this.components = new System.ComponentModel.Container();
            // These components are created with the container, so Dispose releases them through
            // it.
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.chkRemoveAll = new System.Windows.Forms.CheckBox();
            this.grpSources = new System.Windows.Forms.GroupBox();
            this.chkAdd0 = new System.Windows.Forms.CheckBox();
            this.chkAdd1 = new System.Windows.Forms.CheckBox();
            this.chkAdd2 = new System.Windows.Forms.CheckBox();
            this.chkAdd3 = new System.Windows.Forms.CheckBox();
            this.chkAdd4 = new System.Windows.Forms.CheckBox();
            this.chkAdd5 = new System.Windows.Forms.CheckBox();
            this.chkAdd6 = new System.Windows.Forms.CheckBox();
            this.chkAdd7 = new System.Windows.Forms.CheckBox();
            this.grpPlacement = new System.Windows.Forms.GroupBox();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.rbInsertBefore = new System.Windows.Forms.RadioButton();
            this.rbLast = new System.Windows.Forms.RadioButton();
            this.rbFirst = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            // Layout is suspended while the properties below are set and resumed at the end, so
            // each change does not trigger a relayout.
            this.pnlCenter.SuspendLayout();
            this.grpSources.SuspendLayout();
            this.grpPlacement.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            // Clicking OK closes the dialog with DialogResult.OK, with no click handler needed.
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            // Its left position is recomputed in OnLoad, so only the top value here lasts.
            this.btnOK.Location = new System.Drawing.Point(450, 410);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 5;
            // Replaced by InitializeLiterals.
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            // Clicking Cancel closes the dialog with DialogResult.Cancel.
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(565, 410);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // flowLayout1
            // 
            this.flowLayout1.HorzNearMargin = 20;
            this.flowLayout1.LayoutMode = Syncfusion.Windows.Forms.Tools.FlowLayoutMode.Vertical;
            this.flowLayout1.TopMargin = 15;
            this.flowLayout1.VGap = 4;
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.chkRemoveAll);
            this.pnlCenter.Controls.Add(this.grpSources);
            this.pnlCenter.Controls.Add(this.grpPlacement);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.ForeColor = System.Drawing.Color.Navy;
            this.pnlCenter.Location = new System.Drawing.Point(46, 38);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(678, 351);
            this.pnlCenter.TabIndex = 10;
            // 
            // chkRemoveAll
            // 
            this.chkRemoveAll.Location = new System.Drawing.Point(72, 68);
            this.chkRemoveAll.Name = "chkRemoveAll";
            this.chkRemoveAll.Size = new System.Drawing.Size(364, 23);
            this.chkRemoveAll.TabIndex = 14;
            this.chkRemoveAll.Text = "$Overwrite existing states";
            this.chkRemoveAll.UseVisualStyleBackColor = true;
            // 
            // grpSources
            // 
            this.grpSources.Controls.Add(this.chkAdd0);
            this.grpSources.Controls.Add(this.chkAdd1);
            this.grpSources.Controls.Add(this.chkAdd2);
            this.grpSources.Controls.Add(this.chkAdd3);
            this.grpSources.Controls.Add(this.chkAdd4);
            this.grpSources.Controls.Add(this.chkAdd5);
            this.grpSources.Controls.Add(this.chkAdd6);
            this.grpSources.Controls.Add(this.chkAdd7);
            this.grpSources.ForeColor = System.Drawing.Color.Navy;
            this.grpSources.Location = new System.Drawing.Point(487, 35);
            this.grpSources.Name = "grpSources";
            this.grpSources.Size = new System.Drawing.Size(125, 241);
            this.grpSources.TabIndex = 13;
            this.grpSources.TabStop = false;
            this.grpSources.Text = "$Add Sources";
            // Hidden here as well as in the constructor. OnLoad reads this Visible value to decide
            // the panel width.
            this.grpSources.Visible = false;
            // 
            // chkAdd0
            // 
            this.chkAdd0.Location = new System.Drawing.Point(20, 22);
            this.chkAdd0.Name = "chkAdd0";
            this.chkAdd0.Size = new System.Drawing.Size(60, 23);
            this.chkAdd0.TabIndex = 0;
            this.chkAdd0.Text = "Va";
            this.chkAdd0.UseVisualStyleBackColor = true;
            // 
            // chkAdd1
            // 
            this.chkAdd1.Location = new System.Drawing.Point(20, 49);
            this.chkAdd1.Name = "chkAdd1";
            this.chkAdd1.Size = new System.Drawing.Size(60, 23);
            this.chkAdd1.TabIndex = 1;
            this.chkAdd1.Text = "Vb";
            this.chkAdd1.UseVisualStyleBackColor = true;
            // 
            // chkAdd2
            // 
            this.chkAdd2.Location = new System.Drawing.Point(20, 76);
            this.chkAdd2.Name = "chkAdd2";
            this.chkAdd2.Size = new System.Drawing.Size(60, 23);
            this.chkAdd2.TabIndex = 2;
            this.chkAdd2.Text = "Vc";
            this.chkAdd2.UseVisualStyleBackColor = true;
            // 
            // chkAdd3
            // 
            this.chkAdd3.Location = new System.Drawing.Point(20, 103);
            this.chkAdd3.Name = "chkAdd3";
            this.chkAdd3.Size = new System.Drawing.Size(60, 23);
            this.chkAdd3.TabIndex = 3;
            this.chkAdd3.Text = "Vn";
            this.chkAdd3.UseVisualStyleBackColor = true;
            // 
            // chkAdd4
            // 
            this.chkAdd4.Location = new System.Drawing.Point(20, 130);
            this.chkAdd4.Name = "chkAdd4";
            this.chkAdd4.Size = new System.Drawing.Size(60, 23);
            this.chkAdd4.TabIndex = 4;
            this.chkAdd4.Text = "Ia";
            this.chkAdd4.UseVisualStyleBackColor = true;
            // 
            // chkAdd5
            // 
            this.chkAdd5.Location = new System.Drawing.Point(20, 157);
            this.chkAdd5.Name = "chkAdd5";
            this.chkAdd5.Size = new System.Drawing.Size(60, 23);
            this.chkAdd5.TabIndex = 5;
            this.chkAdd5.Text = "Ib";
            this.chkAdd5.UseVisualStyleBackColor = true;
            // 
            // chkAdd6
            // 
            this.chkAdd6.Location = new System.Drawing.Point(20, 184);
            this.chkAdd6.Name = "chkAdd6";
            this.chkAdd6.Size = new System.Drawing.Size(60, 23);
            this.chkAdd6.TabIndex = 6;
            this.chkAdd6.Text = "Ic";
            this.chkAdd6.UseVisualStyleBackColor = true;
            // 
            // chkAdd7
            // 
            this.chkAdd7.Location = new System.Drawing.Point(20, 211);
            this.chkAdd7.Name = "chkAdd7";
            this.chkAdd7.Size = new System.Drawing.Size(60, 23);
            this.chkAdd7.TabIndex = 7;
            this.chkAdd7.Text = "In";
            this.chkAdd7.UseVisualStyleBackColor = true;
            // 
            // grpPlacement
            // 
            this.grpPlacement.Controls.Add(this.cmbState);
            this.grpPlacement.Controls.Add(this.rbInsertBefore);
            this.grpPlacement.Controls.Add(this.rbLast);
            this.grpPlacement.Controls.Add(this.rbFirst);
            this.grpPlacement.ForeColor = System.Drawing.Color.Navy;
            this.grpPlacement.Location = new System.Drawing.Point(66, 100);
            this.grpPlacement.Name = "grpPlacement";
            this.grpPlacement.Size = new System.Drawing.Size(400, 175);
            this.grpPlacement.TabIndex = 10;
            this.grpPlacement.TabStop = false;
            this.grpPlacement.Text = "$Insert states from clipboard";
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.DropDownWidth = 350;
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(57, 121);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(318, 24);
            this.cmbState.TabIndex = 3;
            // 
            // rbInsertBefore
            // 
            this.rbInsertBefore.Location = new System.Drawing.Point(34, 89);
            this.rbInsertBefore.Name = "rbInsertBefore";
            this.rbInsertBefore.Size = new System.Drawing.Size(227, 23);
            this.rbInsertBefore.TabIndex = 2;
            this.rbInsertBefore.Text = "$Before state";
            this.rbInsertBefore.UseVisualStyleBackColor = true;
            // 
            // rbLast
            // 
            this.rbLast.Checked = true;
            this.rbLast.Location = new System.Drawing.Point(34, 61);
            this.rbLast.Name = "rbLast";
            this.rbLast.Size = new System.Drawing.Size(215, 23);
            this.rbLast.TabIndex = 1;
            this.rbLast.TabStop = true;
            this.rbLast.Text = "$At the end";
            this.rbLast.UseVisualStyleBackColor = true;
            // 
            // rbFirst
            // 
            this.rbFirst.Location = new System.Drawing.Point(34, 32);
            this.rbFirst.Name = "rbFirst";
            this.rbFirst.Size = new System.Drawing.Size(251, 23);
            this.rbFirst.TabIndex = 0;
            this.rbFirst.Text = "$At the beginning";
            this.rbFirst.UseVisualStyleBackColor = true;
            // 
            // PasteClipboardStatesDialog
            // 
            this.AcceptButton = this.btnOK;
            // With no auto-scaling, the pixel sizes used in OnLoad's width arithmetic stay as
            // designed.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            // Escape triggers Cancel.
            this.CancelButton = this.btnCancel;
            // The width set here is replaced in OnLoad, while the height remains.
            this.ClientSize = new System.Drawing.Size(770, 476);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasteClipboardStatesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // The dialog opens centred on its owner window.
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Paste States from clipboard into Simulation";
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            // Layout is resumed without an immediate pass, because OnLoad repositions the buttons
            // and resizes the form anyway.
            this.pnlCenter.ResumeLayout(false);
            this.grpSources.ResumeLayout(false);
            this.grpPlacement.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion



	}
}
