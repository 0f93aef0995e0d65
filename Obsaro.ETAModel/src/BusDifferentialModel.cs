using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.ETAModel
{
 /// <summary>
 ///   This is the model for a simple 6-bus differential system
 ///   with SingleLines used to represent 6 of the 7 buses in the system.
 ///   ___________   _________
 ///   |1          |	       | 8
 ///   Bus 1---------|CB/Z1     | ___/|___
 ///   (400kV)    889SW	      |/        | 7 400kV
 ///   _____________  _|_|_
 ///   | |_|_|_
 ///   _____     _____     _____      _____     _____     _____
 ///   |9    |   |10   |   |11   |    |12   |   |13   |   |14   |
 ///   Line 1--CB1R---Bus 9   Line 2--Bus10   Line 3--Bus11   Line 4--Bus12  Line5---Bus13   Line6---Bus14--CB1R----Line 6
 ///   _____-   _____-   _____-    _____-   _____-    _____-
 ///   CB1R     CB1R      CB1R      CB1R      CB1R      CB1R
 ///
 /// </summary>
 public class BusDifferentialModel : PowerSystemModelBase
 {
  #region BusDifferentialModel

  /// <summary>
  ///   Initializes the constructor
  /// </summary>
  private void InitModel()
  {
   // Six relay positions, one for each feeder breaker into bus 7.
   m_iRelayLocations = 6;
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  public BusDifferentialModel()
  {
   InitModel();
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  /// <param name="cBusLabels">Array of Bus Labels</param>
  /// <param name="cNonBusLabels">Array of Non Bus Labels</param>
  /// <param name="cLineLabels">Array of Line Labels</param>
  public BusDifferentialModel(IList<string> cBusLabels, IList<string> cNonBusLabels, IList<string> cLineLabels)
   : base(cNonBusLabels)
  {
   InitModel();
   PowerModelBus oBus;
   // All seven real buses are 400 kV and cBusLabels needs seven entries; bus 7 is the protected
   // bus.
   oBus = new PowerModelBus(1, 400.0, cBusLabels[0]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(2, 400.0, cBusLabels[1]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(3, 400.0, cBusLabels[2]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(4, 400.0, cBusLabels[3]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(5, 400.0, cBusLabels[4]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(6, 400.0, cBusLabels[5]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(7, 400.0, cBusLabels[6]);
   Buses.Add(oBus);

   PowerModelSource oSource = PowerModelSource.Create(1, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(1));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(2, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(2));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(3, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(3));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(4, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(4));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(5, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(5));
   Sources.Add(oSource);
   oSource = PowerModelSource.Create(6, eSource.S1, LocalizedStrings.SR.DefaultSourceLabel(6));
   Sources.Add(oSource);

   DefineCBs(eCircuitBreaker.Closed3PoleStatic);

   // cLineLabels needs six entries, one for each line from a source bus toward bus 7.
   PowerModelSingleTransLine oLine = PowerModelSingleTransLine.Create(1, eSTransLine.SLine1, cLineLabels[0]);
   AddSingleLine(oLine);
   oLine = PowerModelSingleTransLine.Create(2, eSTransLine.SLine1, cLineLabels[1]);
   AddSingleLine(oLine);
   oLine = PowerModelSingleTransLine.Create(3, eSTransLine.SLine1, cLineLabels[2]);
   AddSingleLine(oLine);
   oLine = PowerModelSingleTransLine.Create(4, eSTransLine.SLine1, cLineLabels[3]);
   AddSingleLine(oLine);
   oLine = PowerModelSingleTransLine.Create(5, eSTransLine.SLine1, cLineLabels[4]);
   AddSingleLine(oLine);
   oLine = PowerModelSingleTransLine.Create(6, eSTransLine.SLine1, cLineLabels[5]);
   AddSingleLine(oLine);

   PowerModel2Xformer oXFmr = PowerModel2Xformer.Create(1, e2Xfmr.MI, LocalizedStrings.SR.DefaultTransformerLabel(1));
   // Transformer rating is set to 100 MVA; its low side is dummy bus 8 at 220 kV.
   oXFmr.MVARating.CurrentValue = 100;
   TwoXformers.Add(oXFmr);

   // The default fault spans buses 7 and 8, across the transformer.
   PowerModelConstFault oFault = PowerModelConstFault.Create(7, 8, EFaultPhases.ABC);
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
   // Dummy bus 8, the only 220 kV bus, is the transformer secondary; buses 9 to 14 are the 400 kV
   // feeder ends at bus 7.
   oBus = new PowerModelBus(8, 7, 220.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(9, 7, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(10, 7, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(11, 7, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(12, 7, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(13, 7, 400.0);
   DummyBuses.Add(oBus);
   oBus = new PowerModelBus(14, 7, 400.0);
   DummyBuses.Add(oBus);
  }

  /// <summary>
  ///   Setup the connections
  /// </summary>
  protected override void SetupConnections()
  {
   ConnectSource(1, 1);		// Bus 1 
   ConnectSource(2, 2);		// Bus 2
   ConnectSource(3, 3);		// Bus 3
   ConnectSource(4, 4);		// Bus 4
   ConnectSource(5, 5);		// Bus 5
   ConnectSource(6, 6);		// Bus 6

   // CB connections
   ConnectCB(1, 9, 7);
   ConnectCB(2, 10, 7);
   ConnectCB(3, 11, 7);
   ConnectCB(4, 12, 7);
   ConnectCB(5, 13, 7);
   ConnectCB(6, 14, 7);

   // CT connections
   ConnectCT(1, 9, 7);
   ConnectCT(2, 10, 7);
   ConnectCT(3, 11, 7);
   ConnectCT(4, 12, 7);
   ConnectCT(5, 13, 7);
   ConnectCT(6, 14, 7);

   // CVT connections
   ConnectCVT(1, 7);
   ConnectCVT(2, 7);
   ConnectCVT(3, 7);
   ConnectCVT(4, 7);
   ConnectCVT(5, 7);
   ConnectCVT(6, 7);

   // Single lines
   ConnectSingleLine(1, 1, 12, true);
   ConnectSingleLine(2, 2, 13, true);
   ConnectSingleLine(3, 3, 14, true);
   ConnectSingleLine(4, 4, 9, true);
   ConnectSingleLine(5, 5, 10, true);
   ConnectSingleLine(6, 6, 11, true);

   // Two Xformer
   ConnectTwoXformer(1, 7, 8);
  }

  /// <summary>
  ///   Has CVTs
  /// </summary>
  /// <returns>true if the model contains CVTs</returns>
  public override bool HasCVTs()
  {
   return true;
  }

  /// <summary>
  ///   Gets the model's valid fault locations
  /// </summary>
  /// <returns>the model's valid fault locations</returns>
  public override List<EFaultLocation> GetValidFaultLocations()
  {
   return new List<EFaultLocation>
          {
           EFaultLocation.Bus1, EFaultLocation.Bus2, EFaultLocation.Bus3, EFaultLocation.Bus4, EFaultLocation.Bus5,
           EFaultLocation.Bus6, EFaultLocation.Bus7, EFaultLocation.Line1, EFaultLocation.Line2, EFaultLocation.Line3,
           EFaultLocation.Line4, EFaultLocation.Line5, EFaultLocation.Line6
          };
  }

  /// <summary>
  ///   Gets the model's default Current Transformer type
  /// </summary>
  /// <returns>the model's default Current Transformer type</returns>
  public override ECT GetDefaultCTType()
  {
   return ECT.CT1;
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
   switch (iELocation)
   {
    // Bus n and Line n share a mapping, the line from bus n to its dummy end, so a bus fault is
    // the line fault at 0 percent.
    case EFaultLocation.Bus1:
    case EFaultLocation.Line1:
     retval.m_FaultFromBus = 1;
     retval.m_FaultToBus = 12;
     break;
    case EFaultLocation.Bus2:
    case EFaultLocation.Line2:
     retval.m_FaultFromBus = 2;
     retval.m_FaultToBus = 13;
     break;
    case EFaultLocation.Bus3:
    case EFaultLocation.Line3:
     retval.m_FaultFromBus = 3;
     retval.m_FaultToBus = 14;
     break;
    case EFaultLocation.Bus4:
    case EFaultLocation.Line4:
     retval.m_FaultFromBus = 4;
     retval.m_FaultToBus = 9;
     break;
    case EFaultLocation.Bus5:
    case EFaultLocation.Line5:
     retval.m_FaultFromBus = 5;
     retval.m_FaultToBus = 10;
     break;
    case EFaultLocation.Bus6:
    case EFaultLocation.Line6:
     retval.m_FaultFromBus = 6;
     retval.m_FaultToBus = 11;
     break;
    // Bus7 maps to the transformer path, 7 to 8, because bus 7 has no line of its own.
    case EFaultLocation.Bus7:
     retval.m_FaultFromBus = 7;
     retval.m_FaultToBus = 8;
     break;
   }
   return retval;
  }

  #endregion
 }
}
