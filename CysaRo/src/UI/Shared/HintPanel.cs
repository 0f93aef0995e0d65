using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The strip on top of an outer tab panel that shows the current hint in its label.
	/// </summary>
	public class HintPanel : Panel, ISupportInitialize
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

		/// <summary>Designer code brackets its settings with BeginInit/EndInit: layout waits until EndInit.</summary>
		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout(true);
		}
	}
}
