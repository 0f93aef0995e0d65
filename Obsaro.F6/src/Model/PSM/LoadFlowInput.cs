/*
 * Holds the load-flow input for a state simulation test: the configuration, the PT and CT ratios,
 * the system, source and line voltages and impedances, the tap position, the fault definition and
 * the mapping of test sources onto eight PSM slots. InitializeNewConfiguration rebuilds all of
 * these with default values for a configuration, detaching the formula context while it works and
 * restoring it at the end. The parent test must be set first, because the helpers read its Sources
 * and Converters. On deserialization the slots arrive as GUIDs through SourceAssignmentIds, and
 * PostProcessDeserialization turns them back into Source objects and reattaches the parent's
 * converters to every impedance and voltage.
 */
using System;
using System.Xml.Serialization; 
using System.Collections.Generic;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.PSM
{
    public class LoadFlowInput : SerializationBaseWithParent, IFormulaOwner
    {

        /// <summary>
        /// Retrieves the parent state simulation test
        /// </summary>
        private TestBase ParentSSimTest
        {
            // The parent is a StateSimulationTest or a TwStateSimulationTest; both take their
            // Converters from TestBase. The initialize helpers and post-deserialization read them
            // through it.
            get { return (TestBase)_Parent; }
        }

        [XmlAttribute("configuration")]
        public EPsmConfiguration Configuration
        {
            get { return m_eConfig; }
            set { m_eConfig = value; }
        }

        [XmlIgnore]
        public bool IsSingle
        {
            // True only for SingleLine and SingleLineTap; InitializeNewConfiguration treats every
            // other configuration as parallel and adds Line2 and Mutual12 for it.
            get { return m_eConfig == EPsmConfiguration.SingleLine || m_eConfig == EPsmConfiguration.SingleLineTap; }
        }

        [XmlIgnore]
        public bool HasTap
        {
            // True only for the two tap configurations, which get a tap source voltage, a tap
            // source impedance, a tap line impedance and a third impedance type.
            get { return m_eConfig == EPsmConfiguration.SingleLineTap || m_eConfig == EPsmConfiguration.ParallelLineTap; }
        }

        [XmlElement("pt-ratio")]
        public Obsaro.Units.PriSecRatio PTRatio
        {
            get { return m_oPTRatio; }
            set { m_oPTRatio = value; }
        }

        [XmlElement("ct-ratio")]
        public Obsaro.Units.PriSecRatio CTRatio
        {
            get { return m_oCTRatio; }
            set { m_oCTRatio = value; }
        }
        
        [XmlElement("system-voltage", typeof(SourceVoltage))]
        public SourceVoltage SystemVoltage
        {
            get { return m_oSystemVoltage; }
            set { m_oSystemVoltage = value; }
        }
        
        [XmlElement("tap-position")]
        public FormulaHolder<double> TapPosition
        {
            get { return m_oTapPosition; }
            set { m_oTapPosition = value; }
        }

        [XmlAttribute("calculate-loadflow")]
        public bool IncludeLoadFlow
        {
            get { return m_bLoadFlowIncluded; }
            set { m_bLoadFlowIncluded = value; }
        }

        [XmlAttribute("system-frequency")]
        public short SystemFrequency
        {
            get { return m_iFrequency; }
            set { m_iFrequency = value; }
        }

        [XmlArray("source-impedance-types")]
        [XmlArrayItem("source-impedance-type")]
        public ESourceImpedanceType[] SourceImpedanceTypes
        {
            get { return m_aeSourceType; }
            set { m_aeSourceType = value; }
        }
        
        [XmlIgnore]
        public ESourceImpedanceType Source1ImpedanceType
        {
            // Source1 to Source3 are views onto elements 0 to 2 of SourceImpedanceTypes, which
            // holds three entries unless its setter has replaced the array.
            get { return m_aeSourceType[0]; }
            set { m_aeSourceType[0] = value; }
        }

        [XmlIgnore]
        public ESourceImpedanceType Source2ImpedanceType
        {
            get { return m_aeSourceType[1]; }
            set { m_aeSourceType[1] = value; }
        }

        [XmlIgnore]
        public ESourceImpedanceType Source3ImpedanceType
        {
            get { return m_aeSourceType[2]; }
            set { m_aeSourceType[2] = value; }
        }

        [XmlElement("fault-details", typeof(FaultDefinition))]
        public FaultDefinition FaultInfo
        {
            get { return m_oFaultDefinition; }
            // The setter goes through FormulaContextSupport.UpdateProperty with the current
            // context, while InitializeNewConfiguration assigns the field directly during the time
            // the context is detached.
            set { FormulaContextSupport.UpdateProperty<FaultDefinition>(ref m_oFaultDefinition, value, m_oContext); }
        }
        
        /// <summary>
        /// Should only be used for serialization
        /// </summary>
        [XmlArray("source-assignments")]
        public Guid[] SourceAssignmentIds
        {
            get
            {
                // A new eight-element array is built on every read by running GetID on each
                // assigned Source, so changing the returned array does not change the assignments.
                Guid[] aoSourceAssignmentIds = new Guid[8];
                for (int ix = 0; ix < 8; ix++)
                    aoSourceAssignmentIds[ix] = GetID(m_aoSourceAssignments[ix]);

                return aoSourceAssignmentIds;
            }
            set
            {
                // Incoming ids are kept apart from m_aoSourceAssignments until
                // PostProcessDeserialization resolves them, and that method reads indices 0 to 7,
                // so the array must hold at least eight entries.
                m_aoSourceAssignmentIds = value;
            }
        }

        /// <summary>
        /// Should only be used post deserialization
        /// </summary>
        [XmlIgnore]
        public Source[] SourceAssignments
        {
            get { return m_aoSourceAssignments; }
            set { m_aoSourceAssignments = value; }
        }

        [XmlArray("line-impedances")]
        [XmlArrayItem("impedance", typeof(ImpedanceDefinition))]
        public FormulaOwnerCollection<ImpedanceDefinition> LineImpedances
        {
            // The collection properties are get-only, so XmlSerializer adds items to the instances
            // the field initializers create instead of replacing them.
            get { return m_oImpedanceDefinitionList; }
        }

        [XmlArray("source-impedances")]
        [XmlArrayItem("impedance", typeof(ImpedanceDefinition))]
        public FormulaOwnerCollection<ImpedanceDefinition> SourceImpedances
        {
            get { return m_oSourceImpedanceDefinitionList; }
        }

        [XmlArray("source-voltages")]
        [XmlArrayItem("voltage", typeof(SourceVoltage))]
        public FormulaOwnerCollection<SourceVoltage> SourceVoltages
        {
            get { return m_oSourceVoltages; }
        }

        [XmlArray("relay-load-voltages")]
        [XmlArrayItem("relay-load-voltage", typeof(RelayLoadData))]
        public List<RelayLoadData> RelayLoadVoltages
        {
            get { return m_oRelayLoadData; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LoadFlowInput()
        {
        }

        /// <summary>
        /// Initialies the object for the specified configuration
        /// </summary>
        /// <param name="inType">Configuration for the data</param>
        /// <param name="oParentTest">Parent test</param>
        public LoadFlowInput(EPsmConfiguration inType, IPsmStateSimulation oParentTest)
        {
            // The parent is set before initialization because the helpers read Sources and
            // Converters through _Parent; the argument is then cast to TestBase, so it must also
            // derive from TestBase or that cast throws.
            _Parent = oParentTest;

            this.InitializeNewConfiguration(inType);
        }

        /// <summary>
        /// Initializes the object for the specified configuration
        /// </summary>
        /// <param name="eConfiguration">Configuration for the data</param>
        public void InitializeNewConfiguration(EPsmConfiguration eConfiguration)
        {
            // The current context is saved and null is pushed to every member; the SetContext call
            // at the end attaches the saved context to the objects rebuilt here, such as the new
            // SourceVoltage, the FaultDefinition and the collection items.
            FormulaContext oSaveContext = m_oContext;
            this.SetContext(null);

            m_eConfig = eConfiguration;

            // The chained assignment sets primary and secondary to the same value, which gives a
            // 1:1 ratio.
            PTRatio.Primary.CurrentValue = PTRatio.Secondary.CurrentValue = 1.0;
            CTRatio.Primary.CurrentValue = CTRatio.Secondary.CurrentValue = 1.0;
            m_iFrequency = 60;

            // This replaces the system voltage object that held the context before; the new object
            // gets the context only through the final SetContext.
            SystemVoltage = new SourceVoltage();
            m_oSystemVoltage.Voltage.CurrentValue1 = 1.0;

            // The tap position is set whatever the configuration, even when HasTap is false.
            m_oTapPosition.CurrentValue = 50.0;

            // Clearing comes before adding so that a repeated call does not duplicate entries;
            // GetImpedance and GetSourceVoltage return the first entry whose location matches.
            SourceVoltages.Clear();
            SourceImpedances.Clear();
            LineImpedances.Clear();

            // Slots are recomputed from the parent's current Sources each time a configuration is
            // set up.
            this.InitializePsmSourceAssignments();

            // Arguments are magnitude and then angle; Source1 and Source2 share a magnitude and
            // differ only in angle, 5.0 against 3.0.
            InitializeSourceVoltage(ESourceLocation.Source1, 66.4, 5.0);
            InitializeSourceVoltage(ESourceLocation.Source2, 66.4, 3.0);

            // Arguments are positive-sequence magnitude and angle, then zero-sequence magnitude
            // and angle.
            InitializeSourceImpedance(EImpedanceLocation.Source1, 0.74, 90.0, 0.53, 90.0);
            InitializeSourceImpedance(EImpedanceLocation.Source2, 3.6, 90.0, 2.12, 90.0);
            // Only the first two types are set here; Source3ImpedanceType keeps its earlier value
            // unless HasTap is true.
            Source1ImpedanceType = ESourceImpedanceType.Exact;
            Source2ImpedanceType = ESourceImpedanceType.Exact;

            InitializeLineImpedance(EImpedanceLocation.Line1, 1.9, 90.0, 6.56, 90.0);
            if (!this.IsSingle)
            {
                // parallel
                InitializeLineImpedance(EImpedanceLocation.Line2, 1.9, 90.0, 6.56, 90.0);
                // The mutual coupling has a zero positive-sequence part and a zero-sequence part
                // of 1.0 at 90.0.
                InitializeLineImpedance(EImpedanceLocation.Mutual12, 0.0, 0.0, 1.0, 90.0);
            }

            if (HasTap)
            {
                InitializeSourceVoltage(ESourceLocation.SourceTap, 66.4, 0.0);
                InitializeSourceImpedance(EImpedanceLocation.SourceTap, 3.6, 90.0, 2.12, 90.0);
                InitializeLineImpedance(EImpedanceLocation.LineTap, 1.9, 90.0, 6.56, 90.0);
                Source3ImpedanceType = ESourceImpedanceType.Exact;
            }

            // Written to the field directly, bypassing the FaultInfo setter; the following
            // SetContext attaches the context to it.
            m_oFaultDefinition = new FaultDefinition(EFaultElement.Line1, EPsmFault.PhaseGr);

            SetContext(oSaveContext);
        }

        /// <summary>
        /// Initializes the source assignments for the model
        /// </summary>
        public void InitializePsmSourceAssignments()
        {
            // Slots 0 to 3 take the first four voltage sources in the parent's order and slots 4
            // to 7 take the first four current sources, with unused slots set to null. For
            // example, three voltage and five current sources give slots 0 to 2 as voltages, slot
            // 3 null, and slots 4 to 7 as the first four current sources, so the fifth is left
            // out. A source that reports both flags lands in both halves.
            int ixCount = 0;
            FormulaOwnerCollection<Source> oSources = ((TestBase)_Parent).Sources;

            foreach (Source oSource in oSources)
            {
                if (oSource.IsVoltageSource)
                {
                    m_aoSourceAssignments[ixCount++] = oSource;
                    
                    if (ixCount == 4)
                        break;
                }
            }

            // After this loop ixCount is exactly 4, so current sources always start at slot 4.
            for (; ixCount < 4; ixCount++)
                m_aoSourceAssignments[ixCount] = null;

            foreach (Source oSource in oSources)
            {
                if (oSource.IsAnyCurrentSource)
                {
                    m_aoSourceAssignments[ixCount++] = oSource;

                    if (ixCount == 8)
                        break;
                }
            }

            for (; ixCount < 8; ixCount++)
                m_aoSourceAssignments[ixCount] = null;
        }

        /// <summary>
        /// Source1, Source2 and SourceTap are looked up in SourceImpedances and every other
        /// location in LineImpedances; the first match is returned, or null when nothing matches,
        /// as for Line2 in a single-line configuration.
        /// </summary>
        public ImpedanceDefinition GetImpedance(EImpedanceLocation eLocation)
        {
            // Find per unit source impedance values that are in loadflow input structure
            bool bIsSource = eLocation == EImpedanceLocation.Source1
                || eLocation == EImpedanceLocation.Source2
                || eLocation == EImpedanceLocation.SourceTap;

            foreach (ImpedanceDefinition oZ in (bIsSource ? SourceImpedances : LineImpedances))
            {
                if (oZ.ImpedanceLocation == eLocation)
                    return oZ;
            }

            return null;
        }

        /// <summary>
        /// Index 1 maps to Source2 and index 2 to SourceTap; 0 and any other value fall back to
        /// Source1. The result is null when the location is absent, as for SourceTap without a tap.
        /// </summary>
        public SourceVoltage GetSourceVoltage(int ixSource)
        {
            ESourceLocation selectedSource = ESourceLocation.Source1;

            if (ixSource == 1)
                selectedSource = ESourceLocation.Source2;
            else if (ixSource == 2)
                selectedSource = ESourceLocation.SourceTap;

            foreach (SourceVoltage oSource in SourceVoltages)
            {
                if (oSource.Location == selectedSource)
                    return oSource;
            }

            return null;
        }

        /// <summary>
        /// Returns the PSM source index (0-7 for voltage/currents) to which the specified F6 source is assigned
        /// </summary>
        public int GetPSMSourceIndex(Source oSource)
        {
            // Returns -1 when the source is not assigned; for a source in both halves it returns
            // the voltage slot, and a null argument gives the first empty slot.
            return Array.IndexOf(m_aoSourceAssignments, oSource);
        }

        #region Private Methods

        private void InitializeSourceImpedance(EImpedanceLocation eLocation, double dfPSeqMag, double dfPSeqAng, double dfZSeqMag, double dfZSeqAng)
        {
            ImpedanceDefinition oZ = new ImpedanceDefinition();
            oZ.ImpedanceLocation = eLocation;

            SetPolarPoint(oZ.PositiveSeqImpedance, dfPSeqMag, dfPSeqAng);
            SetPolarPoint(oZ.ZeroSeqImpedance, dfZSeqMag, dfZSeqAng);

            // The converter comes from the parent, so the parent must be set before this runs.
            oZ.ImpedanceConverter = ParentSSimTest.Converters.ImpedanceConverter;
            SourceImpedances.Add(oZ);
        }

        /// <summary>
        /// Identical to InitializeSourceImpedance except that the result goes into LineImpedances.
        /// </summary>
        private void InitializeLineImpedance(EImpedanceLocation eLocation, double dfPSeqMag, double dfPSeqAng, double dfZSeqMag, double dfZSeqAng)
        {
            ImpedanceDefinition oZ = new ImpedanceDefinition();
            oZ.ImpedanceLocation = eLocation;

            SetPolarPoint(oZ.PositiveSeqImpedance, dfPSeqMag, dfPSeqAng);
            SetPolarPoint(oZ.ZeroSeqImpedance, dfZSeqMag, dfZSeqAng);

            oZ.ImpedanceConverter = ParentSSimTest.Converters.ImpedanceConverter;
            LineImpedances.Add(oZ);
        }

        private void InitializeSourceVoltage(ESourceLocation eLocation, double dfMag, double dfAng)
        {
            SourceVoltage oVoltage = new SourceVoltage();
            oVoltage.Location = eLocation;

            oVoltage.Voltage.CurrentValue1 = dfMag;
            oVoltage.Voltage.CurrentValue2 = dfAng;

            oVoltage.VoltageConverter = ParentSSimTest.Converters.VoltageConverter;

            SourceVoltages.Add(oVoltage);
        }

        private void SetPolarPoint(VectorFormulaImpedance oPoint, double dfMag, double dfAng)
        {
            // CurrentValue1 holds the magnitude and CurrentValue2 the angle, the same layout used
            // for source voltages.
            oPoint.CurrentValue1 = dfMag;
            oPoint.CurrentValue2 = dfAng;
        }

        #endregion

        #region IFormulaOwner Members

        public void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;

            // Neither the source assignments nor RelayLoadVoltages are in this list, so they never
            // receive the context.
            FormulaContextSupport.SetContexts(oContext,
                m_oTapPosition,       // Tap position
                m_oSystemVoltage,     // System voltage                
                m_oFaultDefinition,   // Fault impedance, angle, and inception angle
                m_oSourceVoltages,    // All source voltages
                m_oSourceImpedanceDefinitionList, // All source impedances
                m_oImpedanceDefinitionList,       // All line impedances
                m_oCTRatio,           // CT Ratio
                m_oPTRatio);          // PT Ratio
        }

        #endregion

        #region ICoreCache Members

        /// <summary>
        /// Executes the assignment of references on the basis of GUIDs
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // The base class runs first; each of the eight stored ids is then resolved through the
            // parent's FindSource and cleared once used.
            base.PostProcessDeserialization(oRoot, oParent);

            for (int ix = 0; ix < 8; ix++)
            {
                m_aoSourceAssignments[ix] = ((TestBase)_Parent).FindSource(m_aoSourceAssignmentIds[ix]);
                m_aoSourceAssignmentIds[ix] = Guid.Empty;
            }

            // Converters come from the parent rather than from the XML, so they are reattached to
            // each deserialized item, as the Initialize helpers do for new ones.
            foreach (ImpedanceDefinition oZ in LineImpedances)
            {
                oZ.ImpedanceConverter = ParentSSimTest.Converters.ImpedanceConverter;
            }

            foreach (ImpedanceDefinition oZ in SourceImpedances)
            {
                oZ.ImpedanceConverter = ParentSSimTest.Converters.ImpedanceConverter;
            }

            foreach (SourceVoltage oVoltage in SourceVoltages)
            {
                oVoltage.VoltageConverter = ParentSSimTest.Converters.VoltageConverter;
            }
        }

        #endregion
        
        #region Private Variables

        private EPsmConfiguration m_eConfig;

        private short m_iFrequency;
        
        private FaultDefinition m_oFaultDefinition;

        /// <summary>
        /// Slots 0 to 3 hold voltage sources and slots 4 to 7 current sources, filled by
        /// InitializePsmSourceAssignments or by PostProcessDeserialization.
        /// </summary>
        private Source[] m_aoSourceAssignments = new Source[8];
        private Guid[] m_aoSourceAssignmentIds = new Guid[8];

        private Obsaro.Units.PriSecRatio m_oPTRatio = new Obsaro.Units.PriSecRatio();
        private Obsaro.Units.PriSecRatio m_oCTRatio = new Obsaro.Units.PriSecRatio();
        private SourceVoltage m_oSystemVoltage = new SourceVoltage();
        private FormulaHolder<double> m_oTapPosition = new FormulaHolder<double>();

        /// <summary>
        /// Elements 0 to 2 back Source1ImpedanceType to Source3ImpedanceType.
        /// </summary>
        private ESourceImpedanceType[] m_aeSourceType = new ESourceImpedanceType[3];

        private bool m_bLoadFlowIncluded = true;

        private FormulaOwnerCollection<ImpedanceDefinition> m_oImpedanceDefinitionList = new FormulaOwnerCollection<ImpedanceDefinition>();
        private FormulaOwnerCollection<ImpedanceDefinition> m_oSourceImpedanceDefinitionList = new FormulaOwnerCollection<ImpedanceDefinition>();
        private FormulaOwnerCollection<SourceVoltage> m_oSourceVoltages = new FormulaOwnerCollection<SourceVoltage>();

        private List<RelayLoadData> m_oRelayLoadData = new List<RelayLoadData>();

        private FormulaContext m_oContext;
        #endregion
    }
}
