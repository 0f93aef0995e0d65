using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model.PSM;
using Syncfusion.Windows.Forms.Diagram;

namespace Obsaro.F6.UI {
	public class PsmDiagramPanel : UserControl {
		private static string[] s_asBUSES = { NODE_BUS1, NODE_BUS2, NODE_BUS3 };
		private static EFaultElement[] s_aeLOCATIONS = { EFaultElement.Bus1, EFaultElement.Bus2, EFaultElement.Bus3 };

		private const string NODE_TAP = "tap1";
		private const string NODE_FAULT = "fault1";
		private const string NODE_LINE_1 = "line1";
		private const string NODE_LINE_2 = "line2";
		private const string NODE_LINE_T = "lineTap";
		private const string NODE_LINE_A = "lineA";
		private const string NODE_LINE_B = "lineB";
		private const string NODE_LINE_C = "lineC";
		private const string NODE_LINE_D = "lineD";
		private const string NODE_LINE_E = "lineE";
		private const string NODE_RELAYA = "relayA";
		private const string NODE_RELAYB = "relayB";
		private const string NODE_RELAYC = "relayC";
		private const string NODE_RELAYD = "relayD";
		private const string NODE_RELAYE = "relayE";
		private const string NODE_SRC1 = "source1";
		private const string NODE_SRC2 = "source2";
		private const string NODE_SRC3 = "source3";
		private const string NODE_TIE1 = "tie1";
		private const string NODE_TIE2 = "tie2";
		private const string NODE_TIE3 = "tie3";
		private const string NODE_BUS1 = "bus1";
		private const string NODE_BUS2 = "bus2";
		private const string NODE_BUS3 = "bus3";

		private const string LINE_TAP_H = "lineET_H";
		private const string LINE_TAP_V = "lineET_V";

		private static int TAP_MARGIN = 15;
		private static int FAULT_MARGIN = 10;

		private IPowerModelDiagramListener m_oListener;
		private EPsmConfiguration m_ePsmModel;
		private Dictionary<string, SnapTarget> m_cSnapTargets = new Dictionary<string, SnapTarget>();
		private EDragging m_eDragging;

		private Node m_oTargetNode;
		private Node m_oProxyNode;
		private SnapTarget m_oFaultInfo;
		private Node m_oTap;
		private Node m_oFault;
		private float m_fFaultFraction;
		private float m_fOffsetX;
		private float m_fOffsetY;
		private float m_fTapMinX;
		private float m_fTapMaxX;

		private IContainer components;
		private Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram1;
		private Syncfusion.Windows.Forms.Diagram.Model model1;

		public PsmDiagramPanel( IPowerModelDiagramListener oListener ) {
			m_oListener = oListener;
			InitializeComponent();

			diagram1.MouseMove += new MouseEventHandler( diagram1_MouseMove );
			diagram1.MouseUp += new MouseEventHandler( diagram1_MouseUp );
			diagram1.MouseDown += new MouseEventHandler( diagram1_MouseDown );
		}

		public EPsmConfiguration PsmConfiguration {
			get { return m_ePsmModel; }
		}

		public EFaultElement FaultElement {
			get { return m_oFaultInfo.Element; }
			set {
				if ( value == FaultElement ) {
					return;
				}
				SnapTarget oTarget = FindSnapTarget( value );
				m_oFaultInfo = oTarget;
				FaultPosition = oTarget.IsBus ? 0 : FaultPosition;
			}
		}

		public double FaultPosition {
			get { return 100.0 * m_fFaultFraction; }
			set {
				m_fFaultFraction = (float)( value / 100.0 );
				switch ( m_oFaultInfo.Element ) {
				case EFaultElement.Line1:
				case EFaultElement.Line2:
					m_oFault.PinPoint = new PointF( m_oFaultInfo.XMin + ( m_oFaultInfo.XMax - m_oFaultInfo.XMin ) * m_fFaultFraction, m_oFaultInfo.YMin );
					break;
				case EFaultElement.LineTap: {
						SnapTarget oHorzTarget = m_cSnapTargets[ LINE_TAP_H ];
						SnapTarget oVertTarget = m_cSnapTargets[ LINE_TAP_V ];
						float fHorzLength = ( oHorzTarget.XMax - oHorzTarget.XMin );
						float fTotalLength = fHorzLength + ( oVertTarget.YMax - oVertTarget.YMin );
						float fLength = m_fFaultFraction * fTotalLength;
						if ( fLength <= fHorzLength ) {
							m_oFault.PinPoint = new PointF( oHorzTarget.XMin + fLength, oHorzTarget.YMin );
							m_oFaultInfo = oHorzTarget;
						}
						else {
							m_oFault.PinPoint = new PointF( oVertTarget.XMin, oVertTarget.YMax - ( fLength - fHorzLength ) );
							m_oFaultInfo = oVertTarget;
						}
					}
					break;
				default:
					m_oFault.PinPoint = new PointF( m_oFaultInfo.XMin, m_oFaultInfo.YMax );
					break;
				}
				diagram1.Refresh();
			}
		}

