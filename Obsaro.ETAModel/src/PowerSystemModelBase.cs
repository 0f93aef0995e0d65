using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using System.Xml;
using System.Resources;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Based on ALT2FourWay model, which evolved from TS Model 3 which 
    /// uses external C code for the computational model.
    /// </summary>
    public abstract class PowerSystemModelBase : EtaModelInterface
    {

        protected FormulaContext m_oFormulaContext;

        public int m_iRelayLocations;

        private List<OneBusConnection> cSourceConnections;
        private List<OneBusConnection> cLoadConnections;
        private List<OneBusConnection> cMagBranchConnections;
        private List<OneBusConnection> cSyncGeneratorConnections;

        private List<OneBusConnection> cVTConnections;
        private List<OneBusConnection> cCVTConnections;

        private List<TwoBusConnection> cCBConnections;
        private List<TwoBusConnection> cCTConnections;

        private List<TwoBusConnection> cSingleLineConnections;
        
        private List<TwoBusConnection> cTwoXformerConnections;
        private List<ThreeBusConnection> cThreeTermLineConnections;
        private List<ThreeBusConnection> cThreeXformerConnections;
        private List<FourBusConnection> cDoubleLineConnections;

        #region abstract methods (each model must implement these)
        protected abstract void SetupDummyBuses();
        protected abstract void SetupConnections();        
        public abstract List<EFaultLocation> GetValidFaultLocations();
        public abstract ECT GetDefaultCTType();
        
        // taking an input fault location and calculate the corresponding 
        // testpoint fault location/poistion: 
        internal abstract FaultTuple TestPointFaultInfoToFaultInfo( 
            EFaultLocation iELocation, double iFaultLocation_Percent);

        #endregion


        # region database-related properties

        /// <summary>
        /// "system"
        /// </summary>		
        [XmlElement("system")]
        public PowerModelSystem System { get; set; }

        /// <summary>
        /// "switch"
        /// </summary>		
        [XmlElement("switch")]
        public PowerModelSwitch Switch { get; set; }

        /// <summary>
        /// "buses"
        /// </summary>		
        [XmlArray("buses")]
        [XmlArrayItem("bus")]
        public List<PowerModelBus> Buses { get; set; }

        // This list will be updated in SetupModelStructure() with the dummy buses
        // required in SetupConnections() virtual function in the derived models:
        // 
        [XmlIgnore]
        public List<PowerModelBus> DummyBuses { get; set; }

        // This list will be updated in SetupModelStructure() with 
        // both Buses and DummyBuses (whose elements only have one difference
        // as to the column "RealBusId", which is -1 for DummyBuses):
        // 
        [XmlIgnore]
        public List<PowerModelBus> AllBuses { get; set; }

        /// <summary>
        /// "sources"
        /// </summary>		
        [XmlArray("sources")]
        [XmlArrayItem("source")]
        public List<PowerModelSource> Sources { get; set; }

        /// <summary>
        /// "loads"
        /// </summary>		
        [XmlArray("loads")]
        [XmlArrayItem("load")]
        public List<PowerModelLoad> Loads { get; set; }

        /// <summary>
        /// "trans-lines": the grouped elements of single, coupled and 3-terminal lines;
        /// </summary>		
        [XmlArray("trans-lines")]
        [XmlArrayItem("trans-line")]
        public List<TransmissionLine> TransLines { get; set; }

        /// <summary>
        /// "coupled-lines"
        /// </summary>		
        [XmlArray("coupled-lines")]
        [XmlArrayItem("coupled-line")]
        public List<CoupledLine> CoupledLines { get; set; }

        /// <summary>
        /// "single-lines"
        /// </summary>		
        [XmlArray("single-lines")]
        [XmlArrayItem("single-line")]
        public List<PowerModelSingleTransLine> SingleLines { get; set; }

        /// <summary>
        /// "double-lines"
        /// </summary>		
        [XmlArray("double-lines")]
        [XmlArrayItem("double-line")]
        public List<PowerModelDoubleTransLine> DoubleLines { get; set; }

        /// <summary>
        /// "three-term-lines"
        /// </summary>		
        [XmlArray("three-term-lines")]
        [XmlArrayItem("three-term-line")]
        public List<PowerModelThreeTerminalLine> ThreeTermLines { get; set; }

        /// <summary>
        /// "two-xformers"
        /// </summary>		
        [XmlArray("two-xformers")]
        [XmlArrayItem("two-xformer")]
        public List<PowerModel2Xformer> TwoXformers { get; set; }

        /// <summary>
        /// "three-xformers"
        /// </summary>		
        [XmlArray("three-xformers")]
        [XmlArrayItem("three-xformer")]
        public List<PowerModel3Xformer> ThreeXformers { get; set; }

        /// <summary>
        /// "mag-branches"
        /// </summary>		
        [XmlArray("mag-branches")]
        [XmlArrayItem("mag-branch")]
        public List<PowerModelMagBranch> MagBranches { get; set; }

        /// <summary>
        /// "sync-generators"
        /// </summary>		
        [XmlArray("sync-generators")]
        [XmlArrayItem("sync-generator")]
        public List<PowerModelSynchronousGenerator> SyncGenerators { get; set; }

        /// <summary>
        /// "faults"
        /// </summary>		
        [XmlArray("faults")]
        [XmlArrayItem("fault")]
        public List<PowerModelConstFault> Faults { get; set; }

        /// <summary>
        /// "current-xformers"
        /// </summary>		
        [XmlArray("current-xformers")]
        [XmlArrayItem("current-xformer")]
        public List<PowerModelCT> CTs { get; set; }

        /// <summary>
        /// "voltage-xformers"
        /// </summary>		
        [XmlArray("voltage-xformers")]
        [XmlArrayItem("voltage-xformer")]
        public List<PowerModelVT> VTs { get; set; }

        /// <summary>
        /// "cap-voltage-xformers"
        /// </summary>		
        [XmlArray("cap-voltage-xformers")]
        [XmlArrayItem("cap-voltage-xformer")]
        public List<PowerModelCVT> CVTs { get; set; }

        /// <summary>
        /// "circuit-breakers"
        /// </summary>		
        [XmlArray("circuit-breakers")]
        [XmlArrayItem("circuit-breaker")]
        public List<PowerModelCircuitBreaker> CBs { get; set; }

        /// <summary>
        /// "test-points"
        /// </summary>
        [XmlArray("test-points")]
        [XmlArrayItem("test-point")]
        public List<TransmissionLineTestPoint> TestPoints { get; set; }
            
        /// <summary>
        /// "current-testpoint"
        /// </summary>		
        [XmlElement("current-testpoint")]
        public int CurrentTestPointIndex { get; set; }

        #endregion

        #region class methods

        /// <summary>
        /// Constructor that is called by SetupModelStructure() to which DB data gets copied...
        /// </summary>
        public PowerSystemModelBase()
        {
            //This constructor needs to be defined in case the program will supply the list
            //from an existing source instead of populating the list from this constructor.
            //See overloaded constructor below...
            
            Buses = new List<PowerModelBus>();
            Sources = new List<PowerModelSource>();
            Loads = new List<PowerModelLoad>();
            TransLines = new List<TransmissionLine>();
            SingleLines = new List<PowerModelSingleTransLine>();
            DoubleLines = new List<PowerModelDoubleTransLine>();
            CoupledLines = new List<CoupledLine>();
            ThreeTermLines = new List<PowerModelThreeTerminalLine>();
            TwoXformers = new List<PowerModel2Xformer>();
            ThreeXformers = new List<PowerModel3Xformer>();
            MagBranches = new List<PowerModelMagBranch>();
            SyncGenerators = new List<PowerModelSynchronousGenerator>();
            Faults = new List<PowerModelConstFault>();
            CTs = new List<PowerModelCT>();
            VTs = new List<PowerModelVT>();
            CVTs = new List<PowerModelCVT>();
            CBs = new List<PowerModelCircuitBreaker>();
            TestPoints = new List<TransmissionLineTestPoint>();
        }


        /// <summary>
        /// Constructor that is not used by the current DB-connected code...
        /// </summary>
        /// <param name="cNonBusLabels"></param>
        public PowerSystemModelBase(IList<string> cNonBusLabels)
            : this()
        {
            //Defaults if the input list is not supplied by the user...

            System = new PowerModelSystem();
            // Defaults: 2.5 s simulated at a 50 µs step gives 50,000 steps.
            System.BaseMVA.CurrentValue = 100.0;
            System.MaxSimTime.CurrentValue = 2.5;
            System.SimStep.CurrentValue = 50.0e-6;
            Switch = PowerModelSwitch.Create(eSwitch.SW1);

            InitializeTransmissionLineTestPoints();
            InitializeInstrumentTransformers(cNonBusLabels);
        }


        protected virtual void InitializeTransmissionLineTestPoints()
        {
            //Test Points...

            TransmissionLineTestPoint oTLTestPoint = new TransmissionLineTestPoint();
            oTLTestPoint.Location = EFaultLocation.Line1;
            oTLTestPoint.FaultLocation_Percent.CurrentValue = 75.0;
            // The label number is one past the current count, so the first default test point is
            // numbered 1.
            oTLTestPoint.Label = LocalizedStrings.SR.DefaultTestPointLabel(TestPoints.Count + 1);
            oTLTestPoint.Enabled.CurrentValue = true;
            oTLTestPoint.BreakerPosition = EMeasurementPoint.Undefined;

            TestPoints.Add(oTLTestPoint);
            // Selecting index 0 makes this new point the active test point when it is the first
            // one added.
            CurrentTestPointIndex = 0;
        }

        protected virtual void InitializeInstrumentTransformers(IList<string> cNonBusLabels)
        {
            EMeasurementPoint relayLoc = EMeasurementPoint.RelayA;

            PowerModelCT currTransformer;
            currTransformer = PowerModelCT.Create(relayLoc, this.GetDefaultCTType(),
                LocalizedStrings.SR.DefaultCTLabel(cNonBusLabels[0]));
            CTs.Add(currTransformer);

            // The user will wind up with either VT's or CVT's depending on his selection via the AddRemoveInstTransformers dialog.
            // If the model has no VT's, we add a default CVT.
            if (this.HasVTs())
            {
                PowerModelVT oVT;
                oVT = PowerModelVT.Create(relayLoc, this.GetDefaultVTType(),
                    LocalizedStrings.SR.DefaultVTLabel(cNonBusLabels[0]));
                VTs.Add(oVT);
            }
            else
            {
                PowerModelCVT oCVT;
                oCVT = PowerModelCVT.Create(relayLoc, this.GetDefaultCVTType(),
                    LocalizedStrings.SR.DefaultCVTLabel(cNonBusLabels[0]));
                CVTs.Add(oCVT);
            }
        }

        
        public override void SetContext(FormulaContext oContext)
        {
            // The context is kept so that CopyToETA calls and SetContext calls on grid rows can
            // use it later.
            m_oFormulaContext = oContext;
            base.SetContext(oContext);
        }

        public List<EMeasurementPoint> GetMeasurementPoints()
        {
            List<EMeasurementPoint> cLocations = new List<EMeasurementPoint>();

            // For very good reason, we need to exclude EMeasurementPoint.Undefined from this list
            List<EMeasurementPoint> cAllMeasPts = new List<EMeasurementPoint>(((EMeasurementPoint[])Enum.GetValues(typeof(EMeasurementPoint))).Cast<EMeasurementPoint>());            
            // Enum.GetValues returns the members sorted by value, and index 0 is skipped, so this
            // yields entries 1..m_iRelayLocations. For example, with three relay locations it
            // returns the members at indices 1, 2 and 3. The enum must declare at least
            // m_iRelayLocations + 1 members, or the indexer throws ArgumentOutOfRangeException.
            for (int i = 1; i <= m_iRelayLocations; i++)            
                cLocations.Add(cAllMeasPts[i]);                                               
            return cLocations;
        }

        public virtual bool HasVTs()
        {
// Not abstract, because some of the models, e.g., 
// DFR, do not have VTs...
            return false;
        }

        public virtual bool HasCVTs()
        {
            return false;
        }

        public virtual eVT GetDefaultVTType()
        {
            return eVT.VT1;
        }

        public virtual eCVT GetDefaultCVTType()
        {
            return eCVT.CVT1;
        }

        protected void ConnectVT(int VTId, int BusId)
        {
            // Ids are 1-based, so id N fills slot N - 1. SetupModelConfiguration must run first,
            // because it sizes these lists with -1 placeholders. An id outside 1..count throws
            // ArgumentOutOfRangeException.
            cVTConnections[VTId - 1] = new OneBusConnection(BusId);
        }

        protected void ConnectCVT(int CVTId, int BusId)
        {
            cCVTConnections[CVTId - 1] = new OneBusConnection(BusId);
        }

        protected void ConnectCT(int CTId, int FromBusId, int ToBusId)
        {
            cCTConnections[CTId - 1] = new TwoBusConnection(FromBusId, ToBusId);
        }

        protected void ConnectCB(int CBId, int FromBusId, int ToBusId)
        {
            cCBConnections[CBId - 1] = new TwoBusConnection(FromBusId, ToBusId);
        }

        protected void ConnectSource(int SourceId, int BusId)
        {
            // The connection keeps the id exactly as passed.
            cSourceConnections[SourceId - 1] = new OneBusConnection(BusId);
            
            // It's possible that Sources[] does not have a
            // complete one-to-one mapping to the input Ids...
            //e.g. Source[0] could easily map to BusId 3 if the
            // user has disabled the first source...
            // As for the connected elements, "BusId" would be a
            // *virtual* bus Id, whose actual RealBusId has to 
            // be obtained via FindBusbyId()...
            //            
            PowerModelSource oSource = Sources.Find(x => x.SourceNo == SourceId);
            oSource.BusId = BusId;
        }

        protected void ConnectLoad(int LoadId, int BusId)
        {
            cLoadConnections[LoadId - 1] = new OneBusConnection(BusId);
            
            // It's possible that Loads[] does not have a
            // complete one-to-one mapping to the input Ids...
            // As for the connected elements, "BusId" would be a
            // *virtual* bus ID, whose actual RealBusId has to 
            // be obtained via FindBusbyId()...
            //
            PowerModelLoad oLoad = this.Loads.Find(x => x.LoadNo == LoadId);
            oLoad.BusId = BusId;
        }

        protected void ConnectMagBranch(int MagBranchId, int BusId)
        {
            cMagBranchConnections[MagBranchId - 1] = new OneBusConnection(BusId);

            // It's possible that MagBranches[] does not have a
            // complete one-to-one mapping to the input Ids...
            // As for the connected elements, "BusId" would be a
            // *virtual* bus Id, whose actual RealBusId has to 
            // be obtained via FindBusbyId()...
            //
            PowerModelMagBranch oMagBranch = this.MagBranches.Find(x => x.MagBranchNo == MagBranchId);
            // The stored bus is the RealBusId of the bus found in AllBuses. An id that is in
            // neither Buses nor DummyBuses makes FindBusbyId return null, and this line throws.
            oMagBranch.BusId = this.FindBusbyId(BusId).RealBusId;     //note: "oMagBranch.BusId != BusId" when Dt means a dummy bus
        }

        protected void ConnectSyncGenerator(int SyncGeneratorId, int BusId)
        {
            cSyncGeneratorConnections[SyncGeneratorId - 1] = new OneBusConnection(BusId);

            // It's possible that SyncGenerators[] does not have a
            // complete one-to-one mapping to the input Ids...
            // As for the connected elements, "BusId" would be a
            // *virtual* bus Id, whose actual RealBusId has to 
            // be obtained via FindBusbyId()...
            //
            PowerModelSynchronousGenerator oSyncGenerator = this.SyncGenerators.Find(x => x.GenNo == SyncGeneratorId);
            // The bus is resolved through AllBuses, like mag branches. An unknown bus id or
            // generator number throws.
            oSyncGenerator.BusId = this.FindBusbyId(BusId).RealBusId;     //note: "oSyncGenerator.BusId != BusId" when Dt means a dummy bus
        }

        protected void ConnectTwoXformer(int TwoXformerId, int FromBusId, int ToBusId)
        {
            cTwoXformerConnections[TwoXformerId - 1] = new TwoBusConnection(FromBusId, ToBusId);
            //note: in implement the actual bus Ids for FromBusId and ToBusId below,
            // we need to call FindBusbyId() to use "RealBusId" rather than the 
            // input values which could be -1 if they map to dummy buses...
            //
            TwoXformers.Find(x => x.TfrNo == TwoXformerId).FromBusId = this.FindBusbyId(FromBusId).RealBusId;
            TwoXformers.Find(x => x.TfrNo == TwoXformerId).ToBusId = this.FindBusbyId(ToBusId).RealBusId;
        }

        protected void ConnectThreeXformer(int ThreeXformerId, int FromBusId, int ToBusId, int TerBusId)
        {
            cThreeXformerConnections[ThreeXformerId - 1] = new ThreeBusConnection(FromBusId, ToBusId, TerBusId);
            //note: in implement the actual bus Ids for FromBusId, ToBusId and TerBusId below,
            // we need to call FindBusbyId() to use "RealBusId" rather than the 
            // input values which could be -1 if they map to dummy buses...
            //
            ThreeXformers.Find(x => x.TfrNo == ThreeXformerId).FromBusId = this.FindBusbyId(FromBusId).RealBusId;
            ThreeXformers.Find(x => x.TfrNo == ThreeXformerId).ToBusId = this.FindBusbyId(ToBusId).RealBusId;
            ThreeXformers.Find(x => x.TfrNo == ThreeXformerId).TerBusId = this.FindBusbyId(TerBusId).RealBusId;
        }

        /// <summary>
        /// This is invoked by derived SetupModelStructure()
        /// </summary>
        /// <param name="SingleLineId"></param>
        /// <param name="FromBusId"></param>
        /// <param name="ToBusId"></param>
        protected void ConnectSingleLine(int SingleLineId, int FromBusId, int ToBusId, bool ShownInGrid = true)
        {
            cSingleLineConnections[SingleLineId - 1] = new TwoBusConnection(FromBusId, ToBusId);           
            //note: in implement the actual bus Ids for FromBusId and ToBusId below,
            // we need to call FindBusbyId() to use "RealBusId" rather than the 
            // input values which could be -1 if they map to dummy buses...
            //
            PowerModelSingleTransLine oLine = this.FindSingleLinebyId(SingleLineId);

            oLine.FromBusId = this.FindBusbyId(FromBusId).RealBusId;
            oLine.ToBusId = this.FindBusbyId(ToBusId).RealBusId;

            // Lines added without a grid row, such as coupled-line segments, must pass false here,
            // because no TransmissionLine of type SingleLine exists for them.
            if (ShownInGrid)
            {
                TransmissionLine oTLine = this.FindTransmissionLinebyTypeAndId(eTransLineType.SingleLine, SingleLineId);
                oTLine.FromBusId = oLine.FromBusId;
                oTLine.ToBusId = oLine.ToBusId;
            }
        }

        protected void ConnectThreeTermLine(int ThreeTermLineId, int FromBusId, int ToBusId, int TapBusId)
        {
            cThreeTermLineConnections[ThreeTermLineId - 1] = new ThreeBusConnection(FromBusId, ToBusId, TapBusId);
            //note: in implement the actual bus Ids for FromBusId and ToBusId below,
            // we need to call FindBusbyId() to use "RealBusId" rather than the 
            // input values which could be -1 if they map to dummy buses...
            //
            PowerModelThreeTerminalLine oLine = this.FindThreeTerminalLinebyId(ThreeTermLineId);

            oLine.FromBusId = this.FindBusbyId(FromBusId).RealBusId;
            oLine.ToBusId = this.FindBusbyId(ToBusId).RealBusId;
            oLine.TapBusId = this.FindBusbyId(TapBusId).RealBusId;

            // AddLineWithTap must already have created both the main row and the tap row for this
            // id. Otherwise the lookups return null.
            TransmissionLine oTLine = this.FindTransmissionLinebyTypeAndId(eTransLineType.LineWithTap, ThreeTermLineId);
            oTLine.FromBusId = oLine.FromBusId;
            oTLine.ToBusId = oLine.ToBusId;

            // The grid's tap row starts at the tap bus. Its ToBusId is the fixed value 20, not a
            // resolved bus.
            TransmissionLine oTLineTap = this.FindTransmissionLinebyTypeAndId(eTransLineType.TapLine, ThreeTermLineId);
            oTLineTap.FromBusId = oLine.TapBusId;
            oTLineTap.ToBusId = 20;
        }

        protected void ConnectDoubleLine(int DoubleLineId, int FromBus1Id, int ToBus1Id, int FromBus2Id, int ToBus2Id)
        {
            cDoubleLineConnections[DoubleLineId - 1] = new FourBusConnection(FromBus1Id, ToBus1Id, FromBus2Id, ToBus2Id);
            //note: in implement the actual bus Ids for FromBusId and ToBusId below,
            // we need to call FindBusbyId() to use "RealBusId" rather than the 
            // input values which could be -1 if they map to dummy buses...
            //
            PowerModelDoubleTransLine oLine = FindDoubleLinebyId(DoubleLineId);

            oLine.FromBus1Id = this.FindBusbyId(FromBus1Id).RealBusId;
            oLine.ToBus1Id = this.FindBusbyId(ToBus1Id).RealBusId;
            oLine.FromBus2Id = this.FindBusbyId(FromBus2Id).RealBusId;
            oLine.ToBus2Id = this.FindBusbyId(ToBus2Id).RealBusId;

            // Both coupled rows are keyed by the CoupledLine Object_Id. DoubleLineId must
            // therefore equal that id for these lookups to succeed.
            TransmissionLine oTLine = this.FindTransmissionLinebyTypeAndId(eTransLineType.CoupledLine1, DoubleLineId);

            oTLine.FromBusId = oLine.FromBus1Id;
            oTLine.ToBusId = oLine.ToBus1Id;

            TransmissionLine oTLine2 = this.FindTransmissionLinebyTypeAndId(eTransLineType.CoupledLine2, DoubleLineId);

            oTLine2.FromBusId = oLine.FromBus2Id;
            oTLine2.ToBusId = oLine.ToBus2Id;
        }

        /// <summary>
        /// This is invoked by this.SetupModelStructure() of the concrete models so that
        /// all common code for the PowerSystemModelBase and TransmissionLine classes
        /// is kept in the same place.
        /// </summary>
        /// <param name="oSingleLine"></param>
        protected void AddSingleLine(PowerModelSingleTransLine oSingleLine)
        {
            this.SingleLines.Add(oSingleLine);
            TransmissionLine oTransLine = new TransmissionLine();
            oTransLine.Label = oSingleLine.Label;
            oTransLine.LineType = eTransLineType.SingleLine;
            // ObjectId links the grid row back to the single line by BranchNo. SetupETAModel
            // relies on this link when it copies edits back.
            oTransLine.ObjectId = oSingleLine.BranchNo;
            // -1 marks the tap and coupling fields as not applicable to a plain line.
            oTransLine.TapLocation.CurrentValue = -1.0;
            oTransLine.CoupledStart.CurrentValue = -1.0;
            oTransLine.CoupledEnd.CurrentValue = -1.0;
            oTransLine.Length_km.CurrentValue = oSingleLine.Length_km;
            oTransLine.R1perkm.CurrentValue = oSingleLine.R1perkm;
            oTransLine.X1perkm.CurrentValue = oSingleLine.X1perkm;
            oTransLine.B1perkm.CurrentValue = oSingleLine.B1perkm;
            oTransLine.R0perkm.CurrentValue = oSingleLine.R0perkm;
            oTransLine.X0perkm.CurrentValue = oSingleLine.X0perkm;
            oTransLine.B0perkm.CurrentValue = oSingleLine.B0perkm;
            // LineId is the 1-based position in TransLines at the time of adding. A top-level row
            // is its own parent.
            oTransLine.LineId = this.TransLines.Count + 1;
            oTransLine.ParentLineId = oTransLine.LineId;
            this.TransLines.Add(oTransLine);
        }

        /// <summary>
        /// This is invoked by this.SetupModelStructure() of the concrete models so that
        /// all common code for the PowerSystemModelBase and TransmissionLine classes
        /// is kept in the same place.
        /// </summary>
        /// <param name="oThreeTermLine"></param>
        protected void AddLineWithTap(PowerModelThreeTerminalLine oThreeTermLine)
        {
            this.ThreeTermLines.Add(oThreeTermLine);
// Save the TransmissionLine object that is displayed in the transmission line grid...
            TransmissionLine oTransLine = new TransmissionLine();
            oTransLine.Label = oThreeTermLine.Label;
            oTransLine.LineType = eTransLineType.LineWithTap;
            oTransLine.ObjectId = oThreeTermLine.BranchNo;
            oTransLine.TapLocation.CurrentValue = -1.0;
            oTransLine.CoupledStart.CurrentValue = -1.0;
            oTransLine.CoupledEnd.CurrentValue = -1.0;
            oTransLine.Length_km.CurrentValue = oThreeTermLine.Length_km;
            oTransLine.R1perkm.CurrentValue = oThreeTermLine.R1perkm;
            oTransLine.X1perkm.CurrentValue = oThreeTermLine.X1perkm;
            oTransLine.B1perkm.CurrentValue = oThreeTermLine.B1perkm;
            oTransLine.R0perkm.CurrentValue = oThreeTermLine.R0perkm;
            oTransLine.X0perkm.CurrentValue = oThreeTermLine.X0perkm;
            oTransLine.B0perkm.CurrentValue = oThreeTermLine.B0perkm;
            oTransLine.LineId = this.TransLines.Count + 1;
            oTransLine.ParentLineId = oTransLine.LineId;
            this.TransLines.Add(oTransLine);

// Also save this line's tap object, in TransmissionLine form
// for displaying it in the TransmissionLineGrid:
            TransmissionLine oTapTransLine = new TransmissionLine();
            // Every tap row gets the label numbered 1, whatever the count of three-terminal lines.
            oTapTransLine.Label = LocalizedStrings.SR.DefaultTapLineLabel(1);
            oTapTransLine.TapLocation.CurrentValue = oThreeTermLine.TapLocation;
            oTapTransLine.LineType = eTransLineType.TapLine;
            oTapTransLine.ObjectId = oThreeTermLine.BranchNo;
            oTapTransLine.Length_km.CurrentValue = oThreeTermLine.TapLength_km;
            oTapTransLine.CoupledStart.CurrentValue = -1.0;
            oTapTransLine.CoupledEnd.CurrentValue = -1.0;
            oTapTransLine.R1perkm.CurrentValue = oThreeTermLine.TapR1perkm;
            oTapTransLine.X1perkm.CurrentValue = oThreeTermLine.TapX1perkm;
            oTapTransLine.B1perkm.CurrentValue = oThreeTermLine.TapB1perkm;
            oTapTransLine.R0perkm.CurrentValue = oThreeTermLine.TapR0perkm;
            oTapTransLine.X0perkm.CurrentValue = oThreeTermLine.TapX0perkm;
            oTapTransLine.B0perkm.CurrentValue = oThreeTermLine.TapB0perkm;
            // The tap row takes the next LineId, and its parent is the main row. For example, a
            // main row with LineId 3 has its tap row at LineId 4 with ParentLineId 3.
            oTapTransLine.LineId = this.TransLines.Count + 1;
            oTapTransLine.ParentLineId = oTransLine.LineId;
            this.TransLines.Add(oTapTransLine);
        }

        /// <summary>
        /// This is invoked by this.SetupModelStructure() of the concrete models so that
        /// all common code for the PowerSystemModelBase and TransmissionLine classes
        /// is kept in the same place.
        /// </summary>
        /// <param name="oDoubleLine"></param>
        protected void AddCoupledLine(PowerModelDoubleTransLine oDoubleLine, PowerModelSingleTransLine oSingleLineA,
            PowerModelSingleTransLine oSingleLineB, PowerModelSingleTransLine oSingleLineC, PowerModelSingleTransLine oSingleLineD)
        {
            // The four segments go into SingleLines. The ETA single-line count therefore includes
            // them, and their lengths are recomputed in SetupETAModel.
            this.SingleLines.Add(oSingleLineA);
            this.SingleLines.Add(oSingleLineB);
            this.SingleLines.Add(oSingleLineC);
            this.SingleLines.Add(oSingleLineD);
            this.DoubleLines.Add(oDoubleLine);

            CoupledLine oCoupledLine = new CoupledLine(oDoubleLine, oSingleLineA,
                oSingleLineB, oSingleLineC, oSingleLineD);
            // Object_Id is 1-based in adding order. Both grid rows use it as ObjectId, and
            // FindCoupledLinebyId looks it up.
            oCoupledLine.Object_Id = CoupledLines.Count + 1;
            this.CoupledLines.Add(oCoupledLine);

// Save the TransmissionLine objects that are displayed in the transmission line grid...
            TransmissionLine oTransLine = new TransmissionLine();
            oTransLine.Label = oDoubleLine.Label1;
            oTransLine.LineType = eTransLineType.CoupledLine1;
            oTransLine.ObjectId = oCoupledLine.Object_Id;
            oTransLine.TapLocation.CurrentValue = -1.0;
            oTransLine.CoupledStart.CurrentValue = oCoupledLine.Line1Start_percent;
            oTransLine.CoupledEnd.CurrentValue =oCoupledLine.Line1End_percent;
            oTransLine.Length_km.CurrentValue = oCoupledLine.Line1Length_km;
            oTransLine.LineId = TransLines.Count + 1;
            oTransLine.ParentLineId = oTransLine.LineId;
            TransLines.Add(oTransLine);

            TransmissionLine oTransLine2 = new TransmissionLine();
            oTransLine2.Label = oDoubleLine.Label2;
            oTransLine2.LineType = eTransLineType.CoupledLine2;
            oTransLine2.ObjectId = oCoupledLine.Object_Id;
            oTransLine2.TapLocation.CurrentValue = -1.0;
            oTransLine2.CoupledStart.CurrentValue = oCoupledLine.Line2Start_percent;
            oTransLine2.CoupledEnd.CurrentValue = oCoupledLine.Line2End_percent;
            oTransLine2.Length_km.CurrentValue = oCoupledLine.Line2Length_km;
            oTransLine2.LineId = this.TransLines.Count + 1;
            // The second coupled row points to the first row as its parent.
            oTransLine2.ParentLineId = oTransLine.LineId;
            TransLines.Add(oTransLine2);
        }

        public bool HasTap()
        {
            bool bHasTap = false;

            foreach (TransmissionLine line in this.TransLines)
            {
                if (line.LineType == eTransLineType.TapLine)
                {
                    bHasTap = true;
                }
            }

            return bHasTap;
        }

        public double GetTapLocation()
        {
            double tapLocation = 0.0;

            // If several tap rows exist, the last one wins. Without a tap row the result is 0.0.
            foreach (TransmissionLine line in this.TransLines)
            {
                if (line.LineType == eTransLineType.TapLine)
                {
                    tapLocation = line.TapLocation.CurrentValue;
                }
            }

            return tapLocation;
        }


        public void CopyFaultFromModel(out EFaultLocation eLocation, out double dfPosition)
        {
            eLocation = EFaultLocation.Unknown;
            dfPosition = 0.0;

            // Both operands of the non-short-circuit & are always evaluated. CurrentTestPointIndex
            // must also be below TestPoints.Count, or the indexer throws.
            if (this.TestPoints.Count > 0 & this.CurrentTestPointIndex > -1)
            {
                TransmissionLineTestPoint oTestPt = this.TestPoints[CurrentTestPointIndex];
                eLocation = oTestPt.Location;
                dfPosition = oTestPt.FaultLocation_Percent.CurrentValue;
                // The formula context is attached to the test point as it is read.
                // m_oFormulaContext is null until SetContext has run.
                oTestPt.SetContext(m_oFormulaContext);
            }                     
        }

        public void CopyFaultToModel(EFaultLocation eLocation, double dfPosition)
        {                  
            // This writes into the selected test point only. With no rows, or index -1, the call
            // does nothing.
            if (this.TestPoints.Count > 0 & this.CurrentTestPointIndex > -1)
            {
                TransmissionLineTestPoint oTestPt = this.TestPoints[this.CurrentTestPointIndex];
                oTestPt.Location = eLocation;
                oTestPt.FaultLocation_Percent.CurrentValue = dfPosition;
            }
        }


        /// <summary>
        /// Defines the number of buses, connections, and sources, loads, etc. 
        /// Call this first so that all other components can be defined.
        /// </summary>
        protected override void SetupModelConfiguration()
        {
            //Configure derived classes that have VT's or CVT's as inputs to the relays...

            int iNoOfVTs = 0;
            int iNoOfCVTs = 0;

            if (this.HasVTs())
            {
                // VT and CVT counts follow the relay locations, not the length of VTs or CVTs. The
                // base class reports neither, so both stay 0 unless overridden.
                iNoOfVTs = m_iRelayLocations;
            }
            if (this.HasCVTs())
            {
                iNoOfCVTs = m_iRelayLocations;
            }

            int iNumEnabledSources = 0;
            for (int b = 0; b < this.Sources.Count; b++)
            {
                if (this.Sources[b].Enabled.CurrentValue)
                {
                    iNumEnabledSources++;
                }
            }

            // Only enabled sources are counted, but every load, breaker and line is counted.
            this.m_oModelInput.SystemData.NoOfSources = iNumEnabledSources;
            this.m_oModelInput.SystemData.NoOfLoads = this.Loads.Count;
            this.m_oModelInput.SystemData.NoOfCBs = this.CBs.Count;
            // The switch index is 1 when any breaker exists and 0 otherwise.
            this.m_oModelInput.SystemData.SwitchIndex = this.CBs.Count > 0 ? 1 : 0;
            this.m_oModelInput.SystemData.NoOfSCktTLine = this.SingleLines.Count;
            this.m_oModelInput.SystemData.NoOfDCktTLine = this.DoubleLines.Count;
            this.m_oModelInput.SystemData.NoOf3terminalLine = this.ThreeTermLines.Count;
            // One CT slot is reserved per relay location, whatever CTs holds. The copy loop
            // creates defaults for gaps.
            this.m_oModelInput.SystemData.NoOfCTs = m_iRelayLocations; 
            this.m_oModelInput.SystemData.NoOfVTs = iNoOfVTs;
            this.m_oModelInput.SystemData.NoOfCVTs = iNoOfCVTs;
            this.m_oModelInput.SystemData.NoOfTwoWdgTfr = this.TwoXformers.Count;
            this.m_oModelInput.SystemData.NoOfThreeWdgTfr = this.ThreeXformers.Count;
            this.m_oModelInput.SystemData.NoOfMagBranch = this.MagBranches.Count;
            this.m_oModelInput.SystemData.NoOfSyncGenerators = this.SyncGenerators.Count;
            this.m_oModelInput.SystemData.NoOfFaults = this.Faults.Count;

            // Every connection slot starts as -1, or -1 for each end. A slot stays -1 if the
            // derived SetupConnections never connects that element.
            this.cSourceConnections = new List<OneBusConnection>(this.Sources.Count);
            for (int i = 0; i < this.Sources.Count; i++)
            {
                this.cSourceConnections.Add(new OneBusConnection(-1));
            }

            this.cLoadConnections = new List<OneBusConnection>(this.Loads.Count);
            for (int i = 0; i < this.Loads.Count; i++)
            {
                this.cLoadConnections.Add(new OneBusConnection(-1));
            }

            this.cMagBranchConnections = new List<OneBusConnection>(this.MagBranches.Count);
            for (int i = 0; i < this.MagBranches.Count; i++)
            {
                this.cMagBranchConnections.Add(new OneBusConnection(-1));
            }

            this.cSyncGeneratorConnections = new List<OneBusConnection>(this.SyncGenerators.Count);
            for (int i = 0; i < this.SyncGenerators.Count; i++)
            {
                this.cSyncGeneratorConnections.Add(new OneBusConnection(-1));
            }

            this.cVTConnections = new List<OneBusConnection>(iNoOfVTs);
            for (int i = 0; i < iNoOfVTs; i++)
            {
                this.cVTConnections.Add(new OneBusConnection(-1));
            }
            this.cCVTConnections = new List<OneBusConnection>(iNoOfCVTs);
            for (int i = 0; i < iNoOfCVTs; i++)
            {
                this.cCVTConnections.Add(new OneBusConnection(-1));
            }

            this.cCBConnections = new List<TwoBusConnection>(this.CBs.Count);
            for (int i = 0; i < this.CBs.Count; i++)
            {
                this.cCBConnections.Add(new TwoBusConnection(-1, -1));
            }

            this.cCTConnections = new List<TwoBusConnection>(m_iRelayLocations);
            for (int i = 0; i < m_iRelayLocations; i++)
            {
                this.cCTConnections.Add(new TwoBusConnection(-1, -1));
            }

            this.cSingleLineConnections = new List<TwoBusConnection>(this.SingleLines.Count);
            for (int i = 0; i < this.SingleLines.Count; i++)
            {
                this.cSingleLineConnections.Add(new TwoBusConnection(-1, -1));
            }


            this.cTwoXformerConnections = new List<TwoBusConnection>(this.TwoXformers.Count);
            for (int i = 0; i < this.TwoXformers.Count; i++)
            {
                this.cTwoXformerConnections.Add(new TwoBusConnection(-1, -1));
            }

            this.cThreeXformerConnections = new List<ThreeBusConnection>(this.ThreeXformers.Count);
            for (int i = 0; i < this.ThreeXformers.Count; i++)
            {
                this.cThreeXformerConnections.Add(new ThreeBusConnection(-1, -1, -1));
            }

            this.cThreeTermLineConnections = new List<ThreeBusConnection>(this.ThreeTermLines.Count);
            for (int i = 0; i < this.ThreeTermLines.Count; i++)
            {
                this.cThreeTermLineConnections.Add(new ThreeBusConnection(-1, -1, -1));
            }

            this.cDoubleLineConnections = new List<FourBusConnection>(this.DoubleLines.Count);
            for (int i = 0; i < this.DoubleLines.Count; i++)
            {
                this.cDoubleLineConnections.Add(new FourBusConnection(-1, -1, -1, -1));
            }
        }

        /// <summary>
        /// Defines the configuration of the ETA model using the internal variables.
        /// </summary>
        protected override void SetupETAModel(double dNominalFrequency)
        {
            this.m_icEnabledCTcount = 0;
            this.m_icEnabledVTcount = 0;
            this.m_icEnabledCVTcount = 0;

//This next line of code is specific to the various derived models which will have their own
// rules for determining the number of DummyBuses required as well as the *Connections
// to setup the correct configuration...
            this.DummyBuses = new List<PowerModelBus>();
            // Order matters here. The derived model fills DummyBuses first, then AllBuses is
            // built, and only then does SetupConnections run. Connect* resolves ids through
            // FindBusbyId over AllBuses, so calling it earlier would find no bus and dereference
            // null.
            this.SetupDummyBuses();
            this.AllBuses = new List<PowerModelBus>();
            this.AllBuses.AddRange(this.Buses);
            this.AllBuses.AddRange(this.DummyBuses);

            this.SetupConnections();

            // Real buses take ETA slots 0..Buses.Count-1 and dummy buses follow. The copy loops
            // below rely on this layout.
            this.m_oModelInput.SystemData.NoOfBus = this.Buses.Count + this.DummyBuses.Count;

            this.m_oModelInput.BusData = new EtaBusCollection(this.m_oModelInput.SystemData.NoOfBus);

            // Setup Dummy buses to have same Nom.V as actual "real" buses that precede them.
            // Don't care whether or not it's a three-winding transformer...the neutrals have the 
            // same rating as all three windings...
            foreach(PowerModelBus cMainBus in Buses)
            {
                foreach(PowerModelBus cDummyBus in DummyBuses)
                {
                    if(cDummyBus.RealBusId == cMainBus.BusNo)
                        cDummyBus.NominalVoltage = cMainBus.NominalVoltage;
                }
            }
            
            // Grid rows are copied back into the underlying line objects before anything goes to
            // ETA. Edits made in the TransLines grid therefore override the stored single,
            // three-terminal and coupled-line data.
            foreach (TransmissionLine line in this.TransLines)
            {
                switch (line.LineType)
                {
                    case eTransLineType.SingleLine:
                        PowerModelSingleTransLine oSingleLine = this.FindSingleLinebyId(line.ObjectId);

                        oSingleLine.Label = line.Label;
                        oSingleLine.Length_km = line.Length_km.CurrentValue;
                        oSingleLine.R1perkm = line.R1perkm.CurrentValue;
                        oSingleLine.X1perkm = line.X1perkm.CurrentValue;
                        oSingleLine.B1perkm = line.B1perkm.CurrentValue;
                        oSingleLine.R0perkm = line.R0perkm.CurrentValue;
                        oSingleLine.X0perkm = line.X0perkm.CurrentValue;
                        oSingleLine.B0perkm = line.B0perkm.CurrentValue;

                        line.SetContext(this.m_oFormulaContext);

                        break;
                    case eTransLineType.LineWithTap:
// Notice, this sets variables that appear to correspond to TransmissionLine's TapLocation
// and Length_km, but the "real" data is in ThreeTermLine...
                        PowerModelThreeTerminalLine oTriLine = this.FindThreeTerminalLinebyId(line.ObjectId);

                        oTriLine.Label = line.Label;
                        oTriLine.Length_km = line.Length_km.CurrentValue;
                        oTriLine.R1perkm = line.R1perkm.CurrentValue;
                        oTriLine.X1perkm = line.X1perkm.CurrentValue;
                        oTriLine.B1perkm = line.B1perkm.CurrentValue;
                        oTriLine.R0perkm = line.R0perkm.CurrentValue;
                        oTriLine.X0perkm = line.X0perkm.CurrentValue;
                        oTriLine.B0perkm = line.B0perkm.CurrentValue;

                        line.SetContext(this.m_oFormulaContext);

                        break;
                    case eTransLineType.TapLine:
// Notice, this sets variables that appear to correspond to TransmissionLine's TapLocation
// and Length_km, but the "real" data is in ThreeTermLine...
                        PowerModelThreeTerminalLine oTriLineTap = this.FindThreeTerminalLinebyId(line.ObjectId);

                        //"oTriLineTap.TapLocation" cannot equal 0.0 or 100.0; hence the assignment below...
                        //
                        if (line.TapLocation.CurrentValue == 0.0)
                            line.TapLocation.CurrentValue = 0.01;
                        else if (line.TapLocation.CurrentValue == 100.0)
                            line.TapLocation.CurrentValue =99.99  ;
                        oTriLineTap.TapLocation = line.TapLocation.CurrentValue;
                        oTriLineTap.TapLength_km = line.Length_km.CurrentValue;
                        oTriLineTap.TapR1perkm = line.R1perkm.CurrentValue;
                        oTriLineTap.TapX1perkm = line.X1perkm.CurrentValue;
                        oTriLineTap.TapB1perkm = line.B1perkm.CurrentValue;
                        oTriLineTap.TapR0perkm = line.R0perkm.CurrentValue;
                        oTriLineTap.TapX0perkm = line.X0perkm.CurrentValue;
                        oTriLineTap.TapB0perkm = line.B0perkm.CurrentValue;

                        line.SetContext(this.m_oFormulaContext);

                        break;
                    case eTransLineType.CoupledLine1:
// Notice, this sets variables that appear to correspond to TransmissionLine's Length_km and
// CoupledStart, but the "real" data are in CoupledLine...
                        CoupledLine oCoupledLine = this.FindCoupledLinebyId(line.ObjectId);

                        oCoupledLine.Label1 = line.Label;
                        oCoupledLine.Line1Length_km = line.Length_km.CurrentValue;
                        oCoupledLine.Line1Start_percent = line.CoupledStart.CurrentValue;

                        // Only Length_km and CoupledStart get the formula context here.
                        // CoupledLine1 does not copy CoupledEnd into the coupled line.
                        line.Length_km.SetContext(m_oFormulaContext);
                        line.CoupledStart.SetContext(m_oFormulaContext);

                        break;
                    case eTransLineType.CoupledLine2:
// Notice, this sets variables that appear to correspond to TransmissionLine's Length_km,
// CoupledStart, and CoupledEnd, but the "real" data are in CoupledLine...
                        CoupledLine oCoupledLine2 = this.FindCoupledLinebyId(line.ObjectId);

                        oCoupledLine2.Label2 = line.Label;
                        oCoupledLine2.Line2Length_km = line.Length_km.CurrentValue;
                        oCoupledLine2.Line2Start_percent = line.CoupledStart.CurrentValue;
                        oCoupledLine2.Line2End_percent = line.CoupledEnd.CurrentValue;

                        // For line 2 the start and end percentages get the context, but Length_km
                        // does not.
                        line.CoupledStart.SetContext(m_oFormulaContext);
                        line.CoupledEnd.SetContext(m_oFormulaContext);

                        break;
                }
            }

            foreach (CoupledLine coupledLine in this.CoupledLines)
            {
                PowerModelSingleTransLine oSingleA = this.FindSingleLinebyId(coupledLine.LineA_Id);
                // Worked example: Line1Length_km = 100, Line1Start_percent = 20, Line2Length_km =
                // 80, Line2Start_percent = 10, Line2End_percent = 60. Segment A is 0.01 * 20 * 100
                // = 20 km, the uncoupled start of line 1.
                oSingleA.Length_km = 0.01 * coupledLine.Line1Start_percent * coupledLine.Line1Length_km; 
                
                PowerModelSingleTransLine oSingleB = this.FindSingleLinebyId(coupledLine.LineB_Id);
                // Segment B is the rest of line 1 minus the coupled stretch. With the same
                // numbers, 0.01 * 80 * 100 - 0.01 * 50 * 80 = 80 - 40 = 40 km, so A + coupled + B
                // = 20 + 40 + 40 = 100 km. Line1End_percent is not used here; the coupled stretch
                // is taken from line 2's percentages.
                oSingleB.Length_km = 0.01 * (100.0 - coupledLine.Line1Start_percent) * coupledLine.Line1Length_km
                                   - 0.01 * (coupledLine.Line2End_percent -
                                              coupledLine.Line2Start_percent) * coupledLine.Line2Length_km; 

                PowerModelSingleTransLine oSingleC = this.FindSingleLinebyId(coupledLine.LineC_Id);
                // Segment C is the uncoupled start of line 2. With the same numbers, 0.01 * 10 *
                // 80 = 8 km.
                oSingleC.Length_km = 0.01 * coupledLine.Line2Start_percent * coupledLine.Line2Length_km; 

                PowerModelSingleTransLine oSingleD = this.FindSingleLinebyId(coupledLine.LineD_Id);
                // Segment D is the uncoupled end of line 2. With the same numbers, 0.01 * 40 * 80
                // = 32 km, so C + coupled + D = 8 + 40 + 32 = 80 km.
                oSingleD.Length_km = 0.01 * (100.0 - coupledLine.Line2End_percent) * coupledLine.Line2Length_km; 

                PowerModelDoubleTransLine oDouble = this.FindDoubleLinebyId(coupledLine.DoubleLine_Id);
                // The double line holds only the coupled stretch: 0.01 * (60 - 10) * 80 = 40 km in
                // the example. These lengths overwrite whatever the single and double line objects
                // held before.
                oDouble.Length_km = 0.01 * (coupledLine.Line2End_percent - coupledLine.Line2Start_percent) 
                    * coupledLine.Line2Length_km; 
            }

// Now that the test points determine which fault is enabled, we
// disable all of the "predefined" faults and let the current test point
// enable the current fault...
            foreach (PowerModelConstFault oFault in Faults)
                oFault.Enabled = false;
// We also need to disable the circuit breakers...
            foreach (PowerModelCircuitBreaker cb in this.CBs)
                cb.Enabled = false;

            if (this.TestPoints.Count > 0 && this.CurrentTestPointIndex > -1)
            {
                TransmissionLineTestPoint oTestPt = (this.TestPoints[this.CurrentTestPointIndex]);
                if (oTestPt.Enabled.CurrentValue)
                {
                    // Only Faults[0] is ever driven by the test point. Its buses and position come
                    // from the derived model's mapping of the test-point location and percent.
                    if (this.Faults.Count > 0)
                    {
                        Faults[0].Enabled = true;
                        FaultTuple tpInfo =

                            TestPointFaultInfoToFaultInfo(oTestPt.Location, oTestPt.FaultLocation_Percent.CurrentValue);

                        Faults[0].FaultFromBusNo = tpInfo.m_FaultFromBus;
                        Faults[0].FaultToBusNo = tpInfo.m_FaultToBus;
                        Faults[0].FaultLocation_Percent = tpInfo.m_FaultLocation;
                    }

// The CB's Enabled flag, opening time and closing time are set
// based on the TestPoint's breaker position...
                    EMeasurementPoint eBrPos = this.TestPoints[this.CurrentTestPointIndex].BreakerPosition;
                    // The breaker is located by measurement point, using the locations assigned in
                    // DefineCBs. FindCBbyLocation returns null when no breaker has that location.
                    if (eBrPos != EMeasurementPoint.Undefined)
                    {
                        PowerModelCircuitBreaker oCB = FindCBbyLocation(eBrPos);
                        oCB.Enabled = true;
                        oCB.ClosingTime.CurrentValue = oTestPt.ClosingTime.CurrentValue;
                        oCB.OpeningTime.CurrentValue = oTestPt.OpeningTime.CurrentValue;
                    }
                }
            }
            else
            {
                // The exceptions are raised only for index -1 or an empty list. An index below -1
                // with rows present passes silently and leaves every fault and breaker disabled.
                if (this.CurrentTestPointIndex == -1)
                {
                    throw new Exception("No TestPoint row selected.");
                }
                else if (this.TestPoints.Count == 0)
                {
                    throw new Exception("No TestPoint rows defined.");
                }
            }

// The following makes sure to use the nominal [fundamental] frequency...
            this.System.Frequency.CurrentValue = dNominalFrequency;   
            
// This function sets certain variables in an ETA module, not in an actual
// 'database' so we don't use the FormulaContext parameter therein...
            this.System.CopyToETA(this.m_oModelInput.SystemData, m_oFormulaContext);
// This function sets certain variables in an ETA module, not in an actual
// 'database' so we don't use the FormulaContext parameter therein...
            this.Switch.CopyToETA(this.m_oModelInput.SwitchData, m_oFormulaContext);
            
            // Must combine normal buses with dummy buses (previously allocated...requires Buses first so
            // max indexing works)
            for (int i = 0; i < this.Buses.Count; i++)
            {
                this.Buses[i].CopyToETA(this.m_oModelInput.BusData.Buses[i], m_oFormulaContext);
            }

            for (int i = 0; i < this.DummyBuses.Count; i++)
            {
                this.DummyBuses[i].CopyToETA(this.m_oModelInput.BusData.Buses[i + this.Buses.Count], m_oFormulaContext);
            }

            // Index of the next enabled source in the ETA input...
            int nOffset = 0;
            for (int i = 0; i < this.Sources.Count; i++)
            {
                // Since we've made Source[]'s settable via a datagrid, it's
                // possible that the list of Sources may have some disabled, 
                // so we need to account for that when calling CopyToETA() below...
                //
                if (this.Sources[i].Enabled.CurrentValue)
                {
                    
                    // Disabled sources are skipped, so ETA slots stay packed while
                    // cSourceConnections keeps using the list index. For example, Enabled = [true,
                    // false, true] fills ETA slots 0 and 1 with source numbers 1 and 2, using
                    // connections 0 and 2. This matches NoOfSources, which counts only enabled
                    // sources.
                    this.Sources[i].CopyToETA(nOffset+1, this.cSourceConnections[i],
                                     this.m_oModelInput.SourceData.Sources[nOffset],m_oFormulaContext);
                    nOffset++;
                }
            }

            for (int i = 0; i < this.Loads.Count; i++)
            {
                this.Loads[i].CopyToETA(this.cLoadConnections[i], this.m_oModelInput.LoadData.Loads[i], m_oFormulaContext);
            }

            for (int i = 0; i < this.CBs.Count; i++)
            {
                this.CBs[i].CopyToETA(this.cCBConnections[i], this.m_oModelInput.CircuitBreakerData.CircuitBreakers[i], m_oFormulaContext);
            }

            for (int i = 0; i < m_iRelayLocations; i++)
            {
                // CTs are matched to relay locations by enum position i + 1, not by CTNo. A
                // matched CT is renumbered to i + 1, so CTNo follows the relay-location order.
                // When no CT has that location, a default CT is built for this call only and is
                // not added to CTs.
                PowerModelCT oCT = FindCTbyLocation(((EMeasurementPoint[])Enum.GetValues(typeof(EMeasurementPoint)))[i + 1]);
                if (oCT == null)
                {
                    oCT = PowerModelCT.Create(i+1, this.GetDefaultCTType());
                }
                else
                    oCT.CTNo = i + 1;

                // Only instruments whose OpStatus is set are counted, but disabled ones are still
                // copied to ETA.
                if (oCT.OpStatus.CurrentValue) m_icEnabledCTcount++;
                oCT.CopyToETA(this.cCTConnections[i], this.m_oModelInput.CurrentTransformerData.CurrentTransformers[i], m_oFormulaContext);
            }

            if (this.HasVTs())
            {
                for (int i = 0; i < m_iRelayLocations; i++)
                {
                    // VTs are matched the same way as CTs. A missing VT gets a default that is not
                    // stored in VTs.
                    PowerModelVT oVT = FindVTbyLocation(((EMeasurementPoint[])Enum.GetValues(typeof(EMeasurementPoint)))[i + 1]);
                    if (oVT == null)
                    {
                        oVT = PowerModelVT.Create(i + 1, this.GetDefaultVTType());
                    }
                    else
                        oVT.VTNo = i + 1;

                    if(oVT.OpStatus.CurrentValue) m_icEnabledVTcount++;
                    oVT.CopyToETA(
                        this.cVTConnections[i],
                        this.m_oModelInput.VoltageTransformerData.VoltageTransformers[i], m_oFormulaContext);
                }
            }
            if (this.HasCVTs())
            {
                for (int i = 0; i < m_iRelayLocations; i++)
                {
                    // CVTs are matched the same way as CTs. A missing CVT gets a default that is
                    // not stored in CVTs.
                    PowerModelCVT oCVT = FindCVTbyLocation(((EMeasurementPoint[])Enum.GetValues(typeof(EMeasurementPoint)))[i + 1]);
                    if (oCVT == null)
                    {
                        oCVT = PowerModelCVT.Create(i + 1, this.GetDefaultCVTType());
                    }
                    else
                        oCVT.CVTNo = i + 1;

                    if (oCVT.OpStatus.CurrentValue) m_icEnabledCVTcount++;
                    oCVT.CopyToETA(
                        this.cCVTConnections[i],
                        this.m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[i], m_oFormulaContext);
                }
            }

            for (int i = 0; i < this.SingleLines.Count; i++)
            {
                // Line i uses connection slot i, so SingleLines must not be reordered between
                // SetupConnections and this copy.
                this.SingleLines[i].CopyToETA(this.cSingleLineConnections[i],
                   this.m_oModelInput.SingleTransmissionLineData.TransLines[i]);
            }

            for (int i = 0; i < this.DoubleLines.Count; i++)
            {
                this.DoubleLines[i].CopyToETA(this.cDoubleLineConnections[i],
                    this.m_oModelInput.DoubleTransmissionLineData.TransLines[i]);
            }

            for (int i = 0; i < this.ThreeTermLines.Count; i++)
            {
                this.ThreeTermLines[i].CopyToETA(this.cThreeTermLineConnections[i],
                    this.m_oModelInput.ThreeTerminalLineData.TransLines[i]);
            }

            for (int i = 0; i < this.TwoXformers.Count; i++)
            {
                this.TwoXformers[i].CopyToETA(this.cTwoXformerConnections[i], 
                    this.m_oModelInput.TwoWindingTransformerData.Transformers[i], m_oFormulaContext);
            }

            for (int i = 0; i < this.ThreeXformers.Count; i++)
            {
                this.ThreeXformers[i].CopyToETA(this.cThreeXformerConnections[i], 
                    this.m_oModelInput.ThreeWindingTransformerData.Transformers[i], m_oFormulaContext);
            }

            for (int i = 0; i < this.MagBranches.Count; i++)
            {
                this.MagBranches[i].CopyToETA(this.cMagBranchConnections[i],
                    this.m_oModelInput.MagBranchData.MagBranches[i], m_oFormulaContext);
            }

            for (int i = 0; i < this.SyncGenerators.Count; i++)
            {
                this.SyncGenerators[i].CopyToETA(this.cSyncGeneratorConnections[i],
                    this.m_oModelInput.SyncGeneratorData.Generators[i], m_oFormulaContext);
            }

            // Only one fault can be active at once...the switch is always first...
            if (this.Faults.Count > 0)
            {
                this.Faults[0].CopyToETA(this.m_oModelInput.ConstantFaultData.ConstFaults[0], m_oFormulaContext);
            }
        }

        /// <summary>
        /// This searches AllBuses, so it returns null until SetupETAModel has built that list.
        /// </summary>
        public PowerModelBus FindBusbyId(int Id)
        {
            foreach (PowerModelBus oBus in this.AllBuses)
            {
                if (oBus.BusNo == Id)
                {
                    return oBus;
                }
            }
            return null;
        }

        public PowerModelSingleTransLine FindSingleLinebyId(int Id)
        {
            foreach (PowerModelSingleTransLine oLine in this.SingleLines)
            {
                if (oLine.BranchNo == Id)
                {
                    return oLine;
                }
            }
            return null;
        }

        public PowerModelThreeTerminalLine FindThreeTerminalLinebyId(int Id)
        {
            foreach (PowerModelThreeTerminalLine Line in this.ThreeTermLines)
            {
                if (Line.BranchNo == Id)
                {
                    return Line;
                }
            }
            return null;
        }
        public PowerModelDoubleTransLine FindDoubleLinebyId(int Id)
        {
            foreach (PowerModelDoubleTransLine Line in this.DoubleLines)
            {
                if (Line.DoubleTransLineNo == Id)
                {
                    return Line;
                }
            }
            return null;
        }

        public CoupledLine FindCoupledLinebyId(int Id)
        {
            foreach (CoupledLine Line in this.CoupledLines)
            {
                if (Line.Object_Id == Id)
                {
                    return Line;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first row matching both the type and ObjectId, or null if there is none.
        /// </summary>
        public TransmissionLine FindTransmissionLinebyTypeAndId(eTransLineType lineType, int Id)
        {
            foreach (TransmissionLine Line in this.TransLines)
            {
                if (Line.LineType == lineType && Line.ObjectId == Id)
                {
                    return Line;
                }
            }
            return null;
        }
        public TransmissionLine FindTransmissionLinebyLineId(int Id)
        {
            foreach (TransmissionLine Line in this.TransLines)
            {
                if (Line.LineId == Id)
                {
                    return Line;
                }
            }
            return null;
        }

        public PowerModelCT FindCTbyId(int Id)
        {
            foreach (PowerModelCT oTransformer in this.CTs)
            {
                if (oTransformer.CTNo == Id)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        public PowerModelVT FindVTbyId(int Id)
        {
            foreach (PowerModelVT oTransformer in this.VTs)
            {
                if (oTransformer.VTNo == Id)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        public PowerModelCVT FindCVTbyId(int Id)
        {
            foreach (PowerModelCVT oTransformer in this.CVTs)
            {
                if (oTransformer.CVTNo == Id)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        private PowerModelCT FindCTbyLocation(EMeasurementPoint eLocation)
        {
            foreach (PowerModelCT oTransformer in this.CTs)
            {
                if (oTransformer.Location == eLocation)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        private PowerModelVT FindVTbyLocation(EMeasurementPoint eLocation)
        {
            foreach (PowerModelVT oTransformer in this.VTs)
            {
                if (oTransformer.Location == eLocation)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        private PowerModelCVT FindCVTbyLocation(EMeasurementPoint eLocation)
        {
            foreach (PowerModelCVT oTransformer in this.CVTs)
            {
                if (oTransformer.Location == eLocation)
                {
                    return oTransformer;
                }
            }
            return null;
        }

        public PowerModelCircuitBreaker FindCBbyLocation(EMeasurementPoint eLocation)
        {
            foreach (PowerModelCircuitBreaker oCB in this.CBs)
            {
                if (oCB.Location == eLocation)
                {
                    return oCB;
                }
            }
            return null;
        }

        protected void DefineCBs(eCircuitBreaker CBdefaults)
        {
            for (int i = 0; i < m_iRelayLocations; i++)
            {
                PowerModelCircuitBreaker oCB;
                oCB = PowerModelCircuitBreaker.Create(i + 1, CBdefaults);
                // Breaker i + 1 gets the enum member at index i + 1, skipping index 0, in the same
                // order GetMeasurementPoints and the CT, VT and CVT loops use.
                oCB.Location = ((EMeasurementPoint[])Enum.GetValues(typeof(EMeasurementPoint)))[i + 1];
                this.CBs.Add(oCB);
            }
        }
        #endregion
    }
}
