/*
 * Holds the options for symbol generation: the key field, whether to replace existing symbols and
 * whether to append the group name. GenerateSymbols walks every setting in every group and passes
 * over settings that already have a symbol unless ReplaceExisting is set.
 */
namespace Obsaro.F6.Model
{
	public class GenerateSymbolsOptions
	{
		public ESettingsKeyField SettingsKeyField { get; set; }
		public bool ReplaceExisting { get; set; }
		public bool AppendGroupName { get; set; }

		public void GenerateSymbols(SettingsSnapshot oSettings)
		{
			foreach (string sGroupName in oSettings.GetGroups())
			{
				SettingsNode oNode = oSettings.GetNode(sGroupName);
				foreach (Setting oSetting in oNode.Settings)
				{
					string sExistingSymbol = oSetting.Symbol;
					if (!ReplaceExisting & !string.IsNullOrEmpty(sExistingSymbol))
						// No need to generate the symbol.
						continue;
				}
			}
		}
	}
}