		public double TapPosition {
			get {
				Node oTap = GetTap();

				if ( oTap == null ) {
					return -1;
				}
				return ( 100.0 * ( oTap.PinPoint.X - m_fTapMinX ) ) / ( m_fTapMaxX - m_fTapMinX );
			}
			set {
				m_oTap.PinPoint = new PointF( m_fTapMinX + ( m_fTapMaxX - m_fTapMinX ) * (float)( value / 100.0 ), m_oTap.PinPoint.Y );
				ResetTapLineInfo();
				diagram1.Refresh();
			}
		}

		/// <summary>
		/// Draws the one-line diagram of the configuration: sources, buses, the lines between them, the tap
		/// with its line to the third bus, and the fault marker; then sets up the places the fault snaps to.
		/// Returns false (and clears the diagram) for a configuration that has no diagram.
		/// </summary>
		public bool LoadDiagram( EPsmConfiguration ePsmModel ) {
			bool bParallel = ePsmModel == EPsmConfiguration.ParallelLine || ePsmModel == EPsmConfiguration.ParallelLineTap;
			bool bTap = ePsmModel == EPsmConfiguration.SingleLineTap || ePsmModel == EPsmConfiguration.ParallelLineTap;
			if ( ePsmModel == EPsmConfiguration.Undefined || !Enum.IsDefined( typeof( EPsmConfiguration ), ePsmModel ) ) {
				Clear();
				m_ePsmModel = EPsmConfiguration.Undefined;
				return false;
			}

			diagram1.BeginUpdate();
			Clear();
			m_cSnapTargets.Clear();
			m_oTap = null;

			const float fLeftX = 70, fRightX = 450, fLine1Y = 80, fLine2Y = 40, fBusTop = 25, fBusBottom = 100;
			const float fTapBusX = 150, fTapBusY = 140;

			AddSource( NODE_SRC1, fLeftX - 45, ( fBusTop + fBusBottom ) / 2 );
			AddLine( NODE_TIE1, new PointF( fLeftX - 33, ( fBusTop + fBusBottom ) / 2 ), new PointF( fLeftX, ( fBusTop + fBusBottom ) / 2 ), 1F );
			AddBus( 0, fLeftX, fBusTop, fBusBottom );
			AddBus( 1, fRightX, fBusTop, fBusBottom );
			if ( ePsmModel != EPsmConfiguration.RadialLine ) {
				AddSource( NODE_SRC2, fRightX + 45, ( fBusTop + fBusBottom ) / 2 );
				AddLine( NODE_TIE2, new PointF( fRightX, ( fBusTop + fBusBottom ) / 2 ), new PointF( fRightX + 33, ( fBusTop + fBusBottom ) / 2 ), 1F );
			}

			AddLine( NODE_LINE_1, new PointF( fLeftX, fLine1Y ), new PointF( fRightX, fLine1Y ), 2F );
			m_cSnapTargets.Add( NODE_LINE_1, new SnapTarget( EFaultElement.Line1, fLeftX + FAULT_MARGIN, fRightX - FAULT_MARGIN, fLine1Y, fLine1Y, false ) );
			AddRelay( NODE_RELAYA, fLeftX + 18, fLine1Y );
			AddRelay( NODE_RELAYB, fRightX - 18, fLine1Y );
			if ( bParallel ) {
				AddLine( NODE_LINE_2, new PointF( fLeftX, fLine2Y ), new PointF( fRightX, fLine2Y ), 2F );
				m_cSnapTargets.Add( NODE_LINE_2, new SnapTarget( EFaultElement.Line2, fLeftX + FAULT_MARGIN, fRightX - FAULT_MARGIN, fLine2Y, fLine2Y, false ) );
				AddRelay( NODE_RELAYC, fLeftX + 18, fLine2Y );
				AddRelay( NODE_RELAYD, fRightX - 18, fLine2Y );
			}

			if ( bTap ) {
				// the tap sits on line 1; its line runs from the third bus across, then up to the tap, and
				// follows the tap when it is dragged
				m_fTapMinX = fLeftX + TAP_MARGIN;
				m_fTapMaxX = fRightX - TAP_MARGIN;
				m_oTap = new Ellipse( ( fLeftX + fRightX ) / 2 - 5, fLine1Y - 5, 10, 10 );
				m_oTap.Name = NODE_TAP;
				m_oTap.FillStyle.Color = Color.Black;
				m_oTap.ZOrder = 2;
				AddBus( 2, fTapBusX, fTapBusY - 15, fTapBusY + 15 );
				AddSource( NODE_SRC3, fTapBusX - 45, fTapBusY );
				AddLine( NODE_TIE3, new PointF( fTapBusX - 33, fTapBusY ), new PointF( fTapBusX, fTapBusY ), 1F );
				OrthogonalConnector oLineTap = new OrthogonalConnector( new PointF( fTapBusX, fTapBusY ), m_oTap.PinPoint );
				oLineTap.Name = NODE_LINE_T;
				oLineTap.LineStyle.LineWidth = 2F;
				m_oTap.CentralPort.TryConnect( oLineTap.HeadEndPoint );
				model1.AppendChild( oLineTap );
				model1.AppendChild( m_oTap );
				AddRelay( NODE_RELAYE, fTapBusX + 18, fTapBusY );
				m_cSnapTargets.Add( LINE_TAP_H, new SnapTarget( EFaultElement.LineTap, 0, 0, 0, 0, false ) );
				m_cSnapTargets.Add( LINE_TAP_V, new SnapTarget( EFaultElement.LineTap, 0, 0, 0, 0, false ) );
				m_cSnapTargets.Add( NODE_TAP, new SnapTarget( EFaultElement.Tap, 0, 0, 0, 0, true ) );
			}

			m_oFault = new Ellipse( 0, 0, 12, 12 );
			m_oFault.Name = NODE_FAULT;
			m_oFault.FillStyle.Color = Color.Red;
			m_oFault.LineStyle.LineColor = Color.DarkRed;
			m_oFault.ZOrder = 3;
			model1.AppendChild( m_oFault );

			foreach ( Node oNode in diagram1.Model.Nodes ) {
				oNode.EditStyle.AllowDelete = false;
				oNode.EditStyle.AllowChangeHeight = false;
				oNode.EditStyle.AllowChangeWidth = false;
				oNode.EditStyle.AllowRotate = false;
				oNode.EditStyle.AllowVertexEdit = false;
				oNode.EditStyle.DefaultHandleEditMode = HandleEditMode.None;
				// only the tap (sideways) and the fault can be picked up and moved
				bool bInteractive = oNode == m_oTap || oNode == m_oFault;
				oNode.EditStyle.Enabled = bInteractive;
				oNode.EditStyle.AllowSelect = bInteractive;
				oNode.EditStyle.AllowMoveX = bInteractive;
				oNode.EditStyle.AllowMoveY = oNode == m_oFault;
				if ( bInteractive ) {
					oNode.LineHitTestPadding *= 2;
				}
			}

			m_ePsmModel = ePsmModel;
			m_oFaultInfo = m_cSnapTargets[ NODE_LINE_1 ];
			if ( bTap ) {
				ResetTapLineInfo();
			}
			FaultPosition = 50;

			diagram1.View.Grid.SnapToGrid = false;
			diagram1.View.Grid.Visible = false;
			diagram1.EndUpdate();
			return true;
		}

