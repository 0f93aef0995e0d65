using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The strip on top of an outer tab panel that shows the current hint in its label.
	/// </summary>
	public class HintPanel : Panel, System.ComponentModel.ISupportInitialize
	{
		private readonly Label m_oHintLabel;

		public HintPanel(Label oHintLabel)
		{
			m_oHintLabel = oHintLabel;
		}

		public Label HintLabel
		{
			get { return m_oHintLabel; }
		}

		/// <summary>
		/// Designer set-up brackets; the panel applies each setting at once.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
