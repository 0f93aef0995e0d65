/*
 * Shows the phasors for one point of a differential relay test in a Windows Forms dialog. The
 * constructor reads the point's bias and differential values and builds the controls, and then
 * UpdateAll draws the first view. UpdateAll passes those two values, the point index and the fault
 * type to the test's GetPhasorValues and draws the currents it returns. A three-phase relay gets a
 * phasor plot of either relay or differential currents plus a two-winding table. A single-phase
 * relay gets a diagram whose text nodes are filled in. ResyncToModel reloads the values from the
 * model, DrawPhasor takes values pushed by a caller, and both end in UpdateAll.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// The dispatcher passed to the constructor is cast to F6Dispatcher in ResyncToModel and in the
    /// radio button handler, so it must be one. The bias and differential fields hold whatever was
    /// loaded or pushed last.
    /// </summary>
    public class DifferentialPhasor : ResyncFormBase
    {

        #region Differential Members ------------------------------------------------------------
        /// <summary>
        /// The currents from the last UpdateAll. Position i belongs to oSources[i], and UpdateGrid
        /// reads positions 0 to 5.
        /// </summary>
        DoubleVector[] oTestCurrents;
        /// <summary>
        /// The test's current sources, rebuilt by every UpdateAll.
        /// </summary>
        List<Source> oSources;
        /// <summary>
        /// The bias value passed as the first argument to GetPhasorValues.
        /// </summary>
        double m_dIbaisIpIs;
        /// <summary>
        /// The differential value passed as the second argument to GetPhasorValues.
        /// </summary>
        double m_dIdiffIpIs;
        /// <summary>
        /// The constructor overwrites -1 with the given index; ResyncToModel skips any index
        /// outside the test point list.
        /// </summary>
        int m_ixCurrentPoint = -1;
        /// <summary>
        /// The fault type forwarded to GetPhasorValues; changing it takes effect at the next
        /// UpdateAll.
        /// </summary>
        EFaultType m_eSelectedFaultType;
        F6tDifferentialTest m_oTest;

        /// <summary>
        /// Column indices into grid3PhCurrents: PRI and SEC are the current label columns, followed
        /// by magnitude and angle for each winding.
        /// </summary>
        private const int HD2 = 1;
        private const int HD3 = 2;
        private const int PRI = 1;
        private const int SEC = 4;
        private const int PSWI = 1;
        /// <summary>
        /// PSWM and PSWA are the primary magnitude and angle columns, and SSWM and SSWA the
        /// secondary ones. They match the header captions set in row 2 by InitializeLiterals.
        /// </summary>
        private const int PSWM = 2;
        private const int PSWA = 3;
        private const int SSWI = 4;
        private const int SSWM = 5;
        private const int SSWA = 6;

        public DifferentialPhasor(DispatcherBase oDispatcher, F6tDifferentialTest oTest, int iSelectedTestPointIndex, EFaultType eSelectedFaultType)
            : base(oDispatcher)
        {
            m_oTest = oTest;
            m_ixCurrentPoint = iSelectedTestPointIndex;
            m_eSelectedFaultType = eSelectedFaultType;

            // The initial point index is trusted here without the range check ResyncToModel
            // applies, so it must be a valid test point.
            m_dIbaisIpIs = oTest.TestPoints[iSelectedTestPointIndex].IbiasIpIs.CurrentValue;
            // Same selection of the differential value as ResyncToModel: IdiffIs for differential
            // time tests, otherwise the expected value.
            m_dIdiffIpIs = m_oTest.IsDifferentialTime ? m_oTest.TestPoints[m_ixCurrentPoint].IdiffIs.CurrentValue : oTest.TestPoints[iSelectedTestPointIndex].Expected.Value.CurrentValue;

            // Order matters: controls must exist before literals and events, events are hooked
            // before Initialize sets the check box, and the first draw runs last with no live test
            // values.
            InitializeComponent();
            InitializeLiterals();
            HookEvents();
            Initialize();
            UpdateAll(false);
        }

        /// <summary>
        /// The setter does not redraw. The new index is range-checked and used at the next
        /// ResyncToModel, and it is also used unchecked by a radio button redraw.
        /// </summary>
        public int SelectedTestPointIndex
        {
            get { return m_ixCurrentPoint; }
            set { m_ixCurrentPoint = value; }
        }
        /// <summary>
        /// The setter does not redraw; the value is picked up by the next UpdateAll.
        /// </summary>
        public EFaultType SelectedFaultType
        {
            get { return m_eSelectedFaultType; }
            set { m_eSelectedFaultType = value; }
        }

        protected override void ResyncToModel()
        {
            // An index outside the test point list, such as the initial -1 or a point removed from
            // the model, leaves the display as it is rather than throwing.
            if (m_ixCurrentPoint < 0  ||  m_ixCurrentPoint >= m_oTest.TestPoints.Count)
                return;

            m_dIbaisIpIs = m_oTest.TestPoints[m_ixCurrentPoint].IbiasIpIs.CurrentValue;
            // For a differential time test the differential value comes from the point's IdiffIs;
            // otherwise the expected value is used. This must match the rule in the constructor.
            m_dIdiffIpIs = m_oTest.IsDifferentialTime ? m_oTest.TestPoints[m_ixCurrentPoint].IdiffIs.CurrentValue : m_oTest.TestPoints[m_ixCurrentPoint].Expected.Value.CurrentValue;
            // The running-test flag is passed so the phasors reflect live test values while the
            // dispatcher is running a test.
            UpdateAll(((F6Dispatcher)m_oDispatcher).RunningTest);
        }

        /// <summary>
        /// Has the same signature as DrawPhasor, so BeginInvoke can call DrawPhasor again on the UI
        /// thread with the same two arguments.
        /// </summary>
        delegate void DrawPhasorsDelegate(double dX, double dY);
        /// <summary>
        /// dX becomes the bias value and dY the differential value. For example, DrawPhasor(0.5,
        /// 0.3) redraws with bias 0.5 and differential 0.3. The run-test flag is always true on
        /// this path, whatever the dispatcher's state.
        /// </summary>
        public void DrawPhasor(double dX, double dY)
        {
            // Callers may run on a worker thread during a test, so the call is re-posted to the UI
            // thread before any control is touched. BeginInvoke returns at once, without waiting
            // for the redraw.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DrawPhasorsDelegate(DrawPhasor), dX, dY);
                return;
            }

            // The values passed in replace the test point's bias and differential values until the
            // next resync reloads them from the model.
            m_dIbaisIpIs = dX;
            m_dIdiffIpIs = dY;
            UpdateAll(true);
        }
        #endregion Super

        #region Private ---------------------------------------------------------------------
        /// <summary>
        /// Called only from Initialize for relays that are not three-phase. It caches the text
        /// nodes that UpdateSinglePhaseCurrents fills.
        /// </summary>
        private void LoadDiagram()
        {
            // BeginUpdate and EndUpdate bracket the load and the node lookups, so the view is not
            // redrawn part way through.
            this.diagram1.BeginUpdate();

            // The node names below must exist in this embedded diagram resource; a missing name
            // makes the cast fail or leaves a null node that UpdateSinglePhaseCurrents later
            // writes to.
            diagram1.LoadBinary(typeof(DifferentialPhasor).Assembly.GetManifestResourceStream("Obsaro.F6.Resources.Differential_SinglePhaseTest.edd"));

            // Kept in a field only so the named nodes below can be looked up.
            m_cDiagramNodes = diagram1.Model.Nodes;

            m_oIbias = (TextNode)m_cDiagramNodes["txtIbias"];
            m_oIdiff = (TextNode)m_cDiagramNodes["txtIdiff"];

            m_oIp = (TextNode)m_cDiagramNodes["txtIp"];
            m_oIs = (TextNode)m_cDiagramNodes["txtIs"];

            m_oIp1Mag = (TextNode)m_cDiagramNodes["txtIp1Mag"];
            m_oIp1Ang = (TextNode)m_cDiagramNodes["txtIp1Ang"];
            m_oIs1Mag = (TextNode)m_cDiagramNodes["txtIs1Mag"];
            m_oIs1ANg = (TextNode)m_cDiagramNodes["txtIs1Ang"];

            m_oPriRc = (TextNode)m_cDiagramNodes["txtPriRc"];
            m_oPriTap = (TextNode)m_cDiagramNodes["txtPriTap"];
            m_oSecRC = (TextNode)m_cDiagramNodes["txtSecRC"];
            m_oSecTap = (TextNode)m_cDiagramNodes["txtSecTap"];

            // Set after LoadBinary so that they apply to the loaded view.
            diagram1.View.Grid.SnapToGrid = false;
            diagram1.View.Grid.Visible = false;

            this.diagram1.EndUpdate();
        }

        /// <summary>
        /// bIsRunTest is forwarded to GetPhasorValues. The constructor passes false, ResyncToModel
        /// and the radio handler pass the dispatcher's RunningTest, and DrawPhasor passes true.
        /// </summary>
        private void UpdateAll(bool bIsRunTest)
        {
            List<SignalVector> cVector = new List<SignalVector>();
            List<Color> cColor = new List<Color>();
            DoubleVector[] oDiffCurrents = new DoubleVector[4];
            // GetPhasorValues fills oDiffCurrents in place as well as returning the test currents,
            // so oDiffCurrents must be read only after this call.
            oTestCurrents = m_oTest.GetPhasorValues(m_dIbaisIpIs, m_dIdiffIpIs, m_ixCurrentPoint, oDiffCurrents, m_eSelectedFaultType, bIsRunTest);
            // Only current sources are kept, so list position i matches oTestCurrents[i] for the
            // relay phasors and the grid.
            oSources = m_oTest.Sources.Where(x => !x.IsVoltageSource).ToList();

            // The phasor is cleared and rebuilt on every update, so signals from an earlier point
            // or view never remain.
            phasor1.ClearSignals();    
            cVector.Clear();
            cColor.Clear();

            // A three-phase relay fills the table and, depending on the radio buttons, plots
            // differential or relay currents. Any other relay writes to the diagram nodes, which
            // need LoadDiagram to have run, and always plots differential currents.
            if (m_oTest.GetRelayType == EPhases.ThreePhase)
            {
                UpdateGrid(oSources, oTestCurrents);
                if (rbDiffCurrents.Checked)
                {
                    UpdateDiffCurrents(oDiffCurrents, cVector, cColor);
                }
                else
                {
                    UpdateRelayCurrents(oTestCurrents, cVector, cColor);
                }         
            }
            else
            {
                UpdateSinglePhaseCurrents(oTestCurrents, oDiffCurrents);
                UpdateDiffCurrents(oDiffCurrents, cVector, cColor);
            }
            // Vectors and colours are added in step, so cVector[i] is drawn in cColor[i].
            phasor1.SetVectorInfo(cVector, cColor);
        }

        /// <summary>
        /// Appends three vectors, all green. For example, i = 2 reads oDiffCurrents[2] and labels
        /// it Ip.
        /// </summary>
        private void UpdateDiffCurrents(DoubleVector[] oDiffCurrents, List<SignalVector> cVector, List<Color> cColor)
        {
            // Index 0 of oDiffCurrents is the bias current, which has no phasor, so only Idiff, Ip
            // and Is (indices 1 to 3) are drawn. The array must hold four entries, as UpdateAll
            // allocates.
            for (int i = 1; i < 4; i++)
            {
                SignalVector vector = new SignalVector();   //differential currents
                vector.Label = i == 1 ? "Idiff" : i == 2 ? "Ip" : "Is";
                vector.Amplitude = oDiffCurrents[i].Magnitude;
                vector.Phase_deg = oDiffCurrents[i].Angle;
                cVector.Add(vector);
                Color col = Color.Green;
                cColor.Add(col);
            }
        }

        /// <summary>
        /// Adds one vector for each current source, so oTestCurrents must hold at least
        /// oSources.Count entries. A seventh source would also default to red.
        /// </summary>
        private void UpdateRelayCurrents(DoubleVector[] oTestCurrents, List<SignalVector> cVector, List<Color> cColor)
        {
            for (int i = 0; i < oSources.Count; i++)
            {
                Source oSource = oSources[i];
                SignalVector vector = new SignalVector();   //relay currents
                
                // The plot label is the source's channel ID, which is the same text UpdateGrid
                // writes into the table.
                vector.Label = oSource.ChannelID;
                vector.Amplitude = oTestCurrents[i].Magnitude;
                vector.Phase_deg = oTestCurrents[i].Angle;
                cVector.Add(vector);
                Color col;
                // Colour repeats every three sources, so phase A, B and C of each winding share
                // red, yellow and blue. Index 0 and 3 fall to the default.
                switch (i)
                {
                    case 2:         //current IC
                    case 5:
                        col = Color.Blue;
                        break;
                    case 1:
                    case 4:
                        col = Color.Yellow;
                        break;
                    default:
                        col = Color.Red;
                        break;
                }

                cColor.Add(col);
            }
        }

        /// <summary>
        /// Rounds magnitudes to three decimals and angles to two. For example, a magnitude of
        /// 1.23456 shows as "Ip = 1.235". It needs at least four differential entries and two test
        /// currents.
        /// </summary>
        private void UpdateSinglePhaseCurrents(DoubleVector[] oTestParameters, DoubleVector[] oDiffCurrents)
        {         
            // Indices 0 to 3 of oDiffCurrents are bias, differential, primary and secondary; only
            // the differential value also shows an angle.
            m_oIbias.Text = "Ibias = " + Math.Round(oDiffCurrents[0].Magnitude, 3);
            m_oIdiff.Text = "Idiff = " + Math.Round(oDiffCurrents[1].Magnitude, 3) + " / " + Math.Round(oDiffCurrents[1].Angle,2) + " °";
            m_oIp.Text = "Ip = " + Math.Round(oDiffCurrents[2].Magnitude, 3);
            m_oIs.Text = "Is = " + Math.Round(oDiffCurrents[3].Magnitude, 3);         
            
            // For single phase, test current 0 feeds the primary winding and 1 the secondary
            // winding.
            m_oIp1Mag.Text = Math.Round(oTestParameters[0].Magnitude, 3) + " A ";
            m_oIp1Ang.Text = Math.Round(oTestParameters[0].Angle, 2) + " °";
            m_oIs1Mag.Text = Math.Round(oTestParameters[1].Magnitude, 3) + " A ";
            m_oIs1ANg.Text = Math.Round(oTestParameters[1].Angle, 2) + " °";

            // The correction factor is shown to six decimals, more than the currents, so small
            // ratio differences stay visible.
            m_oPriRc.Text = "R.C = " + Math.Round(m_oTest.PrimarySideCompSetting.CorrectionFactor, 6);
            m_oPriTap.Text = "Tap = " + Math.Round(m_oTest.PrimarySideCompSetting.TapSettingSecondary, 3);

            m_oSecRC.Text = "R.C = " + Math.Round(m_oTest.SecondarySideCompSetting.CorrectionFactor, 6);
            m_oSecTap.Text = "Tap = " + Math.Round(m_oTest.SecondarySideCompSetting.TapSettingSecondary, 3);
        }

        /// <summary>
        /// Writes the labels first and then the values, all inside one BeginUpdate and EndUpdate.
        /// </summary>
        private void UpdateGrid(List<Source> oSources, DoubleVector[] oTestCurrents)
        {
            this.grid3PhCurrents.BeginUpdate();

            // Rows 1 and 2 are the merged winding headers and the column captions set in
            // InitializeLiterals, so data starts at row 3.
            int i = 3;

            for (int t = 0; t < oSources.Count; t++)
            {
                Source oSource = oSources[t];
                // The row cycles 3,4,5 and then wraps, so the first three sources label the
                // primary Current column and the next three the same rows under the secondary
                // column. Sources past the sixth overwrite earlier labels.
                grid3PhCurrents.SetCellValue(i, t < 3 ? PRI : SEC, oSource.ChannelID);
                i++;
                if (i == 6)
                    i = 3;
            }

            // Assumes at least six test currents. Row t shows current t-3 under the primary
            // winding and current t under the secondary, so row 4 shows currents 1 and 4.
            for (int t = 3; t < 6; t++) //start at current IA
            {    
                grid3PhCurrents.SetCellValue(t, PSWM, Math.Round(oTestCurrents[t - 3].Magnitude, 3));
                grid3PhCurrents.SetCellValue(t, PSWA, Math.Round(oTestCurrents[t - 3].Angle, 2));
                grid3PhCurrents.SetCellValue(t, SSWM, Math.Round(oTestCurrents[t].Magnitude, 3));
                grid3PhCurrents.SetCellValue(t, SSWA, Math.Round(oTestCurrents[t].Angle, 2));
             
                // Columns 1 to 6 cover both winding blocks; every data cell is made read-only so
                // the table only displays values.
                for (int f = 1; f < 7; f++)
                {
                    grid3PhCurrents.SetCellReadOnly(t, f, true);
                }
            }

            // Refresh repaints the grid once all the new values are in place.
            this.grid3PhCurrents.EndUpdate();
            grid3PhCurrents.Refresh();
        }

        /// <summary>
        /// Both radio buttons share one handler, because either one changing means the plot must
        /// switch. The check box only resizes the form.
        /// </summary>
        private void HookEvents()
        {
            chkShowTable.CheckedChanged += new EventHandler(chkShowTable_CheckedChanged);
            rbDiffCurrents.CheckedChanged += new EventHandler(rbRelayCurrrents_CheckedChanged);
            rbRelayCurrrents.CheckedChanged += new EventHandler(rbRelayCurrrents_CheckedChanged);
            btClose.Click += new EventHandler(btClose_Click);
        }

        /// <summary>
        /// The designer enables dragging; it is switched off here so the plotted phasors cannot be
        /// moved.
        /// </summary>
        private void Initialize()
        {
            phasor1.DragEnabled = false;

            if (m_oTest.GetRelayType == EPhases.ThreePhase)
            {
                ShowControls(true);
                // Setting the check box raises CheckedChanged, hooked earlier in the constructor,
                // which sizes the form for the table.
                chkShowTable.Checked = true;
                // The table panel is moved from its designer position to below the phasor plot.
                pnl3PhCurrents.Left = 15;
                pnl3PhCurrents.Top = 250;
                phasor1.Left = 150;
            }
            else
            {
                ShowControls(false);
                phasor1.Left = 150;
                // The diagram nodes are only loaded for single-phase relays; the three-phase path
                // never touches them, so they stay null there.
                this.LoadDiagram();              
            }
        }

        /// <summary>
        /// true shows the three-phase controls and hides the diagram panel; false does the reverse.
        /// </summary>
        private void ShowControls(bool bStatus)
        {
            pnlDiagram.Visible = !bStatus;        
            rbDiffCurrents.Visible = rbRelayCurrrents.Visible = chkShowTable.Visible = pnl3PhCurrents.Visible = bStatus;
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings. Row 1 columns 1 and 4
        /// head the covered ranges 1 to 3 and 4 to 6, so each caption spans one winding block.
        /// </summary>
        private void InitializeLiterals()
        {
            this.btClose.Text = SR.BtnClose;
            chkShowTable.Text = Obsaro.F6.LocalizedStrings.SR.Phasor_ShowTable;
            rbDiffCurrents.Text = Obsaro.F6.LocalizedStrings.SR.Phasor_DiffCurr;
            rbRelayCurrrents.Text = Obsaro.F6.LocalizedStrings.SR.Phasor_RelayCurr;

            grid3PhCurrents[1, 1].Text = Obsaro.F6.LocalizedStrings.SR.Phasor_PriWind;
            grid3PhCurrents[1, 4].Text = Obsaro.F6.LocalizedStrings.SR.Phasor_SecWind;
            grid3PhCurrents[2, 1].Text = Obsaro.F6.LocalizedStrings.SR.Phasor_Current;
            grid3PhCurrents[2, 2].Text = Obsaro.F6.LocalizedStrings.SR.Vector_Mag;
            grid3PhCurrents[2, 3].Text = Obsaro.F6.LocalizedStrings.SR.Vector_Angle;
            grid3PhCurrents[2, 4].Text = Obsaro.F6.LocalizedStrings.SR.Phasor_Current;
            grid3PhCurrents[2, 5].Text = Obsaro.F6.LocalizedStrings.SR.Vector_Mag;
            grid3PhCurrents[2, 6].Text = Obsaro.F6.LocalizedStrings.SR.Vector_Angle;  
        }
        #endregion Private
       
        #region Events --------------------------------------------------------------------------
        /// <summary>
        /// The height changes only when the check box changes, and Initialize sets it only for
        /// three-phase relays.
        /// </summary>
        private void chkShowTable_CheckedChanged(object sender, EventArgs e)
        {
            // 500 leaves room for the table below the phasor; 270 shows only the phasor and
            // options. The designer caps the height at 504.
            if(chkShowTable.Checked)
                this.Height = 500;
            else
                this.Height = 270;
        }

        /// <summary>
        /// Redraws with the current point and fault type, so property changes made since the last
        /// draw appear here too.
        /// </summary>
        private void rbRelayCurrrents_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged when the choice switches, one unchecking and
            // one checking. The check skips the moment neither is set, though a switch can still
            // redraw twice.
            if (rbDiffCurrents.Checked || rbRelayCurrrents.Checked)
                UpdateAll(((F6Dispatcher)m_oDispatcher).RunningTest);
        }

        /// <summary>
        /// Closing the form disposes it through the usual Windows Forms path, which runs Dispose
        /// below.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion Events
      
        #region Windows Form Designer generated code

        /// <summary>
        /// The diagram and model were created with the components container, so disposing it
        /// releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 and column 0 of the grid are hidden, and RowCount 5 leaves two header rows plus
        /// data rows 3 to 5, the three rows UpdateGrid fills. Column 1 is covered over 1 to 3 and
        /// column 4 over 4 to 6 in the first header row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Diagram.Binding binding1 = new Syncfusion.Windows.Forms.Diagram.Binding();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DifferentialPhasor));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.pnlDiagram = new System.Windows.Forms.Panel();
            this.chkShowTable = new System.Windows.Forms.CheckBox();
            this.pnl3PhCurrents = new System.Windows.Forms.Panel();
            this.grid3PhCurrents = new Obsaro.UI.Grid.BoundGrid();
            this.rbRelayCurrrents = new System.Windows.Forms.RadioButton();
            this.rbDiffCurrents = new System.Windows.Forms.RadioButton();
            this.btClose = new System.Windows.Forms.Button();
            this.phasor1 = new Phasor();
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).BeginInit();
            this.pnlDiagram.SuspendLayout();
            this.pnl3PhCurrents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid3PhCurrents)).BeginInit();
            this.SuspendLayout();
            // 
            // diagram1
            // 
            binding1.DefaultConnector = null;
            binding1.DefaultNode = null;
            binding1.Diagram = this.diagram1;
            binding1.Id = null;
            binding1.Label = ((System.Collections.Generic.List<string>)(resources.GetObject("binding1.Label")));
            binding1.ParentId = null;
            this.diagram1.Binding = binding1;
            ((Syncfusion.Windows.Forms.Diagram.Controller)(this.diagram1.Controller)).Constraint = Syncfusion.Windows.Forms.Diagram.Constraints.PageEditable | Syncfusion.Windows.Forms.Diagram.Constraints.Selectable;
            ((Syncfusion.Windows.Forms.Diagram.Controller)(this.diagram1.Controller)).DefaultConnectorTool = Syncfusion.Windows.Forms.Diagram.ConnectorTool.OrgLineConnectorTool;
            this.diagram1.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            this.diagram1.DefaultContextMenuEnabled = false;
            this.diagram1.EnableTouchMode = false;
            this.diagram1.LayoutManager = null;
            this.diagram1.Location = new System.Drawing.Point(4, 6);
            this.diagram1.Model = this.model1;
            this.diagram1.Name = "diagram1";
            this.diagram1.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("diagram1.ScrollVirtualBounds")));
            this.diagram1.Size = new System.Drawing.Size(515, 180);
            this.diagram1.SmartSizeBox = false;
            this.diagram1.TabIndex = 20;
            this.diagram1.Text = "diagram1";
            this.diagram1.View.BackgroundColor = System.Drawing.Color.DimGray;
            this.diagram1.View.ClientRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.diagram1.View.Controller = ((Syncfusion.Windows.Forms.Diagram.Controller)(this.diagram1.Controller));
            this.diagram1.View.Grid.Color = System.Drawing.Color.Transparent;
            this.diagram1.View.Grid.MinPixelSpacing = 4F;
            this.diagram1.View.Grid.Visible = false;
            this.diagram1.View.ScrollVirtualBounds = ((System.Drawing.RectangleF)(resources.GetObject("resource.ScrollVirtualBounds")));
            this.diagram1.View.ZoomType = Syncfusion.Windows.Forms.Diagram.ZoomType.Center;
            // 
            // model1
            // 
            this.model1.AlignmentType = global::AlignmentType.CustomPoint;
            this.model1.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.RectangleCenter;
            ((Syncfusion.Windows.Forms.Diagram.MeasureSize)(this.model1.DocumentScale)).DisplayName = "No Scale";
            this.model1.DocumentScale.Height = 1F;
            this.model1.DocumentScale.Width = 1F;
            this.model1.DocumentSize.Height = 1169F;
            this.model1.DocumentSize.Width = 827F;
            this.model1.LineStyle.DashPattern = null;
            this.model1.LineStyle.LineColor = System.Drawing.Color.Black;
            this.model1.LogicalSize = new System.Drawing.SizeF(827F, 1169F);
            this.model1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.model1.ShadowStyle.Color = System.Drawing.Color.FromArgb(128, 105, 105, 105);
            this.model1.ShadowStyle.ForeColor = System.Drawing.Color.FromArgb(128, 105, 105, 105);
            // 
            // pnlDiagram
            // 
            this.pnlDiagram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDiagram.Controls.Add(this.diagram1);
            this.pnlDiagram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlDiagram.Location = new System.Drawing.Point(15, 222);
            this.pnlDiagram.Name = "pnlDiagram";
            this.pnlDiagram.Size = new System.Drawing.Size(528, 196);
            this.pnlDiagram.TabIndex = 6;
            // 
            // chkShowTable
            // 
            this.chkShowTable.AutoSize = true;
            this.chkShowTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkShowTable.Location = new System.Drawing.Point(391, 198);
            this.chkShowTable.Name = "chkShowTable";
            this.chkShowTable.Size = new System.Drawing.Size(89, 17);
            this.chkShowTable.TabIndex = 9;
            this.chkShowTable.Text = "$Show Table";
            this.chkShowTable.UseVisualStyleBackColor = true;
            // 
            // pnl3PhCurrents
            // 
            this.pnl3PhCurrents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl3PhCurrents.Controls.Add(this.grid3PhCurrents);
            this.pnl3PhCurrents.Location = new System.Drawing.Point(233, 47);
            this.pnl3PhCurrents.Name = "pnl3PhCurrents";
            this.pnl3PhCurrents.Size = new System.Drawing.Size(528, 145);
            this.pnl3PhCurrents.TabIndex = 11;
            // 
            // grid3PhCurrents
            // 
            this.grid3PhCurrents.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
            this.grid3PhCurrents.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.grid3PhCurrents.ColCount = 6;
            this.grid3PhCurrents.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {
                new Syncfusion.Windows.Forms.Grid.GridColHidden(0)});
            this.grid3PhCurrents.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 86),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 86),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 86),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 86),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 86),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 86)});
            this.grid3PhCurrents.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 6)});
            this.grid3PhCurrents.DefaultColWidth = 100;
            this.grid3PhCurrents.DefaultRowHeight = 23;
            this.grid3PhCurrents.ForceGridToExactSize = false;
            this.grid3PhCurrents.ForceVerticalFitToParent = false;
            this.grid3PhCurrents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid3PhCurrents.HighlightFrozenLine = false;
            this.grid3PhCurrents.HMargin = 10;
            this.grid3PhCurrents.HorizontalThumbTrack = true;
            this.grid3PhCurrents.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid3PhCurrents.HScrollPixel = true;
            this.grid3PhCurrents.Location = new System.Drawing.Point(3, 5);
            this.grid3PhCurrents.MaxRows = -1;
            this.grid3PhCurrents.Name = "grid3PhCurrents";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle1.StyleInfo.Font.Bold = true;
            gridRangeStyle1.StyleInfo.MergeCell = Syncfusion.Windows.Forms.Grid.GridMergeCellDirection.None;
            gridRangeStyle1.StyleInfo.Text = "$Primary Winding Currents";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Font.Bold = true;
            gridRangeStyle3.StyleInfo.Text = "$Secondary Winding Currents";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 1, 6);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle5.StyleInfo.Font.Bold = true;
            gridRangeStyle5.StyleInfo.Text = "$Current";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle6.StyleInfo.Font.Bold = true;
            gridRangeStyle6.StyleInfo.Text = "$Magnitude";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle7.StyleInfo.Font.Bold = true;
            gridRangeStyle7.StyleInfo.Text = "$Angle";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Font.Bold = true;
            gridRangeStyle8.StyleInfo.Text = "$Current";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Font.Bold = true;
            gridRangeStyle9.StyleInfo.Text = "$Magnitude";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Font.Bold = true;
            gridRangeStyle10.StyleInfo.Text = "$Angle";
            this.grid3PhCurrents.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5,
                gridRangeStyle6,
                gridRangeStyle7,
                gridRangeStyle8,
                gridRangeStyle9,
                gridRangeStyle10});
            this.grid3PhCurrents.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.grid3PhCurrents.RowCount = 5;
            this.grid3PhCurrents.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 30),
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 30)});
            this.grid3PhCurrents.RowHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHidden[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHidden(0)});
            this.grid3PhCurrents.Size = new System.Drawing.Size(520, 133);
            this.grid3PhCurrents.SizingParent = this;
            this.grid3PhCurrents.SmartSizeBox = false;
            this.grid3PhCurrents.TabIndex = 5;
            this.grid3PhCurrents.ThemesEnabled = true;
            this.grid3PhCurrents.UseNewLayoutApproach = false;
            this.grid3PhCurrents.UseRightToLeftCompatibleTextBox = true;
            this.grid3PhCurrents.VerticalThumbTrack = true;
            this.grid3PhCurrents.VMargin = 10;
            this.grid3PhCurrents.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid3PhCurrents.VScrollPixel = true;
            this.grid3PhCurrents.WatermarkString = null;
            this.grid3PhCurrents.WrapByColumns = false;
            // 
            // rbRelayCurrrents
            // 
            this.rbRelayCurrrents.AutoSize = true;
            this.rbRelayCurrrents.Checked = true;
            this.rbRelayCurrrents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbRelayCurrrents.Location = new System.Drawing.Point(391, 4);
            this.rbRelayCurrrents.Name = "rbRelayCurrrents";
            this.rbRelayCurrrents.Size = new System.Drawing.Size(103, 17);
            this.rbRelayCurrrents.TabIndex = 12;
            this.rbRelayCurrrents.TabStop = true;
            this.rbRelayCurrrents.Text = "$Relay Currrents";
            this.rbRelayCurrrents.UseVisualStyleBackColor = true;
            // 
            // rbDiffCurrents
            // 
            this.rbDiffCurrents.AutoSize = true;
            this.rbDiffCurrents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbDiffCurrents.Location = new System.Drawing.Point(391, 27);
            this.rbDiffCurrents.Name = "rbDiffCurrents";
            this.rbDiffCurrents.Size = new System.Drawing.Size(123, 17);
            this.rbDiffCurrents.TabIndex = 13;
            this.rbDiffCurrents.Text = "$Differential Currents";
            this.rbDiffCurrents.UseVisualStyleBackColor = true;
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btClose.Location = new System.Drawing.Point(445, 424);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(95, 32);
            this.btClose.TabIndex = 15;
            this.btClose.Text = "$Close";
            this.btClose.UseVisualStyleBackColor = false;
            // 
            // phasor1
            // 
            this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.phasor1.DragEnabled = true;
            this.phasor1.Location = new System.Drawing.Point(15, 12);
            this.phasor1.Name = "phasor1";
            this.phasor1.Size = new System.Drawing.Size(200, 200);
            this.phasor1.TabIndex = 14;
            // 
            // DifferentialPhasor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(550, 465);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.phasor1);
            this.Controls.Add(this.rbDiffCurrents);
            this.Controls.Add(this.rbRelayCurrrents);
            this.Controls.Add(this.chkShowTable);
            this.Controls.Add(this.pnl3PhCurrents);
            this.Controls.Add(this.pnlDiagram);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(566, 504);
            this.MinimizeBox = false;
            this.Name = "DifferentialPhasor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$Differential Phasor";
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).EndInit();
            this.pnlDiagram.ResumeLayout(false);
            this.pnl3PhCurrents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid3PhCurrents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only LoadDiagram sets this field and the text nodes below, so for a three-phase relay
        /// they all stay null.
        /// </summary>
        private Syncfusion.Windows.Forms.Diagram.NodeCollection m_cDiagramNodes;
        /// <summary>
        /// These hold the differential results: bias, differential with its angle, primary and
        /// secondary.
        /// </summary>
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIbias;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIdiff;

        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIp;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIs;

        /// <summary>
        /// These hold the magnitude and angle of the two test currents feeding the windings.
        /// </summary>
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIp1Mag;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIp1Ang;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIs1Mag;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oIs1ANg;

        /// <summary>
        /// These hold the correction factor and tap setting of each winding's compensation.
        /// </summary>
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oPriRc;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oPriTap;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oSecRC;
        private Syncfusion.Windows.Forms.Diagram.TextNode m_oSecTap;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlDiagram;
        private System.Windows.Forms.CheckBox chkShowTable;
        private Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram1;
        private Syncfusion.Windows.Forms.Diagram.Model model1;
        private System.Windows.Forms.Panel pnl3PhCurrents;
        private System.Windows.Forms.RadioButton rbDiffCurrents;
        private System.Windows.Forms.RadioButton rbRelayCurrrents;
        /// <summary>
        /// The three-phase table, with columns 1 to 6 for the two winding blocks.
        /// </summary>
        private Obsaro.UI.Grid.BoundGrid grid3PhCurrents;
        /// <summary>
        /// The phasor plot, cleared and refilled by every UpdateAll.
        /// </summary>
        private Phasor phasor1;
        private System.Windows.Forms.Button btClose;
        #endregion Window Designer
    }
}
