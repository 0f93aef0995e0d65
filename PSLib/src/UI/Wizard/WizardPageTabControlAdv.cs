using Syncfusion.Windows.Forms.Tools;
using Obsaro.UI.Shared;
using Obsaro.F6.Model.Wizard;
using Obsaro.Preferences;
using System.Drawing;


namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Tab control that hosts wizard pages and applies a fixed visual style when constructed.
	/// </summary>
	public class WizardPageTabControlAdv : StyledTabControl, IWizardPagePreparer
	{
		#region Constructors

		public WizardPageTabControlAdv()
		{
			InitializeComponent();
			ApplyStyle();
		}
		
		#endregion


		/// <summary>
		/// Default accepts every model; subclasses override to refuse or to fill the page before it
		/// is shown.
		/// </summary>
		public virtual bool PreparePage(WizardModel oModel)
		{
			return true;
		}

		#region Private methods

		private readonly System.Collections.Generic.List<System.Windows.Forms.Control> m_cCleared = new System.Collections.Generic.List<System.Windows.Forms.Control>();

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Inner panels are unhooked before their controls are cleared. Unhooking takes effect after
		/// the current event: the wizard's page change that calls this still calls the handlers of
		/// the cleared panels, so they are disposed by the next call or with this control.
		/// </summary>
		protected void ClearAndDisposeAll()
		{
			DisposeCleared();
			foreach (TabPageAdv tp in this.TabPages)
			{
				m_cCleared.Add(tp);
				System.Windows.Forms.Control[] children = new System.Windows.Forms.Control[tp.Controls.Count];
				tp.Controls.CopyTo(children, 0);
				foreach (System.Windows.Forms.Control c in children)
				{
					// Only WizardInnerPanelBase controls are unhooked; any other control is
					// only removed and disposed.
					if (c is WizardInnerPanelBase)
						((WizardInnerPanelBase)c).UnhookEvents();
				}
				tp.Controls.Clear();
				m_cCleared.AddRange(children);
			}
			this.TabPages.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DisposeCleared();
			base.Dispose(disposing);
		}

		private void DisposeCleared()
		{
			foreach (System.Windows.Forms.Control c in m_cCleared)
				c.Dispose();
			m_cCleared.Clear();
		}

		/// <summary>
		/// Style is set in code rather than by the designer, so every instance starts at 725 by 370
		/// at the origin.
		/// </summary>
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
