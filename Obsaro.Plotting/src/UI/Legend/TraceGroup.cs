using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.Plotting.UI.Legend
{
    /// <summary>
    /// A titled group of trace rows in the legend, for the signals of one legend group title.
    /// Unchecking the group hides all its traces without changing their own check boxes.
    /// </summary>
    public class TraceGroup : Panel
    {
        private const int HEADER_HEIGHT = 20;

        private CheckBox m_chkGroup;
        private LegendForm m_oLegendForm;

        public TraceGroup(LegendForm oLegendForm, string sTitle)
        {
            m_oLegendForm = oLegendForm;
            m_chkGroup = new CheckBox();
            m_chkGroup.Text = sTitle;
            m_chkGroup.Checked = true;
            m_chkGroup.Font = new Font("Arial", 8F, FontStyle.Bold);
            m_chkGroup.Location = new Point(2, 1);
            m_chkGroup.Size = new Size(TraceItem.ITEM_DEFAULT_WIDTH - 4, HEADER_HEIGHT - 2);
            m_chkGroup.CheckedChanged += new EventHandler(m_chkGroup_CheckedChanged);
            Controls.Add(m_chkGroup);
            Title = sTitle;
            Width = TraceItem.ITEM_DEFAULT_WIDTH + 4;
            Height = HEADER_HEIGHT;
        }

        public string Title { get; private set; }
        public LegendForm LegendForm { get { return m_oLegendForm; } }
        public bool GroupVisible { get { return m_chkGroup.Checked; } }

        public int ChildCount
        {
            get { return Controls.Count - 1; }
        }

        public void AddItem(TraceItem oItem)
        {
            oItem.TraceGroup = this;
            Controls.Add(oItem);
            LayoutItems();
        }

        public void RemoveItem(TraceItem oItem)
        {
            Controls.Remove(oItem);
            LayoutItems();
        }

        /// <summary>
        /// Stacks the rows under the header in their order.
        /// </summary>
        public void LayoutItems()
        {
            int iTop = HEADER_HEIGHT;
            foreach (Control oControl in Controls)
            {
                if (oControl == m_chkGroup)
                    continue;
                oControl.Top = iTop;
                iTop += oControl.Height;
            }
            Height = iTop;
        }

        private void m_chkGroup_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control oControl in Controls)
            {
                TraceItem oItem = oControl as TraceItem;
                if (oItem == null)
                    continue;
                oItem.UpdateTraceCheckability();
                oItem.UpdateTraceVisibility();
            }
        }
    }
}
