using Obsaro.F6.Model;
using Obsaro.F6.Services;

namespace Obsaro.F2K.Driver
{
    /// <summary>
    /// Holds a Runner, Test, and number of testplan elements that allow the call back method
    /// to report results.
    /// </summary>
    internal class TestRunnerAdapter
    {
        /// <summary>
        /// Gets or sets the number of test points.
        /// </summary>
        /// <value>The number of test points.</value>
        internal int NumberOfTestPoints { get; set; }

        /// <summary>
        /// Gets or sets the runner.
        /// </summary>
        /// <value>The runner.</value>
        internal TestRunner Runner { get; set; }

        /// <summary>
        /// Gets or sets the current test.
        /// </summary>
        /// <value>The test.</value>
        internal ProtectionSuiteTestBase Test { get; set; }

        /// <summary>
        /// Gets or sets the add timer result.
        /// </summary>
        /// <value>The add timer result.</value>
        private AddTimerResultDelegate AddTimerResult { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunnerAdapter"/> class.
        /// </summary>
        /// <param name="test">The test.</param>
        /// <param name="numberOfTestPoints">The number of test points.</param>
        /// <param name="runner">The runner.</param>
        /// <param name="addResultDelegate">The delegate that adds a timer result.</param>
        internal TestRunnerAdapter(ProtectionSuiteTestBase test,
            int numberOfTestPoints, TestRunner runner, AddTimerResultDelegate addResultDelegate)
        {
            Test = test;
            NumberOfTestPoints = numberOfTestPoints;
            Runner = runner;
            AddTimerResult = addResultDelegate;
        }

        /// <summary>
        /// Adds the result. Calls back to the driver's timer callback.
        /// </summary>
        /// <param name="testpoint">Index of the testpoint to be called back.</param>
        /// <param name="timerValue">Time value to be reported.</param>
        /// <param name="result">Operation that occured.</param>
        internal void AddResult(int testpoint, double timerValue, EResultOperation result)
        {
            // The result goes to the driver's timer callback before any status is raised, so the
            // caller holds the timer value for a test point before progress moves past it.
            AddTimerResult(testpoint, timerValue, result);
 
            // if this is not the last testpoint, mark next one as running
            if (testpoint < NumberOfTestPoints - 1)
            {
                // Test point indexes are zero based. With 5 points, results for 0 to 3 mark the
                // next point (1 to 4) as running.
                Runner.NotifyStatus(Test, ETestProgress.ETestTestpointChanged, string.Empty, testpoint + 1, 0, false);
            }

            // if this is the last testpoint, mark the test as complete
            if (testpoint == NumberOfTestPoints - 1)
            {
                // Only the result for index NumberOfTestPoints - 1 completes the test. An index
                // above that raises neither notification, and so does any index when
                // NumberOfTestPoints is zero or less.
                Runner.NotifyStatus(Test, ETestProgress.ETestCompleted, string.Empty, -1, -1, false);
            }
        }
    }
}
