using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.CSharp;
using Obsaro.ETAModel;
using Obsaro.FormulaEngine;
using Xunit;

namespace Obsaro.Tests.ETAModel
{
    /// <summary>
    /// Network templates run through the transient engine (stubs/PowerETA behind 022). By default a
    /// bolted fault starts at 0.5 s and lasts to the end of the 2.5 s run; results are taken every
    /// millisecond.
    /// </summary>
    public class EtaModelTests
    {
        private static readonly List<string> s_cLabels = new List<string> { "L1", "L2", "L3", "L4", "L5", "L6", "L7", "L8" };

        private static EtaModelInterface Create(string sTemplate)
        {
            List<string> c = s_cLabels;
            switch (sTemplate)
            {
                case "TwoBusSingleLine": return new TwoBusSingleLineModel(c, c, c);
                case "TwoBusParallelLine": return new TwoBusParallelLineModel(c, c, c);
                case "TwoBusSingleLineWithTap": return new TwoBusSingleLineWithTapModel(c, c, c);
                case "TwoBusParallelLineWithTap": return new TwoBusParallelLineWithTapModel(c, c, c);
                case "FourBusSingleLine": return new FourBusSingleLineModel(c, c, c);
                case "FourBusCoupledLine": return new FourBusCoupledLineModel(c, c, c, c);
                case "FourBusSingleLineWithTap": return new FourBusSingleLineWithTapModel(c, c, c);
                case "FourBusParallelLineWithTap": return new FourBusParallelLineWithTapModel(c, c, c);
                case "BusDifferential": return new BusDifferentialModel(c, c, c);
                case "FourBus2xTransformer": return new FourBus2xTransformerModel(c, c, c);
                case "TwoWindingTransformer": return new TwoWindingTransformerModel(c, c);
                case "ThreeWindingTransformer": return new ThreeWindingTransformerModel(c, c);
                case "TwoBusMagneticInrush": return new TwoBusMagneticInrushModel(c, c, c);
                case "SimpleTGF": return new SimpleTGFModel(c, c, c);
            }
            throw new ArgumentException(sTemplate);
        }

        private static TransientAnalysisResults Run(EtaModelInterface oModel)
        {
            oModel.m_oModelInput.SystemData.RecordTimeStep = 0.001;
            return oModel.RunAnalysis(60.0);
        }

        /// <summary>Largest magnitude among the samples from iFrom up to iTo.</summary>
        private static double Peak(double[] adSamples, int iFrom, int iTo)
        {
            return adSamples.Skip(iFrom).Take(iTo - iFrom).Max(d => Math.Abs(d));
        }

        private static InstrumentTransformerResults RelayVoltage(TransientAnalysisResults oResults)
        {
            return oResults.m_aoVTResults.Length > 0 ? oResults.m_aoVTResults[0] : oResults.m_aoCVTResults[0];
        }

        [Fact]
        public void FaultOnTwoBusLineRaisesRelayCurrentTheMoreTheStifferTheSource()
        {
            TwoBusSingleLineModel oStiff = (TwoBusSingleLineModel)Create("TwoBusSingleLine");
            TransientAnalysisResults oStiffResults = Run(oStiff);

            // 2.5 s at one sample per millisecond, for the CT and VT of relay A.
            Assert.Equal(2500, oStiffResults.m_icSamples);
            Assert.Single(oStiffResults.m_aoCTResults);
            double[] adCurrent = oStiffResults.m_aoCTResults[0].A;
            double[] adVoltage = oStiffResults.m_aoVTResults[0].A;
            Assert.True(Peak(adCurrent, 600, 2500) > 100 * Peak(adCurrent, 0, 400));
            Assert.True(Peak(adVoltage, 600, 2500) < 0.5 * Peak(adVoltage, 0, 400));

            TwoBusSingleLineModel oWeak = (TwoBusSingleLineModel)Create("TwoBusSingleLine");
            oWeak.Sources[0].R1.CurrentValue *= 10;
            oWeak.Sources[0].X1.CurrentValue *= 10;
            oWeak.Sources[0].R0.CurrentValue *= 10;
            oWeak.Sources[0].X0.CurrentValue *= 10;
            TransientAnalysisResults oWeakResults = Run(oWeak);

            Assert.True(Peak(oWeakResults.m_aoCTResults[0].A, 600, 2500) < 0.8 * Peak(adCurrent, 600, 2500));
        }

        /// <summary>
        /// Every template gives the relay A transformers' samples over the whole run, its voltage
        /// energised before the fault; where the fault lies on relay A's path its current rises
        /// with the fault.
        /// </summary>
        [Theory]
        [InlineData("TwoBusSingleLine", true)]
        [InlineData("TwoBusParallelLine", true)]
        [InlineData("TwoBusSingleLineWithTap", true)]
        [InlineData("TwoBusParallelLineWithTap", true)]
        [InlineData("FourBusSingleLine", true)]
        [InlineData("FourBusCoupledLine", false)]
        [InlineData("FourBusSingleLineWithTap", true)]
        [InlineData("FourBusParallelLineWithTap", true)]
        [InlineData("BusDifferential", true)]
        [InlineData("FourBus2xTransformer", true)]
        [InlineData("TwoWindingTransformer", true)]
        [InlineData("ThreeWindingTransformer", true)]
        [InlineData("TwoBusMagneticInrush", false)]
        [InlineData("SimpleTGF", false)]
        public void TemplateRunsToResultsOfItsRelay(string sTemplate, bool bFaultSeenByRelayA)
        {
            EtaModelInterface oModel = Create(sTemplate);
            TransientAnalysisResults oResults = Run(oModel);

            Assert.Equal(2500, oResults.m_icSamples);
            Assert.Equal(oModel.EnabledCTs, oResults.m_aoCTResults.Length);
            Assert.Equal(1, oResults.m_aoCTResults[0].TransformerNum);
            Assert.True(Peak(RelayVoltage(oResults).A, 0, 400) > 1.0);
            double[] adCurrent = oResults.m_aoCTResults[0].A;
            Assert.Equal(bFaultSeenByRelayA, Peak(adCurrent, 600, 2500) > 100 * Peak(adCurrent, 0, 400) + 1e-3);
        }