		private void AddBus( int ixBus, float fX, float fTop, float fBottom ) {
			LineConnector oBus = new LineConnector( new PointF( fX, fTop ), new PointF( fX, fBottom ) );
			oBus.Name = s_asBUSES[ ixBus ];
			oBus.LineStyle.LineWidth = 5F;
			oBus.Labels.Add( new Syncfusion.Windows.Forms.Diagram.Label( oBus, F6Shared.Localizer.EnumString( typeof( EFaultElement ), s_aeLOCATIONS[ ixBus ] ) ) );
			model1.AppendChild( oBus );
			m_cSnapTargets.Add( s_asBUSES[ ixBus ], new SnapTarget( s_aeLOCATIONS[ ixBus ], fX, fX, fTop, fBottom, true ) );
		}

		private void AddLine( string sName, PointF oFrom, PointF oTo, float fWidth ) {
			LineConnector oLine = new LineConnector( oFrom, oTo );
			oLine.Name = sName;
			oLine.LineStyle.LineWidth = fWidth;
			model1.AppendChild( oLine );
		}

		private void AddSource( string sName, float fX, float fY ) {
			Ellipse oSource = new Ellipse( fX - 12, fY - 12, 24, 24 );
			oSource.Name = sName;
			oSource.FillStyle.Color = Color.LightSteelBlue;
			model1.AppendChild( oSource );
		}

