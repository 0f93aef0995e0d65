using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
 /// <summary>
 ///   This is the model for a simple 3-bus transmission system with a synchronous generator and a transmission line
 ///   ___________   _____         _____________	   _____
 ///   |1          |     |       3|	       3Z0|      |     |
 ///   Bus A---------|CB/Z3|--\   |         /| |\    \---|CB/Z3|--------Bus B
 ///   (400kV)    889SW |CT1							|CT3		|	Exp889CSW	(400kV)  
 ///   _____         _____   _____---| | |------\_____  _____|
 ///   |GEN3|             /	 |    CB/Z3       889SW     |
 ///   _____            /       |
 ///   Bus C ___      /     CB/Z3    |
 ///   |SW|\___/ |SW | --- | | | | |----|_____/|         -----
 ///   ft. cap.  (120kV)   889SW 1   |             /  3       ---   2
 ///   _____           ----CT2  |        /       X|      ---  X|
 ///   VT1  /  VT2           /----CB/Z3                  Single Line
 ///
 ///  Labels default to:
 ///
 ///         A         A         Line      Line        Line      Generator  K Factor Curve
 ///         1         2         1         2           3         1          1
 /// </summary>
 public class SyncGenerator1LineModel : PowerSystemModelBase
 {
  #region SyncGenerator1LineModel

  /// <summary>
  ///   Initializes the constructor
  /// </summary>
  private void InitModel()
  {
   // Four breaker, CT and VT positions are wired in SetupConnections, matching this count.
   m_iRelayLocations = 4;
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  public SyncGenerator1LineModel()
  {
   InitModel();
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  /// <param name="cBusLabels">Bus Labels</param>
  /// <param name="cLineLabels">Line Labels</param>
  /// <param name="cNonBusLabels">Non Bus Labels</param>
  public SyncGenerator1LineModel(IList<string> cBusLabels, IList<string> cLineLabels, IList<string> cNonBusLabels)
   : base(cNonBusLabels)
  {
   InitModel();
   PowerModelBus oBus;
   // Bus labels are read by index, so cBusLabels needs at least three entries; bus 3 is the 120 kV
   // generator bus.
   oBus = new PowerModelBus(1, 400.0, cBusLabels[0]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(2, 400.0, cBusLabels[1]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(3, 120.0, cBusLabels[2]);
   Buses.Add(oBus);

   PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
   Sources.Add(oSource);

   Switch = PowerModelSwitch.Create(eSwitch.SW3);

   DefineCBs(eCircuitBreaker.Closed3PoleStatic);

   PowerModelSynchronousGenerator oGenerator = PowerModelSynchronousGenerator.Create(1, eSyncGenerator.GEN1, "Generator1");
   SyncGenerators.Add(oGenerator);

   // cLineLabels[0] is required; the single line later joins dummy buses 7 and 6.
   PowerModelSingleTransLine oLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine2, cLineLabels[0]);
   oLine.Length_km = 100;
   AddSingleLine(oLine);

   PowerModel2Xformer oXFmr = PowerModel2Xformer.Create(1, e2Xfmr.TWO, LocalizedStrings.SR.DefaultTransformerLabel(1));
   TwoXformers.Add(oXFmr);

   // The constant fault is placed between dummy buses 4 and 5, the two sides of the transformer,
   // with zero neutral resistance.
   PowerModelConstFault oFault = PowerModelConstFault.Create(4, 5, EFaultPhases.ABC);
   oFault.FaultResNeutralGround.CurrentValue = 0.0;
   Faults.Add(oFault);
  }

  #endregion

  #region PowerSystemModelBase Methods

  /// <summary>
  ///   Setup the dummy buses
  /// </summary>
  protected override void SetupDummyBuses()
  {
   PowerModelBus oBus;
   // Dummy buses 4 to 7 sit behind the breakers; the second argument names the real bus each one
   // belongs to, so 4 is bus 3 and 5 and 6 are bus 2.
   oBus = new PowerModelBus(4, 3, 120.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(5, 2, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(6, 2, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(7, 1, 400.0);
   DummyBuses.Add(oBus);
  }

  /// <summary>
  ///   Setup the connections
  /// </summary>
  protected override void SetupConnections()
  {
   // Source 1 feeds bus 1 and the generator feeds bus 3, the 120 kV side of the transformer.
   ConnectSource(1, 1);		// Bus 1 
   ConnectSyncGenerator(1, 3);	// Bus 3

   // CB connections
   ConnectCB(1, 3, 4);
   // Breaker 2 runs from dummy bus 5 to bus 2, so it sits between the transformer high side and
   // bus 2.
   ConnectCB(2, 5, 2);
   ConnectCB(3, 2, 6);
   ConnectCB(4, 7, 1);

   // CT connections
   ConnectCT(1, 3, 4);
   ConnectCT(2, 5, 2);
   ConnectCT(3, 2, 6);
   ConnectCT(4, 7, 1);

   // VT connections
   ConnectVT(1, 4);
   ConnectVT(2, 5);
   ConnectVT(3, 6);
   ConnectVT(4, 7);

   //Two transformer ties the high to generator bus
   ConnectTwoXformer(1, 5, 4);

   //Single lines connect buses 1 and 2
   ConnectSingleLine(1, 7, 6, true);
  }

  /// <summary>
  ///   Has VTs
  /// </summary>
  /// <returns>true if the model contains voltage related elements (LPVTs, CVTs, etc)</returns>
  public override bool HasVTs()
  {
   return true;
  }

  /// <summary>
  ///   Gets the model's default Current Transformer type
  /// </summary>
  /// <returns>the model's default Current Transformer type</returns>
  public override ECT GetDefaultCTType()
  {
   return ECT.CT2;
  }

  /// <summary>
  ///   Gets the model's valid fault locations
  /// </summary>
  /// <returns>the model's valid fault locations</returns>
  public override List<EFaultLocation> GetValidFaultLocations()
  {
   return new List<EFaultLocation>
          {
           EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Bus3, EFaultLocation.Line1, EFaultLocation.Winding1, EFaultLocation.Winding2
          };
  }

  /// <summary>
  ///   Convert a fault point description to EtaModel.FaultInfo
  /// </summary>
  /// <param name="iELocation">Fault Location's Measurement Point</param>
  /// <param name="iFaultLocation_Percent">Percent from iELocation</param>
  /// <returns></returns>
  internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
  {
   // A location with no case keeps the default from and to buses and only carries the percent.
   FaultTuple retval = new FaultTuple { m_FaultLocation = iFaultLocation_Percent };
   switch (iELocation)
   {
    case EFaultLocation.Bus1:
    // Bus1 is treated as a line fault from the bus 1 end, so the percent is measured from dummy
    // bus 7.
    case EFaultLocation.Line1:
     retval.m_FaultFromBus = 7;
     retval.m_FaultToBus = 6;
     break;
    case EFaultLocation.Bus2:
     retval.m_FaultFromBus = 7;
     retval.m_FaultToBus = 6;
     // Bus2 is modelled as a line fault at the far end, so the caller's percent is overridden with
     // 100.
     retval.m_FaultLocation = 100.0;
     break;
    case EFaultLocation.Winding1:
     retval.m_FaultFromBus = 5;
     retval.m_FaultToBus = 4;
     break;
    case EFaultLocation.Bus3:
    case EFaultLocation.Winding2:
     // Bus3 and Winding2 reverse the transformer direction and measure from the 120 kV side.
     retval.m_FaultFromBus = 4;
     retval.m_FaultToBus = 5;
     break;
   }
   return retval;
  }

  /// <summary>
  ///   Initialize the instrument tranformers
  /// </summary>
  /// <param name="cNonBusLabels">Non-bus Labels</param>
  protected override void InitializeInstrumentTransformers(IList<string> cNonBusLabels)
  {
   const EMeasurementPoint iELocation = EMeasurementPoint.RelayC;
   // Instrument transformers use the third non-bus label, so cNonBusLabels needs at least three
   // entries.
   string iSubstatioName = cNonBusLabels[2];
   PowerModelCT oCT = PowerModelCT.Create(iELocation, GetDefaultCTType(), LocalizedStrings.SR.DefaultCTLabel(iSubstatioName));
   CTs.Add(oCT);
   // HasVTs is always true here, so the CVT branch runs only if a subclass overrides it.
   if (HasVTs())
   {
    PowerModelVT oVT = PowerModelVT.Create(iELocation, GetDefaultVTType(), LocalizedStrings.SR.DefaultVTLabel(iSubstatioName));
    VTs.Add(oVT);
   }
   else
   {
    PowerModelCVT oCVT = PowerModelCVT.Create(iELocation, GetDefaultCVTType(), LocalizedStrings.SR.DefaultCVTLabel(iSubstatioName));
    CVTs.Add(oCVT);
   }
  }

  /// <summary>
  ///   Initialize default coordination study transmission line test points
  /// </summary>
  protected override void InitializeTransmissionLineTestPoints()
  {
   TransmissionLineTestPoint tp = new TransmissionLineTestPoint();
   tp.Location = EFaultLocation.Line1;
   // The default test point sits at the line midpoint, with no breaker position tied to it.
   tp.FaultLocation_Percent.CurrentValue = 50.0;
   tp.Label = LocalizedStrings.SR.DefaultTestPointLabel(TestPoints.Count + 1);
   tp.Enabled.CurrentValue = true;
   tp.BreakerPosition = EMeasurementPoint.Undefined;
   TestPoints.Add(tp);
   // The first test point becomes the current one, whatever was there before.
   CurrentTestPointIndex = 0;
  }

  #endregion
 }
}
