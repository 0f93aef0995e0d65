/*
 * Base for timed wizard tests. SetupDefaults fixes the method type to Timed, and
 * FillRelayWorksheet passes that type to the tolerance and method-info lookups while adding the
 * element's timing settings to the relay worksheet. Inverse elements add minimum time, maximum
 * trip time and curve multiplier; definite elements add delay multiplier and delay. Derived tests
 * can build a definite-time expected-time formula from those symbols and copy the first wizard
 * test point into a TestPoint.
 */
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.Wizard.WizTests
{
  public abstract class WizTimeTests : WizOverUnderQtyTest
  {
    protected override void SetupDefaults()
    {
      this.TestMethodType = EWizMethodType.Timed;
    }

    protected override void FillRelayWorksheet()
    {
      AddElementPosNegTolerances( this.TestMethodType );
      AddElementAbsTimeTolerance();

      // The method info is fetched even when TestInfo is null, and its Sense decides below whether
      // starter duration is added.
      WizMethodInfoBase oWizMethodInfo = WizardHelper.GetWizMethodInfo( this.Group, 
                                                                        this.CurrentWizElement, 
                                                                        this.TestMethodType,
                                                                        false );
      if (this.CurrentWizElement.TestInfo != null)
      {
        AddToWorksheet(this.CurrentWizElement.TestInfo.AdditionalTime, GetTimeUnits(this.CurrentWizElement.TestInfo.AdditionalTime.TimeUnits));

        if ( WizardHelper.IsInverseElementType( this.CurrentWizElement ) )
        {
          IInverseTimeTestInfo oInverseInfo = (IInverseTimeTestInfo) this.CurrentWizElement.TestInfo;
          AddTestInfoReferencePropertyToRelayWorksheet( oInverseInfo.DefiniteMinimumTime );
          AddTestInfoReferencePropertyToRelayWorksheet( oInverseInfo.MaximumTripTime );
          this.AddToWorksheet( oInverseInfo.TimeCurveMultiplier, string.Empty );
        }
        else
        {
          IDefiniteTimeTestInfo oDefiniteInfo = (IDefiniteTimeTestInfo) this.CurrentWizElement.TestInfo;
          this.AddToWorksheet( oDefiniteInfo.DTDelayMultiplier, string.Empty );
          AddTestInfoReferencePropertyToRelayWorksheet( oDefiniteInfo.DefiniteTimeDelay );
        }

        // Starter duration is added for a trip sense, and also for the FRRMPT macro type whatever
        // the sense.
        if (oWizMethodInfo.Sense == EWizSense.Trip || this.GRTMacroType == EProtestGRT.FRRMPT)
          this.AddToWorksheet(this.CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(this.CurrentWizElement.TestInfo.StarterDuration.TimeUnits));

        this.AddToWorksheet(this.CurrentWizElement.TestInfo.TargetSetting, GetRelayUnit());
        this.AddToWorksheet(this.CurrentWizElement.TestInfo.ResetTime, GetTimeUnits(CurrentWizElement.TestInfo.ResetTime.TimeUnits));
      }

      // This runs only when test info is present; a trip sense also adds starter duration in the
      // block above, so it is added twice.
      if (this.CurrentWizElement.TestInfo != null && WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction) && oWizMethodInfo.Sense == EWizSense.Trip)
      {
          this.AddToWorksheet(this.CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(CurrentWizElement.TestInfo.StarterDuration.TimeUnits));
      }
    }

    /// <summary>
    /// The expected time is multiplier times delay plus additional time, rounded to three digits,
    /// so 2 × 0.5 + 0.02 gives 1.02. Delay and multiplier come from the current element's TestInfo,
    /// and additional time comes from the parameter. If either reference is null the result is the
    /// empty string.
    /// </summary>
    protected string GetDefiniteTimeNoCharacteristicExpectedFormula( WizElementTestInfoBase oTestInfo )
    {
      string sExpected = string.Empty;

      var IinfoTime = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;

      ReferenceTestInfoProperty oBaseTime = IinfoTime.DefiniteTimeDelay;
      ReferenceTestInfoProperty oMulplier = IinfoTime.DTDelayMultiplier;

      if (oMulplier != null && oBaseTime != null)
      {
        sExpected = string.Format("Round(({0}*{1})+{2},3)",
        oMulplier.GetSymbol(CurrentWizElement.ElementID), GetSymbolByTimeUnits(oBaseTime, CurrentWizElement), GetSymbolByTimeUnits(oTestInfo.AdditionalTime, CurrentWizElement));
      }

      return sExpected;
    }

    protected void SetTestExpectedFromWizardTestPoints( TestPoint oPoint )
    {
      // Nothing changes unless a characteristic is selected and the method info has at least one
      // test point. Only the first point's value, expected time and operation are copied, and they
      // overwrite oPoint's values.
      if (this.IsCharacteristicSelected )
      {
        WizMethodInfoBase oWizInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, false);
        if (oWizInfo.TestPoints.Count > 0)
        {
          WizTestPoint oWizPoint = oWizInfo.TestPoints[0];
          oPoint.Value.CurrentValue = oWizPoint.Value;
          oPoint.Expected.Value.CurrentValue = oWizPoint.ExpectedTime;
          oPoint.Expected.Operation = oWizPoint.Operation;
        }
      }
    }
  }
}
