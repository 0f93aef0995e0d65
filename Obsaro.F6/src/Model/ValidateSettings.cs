/*
 * Validate takes a settings snapshot and returns a new, empty list of SettingValidationError. Each
 * error record holds an error kind, the Setting it concerns and that setting's group name.
 */
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    public class ValidateSettings
    {
        /// <summary>
        /// Validate settings on app load
        /// </summary>
        /// <returns></returns>
        public List<SettingValidationError> Validate(SettingsSnapshot oSettings)
        {
            List<SettingValidationError> oErrorList = new List<SettingValidationError>();
            
            return oErrorList;
        }
    }

    public class SettingValidationError
    {
        public ESettingValidationError ErrorType { get; }
        public Setting Setting { get; }
        public string Group { get; }

        /// <summary>
        /// The properties are get-only, so the three values are fixed here and never change; none
        /// of the arguments is checked for null.
        /// </summary>
        public SettingValidationError(ESettingValidationError eErrorType, Setting oSetting, string sGroup)
        {
            ErrorType = eErrorType;
            Setting = oSetting;
            Group = sGroup;
        }
    }
}
