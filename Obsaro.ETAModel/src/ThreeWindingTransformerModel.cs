using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
 /// <summary>
 ///   This is the model for a simple 3-bus transmission system
 ///   with a 3-Winding Transformer
 ///   _________   ________    ________  ___________
 ///   |1		    |      |2		 |    |TW1     2|
 ///   Bus A-------|CB/Z1 |------|CB/Z2 | |        |------Bus B
 ///   (400kV)    1CB  |        1CB |		|______/ |    (110kV)
 ///   _______    ________       |        |  | |
 ///   |G3       |	   |								|CB/Z3   |
 ///   |         |	  |								|      	  |				
 ///   Bus C__________          |	   3|_________| 
 ///   (15kV)	1CB
 ///   
 ///   Labels default to:
 ///   A               A             B          3-winding xformer
 ///   1               2             3          1
 /// </summary>
 public class ThreeWindingTransformerModel : PowerSystemModelBase
 {
  #region ThreeWindingTransformerModel

  /// <summary>
  ///   Initializes the constructor
  /// </summary>
  private void InitModel()
  {
   // There are three relay positions, one per transformer winding side.
   m_iRelayLocations = 3;
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  public ThreeWindingTransformerModel()
  {
   InitModel();
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  /// <param name="cBusLabels">Bus Labels</param>
  /// <param name="cNonBusLabels">Non Bus Labels</param>
  public ThreeWindingTransformerModel(IList<string> cBusLabels, IList<string> cNonBusLabels)
   : base(cNonBusLabels)
  {
   InitModel();
   PowerModelBus oBus;
   oBus = new PowerModelBus(1, 400.0, cBusLabels[0]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(2, 110.0, cBusLabels[1]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(3, 15.0, cBusLabels[2]);
   Buses.Add(oBus);

   PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
   // Source 2 on the 110 kV bus has a negative schedule of -0.8 and both Q limits at zero, so it
   // acts as a fixed real load with no reactive output.
   oSource.Pscheduleg.CurrentValue = -0.8;
   oSource.Qmin.CurrentValue = 0.0;
   oSource.Qmax.CurrentValue = 0.0;
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
   Sources.Add(oSource);

   DefineCBs(eCircuitBreaker.Closed3PoleStatic);

   PowerModel3Xformer oXFmr = PowerModel3Xformer.Create(1, e3Xfmr.THREE, LocalizedStrings.SR.DefaultTransformerLabel(1));
   ThreeXformers.Add(oXFmr);

   // The default fault spans dummy buses 4 and 5, the 400 kV and 110 kV winding terminals.
   PowerModelConstFault oFault = PowerModelConstFault.Create(4, 5, EFaultPhases.ABC);
   oFault.FaultResNeutralGround.CurrentValue = 0.0;
   Faults.Add(oFault);

   // This assumes the base constructor already created at least one test point; TestPoints[0]
   // throws if the list is empty.
   TestPoints[0].Location = EFaultLocation.Winding1;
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
   // Dummy buses 4, 5 and 6 are the winding-side terminals of buses 1, 2 and 3, each at its own
   // bus voltage.
   oBus = new PowerModelBus(4, 1, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(5, 2, 110.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(6, 3, 15.0);
   DummyBuses.Add(oBus);
  }

  /// <summary>
  ///   Setup the connections
  /// </summary>
  protected override void SetupConnections()
  {
   ConnectSource(1, 1);
   ConnectSource(2, 2);
   ConnectSource(3, 3);

   // CB connections
   ConnectCB(1, 1, 4);
   ConnectCB(2, 2, 5);
   ConnectCB(3, 3, 6);

   // CT connections
   ConnectCT(1, 1, 4);
   ConnectCT(2, 2, 5);
   ConnectCT(3, 3, 6);

   // VT connections
   ConnectVT(1, 4);
   ConnectVT(2, 5);
   ConnectVT(3, 6);

   //Three transformer 
   ConnectThreeXformer(1, 4, 5, 6);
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
   return new List<EFaultLocation> { EFaultLocation.Winding1, EFaultLocation.Winding2, EFaultLocation.Winding3 };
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
   // Each winding maps to a pair of buses in cyclic order, 4 to 5, 5 to 6 and 6 to 4, so the
   // percent is measured from that winding's own terminal.
   switch (iELocation)
   {
    case EFaultLocation.Bus1:
    case EFaultLocation.Winding1:
     retval.m_FaultFromBus = 4;
     retval.m_FaultToBus = 5;
     break;
    case EFaultLocation.Bus2:
    case EFaultLocation.Winding2:
     retval.m_FaultFromBus = 5;
     retval.m_FaultToBus = 6;
     break;
    case EFaultLocation.Bus3:
    case EFaultLocation.Winding3:
     retval.m_FaultFromBus = 6;
     retval.m_FaultToBus = 4;
     break;
   }
   return retval;
  }

  #endregion
 }
}
