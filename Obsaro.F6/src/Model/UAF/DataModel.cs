/*
 * Picks which test runs to keep, groups their instances by label, maps pass/fail statuses to
 * result values, and folds results and date ranges into rollup objects. Classify holds one
 * instance list per label, filled through AddInstance and read through ClassResults. MergeResults
 * turns a text setting into a rule for which runs to keep. A rollup needs InitializeRollup before
 * any RollUp call, so the date comparisons start from extreme values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.UAF
{
    internal class Classify
    {
        /// <summary>
        /// One list per label in m_sLabels: index 0 gets every instance, and index 1 only instances
        /// of compliance-relevant tests.
        /// </summary>
        private readonly List<uniquetierTestInstance>[] m_Instances =
            new List<uniquetierTestInstance>[m_sLabels.Length];

        internal Classify()
        {
            for (int i = 0; i < m_Instances.Length; i++)
            {
                m_Instances[i] = new List<uniquetierTestInstance>();
            }
        }

        internal static string[] Classes(TestBase oTest)
        {
            // Tests not relevant to compliance carry only the empty label; other tests carry both
            // labels.
            return oTest.IsRelevantToCompliance == false ? new[] {string.Empty} : m_sLabels;
        }

        internal void AddInstance(TestBase oTest, uniquetierTestInstance oInstance)
        {
            // This relies on m_sLabels having exactly two entries, in this order.
            m_Instances[0].Add(oInstance);
            if (oTest.IsRelevantToCompliance)
            {
                m_Instances[1].Add(oInstance);
            }
        }

        internal uafOverallresultsClass[] ClassResults
        {
            get
            {
                var a = new uafOverallresultsClass[m_Instances.Length];
                for (var i = 0; i < m_Instances.Length; i++)
                {
                    // Each read builds fresh rollups from the lists as they stand now.
                    a[i] = new uafOverallresultsClass(m_sLabels[i], m_Instances[i]);
                }
                return a;
            }
        }

        private static readonly string[] m_sLabels =
            {string.Empty, "Compliance"}; // "" => all instances
    }

    static class Extend
    {
        internal static result ToUAFResult(this EPassFail ePF)
        {
            switch (ePF)
            {
                case EPassFail.Invalid:
                case EPassFail.Any:
                // Invalid, Any and any value not listed all map to undefined.
                default: return result.undefined;
                case EPassFail.Unrated: return result.unrated;
                case EPassFail.Pass: return result.pass;
                case EPassFail.Warning: return result.warning;
                case EPassFail.NotRun: return result.notrun;
                case EPassFail.Fail: return result.fail;
            }
        }

        /// <summary>
        /// Returns whichever input ranks higher: warning and pass give warning, and two undefined
        /// give undefined.
        /// </summary>
        private static result MoreSevere(result e1, result e2)
        {
            // "Most severe" is fail, notrun, warning, pass, unrated, undefined
            if (e1 == result.fail || e2 == result.fail) return result.fail;
            if (e1 == result.notrun || e2 == result.notrun) return result.notrun;
            if (e1 == result.warning || e2 == result.warning) return result.warning;
            if (e1 == result.pass || e2 == result.pass) return result.pass;
            if (e1 == result.unrated || e2 == result.unrated) return result.unrated;
            return result.undefined;
        }

        private static void RollUp(this IRollup cTo, result eResult, DateTime cFirst, DateTime cLast, string sTestedBy)
        {
            // Undefined ranks lowest, so the first item folded into a new rollup sets its result.
            cTo.result = MoreSevere(eResult, cTo.result);
            if (cFirst < cTo.firsttestdate) cTo.firsttestdate = cFirst;
            if (cLast > cTo.lasttestdate) cTo.lasttestdate = cLast;
            // Overwritten on every call, so this holds the tester of the last item folded in,
            // which need not be the one with the latest date.
            cTo.lasttestedby = sTestedBy;
        }

        internal static void InitializeRollup(this IRollup oRollup)
        {
            oRollup.result = result.undefined;
            // These extremes make the first real date replace both bounds; with nothing folded in,
            // they stay at these values.
            oRollup.firsttestdate = DateTime.MaxValue;
            oRollup.lasttestdate = DateTime.MinValue;
        }

        internal static void RollUp(this IRollup cTo, IRollup cFrom)
        {
            cTo.RollUp(cFrom.result, cFrom.firsttestdate, cFrom.lasttestdate, cFrom.lasttestedby);
        }

        internal static void RollUp(this IRollup cTo, uniquetierTestInstance cFrom)
        {
            // One instance gives its test date as both the first and the last date.
            cTo.RollUp(cFrom.result, cFrom.testdate, cFrom.testdate, cFrom.testedby);
        }
    }

    internal class MergeResults
    {
        /// <summary>
        /// -1 means the mode is unset, because ToNum never returns a negative number.
        /// </summary>
        private int m_days = -1;
        public int m_years = -1; // equivalent of m_days param above

        public MergeResults(string s)
        {
            if (s != null)
            {
                if (s.Equals("TEST", StringComparison.OrdinalIgnoreCase))
                {
                    // With "TEST", the first run is always kept, and later runs only when Include
                    // accepts them.
                    AtLeastOne = true;
                }
                else if (s.StartsWith("Y", StringComparison.OrdinalIgnoreCase))
                {
                    // Uses the first run of digits, so "Y2" gives 2; with no digits, parsing fails
                    // and throws.
                    m_years = ToNum( System.Text.RegularExpressions.Regex.Match(s, @"\d+").Value );
                }
                else
                {
                    m_days = ToNum(s);
                }
            }
            // True only when s is null; in that case Include keeps only new runs, and the loop
            // stops after one.
            AtMostOne = !AtLeastOne && m_years == -1 && m_days == -1;
        }

        public bool AtLeastOne { get; }
        public bool AtMostOne { get; }

        public bool Include(TestRun oRun)
        {
            if (oRun.IsNewRun) return true;
            if (m_days != -1)
            {
                // Counts whole days: a run dated three days ago gives 3, which is kept when m_days
                // is 3 or more.
                return (DateTime.Today - oRun.TimeStamp_utc.Date).Days <= m_days;
            }
            if (m_years != -1)
            {
                // Compares calendar years only, so with Y1 a run from any day last year is kept.
                return DateTime.Today.Year - oRun.TimeStamp_utc.Year <= m_years;
            }
            return false;
        }

        private int ToNum(string sNum)
        {
            var i = -1;
            try
            {
                // Negative input clamps to 0, so "-5" keeps only runs from today.
                i = Math.Max(0, sNum == null ? 0 : int.Parse(sNum));
            }
            catch (Exception ex)
            {
                throw new Exception("$Bad MergeResults param.", ex);
            }
            return i;
        }
    }
}
