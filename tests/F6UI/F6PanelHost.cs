using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// A main form showing one test: one outer tab whose inner tab is the panel tried, as TransWin and the
    /// suite host 013's panels.
    /// </summary>
    internal class F6PanelHost : MainFormBase
    {
        private class HostDispatcher : F6Dispatcher
        {
            private readonly TestBase m_oTest;
            public HostDispatcher(MainFormBase oForm, TestBase oTest) : base(oForm) { m_oTest = oTest; }
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return m_cSVSourceSets; } }
            private readonly FormulaOwnerCollection<SVSourceSet> m_cSVSourceSets = new FormulaOwnerCollection<SVSourceSet>();
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return false; } }
            public override TestBase Test { get { return m_oTest; } }
        }

        public F6PanelHost(TestBase oTest, LeafPanelBase oPanel)
        {
            m_oDispatcher = new HostDispatcher(this, oTest);
            var oOuter = new OuterTabPanelBase();
            AddOuterTabPanel(oOuter, "Test", "TEST");
            oOuter.AddInnerTabPanel(oPanel, "Panel", "PANEL");
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Size = new Size(1270, 1000);
        }

        /// <summary> A private field of a panel: the controls a user clicks. </summary>
        public static T Field<T>(object oOwner, string sName)
        {
            return (T)oOwner.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oOwner);
        }
    }
}
