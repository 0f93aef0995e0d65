using System.Collections.Generic;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
 /// <summary>
 ///  This model is equivalent to:
 ///
 ///                           Transmission Line                          400
 ///    ____/|___                    ||                    ____/|___  /
 ///    |0       |                    ||                     |0      | kV
 ///    Bus 1-----| CB (Once)         ||      CB (Once)    	|  TW1	|
 ///    (400kV)   |_/ /__________    ||    __________ \ \__|___/|	 \/
 ///      |                [  CT  ] ||   [  CT  ]               |	220 kV
 ///      |                   |      ||      |         ______  |   /
 ///      |                [ VT ]    ||	      |	        |    |  |/
 ///      -----------------------------------------------------Bus 2
 /// 
 ///  We can set default labels to:
 /// 
 ///              A        A       Line      Transformer    Magnetizing Branch
 ///              1        2       1         1              1
 /// </summary>
 public class TwoBusMagneticInrushModel : PowerSystemModelBase
 {
  #region TwoBusMagneticInrushModel

  /// <summary>
  ///   Initializes the constructor
  /// </summary>
  private void InitModel()
  {
   // Only one relay position exists, at RelayA.
   m_iRelayLocations = 1;
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  public TwoBusMagneticInrushModel()
  {
   InitModel();
  }

  /// <summary>
  ///   Constructor
  /// </summary>
  /// <param name="cBusLabels">Bus Labels</param>
  /// <param name="cLineLabels">Line Labels</param>
  /// <param name="cNonBusLabels">Non Bus Labels</param>
  public TwoBusMagneticInrushModel(IList<string> cBusLabels, IList<string> cLineLabels, IList<string> cNonBusLabels)
   : base(cNonBusLabels)
  {
   InitModel();
   PowerModelBus oBus;
   oBus = new PowerModelBus(1, 400.0, cBusLabels[0]);
   Buses.Add(oBus);
   oBus = new PowerModelBus(2, 220.0, cBusLabels[1]);
   Buses.Add(oBus);

   // The source uses the MI type; this model has no fault, only transformer energisation.
   PowerModelSource oSource = PowerModelSource.Create(1, eSource.MI, LocalizedStrings.SR.DefaultSourceLabel(1));
   Sources.Add(oSource);

   Switch = PowerModelSwitch.Create(eSwitch.SW3);

   // All breakers start open and dynamic, and only the RelayA breaker is enabled, so the single
   // energising close is the event under test.
   DefineCBs(eCircuitBreaker.Open1PoleDynamic);
   FindCBbyLocation(EMeasurementPoint.RelayA).Enabled = true;

   PowerModel2Xformer oXFmr = PowerModel2Xformer.Create(1, e2Xfmr.MI, LocalizedStrings.SR.DefaultTransformerLabel(1));
   TwoXformers.Add(oXFmr);

   PowerModelMagBranch oMagBranch = PowerModelMagBranch.Create(1, eMagBranch.MB, LocalizedStrings.SR.DefaultMagBranchLabel(1));
   MagBranches.Add(oMagBranch);
  }

  #endregion

  #region PowerSystemModelBase Methods

  /// <summary>
  ///   Setup the dummy buses
  /// </summary>
  protected override void SetupDummyBuses()
  {
   // Dummy bus 3 belongs to bus 1 and carries the breaker, the CT and VT, the transformer and the
   // magnetizing branch.
   PowerModelBus oBus = new PowerModelBus(3, 1, 400.0);
   DummyBuses.Add(oBus);
  }

  /// <summary>
  ///   Setup the connections
  /// </summary>
  protected override void SetupConnections()
  {
   ConnectSource(1, 1);

   // CB connections
   ConnectCB(1, 1, 3); //Relay A only

   // CT connections
   ConnectCT(1, 1, 3);

   // VT connections
   ConnectVT(1, 3);

   //Two transformer ties bus 1 to bus 2
   ConnectTwoXformer(1, 3, 2);

   //Magnetizing branch connects to bus 1
   ConnectMagBranch(1, 3);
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
   // An empty list means no fault location can be chosen for this model.
   return new List<EFaultLocation>();
  }

  /// <summary>
  ///   Gets the model's default Current Transformer type
  /// </summary>
  /// <returns>the model's default Current Transformer type</returns>
  public override ECT GetDefaultCTType()
  {
   return ECT.CT3;
  }

  /// <summary>
  ///   Gets the model's default Voltage Transformer type
  /// </summary>
  /// <returns>the model's default Voltage Transformer type</returns>
  public override eVT GetDefaultVTType()
  {
   return eVT.VT1;
  }

  /// <summary>
  ///   Convert a fault point description to EtaModel.FaultInfo
  /// </summary>
  /// <param name="iELocation">Fault Location's Measurement Point</param>
  /// <param name="iFaultLocation_Percent">Percent from iELocation</param>
  /// <returns></returns>
  internal override FaultTuple TestPointFaultInfoToFaultInfo(EFaultLocation iELocation, double iFaultLocation_Percent)
  {
   // With no faults in the model, only the percent is passed through and the buses stay at their
   // defaults.
   FaultTuple retval = new FaultTuple { m_FaultLocation = iFaultLocation_Percent };
   return retval;
  }

  /// <summary>
  ///   Initialize default coordination study transmission line test points
  /// </summary>
  protected override void InitializeTransmissionLineTestPoints()
  {
   TransmissionLineTestPoint tp = new TransmissionLineTestPoint();
   // The test point has no fault location; it drives breaker RelayA, and its opening time is set
   // to 10.0.
   tp.Location = EFaultLocation.Unknown;
   tp.FaultLocation_Percent.CurrentValue = 0.0;
   tp.Label = LocalizedStrings.SR.DefaultTestPointLabel(TestPoints.Count + 1);
   tp.Enabled.CurrentValue = true;
   tp.BreakerPosition = EMeasurementPoint.RelayA;
   tp.OpeningTime.CurrentValue = 10.0;
   TestPoints.Add(tp);
   CurrentTestPointIndex = 0;
  }

  /// <summary>
  ///   Initialize the instrument tranformers
  /// </summary>
  /// <param name="cNonBusLabels">Non-bus Labels</param>
  protected override void InitializeInstrumentTransformers(IList<string> cNonBusLabels)
  {
   const EMeasurementPoint iELocation = EMeasurementPoint.RelayA;
   // Labels come from the first non-bus entry, unlike the generator model, which uses the third.
   string iSubstatioName = cNonBusLabels[0];
   PowerModelCT oCT = PowerModelCT.Create(iELocation, GetDefaultCTType(), LocalizedStrings.SR.DefaultCTLabel(iSubstatioName));
   // The CT and VT use nonlinear models so that saturation during inrush appears in the results.
   oCT.Model = ECtVtModel.Nonlinear;
   CTs.Add(oCT);
   PowerModelVT oVT = PowerModelVT.Create(iELocation, GetDefaultVTType(), LocalizedStrings.SR.DefaultVTLabel(iSubstatioName));
   oVT.Model = ECtVtModel.Nonlinear;
   // The VT primary is set to 400 kV to match bus 1, where it is connected.
   oVT.Prim_kV.CurrentValue = 400.0;
   VTs.Add(oVT);
  }

  #endregion
 }
}
