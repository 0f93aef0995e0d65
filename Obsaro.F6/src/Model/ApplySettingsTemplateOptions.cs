/*
 * Merges a settings template into a relay's settings, one group at a time, according to the option
 * flags. Groups and settings are removed when they are missing from the template, and groups are
 * created when they are missing from the relay. Template settings that pass the
 * functional-category filter are matched to relay settings by UniqueID, and matched settings are
 * updated; unmatched ones are inserted only when clearing or adding is enabled. For text
 * properties the template wins, while values already set on the relay are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Model
{
	public class ApplySettingsTemplateOptions
	{
		private List<string> m_cFunctionFilter = new List<string>();
		public List<string> FunctionFilter { get { return m_cFunctionFilter; } }
		public bool ClearAllSettings { get; set; }
		public bool RemoveUnmatchedSettings { get; set; }
		public bool AddMissingSettings { get; set; }
		public bool OverwriteExistingSymbols { get; set; }

		public void ApplyTemplate(SettingsSnapshot oTemplate, Relay oRelay)
		{
			// Clearing first means every later step works against empty settings, so every
			// template setting counts as missing.
			if (ClearAllSettings)
				oRelay.ClearAllSettings(false);

			SettingsSnapshot oCurrentSettings = oRelay.Settings;
			List<string> cTemplateGroups = oTemplate.GetGroups();
			List<string> cCurrentGroups = oCurrentSettings.GetGroups();

			// cCurrentGroups was read before any removal, but only groups absent from the template
			// are removed, so later lookups of template groups in it stay valid.
			if (RemoveUnmatchedSettings)
			{
				foreach (string sGroupName in oCurrentSettings.GetGroups())
				{
					if (!cTemplateGroups.Contains(sGroupName))
						oRelay.RemoveSettingsGroup(sGroupName);
				}
			}

			foreach (string sGroupName in cTemplateGroups)
			{
				if (!cCurrentGroups.Contains(sGroupName))
					// We need to create a matching group
					oRelay.CreateSettingsGroup(sGroupName);

				SettingsNode oSourceNode = oTemplate.GetNode(sGroupName);
				SettingsNode oDestNode = oCurrentSettings.GetNode(sGroupName);
				// The template IDs in this set decide which relay settings count as unmatched.
				HashSet<string> cUniqueIDs = new HashSet<string>(oSourceNode.Settings.Select((Setting s) => { return s.UniqueID; }));
				if (RemoveUnmatchedSettings)
				{
					// The removals work on a copy of the list, since removing from a list while
					// enumerating it throws; relay settings with a null UniqueID are always kept.
					List<Setting> cCurrentSettings = new List<Setting>(oDestNode.Settings);
					foreach (Setting oDestSetting in cCurrentSettings)
					{
						var id = oDestSetting.UniqueID;
						if (id != null) {
						    if (!cUniqueIDs.Contains(id))
						    {
						        oDestSetting.SetActive(false);
						        oDestNode.Settings.Remove(oDestSetting);
						    }
						}
					}
				}

				//If the settings group matches the relay's active settings group, the new settings should be considered active
				bool bNewSettingsActive = (sGroupName == string.Empty || int.Parse(sGroupName) - 1 == oRelay.ActiveSettingsGroupIndex);
				bool bAddNewSettings = ClearAllSettings || AddMissingSettings;

                //Relay has multiple copies of the same unique id, with no matching in template, so it takes the first
                //(unpredictable (hashcode?)) one each time - causing a missing setting and two added ones each time! no good
				Dictionary<string, Setting> destUniqueIdToSetting = new Dictionary<string, Setting>();
				// Only the first setting for each non-empty ID is mapped; later duplicates are
				// logged and ignored.
				foreach (Setting destSetting in oDestNode.Settings)
				{
					string uniqueId = destSetting.UniqueID;
				    if (!String.IsNullOrEmpty(uniqueId))
				    {
				        if (destUniqueIdToSetting.ContainsKey(uniqueId))
				            Console.WriteLine($"Dup dest key {uniqueId}");
				        else
				            destUniqueIdToSetting[uniqueId] = destSetting;
				    }
				}

				// Added settings are inserted from the top of the node in template order, so the
				// first added goes to index 0, the next to 1, and so on.
				int iInsertIndex = 0;
				foreach (Setting oSourceSetting in oSourceNode.Settings)
				{
					if (PassesFilter(oSourceSetting))
					{
						var uniqueId = oSourceSetting.UniqueID;
						Setting oDestSetting = null;
						// A null or empty template ID never matches, since empty IDs are kept out
						// of the map, so such settings can only be added.
						if (uniqueId != null && destUniqueIdToSetting.ContainsKey(uniqueId))
							oDestSetting = destUniqueIdToSetting[uniqueId];

						bool bJustAdded = false;
						if (oDestSetting == null && bAddNewSettings)
						{
							// The new setting is not put into the map, so two template settings
							// with the same ID add two settings.
							oDestSetting = oRelay.InsertSetting(oDestNode, iInsertIndex++, string.Empty, string.Empty, bNewSettingsActive, null);
							bJustAdded = true;
						}

						if (oDestSetting != null)
						{
							// For these properties a non-empty template value replaces the
							// relay's, while the value below is kept unless it is empty. Example:
							// a relay value "5" with template "10" stays "5", but an empty relay
							// value becomes "10".
							oDestSetting.FullName = UpdateSettingProperty(true, oDestSetting.FullName, oSourceSetting.FullName);
							oDestSetting.Units = UpdateSettingProperty(true, oDestSetting.Units, oSourceSetting.Units);
							oDestSetting.Description = UpdateSettingProperty(true, oDestSetting.Description, oSourceSetting.Description);
							oDestSetting.FunctionalCategory = UpdateSettingProperty(true, oDestSetting.FunctionalCategory, oSourceSetting.FunctionalCategory);
							oDestSetting.UniqueID = UpdateSettingProperty(true, oDestSetting.UniqueID, oSourceSetting.UniqueID);
							oDestSetting.Range = UpdateSettingProperty(true, oDestSetting.Range, oSourceSetting.Range);
							oDestSetting.Value = UpdateSettingProperty(false, oDestSetting.Value, oSourceSetting.Value);
							if (bJustAdded) // Only want to copy the visibility if it's a newly-added setting.
								oDestSetting.Visibility = oSourceSetting.Visibility;
							// The symbol is copied only into an empty symbol, or over any symbol
							// when OverwriteExistingSymbols is set; if the assignment throws, the
							// error is logged and the merge goes on.
							if (string.IsNullOrEmpty(oDestSetting.Symbol) || OverwriteExistingSymbols)
							{
								try
								{
									oDestSetting.Symbol = oSourceSetting.Symbol;
								}
								catch (Exception)
								{
									Console.WriteLine($"Err symbol {oSourceSetting.Symbol}");
								}
							}
						}
					}
				}
			}
		}

		private bool PassesFilter(Setting oSetting)
		{
			// An empty filter lets every setting through; otherwise the functional category must
			// equal one entry exactly, case included.
			if (FunctionFilter.Count == 0)
				return true;

			foreach (string filter in FunctionFilter)
			{
				if (oSetting.FunctionalCategory == filter)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the preferred string when it is non-empty, and otherwise the other one: the
		/// template's string when bSourceWins is true, the relay's string when it is false.
		/// </summary>
		private string UpdateSettingProperty(bool bSourceWins, string sDest, string sSource)
		{
			if (!bSourceWins)
			{
				if (!string.IsNullOrEmpty(sDest))
					return sDest;
				else
					return sSource;
			}
			else
			{
				if (!string.IsNullOrEmpty(sSource))
					return sSource;
				else
					return sDest;
			}
		}
	}
}
