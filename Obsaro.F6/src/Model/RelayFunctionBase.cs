/*
 * Base for a relay's test functions. It holds the nominal phase-neutral voltage, phase-phase
 * voltage and current as primary/secondary formula holders, links one current and one voltage
 * instrument transformer, and reaches faults through the FaultList that subclasses supply. Create
 * picks the concrete class from the function type and then seeds nominals and transformers from
 * the relay. After XML loading, PostProcessDeserialization turns the stored transformer IDs back
 * into objects. The nested pseudo holders give formulas live transformer values and ratios.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public abstract class RelayFunctionBase : DeviceFunctionBase, ICTVTRatioHolder
    {
        /// <summary>
        /// All three holders are registered with the formula context and given a primary/secondary
        /// converter in the constructor.
        /// </summary>
        private readonly FormulaHolderPriSec
                            m_oNominalVoltagePhN = new FormulaHolderPriSec(),
                            m_oNominalVoltagePhPh = new FormulaHolderPriSec(),
                            m_oNominalCurrent = new FormulaHolderPriSec();

        private InstrumentTransformer m_oCT = null;
        /// <summary>
        /// Holds the ID read from XML only until PostProcessDeserialization resolves it and resets
        /// it to Guid.Empty.
        /// </summary>
        private Guid m_oCTID = Guid.Empty;

        private InstrumentTransformer m_oVT = null;
        private Guid m_oVTID = Guid.Empty;

        /// <summary>
        /// Transformer pseudo holders that subclasses may create; they read the CT and VT linked to
        /// this function.
        /// </summary>
        protected TransVTPrimaryFormulaHolder VTPrimary;
        protected TransVTSecondaryFormulaHolder VTSecondary;
        protected TransCTPrimaryFormulaHolder CTPrimary;
        protected TransCTSecondaryFormulaHolder CTSecondary;

        [XmlIgnore]
        public abstract string Category {
            get;
        }

        #region ICTVTRatioHolder Members

        /// <summary>
        /// Both ratios read the linked transformer's ratio object directly, so they follow
        /// whichever transformer CT and VT hold at the time.
        /// </summary>
        public double CTRatio
        {
            get { return m_oCT.Ratio.RatioValue; }
        }

        public double VTRatio
        {
            get { return m_oVT.Ratio.RatioValue; }
        }

        #endregion
        [XmlIgnore]
        public F6.Util.CombinedConverters Converters
        {
            get;
            private set;
        }

        [XmlArray("worksheet"), XmlArrayItem("entry")]
        public Worksheet Worksheet
        {
            get;
            private set;
        }
        #region Constructors

        protected RelayFunctionBase()
        {
            // The worksheet must exist before it is registered with the formula context in the
            // next call.
            Worksheet = new Worksheet();
            FormulaContextSupport.SetContexts(
                            FormulaContext,
                            Worksheet,
                            m_oNominalVoltagePhPh, m_oNominalVoltagePhN, m_oNominalCurrent);

            // The converters take this function, and their current and voltage parts then become
            // the converters of the matching nominal holders; both voltages share the voltage
            // converter.
            Converters = new F6.Util.CombinedConverters(this);
            m_oNominalCurrent.PSConverter = Converters.CurrentConverter;
            m_oNominalVoltagePhN.PSConverter = Converters.VoltageConverter;
            m_oNominalVoltagePhPh.PSConverter = Converters.VoltageConverter;
        }

        /// <summary>
        /// Maps a function type to a concrete class, with several types sharing one class. For
        /// example, Undervoltage gives a voltage function and PhaseDist an impedance function. Only
        /// the differential function also receives the relay when it is created.
        /// </summary>
        public static RelayFunctionBase Create(EFunctionType eType, string sLabel, Relay relay)
        {
            RelayFunctionBase Function;
            switch (eType)
            {
                case EFunctionType.Current:
                // the types 027's functions editor and test-plan wizard add, made by the
                // class of their quantity: time overcurrent (51), backup ground overcurrent (51G)
                // and breaker failure (50BF) are current functions
                case EFunctionType.Time:
                case EFunctionType.BackupGround:
                case EFunctionType.Bf:
                    Function = RelayFunctionCurrent.Create(sLabel);
                    break;
                case EFunctionType.Voltage:
                case EFunctionType.Undervoltage:
                    Function = RelayFunctionVoltage.Create(sLabel);
                    break;
                case EFunctionType.VperHz:
                    Function = RelayFunctionVperHz.Create(sLabel);
                    break;
                case EFunctionType.Frequency:
                    Function = RelayFunctionFrequency.Create(sLabel);
                    break;
                case EFunctionType.Impedance:
                case EFunctionType.PhaseDist:
                    Function = RelayFunctionImpedance.Create(sLabel);
                    break;
                case EFunctionType.Differential:
                    Function = RelayFunctionDifferential.Create(sLabel, relay);
                    break;
                case EFunctionType.Directional:
                    Function = RelayFunctionDirectional.Create(sLabel);
                    break;
                default:
                    // Any type not listed returns null, and no parameters are initialized.
                    return null;
            }

            // Runs on the concrete class's override, so subclass defaults are applied on top of
            // the nominals and transformers set below.
            Function.InitializeParameters(relay);

            return Function;
        }
        #endregion
        #region Public Properties
        [XmlElement("Nominal-voltagePhN")]
        public FormulaHolderPriSec NominalVoltagePhN
        {
            get { return m_oNominalVoltagePhN; }
            set { m_oNominalVoltagePhN.CopyFrom(value); }
        }

        [XmlElement("Nominal-voltagePhPh")]
        public FormulaHolderPriSec NominalVoltagePhPh
        {
            get { return m_oNominalVoltagePhPh; }
            set { m_oNominalVoltagePhPh.CopyFrom(value); }
        }

        [XmlElement("Nominal-current")]
        public FormulaHolderPriSec NominalCurrent
        {
            get { return m_oNominalCurrent; }
            // Setting the nominal current, also through XML deserialization, marks the parameters
            // as initialized.
            set { m_oNominalCurrent.CopyFrom(value); m_bParametersInitialized = true; }
        }

        [XmlAttribute("current-transformer-id")]
        public Guid CTID
        {
            // When writing, the ID comes from the linked transformer object, and the field the
            // setter fills is not read. When reading, the setter only stores the ID for
            // PostProcessDeserialization.
            get { return GetID(m_oCT); }
            set { m_oCTID = value; }
        }

        [XmlAttribute("voltage-transformer-id")]
        public Guid VTID
        {
            get { return GetID(m_oVT); }
            set { m_oVTID = value; }
        }

        [XmlIgnore]
        public InstrumentTransformer CT
        {
            get { return m_oCT; }
            set { m_oCT = value; }
        }

        [XmlIgnore]
        public InstrumentTransformer VT
        {
            get { return m_oVT; }
            set { m_oVT = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// The number of faults in FaultList; 0 for a function that has none.
        /// </summary>
        public int FaultCount
        {
            // The count enumerates FaultList, and a null list counts as 0.
            get { return (FaultList != null) ? FaultList.Count() : 0; }
        }

        public FaultSpecBase GetFault(int ixFault)
        {
            // ixFault is a zero-based position in FaultList's enumeration order.
            return FaultList.ElementAt(ixFault);
        }

        /// <summary>
        /// Does nothing here. RelayFunctionFault overrides both this and InsertFault to change its
        /// fault collection.
        /// </summary>
        public virtual void RemoveFaultAt(int ixFault)
        {
        }

        public virtual void InsertFault(int ixPosition, FaultSpecBase oFault)
        {
        }
        #endregion
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // The parent must be a Relay, because the transformers are looked up in it.
            Relay oRelay = (Relay)oParent;

            m_oCT = oRelay.FindTransformer(m_oCTID);
            m_oCTID = Guid.Empty;

            m_oVT = oRelay.FindTransformer(m_oVTID);
            m_oVTID = Guid.Empty;

            // If an ID is empty or matches no transformer in the relay, the relay's default
            // transformer is used instead.
            if (m_oCT == null)
                m_oCT = oRelay.DefaultCT;
            if (m_oVT == null)
                m_oVT = oRelay.DefaultVT;
        }
        #region Protected Methods
        protected override void InitializeParameters(Relay oRelay)
        {
            base.InitializeParameters(oRelay);
            // Copies the relay's current values into the nominal holders, then links the relay's
            // default CT and VT.
            NominalCurrent.CurrentValue = oRelay.NominalCurrent.CurrentValue;
            NominalVoltagePhN.CurrentValue = oRelay.NominalLineNeutralVoltage;
            NominalVoltagePhPh.CurrentValue = oRelay.NominalLineLineVoltage;

            CT = oRelay.DefaultCT;
            VT = oRelay.DefaultVT;
        }

        internal override IEnumerable<FormulaContext> FormulaContexts
        {
            get
            {
                // Gathers the formula contexts of every fault through AddContexts. A function with
                // no fault list yields an empty list.
                List<FormulaContext> records = new List<FormulaContext>();
                if (FaultList != null)
                {
                    foreach (FaultSpecBase fault in FaultList)
                    {
                        fault.AddContexts(records);
                    }
                }
                return records;
            }
        }
        #endregion
        #region Misc Methods
        public override string ToString()
        {
            return Label;
        }
        #endregion
        #region Test Point Methods
        [XmlIgnore]
        public virtual List<EFaultType> ElementFaultTypes {
            // Null here; subclasses return the fault types their elements test.
            get { return null; }
        }

        private static readonly List<EFaultType> s_cAllFaults = new List<EFaultType> { EFaultType.AllFaults };

        [XmlIgnore]
        public IEnumerable<EFaultType> FunctionFaultTypes {
            // The element's fault types followed by AllFaults as the last entry.
            get { return ElementFaultTypes.Concat(s_cAllFaults); }
        }

        [XmlIgnore]
        public List<EFaultType> TestPointFaultTypes {
            get
            {
                // Works on a copy, so the list returned by ElementFaultTypes is left unchanged.
                // Multiphase is replaced in place by PhaseToPhase and then ThreePhase. For
                // example, [A, Multiphase, B] becomes [A, PhaseToPhase, ThreePhase, B].
                List<EFaultType> rgFaultTypes = new List<EFaultType>(ElementFaultTypes);
                if (rgFaultTypes.Contains(EFaultType.Multiphase))
                {
                    int ix = rgFaultTypes.IndexOf(EFaultType.Multiphase);
                    rgFaultTypes.RemoveAt(ix);
                    rgFaultTypes.Insert(ix, EFaultType.PhaseToPhase);
                    rgFaultTypes.Insert(ix + 1, EFaultType.ThreePhase);
                }

                return rgFaultTypes;
            }
        }

        public FaultSpecBase FirstFault(EFaultType eFaultType)
        {
            // Returns null when there is no fault list or no fault of that type.
            return FaultList?.FirstOrDefault(f => f.FaultType == eFaultType);
        }

        internal FaultSpecBase FindFaultByIdAndName(EFaultType eFaultType, Guid oId, string sName)
        {
            // Any compatible fault with a matching Id wins over one with a matching label. Label
            // matching is only the second choice, and null comes back if neither matches.
            return FaultList?.FirstOrDefault(f => f.Id == oId && f.IsCompatibleWith(eFaultType))
                ?? FaultList?.FirstOrDefault(f => f.Label == sName && f.IsCompatibleWith(eFaultType));
        }

        private string UniqueFaultID(string sRoot)
        {
            // The limit is the fault count plus 2, so suffixes 1 through count+1 are tried. With n
            // faults, at most n of those n+1 labels can be taken. Example: faults "Trip 1", "Trip
            // 2" and "X" give a limit of 5, and "Trip 3" is returned. With no fault list the limit
            // is -1 and the loop does not run.
            int cFaults = (2 + FaultList?.Count()) ?? -1;

            for (int ix = 1; ix < cFaults; ix++)
            {
                string sID = sRoot + " " + ix.ToString();
                if (!IsFaultNameUsed(sID))
                    return sID;
            }

            // Reached only when the loop finds nothing free, which includes the case of no fault
            // list; the root label is then used without a suffix.
            return sRoot;
        }

        private bool IsFaultNameUsed(string sTestName)
        {
            return FaultList?.Any(f => f.Label == sTestName) ?? false;
        }
        #endregion
        #region Fault Access
        public void InsertNewFault(int ixInsert, FaultSpecBase oFault, string sLabel, EFaultType eType, bool bNeedsSuffix)
        {
            // The parent is set before the label is made unique, and the fault is inserted after
            // its label and type are set.
            oFault.ParentFunction = this;

            if (bNeedsSuffix)
                sLabel = UniqueFaultID(sLabel);

            oFault.Label = sLabel;
            oFault.FaultType = eType;

            InsertFault(ixInsert, oFault);
        }

        public void AddNewFault(FaultSpecBase oFault)
        {
            oFault.ParentFunction = this;
            // Passes -1, which the override in RelayFunctionFault turns into the end of the
            // collection.
            InsertFault(-1, oFault);
        }
        #endregion
        /// <summary>
        /// Each of these four holders reads the linked transformer's current value every time it is
        /// asked. None has dependencies, and each call returns a new empty list.
        /// </summary>
        public class TransVTPrimaryFormulaHolder
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public TransVTPrimaryFormulaHolder(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get { return DataSource.VT.Ratio.Primary.CurrentValue; }
            }
        }

        public class TransVTSecondaryFormulaHolder
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public TransVTSecondaryFormulaHolder(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get { return DataSource.VT.Ratio.Secondary.CurrentValue; }
            }
        }

        public class TransCTPrimaryFormulaHolder
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public TransCTPrimaryFormulaHolder(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get { return DataSource.CT.Ratio.Primary.CurrentValue; }
            }
        }

        public class TransCTSecondaryFormulaHolder
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public TransCTSecondaryFormulaHolder(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get { return DataSource.CT.Ratio.Secondary.CurrentValue; }
            }
        }

        protected class VTRatioFormula
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public VTRatioFormula(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get
                {
                    // The primary/secondary ratio of the VT holders, or 0 when the secondary is 0.
                    // Example: 13800 / 120 gives 115.
                    if (DataSource.VTSecondary.CurrentValue != 0.0)
                        return DataSource.VTPrimary.CurrentValue / DataSource.VTSecondary.CurrentValue;
                    else
                        return 0;
                }
            }
        }

        protected class CTRatioFormula
                            : PseudoFormulaHolder<double, RelayFunctionBase>
        {
            public CTRatioFormula(string sSymbol, RelayFunctionBase oRF)
                : base(sSymbol, oRF)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get
                {
                    // The same rule for the CT: 1200 / 5 gives 240, and a zero secondary gives 0.
                    if (DataSource.CTSecondary.CurrentValue != 0.0)
                        return DataSource.CTPrimary.CurrentValue / DataSource.CTSecondary.CurrentValue;
                    else
                        return 0;
                }
            }
        }
    }
}
