using System.Collections;
using System.Collections.Generic;
using PowerETAManagedIntf;
using Obsaro.ETAModel.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Creates a new four bus parallel line power system circuit string.  Replaces the circuit string "FOUR BUS, PARALLEL".
    /// </summary>
    public class FourBusParallelLineModel : PowerSystemModelBase
    {
        #region Construction_Initialization

        /// <summary>
        /// Internal constructor shared by all constructor overloads.
        /// </summary>
        private void InitModel() //declared private so that it can't be overridden
        {
            // Eight relay locations, one for each breaker/CT/VT set wired in SetupConnections.
            m_iRelayLocations = 8;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FourBusParallelLineModel()
            : base()
        {
            InitModel();
        }

        /// <summary>
        /// Ctor with full set of arguments, used by all user interface code when defining a new four bus parallel line
        /// model.
        /// </summary>
        /// <param name="cBusLabels">collection of at least 4 bus labels</param>
        /// <param name="cLineLabels">collection of at least 4 line labels</param>
        /// <param name="cNonBusLabels">the set of non-bus labels to assign to this model</param>
        public FourBusParallelLineModel(IList<string> cBusLabels, IList<string> cLineLabels, IList<string> cNonBusLabels)
            : base(cNonBusLabels)
        {
            InitModel();
            // All four buses are rated 130.0, matching the dummy buses added in SetupDummyBuses;
            // cBusLabels needs at least four entries or indexing throws.
            PowerModelBus bus = new PowerModelBus(1, (130.0), cBusLabels[0]);
            Buses.Add(bus);
            bus = new PowerModelBus(2, (130.0), cBusLabels[1]);
            Buses.Add(bus);
            bus = new PowerModelBus(3, (130.0), cBusLabels[2]);
            Buses.Add(bus);
            bus = new PowerModelBus(4, (130.0), cBusLabels[3]);
            Buses.Add(bus);
            PowerModelSource src = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));
            Sources.Add(src);
            src = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            // Source 2 is scheduled at -0.8 with Qmin and Qmax both 0.0, so it carries no reactive
            // range.
            src.Pscheduleg.CurrentValue = -0.8;
            src.Qmin.CurrentValue = 0.0;
            src.Qmax.CurrentValue = 0.0;
            Sources.Add(src);
            // Breakers are created before the lines, all closed three-pole static.
            DefineCBs(eCircuitBreaker.Closed3PoleStatic);
            // cLineLabels needs at least four entries; all four lines use the SLine1 type.
            PowerModelSingleTransLine line = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(2, eSTransLine.SLine1, cLineLabels[1]);
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(3, eSTransLine.SLine1, cLineLabels[2]);
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(4, eSTransLine.SLine1, cLineLabels[3]);
            AddSingleLine(line);
            // The default fault sits between dummy buses 9 and 10, the ends of line 3.
            PowerModelConstFault fault = PowerModelConstFault.Create(9, 10, EFaultPhases.E3PhaseGround);
            fault.FaultResNeutralGround.CurrentValue = 0.0;
            Faults.Add(fault);
        }
        #endregion

        /// <summary>
        /// Sets up the collection of ungrounded dummy buses for this model.
        /// </summary>
        protected override void SetupDummyBuses()
        {
            // Dummy buses are numbered 5 to 12, after the four real buses; the second argument is
            // the real bus each one hangs off, e.g. 11 on bus 2 and 12 on bus 3 for the second
            // parallel path.
            PowerModelBus bus = new PowerModelBus(5, (1), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(6, (2), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(7, (2), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(8, (3), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(9, (3), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(10, (4), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(11, (2), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(12, (3), 130.0);
            DummyBuses.Add(bus);
        }

        /// <summary>
        /// Sets up the connections among the components in this model.
        /// </summary>
        protected override void SetupConnections()
        {
            // Source 1 feeds bus 1 and source 2 feeds bus 4, so lines 2 and 4 form the parallel
            // pair between buses 2 and 3.
            ConnectSource(1, 1);
            ConnectSource(2, 4);
            // Each breaker, CT and VT of the same number share the same dummy bus, e.g. set 7 sits
            // between bus 2 and dummy bus 11.
            ConnectCB(1, 1, 5);
            ConnectCB(2, 6, 2);
            ConnectCB(3, 2, 7);
            ConnectCB(4, 8, 3);
            ConnectCB(5, 3, 9);
            ConnectCB(6, 10, 4);
            ConnectCB(7, 2, 11);
            ConnectCB(8, 12, 3);
            ConnectCT(1, 1, 5);
            ConnectCT(2, 6, 2);
            ConnectCT(3, 2, 7);
            ConnectCT(4, 8, 3);
            ConnectCT(5, 3, 9);
            ConnectCT(6, 10, 4);
            ConnectCT(7, 2, 11);
            ConnectCT(8, 12, 3);
            ConnectVT(1, 5);
            ConnectVT(2, 6);
            ConnectVT(3, 7);
            ConnectVT(4, 8);
            ConnectVT(5, 9);
            ConnectVT(6, 10);
            ConnectVT(7, 11);
            ConnectVT(8, 12);
            // Each line joins two dummy buses, so breakers isolate it at both ends; line 4 (11 to
            // 12) runs parallel to line 2 (7 to 8).
            ConnectSingleLine(1, 5, 6, true);
            ConnectSingleLine(2, 7, 8, true);
            ConnectSingleLine(3, 9, 10, true);
            ConnectSingleLine(4, 11, 12, true);
        }

        /// <summary>
        /// For this circuit, converts from a physical location on a circuit element to the FaultPointInfo that represents the same
        /// location in the power system model. The basic circuit string defines the conversion for the particular <see cref="EFaultLocation">type
        /// of element</see>.
        /// </summary>
        /// <param name="iELocation">the FaultLocation element of interest.</param>
        /// <param name="iFaultLocation_Percent">the position along that circuit element</param>
        /// <returns>the conversion as described</returns>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
        {
            // An empty FaultTuple is returned for every location, matching the empty list from
            // GetValidFaultLocations.
            FaultTuple hold = new FaultTuple();
            return hold;
        }

        /// <summary>
        /// Gets the list of fault locations that are modeled by this circuit.
        /// </summary>
        /// <returns></returns>
        public override List<EFaultLocation> GetValidFaultLocations()
        {
            // No fault locations are offered for this circuit.
            List<EFaultLocation> list = new List<EFaultLocation>();
            return list;
        }

        /// <summary>
        /// Gets the index of the default CT
        /// </summary>
        /// <returns></returns>
        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
        }
    }
}
