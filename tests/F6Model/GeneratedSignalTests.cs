using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Preferences;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class GeneratedSignalTests : IDisposable
    {
        private readonly string[] m_asValuesBefore;

        public GeneratedSignalTests()
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry)
                m_asValuesBefore = oKey.GetValueNames();
            // A new state's swing model starts at the preferred reference frequency.
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = null;
            using (RegistryKey oKey = Application.UserAppDataRegistry)
            {
                foreach (string sName in oKey.GetValueNames().Except(m_asValuesBefore))
                    oKey.DeleteValue(sName);
                if (oKey.ValueCount > 0 || oKey.SubKeyCount > 0)
                    return;
                Registry.CurrentUser.DeleteSubKeyTree(oKey.Name.Substring(Registry.CurrentUser.Name.Length + 1), false);
            }
        }

        [Fact]
        public void AGeneratedSignalComputesItsBaselineFormulaAtEachSample()
        {
            TransientPlaybackTest oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 5, Label = "State 1" });
            GeneratedSignal oSignal = oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            // [T] is the time of the sample in seconds.
            oSignal.BaselineFormula = "[T] * 1000 - 2";

            oSignal.GenerateSignal(1000.0, new List<AnalogChannel>(), null, oTest.SignalGenerator.GeneratedSignals, 0, new[] { 5 });

            Assert.Equal(new[] { -2.0, -1.0, 0.0, 1.0, 2.0 }, oSignal.Data);
            Assert.Equal(-2.0, oSignal.Min);
            Assert.Equal(2.0, oSignal.TestMaximum);
        }
    }
}
