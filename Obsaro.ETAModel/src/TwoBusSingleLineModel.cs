using System;
using System.Collections.Generic;

using Obsaro.Infrastructure;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// System configuration with two buses joined by a single line.
    /// Each bus has a source, a circuit breaker, a CT and a VT.
    /// </summary>
    public class TwoBusSingleLineModel : PowerSystemModelBase
    {
        private void InitModel()
        {
            // One relay location per line end.
            m_iRelayLocations = 2;
        }

        public TwoBusSingleLineModel()
        {
            InitModel();
        }

        /// <summary>
        /// Constructor with 2 buses, a single line and a fault with no fault resistance.
        /// </summary>
        public TwoBusSingleLineModel(IList<String> cBusLabels, IList<String> cNonBusLabels, IList<String> cLineLabels)
            : base(cNonBusLabels)
        {
            InitModel();

            PowerModelBus oBus;
            oBus = new PowerModelBus(1, 130.0, cBusLabels[0]);
            Buses.Add(oBus);
            oBus = new PowerModelBus(2, 130.0, cBusLabels[1]);
            Buses.Add(oBus);

            PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));
            Sources.Add(oSource);

            // Bus 2 draws 0.8 with no reactive range, a load-like end fed from bus 1.
            oSource = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            oSource.Pscheduleg.CurrentValue = -0.8;
            oSource.Qmin.CurrentValue = 0.0;
            oSource.Qmax.CurrentValue = 0.0;
            Sources.Add(oSource);

            DefineCBs(eCircuitBreaker.Closed3PoleStatic);

            PowerModelSingleTransLine oLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
            AddSingleLine(oLine);

            // Fault between dummy buses 3 and 4, the line side of the breakers.
            PowerModelConstFault oFault = PowerModelConstFault.Create(3, 4, EFaultPhases.AN);
            oFault.FaultResNeutralGround.CurrentValue = 0.0;
            Faults.Add(oFault);
        }

        /// <summary>
        /// Dummy buses 3 and 4 sit on buses 1 and 2, between each breaker and the line.
        /// </summary>
        protected override void SetupDummyBuses()
        {
            PowerModelBus oBus;
            oBus = new PowerModelBus(3, 1, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(4, 2, 130.0);
            DummyBuses.Add(oBus);
        }

        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 2);

            ConnectCB(1, 1, 3);
            ConnectCB(2, 4, 2);

            ConnectCT(1, 1, 3);
            ConnectCT(2, 4, 2);

            ConnectVT(1, 3);
            ConnectVT(2, 4);

            ConnectSingleLine(1, 3, 4, true);
        }

        public override bool HasVTs()
        {
            return true;
        }

        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation> { EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Line1 };
        }

        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
        }

        /// <summary>
        /// Every location is a position on the line from dummy bus 3 to 4; bus 2 is its far end.
        /// </summary>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
        {
            FaultTuple oInfo = new FaultTuple(3, 4, iFaultLocation_Percent);
            if (iELocation == EFaultLocation.Bus2)
            {
                oInfo.m_FaultLocation = 100.0;
            }
            return oInfo;
        }
    }
}
