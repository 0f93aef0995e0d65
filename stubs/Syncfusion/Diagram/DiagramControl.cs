// Stand-in for Syncfusion.Windows.Forms.Diagram.Controls.Diagram (Essential Diagram): the control that shows a
// diagram model. It paints the model's nodes (links, shapes, texts and their labels) in logical units one to one
// with client pixels, selects the node under a click before raising MouseDown, and loads a saved diagram.
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram.Controls
{
	public partial class Diagram : Control, ISupportInitialize
	{
		private Model m_oModel;
		private int m_icUpdates;

		public Diagram()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Controller = new Diagram.DiagramController();
			View = new View { Controller = Controller };
		}

		public Diagram(IContainer oContainer)
			: this()
		{
			if (oContainer != null)
				oContainer.Add(this);
		}

		public Syncfusion.Windows.Forms.Diagram.Controller Controller { get; private set; }
		public View View { get; private set; }
		public BorderStyle BorderStyle { get; set; }
		public bool DefaultContextMenuEnabled { get; set; } = true;
		public object LayoutManager { get; set; }
		public RectangleF ScrollVirtualBounds { get; set; }
		public bool SmartSizeBox { get; set; }

		public Model Model
		{
			get { return m_oModel; }
			set
			{
				if (m_oModel != null)
					m_oModel.Changed -= Model_Changed;
				m_oModel = value;
				if (m_oModel != null)
					m_oModel.Changed += Model_Changed;
				Invalidate();
			}
		}

		public void BeginUpdate()
		{
			m_icUpdates++;
		}

		public void EndUpdate()
		{
			if (m_icUpdates > 0)
				m_icUpdates--;
			if (m_icUpdates == 0)
				Invalidate();
		}

		/// <summary>
		/// Replaces the model's nodes by those of a saved diagram (the stand-in's text form, see LayoutReader);
		/// a missing stream leaves the model empty.
		/// </summary>
		public void LoadBinary(Stream oStream)
		{
			if (m_oModel == null)
				m_oModel = new Model();
			m_oModel.Clear();
			Controller.SelectionList.Clear();
			if (oStream != null)
				LayoutReader.Read(oStream, m_oModel);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private void Model_Changed(object sender, System.EventArgs e)
		{
			if (m_icUpdates == 0)
				Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(View.BackgroundColor);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (m_oModel != null)
			{
				foreach (Node oNode in m_oModel.Nodes.ToList().OrderBy(x => x.ZOrder))
					oNode.Draw(g);
			}
			if (BorderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// the selection is made first, so that MouseDown handlers see the node clicked
			NodeCollection oSelection = Controller.SelectionList;
			oSelection.Clear();
			if (m_oModel != null)
			{
				Node oHit = m_oModel.Nodes.ToList().Where(x => x.Visible && x.EditStyle.Enabled && x.EditStyle.AllowSelect && x.HitTest(e.Location))
					.OrderByDescending(x => x.ZOrder).FirstOrDefault();
				if (oHit != null)
					oSelection.Add(oHit);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button != MouseButtons.None)
				Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Invalidate();
		}

		private class DiagramController : Syncfusion.Windows.Forms.Diagram.Controller
		{
		}
	}
}
