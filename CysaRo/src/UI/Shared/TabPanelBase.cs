using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Preferences;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Base of the panels that sit in a tab page of the main form: they carry a hint text and hint
	/// controls, which the outer tab panel shows in its hint panel while the panel is current.
	/// </summary>
	public class TabPanelBase : UserControl
	{
		private static SessionPreferences s_oSessionPreferences;
		/// <summary>
		/// The dispatcher of the running application; set by the dispatcher when it is made.
		/// </summary>
		public static DispatcherBase s_oDispatcher;

		private string m_sHintText = string.Empty;
		private Control[] m_aoHintControls = new Control[0];
		private TabPageAdv m_oParentTabPage;

		public TabPanelBase()
		{
		}

		/// <summary>
		/// The preferences of the running application, set once at start-up.
		/// </summary>
		public static SessionPreferences SessionPreferences
		{
			get { return s_oSessionPreferences; }
			set { s_oSessionPreferences = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabPageAdv ParentTabPage
		{
			get { return m_oParentTabPage; }
			set { m_oParentTabPage = value; }
		}

		[DefaultValue("")]
		public string HintText
		{
			get { return m_sHintText; }
			set
			{
				m_sHintText = value ?? string.Empty;
				OnHintChanged();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control[] HintControls
		{
			get { return m_aoHintControls; }
			set
			{
				m_aoHintControls = value ?? new Control[0];
				OnHintChanged();
			}
		}

		/// <summary>
		/// Help topic of the panel; empty for none.
		/// </summary>
		public virtual string HelpContext
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The main form holding this panel, or null while the panel is not placed in one.
		/// </summary>
		[Browsable(false)]
		public MainFormBase MainForm
		{
			get { return TopLevelControl as MainFormBase; }
		}

		/// <summary>
		/// The user interface is up; panels that finish their set-up then override this.
		/// </summary>
		public virtual void UIStarted()
		{
		}

		/// <summary>
		/// A preference was changed; the panels showing it override this.
		/// </summary>
		protected virtual void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
		}

		internal void RaisePreferencesChanged(PreferencesChangedEventArgs e)
		{
			HandlePreferencesChanged(e);
		}

		/// <summary>
		/// Docked to fill its page, the panel keeps the size the page gives it: a size it sets on
		/// itself to fit its content would only be set back by the page's layout, over and over.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if(Dock == DockStyle.Fill && Parent != null)
			{
				if((specified & BoundsSpecified.Width) != 0)
					width = Width;
				if((specified & BoundsSpecified.Height) != 0)
					height = Height;
			}
			base.SetBoundsCore(x, y, width, height, specified);
		}

		/// <summary>
		/// Tells the outer tab panel holding this panel to show the new hint.
		/// </summary>
		protected void OnHintChanged()
		{
			for(Control oParent = Parent; oParent != null; oParent = oParent.Parent)
			{
				OuterTabPanels.OuterTabPanelBase oOuter = oParent as OuterTabPanels.OuterTabPanelBase;
				if(oOuter != null)
				{
					oOuter.RefreshHint();
					return;
				}
			}
			OuterTabPanels.OuterTabPanelBase oSelf = this as OuterTabPanels.OuterTabPanelBase;
			if(oSelf != null)
				oSelf.RefreshHint();
		}
	}
}
