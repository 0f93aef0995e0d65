using System;
using System.Collections.Generic;

using Obsaro.Infrastructure;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// System configuration with two buses joined by two parallel single lines.
    /// Each line end has a circuit breaker, a CT and a VT.
    /// </summary>
    public class TwoBusParallelLineModel : PowerSystemModelBase
    {
        private void InitModel()
        {
            // Two relay locations per line.
            m_iRelayLocations = 4;
        }

        public TwoBusParallelLineModel()
        {
            InitModel();
        }

        /// <summary>
        /// Constructor with 2 buses, two lines and a fault with no fault resistance on line 1.
        /// </summary>
        public TwoBusParallelLineModel(IList<String> cBusLabels, IList<String> cNonBusLabels, IList<String> cLineLabels)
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

            oSource = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            oSource.Pscheduleg.CurrentValue = -0.8;
            oSource.Qmin.CurrentValue = 0.0;
            oSource.Qmax.CurrentValue = 0.0;
            Sources.Add(oSource);

            DefineCBs(eCircuitBreaker.Closed3PoleStatic);

            PowerModelSingleTransLine oLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
            AddSingleLine(oLine);
            oLine = PowerModelSingleTransLine.Create(2, eSTransLine.SLine1, cLineLabels[1]);
            AddSingleLine(oLine);

            PowerModelConstFault oFault = PowerModelConstFault.Create(3, 4, EFaultPhases.AN);
            oFault.FaultResNeutralGround.CurrentValue = 0.0;
            Faults.Add(oFault);
        }

        /// <summary>
        /// Dummy buses 3 and 4 are the ends of line 1, 5 and 6 the ends of line 2.
        /// </summary>
        protected override void SetupDummyBuses()
        {
            PowerModelBus oBus;
            oBus = new PowerModelBus(3, 1, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(4, 2, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(5, 1, 130.0);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(6, 2, 130.0);
            DummyBuses.Add(oBus);
        }

        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 2);

            ConnectCB(1, 1, 3);
            ConnectCB(2, 4, 2);
            ConnectCB(3, 1, 5);
            ConnectCB(4, 6, 2);

            ConnectCT(1, 1, 3);
            ConnectCT(2, 4, 2);
            ConnectCT(3, 1, 5);
            ConnectCT(4, 6, 2);

            ConnectVT(1, 3);
            ConnectVT(2, 4);
            ConnectVT(3, 5);
            ConnectVT(4, 6);

            ConnectSingleLine(1, 3, 4, true);
            ConnectSingleLine(2, 5, 6, true);
        }

        public override bool HasVTs()
        {
            return true;
        }

        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation> { EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Line1, EFaultLocation.Line2 };
        }

        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
        }

        /// <summary>
        /// Bus faults sit at the ends of line 1 (bus 2 at 100 percent); Line2 faults on line 2.
        /// </summary>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
        {
            FaultTuple oInfo = new FaultTuple(3, 4, iFaultLocation_Percent);
            switch (iELocation)
            {
                case EFaultLocation.Bus2:
                    oInfo.m_FaultLocation = 100.0;
                    break;
                case EFaultLocation.Line2:
                    oInfo.m_FaultFromBus = 5;
                    oInfo.m_FaultToBus = 6;
                    break;
            }
            return oInfo;
        }
    }
}
