/*
 * Base form for nameplate dialogs, built on a relay's traveler and its Belravel custom data.
 * InitTravelerObjects must run first: it reuses or creates the traveler, reads the custom data
 * from XML, decides workorder mode and makes sure the custom data and its descriptor exist.
 * Derived dialogs then call the TestDiscrepancy and TestMandatory overloads, which add entries to
 * NameplateDiscrepancies and raise the two counters; btnShowDiscrepancies_Click formats that list.
 * Radio buttons route through rb_CheckedChanged to the overridable CheckWorkorderUICues, and
 * StripAllButLatestTestRuns trims run history across every test plan of the relay.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.F6.Model;
using Obsaro.F6.Model.BELRAVEL;
using Obsaro.Util;
using Obsaro.F6.IO;
// the plans a relay's IO helper opens and caches
using TestPlan = Obsaro.F6.Model.ProtectionSuiteTestPlan;

namespace Obsaro.PSLib.UI.BELRAVEL
{
    /// <summary>
    /// Base class for nameplate dialog boxes
    /// </summary>
    public class TravelerDialogBase : Form
    {
        /// <summary>
        /// Shared with the relay: InitTravelerObjects either takes the relay's traveler or creates
        /// one and assigns it back to the relay.
        /// </summary>
        protected PsxTraveler m_oTraveler;
        protected BelravelTravelerCustomData m_oCustomData;
        /// <summary>
        /// True only with a non-empty WorkorderID, no PWebHandledWorkorder flag, and a descriptor
        /// status containing "REL"; it stays false when the XML is blank or fails to load.
        /// </summary>
        protected bool m_bIsWorkorder;
        protected Relay m_oDevice;
        protected EWorkorderStatus m_eWOStatus;
        protected DispatcherBase m_oDispatcher;

        /// <summary>
        /// These counters are only incremented by the test methods; nothing in this class resets
        /// them.
        /// </summary>
        protected int m_icDiscrepancy;
        protected int m_icMissingMandatory;

        /// <summary>
        /// Checks for valid workorder UI items for each derived dialog
        /// </summary>
        protected virtual void CheckWorkorderUICues()
        {

        }

        /// <summary>
        /// Gets or creates required objects for the nameplate dialog
        /// </summary>
        /// <param name="oDevice"></param>
        /// <param name="oDispatcher"></param>
        protected void InitTravelerObjects(Relay oDevice, DispatcherBase oDispatcher)
        {
            m_oDevice = oDevice;
            m_oDispatcher = oDispatcher;
            if (oDevice.PsxTraveler != null)
            {
                m_oTraveler = oDevice.PsxTraveler;
                if (!string.IsNullOrWhiteSpace(m_oTraveler.CustomDataXml))
                {
                    // If deserialization throws, a message is shown and m_oCustomData stays null,
                    // so the steps below replace it with empty data and the stored XML content is
                    // not used.
                    try
                    {
                        m_oCustomData = XmlSerializerHelper.DeserializeFromString<BelravelTravelerCustomData>(m_oTraveler.CustomDataXml);
                        // Contains is case-sensitive, so a status holding "rel" in lower case does
                        // not count as a workorder.
                        m_bIsWorkorder = m_oTraveler.WorkorderID != null && m_oTraveler.WorkorderID != Guid.Empty 
                            && !m_oTraveler.PWebHandledWorkorder
                            && m_oCustomData.WorkorderDescriptor != null
                            && !string.IsNullOrWhiteSpace(m_oCustomData.WorkorderDescriptor.WorkorderStatus)
                            && m_oCustomData.WorkorderDescriptor.WorkorderStatus.Contains("REL");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + " :\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
                    }
                }
            }

            if (m_oTraveler == null)
            {
                m_oTraveler = new PsxTraveler();
                oDevice.PsxTraveler = m_oTraveler;
            }

            // Covers a new traveler, blank XML and failed deserialization alike.
            if (m_oCustomData == null)
            {
                m_oCustomData = new BelravelTravelerCustomData();
            }
            if (m_oCustomData.WorkorderDescriptor == null)
            {
                m_oCustomData.WorkorderDescriptor = new BelravelWorkOrderDescriptor();
            }

            // Set on every call, overwriting whatever values the XML held.
            m_oCustomData.ActivityCodeGroup = oDevice.IsStationBattery ? "Battery Inspection" : "Relay Inspection";
            m_oCustomData.ActivityCode = oDevice.IsStationBattery ? "3006" : "3032";
        }

        /// <summary>
        /// Provides a nicely written list of discrepancies via a message box
        /// </summary>
        protected void btnShowDiscrepancies_Click(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder("Discrepancies found: \n\n");

            // An entry with a null OldValue is treated as a mandatory miss; TestMandatory adds its
            // entries this way, while the discrepancy tests always pass a non-null asset value.
            foreach (var oDiscrep in m_oCustomData.NameplateDiscrepancies)
            {
                if (oDiscrep.OldValue == null)
                {
                    msg.AppendFormat("{0}: \tMissing, mandatory\n", oDiscrep.Name);
                    continue;
                }

                // Blank values are shown as "(blank)" so an empty field is still visible in the
                // message.
                string label = string.IsNullOrWhiteSpace(oDiscrep.NewValue)
                    ? "(blank)"
                    : oDiscrep.NewValue;

                string oldValue = string.IsNullOrWhiteSpace(oDiscrep.OldValue)
                    ? "(blank)"
                    : oDiscrep.OldValue;

                msg.AppendFormat("{0}: \tNew: {1} \t  SAP: {2}\n", oDiscrep.Name, label, oldValue);
            }
            msg.AppendLine();

            MessageBox.Show(this, msg.ToString(), "Discrepancies", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Allows derived dialog boxes to prompt for missing criteria given a user's selection of radio button
        /// </summary>
        protected void rb_CheckedChanged(object oSender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being
            // selected; acting only on Checked runs the cue check once per selection.
            if (((RadioButton)oSender).Checked)
            {
                CheckWorkorderUICues();
            }
        }

        /// <summary>
        /// If both strings parse as decimals they are compared numerically, so "5.0" and "5" match;
        /// otherwise an ordinal string compare is used, so "abc" and "ABC" differ, and "5" against
        /// a null value (made "") is a discrepancy. Parsing follows the current culture.
        /// </summary>
        protected void TestDiscrepancy(string sName, string sBELRAVELAssetValue, string sNameplateValue)
        {
            // Test is a string comparison unless both items are numeric, then test is performed numerically
            // Invalid conversions are converted to empty, pending mandatory input
            sNameplateValue = sNameplateValue ?? "";
            sBELRAVELAssetValue = sBELRAVELAssetValue ?? "";

            decimal dNameplateValue;
            decimal dBELRAVELAssetValue;
            bool bMatch = true;

            if (Decimal.TryParse(sNameplateValue, out dNameplateValue) && Decimal.TryParse(sBELRAVELAssetValue, out dBELRAVELAssetValue))
            {
                bMatch = dNameplateValue == dBELRAVELAssetValue;
            }
            else
            {
                bMatch = sNameplateValue == sBELRAVELAssetValue;
            }

            if (!bMatch)
            {
                m_icDiscrepancy++;
                m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy(sName, sBELRAVELAssetValue, sNameplateValue));
            }
        }

        /// <summary>
        /// Unlike the asset value, the GetValue result is not coalesced; a null there fails parsing
        /// and does not equal "", so it is recorded as a discrepancy with a null nameplate value.
        /// </summary>
        protected void TestDiscrepancy(Nameplate cCustomItems, string sKey, string sBELRAVELAssetValue)
        {
            // Test is a string comparison unless both items are numeric, then test is performed numerically
            // Invalid conversions are converted to empty, pending mandatory input
            sBELRAVELAssetValue = sBELRAVELAssetValue ?? "";

            decimal dCustomValue;
            decimal dBELRAVELAssetValue;
            bool bMatch = true;

            string sCustomItemValue = cCustomItems.GetValue(sKey);

            if (Decimal.TryParse(sCustomItemValue, out dCustomValue) && Decimal.TryParse(sBELRAVELAssetValue, out dBELRAVELAssetValue))
            {
                bMatch = dCustomValue == dBELRAVELAssetValue;
            }
            else
            {
                bMatch = sCustomItemValue == sBELRAVELAssetValue;
            }

            if (!bMatch)
            {
                m_icDiscrepancy++;
                m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy(sKey, sBELRAVELAssetValue, sCustomItemValue));
            }
        }

        /// <summary>
        /// The asset date is formatted as yyyy-MM-dd, with DateTime.MinValue meaning no date, and
        /// compared as exact text, so a nameplate date written in any other format, or with a time,
        /// counts as a discrepancy.
        /// </summary>
        protected void TestDiscrepancy(Nameplate cCustomItems, string sKey, DateTime dtBELRAVELAssetValues)
        {
            string sCustomDate;
            string sSAPDate = dtBELRAVELAssetValues == DateTime.MinValue ? "" : dtBELRAVELAssetValues.ToString("yyyy-MM-dd");

            sCustomDate = cCustomItems.GetValue(sKey);

            if (sCustomDate != sSAPDate)
            {
                m_icDiscrepancy++;
                m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy(sKey, sSAPDate, sCustomDate));
            }
        }

        /// <summary>
        /// A numeric value must be greater than zero, so "0" or "-3" counts as missing; any
        /// non-blank non-numeric text passes.
        /// </summary>
        protected void TestMandatory(string sName, string sNameplateValue)
        {
            // Test is a string comparison unless both items are numeric, then test is performed numerically
            // Invalid conversions are converted to empty, pending mandatory input
            sNameplateValue = sNameplateValue ?? "";

            decimal dNameplateValue;
            bool bMatch = true;

            if (Decimal.TryParse(sNameplateValue, out dNameplateValue))
            {
                bMatch = dNameplateValue > 0;
            }
            else
            {
                bMatch = !string.IsNullOrWhiteSpace(sNameplateValue);
            }

            if (!bMatch)
            {
                m_icMissingMandatory++;
                // Both values are null so the display shows this entry as "Missing, mandatory".
                m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy(sName, null, null));
            }
        }

        protected void TestMandatory(Nameplate cCustomItems, string sKey)
        {
            // Test is a string comparison unless both items are numeric, then test is performed numerically
            // Invalid conversions are converted to empty, pending mandatory input
            decimal dNameplateValue;

            // Coalesced so that a key with no value counts as blank instead of failing.
            string sValue = cCustomItems.GetValue(sKey) ?? "";

            bool bMatch = true;

            if (Decimal.TryParse(sValue, out dNameplateValue))
            {
                bMatch = dNameplateValue > 0;
            }
            else
            {
                bMatch = !string.IsNullOrWhiteSpace(sValue);
            }

            if (!bMatch)
            {
                m_icMissingMandatory++;
                m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy(sKey, null, null));
            }
        }

        /// <summary>
        /// Walks every test plan descriptor of the relay and cuts each test's run history down to
        /// the entry at index 0.
        /// </summary>
        protected void StripAllButLatestTestRuns()
        {
            var tpdList = m_oDevice.IOHelper.GetTestPlanDescriptors();
            bool somethingWasRemoved = false;

            for (int i = 0; i < tpdList.Count; i++)
            {
                // 1.) Open the Test Plan or get it from the cache
                TestPlan selTestPlan;
                // A plan already loaded is taken from the cache; only plans not yet loaded are
                // opened here.
                if (m_oDevice.IOHelper.IsTestPlanLoaded(i))
                    selTestPlan = m_oDevice.IOHelper.CachedTestPlanAt(i);
                else
                    selTestPlan = m_oDevice.IOHelper.OpenTestPlanAt(i);

                foreach (TestBase test in selTestPlan.Tests)
                {
                    // Removing at index 1 until one entry remains; with four runs this removes
                    // three, always keeping index 0.
                    while (test.TestRunHistory.Count > 1)
                    {
                        test.TestRunHistory.RemoveAt(1);
                        somethingWasRemoved = true;
                    }
                }
            }

            // The dispatcher is notified once, after all plans, and only if some run was removed.
            if (somethingWasRemoved)
                m_oDispatcher.NotifyModelChanged(false);
        }
    }
}
