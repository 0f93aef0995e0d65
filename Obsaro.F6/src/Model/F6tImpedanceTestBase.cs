/*
 * Works out the prefault and fault phasors (magnitude and angle for each of three phases) that an
 * impedance relay test applies for a chosen test impedance, under a constant current, constant
 * voltage or constant source impedance method. CalculateTestValues fills the prefault currents,
 * picks a characteristic angle, and then dispatches by method and fault type to a
 * phase-to-neutral, phase-to-phase or three-phase routine. That routine applies residual
 * compensation or separate arc resistance, clamps to the method's limits, and writes
 * PrefaultValues, FaultValues, TestVoltage, TestCurrent and ExceedLimit before RotateTestValues
 * runs. Switching TestMethodType parks the outgoing method object so its settings come back later.
 * Zone lookup, tolerance, plot and instrument configuration helpers share the same fault info
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// A common base class for impedance type tests.
    /// </summary>
    public abstract class F6tImpedanceTestBase : F6tTestBase
    {
        /// <summary>
        /// Stands in for a zero magnitude or a zero imaginary part so that later divisions and
        /// Atan2 calls get a non-zero operand; the constant voltage limit check also compares
        /// against it to spot an impedance that was substituted this way.
        /// </summary>
        protected const double ZRXMIN = 1e-4;
        /// <summary>
        /// Current ceiling in amps: used as the current when a phase-to-neutral constant voltage
        /// impedance is zero, and as a cap after constant current clamping.
        /// </summary>
        protected const double MAXTI = 9999;

        /// <summary>
        /// Kept by SetContext so that a method object assigned later through TestMethod is
        /// registered in the same formula context.
        /// </summary>
        protected FormulaContext m_oContext;

        /// <summary>
        /// Only set through the write-only Listener property; PlotAnimatedSearchPoint skips all
        /// reporting while it is null.
        /// </summary>
        protected IImpedanceTestListener m_oListener;

        // Temporary test objects - used to re-instate objects when toggling between different impedance methods.
        private ConstantCurrent        m_oConstantCurrent;
        private ConstantVoltage        m_oConstantVoltage;
        private ConstantSourceImpedance m_oConstantSourceImpedance;


        LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();

        /// <summary>
        /// Plot extents in the order xMin, xMax, yMin, yMax, which is how GetPlotBoundaryPoint
        /// reads them.
        /// </summary>
        double[] m_dAxisInfo = new double[4];
        /// <summary>
        /// Backing field for TestMethod; the XmlElement attributes on the property choose the
        /// element name from the concrete method type.
        /// </summary>
        private ImpedanceTestMethod m_oTestMethod;
        /// <summary>
        /// One static list shared by every instance and handed out as-is by TestSourceRoles, so all
        /// tests report the same object.
        /// </summary>
        private static readonly List<ESourceRole> s_cSourceRoles = new List<ESourceRole>()
        {
            ESourceRole.TestVoltage,
            ESourceRole.TestCurrent
        };

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="F6tImpedanceTestBase"/> class.
        /// </summary>
        public F6tImpedanceTestBase() : base()
        {
            // Seeds the fault selection dictionary with every fault type this test supports, each
            // starting as false.
            foreach (EFaultType eFaultType in TestFaultTypes)
            {
                m_cTestFaults.Dictionary.Add(eFaultType, false);
            }
        }

        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the test method.
        /// </summary>
        /// <value>The test method.</value>
        [XmlElement("constant-current", typeof(ConstantCurrent))]
        [XmlElement("constant-voltage", typeof(ConstantVoltage))]
        [XmlElement("constant-source-impedance", typeof(ConstantSourceImpedance))]
        public ImpedanceTestMethod TestMethod
        {
            get { return m_oTestMethod; }
            set 
            { 
                // Goes through FormulaContextSupport with the stored context so the incoming
                // method joins this test's formula context rather than being a plain field write.
                FormulaContextSupport.UpdateProperty<ImpedanceTestMethod>(ref m_oTestMethod, value, m_oContext);
                // The value must not be null, because it is dereferenced here; the new method gets
                // the same converter set as the test.
                value.Converters = Converters;
            }
        }

        /// <summary>
        /// Currently used converter
        /// </summary>
        protected override PriSecConverter TestPointConverter
        {
            // Always the impedance converter; OnRelayHookup copies this onto every impedance test
            // point.
            get { return Converters.ImpedanceConverter; }
        }


        /// <summary>
        /// Gets or sets the test method type.
        /// </summary>
        /// <value>The test method.</value>
        [XmlIgnore]
        public EImpedanceTestMethod TestMethodType
        {
            // Dereferences TestMethod, so a method must already be assigned before the type is
            // read or changed.
            get { return TestMethod.TestMethodType; }
            set 
            {
                // Reuses the parked instance for the requested type when there is one, so its
                // settings come back; otherwise a fresh method bound to the relay function is
                // built.
                ImpedanceTestMethod oNewMethod = null;
                switch(value)
                {
                    case EImpedanceTestMethod.ConstantCurrent:
                        oNewMethod = m_oConstantCurrent ?? new ConstantCurrent(Function);
                        break;
                    case EImpedanceTestMethod.ConstantVoltage:
                        oNewMethod = m_oConstantVoltage ?? new ConstantVoltage(this, Function);
                        break;
                    case EImpedanceTestMethod.ConstantSourceZ:
                        oNewMethod = m_oConstantSourceImpedance ?? new ConstantSourceImpedance(this, Function);
                        break;
                }

                // store the current method
                switch (TestMethod.TestMethodType)
                {
                    case EImpedanceTestMethod.ConstantCurrent:
                        m_oConstantCurrent = (ConstantCurrent)TestMethod;
                        break;
                    case EImpedanceTestMethod.ConstantVoltage:
                        m_oConstantVoltage = (ConstantVoltage)TestMethod;
                        break;
                    case EImpedanceTestMethod.ConstantSourceZ:
                        m_oConstantSourceImpedance = (ConstantSourceImpedance)TestMethod;
                        break;
                }

                // Assigned through the property so the formula context and converters are applied
                // to the incoming method.
                TestMethod = oNewMethod;
            }
        }

        /// <summary>
        /// Sets the impedance test listener.
        /// </summary>
        /// <value>The UI listener.</value>
        [XmlIgnore]
        public IImpedanceTestListener Listener
        {
            // Write-only; the listener is read only by PlotAnimatedSearchPoint.
            set { m_oListener = value; }
        }

        [XmlIgnore]
        public RelayFunctionImpedance Function
        {
            // Explicit cast: it throws if the relay function is of another type, and it yields
            // null when RelayFunction is null.
            get { return (RelayFunctionImpedance)RelayFunction; }
        }

        [XmlIgnore]
        public VectorFormulaImpedance LineImpedance
        {
            // Null when there is no relay function; CalculateTestValues and GetCharAngle read its
            // angle (CurrentValue2) without a null check.
            get { return Function?.Z1LineImpedance; }
        }

        [XmlIgnore]
        public FormulaHolder<double> AbsoluteMinimumZ
        {
            get
            {
                // Null when there is no relay function.
                return Function?.AbsMinImpedanceTolerance;
            }
        }

        [XmlIgnore]
        public double AbsoluteMinimumTime
        {
            get
            {
                // Falls back to 0 seconds only when Function is null.
                return Function?.AbsMinTimeTolerance.CurrentValueInSeconds ?? 0;
            }
        }

        /// <summary>
        /// The test voltage calculated for one test point.
        /// </summary>
        [XmlIgnore]
        protected double TestVoltage { get; set; }

        /// <summary>
        /// The test current calulated for one test point.
        /// </summary>
        [XmlIgnore]
        protected double TestCurrent { get; set; }

        /// <summary>
        /// if true, the test voltage or test current is over the limitation based what test method is used.
        /// </summary>
        [XmlIgnore]
        protected bool ExceedLimit { get; set; }

        /// <summary>
        /// Hook for subclasses: when true, the separate arc resistance path switches to the
        /// directional line impedance search.
        /// </summary>
        [XmlIgnore]
        protected virtual bool TestDirectionalLine { get { return false; } }
        /// <summary>
        /// Hook for subclasses that chooses between the two magnitude formulas in
        /// FindZtoTestDirectionalLine.
        /// </summary>
        [XmlIgnore]
        protected virtual bool DirLineAngleAffectedByResComp { get { return false; } }
        [XmlIgnore]
        public double[] AxisInfo
        {
            // A replacement array needs at least four entries in the order described on the field.
            get { return m_dAxisInfo; }
            set { m_dAxisInfo = value; }
        }
        [XmlIgnore]
        public bool IsImpedanceMTATest
        {
            // MTA tests skip separate arc resistance and the zone minimum current in the
            // calculations below.
            get { return TestType == EPSTestStepType.ImpedanceMTA; }
        }

        [XmlIgnore]
        public double ZCorrectionFactor
        {
            get
            {
                // With correction on, the factor is the reciprocal of the relay's nominal current:
                // 5 A gives 0.2 and 1 A gives 1; with correction off it is 1.
                if (Function.ImpedanceCorrection)
                {
                    return 1 / m_oRelay.NominalCurrent.CurrentValue;
                }
                return 1;
            }
        }

        [XmlIgnore]
        public override List<ESourceRole> TestSourceRoles
        {
            // Test voltage and test current are the only source roles this test reports.
            get { return s_cSourceRoles; }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Sets the default values for a test - to be overidden by the subclasses to change the
        /// method, for instance.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Copies the function's nominal phase-to-phase voltage into the prefault voltage, then
            // resets the method to constant current bound to the function; parked method objects
            // are not touched.
            m_oPrefaultVoltagePhPh.CurrentValue = Function.NominalVoltagePhPh.CurrentValue;
            TestMethod = new ConstantCurrent(Function);
        }
        /// <summary>
        /// Called after a data object is serialized. This method may be overridden by child classes to perform some action after
        /// a join has completed.
        /// </summary>
        /// <param name="oRoot"></param>
        /// <param name="oParent"></param>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // Base processing runs first; after it, the method's converters are reassigned from
            // this test, which needs a deserialized method to be present.
            base.PostProcessDeserialization(oRoot, oParent);
            m_oTestMethod.Converters = Converters;
        }
        /// <summary>
        /// Override the SetContext method to set the context on child classes.
        /// </summary>
        /// <param name="oContext"></param>
        protected override void SetContext(FormulaContext oContext)
        {
            // Stored before base.SetContext so that anything assigned while the base sets up
            // already sees the new context; the current method object is then registered as well.
            m_oContext = oContext;
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oTestMethod });
        }

        protected virtual DoubleVector GetActualResult(int ixPoint, EFaultType eFaultType)
        {
            // Default hook that returns no actual result.
            return null;
        }

        protected virtual double GetFaultInceptionAngle(double dFaultAngle)
        {
            // Default inception angle of 0 means every routine anchors its phasors at 0°, so the
            // current angle becomes minus the impedance angle: a 3 Ω∠80° loop gives a current at
            // -80°.
            return 0;
        }
        #endregion

        protected virtual ESepArcResistance GetSepArcResistance(EFaultType eTestPointFaultType)
        {
            // Default returns UseKN, so the compensated impedance is used directly and the arc
            // resistance search is never entered.
            return ESepArcResistance.UseKN;
        }

        protected void BasicPhasorValues(int ixPoint, EFaultType eFaultType, ZoneElementBase oZone, double dZMag, double dZAngle)
        {
            // Resets the sources before computing, so the fault values start from a fresh state.
            InitializeSourceValues();
            CalculateTestValues(ixPoint, eFaultType, oZone, dZMag, dZAngle, false);
        }
        // Get zone based on selected fault type and test point.
        protected ZoneElementBase GetZone(int ixPoint, EFaultType eTestPointFaultType)
        {
            // Needs the fault info to exist, as it is dereferenced without a check; returns the
            // first zone that is enabled both in the info's Enabled list (which runs parallel to
            // Zones by index) and on the zone itself, and whose label equals the test point's zone
            // name; otherwise null.
            ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(eTestPointFaultType);
            ImpedanceFaultSpec oFaultSpec = (ImpedanceFaultSpec)oInfo.SelectedFault;
            string sZoneName = oInfo.GetImpedanceTestPoint(ixPoint).ZoneName;
            for (int ix = 0; ix < oFaultSpec.Zones.Count; ix++)
            {
                ZoneElementBase oZone = oFaultSpec.Zones[ix];
                if (oInfo.Enabled[ix].CurrentValue && oZone.Enabled.CurrentValue && oZone.Label == sZoneName)
                {
                    return oZone;
                }
            }
            return null;
        }
        // Get all the enabled zones under selected fault type and test point.
        protected List<ZoneElementBase> GetZones(EFaultType eFaultTypeTP)
        {
            // Unlike GetZone, this tolerates missing fault info or a missing selected fault by
            // returning null.
            ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(eFaultTypeTP);
            // NOTE: This function returns null intentionally. It would be copied to buffer
            // and could be reset later. Callers and callees are required to treat
            // null appropriately.
            if (oInfo == null)
                return null;
            ImpedanceFaultSpec oFaultSpec = (ImpedanceFaultSpec)oInfo.SelectedFault;
            if (oFaultSpec == null)
                return null;
            // Keeps zones in spec order, with the same double enable test as GetZone but no label
            // filter.
            List<ZoneElementBase> aoZoneList = new List<ZoneElementBase>();
            for (int ix = 0; ix < oFaultSpec.Zones.Count; ix++)
            {
                ZoneElementBase oZone = oFaultSpec.Zones[ix];
                if (oInfo.Enabled[ix].CurrentValue && oZone.Enabled.CurrentValue)
                {
                    aoZoneList.Add(oZone);
                }
            }
            return aoZoneList;
        }

        /// <summary>
        /// Default does nothing; subclasses show values for a point.
        /// </summary>
        public virtual void DisplayTestValues(int ixPoint, EFaultType eFaultType)
        {
        }

        public virtual object GetTestPoint(int ixPoint, EFaultType eTestPointFaultType)
        {
            // Default has no test point object.
            return null;
        }

        public ElementFaultInfoImpedanceBase GetFaultInfoImpedance(EFaultType eFaultType)
        {
            // The 'as' cast gives null for fault info that is not impedance based, which callers
            // test for.
            return GetElementFaultInfo(eFaultType) as ElementFaultInfoImpedanceBase;
        }
        /// <summary>
        /// Called when a test is hooked up to a relay (e.g. after a join). Subclasses should call
        /// their ancestors before doing implementation specific actions.
        /// </summary>
        /// <param name="oRelay"></param>
        public override void OnRelayHookup(Relay oRelay)
        {
            // Base hookup runs first; then the relay and phase name source are stored for later
            // calculations such as ZCorrectionFactor.
            base.OnRelayHookup(oRelay);
            m_oRelay = oRelay;
            GetPhaseNames = oRelay.PhaseNamesString;
            // Each test point fault type is mapped to its element fault type; fault types without
            // impedance info are skipped.
            foreach (EFaultType eTPFaultType in TestPointFaultTypes)
            {
                ElementFaultInfoImpedanceBase oFaultInfoImpedance = GetFaultInfoImpedance(GetElementFaultType(eTPFaultType));
                if (oFaultInfoImpedance != null)
                {
                    foreach (F6tTestPointImpedanceBase oFaultPoint in oFaultInfoImpedance.BaseTestPoints)
                    {
                        // Every existing test point gets the impedance converter.
                        oFaultPoint.TestPointConverter = TestPointConverter;
                    }
                }
            }
        }
        /// <summary>
        /// Initializes a new test.
        /// </summary>
        /// <param name="oRelay"></param>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            // The method is created without a relay function, unlike in SetDefaultValues, and
            // triggers are reset after it.
            TestMethod = new ConstantCurrent();
            SetDefaultTriggers();
        }

        public override InstrumentConfiguration AutoConfiguration()
        {
            // Any sampled-value source returns the current configuration untouched.
            if (IsSvSourcesOnly || HasSVSource)
                return m_oConfig;

            // The instrument class is saved and put back afterwards, so this call leaves it as it
            // was whatever ApplyCustomConfiguration sets; the rest asks for three voltage and
            // three current sources.
            EInstrumentClass eOriginalInstrumentClass = m_oConfig.InstrumentClass;
            ApplyCustomConfiguration(3, 3);
            IsAutoConfiguration = true;
            AutoUpgradeToTransient = true;
            MaxVoltageSources = 3;
            MaxCurrentSources = 3;
            m_oConfig.InstrumentClass = eOriginalInstrumentClass;
            return m_oConfig;
        }
        // User defined fault location need to add into plotting.
        public bool IsOffSetOrigin(EFaultType eTestPointFaulType, ETestLine eTestLine)
        {
            // Direct cast: it throws for fault info of another type, while missing info gives
            // false.
            ElementFaultInfoImpedanceChar oInfo = (ElementFaultInfoImpedanceChar)GetElementFaultInfo(eTestPointFaulType);
            if (oInfo == null)
                return false;
            // If input characteristic is selected but the data is not entered, the default condition should be still without adjust the line origin.
            if (eTestLine == ETestLine.Radial && oInfo.TestLineOrigin.Resistance == 0 && oInfo.TestLineOrigin.Reactance == 0)
                return false;
            return true;
        }

        public void SetLocalPlotSettings(EFaultType eTestPointFaultType, LocalPlotSettings oLocalPlotSettings)
        {
            ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(eTestPointFaultType);
            // Settings are dropped without error when there is no impedance fault info for the
            // type.
            if (oInfo != null)
            {
                oInfo.LocalPlotSettings = oLocalPlotSettings;
            }
        }

        public LocalPlotSettings GetLocalPlotSettings(EFaultType eTestPointFaultType)
        {
            // Null when there is no fault info.
            return GetFaultInfoImpedance(eTestPointFaultType)?.LocalPlotSettings;
        }


        /// <summary>
        /// Returns the impedance tolerances based on teh current zone
        /// </summary>
        /// <param name="sZoneName"></param>
        /// <param name="eTestPointFaultType"></param>
        /// <returns></returns>
        public Tuple<double,double> GetAmplitudeTolerancesPercent(string sZoneName, EFaultType eTestPointFaultType)
        {
            // Direct casts: missing fault info or a non-characteristic info throws here. Values
            // come back as raw percentages, not factors.
            ElementFaultInfoImpedanceChar oInfo = (ElementFaultInfoImpedanceChar)GetFaultInfoImpedance(eTestPointFaultType);
            ImpedanceFaultSpec oFaultSpec = (ImpedanceFaultSpec)oInfo.SelectedFault;
            ZoneElementBase oZone = null;
            // The first enabled zone with a matching label wins; later duplicates of the label are
            // ignored.
            for (int ix = 0; ix < oFaultSpec.Zones.Count; ix++)
            {
                oZone = oFaultSpec.Zones[ix];
                if (oInfo.Enabled[ix].CurrentValue && oZone.Enabled.CurrentValue && oZone.Label==sZoneName)
                {
                    break;
                }
                oZone = null;
            }
            double dTolPlus = 0, dTolMinus = 0;

            // After the loop, oZone is the matching zone, or null when no label matched.
            Tolerances oTol = oZone?.EffectiveAmplitudeTolerances;

            // With no match or no tolerances the result is (0, 0).
            if (oTol == null || oZone == null)
                return Tuple.Create<double, double>(dTolPlus, dTolMinus);
            
            dTolPlus = oTol.TolerancePlus;
            dTolMinus = oTol.ToleranceMinus;

            // Item1 is the minus tolerance and Item2 the plus: plus 5 and minus 3 give (3, 5).
            return Tuple.Create<double, double>(dTolMinus,dTolPlus);
        }
        /// <summary>
        /// Returns the amplitude tolerance values based on the current zone.
        /// </summary>
        /// <param name="oZone"></param>
        /// <returns>Item1 == min, Item2 == max </returns>
        public Tuple<double, double> AmplitudeToleranceValue(ZoneElementBase oZone)
        {
            // Turns the zone's percent tolerances into multiplying factors.
            double dTolPlus = 0, dTolMinus = 0;

            Tolerances oTol = oZone?.EffectiveAmplitudeTolerances;


            // No zone or no tolerances gives (0, 0), not the neutral (1, 1).
            if (oTol == null || oZone == null)
                return Tuple.Create<double, double>(dTolPlus, dTolMinus);


            dTolPlus = oTol.TolerancePlus;
            dTolMinus = oTol.ToleranceMinus;


            // Minus 5 % and plus 10 % give (0.95, 1.10): the lower and upper scale factors for an
            // impedance reach.
            return Tuple.Create<double, double>(1 - dTolMinus / 100, 1 + dTolPlus / 100);
        }
        /// <summary>
        /// Finds where a ray from the origin at the given angle in degrees leaves the AxisInfo
        /// rectangle and returns that point as magnitude and angle in degrees.
        /// </summary>
        public DoubleVector GetPlotBoundaryPoint(double dAngle)
        {
            DoubleVector oPts = new DoubleVector();
            double xMin = AxisInfo[0];
            double xMax = AxisInfo[1];
            double yMin = AxisInfo[2];
            double yMax = AxisInfo[3];
            dAngle = dAngle * RAD;
            double dXValue;
            double dYValue;
            // At exactly 0° the sine is 0, so the x candidate is huge and gets clamped to xMax
            // while y stays 0.
            if (Math.Sin(dAngle) == 0)
            {
                dYValue = double.MaxValue;
                dXValue = 0;
            }
            else if (Math.Cos(dAngle) == 0)
            {
                dXValue = double.MaxValue;
                dYValue = 0;
            }
            else
            {
                // The value named dXValue is the y reached at the right or left edge (x = xMax or
                // xMin times tan), and dYValue is the x reached at the top or bottom edge; the
                // edge is picked by the sign of cos or sin.
                if (Math.Cos(dAngle) >= 0)
                {
                    dXValue = xMax * Math.Tan(dAngle);
                }
                else
                {
                    dXValue = xMin * Math.Tan(dAngle);
                }
                if (Math.Sin(dAngle) >= 0)
                {
                    dYValue = yMax / Math.Tan(dAngle);
                }
                else
                {
                    dYValue = yMin / Math.Tan(dAngle);
                }
            }
            // Find the boundary point and the value for each quadrant.
            double dMag1 = Math.Min(xMax, Math.Max(xMin, dYValue));
            double dMag2 = Math.Min(yMax, Math.Max(yMin, dXValue));
            oPts.Magnitude = Math.Sqrt(Math.Pow(dMag1, 2) + Math.Pow(dMag2, 2));
            oPts.Angle = Math.Atan2(dMag2, dMag1) * 180 / Math.PI;
            return oPts;
        }
        public override Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType)
        {
            // An off-screen plot control is built and synced to this test's points for the run,
            // then rendered to an image.
            ImpedPointsPlot oPlotControl = new ImpedPointsPlot();
            // The display fault type is mapped to its test point fault type; a missing fault info
            // leaves the plot without a fault.
            ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(GetTestPointFaultType(eFaultType));
            oPlotControl.Fault = oInfo?.SelectedFault;
            oPlotControl.PlotUsage = F6tPlotControlBase.EPlotUsage.TestPoints;
            oPlotControl.ResyncTestPointsPlot(this, oTestRun, TestType, true, eFaultType);

            return oPlotControl.GetPlotImage();
        }


        /// <summary>
        /// Calculate the test values that would come out of the test system based on current settings.
        /// </summary>
        /// <param name="eFaultType"></param>
        /// <param name="dZMag"></param>
        /// <param name="dZAngle"></param>
        public void CalculateTestValues(int ixPoint, EFaultType eFaultType, ZoneElementBase oZone, double dImpMag, double dImpAng, bool bRunTest)
        {
            // Prefault currents are filled first because the per-fault routines leave them alone
            // and only write prefault voltages and fault values.
            FillPrefaultCurrent(eFaultType);
            double dZCharAngle = 0;
            DoubleVector dZF = new DoubleVector() { Magnitude = dImpMag, Angle = dImpAng };
            // With no zone the line impedance angle is used; a zone gets GetCharAngle, which folds
            // it and keeps it off exact multiples of 90°.
            dZCharAngle = oZone == null ? LineImpedance.CurrentValue2 : GetCharAngle(oZone);

            // If the zone is null, each per-fault routine returns at once, so the fault values
            // from the previous calculation stay in place. RotateTestValues then runs on whatever
            // values are present.
            switch (TestMethod.TestMethodType)
            {
                case EImpedanceTestMethod.ConstantCurrent:
                    CalculateTestValuesForCCMethod(oZone, dZCharAngle, dZF, eFaultType);
                    break;
                case EImpedanceTestMethod.ConstantVoltage:
                    CalculateTestValuesForCVMethod(oZone, dZCharAngle, dZF, eFaultType);
                    break;
                case EImpedanceTestMethod.ConstantSourceZ:
                    CalculateTestValuesForCZMethod(oZone, dZCharAngle, dZF, eFaultType);
                    break;
            }
            RotateTestValues(eFaultType);
        }

        private void CalculateTestValuesForCCMethod(ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF, EFaultType eFaultType)
        {
            // Only the seven single-phase labels are handled; other fault types, such as the group
            // values, compute nothing.
            switch (eFaultType)
            {
                case EFaultType.AN:
                case EFaultType.BN:
                case EFaultType.CN:
                    CalculateTestValuesPhN(EImpedanceTestMethod.ConstantCurrent, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.AB:
                case EFaultType.BC:
                case EFaultType.CA:
                    CalculateTestValuesPhPh(EImpedanceTestMethod.ConstantCurrent, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.ABC:
                    CalculateTestValues3Ph(EImpedanceTestMethod.ConstantCurrent, oZone, dZCharAngle, oZF);
                    break;
            }
        }

        private void CalculateTestValuesForCVMethod(ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF, EFaultType eFaultType)
        {
            // Same fault type grouping as the constant current case, with the constant voltage
            // method passed on.
            switch (eFaultType)
            {
                case EFaultType.AN:
                case EFaultType.BN:
                case EFaultType.CN:
                    CalculateTestValuesPhN(EImpedanceTestMethod.ConstantVoltage, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.AB:
                case EFaultType.BC:
                case EFaultType.CA:
                    CalculateTestValuesPhPh(EImpedanceTestMethod.ConstantVoltage, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.ABC:
                    CalculateTestValues3Ph(EImpedanceTestMethod.ConstantVoltage, oZone, dZCharAngle, oZF);
                    break;
            }
        }

        private void CalculateTestValuesForCZMethod(ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF, EFaultType eFaultType)
        {
            // Same grouping again, with the constant source impedance method passed on.
            switch (eFaultType)
            {
                case EFaultType.AN:
                case EFaultType.BN:
                case EFaultType.CN:
                    CalculateTestValuesPhN(EImpedanceTestMethod.ConstantSourceZ, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.AB:
                case EFaultType.BC:
                case EFaultType.CA:
                    CalculateTestValuesPhPh(EImpedanceTestMethod.ConstantSourceZ, oZone, dZCharAngle, oZF);
                    break;
                case EFaultType.ABC:
                    CalculateTestValues3Ph(EImpedanceTestMethod.ConstantSourceZ, oZone, dZCharAngle, oZF);
                    break;
            }
        }

        private void CalculateTestValuesPhN(EImpedanceTestMethod eTestMethodType, ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF)
        {
            if (oZone == null)
                return;// Null occurs when select a undefined fault from list.
            double dMaxI = 0;
            double dMaxV = 0;
            double dMinI = 0;
            double dTestVoltage = 0;
            double dTestCurrent = 0;
            double dFinalKZFAngle = 0;
            double dPrefaultCurrentAngle = 0;
            double dKn = 0;
            double dTheta = 0;
            double dVprefaultPhN = 0;
            bool bExceedLimit = false;
            // The prefault phase-to-neutral voltage is the phase-to-phase value divided by √3: 110
            // V gives 63.5 V.
            dVprefaultPhN = PrefaultVoltagePhPh.CurrentValue / Math.Sqrt(3);
            DoubleVector oKZ = new DoubleVector();
            DoubleVector oKLoop = new DoubleVector();
            DoubleVector oZp = new DoubleVector();
            // Every compensation mode is turned into a kn magnitude and theta angle; a mode not
            // listed leaves both at 0, which is a factor of 1∠0.
            switch (oZone.ResidualCompMode)
            {
                case EResidualCompMode.KN:
                    dKn = oZone.KNRNRPhZ0.CurrentValue;
                    dTheta = oZone.ThetaXNXPhZ1.CurrentValue;
                    break;
                case EResidualCompMode.RN_RPh_XN_XPh:
                    ZoneElementBase.CalculateRnRphToKn(oZone.KNRNRPhZ0.CurrentValue, oZone.ThetaXNXPhZ1.CurrentValue, LineImpedance.CurrentValue1, dZCharAngle, out dKn, out dTheta);
                    break;
                case EResidualCompMode.Z0_Z1:
                    ZoneElementBase.CalculateZ0Z1ToKn(oZone.KNRNRPhZ0.CurrentValue, oZone.ThetaXNXPhZ1.CurrentValue, out dKn, out dTheta);
                    break;
            }
            // MTA tests multiply the fault impedance directly by (1 + kn∠theta) and skip any arc
            // resistance handling.
            if (IsImpedanceMTATest)
            {
                // If the Magnitude of the impedance = 0, it will cause error when calculating Kz.
                oKZ = GetKZF(oZF, dKn, dTheta);
            }
            else
            {
                ESepArcResistance eSRS = GetSepArcResistance(EFaultType.PhaseToNeutral);
                bool bIsRnRph_XnXph = oZone.ResidualCompMode == EResidualCompMode.RN_RPh_XN_XPh;
                // In KN style modes this returns the factor 1 + kn∠theta; in RN/RPh mode it
                // returns the whole compensated loop impedance.
                oZp = GetKLoop(oZF, oZone.ResidualCompMode, dKn, dTheta);
                // There is no need to calculate sep resistance if the compensation mode is RPh_RN_XPh_XN. The tool will use direct iteration based on Rph, XPh, RN
                // and XN to find the test impedance, so the error will be minimum.
                if (!bIsRnRph_XnXph)
                {
                    if (eSRS == ESepArcResistance.UseKN)
                    {
                        // Example: ZF 2 Ω∠80° with kn 0.5∠0° gives a factor of about 1.5∠0°, so
                        // the loop impedance is 3 Ω∠80°.
                        oKZ.Magnitude = oZF.Magnitude * oZp.Magnitude;
                        oKZ.Angle = oZF.Angle + oZp.Angle;
                    }
                    else
                    {
                        // When both this and the directional line search apply, the directional
                        // line result replaces the arc resistance one.
                        oKZ = FindZToTestSepArcResistance(eSRS, EFaultType.PhaseToNeutral, dZCharAngle, oZF, oZp);
                        if (TestDirectionalLine)
                            oKZ = FindZtoTestDirectionalLine(dZCharAngle, oZF, oZp);
                    }
                }
                else
                {
                    // The loop impedance is used directly here because GetKLoop already folded the
                    // fault impedance into it.
                    oKZ.Magnitude = oZp.Magnitude;
                    oKZ.Angle = oZp.Angle;
                }
            }
            // The inception angle anchors the faulted phase voltage; in the constant source case
            // it is recomputed from the total loop angle.
            dFinalKZFAngle = GetFaultInceptionAngle(oKZ.Angle);
            switch (eTestMethodType)
            {
                case EImpedanceTestMethod.ConstantCurrent:
                    // Constant current: voltage follows from I·|KZ|, and the voltage limit is a
                    // percentage of the prefault phase-to-neutral voltage. 5 A through 3 Ω gives
                    // 15 V against a limit of 1.2 × 63.5 = 76.2 V, so nothing is clamped.
                    dTestCurrent = ((ConstantCurrent)TestMethod).PreferredTestCurrent.CurrentValue;
                    dMaxV = ((ConstantCurrent)TestMethod).MaxAcceptableTestVoltage.CurrentValue / 100 * dVprefaultPhN;
                    dTestVoltage = dTestCurrent * oKZ.Magnitude;
                    // The current lags the faulted voltage by the loop angle, so fault voltage and
                    // current keep the impedance angle between them.
                    dPrefaultCurrentAngle = dFinalKZFAngle - oKZ.Angle;
                    bExceedLimit =  CheckMaxTestVoltageCurrent(dMaxV, ref dTestVoltage, ref dTestCurrent, oKZ.Magnitude);

                    break;
                case EImpedanceTestMethod.ConstantVoltage:
                    // MTA tests use no minimum current; other tests use the larger of the method
                    // and zone minimums.
                    dMinI = IsImpedanceMTATest ? 0 : GetMinAccCurrentForEachZone(oZone);
                    dMaxI = ((ConstantVoltage)TestMethod).MaxAcceptableTestCurrent.CurrentValue;
                    dTestVoltage = ((ConstantVoltage)TestMethod).PreferredTestVoltagePhN.CurrentValue;
                    dPrefaultCurrentAngle = dFinalKZFAngle - oKZ.Angle;
                    // A zero impedance is replaced by ZRXMIN with the current at MAXTI; the limit
                    // check then spots ZRXMIN and sets the voltage to 0.
                    if (oKZ.Magnitude == 0)
                    {
                        oKZ.Magnitude = ZRXMIN;
                        dTestCurrent = MAXTI;
                    }
                    else
                    {
                        // Example: 30 V across 3 Ω gives 10 A before the limits are applied.
                        dTestCurrent = dTestVoltage / oKZ.Magnitude;
                    }
                    bExceedLimit = CheckMaxTestVoltageCurrent(dMaxI, dMinI, ref dTestVoltage, ref dTestCurrent, oKZ.Magnitude);

                    break;
                case EImpedanceTestMethod.ConstantSourceZ:
                    // Total loop = source impedance scaled by (1 + Ks), plus the compensated fault
                    // impedance.
                    oZp = CalculateToltalLoopZ(oKZ);
                    if (oZp.Magnitude == 0)
                        oZp.Magnitude = ZRXMIN;
                    dFinalKZFAngle = GetFaultInceptionAngle(oZp.Angle);
                    // Example: 63.5 V over a 4.5 Ω loop gives about 14.1 A; the relay sees I·|KZ|
                    // at an angle of current angle plus KZ angle.
                    dTestCurrent = dVprefaultPhN / oZp.Magnitude;
                    dPrefaultCurrentAngle = dFinalKZFAngle - oZp.Angle;
                    if (dTestCurrent > dMaxI)
                    {
                        bExceedLimit = true;
                    }
                    dTestVoltage = dTestCurrent * oKZ.Magnitude;
                    dFinalKZFAngle = dPrefaultCurrentAngle + oKZ.Angle;
                    break;
            }
            TestVoltage = dTestVoltage;
            TestCurrent = dTestCurrent;
            ExceedLimit = bExceedLimit;
            // Phasors are built with phase index 0 as the faulted phase and the other two at
            // prefault voltage spaced ±120°; the healthy currents take the PrefaultCurrent
            // magnitude at 0°.
            for (int ix = 0; ix < 3; ix++)
            {
                PrefaultValues[ix].Voltage.Magnitude = dVprefaultPhN;
                PrefaultValues[ix].Voltage.Angle = ix == 0 ? dFinalKZFAngle : ix == 1 ? dFinalKZFAngle + -120 : dFinalKZFAngle + 120;

                FaultValues[ix].Voltage.Magnitude = ix == 0 ? dTestVoltage : dVprefaultPhN;
                FaultValues[ix].Voltage.Angle = ix == 0 ? dFinalKZFAngle : ix == 1 ? dFinalKZFAngle + -120 : dFinalKZFAngle + 120;
                FaultValues[ix].Current.Magnitude = ix == 0 ? dTestCurrent : PrefaultCurrent.CurrentValue;
                FaultValues[ix].Current.Angle = ix == 0 ? dPrefaultCurrentAngle : 0;
            }
        }

        private void CalculateTestValuesPhPh(EImpedanceTestMethod eTestMethodType, ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF)
        {
            if (oZone == null)
                return;// Null occurs when select a undefined fault from list.
            double dTestCurrent = 0;
            double dMaxI = 0;
            double dMaxV = 0;
            double dMinI = 0;
            double dTestVoltage = 0;
            double dVprefaultPhN = 0;
            // Phase-to-phase routines work with phase-to-neutral prefault voltage too; the √3
            // factor shows up in their limit checks.
            dVprefaultPhN = PrefaultVoltagePhPh.CurrentValue / Math.Sqrt(3);
            // Convert for voltage drop compensate.
            DoubleVector oDiffKZ = new DoubleVector();
            DoubleVector oUnitV = new DoubleVector();

            // Not available in MTA Test
            if (IsImpedanceMTATest)
            {
                // In MTA tests the loop vector is set to magnitude 1 and the fault impedance is
                // used as given.
                oDiffKZ.Magnitude = 1;
            }
            else
            {
                oUnitV.Magnitude = 1;
                oUnitV.Angle = 0;
                ESepArcResistance eSRS = GetSepArcResistance(EFaultType.PhaseToPhase);
                if (eSRS == ESepArcResistance.UseKN)
                {
                    // With a unit vector the loop is twice the fault impedance: 2 Ω∠75° becomes 4
                    // Ω∠75°.
                    oDiffKZ.Magnitude = oZF.Magnitude * (1 + oUnitV.Magnitude);
                    oDiffKZ.Angle = oZF.Angle;
                }
                else
                {
                    oDiffKZ = FindZToTestSepArcResistance(eSRS, EFaultType.PhaseToPhase, dZCharAngle, oZF, oUnitV);
                    // The directional line case replaces the arc resistance result with the plain
                    // fault impedance.
                    if (TestDirectionalLine)
                    {
                        oDiffKZ.Magnitude = oZF.Magnitude;
                        oDiffKZ.Angle = oZF.Angle;
                    }
                }
                // The loop is halved back to a per-phase impedance: 4 Ω gives 2 Ω, which the later
                // voltage construction uses.
                oZF.Magnitude = oDiffKZ.Magnitude / 2;
                oZF.Angle = oDiffKZ.Angle;
            }

            switch (eTestMethodType)
            {
                case EImpedanceTestMethod.ConstantCurrent:
                    dTestCurrent = ((ConstantCurrent)TestMethod).PreferredTestCurrent.CurrentValue;
                    dMaxV = ((ConstantCurrent)TestMethod).MaxAcceptableTestVoltage.CurrentValue / 100 * dVprefaultPhN;
                    // Constant current defers to an iterative routine that scales the current down
                    // until the phase-to-phase voltage fits the limit.
                    CheckMaxAndFindTestValues(dVprefaultPhN, dMaxV, dTestCurrent, oDiffKZ, oZF);
                    break;
                case EImpedanceTestMethod.ConstantVoltage:
                    dMinI = IsImpedanceMTATest ? 0 : GetMinAccCurrentForEachZone(oZone);
                    dMaxI = ((ConstantVoltage)TestMethod).MaxAcceptableTestCurrent.CurrentValue;
                    dTestVoltage = ((ConstantVoltage)TestMethod).PreferredTestVoltagePhPh.CurrentValue;
                    // Constant voltage uses the preferred phase-to-phase voltage, not the
                    // phase-to-neutral one.
                    CheckMaxAndFindTestValues(dVprefaultPhN, dMaxI, dTestVoltage, dTestCurrent, dMinI, oDiffKZ, oZF);
                    break;
                case EImpedanceTestMethod.ConstantSourceZ:
                    // MTA passes the per-phase impedance, and other tests pass the loop; the
                    // routine halves the loop, so both arrive at |ZF|.
                    CheckMaxAndFindTestValues(dVprefaultPhN, dMaxI, dTestVoltage, dTestCurrent, IsImpedanceMTATest ? oZF : oDiffKZ);
                    break;
            }
        }


        private void CalculateTestValues3Ph(EImpedanceTestMethod eTestMethodType, ZoneElementBase oZone, double dZCharAngle, DoubleVector oZF)
        {
            if (oZone == null)
                return;// Null occurs when select a undefined fault from list.
            double dTestCurrent = 0;
            double dMaxI = 0;
            double dMaxV = 0;
            double dMinI = 0;
            double dTestVoltage = 0;
            double dVprefaultPhN = 0;
            double dFaultInceptionAngle = 0;
            double dFinalKZFAngle = 0;
            double dPrefaultCurrentAngle = 0;
            bool bExceedLimit = false;
            dVprefaultPhN = PrefaultVoltagePhPh.CurrentValue / Math.Sqrt(3);
            DoubleVector oKZF = new DoubleVector();
            DoubleVector oUnitV = new DoubleVector();
            DoubleVector oTotalLoop = new DoubleVector();
            if (IsImpedanceMTATest)
            {
                // MTA and UseKN both take the positive sequence fault impedance unchanged, since a
                // balanced fault has no residual current.
                oKZF = oZF;
            }
            else
            {
                // handle 3 phase sep resistance
                oUnitV.Magnitude = 1;
                ESepArcResistance eSRS = GetSepArcResistance(EFaultType.ThreePhase);
                if (eSRS == ESepArcResistance.UseKN)
                {
                    oKZF = oZF;
                }
                else
                {
                    // The unit vector makes the helper compute three-phase values with half the
                    // arc resistance; a directional line instead uses half the fault impedance.
                    oKZF = FindZToTestSepArcResistance(eSRS, EFaultType.ThreePhase, dZCharAngle, oZF, oUnitV);
                    if (TestDirectionalLine)
                    {
                        oKZF.Magnitude = oZF.Magnitude / 2;
                        oKZF.Angle = oZF.Angle;
                    }
                }
            }
            // A zero impedance is raised to ZRXMIN here, so the current division in the constant
            // voltage case stays finite.
            if (oKZF.Magnitude == 0)
            {
                oKZF.Magnitude = ZRXMIN;
            }
            dFaultInceptionAngle = GetFaultInceptionAngle(oKZF.Angle);

            switch (eTestMethodType)
            {
                case EImpedanceTestMethod.ConstantCurrent:
                    dTestCurrent = ((ConstantCurrent)TestMethod).PreferredTestCurrent.CurrentValue;
                    dMaxV = ((ConstantCurrent)TestMethod).MaxAcceptableTestVoltage.CurrentValue / 100 * dVprefaultPhN;
                    // Same constant current rule as the phase-to-neutral case, but every phase
                    // carries it.
                    dTestVoltage = dTestCurrent * oKZF.Magnitude;
                    dFinalKZFAngle = dFaultInceptionAngle;
                    dPrefaultCurrentAngle = dFinalKZFAngle - oKZF.Angle;
                    bExceedLimit = CheckMaxTestVoltageCurrent(dMaxV, ref dTestVoltage, ref dTestCurrent, oKZF.Magnitude);
                    break;
                case EImpedanceTestMethod.ConstantVoltage:
                    dMinI = IsImpedanceMTATest ? 0 : GetMinAccCurrentForEachZone(oZone);
                    dMaxI = ((ConstantVoltage)TestMethod).MaxAcceptableTestCurrent.CurrentValue;
                    // The preferred phase-to-phase voltage is turned into phase-to-neutral: 100 V
                    // gives 57.7 V, and over 2 Ω that is 28.9 A before limits.
                    dTestVoltage = ((ConstantVoltage)TestMethod).PreferredTestVoltagePhPh.CurrentValue / Math.Sqrt(3);
                    dTestCurrent = (dTestVoltage / oKZF.Magnitude);
                    dFinalKZFAngle = dFaultInceptionAngle;
                    dPrefaultCurrentAngle = dFinalKZFAngle - oKZF.Angle;
                    bExceedLimit = CheckMaxTestVoltageCurrent(dMaxI, dMinI, ref dTestVoltage, ref dTestCurrent, oKZF.Magnitude);
                    break;
                case EImpedanceTestMethod.ConstantSourceZ:
                    // The source impedance is added as a vector, with no Ks term, because a
                    // balanced fault has no earth return.
                    double dSourceZ = ((ConstantSourceImpedance)TestMethod).SourceImpedance.R;
                    double dSourceZAngle = ((ConstantSourceImpedance)TestMethod).SourceImpedance.ThetaDeg;
                    oTotalLoop = VectorAddition(dSourceZ, dSourceZAngle, oKZF.Magnitude, oKZF.Angle);
                    if (oTotalLoop.Magnitude == 0)
                        oTotalLoop.Magnitude = ZRXMIN;
                    dFaultInceptionAngle = GetFaultInceptionAngle(oTotalLoop.Angle);
                    // The current is the prefault phase-to-neutral voltage over the total loop;
                    // the relay voltage is then I·|KZF|.
                    dTestCurrent = dVprefaultPhN / oTotalLoop.Magnitude;
                    bExceedLimit = dTestCurrent < dMaxI;
                    dPrefaultCurrentAngle = dFaultInceptionAngle - oTotalLoop.Angle;
                    dTestVoltage = dTestCurrent * oKZF.Magnitude;
                    dFinalKZFAngle = dPrefaultCurrentAngle + oKZF.Angle;
                    break;
            }
            TestVoltage = dTestVoltage;
            TestCurrent = dTestCurrent;
            ExceedLimit = bExceedLimit;
            // All three phases carry the same magnitudes, spaced by ±120° from the phase index 0
            // angles.
            for (int ix = 0; ix < 3; ix++)
            {
                PrefaultValues[ix].Voltage.Magnitude = dVprefaultPhN;
                PrefaultValues[ix].Voltage.Angle = ix == 0 ? dFaultInceptionAngle : ix == 1 ? dFaultInceptionAngle + -120 : dFaultInceptionAngle + 120;
                FaultValues[ix].Voltage.Magnitude = dTestVoltage;
                FaultValues[ix].Voltage.Angle = ix == 0 ? dFinalKZFAngle : ix == 1 ? dFinalKZFAngle + -120 : dFinalKZFAngle + 120;
                FaultValues[ix].Current.Magnitude = dTestCurrent;
                FaultValues[ix].Current.Angle = ix == 0 ? dPrefaultCurrentAngle : ix == 1 ? dPrefaultCurrentAngle + -120 : dPrefaultCurrentAngle + 120;
            }
        }


        /// <summary>
        /// Builds a complex value from rectangular parts; the local named dKLoopAngle holds the
        /// imaginary part, not an angle.
        /// </summary>
        private DoubleVector GetKLoop(DoubleVector oZf, EResidualCompMode eResCompMode, double dKnRnRph, double dThetaXnXph)
        {
            DoubleVector oKLoop = new DoubleVector();
            double dKLoopMag = 0;
            double dKLoopAngle = 0;
            if (eResCompMode == EResidualCompMode.RN_RPh_XN_XPh)
            {
                // In RN/RPh mode the real part of ZF is scaled by (1 + first factor) and the
                // imaginary part by (1 + second factor), so the result is an impedance in ohms.
                dKLoopMag = oZf.Magnitude * Math.Cos(oZf.Angle * RAD) * (1 + dKnRnRph);
                dKLoopAngle = oZf.Magnitude * Math.Sin(oZf.Angle * RAD) * (1 + dThetaXnXph);
            }
            else
            {
                // In the other modes the result is the dimensionless factor 1 + kn∠theta: kn 0.5
                // and theta 0° give 1.5 + 0j.
                dKLoopMag = 1 + dKnRnRph * Math.Cos(dThetaXnXph * RAD);
                dKLoopAngle = dKnRnRph * Math.Sin(dThetaXnXph * RAD);
            }
            // A zero imaginary part is bumped to ZRXMIN, so 1.5 + 0j comes out as 1.5 with an
            // angle just above 0°.
            dKLoopAngle = dKLoopAngle == 0 ? ZRXMIN : dKLoopAngle;
            oKLoop.Magnitude = Math.Sqrt(Math.Pow(dKLoopMag, 2) + Math.Pow(dKLoopAngle, 2));
            oKLoop.Angle = Math.Atan2(dKLoopAngle, dKLoopMag) * DEG;
            return oKLoop;
        }

        /// <summary>
        /// Returns ZF·(1 + kn∠theta). Example: kn 0.8, theta 10° gives 1.788 + 0.139j, that is
        /// 1.793∠4.44°, so ZF 2 Ω∠80° becomes 3.587 Ω∠84.44°.
        /// </summary>
        private DoubleVector GetKZF(DoubleVector oZF, double dKn, double dTheta)
        {
            DoubleVector oKZF = new DoubleVector();
            double dReal = 0;
            double dImaginary = 0;
            double dMag = 0;
            double dDegree = 0;
            dReal = 1 + dKn * Math.Cos(dTheta * RAD);
            dImaginary = dKn * Math.Sin(dTheta * RAD);
            // Deal with the zero condition.
            dImaginary = dImaginary == 0 ? ZRXMIN : dImaginary;
            dMag = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImaginary, 2));
            dDegree = Math.Atan2(dImaginary, dReal) * DEG;
            oKZF.Magnitude = oZF.Magnitude * dMag;
            oKZF.Angle = oZF.Angle + dDegree;
            return oKZF;
        }

        /// <summary>
        /// Splits the fault impedance into the point on the characteristic line at the same
        /// reactance and the horizontal (resistive) distance from it. It then rebuilds the
        /// impedance the sources must produce so that only the line part is compensated while the
        /// resistance is added unscaled.
        /// </summary>
        private DoubleVector FindZToTestSepArcResistance(ESepArcResistance eSRS, EFaultType eFaultType, double dZCharAngle, DoubleVector oZF, DoubleVector oKLoop)
        {
            DoubleVector oKZF = new DoubleVector();
            double dZActualReal = oZF.Magnitude * Math.Cos(oZF.Angle * RAD);
            double dZActualImaginary = oZF.Magnitude * Math.Sin(oZF.Angle * RAD);
            // Find Z1 - Zr on R1 line and Z1 - on inescence line
            double dCurvZ1 = Math.Abs(dZCharAngle) < 0.001 ? dZActualReal : dZActualImaginary * Math.Cos(dZCharAngle * Math.PI / 180) / Math.Sin(dZCharAngle * Math.PI / 180);
            // Example: ZF 3 + 4j with a 45° characteristic gives dCurvZ1 = 4 and dRSRS = -1, so
            // the fault lies left of the line.
            double dRSRS = dZActualReal - dCurvZ1;
            // The arc resistance treatment applies on both sides, or only to the right (positive
            // dRSRS), or only to the left (negative dRSRS); any other case falls back to plain
            // compensation.
            if (eSRS == ESepArcResistance.BothSides || (eSRS == ESepArcResistance.RightSideOnly && dRSRS > 0) || (eSRS == ESepArcResistance.LeftSideOnly && dRSRS < 0))
            {
                if (eFaultType == EFaultType.ThreePhase)
                {
                    oKZF.Angle = dZActualImaginary > 0 ? dZCharAngle : dZCharAngle + 180;
                    // Three-phase keeps half the resistance: 4 + (-1)/2 = 3.5 with X = 4 gives
                    // 5.315 Ω∠48.8°.
                    double dActualReal = dCurvZ1 + dRSRS / 2;
                    double dActualImaginary = dZActualImaginary;
                    oKZF.Magnitude = Math.Sqrt(Math.Pow(dActualReal, 2) + Math.Pow(dActualImaginary, 2));
                    oKZF.Angle = Math.Atan2(dActualImaginary, dActualReal) * DEG;
                }
                else
                {
                    double dMag = Math.Sqrt(Math.Pow(dCurvZ1, 2) + Math.Pow(dZActualImaginary, 2));
                    // Phase-to-phase scales by (1 + |unit vector|), which is 2 for the loop;
                    // phase-to-neutral scales by the compensation factor.
                    oKZF.Magnitude = eFaultType == EFaultType.PhaseToPhase ? dMag * (1 + oKLoop.Magnitude) : dMag * oKLoop.Magnitude;
                    // The line part lies on the characteristic rotated by the compensation angle,
                    // turned by 180° for negative reactance.
                    oKZF.Angle = dZActualImaginary > 0 ? dZCharAngle + oKLoop.Angle : dZCharAngle + oKLoop.Angle + 180;
                    // The resistance is added after compensation, so the relay loop contains the
                    // full arc resistance rather than a kn-scaled one.
                    double dActualReal = oKZF.Magnitude * Math.Cos(oKZF.Angle * RAD) + dRSRS;
                    double dActualImaginary = oKZF.Magnitude * Math.Sin(oKZF.Angle * RAD);
                    oKZF.Magnitude = Math.Sqrt(Math.Pow(dActualReal, 2) + Math.Pow(dActualImaginary, 2));
                    oKZF.Angle = Math.Atan2(dActualImaginary, dActualReal) * DEG;
                }
            }
            else
            {
                // The fallback reproduces what the callers do under UseKN for each fault category.
                switch (eFaultType)
                {
                    case EFaultType.PhaseToNeutral:
                        oKZF.Magnitude = oZF.Magnitude * oKLoop.Magnitude;
                        oKZF.Angle = oZF.Angle + oKLoop.Angle;
                        break;
                    case EFaultType.PhaseToPhase:
                        oKZF.Magnitude = oZF.Magnitude * (1 + oKLoop.Magnitude);
                        oKZF.Angle = oZF.Angle;
                        break;
                    case EFaultType.ThreePhase:
                        oKZF.Magnitude = oZF.Magnitude;
                        oKZF.Angle = oZF.Angle;
                        break;
                }
            }
            return oKZF;
        }

        private DoubleVector FindZtoTestDirectionalLine(double dZCharAngle, DoubleVector oZF, DoubleVector oKLoop)
        {
            DoubleVector oKZF = new DoubleVector();
            if (Math.Abs(oZF.Angle) - 90 < 0.001 || Math.Abs(oZF.Angle) - 270 < 0.001)
                oZF.Angle = oZF.Angle - 0.001;
            oKZF.Magnitude = oZF.Magnitude * Math.Abs(Math.Cos((dZCharAngle + oKLoop.Angle - 90) * RAD) / Math.Cos((dZCharAngle - 90) * RAD));
            oKZF.Angle = oZF.Angle + oKLoop.Angle;
            // Since the KZF angle is the ZF angle plus the loop angle, gamma reduces to 180° plus
            // the ZF angle minus the characteristic angle, in radians.
            double dGama = (180 + oKZF.Angle - dZCharAngle - oKLoop.Angle) * RAD;
            // When the directional line is rotated by residual compensation, the magnitude is
            // scaled by a sine ratio and the angle takes on the compensation angle; otherwise an
            // extra sine factor is applied and the ZF angle is kept.
            if (DirLineAngleAffectedByResComp)
            {
                oKZF.Magnitude = oZF.Magnitude * Math.Abs(Math.Sin((dZCharAngle + oKLoop.Angle) * RAD) / (Math.Sin(dGama) * Math.Sin(dZCharAngle * RAD)));
                oKZF.Angle = oZF.Angle + oKLoop.Angle;
            }
            else
            {
                double dZActualSementAng = (180 + oKZF.Angle - dZCharAngle) * RAD;
                oKZF.Magnitude = oZF.Magnitude * Math.Abs(Math.Sin(dZActualSementAng) * Math.Sin((dZCharAngle + oKLoop.Angle) * RAD) / (Math.Sin(dGama) * Math.Sin(dZCharAngle * RAD)));
                oKZF.Angle = oZF.Angle;
            }
            return oKZF;
        }

        /// <summary>
        /// The minimum current is the larger of the method's minimum and the zone minimum,
        /// optionally multiplied: method 0.2 A, zone 0.1 A with a multiplier of 3 gives 0.3 A.
        /// </summary>
        private double GetMinAccCurrentForEachZone(ZoneElementBase oZone)
        {
            double dMinI_CV = ((ConstantVoltage)TestMethod).MinAcceptableTestCurrent.CurrentValue;
            double dMinOpCurrent = oZone.MinOperatingCurrent.CurrentValue;
            double dMinI_Zone = ((ConstantVoltage)TestMethod).UseMinOpCurrentMultiplier.CurrentValue ?  ((ConstantVoltage)TestMethod).MinOpCurrentMultiplier.CurrentValue * dMinOpCurrent : dMinOpCurrent;
            return Math.Max(dMinI_CV, dMinI_Zone);
        }

        /// <summary>
        /// Builds a balanced positive sequence set with the faulted (or leading faulted) phase at
        /// PrefaultCurrentAngle: for CN at 0°, C is at 0°, A at -120° and B at 120°. Fault types
        /// not listed leave prefault currents unchanged.
        /// </summary>
        private void FillPrefaultCurrent(EFaultType eFaultType)
        {
            switch (eFaultType)
            {
                case EFaultType.AN:
                case EFaultType.AB:
                case EFaultType.ABC:
                    for (int ix = 0; ix < 3; ix++)
                    {
                        PrefaultValues[ix].Current.Magnitude = PrefaultCurrent.CurrentValue;
                        PrefaultValues[ix].Current.Angle = ix == 2 ? PrefaultCurrentAngle.CurrentValue + 120 : ix == 1 ? PrefaultCurrentAngle.CurrentValue + -120 : PrefaultCurrentAngle.CurrentValue;
                    }
                    break;
                case EFaultType.BN:
                case EFaultType.BC:
                    for (int ix = 0; ix < 3; ix++)
                    {
                        PrefaultValues[ix].Current.Magnitude = PrefaultCurrent.CurrentValue;
                        PrefaultValues[ix].Current.Angle = ix == 2 ? PrefaultCurrentAngle.CurrentValue + -120 : ix == 1 ? PrefaultCurrentAngle.CurrentValue : PrefaultCurrentAngle.CurrentValue + 120;
                    }
                    break;
                case EFaultType.CN:
                case EFaultType.CA:
                    for (int ix = 0; ix < 3; ix++)
                    {
                        PrefaultValues[ix].Current.Magnitude = PrefaultCurrent.CurrentValue;
                        PrefaultValues[ix].Current.Angle = ix == 2 ? PrefaultCurrentAngle.CurrentValue : ix == 1 ? PrefaultCurrentAngle.CurrentValue + 120 : PrefaultCurrentAngle.CurrentValue + -120;
                    }
                    break;
            }

        }

        /// <summary>
        /// Only the exact listed multiples of 90° are nudged by 1e-8° away from zero, so the
        /// trigonometric divisions that follow do not land on those angles; values such as -180°
        /// pass unchanged.
        /// </summary>
        private double GetCorrectedAngle(double dAngle)
        {
            double dCorrencrtedAngle = dAngle;
            if (new List<double> { 0, 90, 180, 270, 360, -90, -270, -360 }.Contains(dAngle))
            {
                dCorrencrtedAngle = dAngle < 0 ? dAngle - 0.00000001 : dAngle + 0.00000001;
            }
            return dCorrencrtedAngle;
        }

        /// <summary>
        /// Mho and offset Mho zones use their own angle; every other zone type uses the line
        /// impedance angle.
        /// </summary>
        private double GetCharAngle( ZoneElementBase oZone)
        {
            double dAngle = 0;
            if (oZone.Type == EZoneElementType.Mho || oZone.Type == EZoneElementType.OMho)
            {
                dAngle = ((ZoneElementMho)oZone).Angle.CurrentValue;
            }
            else
            {
                dAngle = LineImpedance.CurrentValue2;
            }
            // Folds reverse-looking angles into the forward half-plane: 250° becomes 70° and -120°
            // becomes 60°. The bounds are exclusive, so 180° and -90° pass through.
            dAngle = dAngle > 180 && dAngle < 270 ? dAngle - 180 : dAngle > -180 && dAngle < -90 ? dAngle + 180 : dAngle;
            return GetCorrectedAngle(dAngle);
        }

        private bool CheckMaxTestVoltageCurrent(double dMaxVoltage, ref double dTestVoltage, ref double dTestCurrent, double dKZF)
        {
            bool bExceedLimit = false;
            // Only the upper limit exists: 5 A through 20 Ω needs 100 V against a 76.2 V limit, so
            // the voltage becomes 76.2 V and the current 3.81 A, capped at MAXTI.
            if (dTestVoltage > dMaxVoltage)
            {
                bExceedLimit = true;
                dTestVoltage = dMaxVoltage;
                if (dKZF == 0)
                    dKZF = ZRXMIN;
                dTestCurrent = dTestVoltage / dKZF;
                if (dTestCurrent > MAXTI)
                    dTestCurrent = MAXTI;
            }
            return bExceedLimit;
        }

        /// <summary>
        /// The maximum is checked before the minimum, and the voltage is recomputed from the
        /// clamped current: 60 A needed with a 25 A maximum over 0.5 Ω gives 25 A at 12.5 V.
        /// </summary>
        private bool CheckMaxTestVoltageCurrent(double dMaxCurrent, double dMinOpCurrent, ref double dTestVoltage, ref double dTestCurrent, double dKZF)
        {
            bool bExceedLimit = false;
            bool bExceedMaxCurrentLimit = dTestCurrent > dMaxCurrent;
            bool bExceedMinCurrentLimit = dTestCurrent < dMinOpCurrent;
            if (bExceedMaxCurrentLimit)
            {
                bExceedLimit = true;
                dTestCurrent = dMaxCurrent;
                dTestVoltage = dTestCurrent * dKZF;
                // Exact equality with ZRXMIN only happens when a caller substituted it for a zero
                // impedance; then the current is set to the extreme double value and the voltage
                // to 0.
                if (dKZF == ZRXMIN)
                {
                    dTestCurrent = double.MaxValue;
                    dTestVoltage = 0;
                }
            }
            else if (bExceedMinCurrentLimit)
            {
                bExceedLimit = true;
                dTestCurrent = dMinOpCurrent;
                dTestVoltage = dTestCurrent * dKZF;
                if (dKZF == ZRXMIN)
                {
                    dTestCurrent = double.MinValue;
                    dTestVoltage = 0;
                }
            }
            return bExceedLimit;
        }

        /// <summary>
        /// Constant current phase-to-phase routine: it lowers the current until the A-to-B voltage
        /// fits √3 times the phase-to-neutral limit; the oKZF argument is not read.
        /// </summary>
        private void CheckMaxAndFindTestValues(double dPrefaultVoltagePhN, double dMaxVoltage, double dTestCurrent, DoubleVector oKZF, DoubleVector oZF)
        {
            double dPrefaultPh_PhVoltage = 0;
            double dPrefaultKZFAngle = 0;
            double dTestKZFAngle = 0;
            double dCurrentKZFAngle = 0;
            double dOutCurrentAngle = 0;
            bool bExceedLimit = false;
            DoubleVector oPrefaultVoltage = new DoubleVector();
            DoubleVector oTestVoltageDiff = new DoubleVector();
            DoubleVector oTestVoltageA = new DoubleVector();
            DoubleVector oTestVoltageB = new DoubleVector();
            DoubleVector oTestCurrent = new DoubleVector();
            bool bStillExceedLimit = true;
            // The local dPrefaultPh_PhVoltage is an impedance in ohms: Vpp/(2I) - |ZF|. Taking
            // VectorSubstraction as phasor subtraction, the A-to-B difference comes out as
            // 2·I·|ZF|: Vpp 110 V, I 5 A and |ZF| 2 Ω give 9 Ω, 45 V drops and 20 V. Since it is
            // linear in current, one 0.999-scaled reduction brings it under the 1.0001 margin.
            while (bStillExceedLimit)
            {
                dPrefaultPh_PhVoltage = PrefaultVoltagePhPh.CurrentValue / (2 * dTestCurrent) - oZF.Magnitude;
                dCurrentKZFAngle = GetFaultInceptionAngle(oZF.Angle);
                dPrefaultKZFAngle = dCurrentKZFAngle - oZF.Angle;
                dOutCurrentAngle = dPrefaultKZFAngle - 180;
                dTestKZFAngle = dCurrentKZFAngle - 30;
                oTestVoltageA = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle, dTestCurrent * dPrefaultPh_PhVoltage, (dPrefaultKZFAngle + oZF.Angle));
                oTestVoltageB = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle - 120, dTestCurrent * dPrefaultPh_PhVoltage, (dOutCurrentAngle + oZF.Angle));
                oTestVoltageDiff = VectorSubstraction(oTestVoltageA.Magnitude, oTestVoltageA.Angle, oTestVoltageB.Magnitude, oTestVoltageB.Angle);
                // If the voltage still exceed the limitation, then push the voltage down at the max Acceptable voltage and recalculate the current.
                if (bStillExceedLimit = oTestVoltageDiff.Magnitude > (1.0001 * dMaxVoltage * Math.Sqrt(3)))
                {
                    bExceedLimit = true;
                    dTestCurrent = dMaxVoltage * Math.Sqrt(3) / oTestVoltageDiff.Magnitude * dTestCurrent * 0.999;
                    if (dTestCurrent == 0)
                    {
                        bStillExceedLimit = false; // Avoid divide by zero exception.
                    }
                }
            }
            // The final current is capped at MAXTI after the loop ends.
            if (dTestCurrent > MAXTI)
                dTestCurrent = MAXTI;
            oPrefaultVoltage.Magnitude = dPrefaultVoltagePhN;
            oPrefaultVoltage.Angle = dTestKZFAngle;
            oTestCurrent.Magnitude = dTestCurrent;
            oTestCurrent.Angle = dPrefaultKZFAngle;
            TestVoltage = oTestVoltageDiff.Magnitude;
            TestCurrent = dTestCurrent;
            ExceedLimit = bExceedLimit;

            // Phases index 0 and 1 get the computed voltages and the prefault voltage is at the
            // inception angle minus 30°.
            FillTestValuesPhPh(oPrefaultVoltage, oTestVoltageA, oTestVoltageB, oTestCurrent);
        }

        /// <summary>
        /// Constant voltage phase-to-phase: the current comes from the preferred phase-to-phase
        /// voltage over 2|ZF| (30 V and 2 Ω give 7.5 A), then min and max clamps apply with no
        /// iteration.
        /// </summary>
        private void CheckMaxAndFindTestValues(double dPrefaultVoltagePhN, double dMaxCurrent, double dTestVoltage, double dTestCurrent, double dMinOpCurrent, DoubleVector oKZF, DoubleVector oZF)
        {
            double dPrefaultPh_PhVoltage = 0;
            double dPrefaultKZFAngle = 0;
            double dTestKZFAngle = 0;
            double dCurrentKZFAngle = 0;
            double dOutCurrentAngle = 0;
            bool bExceedLimit = false;
            DoubleVector oPrefaultVoltage = new DoubleVector();
            DoubleVector oTestVoltageDiff = new DoubleVector();
            DoubleVector oTestVoltageA = new DoubleVector();
            DoubleVector oTestVoltageB = new DoubleVector();
            DoubleVector oTestCurrent = new DoubleVector();
         
            // A zero impedance makes the current double.MaxValue, which always trips the maximum
            // clamp.
            if (oZF.Magnitude == 0)
            {
                oZF.Magnitude = ZRXMIN;
                dTestCurrent = double.MaxValue;
            }
            else
            {
                dTestCurrent = dTestVoltage / (2 * oZF.Magnitude);
            }
            bool bExceedMaxCurrentLimit = dTestCurrent > dMaxCurrent;
            bool bExceedMinCurrentLimit = dTestCurrent < dMinOpCurrent;
            if (bExceedMaxCurrentLimit)
            {
                bExceedLimit = true;
                dTestCurrent = dMaxCurrent;
                dTestVoltage = dTestCurrent * ((1 + oKZF.Magnitude) * oZF.Magnitude);
                if (oKZF.Magnitude == ZRXMIN)
                {
                    dTestCurrent = double.MaxValue;
                    dTestVoltage = 0;
                }
            }
            else if (bExceedMinCurrentLimit)
            {
                bExceedLimit = true;
                dTestCurrent = dMinOpCurrent;
                dTestVoltage = dTestCurrent * ((1 + oKZF.Magnitude) * oZF.Magnitude);
                if (oKZF.Magnitude == ZRXMIN)
                {
                    dTestCurrent = double.MinValue;
                    dTestVoltage = 0;
                }
            }

            // Same impedance and vector construction as the constant current routine, using the
            // clamped current.
            dPrefaultPh_PhVoltage = PrefaultVoltagePhPh.CurrentValue / (2 * dTestCurrent) - oZF.Magnitude;
            oKZF.Angle = oZF.Angle;
            dCurrentKZFAngle = GetFaultInceptionAngle(oKZF.Angle);

            dPrefaultKZFAngle = dCurrentKZFAngle - oZF.Angle;
            dOutCurrentAngle = dPrefaultKZFAngle - 180;
            dTestKZFAngle = dCurrentKZFAngle - 30;
            oTestVoltageA = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle, dTestCurrent * dPrefaultPh_PhVoltage, (dPrefaultKZFAngle + oZF.Angle));
            oTestVoltageB = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle - 120, dTestCurrent * dPrefaultPh_PhVoltage, (dOutCurrentAngle + oZF.Angle));
            oTestVoltageDiff = VectorSubstraction(oTestVoltageA.Magnitude, oTestVoltageA.Angle, oTestVoltageB.Magnitude, oTestVoltageB.Angle);

            // No need to compare with max test voltage, because there is no voltage constraint.
            oPrefaultVoltage.Magnitude = dPrefaultVoltagePhN;
            oPrefaultVoltage.Angle = dTestKZFAngle;
            oTestCurrent.Magnitude = dTestCurrent;
            oTestCurrent.Angle = dPrefaultKZFAngle;
            TestVoltage = oTestVoltageDiff.Magnitude;
            TestCurrent = dTestCurrent;
            ExceedLimit = bExceedLimit;
            FillTestValuesPhPh(oPrefaultVoltage, oTestVoltageA, oTestVoltageB, oTestCurrent);
        }

        /// <summary>
        /// Constant source impedance phase-to-phase: the current is the prefault phase-to-phase
        /// voltage over the loop of two source impedances and two fault impedances.
        /// </summary>
        private void CheckMaxAndFindTestValues(double dPrefaultVoltagePhN, double dMaxCurrent, double dTestVoltage, double dTestCurrent, DoubleVector oKZF)
        {
            double dPrefaultPh_PhVoltage = 0;
            double dPrefaultKZFAngle = 0;
            double dTestKZFAngle = 0;
            double dCurrentKZFAngle = 0;
            double dOutCurrentAngle = 0;
            bool bExceedLimit = false;
            DoubleVector oPrefaultVoltage = new DoubleVector();
            DoubleVector oTestVoltageDiff = new DoubleVector();
            DoubleVector oTestVoltageA = new DoubleVector();
            DoubleVector oTestVoltageB = new DoubleVector();
            DoubleVector oTestCurrent = new DoubleVector();
            DoubleVector oTotalLoop = new DoubleVector();

            // MTA passes |ZF|, while other tests pass the loop 2|ZF|, which is halved here, so
            // dKZFMag is |ZF| in both cases.
            double dKZFMag = TestType == EPSTestStepType.ImpedanceMTA ? oKZF.Magnitude : oKZF.Magnitude / 2;
            double dKZFAng = oKZF.Angle;
            double dKZFMag1 = dKZFMag * 2;
            double dKZFAng1 = dKZFAng;
            double dSourceZ = (((ConstantSourceImpedance)TestMethod).SourceImpedance).R;
            double dSourceZAngle = (((ConstantSourceImpedance)TestMethod).SourceImpedance).ThetaDeg;
            double dSZR1 = dSourceZ * 2;
            double dSZAngle = dSourceZAngle;
            // The total source loop = 2 * source impedance + 2 * KZF.
            oTotalLoop = VectorAddition(dSZR1, dSZAngle, dKZFMag1, dKZFAng1);
            if (oTotalLoop.Magnitude == 0)
                oTotalLoop.Magnitude = ZRXMIN;
            // √3 times the phase-to-neutral voltage is the phase-to-phase voltage: with source 1
            // Ω∠80° and fault 2 Ω∠80°, the loop is 6 Ω∠80°, giving 110 / 6 = 18.3 A.
            dTestCurrent = dPrefaultVoltagePhN * Math.Sqrt(3) / oTotalLoop.Magnitude;
            bExceedLimit = dTestCurrent < dMaxCurrent;
            dCurrentKZFAngle = GetFaultInceptionAngle(oTotalLoop.Angle);
            dPrefaultKZFAngle = dCurrentKZFAngle - oTotalLoop.Angle;
            dOutCurrentAngle = dPrefaultKZFAngle - 180;
            dTestKZFAngle = dCurrentKZFAngle - 30;
            // Here only the source drop I·Zs is subtracted, so phases A and B carry the voltages
            // left at the relay after each source impedance.
            oTestVoltageA = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle, dTestCurrent * dSourceZ, (dPrefaultKZFAngle + dSourceZAngle));
            oTestVoltageB = VectorSubstraction(dPrefaultVoltagePhN, dTestKZFAngle - 120, dTestCurrent * dSourceZ, (dOutCurrentAngle + dSourceZAngle));
            oTestVoltageDiff = VectorSubstraction(oTestVoltageA.Magnitude, oTestVoltageA.Angle, oTestVoltageB.Magnitude, oTestVoltageB.Angle);
            oPrefaultVoltage.Magnitude = dPrefaultVoltagePhN;
            oPrefaultVoltage.Angle = dTestKZFAngle;
            oTestCurrent.Magnitude = dTestCurrent;
            oTestCurrent.Angle = dPrefaultKZFAngle;
            TestVoltage = oTestVoltageDiff.Magnitude;
            TestCurrent = dTestCurrent;
            ExceedLimit = bExceedLimit;
            FillTestValuesPhPh(oPrefaultVoltage, oTestVoltageA, oTestVoltageB, oTestCurrent);
        }

        /// <summary>
        /// Phases index 0 and 1 are the faulted pair with opposite currents; phase index 2 stays at
        /// prefault voltage 120° ahead and carries no current.
        /// </summary>
        private void FillTestValuesPhPh(DoubleVector oPrefaultVoltage, DoubleVector oTestVoltageA, DoubleVector oTestVoltageB, DoubleVector oTestCurrent)
        {
            for (int ix = 0; ix < 3; ix++)
            {
                PrefaultValues[ix].Voltage.Magnitude = oPrefaultVoltage.Magnitude;
                PrefaultValues[ix].Voltage.Angle = ix == 0 ? oPrefaultVoltage.Angle : ix == 1 ? oPrefaultVoltage.Angle + -120 : oPrefaultVoltage.Angle + 120;

                FaultValues[ix].Voltage.Magnitude = ix == 0 ? oTestVoltageA.Magnitude : ix == 1 ? oTestVoltageB.Magnitude : oPrefaultVoltage.Magnitude;
                FaultValues[ix].Voltage.Angle = ix == 0 ? oTestVoltageA.Angle : ix == 1 ? oTestVoltageB.Angle : oPrefaultVoltage.Angle + 120;
                FaultValues[ix].Current.Magnitude = ix == 2 ? 0 : oTestCurrent.Magnitude;
                FaultValues[ix].Current.Angle = ix == 0 ? oTestCurrent.Angle : ix == 1 ? oTestCurrent.Angle - 180 : 0;
            }
        }

        // Calculate the total loop input by using source impedance and
        private DoubleVector CalculateToltalLoopZ(DoubleVector oKZF)
        {
            DoubleVector oTotalLoop = new DoubleVector();
            // Ks is taken as a complex factor: the source impedance is scaled by (1 + Ks) before
            // the fault loop is added.
            double dZtReal = 1 + ((ConstantSourceImpedance)TestMethod).Ks.R * Math.Cos(((ConstantSourceImpedance)TestMethod).Ks.ThetaRad);
            double dZtAng = ((ConstantSourceImpedance)TestMethod).Ks.R * Math.Sin(((ConstantSourceImpedance)TestMethod).Ks.ThetaRad);
            // Deal with the zero condition.
            if (dZtAng == 0)
                dZtAng = ZRXMIN;
            double dZtDiffMag = Math.Sqrt(Math.Pow(dZtReal, 2) + Math.Pow(dZtAng, 2));
            double dZtDiffAngle = Math.Atan2(dZtAng, dZtReal);
            double dMag = ((ConstantSourceImpedance)TestMethod).SourceImpedance.R * dZtDiffMag;
            // Angles are added in radians and converted to degrees. Example: Ks 0.5∠0° and source
            // 1 Ω∠80° give 1.5 Ω∠80°, plus KZ 3 Ω∠80° for a 4.5 Ω∠80° loop.
            double dAngle = (((ConstantSourceImpedance)TestMethod).SourceImpedance.ThetaRad + dZtDiffAngle) * DEG;
            return VectorAddition(dMag, dAngle, oKZF.Magnitude, oKZF.Angle);
        }

        protected override void PlotAnimatedSearchPoint(double dX, double dY)
        {
            // Reports the search point together with the values from the last calculation, so a
            // calculation must have run before this for the values to match.
            if (m_oListener != null)
            {
                m_oListener.AnimatePoint(dX, dY);
                m_oListener.DisplayTestValues(TestVoltage, TestCurrent, ExceedLimit);
            }
        }

        /// <summary>
        /// Selects how the separate arc resistance is treated in FindZToTestSepArcResistance; left
        /// and right refer to the sign of the resistance beyond the characteristic line.
        /// </summary>
        protected enum ESepArcResistance
        {
            UseKN = 0,
            LeftSideOnly = 1,
            RightSideOnly = 2,
            BothSides = 3

        }
    }
}
