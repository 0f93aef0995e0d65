/*
 * Turns one database result into a single test point result for a state-simulation test. Each
 * individual result becomes a timer entry. Its expected value comes from the base class's
 * tolerance handling, and its actual value is read from the individual result. Every WriteResult
 * call adds exactly one test point result to the run, even when there are no individual results.
 */
using System.Collections.Generic;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;


namespace Obsaro.Converter.Library
{
    public class SsimulResult : ObsaroResult
    {
        public SsimulResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb) : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }

        protected override void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            var tpr = new TestPointResult();
            tpr.NoPrimaryResult(false);
            ResultInfoTimer ri = null;
            var TimerNo = 0;

            foreach (var i in result.IndividualResults)
            {
                InitializeIndividualResultBase(i);
                PtIndividualResultBase.SetResultValues(sTestUnits);
                var ev = GetExpectedValue(PtIndividualResultBase.ExpectedValue, PtIndividualResultBase.PlusTolerance, PtIndividualResultBase.MinusTolerance,
 PtIndividualResultBase.ToleranceUnits);
                AdjustExpectedValue(ev, PtIndividualResultBase.PlusTolerance, PtIndividualResultBase.MinusTolerance);
                ri = new ResultInfoTimer();
                PSTimerBase sst = new PSStateSimulTimer();
                sst.Expected = ev;
                sst.Label = i.TimerName;


                // Results not evaluated as pass/fail are marked Info, so they are reported without
                // a verdict.
                if (false == i.IsEvaluationPassFail())
                {
                    ri.PassFail = EPassFail.Info;
                }


                // This cast throws InvalidCastException if the base object does not carry an
                // actual value.
                ri.SetTimer(PtIndividualResultBase.EnumResultOperation, ((PtIndividualResultWithActualValue) PtIndividualResultBase).ActualValue, sst);
                // Stop takes the item's Label, while the timer and the result entry both take
                // TimerName.
                ri.Stop = i.Label;
                ri.Label = i.TimerName;
                TimerNo++;

                tpr.TimerResults.Add(ri);
            }

            psTestRun.TestPointResults.Add(tpr);
        }
    }
}
