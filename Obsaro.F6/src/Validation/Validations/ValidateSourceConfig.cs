/*
 * Counts source configurations by ChannelID and adds one DuplicateSourceDefined error carrying the
 * id for each id seen more than once; for example, three configurations on one id give a single
 * error.
 */
using System.Collections.Generic;

using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    public class ValidateSourceConfig : F6Validation
    {
        internal override ValidationResult Validate(Model.TestBase oTest)
        {
            var result = new ValidationResult();

            var sourceConfigs = new Dictionary<string, int>();

            foreach (Model.SourceConfig sConfig in oTest.Configuration.SourceConfigurations)
            {
                string chid = sConfig.ChannelID;
                if (!sourceConfigs.ContainsKey(chid))
                    sourceConfigs[chid] = 0;
                sourceConfigs[chid]++;
            }

            foreach (string key in sourceConfigs.Keys)
            {
                if (sourceConfigs[key] > 1)
                    result.AddError(EValidationMessages.DuplicateSourceDefined, key);
            }

            return result;
        }
    }
}
