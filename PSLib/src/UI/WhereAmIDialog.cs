/*
 * Lets the user jump to a place in the main form by picking it from a three-level tree: one relay
 * node, one node per test plan listed by the relay's IO helper, and one node per test in each
 * plan. The tree is built once in the constructor from the main form's dispatcher, with the
 * current plan and test drawn bold and navy and preselected. The Go To button, a double-click and
 * the Enter key all run one handler, which opens a plan or selects a test through the dispatcher,
 * switches the main form's tabs and then hides the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Shared;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;
using Obsaro.IO;

namespace Obsaro.PSLib.UI
{
	public class WhereAmIDialog : System.Windows.Forms.Form
	{
		#region Fields
		/// <summary>
		/// Main form whose dispatcher feeds BuildTree and which the Go To handler drives. It must
		/// already have a dispatcher when the dialog is constructed.
		/// </summary>
		private PSMainForm m_oMainForm;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.Panel pnlSouth;
		private Obsaro.UI.Shared.HintPanelButton btnClose;
		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
		private Syncfusion.Windows.Forms.Tools.TreeViewAdv ctrlTreeView;
		private Obsaro.UI.Shared.HintPanelButton btnGoTo;
		#endregion Fields

		#region Properties
		#endregion Properties

		#region C-tor
		public WhereAmIDialog(PSMainForm oMainForm)
		{
			m_oMainForm = oMainForm;
			InitializeComponent();
			InitializeLiterals();
			this.btnClose.Click += new EventHandler(btnClose_Click);
			this.btnGoTo.Click += new EventHandler(btnGoTo_Click);
			this.ctrlTreeView.DoubleClick += new EventHandler(btnGoTo_Click);
			this.ctrlTreeView.KeyPress += new KeyPressEventHandler(ctrlTreeView_KeyPress);
			// Runs last, after the controls exist. The tree is not rebuilt afterwards, so it shows
			// the dispatcher's state as of construction.
			BuildTree();
		}
		#endregion C-tor

		#region Protected Overridden Methods
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			DoLayout();
		}
		#endregion Protected Overridden Methods

		#region Events Handlers
		private void btnClose_Click(object sender, EventArgs e)
		{
			// Hides instead of closing, so the form and its tree stay alive.
			this.Hide();
		}
		private void ctrlTreeView_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 13 is carriage return, the Enter key. The handler ignores its arguments,
			// so nulls are passed.
			if (e.KeyChar == 13)
			{
				btnGoTo_Click(null, null);
			}
		}
		private void btnGoTo_Click(object sender, EventArgs e)
		{
			TreeNodeAdv n = this.ctrlTreeView.SelectedNode;
			if (n != null)
			{
				// Levels follow BuildTree's layout: 1 is the relay node, 2 is a test plan whose
				// Tag is its descriptor, and 3 is a test whose parent holds the plan descriptor.
				int nLevel = n.Level;

                if (nLevel == 1)
                {
                    m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                    
                }
                else if (nLevel == 2)
                {
                    TestPlanDescriptor oTestPlanDescriptor = (TestPlanDescriptor)n.Tag;
                    // Picking a plan other than the dispatcher's current one opens it as an
                    // existing file. Picking the current one only brings up its Test Steps tab.
                    if (oTestPlanDescriptor != m_oMainForm.PSDispatcher.TestPlanDescriptor)
                    {
                        m_oMainForm.PSDispatcher.OpenFile(oTestPlanDescriptor, EFileOpenType.ExistentFile, true);
                    }
                    else
                    {
                        m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.TestPlan);
                        m_oMainForm.SelectInnerTabPanelBySelectors(EPSMainTabs.TestPlan, ETestPlanTabs.TestSteps);
                    }
                }
                else if (nLevel == 3)
                {
                    TestPlanDescriptor oTestPlanDescriptor = (TestPlanDescriptor)n.Parent.Tag;
                    TestDescriptor oTestDescriptor = (TestDescriptor)n.Tag;
                    int nIndx = oTestPlanDescriptor.TestDescriptors.IndexOf(oTestDescriptor);

                    // Drawing of the main form is suspended while it may open a file and switch
                    // tabs. The finally block restores drawing and the cursor even if one of those
                    // calls throws.
                    this.Cursor = Cursors.WaitCursor;
                    WinAPIHelper.SuspendDrawing(m_oMainForm);
                    try
                    {
                    if (oTestPlanDescriptor != m_oMainForm.PSDispatcher.TestPlanDescriptor)
                    {
                        m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                        m_oMainForm.PSDispatcher.OpenFile(oTestPlanDescriptor, EFileOpenType.ExistentFile, true);
                    }
                    // When the chosen test is already the selected one, nothing more happens and
                    // the tabs are left as they are.
                    if (nIndx != m_oMainForm.PSDispatcher.TestPlan.SelectedTestIndex)
                    {
                        m_oMainForm.PSDispatcher.SelectTestAt(nIndx, true);
                        m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                        m_oMainForm.SelectInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Overview);
                    }
                    }
                    finally
                    {
                        WinAPIHelper.ResumeDrawing(m_oMainForm);
                        this.Cursor = Cursors.Default;
                    }

                }

				// Reached for any selected node; with no selection the dialog stays open.
				this.Hide();
			}
		}
		#endregion Events

		#region Public Methods
		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Tests are visited after their plan, so when both match, the test node ends up selected.
		/// For example, with plan P and its test T2 current, P is bolded and the relay node
		/// expanded, then T2 is selected and P expanded.
		/// </summary>
		private void BuildTree()
		{
			this.ctrlTreeView.Root.Nodes.Clear();
			PSDispatcher oDispatcher = this.m_oMainForm.PSDispatcher;
			Relay oRelay = oDispatcher.Relay;
			RelayDescriptor oRelayDescriptor = oRelay.IOHelper.RelayDescriptor;
			TreeNodeAdv oRelayNode = new TreeNodeAdv(oRelay.Name);
			oRelayNode.Tag = oRelayDescriptor;
			ctrlTreeView.Root.Nodes.Add(oRelayNode);
			foreach (TestPlanDescriptor oTestPlanDescriptor in oRelay.IOHelper.GetTestPlanDescriptors())  
			{
				TreeNodeAdv oTestPlanNode = new TreeNodeAdv(oTestPlanDescriptor.Name);
				oTestPlanNode.Tag = oTestPlanDescriptor;
				oRelayNode.Nodes.Add(oTestPlanNode);
				// Plans are matched on TestPlanId, which needs the dispatcher to have a current
				// TestPlanDescriptor. Tests are matched on Id, and only when the dispatcher has a
				// current test.
				if (oTestPlanDescriptor.TestPlanId == oDispatcher.TestPlanDescriptor.TestPlanId)
				{
					oTestPlanNode.Font = new Font(oTestPlanNode.Font.FontFamily, oTestPlanNode.Font.Size + 1, FontStyle.Bold);
					oTestPlanNode.TextColor = Color.Navy;
					ctrlTreeView.SelectedNode = oTestPlanNode;
                    oRelayNode.Expand();
				}
				foreach (TestDescriptor oTestDescriptor in oTestPlanDescriptor.TestDescriptors)
				{
					// The label shows the test name followed by its localized type in parentheses.
					TreeNodeAdv oTestNode = new TreeNodeAdv(oTestDescriptor.Name + " (" + oTestDescriptor.LocalizedType + ")");
					oTestNode.Tag = oTestDescriptor;
					oTestPlanNode.Nodes.Add(oTestNode);
					if (oDispatcher.Test != null && oTestDescriptor.Id == oDispatcher.Test.Id)
					{
						oTestNode.Font = new Font(oTestNode.Font.FontFamily, oTestNode.Font.Size + 1, FontStyle.Bold);
                        oTestNode.TextColor = Color.Navy;
						ctrlTreeView.SelectedNode = oTestNode;
                        oTestPlanNode.Expand();
					}
				}
			}
            // Scrolls the preselected node into view.
            ctrlTreeView.EnsureVisible(this.ctrlTreeView.SelectedNode);
		}
		private void InitializeLiterals()
		{
            this.Text = Obsaro.PSLib.LocalizedStrings.SR.WhereAmI_Title;
            this.btnGoTo.Text = Obsaro.PSLib.LocalizedStrings.SR.WhereAmI_Goto;
			this.btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
		}
		private void DoLayout()
		{
		}
		/// <summary>
		/// Disposing the components container releases the parts created with it in
		/// InitializeComponent, such as the image list and the tooltip.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhereAmIDialog));
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.ctrlTreeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			this.pnlSouth = new System.Windows.Forms.Panel();
			this.btnGoTo = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			this.pnlCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctrlTreeView)).BeginInit();
			this.pnlSouth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "20x20ellipse.bmp");
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.ctrlTreeView);
			this.pnlCenter.Location = new System.Drawing.Point(0, 0);
			this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(521, 582));
			this.pnlCenter.Name = "pnlCenter";
			this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
			this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(518, 512));
			this.pnlCenter.Size = new System.Drawing.Size(521, 582);
			this.pnlCenter.TabIndex = 42;
			// 
			// ctrlTreeView
			// 
			this.ctrlTreeView.BackColor = System.Drawing.Color.AliceBlue;
			this.ctrlTreeView.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Dotted;
			this.ctrlTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctrlTreeView.CanSelectDisabledNode = false;
			this.ctrlTreeView.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrlTreeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctrlTreeView.HelpTextControl.Location = new System.Drawing.Point(0, 0);
			this.ctrlTreeView.HelpTextControl.Name = "helpText";
			this.ctrlTreeView.HelpTextControl.Size = new System.Drawing.Size(55, 17);
			this.ctrlTreeView.HelpTextControl.TabIndex = 0;
			this.ctrlTreeView.HelpTextControl.Text = "help text";
			this.ctrlTreeView.Location = new System.Drawing.Point(27, 25);
			this.ctrlTreeView.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
			this.ctrlTreeView.Name = "ctrlTreeView";
			this.ctrlTreeView.ShowFocusRect = true;
			this.ctrlTreeView.Size = new System.Drawing.Size(467, 527);
			this.ctrlTreeView.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Default;
			this.ctrlTreeView.TabIndex = 44;
			this.ctrlTreeView.Text = "treeViewAdv1";
			this.ctrlTreeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.ctrlTreeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctrlTreeView.ToolTipControl.Location = new System.Drawing.Point(0, 0);
			this.ctrlTreeView.ToolTipControl.Name = "toolTip";
			this.ctrlTreeView.ToolTipControl.Size = new System.Drawing.Size(46, 17);
			this.ctrlTreeView.ToolTipControl.TabIndex = 1;
			this.ctrlTreeView.ToolTipControl.Text = "toolTip";
			// 
			// pnlSouth
			// 
			this.pnlSouth.Controls.Add(this.btnGoTo);
			this.pnlSouth.Controls.Add(this.btnClose);
			this.pnlSouth.Location = new System.Drawing.Point(0, 582);
			this.pnlSouth.Name = "pnlSouth";
			this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.South);
			this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(518, 54));
			this.pnlSouth.Size = new System.Drawing.Size(521, 54);
			this.pnlSouth.TabIndex = 43;
			// 
			// btnGoTo
			// 
			this.btnGoTo.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnGoTo.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnGoTo.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGoTo.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnGoTo.Location = new System.Drawing.Point(256, 13);
			this.btnGoTo.Name = "btnGoTo";
			this.btnGoTo.Size = new System.Drawing.Size(97, 29);
			this.btnGoTo.TabIndex = 35;
			this.btnGoTo.Text = "$GoTo...";
			this.btnGoTo.UseVisualStyleBackColor = true;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnClose.Location = new System.Drawing.Point(385, 11);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(97, 29);
			this.btnClose.TabIndex = 34;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// borderLayout1
			// 
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 0;
			this.borderLayout1.VGap = 0;
			// 
			// WhereAmIDialog
			// 
			this.AcceptButton = this.btnGoTo;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(521, 636);
			this.Controls.Add(this.pnlSouth);
			this.Controls.Add(this.pnlCenter);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WhereAmIDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "$Where am I ?";
			this.pnlCenter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctrlTreeView)).EndInit();
			this.pnlSouth.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Private Methods
	}
}
