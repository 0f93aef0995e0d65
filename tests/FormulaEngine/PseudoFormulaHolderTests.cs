/*
 * Tests a pseudo formula holder, which takes its value from an object in code rather than from a
 * formula. A formula built on it does not notice when the source changes; the holder's
 * UpdateDependencies call is what makes it recompute.
 */
using Obsaro.FormulaEngine;
using Xunit;

namespace Obsaro.Tests.FormulaEngine
{
    public class PseudoFormulaHolderTests
    {
        private class Nominal
        {
            public double Volts;
        }

        /// <summary>Reads the value from code under a fixed symbol, as the relay's rated values do.</summary>
        private class NominalHolder : PseudoFormulaHolder<double, Nominal>
        {
            public NominalHolder(string sSymbol, Nominal oSource) : base(sSymbol, oSource) { }

            public override double CurrentValue
            {
                // The value is read from the source each time it is asked for.
                get { return DataSource.Volts; }
            }
        }

        [Fact]
        public void FormulasOnAPseudoFormulaFollowItsSourceWhenTold()
        {
            using (FormulaContext context = new FormulaContext("relay"))
            {
                context.IsConnected = true;
                Nominal oNominal = new Nominal { Volts = 120 };
                NominalHolder oRated = new NominalHolder("Rated", oNominal);
                // The pseudo holder joins the context through SetContext rather than being added
                // to Formulas.
                oRated.SetContext(context);
                FormulaHolder<double> oPickup = new FormulaHolder<double> { Symbol = "Pickup", Formula = "Rated * 1.1" };
                context.Formulas.Add(oPickup);
                // 120 × 1.1 = 132.
                Assert.Equal(132.0, oPickup.CurrentValue, 9);

                oNominal.Volts = 100;
                // Changing Volts alone notifies nothing. After this call Pickup becomes 100 × 1.1
                // = 110.
                oRated.UpdateDependencies();

                Assert.Equal(110.0, oPickup.CurrentValue, 9);
            }
        }
    }
}
