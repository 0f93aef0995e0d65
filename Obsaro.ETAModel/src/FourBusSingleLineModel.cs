using System.Collections;
using System.Collections.Generic;
using PowerETAManagedIntf;
using Obsaro.ETAModel.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Creates a new four bus single line power system.  Replaces the circuit string "FOURBUS".
    /// </summary>
    public class FourBusSingleLineModel : PowerSystemModelBase
    {
        #region Construction_Initialization

        private void InitModel() //declared private so that it can't be overridden
        {
            // Six relay locations, one for each breaker/CT/CVT set.
            m_iRelayLocations = 6;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FourBusSingleLineModel()
            : base()
        {
            InitModel();
        }

        /// <summary>
        /// Ctor with full set of arguments , used by all UI code when defining a new four bus model
        /// </summary>
        /// <param name="cBusLabels">collection of at least 4 bus labels</param>
        /// <param name="cNonBusLabels">the set of non-bus labels to assign to this model</param>
        /// <param name="cLineLabels">collection of at least 3 line labels</param>
        public FourBusSingleLineModel(IList<string> cBusLabels, IList<string> cNonBusLabels, IList<string> cLineLabels)
            : base(cNonBusLabels)
        {
            InitModel();
            // All buses are rated 400.0, matching the dummy buses; cBusLabels needs at least four
            // entries.
            PowerModelBus bus = new PowerModelBus(1, (400.0), cBusLabels[0]);
            Buses.Add(bus);
            bus = new PowerModelBus(2, (400.0), cBusLabels[1]);
            Buses.Add(bus);
            bus = new PowerModelBus(3, (400.0), cBusLabels[2]);
            Buses.Add(bus);
            bus = new PowerModelBus(4, (400.0), cBusLabels[3]);
            Buses.Add(bus);
            PowerModelSource src = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));
            Sources.Add(src);
            src = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            // Source 2 is scheduled at -0.8 with Qmin and Qmax both 0.0.
            src.Pscheduleg.CurrentValue = -0.8;
            src.Qmin.CurrentValue = 0.0;
            src.Qmax.CurrentValue = 0.0;
            Sources.Add(src);
            // Only this four-bus model sets a switch.
            Switch = PowerModelSwitch.Create(eSwitch.SW2);
            DefineCBs(eCircuitBreaker.Closed3PoleStatic);
            // cLineLabels needs at least three entries; line lengths are 80, 50 and 100 km.
            PowerModelSingleTransLine line = PowerModelSingleTransLine.Create(1, eSTransLine.SLine2, cLineLabels[0]);
            line.Length_km = 80.0;
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(2, eSTransLine.SLine2, cLineLabels[1]);
            line.Length_km = 50.0;
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(3, eSTransLine.SLine2, cLineLabels[2]);
            line.Length_km = 100.0;
            AddSingleLine(line);
            // The default fault sits on line 3, between dummy buses 9 and 10.
            PowerModelConstFault fault = PowerModelConstFault.Create(9, 10, EFaultPhases.ABCN);
            fault.FaultResNeutralGround.CurrentValue = 0.0;
            fault.FaultResPhaseNeutral.CurrentValue = 0.0001;   //1e-4 -- resistance for 3-phase fault should be non-zero 
                                                                //to reduce possibility of hitting singularity
            Faults.Add(fault);
        }

        #endregion

        /// <summary>
        /// Sets up the collection of ungrounded dummy buses for this model.
        /// </summary>
        protected override void SetupDummyBuses()
        {
            // Dummy buses 5 to 10 sit beside real buses 1 to 4; the two middle buses each get two,
            // one per adjoining line.
            PowerModelBus bus = new PowerModelBus(5, (1), 400.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(6, (2), 400.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(7, (2), 400.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(8, (3), 400.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(9, (3), 400.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(10, (4), 400.0);
            DummyBuses.Add(bus);
        }

        /// <summary>
        /// Sets up the connections among the components in this model.
        /// </summary>
        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 4);
            ConnectCB(1, 1, 5);
            ConnectCB(2, 6, 2);
            ConnectCB(3, 2, 7);
            ConnectCB(4, 8, 3);
            ConnectCB(5, 3, 9);
            ConnectCB(6, 10, 4);
            ConnectCT(1, 1, 5);
            ConnectCT(2, 6, 2);
            ConnectCT(3, 2, 7);
            ConnectCT(4, 8, 3);
            ConnectCT(5, 3, 9);
            ConnectCT(6, 10, 4);
            // CVTs are used instead of VTs here, which is why HasCVTs returns true.
            ConnectCVT(1, 5);
            ConnectCVT(2, 6);
            ConnectCVT(3, 7);
            ConnectCVT(4, 8);
            ConnectCVT(5, 9);
            ConnectCVT(6, 10);
            // Line 1 runs 5 to 6, line 2 runs 7 to 8, line 3 runs 9 to 10; the fault mapping below
            // relies on these pairs.
            ConnectSingleLine(1, 5, 6, true);
            ConnectSingleLine(2, 7, 8, true);
            ConnectSingleLine(3, 9, 10, true);
        }

        /// <summary>
        /// Overridden to indicate whether this circuit includes any CVTs.
        /// </summary>
        /// <returns>true</returns>
        public override bool HasCVTs()
        {
            return true;
        }

        /// <summary>
        /// Gets the list of fault locations that are modeled by this circuit.
        /// </summary>
        /// <returns></returns>
        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation>() { EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Bus3, EFaultLocation.Bus4, EFaultLocation.Line1, EFaultLocation.Line2, EFaultLocation.Line3 };
        }

        /// <summary>
        /// Gets the index of the default CT
        /// </summary>
        /// <returns></returns>
        public override ECT GetDefaultCTType()
        {
            return ECT.CT2;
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
            FaultTuple oFaultTuple = new FaultTuple();
            // The caller's percent is kept except for Bus4, which replaces it.
            oFaultTuple.m_FaultLocation = iFaultLocation_Percent;
            switch (iELocation)
            {
                // BusN maps to the line starting at that bus, so the percent along that line still
                // applies.
                case EFaultLocation.Bus1:
                case EFaultLocation.Line1:
                    oFaultTuple.m_FaultFromBus = 5;
                    oFaultTuple.m_FaultToBus = 6;
                    break;
                case EFaultLocation.Bus2:
                case EFaultLocation.Line2:
                    oFaultTuple.m_FaultFromBus = 7;
                    oFaultTuple.m_FaultToBus = 8;
                    break;
                case EFaultLocation.Bus3:
                case EFaultLocation.Line3:
                    oFaultTuple.m_FaultFromBus = 9;
                    oFaultTuple.m_FaultToBus = 10;
                    break;
                // Bus 4 has no line starting there, so it is taken as the far end (100 percent) of
                // line 3.
                case EFaultLocation.Bus4:
                    oFaultTuple.m_FaultFromBus = 9;
                    oFaultTuple.m_FaultToBus = 10;
                    oFaultTuple.m_FaultLocation = 100.0;
                    break;
            }

            // Any location not listed keeps from/to buses at FaultTuple defaults.
            return (oFaultTuple);
        }
    }
}
