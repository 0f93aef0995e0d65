using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Forms;
using Xunit;

namespace Obsaro.Tests.PowerSystemModel
{
    /// <summary>
    /// The one-line diagram and the fault element list of a model window agree: a fault dropped on
    /// a line selects that line (or the part of the tapped line), and an element chosen in the list
    /// moves the fault marker to it.
    /// </summary>
    public class FaultDiagramTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Theory]
        // The CD line runs from X 185 to 485 at Y 100 in the parallel layouts; the tap is at 50 %.
        [InlineData(Configuration.ParallelLine, 300, "Line CD")]
        [InlineData(Configuration.ParallelLineWithTap, 260, "Line CT")]
        [InlineData(Configuration.ParallelLineWithTap, 410, "Line TD")]
        public void FaultDroppedOnTheParallelCDLineSelectsIt(Configuration layout, int x, string element)
        {
            InWindow(layout, delegate (PsmParameters parameters)
            {
                typeof(PsmParameters).GetMethod("RedrawFault", Private).Invoke(parameters, new object[] { x, 100 });
                Assert.Equal(element, Field<ComboBox>(parameters, "cboFaultElement").Text);
            });
        }

        [Theory]
        [InlineData("Bus T", DrawPowerSystemModel.FaultOn.BusT)]
        [InlineData("Bus E", DrawPowerSystemModel.FaultOn.BusE)]
        [InlineData("Line AB", DrawPowerSystemModel.FaultOn.LineAB)]
        [InlineData("Line ET", DrawPowerSystemModel.FaultOn.LineET)]
        public void ElementChosenInTheListCarriesTheMarker(string element, DrawPowerSystemModel.FaultOn marker)
        {
            InWindow(Configuration.ParallelLineWithTap, delegate (PsmParameters parameters)
            {
                ComboBox elements = Field<ComboBox>(parameters, "cboFaultElement");
                elements.SelectedIndex = elements.FindStringExact(element);
                Assert.Equal(marker, Field<DrawPowerSystemModel>(parameters, "drawPsm").faultAt);
            });
        }

        private delegate void Check(PsmParameters parameters);

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static void InWindow(Configuration layout, Check check)
        {
            // The model window keeps its configurations in PSMDB.xml in the common data folder.
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                using (PowerSystem window = new PowerSystem(layout, "en-US"))
                {
                    window.Show();
                    Application.DoEvents();
                    PsmParameters parameters = Field<PsmParameters>(window, "psmParameters1");
                    check(parameters);
                    // Closing asks whether to save what changed; the test keeps nothing.
                    window.GetType().GetField("saveIt", Private).SetValue(window, false);
                    window.Close();
                }
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }
    }
}
