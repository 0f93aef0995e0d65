using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Obsaro.Infrastructure;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /*
     * Structure to save off fault stuff.
     */
    internal struct FaultTuple
    {
        internal int m_FaultFromBus;
        internal int m_FaultToBus;
        internal double m_FaultLocation;
        internal FaultTuple(int iFaultFromBus, int iFaultToBus, double iFaultLocation)
        {
            m_FaultFromBus = iFaultFromBus;
            m_FaultToBus = iFaultToBus;
            m_FaultLocation = iFaultLocation;
        }
    }

    /*
     * Used to create connections later on.
     */
    internal struct OneBusConnection
    {
        internal int m_FromBus;
        internal OneBusConnection(int iFromBus)
        {
            m_FromBus = iFromBus;
        }
    }

    internal struct TwoBusConnection
    {
        internal int m_FromBus;
        internal int m_ToBus;
        internal TwoBusConnection(int iFromBus, int iToBus)
        {
            m_FromBus = iFromBus;
            m_ToBus = iToBus;
        }
    }

    internal struct ThreeBusConnection
    {
        internal int m_FromBus;
        internal int m_ToBus;
        internal int m_TerBus;
        internal ThreeBusConnection(int iFromBus, int iToBus, int iTerBus)
        {
            m_FromBus = iFromBus;
            m_ToBus = iToBus;
            m_TerBus = iTerBus;
        }
    }

    internal struct FourBusConnection
    {
        internal int m_FromBus1;
        internal int m_ToBus1;
        internal int m_FromBus2;
        internal int m_ToBus2;
        internal FourBusConnection(int iFromBus1, int iToBus1, int iFromBus2, int iToBus2)
        {
            m_FromBus1 = iFromBus1;
            m_ToBus1 = iToBus1;
            m_FromBus2 = iFromBus2;
            m_ToBus2 = iToBus2;
        }
    }

    /// <summary>
    /// This model is a simple 3 bus with a single line between buses 
    /// 1 and 2, and a three terminal line with a tap connecting buses 1, 2 and 3.  We will have
    /// 5 current transformers and 5 voltage transformers for use.
    /// </summary>
    public class TwoBusParallelLineWithTapModel : PowerSystemModelBase
    {
        /// <summary>
        /// This method does the model initialization, as with all the ctors.
        /// </summary>
        private void InitModel()
        {
            // This must equal the number of CT/VT pairs connected in SetupConnections.
            m_iRelayLocations = 5;//number of specific relay locations we have in this model
        }
        public TwoBusParallelLineWithTapModel()
            : base()
        {
            InitModel();
        }
        /// <summary>
        /// The label lists need at least 3 bus labels and 2 line labels, or indexing throws.
        /// </summary>
        public TwoBusParallelLineWithTapModel(IList<string> cBusLabels, IList<string> cNonBusLabels, IList<string> cLineLabels)
            : base(cNonBusLabels)
        {
            InitModel();
            //create the buses.
            PowerModelBus bus;
            bus = new PowerModelBus(1, 130.0, cBusLabels[0]);
            Buses.Add(bus);
            bus = new PowerModelBus(2, 130.0, cBusLabels[1]);
            Buses.Add(bus);
            bus = new PowerModelBus(3, 130.0, cBusLabels[2]);
            Buses.Add(bus);

            PowerModelSource source;
            source = PowerModelSource.Create(1, eSource.S1, Obsaro.ETAModel.LocalizedStrings.SR.DefaultSourceLabel(1));
            Sources.Add(source);
            source = PowerModelSource.Create(2, eSource.S1, Obsaro.ETAModel.LocalizedStrings.SR.DefaultSourceLabel(2));
            // Sources 2 and 3 draw 0.8 of real power with no reactive range, leaving source 1 to
            // supply the system.
            source.Pscheduleg.CurrentValue = -0.8;
            source.Qmin.CurrentValue = 0;
            source.Qmax.CurrentValue = 0;
            Sources.Add(source);
            source = PowerModelSource.Create(3, eSource.S1, Obsaro.ETAModel.LocalizedStrings.SR.DefaultSourceLabel(3));
            source.Pscheduleg.CurrentValue = -0.8;
            source.Qmin.CurrentValue = 0;
            source.Qmax.CurrentValue = 0;
            Sources.Add(source);

            //define the CBs now that the source/bus numbers have been setup.
            DefineCBs(eCircuitBreaker.Closed3PoleStatic);

            PowerModelSingleTransLine singleLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
            AddSingleLine(singleLine);
            PowerModelThreeTerminalLine termLine = PowerModelThreeTerminalLine.Create(1, e3TerminalLine.TAP1, cLineLabels[1]);
            AddLineWithTap(termLine);

            PowerModelConstFault fault;
            // Fault buses 4 and 5 only exist once SetupDummyBuses has run; they are the ends of
            // the single line.
            fault = PowerModelConstFault.Create(4, 5, EFaultPhases.AN);//between the two dummy busses connected by the single line.
            fault.FaultResNeutralGround.CurrentValue = 0.0;//make it a bolted fault.
            Faults.Add(fault);
        }

        protected override void SetupDummyBuses()
        {
            PowerModelBus bus;
            //dummy busses normally go right after their actual busses.  Extra ones go right after
            //  whatever bus corresponds to them "before" their dummy index number.
            bus = new PowerModelBus(4, 1, 130);
            DummyBuses.Add(bus);//singleLine left
            bus = new PowerModelBus(5, 2, 130);
            DummyBuses.Add(bus);//singleLine right
            // Dummy buses 6, 7 and 8 are the three terminals of the tapped line, on buses 1, 2 and
            // 3.
            bus = new PowerModelBus(6, 1, 130);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(7, 2, 130);
            DummyBuses.Add(bus);
            bus = new PowerModelBus(8, 3, 130);//on top of bus 3.
            DummyBuses.Add(bus);
        }


        #region Connections - have to do these AFTER dummy busses not source dummy busses as is true for non-series types.
        protected override void SetupConnections()
        {
            ConnectSource(1, 1);
            ConnectSource(2, 2);
            ConnectSource(3, 3);
            // Each breaker and CT joins a real bus to its dummy bus, with the same pair for the
            // breaker and CT of one relay location, so locations 1 to 5 line up with
            // m_iRelayLocations.
            ConnectCB(1, 1, 4);
            // For the far-end terminals the dummy bus comes first (5 to 2, 7 to 2), so the CT
            // faces toward the line from that end.
            ConnectCB(2, 5, 2);
            ConnectCB(3, 1, 6);
            ConnectCB(4, 7, 2);
            ConnectCB(5, 3, 8);
            ConnectCT(1, 1, 4);
            ConnectCT(2, 5, 2);
            ConnectCT(3, 1, 6);
            ConnectCT(4, 7, 2);
            ConnectCT(5, 3, 8);
            // VTs read the dummy bus voltage at each relay location, giving 5 VTs to match 5 CTs.
            ConnectVT(1, 4);
            ConnectVT(2, 5);
            ConnectVT(3, 6);
            ConnectVT(4, 7);
            ConnectVT(5, 8);
            ConnectSingleLine(1, 4, 5, true);
            ConnectThreeTermLine(1, 6, 7, 8);
        }
        #endregion Connections

        #region antiquated.
        public override Boolean HasVTs()
        {
            return true;
        }

        public override List<EFaultLocation> GetValidFaultLocations()
        {
            return new List<EFaultLocation>() {  EFaultLocation.Bus1, EFaultLocation.Bus2,EFaultLocation.Bus3,
                                                 EFaultLocation.Line1, EFaultLocation.Line2, EFaultLocation.LineTap };
        }

        public override ECT GetDefaultCTType()
        {
            return ECT.CT1;
        }


        #region Fault memory model
        /// <summary>
        /// Given a point on the line in question and where it's supposed to go,
        /// figure out the actual bus connections needed for the model will be.
        /// </summary>
        /// <param name="iELocation">One of the elements we know about (see switch statement)</param>
        /// <param name="iFaultLocation_Percent">Percentage - from 0 to 100</param>
        /// <returns></returns>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
        {
            // Fields not set by the switch keep their default of zero; the location argument is
            // kept as given, with no range check on 0 to 100.
            FaultTuple FaultData = new FaultTuple();
            //now we need to find the actual bus numbers from the dummy bus test point locations.
            FaultData.m_FaultLocation = iFaultLocation_Percent;
            // Every case maps to a pair of dummy buses, never to a real bus, so faults always sit
            // on a line section between the breaker/CT points.
            switch (iELocation)
            {
                // Bus1 and Line1 share the 4-to-5 section; for a bus 1 fault the caller passes 0
                // to land on the bus 1 end.
                case EFaultLocation.Bus1:
                case EFaultLocation.Line1:
                    FaultData.m_FaultFromBus = 4;
                    FaultData.m_FaultToBus = 5;
                    break;
                // A bus 2 fault is modelled as a fault at the far (100%) end of the single line
                // from dummy bus 4 to 5, which ignores the caller's percentage.
                case EFaultLocation.Bus2:
                    FaultData.m_FaultFromBus = 4;
                    FaultData.m_FaultToBus = 5;
                    FaultData.m_FaultLocation = 100;
                    break;
                case EFaultLocation.Line2:
                    FaultData.m_FaultFromBus = 6;
                    FaultData.m_FaultToBus = 7;
                    break;
                // Bus3 and LineTap both measure from dummy bus 8 (bus 3 side) toward 7, so a Bus3
                // fault needs a location of 0.
                case EFaultLocation.Bus3:
                case EFaultLocation.LineTap:
                    FaultData.m_FaultFromBus = 8;
                    FaultData.m_FaultToBus = 7;
                    break;
                // Tap is not in GetValidFaultLocations but is still mapped, as the 100% end of the
                // 8-to-7 branch.
                case EFaultLocation.Tap:
                    FaultData.m_FaultFromBus = 8;
                    FaultData.m_FaultToBus = 7;
                    FaultData.m_FaultLocation = 100;
                    break;
                // Unknown locations fall back to the single line so a valid bus pair is always
                // returned.
                default:
                    FaultData.m_FaultFromBus = 4;
                    FaultData.m_FaultToBus = 5;
                    break;
            }
            return FaultData;
        }
        #endregion
        #endregion antiquated
    }

}
