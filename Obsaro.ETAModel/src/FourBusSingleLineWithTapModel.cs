using System.Collections;
using System.Collections.Generic;
using PowerETAManagedIntf;
using Obsaro.ETAModel.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Creates a new four-bus single line with tapped line power system circuit string. 
    /// </summary>
    public class FourBusSingleLineWithTapModel : PowerSystemModelBase
    {
        #region Construction_Initialization

        private void InitModel() //declared private so that it can't be overridden
        {
            // Nine relay locations: six around the three plain lines, two at bus 5 and bus 6, plus
            // one on the tap branch.
            m_iRelayLocations = 9;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FourBusSingleLineWithTapModel()
            : base()
        {
            InitModel();
        }

        /// <summary>
        /// Ctor with full set of arguments , used by all UI code when defining a new four bus with tap model
        /// </summary>
        /// <param name="cBusLabels">collection of at least 6 bus labels</param>
        /// <param name="cNonBusLabels">the set of non-bus labels to assign to this model</param>
        /// <param name="cLineLabels">collection of at least 4 line labels</param>
        public FourBusSingleLineWithTapModel(IList<string> cBusLabels, IList<string> cNonBusLabels, IList<string> cLineLabels)
            : base(cNonBusLabels)
        {
            InitModel();
            // cBusLabels needs at least six entries; buses 5 and 6 serve the tap.
            PowerModelBus bus = new PowerModelBus(1, (130.0), cBusLabels[0]);
            Buses.Add(bus);
            bus = new PowerModelBus(2, (130.0), cBusLabels[1]);
            Buses.Add(bus);
            bus = new PowerModelBus(3, (130.0), cBusLabels[2]);
            Buses.Add(bus);
            bus = new PowerModelBus(4, (130.0), cBusLabels[3]);
            Buses.Add(bus);
            bus = new PowerModelBus(5, (130.0), cBusLabels[4]);
            Buses.Add(bus);
            bus = new PowerModelBus(6, (130.0), cBusLabels[5]);
            Buses.Add(bus);

            PowerModelSource src = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));
            Sources.Add(src);
            src = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            src.Pscheduleg.CurrentValue = -0.8;
            src.Qmin.CurrentValue = 0.0;
            src.Qmax.CurrentValue = 0.0;
            Sources.Add(src);
            // Source 3 feeds bus 5, the far end of the plain line 3.
            src = PowerModelSource.Create(3, eSource.S1, SR.DefaultSourceLabel(3));
            Sources.Add(src);

            DefineCBs(eCircuitBreaker.Closed3PoleStatic);
            PowerModelSingleTransLine line = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
            AddSingleLine(line);
            // Single lines take line labels 0, 2 and 3; label 1 goes to the tapped line below.
            line = PowerModelSingleTransLine.Create(2, eSTransLine.SLine1, cLineLabels[2]);
            AddSingleLine(line);
            line = PowerModelSingleTransLine.Create(3, eSTransLine.SLine1, cLineLabels[3]);
            AddSingleLine(line);

            // the tapped line in the four bus contains only one line instance:
            PowerModelThreeTerminalLine threeTermLine = PowerModelThreeTerminalLine.Create(1, e3TerminalLine.TAP1, cLineLabels[1]);
            AddLineWithTap(threeTermLine);

            // The default fault sits on single line 2, between dummy buses 11 and 12.
            PowerModelConstFault fault = PowerModelConstFault.Create(9, 10, EFaultPhases.ABCN);
            fault.FaultResNeutralGround.CurrentValue = 0.0;
            Faults.Add(fault);
        }
        #endregion

        /// <summary>
        /// Sets up the collection of ungrounded dummy buses for this model.
        /// </summary>
        protected override void SetupDummyBuses()
        {
            PowerModelBus bus = new PowerModelBus(7, (1), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(8, (2), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(9, (2), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(10, (3), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(11, (3), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(12, (4), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(13, (5), 130.0);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(14, (6), 130.0);
            DummyBuses.Add(bus);
            //this one is a dummy bus for the tap only. The tap line connects from any pt on line2,
            //to  new dummy bus, to a CB, to a new dummy bus, to X terminal of the tapped line connections
            bus = new PowerModelBus(15, (6), 130.0);
            DummyBuses.Add(bus);
        }

        /// <summary>
        /// Sets up the connections among the components in this model.
        /// </summary>
        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 4);
            ConnectSource(3, 5);
            ConnectCB(1, 1, 7);
            ConnectCB(2, 8, 2);
            ConnectCB(3, 2, 9);
            ConnectCB(4, 10, 3);
            ConnectCB(5, 3, 11);
            ConnectCB(6, 12, 4);
            ConnectCB(7, 5, 13);
            ConnectCB(8, 14, 6);
            ConnectCB(9, 6, 15);
            ConnectCT(1, 1, 7);
            ConnectCT(2, 8, 2);
            ConnectCT(3, 2, 9);
            ConnectCT(4, 10, 3);
            ConnectCT(5, 3, 11);
            ConnectCT(6, 12, 4);
            ConnectCT(7, 5, 13);
            ConnectCT(8, 14, 6);
            ConnectCT(9, 6, 15);
            ConnectVT(1, 7);
            ConnectVT(2, 8);
            ConnectVT(3, 9);
            ConnectVT(4, 10);
            ConnectVT(5, 11);
            ConnectVT(6, 12);
            ConnectVT(7, 13);
            ConnectVT(8, 14);
            ConnectVT(9, 15);
            ConnectSingleLine(1, 7, 8, true);
            ConnectSingleLine(2, 11, 12, true);
            ConnectSingleLine(3, 13, 14, true);
            // The tapped line joins dummy buses 9 and 10 with its X terminal at 15.
            ConnectThreeTermLine(1, 9, 10, 15);
        }

        /// <summary>
        /// Overridden to indicate whether this circuit includes any VTs.
        /// </summary>
        /// <returns>true</returns>
        public override bool HasVTs()
        {
            return true;
        }

        /// <summary>
        /// Gets the list of fault locations that are modeled by this circuit.
        /// </summary>
        /// <returns></returns>
        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation>() { EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Bus3, EFaultLocation.Bus4, EFaultLocation.Bus5, EFaultLocation.Bus6, EFaultLocation.Line1, EFaultLocation.Line2, EFaultLocation.Line3, EFaultLocation.Line4, EFaultLocation.LineTap };
        }

        /// <summary>
        /// Gets the index of the default CT
        /// </summary>
        /// <returns></returns>
        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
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
            // The caller's percent is kept except for Bus4 and Tap, which replace it with 100.
            oFaultTuple.m_FaultLocation = iFaultLocation_Percent;
            switch (iELocation)
            {
                case EFaultLocation.Bus1:
                case EFaultLocation.Line1:
                    oFaultTuple.m_FaultFromBus = 7;
                    oFaultTuple.m_FaultToBus = 8;
                    break;
                case EFaultLocation.Bus2:
                case EFaultLocation.Line2:
                    oFaultTuple.m_FaultFromBus = 9;
                    oFaultTuple.m_FaultToBus = 10;
                    break;
                case EFaultLocation.Bus3:
                case EFaultLocation.Line3:
                    oFaultTuple.m_FaultFromBus = 11;
                    oFaultTuple.m_FaultToBus = 12;
                    break;
                // Bus 4 is taken as the far end (100 percent) of single line 2, 11 to 12.
                case EFaultLocation.Bus4:
                    oFaultTuple.m_FaultFromBus = 11;
                    oFaultTuple.m_FaultToBus = 12;
                    oFaultTuple.m_FaultLocation = 100.0;
                    break;
                case EFaultLocation.Bus5:
                case EFaultLocation.Line4:
                    oFaultTuple.m_FaultFromBus = 13;
                    oFaultTuple.m_FaultToBus = 14;
                    break;
                case EFaultLocation.Bus6:
                // Tap-branch faults use buses 15 to 10, the tap terminal toward the line end.
                case EFaultLocation.LineTap:
                    oFaultTuple.m_FaultFromBus = 15;
                    oFaultTuple.m_FaultToBus = 10;
                    break;
                case EFaultLocation.Tap:
                    oFaultTuple.m_FaultFromBus = 15;
                    oFaultTuple.m_FaultToBus = 10;
                    oFaultTuple.m_FaultLocation = 100.0;
                    break;
                // Any other location falls back to the first line, 7 to 8.
                default:
                    oFaultTuple.m_FaultFromBus = 7;
                    oFaultTuple.m_FaultToBus = 8;
                    break;
            }

            return (oFaultTuple);
        }
    }
}
