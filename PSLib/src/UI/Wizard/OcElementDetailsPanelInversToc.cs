using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Panel for the inverse time overcurrent element test details: the element's pickup, time
	/// dial, characteristic and test multiples, in the rows of the definite-time panel.
	/// </summary>
	public class OcElementDetailsPanelInversToc : OcElementDetailsPanelDefinteToc
	{
		public OcElementDetailsPanelInversToc(WizOcElement oElement) : base(oElement)
		{
		}

		/// <summary>
		/// The inverse element's test info in the definite-time grid: its time dial in the delay row,
		/// its curve among the overcurrent curves; the delay multiplier row is hidden.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			WizAmplitudeElementTestInfoInverseTime oTestInfo = (WizAmplitudeElementTestInfoInverseTime)m_oElement.TestInfo;
			oGrid.SetCellValue(1, 1, Title);
			oGrid.SetCellValue(3, 3, ((EnumLocalizer)F6.F6Shared.Localizer).EnumString(typeof(EWizTestUnitsC), m_oElement.ParentGroup.ISettings));
			BindReferenceProperty(oGrid, 3, 2, this, oTestInfo.TargetSetting, false);
			BindReferenceProperty(oGrid, 4, 2, this, oTestInfo.TargetSettingMultiplier, false);
			bool bBinarySearch = m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOI;
			if (bBinarySearch)
				oGrid.SetEnumBinding(5, 2, this, null, oTestInfo, "BinarySrchRampType", (EnumLocalizer)F6.F6Shared.Localizer, typeof(EWizBinarySrchRampType));
			oGrid.HideRows[5] = !bBinarySearch;
			oGrid.SetCellValue(6, 1, "$Time Curve Multiplier");
			BindReferenceProperty(oGrid, 6, 2, this, oTestInfo.TimeCurveMultiplier, false);
			oGrid.SetChoiceDatasourceBinding(7, 2, this, null, oTestInfo.CharacteristicProp, "Characteristic",
				DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType(ETimeFunction.Overcurrent).Select(c => new DataSourceElement(c, c.Name)).ToList(),
				"Display", "Value", oTestInfo.CharacteristicProp.Characteristic);
			oGrid.HideRows[9] = true;
			BindReferenceProperty(oGrid, 10, 2, this, oTestInfo.AdditionalTime, true);
			BindReferenceProperty(oGrid, 11, 2, this, oTestInfo.StarterDuration, true);
			BindReferenceProperty(oGrid, 12, 2, this, oTestInfo.ResetTime, true);
			oGrid.SetCheckBoxBinding(13, 2, this, null, oTestInfo, "IsRampDropOffTest");
			bool bNegSeq = m_oElement.ParentGroup.IsNegSeq;
			oGrid.HideRows[14] = !bNegSeq && !m_oElement.ParentGroup.IsZeroSeq;
			if (!oGrid.HideRows[14])
			{
				oGrid.SetCheckBoxBinding(14, 2, this, null, oTestInfo, bNegSeq ? "Is3x2" : "Is3x0");
				oGrid.SetCellValue(14, 1, bNegSeq ? "3I2" : "3I0");
			}
		}
	}
}
