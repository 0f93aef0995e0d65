/*
 * Plot signal view whose plot model is built by m_oTest from signalControl1.
 */
using System.Windows.Forms;
using CysaRo;
using Obsaro.Plotting.Model;

namespace Obsaro.F6.UI
{
	public class PlanSignals : PlotSignalsBase
    {

        protected override PlotModel CreatePlotModel()
        {
            return m_oTest.CreatePlotModel(signalControl1);
        }
        /// <summary>
        /// Gives this control and signalControl1 the same 1100 by 741 size while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // signalControl1
            this.signalControl1.Size = new System.Drawing.Size(1100, 741);
            // PlanSignals
            this.Name = "PlanSignals";
            this.Size = new System.Drawing.Size(1100, 741);
            this.ResumeLayout(false);

        }
	}
}
