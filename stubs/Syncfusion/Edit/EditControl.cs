// Stand-in for Syncfusion.Windows.Forms.Edit.EditControl (Essential Edit): a code editor. Here a multi-line text box in
// a fixed-width font; the language configuration, status bar and margin settings are kept but not drawn. KeyBinder
// holds the editor's own shortcuts; a removed one goes on to the form.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;

namespace Syncfusion.Windows.Forms.Edit.Enums
{
	public enum KnownLanguages
	{
		Text,
		CSharp,
		VBNET,
		XML
	}
}

namespace Syncfusion.Windows.Forms.Edit.Implementation.Config
{
	/// <summary>The language definitions an editor can take.</summary>
	public class Config
	{
	}
}

namespace Syncfusion.Windows.Forms.Edit
{
	public class KeyBinder
	{
		private readonly HashSet<Keys> m_cRemoved = new HashSet<Keys>();

		public void RemoveBinding(Keys eKeys)
		{
			m_cRemoved.Add(eKeys);
		}

		internal bool IsRemoved(Keys eKeys)
		{
			return m_cRemoved.Contains(eKeys);
		}
	}

	public class StatusBarPanelSettings
	{
		public int MinWidth { get; set; }
		public bool AutoSize { get; set; }
	}

	public class StatusBarSettings
	{
		private readonly StatusBarPanelSettings m_oStatusPanel = new StatusBarPanelSettings();
		private readonly StatusBarPanelSettings m_oTextPanel = new StatusBarPanelSettings();

		public StatusBarPanelSettings StatusPanel { get { return m_oStatusPanel; } }
		public StatusBarPanelSettings TextPanel { get { return m_oTextPanel; } }
	}

	public class EditControl : TextBox, ISupportInitialize
	{
		private readonly KeyBinder m_oKeyBinder = new KeyBinder();
		private readonly StatusBarSettings m_oStatusBarSettings = new StatusBarSettings();

		public EditControl()
		{
			Multiline = true;
			AcceptsTab = true;
			AcceptsReturn = true;
			WordWrap = false;
			ScrollBars = ScrollBars.Both;
			Font = new Font(FontFamily.GenericMonospace, 9F);
		}

		public KeyBinder KeyBinder { get { return m_oKeyBinder; } }
		public StatusBarSettings StatusBarSettings { get { return m_oStatusBarSettings; } }
		public KnownLanguages Language { get; private set; }
		public Config Configurator { get; set; }
		public bool EnableMD5 { get; set; }
		public Size CodeSnipptSize { get; set; }
		public bool ContextMenuEnabled { get; set; }
		public Color IndicatorMarginBackColor { get; set; }
		public Font LineNumbersFont { get; set; }
		public bool RenderRightToLeft { get; set; }
		public bool SaveOnClose { get; set; }
		public bool ShowHorizontalSplitters { get; set; }
		public bool ShowVerticalSplitters { get; set; }
		public int VisualColumn { get; set; }

		public Point ScrollPosition { get; set; }

		public void ApplyConfiguration(KnownLanguages eLanguage)
		{
			Language = eLanguage;
		}

		/// <summary>What is in the editor now is where undo starts from.</summary>
		public void ResetUndoInfo()
		{
			ClearUndo();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(m_oKeyBinder.IsRemoved(keyData))
				return false;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
