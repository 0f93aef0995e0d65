using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Plotting.Model;

namespace Obsaro.Plotting.UI.Legend
{
    /// <summary>
    /// A window beside the plot listing its traces by legend group, each with a check box for its
    /// visibility and a colour picker. A row dragged by its name moves to the group and place it
    /// is dropped on.
    /// </summary>
    public class LegendForm : Form
    {
        private SignalControl m_oSignalControl;
        private FlowLayoutPanel m_pnlGroups;
        private List<TraceGroup> m_cGroups = new List<TraceGroup>();
        private TraceItem m_oDragItem;
        private Control m_oGhost;
        private Point m_oGrabOffset;

        public LegendForm(Form oOwner, SignalControl oSignalControl)
        {
            m_oSignalControl = oSignalControl;
            Owner = oOwner;
            m_pnlGroups = new FlowLayoutPanel();
            m_pnlGroups.Dock = DockStyle.Fill;
            m_pnlGroups.FlowDirection = FlowDirection.TopDown;
            m_pnlGroups.WrapContents = false;
            m_pnlGroups.AutoScroll = true;
            m_pnlGroups.BackColor = Color.AliceBlue;
            Controls.Add(m_pnlGroups);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(TraceItem.ITEM_DEFAULT_WIDTH + 30, 300);
        }

        public List<TraceGroup> Groups { get { return m_cGroups; } }

        /// <summary>
        /// Lists the model's signals again, grouped by their regions' legend group titles.
        /// </summary>
        public void Rebuild(PlotModel oModel)
        {
            m_pnlGroups.SuspendLayout();
            m_pnlGroups.Controls.Clear();
            m_cGroups.Clear();
            if (oModel != null)
            {
                foreach (SignalInfo oInfo in oModel.Signals)
                {
                    if (oInfo.PlotChannel == null || !oInfo.PlotChannel.VisibleInLegend)
                        continue;
                    string sTitle = oInfo.PlotRegion.LegendGroupTitle ?? string.Empty;
                    TraceGroup oGroup = m_cGroups.Find(o => o.Title == sTitle);
                    if (oGroup == null)
                    {
                        oGroup = new TraceGroup(this, sTitle);
                        m_cGroups.Add(oGroup);
                        m_pnlGroups.Controls.Add(oGroup);
                    }
                    oGroup.AddItem(new TraceItem(oGroup, oInfo));
                }
            }
            m_pnlGroups.ResumeLayout();
        }

        /// <summary>
        /// Called by a row whose trace was shown or hidden.
        /// </summary>
        public void HandleTraceVisibilityChanged(SignalInfo oInfo)
        {
            m_oSignalControl.HandleTraceVisibilityChanged(oInfo);
        }

        /// <summary>
        /// Starts dragging a row: the ghost follows the mouse, held at the point the row was
        /// grabbed, until the button is released over a group.
        /// </summary>
        public void BeginDraggingChild(TraceItem oItem, Control oGhost, Point oGrabOffset, Point oScreenPoint)
        {
            m_oDragItem = oItem;
            m_oGhost = oGhost;
            m_oGrabOffset = oGrabOffset;
            Controls.Add(m_oGhost);
            m_oGhost.BringToFront();
            MoveGhost(oScreenPoint);
            Capture = true;
        }

        private void MoveGhost(Point oScreenPoint)
        {
            Point oClient = PointToClient(oScreenPoint);
            m_oGhost.Location = new Point(oClient.X - m_oGrabOffset.X, oClient.Y - m_oGrabOffset.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_oGhost != null)
                MoveGhost(PointToScreen(e.Location));
        }

        /// <summary>
        /// Drops the row into the group under the mouse, before the row it lands on.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_oGhost == null)
                return;
            Capture = false;
            Controls.Remove(m_oGhost);
            m_oGhost.Dispose();
            m_oGhost = null;

            Point oScreen = PointToScreen(e.Location);
            foreach (TraceGroup oGroup in m_cGroups)
            {
                Point oInGroup = oGroup.PointToClient(oScreen);
                if (!oGroup.ClientRectangle.Contains(oInGroup))
                    continue;
                TraceGroup oFrom = m_oDragItem.TraceGroup;
                oFrom.RemoveItem(m_oDragItem);
                oGroup.AddItem(m_oDragItem);
                Control oTarget = oGroup.GetChildAtPoint(oInGroup);
                if (oTarget is TraceItem && oTarget != m_oDragItem)
                    oGroup.Controls.SetChildIndex(m_oDragItem, oGroup.Controls.GetChildIndex(oTarget));
                oGroup.LayoutItems();
                m_oDragItem.UpdateTraceCheckability();
                m_oDragItem.UpdateTraceVisibility();
                break;
            }
            m_oDragItem = null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
