/*
 * Base tab control for wizard pages. The constructor applies a fixed font, colours, sizes and tab
 * renderer. PreparePage is virtual and returns true here. ClearAndDisposeAll unhooks events on
 * panels found in each page, clears each page's controls and then removes all pages.
 */
using Syncfusion.Windows.Forms.Tools;
using Obsaro.UI.Shared;
using Obsaro.F6.Model.Wizard;
using Obsaro.Preferences;
using System.Drawing;


namespace Obsaro.PSLib.UI.Wizard
{
	public class WizardPageTabControlAdv : StyledTabControl, IWizardPagePreparer
	{
		#region Constructors

		public WizardPageTabControlAdv()
		{
			InitializeComponent();
			ApplyStyle();
		}
		
		#endregion


		public virtual bool PreparePage(WizardModel oModel)
		{
			return true;
		}

		#region Private methods

		private void InitializeComponent()
		{
		}

		protected void ClearAndDisposeAll()
		{
			foreach (TabPageAdv tp in this.TabPages)
			{
				foreach (System.Windows.Forms.Control c in tp.Controls)
				{
					// Only direct children of a tab page are checked, so a panel nested deeper
					// stays hooked.
					if (c is WizardInnerPanelBase)
						((WizardInnerPanelBase)c).UnhookEvents();
				}
				tp.Controls.Clear();
			}
			// Pages are removed only after all their controls have been cleared.
			this.TabPages.Clear();
		}

		private void ApplyStyle()
		{
			this.ActiveTabFont = new Font("Tahoma", 9.26732635f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.BackColor = Color.FromArgb(255, 240, 225);
			this.Dock = System.Windows.Forms.DockStyle.None;
			this.Font = new Font("Tahoma", 9.26732635f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ItemSize = new Size(96, 28);
			this.Location = new Point(0,0);
			this.Name = "ctrTabControl";
			this.Size = new Size(725, 370);
			this.TabGap = 2;
			this.TabIndex = 2;
			this.TabPanelBackColor = Color.FromArgb(223, 227, 239);
			this.TabStyle = typeof(TabRendererDockingWhidbey);
		}
		#endregion
	}
}
