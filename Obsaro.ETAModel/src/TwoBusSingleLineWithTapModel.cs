using System;
using System.Collections.Generic;

using Obsaro.Infrastructure;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// System configuration with three buses joined by a single three-terminal line (with tap).
    /// Each bus has a source, a circuit breaker, a CT and a VT.
    /// </summary>
    public class TwoBusSingleLineWithTapModel : PowerSystemModelBase
    {
        private void InitModel()
        {
            // One relay location per bus terminal of the three-terminal line.
            m_iRelayLocations = 3;
        }

        public TwoBusSingleLineWithTapModel()
        {
            InitModel();
        }

        /// <summary>
        /// Constructor with 3 buses, a three-terminal line and a fault with no fault resistance.
        /// </summary>
        public TwoBusSingleLineWithTapModel(IList<String> cBusLabels, IList<String> cNonBusLabels, IList<String> cLineLabels)
            : base(cNonBusLabels)
        {
            InitModel();

            // Bus 1
            PowerModelBus oBus;
            oBus = new PowerModelBus(1, 130.0, cBusLabels[0]);
            Buses.Add(oBus);
            // Bus 2
            oBus = new PowerModelBus(2, 130.0, cBusLabels[1]);
            Buses.Add(oBus);
            // Bus 3
            oBus = new PowerModelBus(3, 130.0, cBusLabels[2]);
            Buses.Add(oBus);

            // Add source S1 on Bus1
            PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));

            Sources.Add(oSource);

            oSource = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            // Buses 2 and 3 draw 0.8 with no reactive range, making them load-like ends fed from
            // bus 1.
            oSource.Pscheduleg.CurrentValue = -0.8;
            oSource.Qmin.CurrentValue = 0.0;
            oSource.Qmax.CurrentValue = 0.0;
            Sources.Add(oSource);
            
            oSource = PowerModelSource.Create(3, eSource.S1, SR.DefaultSourceLabel(3));
            oSource.Pscheduleg.CurrentValue = -0.8;
            oSource.Qmin.CurrentValue = 0.0;
            oSource.Qmax.CurrentValue = 0.0;
            Sources.Add(oSource);

            // Add Circuit breakers
            DefineCBs(eCircuitBreaker.Closed3PoleStatic);

            // The tapped line is the only line; its ends are joined to dummy buses in
            // SetupConnections.
            PowerModelThreeTerminalLine oLine = PowerModelThreeTerminalLine.Create(1, e3TerminalLine.TAP1, cLineLabels[0]);
            AddLineWithTap(oLine);

            // Add fault with no fault resistance
            PowerModelConstFault oFault = PowerModelConstFault.Create(4, 5, EFaultPhases.AN);
            // Overwrite the default fault resistance with 0.0
            oFault.FaultResNeutralGround.CurrentValue = 0.0;
            // Fault between buses 4 and 5, which are dummy buses on the line side of the breakers.
            Faults.Add(oFault);
        }

        /// <summary>
        /// Add dummy bus for CTs
        /// </summary>
        protected override void SetupDummyBuses()
        {
            PowerModelBus oBus;
            // Each dummy bus gets its own number (4 to 6) and the second argument pairs it with
            // bus 1 to 3, putting breaker, CT and VT between the real bus and the line.
            oBus = new PowerModelBus(4, 1, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(5, 2, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(6, 3, 130.0);
            DummyBuses.Add(oBus);
        }

        /// <summary>
        /// Add model source between bus and the CT
        /// </summary>
        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 2);
            ConnectSource(3, 3);

            // Set circuit breaker connections
            ConnectCB(1, 1, 4);
            // Bus 2 terminal is wired in reverse order (5 to 2); the CT on it follows the same
            // order, so CT direction matches its breaker.
            ConnectCB(2, 5, 2);
            ConnectCB(3, 3, 6);

            // Set CT Connections
            ConnectCT(1, 1, 4);
            ConnectCT(2, 5, 2);
            ConnectCT(3, 3, 6);

            // Set VT Connections
            ConnectVT(1, 4);
            // VTs measure on the dummy buses, so they see line-side voltage past each breaker.
            ConnectVT(2, 5);
            ConnectVT(3, 6);

            // Set transmission line
            ConnectThreeTermLine(1, 4, 5, 6);
        }

        /// <summary>
        /// For this model it always returns true.
        /// </summary>
        public override bool HasVTs()
        {
            return true;
        }

        /// <summary>
        /// For this model Bus 1, Bus 2, Bus 3, Line1 and LineTap are the only options
        /// </summary>
        /// <returns>A list of all available locations</returns>
        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation>
                {
                    EFaultLocation.Bus1,
                    EFaultLocation.Bus2,
                    EFaultLocation.Bus3,
                    EFaultLocation.Line1,
                    EFaultLocation.LineTap
                };
        }

        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
        }

        /// <summary>
        /// Converts testpoint to fault location for this model
        /// </summary>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
        {
            FaultTuple oInfo = new FaultTuple();
            oInfo.m_FaultLocation = iFaultLocation_Percent;
            switch (iELocation)
            {
                // Faults are given as a position between line-end buses: bus 1 sits at the start
                // of the 4 to 5 section.
                case EFaultLocation.Bus1:
                case EFaultLocation.Line1:
                    oInfo.m_FaultFromBus = 4;
                    oInfo.m_FaultToBus = 5;
                    break;
                case EFaultLocation.Bus2:
                    oInfo.m_FaultFromBus = 4;
                    oInfo.m_FaultToBus = 5;
                    // Bus 2 is the far end of the 4 to 5 section, so the location is forced to 100
                    // percent whatever was passed in.
                    oInfo.m_FaultLocation = 100.0;
                    break;
                case EFaultLocation.Bus3:
                case EFaultLocation.LineTap:
                    // The tap branch is measured from bus 6 toward 5; Bus3 and LineTap use the
                    // given percentage from the bus 3 end.
                    oInfo.m_FaultFromBus = 6;
                    oInfo.m_FaultToBus = 5;
                    break;
                case EFaultLocation.Tap:
                    oInfo.m_FaultFromBus = 6;
                    oInfo.m_FaultToBus = 5;
                    // The tap point is taken as the far end of the 6 to 5 section, at 100 percent.
                    oInfo.m_FaultLocation = 100.0;
                    break;
                default:
                    // Any other location falls back to the 4 to 5 section at the given percentage.
                    oInfo.m_FaultFromBus = 4;
                    oInfo.m_FaultToBus = 5;
                    break;
            }

            return oInfo;
        }
    }
}
