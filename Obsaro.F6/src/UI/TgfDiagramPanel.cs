using Obsaro.ETAModel;
using Obsaro.F6.LocalizedStrings;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Represents the interface with the TGF panel.
    /// </summary>
    public class TgfDiagramPanel : UserControl
    {
        /// <summary>
        /// Represents the TGF configuration tmanaged by this panel.
        /// </summary>
        public EETAConfiguration TgfConfiguration { get { return m_eTgfModel; } }

        /// <summary>
        /// Represents the TGF element in which the fault has been placed.
        /// </summary>
        public ETgfFaultElement FaultElement
        {
            get
            {
                return m_oFaultInfo.Element;
            }
            set
            {
                if (value == m_oFaultInfo.Element)
                    return;

                SnapTarget oSnapTarget = FindSnapTarget(value);
                // Assign the snap target before FaultPosition is set below, because that setter
                // places the marker using m_oFaultInfo's extents.
                m_oFaultInfo = oSnapTarget;

                // Este valor no se guarda en el archivo de proyecto y se usaría erroneamente al recalcular con Nat-Start.
                FaultPosition = oSnapTarget.IsBus ? -3.4028234663852886E+38
                    : (m_fFaultFraction < 0f ? 100.0 * Math.Min(Math.Max(GetFaultFraction(), 0f), 1f) : FaultPosition);
            }
        }

        /// <summary>
        /// Represents the location of the fault within its element, as a percentage.
        /// </summary>
        public double FaultPosition
        {
            get
            {
                // A stored fraction of 0.25 reads back as 25.
                return 100.0 * m_fFaultFraction;
            }
            set
            {
                m_fFaultFraction = (float)(value / 100.0);
                // Only X moves along the element and Y stays at YMin. Example: XMin 110, XMax 290
                // and a position of 25 give a fraction of 0.25 and X = 110 + 180 * 0.25 = 155. For
                // a bus, XMin equals XMax, so X stays on the bus line whatever the fraction.
                m_oFault.PinPoint = new PointF(
                    m_oFaultInfo.XMin + ((m_oFaultInfo.XMax - m_oFaultInfo.XMin) * m_fFaultFraction),
                    m_oFaultInfo.YMin);
                diagram1.Refresh();
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oListener">Represents the listener to be notified of file open/save events.</param>
        public TgfDiagramPanel(ITgfDiagramListener oListener)
        {
            m_oListener = oListener;
            InitializeComponent();

            // Handlers are attached after InitializeComponent because diagram1 is created there.
            diagram1.MouseMove += new MouseEventHandler(diagram1_MouseMove);
            diagram1.MouseUp += new MouseEventHandler(diagram1_MouseUp);
            diagram1.MouseDown += new MouseEventHandler(diagram1_MouseDown);
        }

        /// <summary>
        /// Loads the specified TGF model.
        /// </summary>
        /// <param name="eETAModel">Represents the specific TGF model.</param>
        /// <returns>True if the model has been loaded successfully.</returns>
        public bool LoadDiagram(EETAConfiguration eETAModel)
        {
            string sFile = String.Empty;

            // Only Configuration1 has a diagram. Other values clear the model, return false before
            // BeginUpdate, and leave TgfConfiguration unchanged.
            switch (eETAModel)
            {
                case EETAConfiguration.TgfSimple:
                    sFile = "Tgf1.edd";
                    break;
                default:
                    Clear();
                    return false;
            }

            diagram1.BeginUpdate();

            // Cargamos el fichero en el diagrama.
            Assembly oAssembly = typeof(TgfDiagramPanel).Assembly;  // the assembly where the current class is defined
            // The resource name is the namespace prefix plus the file name.
            // GetManifestResourceStream returns null when no embedded resource has that exact
            // name.
            Stream oBinaryStream = oAssembly.GetManifestResourceStream("Obsaro.F6.Resources." + sFile);  // "F6.Resources" is the namespace containing our resource
            diagram1.LoadBinary(oBinaryStream);
            NodeCollection oNodes = diagram1.Model.Nodes;
            m_oFault = oNodes[NODE_FAULT];

            // Configuramos todos los nodos.
            bool bIsFault = false;
            foreach (Node oNode in oNodes)
            {
                // El estilo de edición afecta a todos aquellos nodos cuyo estilo sea LineStyle.SameAsOwner.
                oNode.EditStyle.AllowDelete = false;
                oNode.EditStyle.AllowChangeHeight = false;
                oNode.EditStyle.AllowChangeWidth = false;
                oNode.EditStyle.AllowRotate = false;
                oNode.EditStyle.AllowVertexEdit = false;
                oNode.EditStyle.DefaultHandleEditMode = HandleEditMode.None;

                bIsFault = oNode == m_oFault;
                oNode.EditStyle.Enabled = bIsFault;
                oNode.EditStyle.AllowSelect = bIsFault;
                oNode.EditStyle.AllowMoveX = bIsFault;
                oNode.EditStyle.AllowMoveY = oNode == m_oFault;

                // Para facilitar la interacción con el usuario, se aumenta el área de toque de la falta.
                if (bIsFault)
                    oNode.LineHitTestPadding *= 2;
            }

            // Obtenemos la información de los buses en los que se puede localizar la falta.
            m_cSnapTargets.Clear();

            // Configuramos los elementos del diagrama con la información del modelo.
            LineConnector oSourceFeedA = (LineConnector)oNodes[NODE_FEED_A];
            if (oSourceFeedA.Labels.Count > 0)
                oSourceFeedA.Labels[0].Text = SR.ETgfFaultElement_FeederA;

            float fNodeCenterX = oSourceFeedA.PinPoint.X;
            float fNodeCenterY = oSourceFeedA.PinPoint.Y;
            float fMargin2 = oSourceFeedA.Size.Width / 2;
            // Feeder targets are horizontal segments at the pin Y. They span the connector width,
            // inset by FAULT_MARGIN at each end. Example: pin X 200 and width 200 give XMin 110
            // and XMax 290.
            m_cSnapTargets.Add(NODE_FEED_A, new SnapTarget(ETgfFaultElement.SourceFeederA,
                fNodeCenterX - fMargin2 + FAULT_MARGIN, fNodeCenterX + fMargin2 - FAULT_MARGIN, fNodeCenterY, fNodeCenterY, false));

            LineConnector oSourceFeedB = (LineConnector)oNodes[NODE_FEED_B];
            oSourceFeedB.Labels[0].Text = SR.ETgfFaultElement_FeederB;

            fNodeCenterX = oSourceFeedB.PinPoint.X;
            fNodeCenterY = oSourceFeedB.PinPoint.Y;
            fMargin2 = oSourceFeedB.Size.Width / 2;
            m_cSnapTargets.Add(NODE_FEED_B, new SnapTarget(ETgfFaultElement.SourceFeederB,
                fNodeCenterX - fMargin2 + FAULT_MARGIN, fNodeCenterX + fMargin2 - FAULT_MARGIN, fNodeCenterY, fNodeCenterY, false));


            // Si la falta no está asignada, por defecto se considerar en el Feeder Source A.
            m_oFaultInfo = m_cSnapTargets[NODE_FEED_A];
            // Only Y is snapped onto feeder A. X keeps the marker position from the file, and
            // m_fFaultFraction is not recomputed here.
            m_oFault.PinPoint = new PointF(m_oFault.PinPoint.X, m_oFaultInfo.YMin);

            // Accedemos a todos los buses en los que se puede colocar la falta y almacenamos datos necesarios
            // para cálculos posteriores.
            for (int i = 0; i < s_asFaultBUSES.Length; i++)
            {
                string sNode = s_asFaultBUSES[i];
                Node oNode = oNodes[sNode];

                float fCenterX = oNode.PinPoint.X;
                float fCenterY = oNode.PinPoint.Y;
                float fMargin = oNode.Size.Height / 2;
                // Bus targets are vertical segments at the bus centre X and span its height. The
                // two bus arrays are read by the same index, so they must keep the same length and
                // order.
                m_cSnapTargets.Add(sNode, new SnapTarget(s_aeFaultBuses[i],
                    fCenterX, fCenterX, fCenterY - fMargin, fCenterY + fMargin, true));
            }

            // Desactivamos la rejilla del diagrama.
            diagram1.View.Grid.SnapToGrid = false;
            // With grid snapping off, the computed snap points are not rounded to grid positions.
            diagram1.View.Grid.Visible = false;

            diagram1.EndUpdate();
            m_eTgfModel = eETAModel;
            return true;
        }

        /// <summary>
        /// Clears the diagram.
        /// </summary>
        public void Clear()
        {
            diagram1.Model.Clear();
        }


        /// <summary>
        /// Analyzes the mouse down event for the TGF Diagram property panel.
        /// </summary>
        private void diagram1_MouseDown(object sender, MouseEventArgs e)
        {
            Node oTarget = null;
            NodeCollection oSelection = diagram1.Controller.SelectionList;
            if (oSelection.Count > 0)
                oTarget = oSelection[0];

            // A drag starts only when the first selected node is the fault marker. Any other
            // selection leaves the state at None.
            m_eDragging = oTarget == null ? EDragging.None : (oTarget == m_oFault ? EDragging.Fault : EDragging.None);
            if (m_eDragging == EDragging.None)
                return;

            m_oTargetNode = oTarget;
            // Keep the offset between the marker pin and the cursor, so the marker does not jump
            // under the cursor when the drag starts.
            m_fOffsetX = m_oTargetNode.PinPoint.X - e.X;
            m_fOffsetY = m_oTargetNode.PinPoint.Y - e.Y;
            // Realizamos los ajustes de posición al nodo real.
            m_oProxyNode = (Node)m_oTargetNode.Clone();
            diagram1.Model.AppendChild(m_oProxyNode);
            if (m_eDragging == EDragging.Tap)
            {
                EndPoint oEndPoint = m_oTargetNode.CentralPort.Connections[0];
                m_oTargetNode.CentralPort.Disconnect(oEndPoint);
                m_oProxyNode.CentralPort.TryConnect(oEndPoint);
            }
            // Hide the real node and show its clone during the drag. The real node is moved only
            // once, on MouseUp.
            m_oTargetNode.Visible = false;
        }

        /// <summary>
        /// Analyzes the mouse move event for the TGF Diagram property panel.
        /// </summary>
        private void diagram1_MouseMove(object sender, MouseEventArgs e)
        {
            PointF oLocation = e.Location;
            oLocation.X += m_fOffsetX;
            oLocation.Y += m_fOffsetY;

            // Comprobamos si se está arrastrando la falta sobre el diagrama.
            if (m_eDragging != EDragging.Fault)
                return;

            m_oFaultInfo = GetFaultSnapTarget(oLocation);
            PointF oSnapPoint = m_oFaultInfo.SnapToPointF(oLocation);
            // Realizamos los ajustes de posición al nodo "virtual".
            m_oProxyNode.PinPoint = oSnapPoint;
            // This is an intermediate notification (false) and is sent on every move. The
            // committed value is sent on MouseUp.
            m_oListener.FaultLocationChanged(FaultElement, 100.0 * GetFaultFraction(), false);
        }

        /// <summary>
        /// Analyzes the mouse up event for the TGF Diagram property panel.
        /// </summary>
        private void diagram1_MouseUp(object sender, MouseEventArgs e)
        {
            // Comprobamos si se está realizando algún tipo de acción sobre el diagrama.
            if (m_eDragging == EDragging.None)
                return;

            m_oTargetNode.PinPoint = m_oProxyNode.PinPoint;
            m_oTargetNode.Visible = true;
            // Commit the fraction before notifying, so FaultPosition reports the new value in the
            // final (true) notification.
            m_fFaultFraction = GetFaultFraction();
            m_oListener.FaultLocationChanged(FaultElement, FaultPosition, true);

            // Eliminamos e invalidamos el panel "virtual".
            m_oProxyNode.EditStyle.AllowDelete = true;
            diagram1.Model.RemoveChild(m_oProxyNode);
            // Resetting to None makes a later MouseUp without a drag return at once.
            m_oTargetNode = null;
            m_oProxyNode = null;
            m_eDragging = EDragging.None;
        }


        /// <summary>
        /// Returns the SnapTaget available element in which the specified point resides.
        /// </summary>
        /// <param name="oLocation">Represents the physical point.</param>
        /// <returns>The SnapTarget element in which the location resides.</returns>
        private SnapTarget GetFaultSnapTarget(PointF oLocation)
        {
            float fMinimumDistance = float.MaxValue;
            SnapTarget oClosestSnapTarget = null;
            foreach (SnapTarget oSnapTarget in m_cSnapTargets.Values)
            {
                // Each target reports the distance to its segment, not to its centre, so long
                // feeders win over buses near their span.
                float fDistance = oSnapTarget.DistanceToPoint(oLocation);
                // The strict comparison keeps the first of equally close targets in dictionary
                // enumeration order. The result is null when no targets are loaded.
                if (fDistance < fMinimumDistance)
                {
                    oClosestSnapTarget = oSnapTarget;
                    fMinimumDistance = fDistance;
                }
            }
            return oClosestSnapTarget;
        }

        /// <summary>
        /// Returns the relative (to the length of the physical element) fault location.
        /// </summary>
        private float GetFaultFraction()
        {
            // While dragging, the real node is hidden and has not moved yet, so the proxy holds
            // the current position.
            Node oNode = m_eDragging == EDragging.Fault ? m_oProxyNode : m_oFault;

            switch (m_oFaultInfo.Element)
            {
                case ETgfFaultElement.SourceFeederA:
                case ETgfFaultElement.SourceFeederB:
                    // Feeders give the fraction of the inset span. Example: pin X 155 on XMin 110
                    // and XMax 290 gives (155 - 110) / 180 = 0.25.
                    return (oNode.PinPoint.X - m_oFaultInfo.XMin) / (m_oFaultInfo.XMax - m_oFaultInfo.XMin);
                case ETgfFaultElement.Bus3:
                case ETgfFaultElement.Bus4:
                    return 0f;
                case ETgfFaultElement.Bus5:
                case ETgfFaultElement.Bus6:
                    return 1f;
            }

            // Any element outside these cases yields float.MinValue instead of a value in 0..1.
            return float.MinValue;
        }

        /// <summary>
        /// Returns the SnapTaget for the belonging to the specified TgfFaultElement.
        /// </summary>
        /// <param name="eElement">Represents the element to be found.</param>
        /// <returns>The SnapTarget element for the provided element.</returns>
        private SnapTarget FindSnapTarget(ETgfFaultElement eElement)
        {
            // Returns the first target whose element matches, or null when none does.
            foreach (SnapTarget oSnapTarget in m_cSnapTargets.Values)
            {
                if (oSnapTarget.Element == eElement)
                    return oSnapTarget;
            }
            return null;
        }
        //############################################################################################
        #region Implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TgfDiagramPanel));
            this.diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).BeginInit();
            this.SuspendLayout();
            // 
            // diagram1
            // 
            this.diagram1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.diagram1.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            this.diagram1.DefaultContextMenuEnabled = false;
            this.diagram1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagram1.LayoutManager = null;
            this.diagram1.Location = new System.Drawing.Point(0, 0);
            this.diagram1.Model = this.model1;
            this.diagram1.Name = "diagram1";
            this.diagram1.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagram1.ScrollVirtualBounds")));
            this.diagram1.Size = new System.Drawing.Size(648, 386);
            this.diagram1.SmartSizeBox = false;
            this.diagram1.TabIndex = 0;
            this.diagram1.Text = "diagram1";
            this.diagram1.View.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.diagram1.View.ClientRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.diagram1.View.Controller = this.diagram1.Controller;
            this.diagram1.View.Grid.MinPixelSpacing = 4F;
            this.diagram1.View.Grid.Visible = false;
            this.diagram1.View.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("resource.ScrollVirtualBounds")));
            // 
            // model1
            // 
            this.model1.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.RectangleCenter;
            this.model1.DocumentScale.DisplayName = "No Scale";
            this.model1.DocumentScale.Height = 1F;
            this.model1.DocumentScale.Width = 1F;
            this.model1.DocumentSize.Height = 1169F;
            this.model1.DocumentSize.Width = 827F;
            this.model1.LineStyle.DashPattern = null;
            this.model1.LineStyle.LineColor = System.Drawing.Color.Black;
            this.model1.LogicalSize = new System.Drawing.SizeF(827F, 1169F);
            this.model1.ShadowStyle.Color = System.Drawing.Color.DimGray;
            this.model1.ShadowStyle.ColorAlphaFactor = ((byte)(255));
            this.model1.ShadowStyle.ForeColor = System.Drawing.Color.DimGray;
            this.model1.ShadowStyle.ForeColorAlphaFactor = ((byte)(255));
            // 
            // TgfDiagramPanel
            // 
            this.Controls.Add(this.diagram1);
            this.Name = "TgfDiagramPanel";
            this.Size = new System.Drawing.Size(648, 386);
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).EndInit();
            this.ResumeLayout(false);

        }

        private ITgfDiagramListener m_oListener;
        private IContainer components;
        private Diagram diagram1;
        private Syncfusion.Windows.Forms.Diagram.Model model1;
        private EETAConfiguration m_eTgfModel = EETAConfiguration.Undefined;

        //##################################################################################
        // Variables para el control de eventos del diagrama
        private EDragging m_eDragging = EDragging.None;
        private Node m_oTargetNode;
        private Node m_oProxyNode;
        private SnapTarget m_oFaultInfo;

        //##################################################################################
        // Constantes y variables para el cálculo de información del diagrama
        private static int FAULT_MARGIN = 10;
        /// <summary>
        /// These names are looked up in the loaded diagram by the NodeCollection indexer, so they
        /// must match the node names stored in the embedded file.
        /// </summary>
        private const string NODE_FAULT = "fault1";
        private const string NODE_LINE_A = "lineA";
        private const string NODE_LINE_B = "lineB";
        private const string NODE_FEED_A = "feedA";
        private const string NODE_FEED_B = "feedB";
        private const string NODE_RELAYA = "relayA";
        private const string NODE_SRC1 = "src1";
        private const string NODE_TIE1 = "tie1";
        private const string NODE_TIE2 = "tie2";
        private const string NODE_TIE3 = "tie3";
        private const string NODE_BUS1 = "bus1";
        private const string NODE_BUS2 = "bus2";
        private const string NODE_BUS3 = "bus3";
        private const string NODE_BUS4 = "bus4";
        private const string NODE_BUS5 = "bus5";
        private const string NODE_BUS6 = "bus6";

        // Array de constantes de control.
        private static string[] s_asFaultBUSES = new string[] { NODE_BUS3, NODE_BUS4, NODE_BUS5, NODE_BUS6 };
        /// <summary>
        /// This array is parallel to s_asFaultBUSES. Entry i is the element reported for the node
        /// named at index i.
        /// </summary>
        private static ETgfFaultElement[] s_aeFaultBuses = new ETgfFaultElement[] {
            ETgfFaultElement.Bus3, ETgfFaultElement.Bus4, ETgfFaultElement.Bus5, ETgfFaultElement.Bus6 };

        // Variable en la que se localiza la falta.
        private Node m_oFault;
        /// <summary>
        /// Fraction of the element length, nominally 0..1. FaultPosition exposes it as a
        /// percentage.
        /// </summary>
        private float m_fFaultFraction;
        /// <summary>
        /// Pin point minus the cursor position, captured at MouseDown.
        /// </summary>
        private float m_fOffsetX;
        private float m_fOffsetY;

        // Lugares en los que se puede colocar la falta.
        private Dictionary<string, SnapTarget> m_cSnapTargets = new Dictionary<string, SnapTarget>();


        /// <summary>
        /// Represents the different status in which the panel can be in (drag-and-drop).
        /// </summary>
        private enum EDragging
        {
            None,
            Fault,
            Tap
        }

        /// <summary>
        /// Represents a snap point in the TGF diagram.
        /// </summary>
        private class SnapTarget
        {
            internal ETgfFaultElement Element;
            internal bool IsBus;
            internal bool IsHorizontal;
            internal float XMin;
            internal float XMax;
            internal float YMin;
            internal float YMax;

            internal SnapTarget(ETgfFaultElement eElement, float fXMin, float fXMax, float fYMin, float fYMax, bool bIsBus)
            {
                Element = eElement;
                UpdatePosition(fXMin, fXMax, fYMin, fYMax);
                IsBus = bIsBus;
            }

            internal void UpdatePosition(float fXMin, float fXMax, float fYMin, float fYMax)
            {
                XMin = fXMin;
                XMax = fXMax;
                YMin = fYMin;
                YMax = fYMax;
                // Feeders are built with YMin equal to YMax and so are horizontal. A bus with zero
                // height would also be treated as horizontal.
                IsHorizontal = fYMin == fYMax;
            }

            /// <summary>
            /// Returns the distance from the snap element to the specified point.
            /// </summary>
            /// <param name="oPoint">Represents the point to be evaluated.</param>
            internal float DistanceToPoint(PointF oPoint)
            {
                float fDx, fDy;
                // On a horizontal segment the perpendicular distance applies inside [XMin, XMax].
                // Beyond an end, the distance to that end applies. Example: segment X 110..290 at
                // Y 100 and point (300, 104) give sqrt(10 * 10 + 4 * 4) ≈ 10.77, while point (200,
                // 104) gives 4.
                if (IsHorizontal)
                {
                    fDy = oPoint.Y - YMin;
                    if (oPoint.X > XMax)
                        fDx = oPoint.X - XMax;
                    else if (oPoint.X < XMin)
                        fDx = oPoint.X - XMin;
                    else
                        return Math.Abs(fDy);
                }
                else
                {
                    // For vertical segments XMin is the line's X coordinate.
                    fDx = oPoint.X - XMin;
                    if (oPoint.Y > YMax)
                        fDy = oPoint.Y - YMax;
                    else if (oPoint.Y < YMin)
                        fDy = oPoint.Y - YMin;
                    else
                        return Math.Abs(fDx);
                }
                return (float)Math.Sqrt(fDx * fDx + fDy * fDy);
            }

            /// <summary>
            /// Returns the "snapped" point.
            /// </summary>
            /// <param name="oPoint">Represents the point to be located on the element.</param>
            /// <returns>The point located on the element.</returns>
            internal PointF SnapToPointF(PointF oPoint)
            {
                // Las fallas en buses se quedan siempre en su posición izquierda.
                if (IsBus)
                    return new PointF(XMin, YMax);

                // En las fallas en tramos de línea, hay que obtener la posición.
                float fX = Math.Min(Math.Max(oPoint.X, XMin), XMax);
                // Clamp to the segment's bounding box. On a horizontal feeder YMin equals YMax, so
                // Y always lands on the line. Example: X 300 on 110..290 becomes 290.
                float fY = Math.Min(Math.Max(oPoint.Y, YMin), YMax);

                return new PointF(fX, fY);
            }
            public override string ToString()
            {
                return String.Format("{0}, {1}, {2}  {3}, {4}", Element, XMin, YMin, XMax, YMax);
            }
        }

        #endregion
    }
}
