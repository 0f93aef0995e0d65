/*
 * Base for questionnaire-style test steps: it holds the DataEntryItem list, passes the formula
 * context down to it, and folds item ratings into one step result when RatingPrompt is Auto. With
 * RatingPrompt None, a step with no runs is rated NotTested. CanResumeTest tells whether the
 * current run started within a given number of hours.
 */
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

namespace Obsaro.F6.Model
{
    public class StepTestBase : HistorizedTestBase
    {
        FormulaOwnerCollection<DataEntryItem> m_cItems = new FormulaOwnerCollection<DataEntryItem>();

        /// <summary>
        /// Getter only; XmlSerializer fills this existing collection when loading.
        /// </summary>
        [XmlArray("questionnaire-items"), XmlArrayItem("questionnaire-item")]
        public FormulaOwnerCollection<DataEntryItem> Items
        {
            get { return m_cItems; }
        }

        [XmlAttribute("rating-prompt"), DefaultValue(EDataEntryRatingPrompt.None)]
        public EDataEntryRatingPrompt RatingPrompt { get; set; }

        [XmlIgnore()]
        public override EPassFail NoRunsRating
        {
            get
            {
                if (RatingPrompt == EDataEntryRatingPrompt.None)
                    return EPassFail.NotTested;
                else
                    return base.NoRunsRating;
            }
        }

        [XmlIgnore()]
        public override bool NeedsInstrument
        {
            get { return false; }
        }

        [XmlIgnore]
        public override bool NeedsSourceConfig
        {
            get { return false; }
        }

        public DataEntryItem InsertNewItemAt(int ixTarget)
        {
            Items.Insert(ixTarget, new DataEntryItem());
            return Items[ixTarget];
        }

        public void AddItem(DataEntryItem oItem)
        {
            // Inserting at Count appends to the end.
            Items.Insert(Items.Count, oItem);
        }

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            Items.SetContext(oContext);
        }

        public void EvaluatePassFail(ResultInfoDataEntryStep oData)
        {
            if (this.RatingPrompt == EDataEntryRatingPrompt.Auto)
            {
                // Starts from -1 cast to EPassFail and folds in each item's rating with
                // TestRun.MoreSevere; when there are no result items, this starting value is what
                // gets stored.
                EPassFail ePassFail = (EPassFail)(-(1));
                foreach (DataEntryResultItem oItem in oData.ResultItems)
                {
                    ePassFail = TestRun.MoreSevere(ePassFail, oItem.Rating);
                }
                oData.PassFail = ePassFail;
            }
        }

        public bool CanResumeTest(int iHours)
        {
            bool bRet = false;
            // For example, with iHours 8, a local time of 16:00 and a run started at 09:00 local,
            // 08:00 < 09:00 gives true; with no current run the answer is false.
            if (CurrentTestRun != null)
                bRet = DateTime.Now.Subtract(TimeSpan.FromHours(iHours)) < CurrentTestRun.TimeStamp_utc.ToLocalTime();
            return bRet;
        }
    }
}