		private void AddRelay( string sName, float fX, float fY ) {
			Ellipse oRelay = new Ellipse( fX - 4, fY - 4, 8, 8 );
			oRelay.Name = sName;
			oRelay.FillStyle.Color = Color.Gold;
			oRelay.ZOrder = 1;
			model1.AppendChild( oRelay );
		}

		public void Clear() {
			diagram1.Model.Clear();
		}

		private void diagram1_MouseDown( object sender, MouseEventArgs e ) {
			Node oSelectedNode = null;
			NodeCollection oSelection = diagram1.Controller.SelectionList;
			if ( oSelection.Count > 0 ) {
				oSelectedNode = oSelection[ 0 ];
			}
			m_eDragging = ( oSelectedNode == null ) ? EDragging.None : ( oSelectedNode == m_oTap ) ? EDragging.Tap : ( oSelectedNode == m_oFault ) ? EDragging.Fault : EDragging.None;

			if ( m_eDragging == EDragging.None ) {
				return;
			}

			m_oTargetNode = oSelectedNode;
			m_fOffsetX = m_oTargetNode.PinPoint.X - e.X;
			m_fOffsetY = m_oTargetNode.PinPoint.Y - e.Y;
			m_oProxyNode = (Node)m_oTargetNode.Clone();

			diagram1.Model.AppendChild( m_oProxyNode );
			if ( m_eDragging == EDragging.Tap ) {
				//	move tap connection to proxy
				EndPoint oConnection = m_oTargetNode.CentralPort.Connections[ 0 ];
				m_oTargetNode.CentralPort.Disconnect( oConnection );
				m_oProxyNode.CentralPort.TryConnect( oConnection );
			}

			m_oTargetNode.Visible = false;
		}

		private void diagram1_MouseMove( object sender, MouseEventArgs e ) {
			PointF oLocation;
			PointF oPoint = e.Location;

			oPoint.X += m_fOffsetX;
			oPoint.Y += m_fOffsetY;

			switch ( m_eDragging ) {
			case EDragging.Tap:
				if ( oPoint.X < m_fTapMinX ) {
					oLocation = new PointF( m_fTapMinX, m_oTargetNode.PinPoint.Y );
				}
				else if ( oPoint.X > m_fTapMaxX ) {
					oLocation = new PointF( m_fTapMaxX, m_oTargetNode.PinPoint.Y );
				}
				else {
					oLocation = new PointF( oPoint.X, m_oTargetNode.PinPoint.Y );
				}
				m_oProxyNode.PinPoint = oLocation;
				if ( m_oFaultInfo.Element == EFaultElement.LineTap || m_oFaultInfo.Element == EFaultElement.Tap ) {
					ResetTapLineInfo();
				}
				m_oListener.TapPositionChanged( TapPosition );
				break;

			case EDragging.Fault:
				m_oFaultInfo = GetFaultSnapTarget( oPoint );
				oLocation = m_oFaultInfo.SnapToPointF( oPoint );
				m_oProxyNode.PinPoint = oLocation;
				m_oListener.FaultLocationChanged( FaultElement, 100.0*GetFaultFraction(), false );
				break;
			}
		}

		private void diagram1_MouseUp( object sender, MouseEventArgs e ) {
			if ( m_eDragging == EDragging.None ) {
				return;
			}

			m_oTargetNode.PinPoint = m_oProxyNode.PinPoint;
			m_oTargetNode.Visible = true;

			if ( m_eDragging == EDragging.Tap ) {
				//	move tap connection back from proxy
				EndPoint oConnection = m_oProxyNode.CentralPort.Connections[ 0 ];
				m_oProxyNode.CentralPort.Disconnect( oConnection );
				m_oTargetNode.CentralPort.TryConnect( oConnection );

				ResetTapLineInfo();
				m_oListener.TapPositionChanged( TapPosition );
			}
			else {
				m_fFaultFraction = GetFaultFraction();
				m_oListener.FaultLocationChanged( FaultElement, FaultPosition, true );
			}

			m_oProxyNode.EditStyle.AllowDelete = true;
			diagram1.Model.RemoveChild( m_oProxyNode );
			m_oTargetNode = null;
			m_oProxyNode = null;
			m_eDragging = EDragging.None;
		}

