/*
 * Supplies the inherited recorded-signals view with the test from the dispatcher's currently
 * selected test run.
 */
using Obsaro.F6.Model;

namespace Obsaro.ProtectionSuite.UI
{
    public class RecordedSignalsHistory : F6.UI.RecordedSignals
    {
        protected override TestBase GetTestToPlot()
        {
            return F6Dispatcher.SelectedTestRun.TestConditions.Test;
        }
    }
}
