/*
 * Defines the shared base for fault specifications: each one holds a fault category, a Worksheet
 * and its own FormulaContext, and exposes its characteristic elements to generic code through
 * BaseElements. The constructor creates the context and the worksheet and binds them together.
 * SetContext then places that context under a parent context, and ParentFunction reads and writes
 * the inherited _Parent as a RelayFunctionBase. The generic FaultSpec<TElement> lets each derived
 * type supply a typed Elements sequence, which also feeds BaseElements and the Children list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
    // A FaultSpec is a collection of settings - submitted faults and their calculated results.  These
    // are shared by ZoneSpecs and ReachPoints, so they have been split up into objects.  The FaultSpec
    // goes in the RelayFunctionDLL itself, while the individual ZoneSpecs are contained in ZoneDevices.
    // The FaultSpec is now abstract and is derived by Overcurrent and Impedance types.
    public abstract class FaultSpecBase : LabelledBusinessBase, IFormulaOwner
    {
        #region V1322 changes
        [XmlIgnore]
        public abstract IEnumerable<CharacteristicElementBase> BaseElements { get; }

        [XmlIgnore]
        public FormulaContext FormulaContext { get; }

        /// <summary>
        /// Write-only bridge for the older fault-type attribute. The getter returns null, so
        /// XmlSerializer never writes it, while the setter maps each listed legacy string onto
        /// FaultType; for example "ThreeV2" sets EFaultType.V2. An unlisted string, or null, leaves
        /// FaultType as it was.
        /// </summary>
        [XmlAttribute("fault-type")]
        public string OBS_FaultType
        {
            get { return null; }
            set
            {
                switch (value)
                {
                    case "Any":
                        FaultType = EFaultType.AllFaults;
                        return;
                    case "Multiphase":
                        FaultType = EFaultType.Multiphase;
                        return;
                    case "PhaseGround":
                        FaultType = EFaultType.PhaseToNeutral;
                        return;
                    case "SinglePhase":
                        FaultType = EFaultType.PhaseToPhase;
                        return;
                    case "Other":
                        FaultType = EFaultType.None;
                        return;
                    case "ThreeI2":
                        FaultType = EFaultType.ThreeI2;
                        return;
                    case "ThreeI0":
                        FaultType = EFaultType.ThreeI0;
                        return;
                    case "ThreeV2":
                        FaultType = EFaultType.V2;
                        return;
                    case "ThreeV0":
                        FaultType = EFaultType.ThreeV0;
                        return;
                }
            }
        }
        #endregion

        public override string ToString() => Label;

        /// <summary>
        /// Plain equality only, so a spec whose FaultType is AllFaults does not count as compatible
        /// with Multiphase under this test.
        /// </summary>
        public bool IsCompatibleWith(EFaultType eFaultType) => FaultType == eFaultType;

        [XmlAttribute("fault-category")]
        public EFaultType FaultType { get; set; }

        [XmlArray("worksheet")]
        [XmlArrayItem("entry")]
        public Worksheet Worksheet { get; }

        /// <summary>
        /// The worksheet is bound to this spec's own context here; SetContext later only re-parents
        /// that context and does not replace it.
        /// </summary>
        protected FaultSpecBase()
        {
            FormulaContext = new FormulaContext(SR.FormulaContextName_FaultSpec);
            Worksheet = new Worksheet();
            FormulaContextSupport.SetContexts(FormulaContext, Worksheet);
        }

        public void SetContext(FormulaContext oContext) => FormulaContext.SetParentContext(oContext);
        internal abstract void AddContexts(List<FormulaContext> cContexts);

        /// <summary>
        /// The cast throws InvalidCastException if _Parent holds a non-null object that is not a
        /// RelayFunctionBase; a null parent reads back as null.
        /// </summary>
        [XmlIgnore]
        public RelayFunctionBase ParentFunction
        {
            get
            {
                return (RelayFunctionBase)_Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        // Added for MVVM
        [XmlIgnore]
        public FaultSpecBase Value
        {
            // Returns the spec itself, so a binding to Value sees the whole object.
            get
            {
                return this;
            }
        }
    }

    // The FaulSpec is generic because each Element is either an ImpedanceCharacteristic or OvercurrentCharacteristic.
    public abstract class FaultSpec<TElement> : FaultSpecBase
        where TElement : CharacteristicElementBase
    {
        /// <summary>
        /// Each derived spec supplies its typed elements; BaseElements returns the same sequence
        /// upcast, which IEnumerable&lt;T&gt; covariance allows without copying.
        /// </summary>
        [XmlIgnore]
#pragma warning disable CA1721 // Property names should not match get methods
        public abstract IEnumerable<TElement> Elements { get; }
#pragma warning restore CA1721 // Property names should not match get methods

        [XmlIgnore]
        public override IEnumerable<CharacteristicElementBase> BaseElements => Elements;
        /// <summary>
        /// Appends Elements after whatever children the base class reports, so element nodes follow
        /// the base children.
        /// </summary>
        public override object[] Children => AddChildren(base.Children, Elements);
    }
}