		private SnapTarget GetFaultSnapTarget( PointF oLocation ) {
			SnapTarget oBestTarget = null;
			float fDistance = Single.MaxValue;
			foreach ( SnapTarget oSnapTarget in m_cSnapTargets.Values ) {
				float fTargetDist = oSnapTarget.DistanceToPoint( oLocation );
				if ( fTargetDist < fDistance ) {
					oBestTarget = oSnapTarget;
					fDistance = fTargetDist;
				}
			}
			return oBestTarget;
		}

		private void ResetTapLineInfo() {
			Node oLine = diagram1.Model.Nodes[ NODE_LINE_T ];
			float fHalfL = oLine.Size.Width / 2;
			float fHalfH = oLine.Size.Height / 2;
			float fLineX = oLine.PinPoint.X;
			float fLineY = oLine.PinPoint.Y;

			Node oTap = GetTap();
			float fTapX = oTap.PinPoint.X;
			float fTapY = oTap.PinPoint.Y;

			m_cSnapTargets[ LINE_TAP_H ].UpdatePosition( fLineX - fHalfL + FAULT_MARGIN, fLineX + fHalfL, fLineY + fHalfH, fLineY + fHalfH );
			m_cSnapTargets[ LINE_TAP_V ].UpdatePosition( fLineX + fHalfL, fLineX + fHalfL, fLineY - fHalfH + FAULT_MARGIN, fLineY + fHalfH );
			m_cSnapTargets[ NODE_TAP ].UpdatePosition( fTapX, fTapX, fTapY, fTapY );

			if ( FaultElement == EFaultElement.LineTap ) {
				FaultPosition = 100 * m_fFaultFraction;
			}
			else if ( FaultElement == EFaultElement.Tap ) {
				FaultPosition = 0;
			}
		}

		private Node GetTap() {
			return ( m_eDragging == EDragging.Tap ) ? m_oProxyNode : m_oTap;
		}

		private float GetFaultFraction() {
			Node oFault = m_eDragging == EDragging.Fault ? m_oProxyNode : m_oFault;

			switch ( m_oFaultInfo.Element ) {
			case EFaultElement.Line1:
			case EFaultElement.Line2:
				return ( oFault.PinPoint.X - m_oFaultInfo.XMin ) / ( m_oFaultInfo.XMax - m_oFaultInfo.XMin );

			case EFaultElement.LineTap: {
					SnapTarget oHorzTarget = m_cSnapTargets[ LINE_TAP_H ];
					SnapTarget oVertTarget = m_cSnapTargets[ LINE_TAP_V ];
					float fHorzLength = ( oHorzTarget.XMax - oHorzTarget.XMin );
					float fTotalLength = fHorzLength + ( oVertTarget.YMax - oVertTarget.YMin );
					if ( m_oFaultInfo.IsHorizontal ) {
						return ( oFault.PinPoint.X - m_oFaultInfo.XMin ) / fTotalLength;
					}
					else {
						return ( fHorzLength + ( m_oFaultInfo.YMax - oFault.PinPoint.Y ) ) / fTotalLength;
					}
				}

			default:
				return 0;
			}
		}

