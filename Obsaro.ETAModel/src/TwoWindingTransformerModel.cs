using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
 /// <summary>
 ///   This is the model for a simple 2-bus transmission system
 ///   with a Transformer
 ///   _________   ______________
 ///   |1		    |	   |2
 ///   Bus A-------|CB1/CT 1 |-------Bus B
 ///   (400kV)    889SW	 |	 		(15kV)
 ///   _______                  |  
 ///   |G1       |				          |
 ///   |	        |                  |	
 ///   Bus C_____________________|
 ///   (15kV)	889SW
 /// 
 ///   Default Labels:
 ///   A               A             Two winding xformer
 ///   1               2             1
 /// </summary>
 public class TwoWindingTransformerModel : PowerSystemModelBase
 {
  #region TwoWindingTransformerModel

  /// <summary>
  ///   Initializes the constructor
  /// </summary>
  private void InitModel()
  {
   // Two relay positions, one on each side of the transformer.
   m_iRelayLocations = 2;
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  public TwoWindingTransformerModel()
  {
   InitModel();
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  /// <param name="cBusLabels">Bus Labels</param>
  /// <param name="cNonBusLabels">Non Bus Labels</param>
  public TwoWindingTransformerModel(IList<string> cBusLabels, IList<string> cNonBusLabels)
   : base(cNonBusLabels)
  {
   InitModel();
   PowerModelBus oBus;
   oBus = new PowerModelBus(1, 400.0, cBusLabels[0]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(2, 15.0, cBusLabels[1]);
   Buses.Add(oBus);

   PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
   // Source 2 on the 15 kV bus is a fixed real load of -0.8 with zero reactive limits, the same as
   // in the three-winding model.
   oSource.Pscheduleg.CurrentValue = -0.8;
   oSource.Qmin.CurrentValue = 0.0;
   oSource.Qmax.CurrentValue = 0.0;
   Sources.Add(oSource);

   DefineCBs(eCircuitBreaker.Closed3PoleStatic);

   PowerModel2Xformer oXFmr = PowerModel2Xformer.Create(1, e2Xfmr.TWO, LocalizedStrings.SR.DefaultTransformerLabel(1));
   TwoXformers.Add(oXFmr);

   // The fault spans dummy buses 4 and 3, measured from the 15 kV side, which matches the Winding2
   // mapping below.
   PowerModelConstFault oFault = PowerModelConstFault.Create(4, 3, EFaultPhases.ABC);
   oFault.FaultResNeutralGround.CurrentValue = 0.0;
   Faults.Add(oFault);

   // TestPoints[0] must already exist from the base constructor.
   TestPoints[0].Location = EFaultLocation.Winding2;
   TestPoints[0].FaultLocation_Percent.CurrentValue = 0.0;
  }

  #endregion

  #region PowerSystemModelBase Methods

  /// <summary>
  ///   Setup the dummy buses
  /// </summary>
  protected override void SetupDummyBuses()
  {
   PowerModelBus oBus;
   // Dummy bus 3 belongs to bus 1 at 400 kV, and dummy bus 4 to bus 2 at 15 kV.
   oBus = new PowerModelBus(3, 1, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(4, 2, 15.0);
   DummyBuses.Add(oBus);
  }

  /// <summary>
  ///   Setup the connections
  /// </summary>
  protected override void SetupConnections()
  {
   ConnectSource(1, 1);
   ConnectSource(2, 2);

   // CB connections
   ConnectCB(1, 1, 3);
   // Breaker 2 is listed with the dummy bus first, so it is oriented from the transformer toward
   // bus 2.
   ConnectCB(2, 4, 2);

   // CT connections
   ConnectCT(1, 1, 3);
   ConnectCT(2, 4, 2);

   // VT connections
   ConnectVT(1, 3);
   ConnectVT(2, 4);

   //Two transformer 
   ConnectTwoXformer(1, 3, 4);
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
  ///   Gets the model's valid fault locations
  /// </summary>
  /// <returns>the model's valid fault locations</returns>
  public override List<EFaultLocation> GetValidFaultLocations()
  {
   return new List<EFaultLocation> { EFaultLocation.Winding1, EFaultLocation.Winding2 };
  }

  /// <summary>
  ///   Gets the model's default Current Transformer type
  /// </summary>
  /// <returns>the model's default Current Transformer type</returns>
  public override ECT GetDefaultCTType()
  {
   return ECT.MI;
  }

  /// <summary>
  ///   Convert a fault point description to EtaModel.FaultInfo
  /// </summary>
  /// <param name="iELocation">Fault Location's Measurement Point</param>
  /// <param name="iFaultLocation_Percent">Percent from iELocation</param>
  /// <returns></returns>
  internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
  {
   FaultTuple retval = new FaultTuple { m_FaultLocation = iFaultLocation_Percent };
   // Both windings use the same two buses in opposite directions, so the percent is measured from
   // the named winding's end.
   switch (iELocation)
   {
    case EFaultLocation.Bus1:
    case EFaultLocation.Winding1:
     retval.m_FaultFromBus = 3;
     retval.m_FaultToBus = 4;
     break;
    case EFaultLocation.Bus2:
    case EFaultLocation.Winding2:
     retval.m_FaultFromBus = 4;
     retval.m_FaultToBus = 3;
     break;
   }
   return retval;
  }

  #endregion
 }
}
