/*
 * Builds a fixed network with a 15 kV bus 1 and a 400 kV bus 2, each with a source and a load,
 * joined by two parallel transformer paths with a breaker on each side, magnetizing branches on
 * the 400 kV side of each transformer and a timed fault across transformer 2. The constructor
 * creates the components, SetupDummyBuses adds dummy buses 3 to 6, and SetupConnections wires
 * components by those numbers. No fault locations are offered, and test-point translation only
 * carries the percent through.
 */
using System.Collections.Generic;
using Obsaro.ETAModel.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
    ///<summary>
    ///TwoBusMagneticInrushPOCModel is a power system model 
    ///whose Model option is "2B Magnetic Inrush POC". 
    ///It is derived from the abstract base class PowerSystemModelBase.
    ///</summary>
    public class TwoBusMagneticInrushPOCModel : PowerSystemModelBase
    {
        #region Constructors

        private void InitModel()
        {
            // Four matches the breakers, CTs and VTs at RelayA to RelayD.
            m_iRelayLocations = 4;
        }

        public TwoBusMagneticInrushPOCModel() :
            base()
        {
            InitModel();
        }

        /// <summary>
        /// cBusLabels needs at least two entries, since both are indexed directly.
        /// </summary>
        public TwoBusMagneticInrushPOCModel(IList<string> cBusLabels, IList<string> cNonBusLabels) :
            base(cNonBusLabels)
        {
            InitModel();

            //"Feeder bus",
            //"Main bus",
            PowerModelBus oBus = new PowerModelBus(1, 15, cBusLabels[0]);
            Buses.Add(oBus);

            oBus = new PowerModelBus(2, 400, cBusLabels[1]);
            Buses.Add(oBus);

            // Feeder source
            PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, SR.DefaultSourceLabel(1));

            Sources.Add(oSource);

            // Sub B source
            oSource = PowerModelSource.Create(2, eSource.S1, SR.DefaultSourceLabel(2));
            oSource.Pscheduleg.CurrentValue = -0.8;
            oSource.Qmin.CurrentValue = oSource.Qmax.CurrentValue = 0;

            Sources.Add(oSource);

            //"Feeder load",
            //"Plant load"
            PowerModelLoad oLoad = PowerModelLoad.Create(1, eLoad.MI1, SR.DefaultLoadLabel(1));
            Loads.Add(oLoad);

            oLoad = PowerModelLoad.Create(2, eLoad.MI2, SR.DefaultLoadLabel(2));
            Loads.Add(oLoad);

            // breaker to long transmission line
            Switch = PowerModelSwitch.Create(eSwitch.SW3);
            Switch.ResOpen.CurrentValue = 10000000.0;

            // By SetupConnections, CB1 and CB3 sit on the 15 kV side of the two paths and start
            // Closed3PoleStatic, while CB2 and CB4 on the 400 kV side start Open3PoleDynamic.
            PowerModelCircuitBreaker oCB1 = PowerModelCircuitBreaker.Create(1, eCircuitBreaker.Closed3PoleStatic);
            oCB1.Location = EMeasurementPoint.RelayA;
            CBs.Add(oCB1);

            PowerModelCircuitBreaker oCB2 = PowerModelCircuitBreaker.Create(2, eCircuitBreaker.Open3PoleDynamic);
            oCB2.Location = EMeasurementPoint.RelayB;
            CBs.Add(oCB2);

            PowerModelCircuitBreaker oCB3 = PowerModelCircuitBreaker.Create(3, eCircuitBreaker.Closed3PoleStatic);
            oCB3.Location = EMeasurementPoint.RelayC;
            CBs.Add(oCB3);

            PowerModelCircuitBreaker oCB4 = PowerModelCircuitBreaker.Create(4, eCircuitBreaker.Open3PoleDynamic);
            oCB4.Location = EMeasurementPoint.RelayD;
            CBs.Add(oCB4);

            //Plant BUS, brekers lines a and b
            PowerModelCT oCT = PowerModelCT.Create(EMeasurementPoint.RelayA, ECT.MI, "CT 1");
            oCT.Prim_kV.CurrentValue = 2660;
            oCT.OpStatus.CurrentValue = true;
            oCT.Preview.CurrentValue = true;
            CTs.Add(oCT);

            //CT2   Transformer Plant SIDE
            oCT = PowerModelCT.Create(EMeasurementPoint.RelayB, ECT.MI, "CT 2");
            oCT.OpStatus.CurrentValue = true;
            oCT.Preview.CurrentValue = true;
            CTs.Add(oCT);

            //CT3 Feeder BUS,  Breakers lines c and  d
            oCT = PowerModelCT.Create(EMeasurementPoint.RelayC, ECT.MI, "CT 3");
            oCT.Prim_kV.CurrentValue = 2660;
            CTs.Add(oCT);

            //CT4 transformer feeder side
            oCT = PowerModelCT.Create(EMeasurementPoint.RelayD, ECT.MI, "CT 4");
            CTs.Add(oCT);
           

            PowerModel2Xformer oTwoWindingTransformerA = PowerModel2Xformer.Create(1, e2Xfmr.MI, SR.DefaultTransformerLabel(1));
            TwoXformers.Add(oTwoWindingTransformerA);

            PowerModel2Xformer oTwoWindingTransformerB = PowerModel2Xformer.Create(2, e2Xfmr.MI, SR.DefaultTransformerLabel(2));
            TwoXformers.Add(oTwoWindingTransformerB);


            //“(Vb = 1, Qa = 131 kVar, Qb = -65.5 kVar, Qc = -65.5 kVar).”
            PowerModelMagBranch oMagBranch = PowerModelMagBranch.Create(1, eMagBranch.MB1, SR.DefaultMagBranchLabel(1));
            MagBranches.Add(oMagBranch);

            oMagBranch = PowerModelMagBranch.Create(2, eMagBranch.MB1, SR.DefaultMagBranchLabel(2));
            oMagBranch.Qa.CurrentValue = 0.00158;
            oMagBranch.Qb.CurrentValue = -0.00079;
            oMagBranch.Qc.CurrentValue = -0.00079;

            MagBranches.Add(oMagBranch);

            //"...was defined at 1.5 s, with a duration of 2 s."
            PowerModelConstFault oFault = PowerModelConstFault.Create(5, 6, EFaultPhases.ABCG);
            oFault.FaultResNeutralGround.CurrentValue = 0;

            oFault.PreFaultTime.CurrentValue = 1.5;
            oFault.FaultDuration.CurrentValue = 2;


            Faults.Add(oFault);


        }

        #endregion

        #region Interface Semantics

        protected override void SetupDummyBuses()
        {
            //BusPlant dummy buses
            PowerModelBus oBus = new PowerModelBus(3, 1, 15);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(4, 2, 400);
            DummyBuses.Add(oBus);
            //BusMain dummy buses
            oBus = new PowerModelBus(5, 1, 15);
            DummyBuses.Add(oBus);
            oBus = new PowerModelBus(6, 2, 400);
            DummyBuses.Add(oBus);
        }

        protected override void SetupConnections()
        {

            // Each path runs bus 1, breaker, 15 kV dummy, transformer, 400 kV dummy, breaker, bus
            // 2: path 1 through CB1, 3, transformer 1, 4, CB2 and path 2 through CB3, 5,
            // transformer 2, 6, CB4, with a CT beside each breaker and a VT on each dummy.
            ConnectSource(1, 1);
            ConnectSource(2, 2);
            ConnectLoad(1, 1);
            ConnectLoad(2, 2);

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

            ConnectTwoXformer(1, 3, 4);
            ConnectTwoXformer(2, 5, 6);

            ConnectMagBranch(1, 4); //the plant sideof the transf.
            ConnectMagBranch(2, 6);   //the feeder side of the transf.

        }

        public override bool HasVTs()
        {
            return true; //this relay uses VTs
        }

        public override List<EFaultLocation> GetValidFaultLocations()
        {
            // The empty list offers no fault location for test points; the only fault is the one
            // built in the constructor.
            return new List<EFaultLocation>();
        }

        public override ECT GetDefaultCTType()
        {
            return ECT.MI;
        }

        internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation,
            double iFaultLocation_Percent)
        {
            // Only the percent is copied; the from and to buses stay at FaultTuple's defaults,
            // since no location maps to a bus pair here.
            FaultTuple oFaultInfo = new FaultTuple();

            oFaultInfo.m_FaultLocation = iFaultLocation_Percent;
            return oFaultInfo;
        }
        #endregion

    }
}
