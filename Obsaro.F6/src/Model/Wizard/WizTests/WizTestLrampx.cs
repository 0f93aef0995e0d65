/*
 * Sets up a ramp test for one wizard element, using a stepped ramp for every protection function
 * except frequency and a smooth ramp for frequency. FillTestWorksheet defines worksheet symbols
 * for the tolerance band, offset, limit, delta, offset time, ramp time and operate time. Private
 * helpers build those formulas from the protection function, the drop-off flag and whether the
 * element is inverse. FillTestParameters then binds the ramp fields to the symbols by name, and
 * FillTestPoints sets the ramp's expected value. The frequency check must give the same answer in
 * each method, because each one casts the response test to the ramp type it expects.
 */
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.Wizard.WizTests
{
  public class WizTestLrampx : WizPickupTests
  {
    public WizTestLrampx()
    {
    }

    protected override void FillRelayWorksheet()
    {
      base.FillRelayWorksheet();

      if ( this.CurrentWizElement.TestInfo != null )
      {
        // Every element needs its starter duration to time the ramp steps; a definite element
        // also adds its delay. Inverse elements add no delay.
        AddToWorksheet(this.CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(CurrentWizElement.TestInfo.StarterDuration.TimeUnits));
        if ( !WizardHelper.IsInverseElementType( this.CurrentWizElement ) )
        {
          // A non-inverse element's TestInfo must implement IDefiniteTimeTestInfo or this cast
          // throws; its DefiniteTimeDelay is the symbol the operate-time formula in
          // FillTestWorksheet refers to.
          IDefiniteTimeTestInfo oDefiniteInfo = (IDefiniteTimeTestInfo) this.CurrentWizElement.TestInfo;
          AddTestInfoReferencePropertyToRelayWorksheet( oDefiniteInfo.DefiniteTimeDelay );
        }
      }
    }

    protected override void FillTestParameters()
    {
      // This uses the same frequency test as FillTestPoints and FillTestWorksheet, so the ramp
      // kind chosen here matches the casts and symbols made there.
      if (!WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
      {
        FillRampSteppedTestParameters();
      }
      else
      {
        FillRampSmoothTestParameters();
      }
    }

    private void FillRampSteppedTestParameters()
    {
      // Both casts throw InvalidCastException unless PsTest is a GenericResponseTest holding a
      // stepped ramp. Each field gets a symbol name as its formula, so its value comes from the
      // worksheet entries FillTestWorksheet creates.
      ResponseTestRampStepped oRamp = (ResponseTestRampStepped)((GenericResponseTest)this.PsTest).ResponseTest;

      oRamp.OffsetValue.InvariantFormula = Sym_Offset;
      oRamp.OffsetDuration.InvariantFormula = Sym_OffsetTime;
      oRamp.OffsetDuration.FormulaUnits = Model.TimeUnits;

      oRamp.DeltaValue.InvariantFormula = Sym_Delta;
      // The step duration reads Sym_Ramp, which FillTestWorksheet adds only for non-frequency
      // functions, matching this stepped path.
      oRamp.DeltaTime.InvariantFormula = Sym_Ramp;
      oRamp.DeltaTime.FormulaUnits = Model.TimeUnits;

      oRamp.LimitValue.InvariantFormula = Sym_Limit;
    }

    private void FillRampSmoothTestParameters()
    {
      // A smooth ramp has no step time, so DeltaTime is left alone. Offset, delta and limit use
      // the same symbols as the stepped ramp.
      ResponseTestRampSmooth oRamp = (ResponseTestRampSmooth)((GenericResponseTest)this.PsTest).ResponseTest;

      oRamp.OffsetValue.InvariantFormula = Sym_Offset;
      oRamp.OffsetDuration.InvariantFormula = Sym_OffsetTime;
      oRamp.OffsetDuration.FormulaUnits = Model.TimeUnits;

      oRamp.DeltaValue.InvariantFormula = Sym_Delta;

      oRamp.LimitValue.InvariantFormula = Sym_Limit;
    }

    protected override void FillTestPoints()
    {
      GenericResponseTest oTest = (GenericResponseTest)this.PsTest;
      // This must branch the same way as FillTestParameters, because each cast below needs the
      // ramp type chosen there.
      if (!WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
      {
        ResponseTestRampStepped oRampStepped = (ResponseTestRampStepped)oTest.ResponseTest;
        SetGRTExpectedValue(oRampStepped.ExpectedValue);
      }
      else
      {
        ResponseTestRampSmooth oRampSmooth = (ResponseTestRampSmooth)oTest.ResponseTest;
        SetGRTExpectedValue(oRampSmooth.ExpectedValue);
      }
    }

    protected override void FillTestWorksheet()
    {
      WizElementTestInfoBase oInfo = this.CurrentWizElement.TestInfo;
      // Without test info nothing is added, not even the base entries, because the offset, limit
      // and time formulas all read from it.
      if (oInfo == null)
        return;

      WizToleranceInfo oTolInfo = GetToleranceInfo(this.TestMethodType);
      // sResolution feeds only the offset-time and ramp formulas; the offset, limit and delta
      // formulas call GetResolutionConstant again.
      string sResolution = GetResolutionConstant();

      AddAmplitude();
      base.FillTestWorksheet();
      string sFormula = string.Empty;

      AddFreqPrefaultToTestWorksheet();

      Worksheet oWS = TestWorksheet;

      sFormula = string.Format("{0}-{1}", Sym_TolMax, Sym_TolMin);
      // TolTotal is the width of the tolerance band: TolMax 1.05 and TolMin 0.95 give 0.1, and
      // that width sets the step size below.
      WizardHelper.AddToWorksheet(oWS, Sym_TolTotal, string.Empty, sFormula, DefaultAmplitudeUnit, true);

      sFormula = GetOffsetFormula(GetResolutionConstant(), oInfo);
      WizardHelper.AddToWorksheet(oWS, Sym_Offset, 0d, sFormula, DefaultAmplitudeUnit);

      sFormula = GetLimitFormula(GetResolutionConstant(), oInfo);
      WizardHelper.AddToWorksheet(oWS, Sym_Limit, string.Empty, sFormula, DefaultAmplitudeUnit, true);

      // A stepped ramp moves about one fifteenth of the band per step, rounded up, so a band of
      // 0.1 gives 0.1/15 ≈ 0.0067 before rounding. Frequency uses a fixed 0.15. Either formula
      // then goes through AdjustForNegativeRampType with the drop-off flag before it is stored as
      // Delta.
      if (!WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
      {
        sFormula = string.Format("Roundup({0}/15,{1})", Sym_TolTotal, GetResolutionConstant());
      }
      else
      {
        sFormula = "0.15";
      }
      sFormula = AdjustForNegativeRampType(sFormula, oInfo.IsRampDropOffTest);
      WizardHelper.AddToWorksheet(oWS, Sym_Delta, string.Empty, sFormula, DefaultAmplitudeUnit, true);

      if (WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction))
      {
        // Res is 2 when TolMax plus three fifteenths of the band, rounded up to two digits,
        // reaches 15, and 3 otherwise. TolMax 10 with TolTotal 3 gives 10.6, so Res is 3; TolMax
        // 14.5 with TolTotal 5 gives 15.5, so Res is 2.
        sFormula = string.Format("if (Roundup({0}+3*{1}/15,2)>=15,2,3)", Sym_TolMax, Sym_TolTotal);
        WizardHelper.AddToWorksheet(oWS, Sym_Res, string.Empty, sFormula, string.Empty, true);
      }

      if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
      {
        // A drop-off frequency test builds PrefaultTime with the reset-time formula that pickup
        // tests use for the offset time. A pickup frequency test points PrefaultTime at the
        // OffsetTime symbol itself.
        if (oInfo.IsRampDropOffTest)
        {
          sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
            GetSymbolByTimeUnits(oInfo.ResetTime, this.CurrentWizElement),
            GetValueByTimeUnits(5.0),
            GetValueByTimeUnits(0.3),
            GetTimeRoundupValue());
        }
        else
        {
          sFormula = Sym_OffsetTime;
        }
        WizardHelper.AddToWorksheet(oWS, Sym_PrefaultTime, string.Empty, sFormula, DefaultTimeUnit, true);
      }

      sFormula = GetOffsetTimeFormula(sResolution, oInfo);
      WizardHelper.AddToWorksheet(oWS, Sym_OffsetTime, string.Empty, sFormula, DefaultTimeUnit, true);

      if(!WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
      {
        sFormula = GetRampFormula(sResolution, oInfo);
        WizardHelper.AddToWorksheet(oWS, Sym_Ramp, string.Empty, sFormula, DefaultTimeUnit, true);
      }

      // OpTime is added under the same condition, a definite element with trip sense, under which
      // the offset-time and ramp formulas refer to Sym_OpTime. Its value is the definite delay,
      // raised to at least the absolute minimum time tolerance and rounded to
      // GetOptimeRoundupValue digits.
      if (!WizardHelper.IsInverseElementType(this.CurrentWizElement) && this.CurrentWizElement.PickupInfo.Sense == EWizSense.Trip)
      {
        IDefiniteTimeTestInfo oInverseInfo = (IDefiniteTimeTestInfo)this.CurrentWizElement.TestInfo;
        sFormula = string.Format("Round(Max({0},{1}),{2})",
         GetAbsMinByTimeUnit(oTolInfo.TimeTolerance.AbsoluteMin.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType.Timed)),
         GetSymbolByTimeUnits(oInverseInfo.DefiniteTimeDelay, this.CurrentWizElement),
         GetOptimeRoundupValue());
        WizardHelper.AddToWorksheet(oWS, Sym_OpTime, string.Empty, sFormula, DefaultTimeUnit, true);
      }

      AddRatedVoltage();
    }

    /// <summary>
    /// Builds the ramp start as one edge of the tolerance band minus four times Delta; any function
    /// missing from the active switch gets the empty string. Its digits come from
    /// GetResolutionConstant, not from sResolution. Ignoring rounding, TolMin 0.95 with Delta
    /// 0.0067 gives 0.95 - 0.0267 ≈ 0.923.
    /// </summary>
    string GetOffsetFormula(string sResolution, WizElementTestInfoBase oTestInfo)
    {
      string sFormula = string.Empty;
      string resolution = GetResolutionConstant();

      if (!oTestInfo.IsRampDropOffTest)
      {
        // In pickup tests, over-type functions start from TolMin and rounding goes down;
        // under-type functions start from TolMax and rounding goes up.
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Overfrequency:
            sFormula = string.Format("Rounddown({0}-{1}*(1+3),{2})", Sym_TolMin, Sym_Delta, resolution);
          break;
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Underfrequency:
            sFormula = string.Format("Roundup({0}-{1}*(1+3),{2})", Sym_TolMax, Sym_Delta, resolution);
          break;
        }
      }
      else
      {
        // Drop-off tests swap the band edges used in pickup. An inverse overcurrent element keeps
        // the pickup edge TolMin, while a definite overcurrent element uses TolMax but still
        // rounds down.
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
            if ( WizardHelper.IsInverseElementType( this.CurrentWizElement ) )
            {
              sFormula = string.Format("Rounddown({0}-{1}*(1+3),{2})", Sym_TolMin, Sym_Delta, resolution);
            }
            else
            {
              sFormula = string.Format("Rounddown({0}-{1}*(1+3),{2})", Sym_TolMax, Sym_Delta, resolution);
            }
            break;
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Overfrequency:
            sFormula = string.Format("Roundup({0}-{1}*(1+3),{2})", Sym_TolMax, Sym_Delta, resolution);
          break;
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Underfrequency:
            sFormula = string.Format("Rounddown({0}-{1}*(1+3),{2})", Sym_TolMin, Sym_Delta, resolution);
          break;
        }
      }

      return sFormula;
    }

    /// <summary>
    /// Builds the ramp end as the other band edge plus three times Delta. For overcurrent pickup
    /// the span is then about 15 + 7 = 22 steps: TolMax 1.05 with Delta 0.0067 ends near 1.07
    /// before rounding. Non-current functions round to two digits.
    /// </summary>
    string GetLimitFormula(string sResolution, WizElementTestInfoBase oTestInfo)
    {
      string sFormula = string.Empty;
      string resolution = WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction) ? sResolution : "2";

      if (!oTestInfo.IsRampDropOffTest)
      {
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Overfrequency:
            sFormula = string.Format("Roundup({0}+{1}*3,{2})", Sym_TolMax, Sym_Delta, resolution);
          break;
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Underfrequency:
            sFormula = string.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, resolution);
          break;
        }
      }
      else
      {
        // The drop-off cases mirror GetOffsetFormula: where the offset starts from TolMax the
        // limit ends at TolMin, and the inverse overcurrent element keeps the pickup pairing.
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
            if ( WizardHelper.IsInverseElementType( this.CurrentWizElement ) )
            {
              sFormula = string.Format("Roundup({0}+{1}*3,{2})", Sym_TolMax, Sym_Delta, resolution);
            }
            else
            {
              sFormula = string.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, resolution);
            }
            break;
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Overfrequency:
            sFormula = string.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, resolution);
          break;
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Underfrequency:
            sFormula = string.Format("Roundup({0}+{1}*3,{2})", Sym_TolMax, Sym_Delta, resolution);
          break;
        }
      }

        return sFormula;
    }

    string GetOffsetTimeFormula(string sResolution, WizElementTestInfoBase oTestInfo)
    {
      string sFormula = string.Empty;
      string resolution = WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction) ? sResolution : "2";

      if (!oTestInfo.IsRampDropOffTest)
      {
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Overfrequency:
          case EWizProtectionFunction.Underfrequency:
          // The reset time R is scaled by 1 + 5/(25R), held between 1.1 and 4, with 0.3 as the
          // floor. If GetValueByTimeUnits returns its argument, R 0.04 gives 0.16, which is raised
          // to 0.3; R 1 gives 1.2; and R 10 gives 11.
          sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
          GetSymbolByTimeUnits(oTestInfo.ResetTime, this.CurrentWizElement),
          GetValueByTimeUnits(5.0),
          GetValueByTimeUnits(0.3),
          GetTimeRoundupValue() );
          WizardHelper.AddToWorksheet(this.TestWorksheet, Sym_OffsetTime, string.Empty, sFormula, DefaultTimeUnit, true);
          break;
        }
      }
      else
      {
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Undervoltage:
          case EWizProtectionFunction.Overfrequency:
          case EWizProtectionFunction.Underfrequency:
            // For a drop-off definite trip element the offset time is derived from the expected
            // operate time, and otherwise from the starter duration. These two branches round with
            // different digits.
            if ( !WizardHelper.IsInverseElementType(this.CurrentWizElement) && this.CurrentWizElement.PickupInfo.Sense == EWizSense.Trip )
            {
             // The drop-off factor is 1 + 5/(50T), held between 1.1 and 3. T 0.1 gives 0.2, T 1
             // gives 1.1, and T 0.02 gives 0.06.
             sFormula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",Sym_OpTime,GetTimeRoundupValue(),GetValueByTimeUnits(5.0));
            }
            else
            {
              sFormula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{1}/({0}*50))),{2})",GetSymbolByTimeUnits(oTestInfo.StarterDuration, this.CurrentWizElement),
                GetValueByTimeUnits(5.0),
                resolution );
            }
          break;
        }
      }
      return sFormula;
    }

    /// <summary>
    /// Builds the time per step of the stepped ramp. Frequency functions, and any function not
    /// listed, get the empty string, and FillTestWorksheet does not call this method for frequency.
    /// </summary>
    string GetRampFormula(string sResolution, WizElementTestInfoBase oTestInfo)
    {
      string sFormula = string.Empty;
      string resolution = WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction) ? sResolution : "2";

      if (!oTestInfo.IsRampDropOffTest)
      {
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Undervoltage:
            // A pickup step lasts for the operate time of a definite trip element, or for the
            // starter duration otherwise, scaled by the same 1.1-to-3 factor used for drop-off
            // offset time.
            if ( !WizardHelper.IsInverseElementType(this.CurrentWizElement) && this.CurrentWizElement.PickupInfo.Sense == EWizSense.Trip )
            {
              sFormula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",Sym_OpTime,GetTimeRoundupValue(),GetValueByTimeUnits(5.0));
            }
            else
            {
              sFormula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                GetSymbolByTimeUnits(oTestInfo.StarterDuration, this.CurrentWizElement),
                GetTimeRoundupValue(),
                GetValueByTimeUnits(5.0) );
            }
          break;
        }
      }
      else
      {
        switch (this.ProtectionFunction)
        {
          case EWizProtectionFunction.Overcurrent:
          case EWizProtectionFunction.Overvoltage:
          case EWizProtectionFunction.Undervoltage:
          // A drop-off step lasts as long as the pickup offset time: the reset time scaled by 1.1
          // to 4, with a floor of 0.3.
          sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
          GetSymbolByTimeUnits(oTestInfo.ResetTime, this.CurrentWizElement),
          GetValueByTimeUnits(5.0),
          GetValueByTimeUnits(0.3),
          GetTimeRoundupValue() );
          break;
        }
      }

      return sFormula;
    }

  } //end class WizTestLrampx
}
