using System;
using System.Linq;
using System.Text.RegularExpressions;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class TestPlanXmlTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();

        public void Dispose()
        {
            m_oPreferences.Dispose();
        }

        [Fact]
        public void PlanStepsComeBackFromTheirXml()
        {
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Tests.Add(new ExternStep { ExePath = "/bin/echo", Arguments = "done", OnCompletion = ECompletion.ExitCode });
            oPlan.Tests.Add(new PdfStep());
            oPlan.Tests.Add(new F6tImpedanceTimeTest());

            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(XmlSerializerHelper.SerializeToString(oPlan));

            Assert.Equal(3, oRead.Tests.Count);
            ExternStep oExtern = Assert.IsType<ExternStep>(oRead.Tests[0]);
            Assert.Equal("/bin/echo", oExtern.ExePath);
            Assert.Equal(ECompletion.ExitCode, oExtern.OnCompletion);
            Assert.IsType<PdfStep>(oRead.Tests[1]);
            Assert.IsType<F6tImpedanceTimeTest>(oRead.Tests[2]);
        }

        [Fact]
        public void PlanReadBackKeepsItsControlPanelAndPlaybackSteps()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);

            ControlPanelStep oStep = ControlPanelStep.CreateNewTest(oRelay, null);
            oPlan.AddNewTest(oStep);
            oStep.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            for (int ix = 0; ix < 3; ix++)
                oStep.AddNewWiredInput();
            oStep.StepRampType = EFpApplyChangeTo.Both;
            CPComplexTrigger oComplex = oStep.AddNewComplexTrigger();
            oComplex.LogicGroup1.Add(new CPInputTrigger(oStep.WiredInputs[0]));
            oComplex.LogicGroup1.Add(new CPInputTrigger(oStep.WiredInputs[1]));
            oComplex.LogicGroup2.Add(new CPInputTrigger(oStep.WiredInputs[2]) { Negate = true });
            CPTimer oTimer = new CPTimer();
            oStep.Timers.Add(oTimer);
            oTimer.StartEvent = new CPSourceEvent(oStep.Sources[2]);
            oTimer.StopEvent = new CPTriggerEvent(oComplex);

            TransientPlaybackTest oPlayback = new TransientPlaybackTest();
            oPlan.AddNewTest(oPlayback);
            oPlayback.SignalGenerator.InsertNewGeneratedSignal(0);
            string sExpression = oComplex.ExpressionString;

            // The text a plan file holds; saving to a file shows a failure in a message box instead.
            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(XmlSerializerHelper.SerializeToString(oPlan));
            oRead.PostProcessDeserialization();

            ControlPanelStep oReadStep = oRead.Tests.OfType<ControlPanelStep>().Single();
            Assert.Equal(EFpApplyChangeTo.Phase, oReadStep.StepRampType);
            Assert.Equal(sExpression, oReadStep.Triggers.OfType<CPComplexTrigger>().Single().ExpressionString);
            // The timer's events find their source and trigger again by the saved ids.
            CPTimer oReadTimer = (CPTimer)oReadStep.Timers[0];
            Assert.Same(oReadStep.Sources[2], ((CPSourceEvent)oReadTimer.StartEvent).Source);
            Assert.Equal(EControlPanelSourceEvent.SourceOn, ((CPSourceEvent)oReadTimer.StartEvent).TriggerType);
            Assert.Same(oReadStep.Triggers.OfType<CPComplexTrigger>().Single(), ((CPTriggerEvent)oReadTimer.StopEvent).Trigger);

            TransientPlaybackTest oReadPlayback = oRead.Tests.OfType<TransientPlaybackTest>().Single();
            Assert.Single(oReadPlayback.SignalGenerator.GeneratedSignals);
        }

        [Fact]
        public void APlanFromBefore4GetsWholeEarlierSignalNamesBracketedInItsBaselineFormulas()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            TransientPlaybackTest oPlayback = new TransientPlaybackTest();
            oPlan.AddNewTest(oPlayback);
            oPlayback.SignalGenerator.InsertNewGeneratedSignal(0).ChannelID = "VA";
            oPlayback.SignalGenerator.InsertNewGeneratedSignal(1).ChannelID = "VAB";
            oPlayback.SignalGenerator.InsertNewGeneratedSignal(2).BaselineFormula = "VAB - VA";

            // the plan as a 3.1 build saved it, with bare signal names in its formulas
            string sXml = XmlSerializerHelper.SerializeToString(oPlan).Replace("<ProtectionSuiteTestPlan ", "<ProtectionSuiteTestPlan generated-by-build=\"3.1.3.0\" ");
            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(sXml);
            oRead.PostProcessDeserialization();

            TransientPlaybackTest oReadPlayback = oRead.Tests.OfType<TransientPlaybackTest>().Single();
            Assert.Equal("[VAB] - [VA]", oReadPlayback.SignalGenerator.GeneratedSignals[2].BaselineFormula);
        }

        [Fact]
        public void AnOlderPlanWithAnInputsSamplesInTheLegacyAnalogElementGetsTheirRange()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            ControlPanelStep oStep = ControlPanelStep.CreateNewTest(oRelay, null);
            oPlan.AddNewTest(oStep);
            oStep.AddNewWiredInput().AnalogResults = new[] { 1, 2, 3 };

            // older files hold the samples as <a> elements and no recorded range
            string sXml = Regex.Replace(XmlSerializerHelper.SerializeToString(oPlan), "<analog-results>[^<]*</analog-results>", "<a>1</a><a>2</a><a>3</a>")
                .Replace(" recorded-range=\"0\"", string.Empty);
            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(sXml);
            oRead.PostProcessDeserialization();

            WiredInput oInput = oRead.Tests.OfType<ControlPanelStep>().Single().WiredInputs[0];
            Assert.Equal(new[] { 1, 2, 3 }, oInput.AnalogResults);
            Assert.Equal(oInput.RecordingRange, oInput.RecordedRange);
        }

        [Fact]
        public void AnOlderPlanNamingItsTestsFunctionInAFunctionNameElementKeepsThatFunction()
        {
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Tests.Add(new F6tImpedanceTimeTest { FunctionName = "Z1" });
            // older files name the function in <function-name> in place of <characteristic-function>
            string sXml = Regex.Replace(XmlSerializerHelper.SerializeToString(oPlan), "<characteristic-function [^>]*/>", "<function-name>Z1</function-name>");

            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(sXml);

            Assert.Equal("Z1", Assert.IsType<F6tImpedanceTimeTest>(oRead.Tests[0]).FunctionName);
            // saved again, it is named by the current element only
            string sSaved = XmlSerializerHelper.SerializeToString(oRead);
            Assert.DoesNotContain("<function-name>", sSaved);
            Assert.DoesNotContain("function-id=", sSaved);
        }

        [Fact]
        public void AnOlderRelaysVoltageFunctionSavedAsATimeFunctionKeepsItsElementsVoltageCharacteristic()
        {
            Relay oRelay = Relay.CreateNewRelay();
            RelayFunctionVoltage oFunction = RelayFunctionVoltage.Create("59");
            oRelay.InsertFunction(-1, oFunction);
            TimeFaultSpec oFault = new TimeFaultSpec { FaultType = EFaultType.PhaseToNeutral, Label = "F1" };
            oFunction.AddNewFault(oFault);
            oFault.OverTimeElements.Add(new TimeCharacteristicElement());
            // older files hold every time-graded function as a <time-function>, its kind in the function-type attribute
            string sXml = XmlSerializerHelper.SerializeToString(oRelay).Replace("voltage-function", "time-function");

            Relay oRead = Relay.DeserializeFromString(sXml);
            oRead.PostProcessDeserialization();

            RelayFunctionVoltage oReadFunction = oRead.Functions.OfType<RelayFunctionVoltage>().Single();
            // before: the fault kept the dropped time function as its parent, whose type reads None, so the element was overcurrent
            Assert.Same(oReadFunction, oReadFunction.TimeFaults[0].ParentFunction);
            Assert.Equal(ECharacteristic.OverVoltage, oReadFunction.TimeFaults[0].OverTimeElements[0].CharacteristicFunction);
        }
    }
}
