// Stand-in for Syncfusion.Windows.Forms.Tools.ButtonEdit (Essential Tools): a text box with its Buttons lined up on
// the right.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ButtonEdit : Panel, ISupportInitialize
	{
		private readonly TextBox m_oTextBox = new TextBox();
		private readonly List<ButtonEditChildButton> m_oButtons = new List<ButtonEditChildButton>();

		public ButtonEdit()
		{
			m_oTextBox.BorderStyle = BorderStyle.None;
			Controls.Add(m_oTextBox);
		}

		public TextBox TextBox
		{
			get { return m_oTextBox; }
		}

		public List<ButtonEditChildButton> Buttons
		{
			get { return m_oButtons; }
		}

		/// <summary>
		/// Only stored here, and this stub draws nothing in that colour, whereas Syncfusion uses it
		/// for the Metro-style look.
		/// </summary>
		public Color MetroColor { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int iRight = ClientSize.Width;
			for(int i = m_oButtons.Count - 1; i >= 0; i--)
			{
				ButtonEditChildButton oButton = m_oButtons[i];
				if(!oButton.Visible)
					continue;
				iRight -= oButton.PreferredWidth;
				oButton.SetBounds(iRight, 0, oButton.PreferredWidth, ClientSize.Height);
			}
			m_oTextBox.SetBounds(0, (ClientSize.Height - m_oTextBox.Height) / 2, iRight > 0 ? iRight : 0, m_oTextBox.Height);
		}
	}
}
