/*
 * Hosts a grid and a plot of differential test points and keeps both in step with the differential
 * test that the dispatcher supplies. ResyncToModel pulls the test and pushes it into the radio
 * buttons, the plot and the grid. The radio buttons change the test's plot type, and double-clicks
 * on the plot insert new points into the test. Both edits then call NotifyModelChanged. While the
 * radio buttons are being set from the model, m_bIgnoreEvents blocks their handler, so a resync
 * never feeds back into the model.
 */
namespace Obsaro.PSLib.UI
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    using Obsaro.F6.Model;
    using Obsaro.PSLib;
    using Iocomp.Classes;


    #endregion

    public partial class DiffPointsPanel : PSLeafPanelBase, IF6tTestPointsPlotListener
    {
        #region Constants

        const int BNR = 1;
        const int FNM = 2;
        const int PAR = 4;
        const int PRI = 5;
        const int SEC = 6;
        const int ELS = 8;
        const int D1C = 2;
        const int D2C = 3;
        #endregion

        #region Member Fields

        /// <summary>
        /// Set once in the constructor. When true, plot double-clicks add nothing and the "Run
        /// these elements" group is shown.
        /// </summary>
        private bool bIsOverviewPanel;
        /// <summary>
        /// True only while ResyncToModel sets the radio buttons, so rbCharType_CheckedChanged does
        /// not call ChangePlotType or mark the model changed.
        /// </summary>
        bool m_bIgnoreEvents;
        StringCollection m_cFunctionNames = new StringCollection();
        Dictionary<string, object> m_cWindings = new Dictionary<string, object>();
        #endregion

        #region Properties

        /// <summary>
        /// Casts the base class's m_oTest on each read. A null test reads as null, and a test of
        /// another type throws InvalidCastException.
        /// </summary>
        private F6tDifferentialCharTest DiffTest
        {
            get
            {
                return (F6tDifferentialCharTest)m_oTest;
            }
            set
            {
                m_oTest = value;
            }
        }

        #endregion

        #region Constructor

        public DiffPointsPanel(bool bIsOverviewUsage)
        {
            // Must run first, because InitializeLiterals, HookEvents and the setup below all touch
            // controls that InitializeComponent creates.
            InitializeComponent();
            this.InitializeGrids();
            this.InitializeLiterals();

            this.bIsOverviewPanel = bIsOverviewUsage;

            this.Dock = DockStyle.Fill;
            this.diffPointsGrid1.SetUsage(bIsOverviewUsage, false);
            // Routes double-clicks on the plot back to this panel's
            // IF6tTestPointsPlotListener.HandlePlotDoubleClick.
            this.f6tPointsPlotBase1.Listener = this;
            this.f6tPointsPlotBase1.BringToFront();
            this.f6tPointsPlotBase1.PlotLabel.Visible = false;

            // Hooked after InitializeLiterals, so replacing the designer texts raises no handler
            // calls.
            HookEvents();

            this.grpTestElements.Visible = bIsOverviewUsage ? true : false;
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // LayoutThisPanel sizes the grid's height from this Top, giving the grid a fixed
            // 15-pixel top margin.
            this.diffPointsGrid1.Top = 15;
        }

        #region Base class overrides

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Rerun on every layout pass so the grid and the run group follow the plot's position
            // as it moves with its Top|Right anchor.
            LayoutThisPanel();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared by all three radio buttons. Switching buttons raises CheckedChanged on both the
        /// old and the new button, and the Checked test lets only the newly checked one change the
        /// model. The new plot type goes to the test together with the grid's selected fault type.
        /// </summary>
        private void rbCharType_CheckedChanged(object oSender, EventArgs e)
        {
            if (this.m_bIgnoreEvents == true)
            {
                return;
            }
            RadioButton oRB = (RadioButton)oSender;

            if (oRB.Checked == true)
            {
                EDiffPlot eType = oRB == this.rbIbiasIdiff ? EDiffPlot.IbiasVsIdiff :
                oRB == this.rbIpIs ? EDiffPlot.IpVsIs : EDiffPlot.Ip1VsIs1;

                this.DiffTest.ChangePlotType(eType, this.diffPointsGrid1.SelectedFaultType);

                this.NotifyModelChanged(true);
            }
        }

        #endregion

        /// <summary>
        /// Swaps in the dispatcher's current test, then refreshes the radio buttons, the plot and
        /// the grid from it. If PlotType matches none of the three cases, the radio buttons keep
        /// their previous state.
        /// </summary>
        protected override void ResyncToModel()
        {
            m_oTest = this.PSDispatcher.Test;

            this.m_bIgnoreEvents = true;

            switch (this.DiffTest.PlotType)
            {
                case EDiffPlot.IbiasVsIdiff:
                    this.rbIbiasIdiff.Checked = true;
                    break;

                case EDiffPlot.IpVsIs:
                    this.rbIpIs.Checked = true;
                    break;

                case EDiffPlot.Ip1VsIs1:
                    this.rbIp1Is1.Checked = true;
                    break;
            }

            this.m_bIgnoreEvents = false;	//Enable controls on screen events 

            this.f6tPointsPlotBase1.FunctionType = EFunctionType.Differential;
            // Read before diffPointsGrid1.ResyncToModel below, so the plot gets the fault type the
            // grid had selected before this resync.
            this.f6tPointsPlotBase1.OverViewFaultType = diffPointsGrid1.SelectedFaultType;

            this.f6tPointsPlotBase1.ResyncTestPointsPlot(m_oTest, EPSTestStepType.TestPoints, DiffTest);
            this.diffPointsGrid1.ResyncToModel(m_oTest);

            if (this.DiffTest != null)
                this.chkABC.Enabled = this.DiffTest.DifferentialFunction.NumberOfPhases == EPhases.SinglePhase;

            this.LayoutThisPanel();
        }

        private void InitializeGrids()
        {
            
        }
        /// <summary>
        /// Replaces the designer's fixed radio-button captions with localized strings.
        /// </summary>
        private void InitializeLiterals()
        {
            this.rbIbiasIdiff.Text = Obsaro.F6.LocalizedStrings.SR.ECharacteristicType_IbiasVsIdiff;
            this.rbIpIs.Text = Obsaro.F6.LocalizedStrings.SR.ECharacteristicType_IpVsIs;
            this.rbIp1Is1.Text = Obsaro.F6.LocalizedStrings.SR.ECharacteristicType_Ip1VsIs1;
        }
        private void HookEvents()
        {
            this.rbIbiasIdiff.CheckedChanged += new EventHandler(this.rbCharType_CheckedChanged);
            this.rbIpIs.CheckedChanged += new EventHandler(this.rbCharType_CheckedChanged);
            this.rbIp1Is1.CheckedChanged += new EventHandler(this.rbCharType_CheckedChanged);
        }

        /// <summary>
        /// Fits the grid and the run group into the space left of the plot. With the plot at Left
        /// 494, the usable width is 479. A preferred grid width of 600 gives Width 479 and Left 10,
        /// while 300 gives Width 300 and Left max(10, 179/2) = 89. With the group at Top 443 and
        /// the grid at Top 15, the grid's height is 443 − 15 − 15 = 413. A 211-wide group gets Left
        /// (479 − 211)/2 = 134. ResumeLayout(false) does not force a pending layout right away.
        /// </summary>
        private void LayoutThisPanel()
        {
            this.SuspendLayout();

            this.diffPointsGrid1.Width = Math.Min(this.diffPointsGrid1.GridPreferredWidth, this.f6tPointsPlotBase1.Left - 15);
            this.diffPointsGrid1.Height = this.grpTestElements.Top - this.diffPointsGrid1.Top - 15;
            this.diffPointsGrid1.Left = Math.Max(10, ((this.f6tPointsPlotBase1.Left - 15) - this.diffPointsGrid1.Width) / 2);

            this.grpTestElements.Left = Math.Max(10, ((this.f6tPointsPlotBase1.Left - 15) - this.grpTestElements.Width) / 2);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds points at x = dX and returns the index from the last AddTestPoint call. An overview
        /// panel adds nothing and returns 0.
        /// </summary>
        protected int BasicHandlePlotDoubleClick(double dX, double dY)
        {
            if (this.bIsOverviewPanel)
                return 0;

            double dIbisIpIs = 0;
            double dExpected = 0;
            int nRet = 0;

            dIbisIpIs = dX;

            // With no known characteristic, points keep an expected value of 0 and use absolute
            // tolerances.
            if (this.DiffTest.IsUnknownCharacteristic)
            {
                // Every method except ToleranceBand adds a lower-grid point. ToleranceBand and
                // Method5 add an upper-grid point, so Method5 adds both and returns the index of
                // the upper one.
                if (this.DiffTest.TestMethod != EDiffTestMethod.ToleranceBand)
                    nRet = this.AddTestPoint(dIbisIpIs, dExpected, EResultExpected.Equal, EPlotType.Lower, EToleranceValueType.Value, EToleranceValueType.Value);

                if (this.DiffTest.TestMethod == EDiffTestMethod.ToleranceBand || this.DiffTest.TestMethod == EDiffTestMethod.Method5)
                    nRet = this.AddTestPoint(dIbisIpIs, dExpected, EResultExpected.Equal, EPlotType.Upper, EToleranceValueType.Value, EToleranceValueType.Value);
            }
            else
            {
                // With a known characteristic, the expected value is read from the characteristic
                // for the current axes. The default case covers IbiasVsIdiff.
                switch (this.DiffTest.PlotType)
                {
                    case EDiffPlot.IpVsIs:
                        dExpected = this.DiffTest.GetIsOrIpValue(dIbisIpIs);
                        break;

                    case EDiffPlot.Ip1VsIs1:
                        dExpected = this.DiffTest.GetIs1OrIp1Value(dIbisIpIs);
                        break;

                    default:
                        dExpected = this.DiffTest.GetIDiffValue(dIbisIpIs);
                        break;
                }

                // Same lower/upper rule as the unknown-characteristic branch, but here tolerances
                // are percent-typed and the result must fall within min/max.
                if (this.DiffTest.TestMethod != EDiffTestMethod.ToleranceBand)
                    nRet = this.AddTestPoint(dIbisIpIs, dExpected, EResultExpected.OperationMinMax, EPlotType.Lower, EToleranceValueType.Percent, EToleranceValueType.Percent);

                if (this.DiffTest.TestMethod == EDiffTestMethod.ToleranceBand || this.DiffTest.TestMethod == EDiffTestMethod.Method5)
                    nRet = this.AddTestPoint(dIbisIpIs, dExpected, EResultExpected.OperationMinMax, EPlotType.Upper, EToleranceValueType.Percent, EToleranceValueType.Percent);

            }
            this.NotifyModelChanged(true);

            return nRet;
        }

        /// <summary>
        /// Inserts the point before the first point of the same grid whose x is strictly greater,
        /// or appends it when there is none. Each grid therefore stays sorted by x if it already
        /// was, and an equal x goes after existing points. The returned index counts points of both
        /// grids. For example, with lower points x = 1, 2, 4 at indices 0–2 and an upper point at
        /// index 3, adding lower x = 3 returns 2.
        /// </summary>
        private int AddTestPoint(double dIbisIpIs, double dExpected, EResultExpected eResultExpected, EPlotType ePlotType, EToleranceValueType eMaxType, EToleranceValueType eMinType)
        {
            int i = 0;
            double dMax = 0.0;
            double dMin = 0.0;

            for (; i < this.DiffTest.TestPoints.Count; i++)
            {
                if ((this.DiffTest.TestPoints[i].IbiasIpIs.CurrentValue > dIbisIpIs) && (this.DiffTest.TestPoints[i].PointGrid == (ePlotType == EPlotType.Upper ? EDiffPointGrid.Upper : EDiffPointGrid.Lower)))
                {
                    break;
                }
            }

            // Upper-grid points take the tolerance from x, lower-grid points from the expected value.
            // Both tolerances are percent magnitudes, so ToleranceMinus 5 gives 0.95 × base and
            // TolerancePlus 5 gives 1.05 × base.
            dMax = ePlotType == EPlotType.Upper ? (dIbisIpIs * (1 + (this.DiffTest.IdGElementInfo.AmplitudeTolerances.TolerancePlus / 100.0))) : (dExpected * (1 + (this.DiffTest.IdGElementInfo.AmplitudeTolerances.TolerancePlus / 100.0)));
            // With an unknown characteristic the expected value is 0, so a lower point gets Plus
            // and Minus of 0. An upper point at x = 2 with TolerancePlus 10 gets Plus 2.2.
            dMin = ePlotType == EPlotType.Upper ? (dIbisIpIs * (1 - (this.DiffTest.IdGElementInfo.AmplitudeTolerances.ToleranceMinus / 100.0))) : (dExpected * (1 - (this.DiffTest.IdGElementInfo.AmplitudeTolerances.ToleranceMinus / 100.0)));

            F6tTestPointDifferential oTestPoint = new F6tTestPointDifferential(string.Empty);
            oTestPoint.IbiasIpIs.CurrentValue = dIbisIpIs;
            oTestPoint.Expected.Value.CurrentValue = dExpected;
            oTestPoint.Expected.Operation = eResultExpected;
            oTestPoint.Expected.Tolerance.Plus.CurrentValue = dMax;
            oTestPoint.Expected.Tolerance.MaxType = eMaxType;
            oTestPoint.Expected.Tolerance.Minus.CurrentValue = dMin;
            oTestPoint.Expected.Tolerance.MinType = eMinType;
            oTestPoint.PointGrid = ePlotType == EPlotType.Upper ? EDiffPointGrid.Upper : EDiffPointGrid.Lower;

            this.DiffTest.InsertTestPointAt(oTestPoint, i);

            return i;
        }

        #region IF6tTestPointsPlotListener Members

        /// <summary>
        /// Re-lays out the panel after the double-click has been handled, and discards the returned
        /// index.
        /// </summary>
        void IF6tTestPointsPlotListener.HandlePlotDoubleClick(double dX, double dY)
        {
            this.BasicHandlePlotDoubleClick(dX, dY);
            this.LayoutThisPanel();
        }

        #endregion
    }
}