		private SnapTarget FindSnapTarget( EFaultElement eElement ) {
			foreach ( SnapTarget oTarget in m_cSnapTargets.Values ) {
				if ( oTarget.Element == eElement ) {
					return oTarget;
				}
			}
			return null;
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			components = new Container();
			ComponentResourceManager oResources = new ComponentResourceManager( typeof( PsmDiagramPanel ) );
			diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram( components );
			model1 = new Syncfusion.Windows.Forms.Diagram.Model( components );
			( (ISupportInitialize)diagram1 ).BeginInit();
			( (ISupportInitialize)model1 ).BeginInit();
			SuspendLayout();

			diagram1.BorderStyle = BorderStyle.FixedSingle;
			diagram1.Controller.PasteOffset = new SizeF( 10F, 10F );
			diagram1.DefaultContextMenuEnabled = false;
			diagram1.Dock = DockStyle.Fill;
			diagram1.LayoutManager = null;
			diagram1.Location = new Point( 0, 0 );
			diagram1.Model = model1;
			diagram1.Name = "diagram1";
			diagram1.ScrollVirtualBounds = (RectangleF)oResources.GetObject( "diagram1.ScrollVirtualBounds" );
			diagram1.Size = new Size( 648, 386 );
			diagram1.SmartSizeBox = false;
			diagram1.TabIndex = 0;
			diagram1.Text = "diagram1";
			diagram1.View.BackgroundColor = Color.AliceBlue;
			diagram1.View.ClientRectangle = new Rectangle( 0, 0, 0, 0 );
			diagram1.View.Controller = diagram1.Controller;
			diagram1.View.Grid.MinPixelSpacing = 4F;
			diagram1.View.Grid.Visible = false;
			diagram1.View.ScrollVirtualBounds = (RectangleF)oResources.GetObject( "resource.ScrollVirtualBounds" );

			model1.BackgroundStyle.PathBrushStyle = PathGradientBrushStyle.RectangleCenter;
			model1.DocumentScale.DisplayName = "No Scale";
			model1.DocumentScale.Height = 1F;
			model1.DocumentScale.Width = 1F;
			model1.DocumentSize.Height = 1169F;
			model1.DocumentSize.Width = 827F;
			model1.LineStyle.DashPattern = null;
			model1.LineStyle.LineColor = Color.Black;
			model1.LogicalSize = new SizeF( 827F, 1169F );
			model1.ShadowStyle.Color = Color.DimGray;
			model1.ShadowStyle.ColorAlphaFactor = 255;
			model1.ShadowStyle.ForeColor = Color.DimGray;
			model1.ShadowStyle.ForeColorAlphaFactor = 255;

			Controls.Add( diagram1 );
			Name = "PsmDiagramPanel";
			Size = new Size( 648, 386 );
			( (ISupportInitialize)diagram1 ).EndInit();
			( (ISupportInitialize)model1 ).EndInit();
			ResumeLayout( false );
		}

		private class SnapTarget {
			internal EFaultElement Element;

			internal bool IsBus;
			internal bool IsHorizontal;
			internal float XMin;
			internal float XMax;
			internal float YMin;
			internal float YMax;

			internal SnapTarget( EFaultElement eElement, float fXMin, float fXMax, float fYMin, float fYMax, bool bIsBus ) {
				Element = eElement;
				UpdatePosition( fXMin, fXMax, fYMin, fYMax );
				IsBus = bIsBus;
			}

			internal void UpdatePosition( float fXMin, float fXMax, float fYMin, float fYMax ) {
				XMin = fXMin;
				XMax = fXMax;
				YMin = fYMin;
				YMax = fYMax;
				IsHorizontal = ( fYMin == fYMax );
			}

			internal float DistanceToPoint( PointF oPoint ) {
				float dx, dy;

				if ( IsHorizontal ) {
					dy = oPoint.Y - YMin;
					if ( oPoint.X > XMax ) {
						dx = oPoint.X - XMax;
					}
					else if ( oPoint.X >= XMin ) {
						return (float)System.Math.Abs( dy );
					}
					else {
						dx = oPoint.X - XMin;
					}
				}
				else {
					dx = oPoint.X - XMin;
					if ( oPoint.Y > YMax ) {
						dy = oPoint.Y - YMax;
					}
					else if ( oPoint.Y >= YMin ) {
						return (float)System.Math.Abs( dx );
					}
					else {
						dy = oPoint.Y - YMin;
					}
				}

				return (float)System.Math.Sqrt( dx * dx + dy * dy );
			}

			internal PointF SnapToPointF( PointF oPoint ) {
				if ( IsBus ) {
					return new PointF( XMin, YMax );
				}

				float x = System.Math.Min( System.Math.Max( oPoint.X, XMin ), XMax );
				float y = System.Math.Min( System.Math.Max( oPoint.Y, YMin ), YMax );
				return new PointF( x, y );
			}

			public override string ToString() {
				return string.Format( "{0}, {1}, {2}  {3}, {4}", Element, XMin, YMin, XMax, YMax );
			}
		}

		private enum EDragging {
			None,
			Fault,
			Tap
		}
	}
}