        [Fact]
        public void CvtMagnetisingInductanceGivenAsAFormulaReachesTheEngineComputed()
        {
            FourBusSingleLineModel oModel = (FourBusSingleLineModel)Create("FourBusSingleLine");
            using (FormulaContext oContext = new FormulaContext("relay"))
            {
                oContext.IsConnected = true;
                FormulaHolder<double> oBase = new FormulaHolder<double> { Symbol = "Lm" };
                oBase.CurrentValue = 20000;
                oContext.Formulas.Add(oBase);
                oModel.CVTs[0].Lmag_ohm.Formula = "Lm * 2";
                oModel.SetContext(oContext);
                Run(oModel);

                Assert.Equal(40000, oModel.m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Lmag_ohm, 6);
            }
        }

        [Fact]
        public void EngineErrorSurfacesAsGalledorEngineExceptionWithItsCode()
        {
            // Bus 2 renumbered: source 2 is still connected to bus 2, which the engine does not know.
            TwoBusSingleLineModel oModel = (TwoBusSingleLineModel)Create("TwoBusSingleLine");
            oModel.Buses[1].BusNo = 9;

            GALLEDOREngineException oEx = Assert.Throws<GALLEDOREngineException>(() => Run(oModel));
            Assert.NotEqual(0, (int)oEx.Data["Error"]);
        }

        /// <summary>
        /// With -PSMXML on the command line the model input is written to
        /// "My Documents\Product\Logs\&lt;model&gt;.xml" before the engine runs. The switch is read from
        /// the process command line, so a small program built here runs the model in a process of
        /// its own, with HOME pointed at a scratch folder.
        /// </summary>
        [Fact]
        public void PsmXmlSwitchWritesTheModelInputFile()
        {
            string sBin = Path.GetDirectoryName(typeof(EtaModelInterface).Assembly.Location);
            string sHome = Path.Combine(Path.GetTempPath(), "eta-psmxml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sHome);
            try
            {
                string sExe = Path.Combine(sHome, "EtaPsmXml.exe");
                CompilerParameters oParams = new CompilerParameters { OutputAssembly = sExe, GenerateExecutable = true };
                foreach (string sDll in new[] { "Obsaro.ETAModel.dll", "Obsaro.FormulaEngine.dll", "CysaRo.dll", "PowerETAManagedIntf.dll" })
                {
                    oParams.ReferencedAssemblies.Add(Path.Combine(sBin, sDll));
                }
                oParams.ReferencedAssemblies.Add("System.dll");
                CompilerResults oCompiled = new CSharpCodeProvider().CompileAssemblyFromSource(oParams, @"
using System.Collections.Generic;
[assembly: System.Reflection.AssemblyProduct(""EtaPsmXml"")]
class Program
{
    static void Main()
    {
        List<string> c = new List<string> { ""L1"", ""L2"", ""L3"", ""L4"", ""L5"", ""L6"" };
        Obsaro.ETAModel.FourBusCoupledLineModel m = new Obsaro.ETAModel.FourBusCoupledLineModel(c, c, c, c);
        m.m_oModelInput.SystemData.RecordTimeStep = 0.001;
        m.RunAnalysis(60.0);
    }
}");
                Assert.False(oCompiled.Errors.HasErrors, string.Join("\n", oCompiled.Errors.Cast<CompilerError>()));

                ProcessStartInfo oStart = new ProcessStartInfo("mono", "\"" + sExe + "\" -PSMXML")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                };
                oStart.EnvironmentVariables["HOME"] = sHome;
                oStart.EnvironmentVariables["MONO_PATH"] = sBin;
                oStart.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process oProcess = Process.Start(oStart))
                {
                    string sError = oProcess.StandardError.ReadToEnd() + oProcess.StandardOutput.ReadToEnd();
                    oProcess.WaitForExit();
                    Assert.True(oProcess.ExitCode == 0, sError);
                }

                string sFile = Path.Combine(sHome, "EtaPsmXml", "Logs", "Obsaro.ETAModel.FourBusCoupledLineModel.xml");
                ETAModelInput oInput;
                using (StreamReader r = new StreamReader(sFile))
                {
                    oInput = (ETAModelInput)new XmlSerializer(typeof(ETAModelInput)).Deserialize(r);
                }
                // PSM mode, the model's 6 + 12 buses, and the coupled pair's 6 x 6 matrices.
                Assert.Equal(1u, oInput.SystemData.Flags);
                Assert.Equal(18, oInput.BusData.Buses.Length);
                double[,] adR = oInput.DoubleTransmissionLineData.TransLines[0].R1perkm;
                Assert.Equal(6, adR.GetLength(0));
                Assert.Equal(0.123, adR[0, 0], 9);
                Assert.Equal(0.107, adR[0, 1], 9);
            }
            finally
            {
                Directory.Delete(sHome, true);
            }
        }
    }
}
