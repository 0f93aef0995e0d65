using System;
using System.Collections.Generic;
using System.Text;
using Obsaro.ProTesT.Common;
using Xunit;

namespace Obsaro.Tests.ProTesTCommon
{
    public class ConverterHelperTests
    {
        [Theory]
        [InlineData("F(x+1)", ESrcQuantityType.Amplitude, "F", "x+1", true)]
        [InlineData("A*2", ESrcQuantityType.Magnitude, "A", "2", false)]
        [InlineData("P-30", ESrcQuantityType.Phase, "P", "-30", false)]
        [InlineData("P-30", ESrcQuantityType.Frequency, "P-30", "", false)]
        [InlineData("12.5", ESrcQuantityType.Magnitude, "", "", false)]
        public void GetSrcFormulaExpression_SplitsNameAndExpression(string input, ESrcQuantityType type, string name, string expression, bool parenthesis)
        {
            string funcName, funcExpression;
            bool bParenthesis;
            ConverterHelper.GetSrcFormulaExpression(input, type, out funcName, out funcExpression, out bParenthesis);
            Assert.Equal(name, funcName);
            Assert.Equal(expression, funcExpression);
            Assert.Equal(parenthesis, bParenthesis);
        }

        [Theory]
        [InlineData("2.5", 2.5, "")]
        [InlineData("R1*2", 0.0, "R1*2")]
        public void GetFormulaExpressionValue_TakesNumbersAsValues(string expression, double value, string text)
        {
            double dblValue;
            string strVal;
            ConverterHelper.GetFormulaExpressionValue(expression, out dblValue, out strVal);
            Assert.Equal(value, dblValue);
            Assert.Equal(text, strVal);
        }

        [Fact]
        public void GetFormulaExpressionValue_ReadsADotDecimalOnACommaDecimalMachine()
        {
            System.Globalization.CultureInfo oOld = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                double dblValue;
                string strVal;
                ConverterHelper.GetFormulaExpressionValue("2.5", out dblValue, out strVal);
                Assert.Equal(2.5, dblValue);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oOld;
            }
        }

        [Theory]
        [InlineData("LN3", "LN3")]
        [InlineData("GN12", "GN12")]
        [InlineData("LNx", "LN1")]
        [InlineData("LP1", "LN1")]
        [InlineData("LN", "LN1")]
        public void ConvertSteadyStateSenseSource_KeepsOnlyLogicInputs(string source, string expected)
        {
            Assert.Equal(expected, ConverterHelper.ConvertSteadyStateSenseSource(source));
        }

        [Theory]
        [InlineData("LP4", true)]
        [InlineData("GP1", true)]
        [InlineData("LPa", false)]
        [InlineData("LN4", false)]
        public void IsValidLogicOutputName_NeedsPrefixAndNumber(string name, bool expected)
        {
            Assert.Equal(expected, ConverterHelper.IsValidLogicOutputName(name));
        }

        [Theory]
        [InlineData("R2+X", true)]
        [InlineData("r3*2", true)]
        [InlineData("RR2", false)]
        [InlineData("R4", false)]
        public void FormulaHasReferences_FindsWholeTokensInRange(string formula, bool expected)
        {
            Assert.Equal(expected, ConverterHelper.FormulaHasReferences(formula, 1, 3, "R"));
        }

        [Fact]
        public void ActionConditionReferences_AreFoundAndReplaced()
        {
            string formula = "b1+B1*B12";
            List<int> indexes = ConverterHelper.ActionConditionHasReferences(formula, "1");
            Assert.Equal(new List<int> { 0, 3 }, indexes);
            Assert.Equal("X+X*B12", ConverterHelper.ReplaceActionConditionReference(formula, "X", indexes, 2));
        }

        [Fact]
        public void TimeConversions_GiveSeconds()
        {
            Assert.Equal(0.1, ConverterHelper.ConvertCyclesToSec(6, 60), 10);
            Assert.Equal(0.25, ConverterHelper.ConvertMSecToSec(250), 10);
        }

        [Theory]
        [InlineData("ANLG", EPWinChannelType.Analog)]
        [InlineData("COMP", EPWinChannelType.Compressed)]
        [InlineData("XXXX", EPWinChannelType.Undefined)]
        public void GetChannelType_ReadsAsciiTag(string tag, EPWinChannelType expected)
        {
            int key = BitConverter.ToInt32(Encoding.ASCII.GetBytes(tag), 0);
            Assert.Equal(expected, ConverterHelper.GetChannelType(key));
        }

        [Fact]
        public void GetSubStringExpression_CoversColumnInChunks()
        {
            Assert.Equal("substr(c, 0, 200), substr(c, 201, 200), substr(c, 401), ", ConverterHelper.GetSubStringExpression(3, "c"));
        }

        [Theory]
        [InlineData("(a(b))", "(a(b))")]
        [InlineData("(a(b)", "")]
        public void GetParenthesisCheckedFormula_DropsUnbalancedFormula(string formula, string expected)
        {
            Assert.Equal(expected, ConverterHelper.GetParenthesisCheckedFormula(formula));
        }
    }
}
