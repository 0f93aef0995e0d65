/*
 * Tests the formula context with two plain values, A = 6 and B = 2. Formulas that name other
 * symbols are worked out as soon as they are added and recomputed when a value they use changes.
 * Faulty formulas report their own status codes. A synonym holder forwards to the holder it wraps.
 * The helpers create a holder, set its symbol and formula, and only then add it, because each test
 * reads the result straight after adding.
 */
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using Xunit;

namespace Obsaro.Tests.FormulaEngine
{
    public class FormulaContextTests
    {
        private static FormulaHolder<double> Add(FormulaContext context, string symbol, string formula)
        {
            // The symbol and formula are set before the holder enters the context; the caller
            // reads CurrentValue right after this returns.
            FormulaHolder<double> holder = new FormulaHolder<double>();
            holder.Symbol = symbol;
            holder.Formula = formula;
            context.Formulas.Add(holder);
            return holder;
        }

        /// <summary>A connected context holding the plain values A = 6 and B = 2.</summary>
        private static FormulaContext NewContext()
        {
            FormulaContext context = new FormulaContext("relay");
            // Every context here is marked connected before any holder is added to it.
            context.IsConnected = true;
            // A null formula makes a plain value that is set directly.
            Add(context, "A", null).CurrentValue = 6;
            Add(context, "B", null).CurrentValue = 2;
            return context;
        }

        [Fact]
        public void SymbolsReferringToOneAnotherAreComputedAndRefreshedOnChange()
        {
            using (FormulaContext context = NewContext())
            {
                FormulaHolder<double> pickup = Add(context, "Pickup", "A * 1.2");
                FormulaHolder<double> trip = Add(context, "Trip", "Pickup + A / B");

                // Pickup = 6 × 1.2 = 7.2, and Trip = 7.2 + 6 / 2 = 10.2, so one formula feeds
                // another.
                Assert.Equal(7.2, pickup.CurrentValue, 9);
                Assert.Equal(10.2, trip.CurrentValue, 9);

                ((FormulaHolder<double>)context.FindFormula("A", false)[0]).CurrentValue = 10;

                // After A becomes 10: Pickup = 12, and Trip = 12 + 10 / 2 = 17. Both dependents
                // are refreshed without being read again first.
                Assert.Equal(12.0, pickup.CurrentValue, 9);
                Assert.Equal(17.0, trip.CurrentValue, 9);
                Assert.True(trip.IsValid);
            }
        }

        [Fact]
        public void UnknownSymbolAndInvalidFormulaAreReported()
        {
            using (FormulaContext context = NewContext())
            {
                // Validation marks the whole formula as holding unknown symbols and also lists
                // each symbol it used, with that symbol's own status.
                ValidationResult result = context.ValidateFormula("Trip", "A * Missing");
                Assert.Equal(EFormulaStatus.FormulaContainsUnknownSymbols, result.Status.StatusCode);
                Assert.Contains(result.UsedSymbols, s => s.Symbol == "Missing" && s.StatusCode == EFormulaStatus.SymbolIsUnknown);

                FormulaHolder<double> bad = Add(context, "Bad", "A * * 2");
                // Only Bad is listed, because A and B have no formula to fail.
                Assert.Equal(new List<FormulaHolderBase> { bad }, context.GetFormulaErrors(false));
                Assert.Equal(EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation, bad.Status.StatusCode);
                Assert.Equal("Invalid expression.", bad.Status.Info);
            }
        }

        [Fact]
        public void SynonymStandsForItsHolderInFormulasAndFollowsIt()
        {
            using (FormulaContext context = NewContext())
            {
                FormulaHolder<double> a = (FormulaHolder<double>)context.FindFormula("A", false)[0];
                context.Formulas.Add(new SynonymFormulaHolder<double>("Alias", a));
                FormulaHolder<double> result = Add(context, "Result", "Alias * 2");

                // Alias stands for A, so 6 × 2 = 12; after A = 7 the result follows to 14.
                Assert.Equal(12.0, result.CurrentValue, 9);

                a.CurrentValue = 7;

                Assert.Equal(14.0, result.CurrentValue, 9);
            }
        }

        [Theory]
        [InlineData("A + B * 3 - .5", "11.5")]
        [InlineData("(A + B) / 4", "2")]
        [InlineData("B ^ 3", "8")]
        [InlineData("A > 5 & B < 1", "FALSE")]
        [InlineData("A > 5 | B < 1", "TRUE")]
        [InlineData("A = 6 xor B = 2", "FALSE")]
        [InlineData("!(A <> 6)", "TRUE")]
        [InlineData("A >= 6 & B <= 2", "TRUE")]
        [InlineData("if A > B then A - B else B - A", "4")]
        [InlineData("IF(A < B, \"low\", \"high\")", "high")]
        [InlineData("ROUND(A / 7, 3) + MAX(A, B, 1)", "6.857")]
        [InlineData("SQRT(POWER(A, 2) + 64)", "10")]
        [InlineData("CONCATENATE(\"Zone \", LEFT(\"123\", B))", "Zone 12")]
        public void OperatorsAndFunctionsAreComputed(string formula, string expected)
        {
            // A string holder shows numbers, text and TRUE/FALSE alike. Traces with A = 6, B = 2:
            // 6 + 2 × 3 − .5 = 11.5, so × binds first. "B ^ 3" = 8. Both sides of the xor are
            // true, which gives FALSE. ROUND(6/7, 3) + MAX = 0.857 + 6 = 6.857. SQRT(36 + 64) =
            // 10. LEFT("123", 2) = "12".
            using (FormulaContext context = NewContext())
            {
                FormulaHolder<string> result = new FormulaHolder<string>();
                result.Symbol = "Result";
                result.Formula = formula;
                context.Formulas.Add(result);

                Assert.Equal(EFormulaStatus.OK, result.Status.StatusCode);
                Assert.Equal(expected, result.CurrentValueString);
            }
        }

        [Theory]
        [InlineData("Result + 1", EFormulaStatus.FormulaContainsACircularReference)]
        [InlineData("NOSUCH(A)", EFormulaStatus.FormulaContainsUnknownFunctions)]
        [InlineData("MOD(A, B)", EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation)]
        [InlineData("Broken * 2", EFormulaStatus.FormulaContainsSymbolsThatAreInvalid)]
        public void FaultyFormulasGetTheirStatus(string formula, EFormulaStatus expected)
        {
            using (FormulaContext context = NewContext())
            {
                // Broken's own formula is incomplete, so it counts as one of the two errors;
                // Result, built on top of it, is the other.
                Add(context, "Broken", "A +");
                // "Result + 1" refers to the holder itself, so it is reported as a circular
                // reference.
                FormulaHolder<double> result = Add(context, "Result", formula);

                Assert.Equal(expected, result.Status.StatusCode);
                Assert.Equal(2, context.CountFormulaErrors());
            }
        }
    }
}
