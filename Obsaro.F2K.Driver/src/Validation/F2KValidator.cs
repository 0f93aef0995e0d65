/*
 * Builds the list of validation checks for a given macro name and runs test validation through the
 * base validator. GetValidations wraps every check inherited from the base class, then appends
 * driver-specific checks. Most of those checks receive the upper-cased macro name. Validate
 * delegates to the base class and can turn a failed result into an exception. A single lazily
 * created instance is shared through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Validation.Validations;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation
{
    internal class F2KValidator : ValidatorCommon
    {
        /// <summary>
        /// Holds the shared instance; stays null until Instance is first read.
        /// </summary>
        private static F2KValidator _instance;

        public override List<Obsaro.F6.Validation.Validation> GetValidations(string macro)
        {
            // The wrapped inherited checks come first in the list, in the base order, ahead of
            // everything appended below. The base class still receives the macro in its original
            // case.
            var validations = ((IEnumerable<Obsaro.F6.Validation.Validation>)base.GetValidations(macro)).Select<Obsaro.F6.Validation.Validation, Obsaro.F6.Validation.Validation>(v => new WrappedF6Validation(v)).ToList();

            // Upper-casing makes the name checks case-insensitive, so "ssimul" and "Trans" also
            // skip the two action-source checks.
            macro = macro.ToUpper();
            if (macro != "SSIMUL" && macro != "TRANS")
            {
                validations.Add(new ValidateActionSourceIsDefined());
                validations.Add(new ValidateActionSourceOnMaster());
            }

            // From here on, each check is added whatever the macro name is.
            validations.Add(new ValidatePhasePreset(macro));
            validations.Add(new ValidateLogicOutputMappings(macro));
            validations.Add(new ValidateTimerMappings(macro));

            validations.Add(new ValidateInductivePickup(macro));
            validations.Add(new ValidateFrequency(macro));
            validations.Add(new ValidateFrequencyMacroSupportedStates(macro));
            validations.Add(new ValidateFrequencyMacroFXSources(macro));
            validations.Add(new ValidateCREEPxParameters(macro));
            validations.Add(new ValidateStateSimulation(macro));
            validations.Add(new ValidateAsynch(macro));
            validations.Add(new ValidateLRMPFS(macro));
            validations.Add(new ValidateOffsetsAndDeltaSteps(macro));
            validations.Add(new ValidateSourcesAreAvailable());
            validations.Add(new ValidateDuplicateSources());
            validations.Add(new ValidateSenseIsSupported());
            validations.Add(new ValidateBatteryVoltageIsSupported());
            validations.Add(new ValidateCommonRanges(macro));
            validations.Add(new ValidateMaxOnTimeNotZero(macro));
            validations.Add(new ValidateMacroType(macro));
            validations.Add(new ValidateSearchParameters(macro));
            validations.Add(new ValidateFrequencyCreepParameters(macro));
            validations.Add(new ValidateFRDRMPParameters(macro));
            validations.Add(new ValidateTransPlayback(macro));
            return validations;
        }

        internal ValidationResult Validate(Model.Test test, string macro, bool throwExceptionOnInvalidTest)
        {
            var result = base.Validate(test, macro);
            // Throws only when the caller asks for it and the result failed; otherwise the result
            // is returned as it is, even when it failed.
            if (throwExceptionOnInvalidTest && result.ValidationFailed)
            {
                throw new F2KValidationException(result);   
            }
            return result;
        }

        internal static F2KValidator Instance
        {
            get
            {
                // The first read creates the validator; every later read returns that same object.
                if(_instance == null)
                {
                    _instance = new F2KValidator();
                }
                return _instance;
            }
        }
    }
}
