/*
 * Shows one power-system diagram per configuration, loaded from embedded resources, and lets the
 * user drag a fault marker and, where present, a tap along its line. LoadDiagram parses every
 * named node into snap targets. It labels them through reflected static string properties,
 * registers the fault-capable ones in m_cSnapTargets and restores or picks a fault position
 * through the per-configuration cache. The mouse handlers drag a hidden-original/visible-clone
 * pair: down creates the proxy, move snaps it and notifies the listener, and up commits it.
 * FaultElement, FaultPosition and GetFaultFraction convert between a target plus a 0..1 fraction
 * and a pin point, and ResetTapLineInfo moves the tap-line targets whenever the tap moves.
 * LoadDiagram must run before the fault and tap setters are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Syncfusion.Windows.Forms.Diagram;
using Group = Syncfusion.Windows.Forms.Diagram.Group;
using System.Text.RegularExpressions;
using Obsaro.ETAModel;
using LS = Obsaro.F6.LocalizedStrings.SR;
using LSX = Obsaro.ETAModel.LocalizedStrings.SR;

namespace Obsaro.F6.UI.controls
{
    public partial class PsmDiagramControl : UserControl
    {
        /// <summary>
        /// Told of tap and fault changes during dragging with false and on mouse release with true.
        /// </summary>
        private readonly IPsmDiagramListener m_oListener = null;

        private System.Reflection.PropertyInfo[] m_srProperties = null;
        /// <summary>
        /// Static public properties searched by name in GetStandardSnapTargetLabel to produce
        /// localized labels.
        /// </summary>
        private readonly System.Reflection.PropertyInfo[] m_srETAModelProperties = null;

        /// <summary>
        /// Set on mouse down, read by move and up, reset to None on mouse up; GetTap and
        /// GetFaultFraction use it to read the proxy instead of the real node while dragging.
        /// </summary>
        private EDragging m_eDragging;
        private EPsmDiagramType m_ePsmModel;
        /// <summary>
        /// Fraction 0..1 along the current fault target; FaultPosition exposes it in percent.
        /// </summary>
        private float m_fFaultFraction;
        /// <summary>
        /// Pin point minus mouse position at press, added back while moving so the node does not
        /// jump to the cursor.
        /// </summary>
        private float m_fOffsetX;
        private float m_fOffsetY;
        /// <summary>
        /// Tap X range from the line under the tap, inset by TAP_MARGIN - FAULT_MARGIN beyond that
        /// line target's own trimmed ends.
        /// </summary>
        private float m_fTapMaxX;
        private float m_fTapMinX;
        private Node m_oFault;
        /// <summary>
        /// Target the fault currently sits on; FaultPosition can switch it between the two tap-line
        /// halves.
        /// </summary>
        private SnapTarget m_oFaultInfo;
        /// <summary>
        /// Clone shown and moved during a drag while the real node is hidden.
        /// </summary>
        private Node m_oProxyNode;
        private PathNode m_oTap;
        private Node m_oTargetNode;

        private const string NODE_TAP = "tap1";
        private const string NODE_FAULT = "fault1";
        private const string NODE_LINE_T = "lineTap";
        private const string LINE_TAP_H = "lineET_H";
        private const string LINE_TAP_V = "lineET_V";
        private const string NodeLineRegex = @"line(?<index>([0-9]+))\.*(?<A>([0-9]*))\.*(?<B>([0-9]*))";
        private const string NodeBusRegex = @"bus(?<index>([0-9]+))";

        /// <summary>
        /// Only these targets can hold the fault: buses and windings keyed by Name, lines by
        /// connector name, and the synthetic tap-line halves and tap point by the constants above.
        /// </summary>
        private readonly Dictionary<string, SnapTarget> m_cSnapTargets = new Dictionary<string, SnapTarget>();
        /// <summary>
        /// Every node whose name parses, kept for location and label lookups even when it cannot
        /// hold the fault.
        /// </summary>
        private readonly List<SnapTarget> m_diagramElements = new List<SnapTarget>();
        /// <summary>
        /// Survives LoadDiagram and Clear, so returning to a configuration restores its last fault
        /// element and position in percent.
        /// </summary>
        private readonly Dictionary<EPsmDiagramType, FaultCacheEntry> m_faultCache = new Dictionary<EPsmDiagramType, FaultCacheEntry>();
        private readonly List<Node> m_cSources = new List<Node>();
        private readonly List<Node> m_cLoads = new List<Node>();

        /// <summary>
        /// Each resource name is appended to "Obsaro.F6.Resources." on load; a configuration absent
        /// here makes LoadDiagram clear the diagram.
        /// </summary>
        private readonly ModelDefinition[] m_models = new ModelDefinition[]
        {
            new ModelDefinition(EPsmDiagramType.SingleLine, "psm_SingleLine.edd"),
            new ModelDefinition(EPsmDiagramType.SingleLineTap, "psm_SingleLineTap.edd"),
            new ModelDefinition(EPsmDiagramType.ParallelLine, "psm_ParallelLine.edd"),
            new ModelDefinition(EPsmDiagramType.ParallelLineTap, "psm_ParallelLineTap.edd"),
            new ModelDefinition(EPsmDiagramType.SingleLineRemote, "psm_SingleLineRemote.edd"),
            new ModelDefinition(EPsmDiagramType.CoupledLineRemote, "psm_CoupledLinesRemote.edd"),
            new ModelDefinition(EPsmDiagramType.SingleLineRemoteTap, "psm_SingleLineRemoteTap.edd"),
            new ModelDefinition(EPsmDiagramType.ParallelLineRemoteTap, "psm_ParallelLinesRemoteTap.edd"),
            new ModelDefinition(EPsmDiagramType.BusDifferential, "psm_BusDifferential.edd"),
            new ModelDefinition(EPsmDiagramType.MagneticInrush, "psm_MagneticInrush.edd"),
            new ModelDefinition(EPsmDiagramType.TwoWindingTransformer, "psm_2WindingTransformer.edd"),
            new ModelDefinition(EPsmDiagramType.ThreeWindingTransformer, "psm_3WindingTransformer.edd"),
            new ModelDefinition(EPsmDiagramType.FourBusTransformer, "psm_4BusTransformer.edd"),
            new ModelDefinition(EPsmDiagramType.GeneratorSingleLine, "psm_Generator1Line.edd")
        };

        public PsmDiagramControl(IPsmDiagramListener oListener)
        {
            this.m_oListener = oListener;
            // Read before InitializeComponent and before any diagram loads, since labels are
            // resolved during LoadDiagram.
            m_srProperties = typeof(LS).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            m_srETAModelProperties = typeof(LSX).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

            InitializeComponent();

            this.diagram1.MouseMove += new MouseEventHandler(this.diagram1_MouseMove);
            this.diagram1.MouseUp += new MouseEventHandler(this.diagram1_MouseUp);
            this.diagram1.MouseDown += new MouseEventHandler(this.diagram1_MouseDown);
        }

        public EPsmDiagramType PsmConfiguration { get { return m_ePsmModel; } }

        public List<PsmDiagramFault> PsmDiagramFaults { get; set; }
        public PsmDiagramFault CurrentFault { get; set; }

        public EFaultLocation FaultElement
        {
            get { return m_oFaultInfo != null ? m_oFaultInfo.Element : EFaultLocation.Unknown; }
            set
            {
                // nothing changed
                if (value == this.FaultElement) return;

                // find fault target
                SnapTarget oTarget = this.FindSnapTarget(value);
                m_oFaultInfo = oTarget;
                // A bus takes position 0; any other target re-applies the current percentage,
                // which moves the marker onto the new target.
                this.FaultPosition = oTarget.IsBus ? 0 : this.FaultPosition;
            }
        }

        public double FaultPosition
        {
            
            // Reads 0 when the diagram has no fault node.
            get { return m_oFault != null ? 100 * m_fFaultFraction : 0; }
            set
            {
                if (m_oFault == null) return;
                // Percent to fraction, e.g. 25 gives 0.25.
                m_fFaultFraction = (float)(value / 100);

                // set node location
                switch (m_oFaultInfo.NodeType)
                {
                    case ENodeType.Line:
                    case ENodeType.CoupledLine:
                        // Interpolates along the segment's axis, e.g. x 110..290 at 25% gives 110
                        // + 180 × 0.25 = 155.
                        m_oFault.PinPoint = m_oFaultInfo.IsHorizontal ? new PointF(m_oFaultInfo.XMin + ((m_oFaultInfo.XMax - m_oFaultInfo.XMin) * m_fFaultFraction), m_oFaultInfo.YMin) : new PointF(m_oFaultInfo.XMin, m_oFaultInfo.YMin + ((m_oFaultInfo.YMax - m_oFaultInfo.YMin) * m_fFaultFraction));
                        break;
                    // The horizontal and vertical halves are one path measured along the
                    // horizontal part, then up the vertical part from its bottom. E.g. widths 80
                    // and 40 give 120 in total; 75% is 90, past 80, so the fault goes 10 up from
                    // the vertical YMax. The current target switches to whichever half holds it.
                    case ENodeType.LineTap:
                        {
                            SnapTarget oHorizontal = m_cSnapTargets[LINE_TAP_H], oVertical = m_cSnapTargets[LINE_TAP_V];
                            float fHWidth = oHorizontal.XMax - oHorizontal.XMin, fVHeight = oVertical.YMax - oVertical.YMin, fTotalWidth = fHWidth + fVHeight;
                            float fFaultWidth = m_fFaultFraction * fTotalWidth;
                            if (fFaultWidth <= fHWidth)
                            {
                                m_oFault.PinPoint = new PointF(oHorizontal.XMin + fFaultWidth, oHorizontal.YMin);
                                m_oFaultInfo = oHorizontal;
                            }
                            else
                            {
                                m_oFault.PinPoint = new PointF(oVertical.XMin, oVertical.YMax - (fFaultWidth - fHWidth));
                                m_oFaultInfo = oVertical;
                            }
                        }
                        break;
                    case ENodeType.Winding:
                        // Windings place the fault at the top of their segment regardless of the
                        // fraction.
                        m_oFault.PinPoint = new PointF(m_oFaultInfo.XMin, m_oFaultInfo.YMin);
                        break;
                    default:
                        // Buses and the tap point use the same corner SnapToPointF returns for
                        // them.
                        m_oFault.PinPoint = new PointF(m_oFaultInfo.XMin, m_oFaultInfo.YMax);
                        break;
                }
                this.diagram1.Refresh();
            }
        }

        public IEnumerable<EFaultLocation> CurrentFaultElements
        {
            // Enabled targets only, deduplicated, so both tap-line halves yield one LineTap entry;
            // ordered by enum value.
            get { return m_cSnapTargets.Values.Where(x => x.Enabled).Select(x => x.Element).Distinct().Select(x => x).OrderBy(x => x).ToList(); }
        }

        public IEnumerable<EFaultLocation> CurrentLineElements
        {
            get { return m_cSnapTargets.Values.Where(x => x.NodeType == ENodeType.Line).Select(x => x.Element).Select(x => x).OrderBy(x => x).ToList(); }
        }

        public IEnumerable<EFaultLocation> CurrentCoupledLineElements
        {
            get { return m_cSnapTargets.Values.Where(x => x.NodeType == ENodeType.CoupledLine).Select(x => x.Element).Select(x => x).OrderBy(x => x).ToList(); }
        }

        public IEnumerable<EFaultLocation> CurrentBusElements
        {
            get { return m_cSnapTargets.Values.Where(x => x.NodeType == ENodeType.Bus).Select(x => x.Element).Select(x => x).OrderBy(x => x).ToList(); }
        }

        public IEnumerable<ENode> CurrentLocationElements
        {
            // Drawn from all parsed nodes, not only from the fault targets.
            get { return m_diagramElements.Where(x => x.Location.HasValue).Select(x => x.Location.Value).Select(x => x).OrderBy(x => x).ToList(); }
        }

        public IEnumerable<ENode> CurrentNonBusLocationElements
        {
            get
            {
                // A bus's A is treated as a location index; e.g. a node "bus2.5" excludes the
                // location whose Index is 5.
                var locationIndicesOnBusses = m_diagramElements.Where(x => x.NodeType == ENodeType.Bus).Select(x => x.A).ToList();
                return m_diagramElements.Where(x => x.Location.HasValue && !locationIndicesOnBusses.Contains(x.Index)).Select(x => x.Location.Value).Select(x => x).OrderBy(x => x).ToList();
            }
        }

        public IEnumerable<Node> CurrentSourceElements { get { return this.m_cSources; } }

        public IEnumerable<Node> CurrentLoadElements { get { return this.m_cLoads; } }

        public double TapPosition
        {
            get
            {
                var oNode = GetTap();
                // -1 without a tap; otherwise percent of the tap range, e.g. range 100..300 with X
                // 150 gives 25. Reads the proxy while the tap is dragged.
                return oNode == null ? -1
                     : 100 * (oNode.PinPoint.X - m_fTapMinX) / (m_fTapMaxX - m_fTapMinX);
            }
            set
            {
                // Requires a tap node; only X is set, then the tap-line targets and any fault on
                // them are moved to follow.
                m_oTap.PinPoint = new PointF(m_fTapMinX + ((m_fTapMaxX - m_fTapMinX) * (float)(value / 100)), m_oTap.PinPoint.Y);
                ResetTapLineInfo();
                this.diagram1.Refresh();
            }
        }

        /// <summary>
        /// Returns a dictionary that maps an EMeasurementPoint to an ENode.
        /// Not all measurement point will have a corresponding node because not all configurations support all measurement points.
        /// </summary>
        public Dictionary<EMeasurementPoint, ENode> GetEMeasurementPointToENodeDictionary()
        {
            var oValues = Enum.GetValues(typeof(EMeasurementPoint));
            var oDictionary = new Dictionary<EMeasurementPoint, ENode>();
            // Measurement points are paired in enum order with the sorted non-bus locations.
            var oNodes = CurrentNonBusLocationElements.ToArray();
            var nIndex = 0;
            var nNumNodes = oNodes.Count();

            foreach (EMeasurementPoint value in oValues)
            {
                if (value == EMeasurementPoint.Undefined)
                {
                    // Undefined does not consume a location. If the locations run out before
                    // Undefined is reached, the loop stops and Undefined is left unmapped.
                    oDictionary.Add(value, ENode.eFaultLocation); // undefined point gets the same node as fault location
                    continue;
                }

                if (nIndex >= nNumNodes)
                    break;

                oDictionary.Add(value, oNodes[nIndex++]);
            }
            return oDictionary;
        }

        public string GetFaultLocationLabel(EFaultLocation fault)
        {
            // The first target with the element; for LineTap that may be either half, and both
            // carry the same label.
            SnapTarget oSnapTarget = this.m_cSnapTargets.Values.FirstOrDefault(x => x.Element == fault);
            return oSnapTarget != null ? (oSnapTarget.LabelText ?? string.Empty) : string.Empty;
        }

        public string GetLocationLabel(ENode location)
        {
            SnapTarget oSnapTarget = this.m_diagramElements.FirstOrDefault(x => x.Location == location);
            return oSnapTarget != null ? (oSnapTarget.LabelText ?? string.Empty) : string.Empty;
        }

        public bool LoadDiagram(EPsmDiagramType ePsmModel, bool bForceLoad = false)
        {
            // An unknown configuration clears the diagram and returns false; the same
            // configuration without bForceLoad returns true without reloading.
            ModelDefinition oModelDefinition = this.m_models.FirstOrDefault(x => x.Configuration == ePsmModel);
            if (oModelDefinition == null)
            {
                Clear();
                return false;
            }
            else if (!bForceLoad && m_ePsmModel == ePsmModel)
            {
                // already displaying requested diagram
                return true;
            }

            // The per-configuration state is reset before reloading; the fault cache is kept on
            // purpose so positions can be restored.
            m_ePsmModel = ePsmModel;
            this.m_cSnapTargets.Clear();
            this.m_diagramElements.Clear();
            this.m_cSources.Clear();
            this.m_cLoads.Clear();

            this.diagram1.BeginUpdate();
            this.diagram1.LoadBinary(typeof(PsmDiagramControl).Assembly.GetManifestResourceStream("Obsaro.F6.Resources." + oModelDefinition.Diagram));
            List<Node> nodes = diagram1.Model.Nodes.Members.OfType<Node>().ToList();

            // find sources and loads
            foreach (Node node in nodes)
            {
                // Case-sensitive prefix match; sources and loads are kept separately for enabling
                // and disabling, not as snap targets.
                if (node.Name.StartsWith("source"))
                    m_cSources.Add(node);
            }

            foreach (Node node in nodes)
            {
                if (node.Name.StartsWith("load"))
                    m_cLoads.Add(node);
            }

            // Create gets zero bounds here, so only lines, buses and windings receive real
            // geometry; unparsed names are dropped.
            var oAllElements = nodes.Select(node => SnapTarget.Create(node)).Where(target => target != null);
            foreach (var oElement in oAllElements)
            {
                // Standard labels come first because bus and line labels below are built from
                // location labels.
                oElement.LabelText = GetStandardSnapTargetLabel(oElement);
                this.m_diagramElements.Add(oElement);
            }

            // find tap, fault
            m_oTap = nodes.OfType<PathNode>().FirstOrDefault(x => string.Compare(x.Name, NODE_TAP, StringComparison.OrdinalIgnoreCase) == 0);
            m_oFault = nodes.FirstOrDefault(x => string.Compare(x.Name, NODE_FAULT, StringComparison.OrdinalIgnoreCase) == 0);

            // setup node enable/disable
            foreach (Node node in nodes)
            {
                // Every node is locked against deletion, resizing, rotation and vertex edits. Only
                // the tap and the fault are selectable; the tap moves in X only, the fault in X
                // and Y, and both get a doubled hit-test padding.
                node.EditStyle.AllowDelete = false;
                node.EditStyle.AllowChangeHeight = false;
                node.EditStyle.AllowChangeWidth = false;
                node.EditStyle.AllowRotate = false;
                node.EditStyle.AllowVertexEdit = false;
                node.EditStyle.DefaultHandleEditMode = HandleEditMode.None;

                bool bInteractive = node == m_oTap || node == m_oFault;
                node.EditStyle.Enabled = bInteractive;
                node.EditStyle.AllowSelect = bInteractive;

                node.EditStyle.AllowMoveX = bInteractive;
                node.EditStyle.AllowMoveY = node == m_oFault;
                if (bInteractive) node.LineHitTestPadding *= 2;
            }

            // update text for measurement nodes
            foreach (SnapTarget oTarget in this.m_diagramElements.Where(x => x.NodeType == ENodeType.Location))
            {
                PathNode oPath = oTarget.Node as PathNode;
                // Location markers show the localized label instead of the label stored in the
                // diagram file.
                if (oPath != null && oPath.Labels.Count > 0) oPath.Labels[0].Text = oTarget.LabelText;
            }

            // lines
            foreach (SnapTarget oTarget in this.m_diagramElements.Where(x => x.NodeType == ENodeType.Bus))
            {
                // A bus whose A names a location takes that location's label. Adding by Name
                // throws if two buses share type and index.
                oTarget.LabelText = GetBusLabelWithConnectionPoints(oTarget);
                m_cSnapTargets.Add(oTarget.Name, oTarget);
            }

            foreach (SnapTarget oTarget in this.m_diagramElements.Where(x => x.NodeType == ENodeType.Transformer))
            {
                // Transformers are not fault targets themselves; only their Winding children are
                // registered, each under its own Name.
                Group oGroup = oTarget.Node as Group;
                if (oGroup == null) continue;

                if (oGroup.Labels.Count > 0) oGroup.Labels[0].Text = oTarget.LabelText;
                for (int i = 0; i < oGroup.ChildCount; i++)
                {
                    var snapBus = SnapTarget.Create(oGroup.GetChild(i));
                    if (snapBus == null) continue;

                    if (snapBus.NodeType != ENodeType.Winding) continue;

                    snapBus.LabelText = GetStandardSnapTargetLabel(snapBus);
                    m_cSnapTargets.Add(snapBus.Name, snapBus);
                }
            }

            // setup lines
            Regex oLineRegex = new Regex(NodeLineRegex, RegexOptions.IgnoreCase); // no need to create the same regexp again!
            // The pattern is unanchored and ignores case, so any connector name containing "line"
            // followed by digits qualifies, coupled-line names included.
            List<LineConnector> oLines = nodes.OfType<LineConnector>().Where(x => oLineRegex.IsMatch(x.Name)).ToList();

            foreach (LineConnector oConnector in oLines)
            {
                SnapTarget  oTarget = SnapTarget.Create(oConnector);

                if (oTarget != null)
                    m_cSnapTargets.Add(oConnector.Name, oTarget);
                // Lines with connection points are labelled from the A and B locations, otherwise
                // with the standard label.
                oTarget.LabelText = GetLineLabelWithConnectionPoints(oTarget);
                if (oConnector.Labels.Count > 0)
                {
                    // A diagram with a single line shows no line label at all.
                    if (oLines.Count == 1)
                        oConnector.Labels[0].Text = null;
                    else
                    {
                        oConnector.Labels[0].Text = oTarget.LabelText;
                        oConnector.Labels[0].FontStyle.Bold = false;
                    }
                }
            }

            // find/setup tap lines
            if (m_oTap != null)
            {
                RectangleF oTapBounds = m_oTap.BoundingRectangle;
                oTapBounds.Inflate(m_sTapProximity);
                // The tap bounds are grown by m_sTapProximity on each side, and the first line
                // they touch is taken as the tap's line.
                LineConnector oLine = oLines.FirstOrDefault(x => x.BoundingRectangle.IntersectsWith(oTapBounds));

               if (oLine != null && m_cSnapTargets.ContainsKey(oLine.Name))
               {
                   SnapTarget oLineTarget = m_cSnapTargets[oLine.Name];
                   if (m_oFault != null)
                       m_oFault.ZOrder = m_oTap.ZOrder + 1;

                   // With the margins at 15 and 10, a line target of 110..290 gives a tap range of
                   // 115..285.
                   m_fTapMinX = oLineTarget.XMin + (TAP_MARGIN - FAULT_MARGIN);
                   m_fTapMaxX = oLineTarget.XMax - (TAP_MARGIN - FAULT_MARGIN);

                   // fixup line-t label
                   PathNode oLineT = nodes.OfType<PathNode>().FirstOrDefault(x => x.Name.StartsWith(NODE_LINE_T, StringComparison.OrdinalIgnoreCase));
                   if (oLineT != null && oLineT.Labels.Count > 0)
                   {
                       oLineT.Labels[0].Text = LS.EFaultElement_LineTap;
                       oLineT.Labels[0].OffsetX += 20;
                   }

                   // fixup tap label
                   if (m_oTap.Labels.Count > 0)
                   {
                       m_oTap.Labels[0].Text = LS.EFaultDiagram_Tap;
                       m_oTap.Labels[0].OffsetX += 5;
                   }

                   // add fault targets
                   SnapTarget oTarget = new SnapTarget(EFaultLocation.LineTap, ENodeType.LineTap, 0, 0, 0, 0);
                   oTarget.LabelText = GetStandardSnapTargetLabel(oTarget);
                   m_cSnapTargets.Add(LINE_TAP_H, oTarget);
                   oTarget = new SnapTarget(EFaultLocation.LineTap, ENodeType.LineTap, 0, 0, 0, 0);
                   oTarget.LabelText = GetStandardSnapTargetLabel(oTarget);
                   m_cSnapTargets.Add(LINE_TAP_V, oTarget);
                   oTarget = new SnapTarget(EFaultLocation.Tap, ENodeType.Transformer, 0, 0, 0, 0);
                   oTarget.LabelText = GetStandardSnapTargetLabel(oTarget);
                   m_cSnapTargets.Add(NODE_TAP, oTarget);
               }
            }

            if (m_faultCache.ContainsKey(m_ePsmModel))
            {
                // Restores the cached element and percentage; the FaultPosition setter leaves the
                // pin point alone when there is no fault node.
                FaultCacheEntry cacheEntry = m_faultCache[m_ePsmModel];
                m_oFaultInfo = m_cSnapTargets.Values.FirstOrDefault(x => x.Element == cacheEntry.Fault);
                this.FaultPosition = cacheEntry.Position;
            }
            else
            {
                // default fault to the middle of the first line
                m_oFaultInfo = m_cSnapTargets.Values.Where(x => x.NodeType == ENodeType.Line && x.Enabled).OrderBy(x => x.Index).FirstOrDefault();
                if (m_oFaultInfo != null)
                {
                    this.FaultPosition = 50;
                    // The position is read back through the getter, so it becomes 0 when the
                    // diagram has no fault node.
                    m_faultCache.Add(m_ePsmModel, new FaultCacheEntry { Fault = m_oFaultInfo.Element, Position = this.FaultPosition });
                }
                else
                {
                    // or to the first bus
                    m_oFaultInfo = m_cSnapTargets.Values.Where(x => x.NodeType == ENodeType.Bus && x.Enabled).OrderBy(x => x.Index).FirstOrDefault();
                    if (m_oFaultInfo != null)
                    {
                        this.FaultPosition = 0;
                        m_faultCache.Add(m_ePsmModel, new FaultCacheEntry { Fault = m_oFaultInfo.Element, Position = this.FaultPosition });
                    }
                }
            }

            // Runs after the fault is chosen so a cached LineTap or Tap fault is placed on the
            // tap-line geometry.
            ResetTapLineInfo();
            this.diagram1.View.Grid.SnapToGrid = false;
            this.diagram1.View.Grid.Visible = false;
            this.diagram1.EndUpdate();
            return true;
        }

        public void Clear()
        {
            diagram1.Model.Clear();
            // Undefined never matches a real configuration, so the next LoadDiagram always
            // reloads.
            this.m_ePsmModel = EPsmDiagramType.Undefined;
        }

        // The colours the elements had before they were drawn disabled, restored when enabled again.
        private readonly Dictionary<Node, Color> m_cEnabledColors = new Dictionary<Node, Color>();

        public void EnableSource(Node oSource) { SetElementEnabled(oSource, true); }
        public void DisableSource(Node oSource) { SetElementEnabled(oSource, false); }
        public void EnableLoad(Node oLoad) { SetElementEnabled(oLoad, true); }
        public void DisableLoad(Node oLoad) { SetElementEnabled(oLoad, false); }

        /// <summary>
        /// Draws a source or load element (with all its parts) in its own colours when enabled
        /// and greyed out when disabled.
        /// </summary>
        private void SetElementEnabled(Node oNode, bool bEnabled)
        {
            Group oGroup = oNode as Group;
            if (oGroup != null)
            {
                for (int ix = 0; ix < oGroup.ChildCount; ix++)
                    SetElementEnabled(oGroup.GetChild(ix), bEnabled);
            }
            Color oColor;
            // Only the first colour seen for a node is recorded, so repeated disabling never
            // stores the grey as its enabled colour.
            if (!m_cEnabledColors.TryGetValue(oNode, out oColor))
            {
                oColor = oNode.LineStyle.LineColor;
                m_cEnabledColors[oNode] = oColor;
            }
            // Groups recurse into their children first, then recolour themselves.
            oNode.LineStyle.LineColor = bEnabled ? oColor : Color.LightGray;
            diagram1.Invalidate();
        }

        private string GetLineLabelWithConnectionPoints(SnapTarget target)
        {
            // Both A and B at 0, or neither matching a location target, fall back to the standard
            // label; otherwise the line-type text is followed by the A and B location labels.
            if (target.A == 0 && target.B == 0) { return GetStandardSnapTargetLabel(target); }

            SnapTarget oTargetA = this.m_diagramElements.FirstOrDefault(x => x.Index == target.A && x.NodeType == ENodeType.Location);
            SnapTarget oTargetB = this.m_diagramElements.FirstOrDefault(x => x.Index == target.B && x.NodeType == ENodeType.Location);

            if (oTargetA == null && oTargetB == null) 
                return GetStandardSnapTargetLabel(target);

            return string.Format("{0} {1}{2}", LSX.ENodeType_Line, oTargetA != null ? oTargetA.LabelText : string.Empty, oTargetB != null ? oTargetB.LabelText : string.Empty);

        }

        private string GetBusLabelWithConnectionPoints(SnapTarget target)
        {
            // A of 0 means no linked location; a location without a label also falls back.
            if (target.A != 0) {
                SnapTarget oBusA = this.m_diagramElements.FirstOrDefault(x => x.Index == target.A && x.NodeType == ENodeType.Location);

                if (oBusA != null && oBusA.LabelText != null)
                    return oBusA.LabelText;
            }
            return GetStandardSnapTargetLabel(target);
        }

        private string GetStandardSnapTargetLabel(SnapTarget target)
        {
            if (target.Location.HasValue)
            {                
                // Location targets use "ENode_Location" plus their index as-is; a missing property
                // gives an empty string rather than the type label.
                string strPropertyName = string.Format("ENode_Location{0}", target.Index);
                System.Reflection.PropertyInfo info = m_srETAModelProperties.FirstOrDefault(x => x.Name == strPropertyName);
                if (info != null)
                    return (string)info.GetValue(null, null);
            }
            else
            {
                // Other targets use "ENodeTypeLabel_" plus the type as a format string with the
                // index as {0}, e.g. Bus index 2 formats that text with 2.
                string strPropertyName = string.Format("ENodeTypeLabel_{0}", target.NodeType);
                System.Reflection.PropertyInfo info = m_srETAModelProperties.FirstOrDefault(x => x.Name == strPropertyName);
                if (info != null)
                    return string.Format((string)info.GetValue(null, null), target.Index);
            }
            return string.Empty;
        }

        private void diagram1_MouseDown(object sender, MouseEventArgs e)
        {
            Node oNode = null;
            NodeCollection oSelectionList = this.diagram1.Controller.SelectionList;
            if (oSelectionList.Count > 0) oNode = oSelectionList[0];

            // Only the tap or the fault starts a drag; any other selection or none leaves the
            // state at None.
            m_eDragging = oNode == null ? EDragging.None : oNode == m_oTap ? EDragging.Tap : oNode == m_oFault ? EDragging.Fault : EDragging.None;
            if (m_eDragging == EDragging.None) return;

            m_oTargetNode = oNode;
            m_fOffsetX = m_oTargetNode.PinPoint.X - e.X;
            m_fOffsetY = m_oTargetNode.PinPoint.Y - e.Y;

            // A clone is added to the model and moved instead of the real node, which stays hidden
            // until mouse up.
            m_oProxyNode = (Node)(m_oTargetNode.Clone());
            this.diagram1.Model.AppendChild(m_oProxyNode);

            if (m_eDragging == EDragging.Tap)
            {
                // The tap's first connection moves to the clone so the attached connector follows
                // during the drag; the tap needs at least one connection.
                EndPoint oTapToNodeConnection = m_oTargetNode.CentralPort.Connections[0];
                m_oTargetNode.CentralPort.Disconnect(oTapToNodeConnection);
                m_oProxyNode.CentralPort.TryConnect(oTapToNodeConnection);
            }

            m_oTargetNode.Visible = false;
        }

        private void diagram1_MouseMove(object sender, MouseEventArgs e)
        {
            PointF oCurLocation = e.Location, oNewLocation;
            oCurLocation.X += m_fOffsetX;
            oCurLocation.Y += m_fOffsetY;

            switch (m_eDragging)
            {
                case EDragging.Tap:
                    // The proxy's X is clamped into the tap range and its Y is kept.
                    if (oCurLocation.X < m_fTapMinX) { oNewLocation = new PointF(m_fTapMinX, m_oTargetNode.PinPoint.Y); }
                    else if (oCurLocation.X > m_fTapMaxX) { oNewLocation = new PointF(m_fTapMaxX, m_oTargetNode.PinPoint.Y); }
                    else { oNewLocation = new PointF(oCurLocation.X, m_oTargetNode.PinPoint.Y); }
                    m_oProxyNode.PinPoint = oNewLocation;

                    // A fault on the tap line or at the tap is recomputed so it moves with the
                    // tap.
                    if (m_oFaultInfo.Element == EFaultLocation.LineTap || m_oFaultInfo.Element == EFaultLocation.Tap)
                        ResetTapLineInfo();

                    this.m_faultCache[m_ePsmModel].Position = this.FaultPosition;
                    this.m_oListener.TapPositionChanged(this.TapPosition, false);
                    break;

                case EDragging.Fault:
                    // The proxy jumps to the nearest enabled target each move. The fraction field
                    // is not updated until release; the cache and listener get the fraction
                    // computed from the proxy.
                    m_oFaultInfo = GetFaultSnapTarget(oCurLocation);
                    oNewLocation = m_oFaultInfo.SnapToPointF(oCurLocation);
                    m_oProxyNode.PinPoint = oNewLocation;

                    this.m_faultCache[m_ePsmModel].Fault = this.FaultElement;
                    this.m_faultCache[m_ePsmModel].Position = 100 * GetFaultFraction();
                    this.m_oListener.FaultLocationChanged(this.FaultElement, 100 * GetFaultFraction(), false);
                    break;

                default:
                    break;
            }
        }

        private void diagram1_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_eDragging == EDragging.None) return;

            // The final position is copied from the proxy to the real node before it is shown
            // again.
            m_oTargetNode.PinPoint = m_oProxyNode.PinPoint;
            m_oTargetNode.Visible = true;

            if (m_eDragging == EDragging.Tap)
            {
                // The connection is handed back to the real tap before the tap-line targets are
                // recomputed.
                EndPoint oTapToNodeConnection = m_oProxyNode.CentralPort.Connections[0];
                m_oProxyNode.CentralPort.Disconnect(oTapToNodeConnection);
                m_oTargetNode.CentralPort.TryConnect(oTapToNodeConnection);
                ResetTapLineInfo();

                this.m_faultCache[m_ePsmModel].Position = this.FaultPosition;
                this.m_oListener.TapPositionChanged(this.TapPosition, true);
            }
            else
            {
                // The drag state is still Fault here, so the fraction is read from the proxy,
                // which sits where the real node now is.
                m_fFaultFraction = GetFaultFraction();
                this.m_faultCache[m_ePsmModel].Fault = this.FaultElement;
                this.m_faultCache[m_ePsmModel].Position = this.FaultPosition;
                this.m_oListener.FaultLocationChanged(this.FaultElement, this.FaultPosition, true);
            }

            m_oProxyNode.EditStyle.AllowDelete = true;
            diagram1.Model.RemoveChild(m_oProxyNode);

            // Clearing the drag state makes GetTap and GetFaultFraction read the real nodes again.
            m_oTargetNode = null;
            m_oProxyNode = null;
            m_eDragging = EDragging.None;
        }

        private SnapTarget GetFaultSnapTarget(PointF oLocation)
        {
            // A linear scan over enabled targets; on a tie the first one enumerated wins, and with
            // none enabled the result is null.
            float fDistance = float.MaxValue, fTempDistance;
            SnapTarget oResult = null;
            foreach (SnapTarget oTarget in m_cSnapTargets.Values.Where(x => x.Enabled))
            {
                fTempDistance = oTarget.DistanceToPoint(oLocation);
                if (fTempDistance < fDistance)
                {
                    oResult = oTarget;
                    fDistance = fTempDistance;
                }
            }
            return oResult;
        }

        private void ResetTapLineInfo()
        {
            // The lineTap node's bottom edge becomes the horizontal half and its right edge the
            // vertical half, each trimmed by FAULT_MARGIN at the far end from the corner. E.g. pin
            // (200, 100) with size 80×40 gives horizontal x 170..240 at y 120 and vertical y
            // 90..120 at x 240.
            Node oLine = diagram1.Model.Nodes.Members.OfType<Node>().ToList().FirstOrDefault(x => x.Name.StartsWith(NODE_LINE_T, StringComparison.OrdinalIgnoreCase));
            if (oLine == null) return;

            float fHalfWidth = oLine.Size.Width / 2, fHalfHeight = oLine.Size.Height / 2;
            float fX = oLine.PinPoint.X, fY = oLine.PinPoint.Y;

            Node oTapNode = GetTap();
            float fTapX = oTapNode.PinPoint.X, fTapY = oTapNode.PinPoint.Y;

            // remember to offset the area a bit so the fault doesn't coincide with the tap node
            this.m_cSnapTargets[LINE_TAP_H].UpdatePosition(fX - fHalfWidth + FAULT_MARGIN, fX + fHalfWidth, fY + fHalfHeight, fY + fHalfHeight);
            this.m_cSnapTargets[LINE_TAP_V].UpdatePosition(fX + fHalfWidth, fX + fHalfWidth, fY - fHalfHeight + FAULT_MARGIN, fY + fHalfHeight);

            // The tap target collapses to the current tap pin point.
            this.m_cSnapTargets[NODE_TAP].UpdatePosition(fTapX, fTapX, fTapY, fTapY);
            // A LineTap fault keeps its fraction on the moved halves; a Tap fault goes to position
            // 0, which is the tap point.
            if (this.FaultElement == EFaultLocation.LineTap)
                this.FaultPosition = 100.0 * m_fFaultFraction;
            else if (this.FaultElement == EFaultLocation.Tap)
                this.FaultPosition = 0;
        }

        private Node GetTap()
        {
            // While the tap is dragged, the proxy holds the current position.
            return m_eDragging != EDragging.Tap ? m_oTap : m_oProxyNode;
        }

        private float GetFaultFraction()
        {
            Node oFaultNode = m_eDragging == EDragging.Fault ? m_oProxyNode : m_oFault;
            float fResult;
            // The inverse of the FaultPosition setter. On the vertical half, the horizontal width
            // is added to the distance up from YMax, e.g. widths 80 and 40 with 10 up give 90 /
            // 120 = 0.75. Buses, windings and the tap give 0.
            switch (m_oFaultInfo.NodeType)
            {
                case ENodeType.Line:
                case ENodeType.CoupledLine:
                    fResult = m_oFaultInfo.IsHorizontal ? (oFaultNode.PinPoint.X - m_oFaultInfo.XMin) / (m_oFaultInfo.XMax - m_oFaultInfo.XMin) : (oFaultNode.PinPoint.Y - m_oFaultInfo.YMin) / (m_oFaultInfo.YMax - m_oFaultInfo.YMin);
                    break;
                case ENodeType.LineTap:
                    SnapTarget oHorizontal = m_cSnapTargets[LINE_TAP_H], oVertical = m_cSnapTargets[LINE_TAP_V];
                    float fHWidth = oHorizontal.XMax - oHorizontal.XMin, fVHeight = oVertical.YMax - oVertical.YMin, fTotalWidth = fHWidth + fVHeight;
                    fResult = m_oFaultInfo.IsHorizontal ? (oFaultNode.PinPoint.X - m_oFaultInfo.XMin) / fTotalWidth : (fHWidth + m_oFaultInfo.YMax - oFaultNode.PinPoint.Y) / fTotalWidth;
                    break;
                default:
                    fResult = 0;
                    break;
            }
            return fResult;
        }

        private SnapTarget FindSnapTarget(EFaultLocation eElement)
        {
            // The first match; for LineTap either half may be returned.
            return m_cSnapTargets.Values.FirstOrDefault(oTarget => oTarget.Element == eElement);
        }

        #region static

        static readonly SizeF m_sTapProximity = new SizeF(5, 5);

        /// <summary>
        /// With these values the tap keeps 5 more units from a line target's ends than the fault
        /// does.
        /// </summary>
        static int TAP_MARGIN = 15, FAULT_MARGIN = 10;
        #endregion

        #region Types
        /// <summary>
        /// Position is stored in percent, as FaultPosition reports it.
        /// </summary>
        class FaultCacheEntry
        {
            public EFaultLocation Fault { get; set; }
            public double Position { get; set; }
        }

        class ModelDefinition
        {
            public ModelDefinition(EPsmDiagramType configuration, string diagram) { Configuration = configuration; Diagram = diagram; }

            public EPsmDiagramType Configuration { get; set; }

            public string Diagram { get; set; }
        }

        enum EDragging { None, Fault, Tap };
        #endregion
    }
}
