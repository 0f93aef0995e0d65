// Stand-in for the external F6 control-panel program (F6ControlPanel.exe) that the power system
// model screens (020) start with the states of a relay as arguments. It shows the arguments it
// was started with: the three header numbers, then the amplitude/phase pairs and source names.
using System;
using System.Windows.Forms;

namespace F6ControlPanel
{
    public class ControlPanelForm : Form
    {
        private readonly TextBox m_oArguments;

        public ControlPanelForm(string[] args)
        {
            Text = "F6 Control Panel";
            Width = 640;
            Height = 420;
            m_oArguments = new TextBox();
            m_oArguments.Multiline = true;
            m_oArguments.ReadOnly = true;
            m_oArguments.ScrollBars = ScrollBars.Vertical;
            m_oArguments.Dock = DockStyle.Fill;
            m_oArguments.Name = "txtArguments";
            Label oCaption = new Label();
            oCaption.Dock = DockStyle.Top;
            oCaption.Text = "Started with " + args.Length + " arguments:";
            m_oArguments.Text = string.Join(Environment.NewLine, args);
            Controls.Add(m_oArguments);
            Controls.Add(oCaption);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ControlPanelForm(args));
        }
    }
}
