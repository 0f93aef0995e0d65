using System;
using System.IO;
using System.Linq;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;
using Xunit;

namespace Obsaro.Tests.PowerSystemModel
{
    /// <summary>
    /// The four fault calculators on the built-in models (sources j0.74, j3.6, j3.6; lines j1.9,
    /// tap at 50 %), a three-phase fault at bus C through Zf = 0.005 ohm, no load flow and 66.4 V
    /// before the fault. The expected values come from a nodal solution of the same network.
    /// </summary>
    public class FaultCalculatorTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "psm-calc-" + Guid.NewGuid().ToString("N"));

        public FaultCalculatorTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
            Directory.Delete(m_sFolder, true);
        }

        [Theory]
        // layout, index of relay C, relay A index (or -1)
        [InlineData(0, 0, -1)]
        [InlineData(1, 2, 0)]
        [InlineData(2, 0, -1)]
        [InlineData(3, 2, 0)]
        public void BusCThreePhaseFaultMatchesNodalSolution(int layout, int relayC, int relayA)
        {
            PSMDataObject.psmDataObject = null;
            PSMDataObject model = PSMDataObject.GetInstance(layout, m_sFolder);
            model.includeLoadFlow = false;
            model.systemVoltageRealPart = 66.4f;
            model.faultPS.SelectedFaultElement = FaultElement.FaultAtBusC;
            model.faultPS.selectedFaultType = (int)FaultType.ThreePhase;

            PSMDataObject result = Calculate(layout, model);

            // Nodes: 0 bus C, 1 bus D, 2 tap T. Branches between nodes and sources behind
            // impedances, all driving 66.4 V.
            Complex zs1 = new Complex(0, 0.74), zs2 = new Complex(0, 3.6), zs3 = new Complex(0, 3.6), zl = new Complex(0, 1.9);
            Complex[,] y = new Complex[3, 3];
            Complex[] i = new Complex[3];
            Branch(y, 0, 1, layout == 0 || layout == 1 ? zl : (Complex?)null);
            Branch(y, 0, 1, layout == 1 || layout == 3 ? zl : (Complex?)null);
            if (layout >= 2)
            {
                // With a tap the CD line is split at T; the AB line of layout 3 stays whole.
                Branch(y, 0, 1, null);
                Branch(y, 0, 2, zl / 2);
                Branch(y, 2, 1, zl / 2);
            }
            Source(y, i, 0, zs1);
            Source(y, i, 1, zs2);
            if (layout >= 2)
                Source(y, i, 2, zl + zs3);
            else
                y[2, 2] = 1;
            y[0, 0] += 1 / new Complex(0.005, 0);
            Complex[] v = Solve(y, i);

            Complex lineFromC = layout >= 2 ? (v[0] - v[2]) / (zl / 2) : (v[0] - v[1]) / zl;
            Source voltageA = result.relays.relayLocationList[relayC].sourceList[0];
            Source currentA = result.relays.relayLocationList[relayC].sourceList[3];
            // The relays show their results in Cartesian coordinates.
            Assert.Equal(Coordinate.Cartesian, result.relays.relayLocationList[relayC].coordinateType);
            Assert.Equal(v[0].Magnitude, Abs(voltageA), 2);
            Assert.Equal(lineFromC.Magnitude, Abs(currentA), 2);
            if (relayA >= 0)
            {
                Complex abFromC = (v[0] - v[1]) / zl;
                Assert.Equal(abFromC.Magnitude, Abs(result.relays.relayLocationList[relayA].sourceList[3]), 2);
            }
        }

        [Fact]
        public void SingleLineBusFaultsDifferByBus()
        {
            PSMDataObject.psmDataObject = null;
            PSMDataObject model = PSMDataObject.GetInstance(0, m_sFolder);
            model.faultPS.selectedFaultType = (int)FaultType.PhaseToNeutral;
            model.faultPS.SelectedFaultElement = FaultElement.FaultAtBusC;
            double atC = Abs(Calculate(0, model).relays.relayLocationList[0].sourceList[0]);
            model.faultPS.SelectedFaultElement = FaultElement.FaultAtBusD;
            double atD = Abs(Calculate(0, model).relays.relayLocationList[0].sourceList[0]);

            // A ground fault on phase A collapses VA at the faulted bus only.
            Assert.True(atC < 2, "VA at C for a fault at C: " + atC);
            Assert.True(atD > 40, "VA at C for a fault at D: " + atD);
        }

        [Theory]
        // Tapped parallel line (tap at 50 %) with its load flow: the relay of the faulted section
        // carries the largest current (A on line AB, C on CT and, for bus T, from the strong
        // source behind C, D on TD); no result is NaN.
        [InlineData(FaultElement.FaultOnLineAB, 25f, 0)]
        [InlineData(FaultElement.FaultOnLineCT, 25f, 2)]
        [InlineData(FaultElement.FaultOnLineTD, 75f, 3)]
        [InlineData(FaultElement.FaultAtBusT, 50f, 2)]
        public void ParallelLineTapFaultFedMostThroughItsSection(FaultElement element, float location, int relay)
        {
            PSMDataObject result = CalculateParallelLineTap(element, location);

            double[] currents = new double[5];
            for (int i = 0; i < 5; i++)
            {
                currents[i] = Abs(result.relays.relayLocationList[i].sourceList[3]);
                Assert.False(double.IsNaN(currents[i]) || double.IsNaN(Abs(result.relays.relayLocationList[i].sourceList[0])));
            }
            for (int i = 0; i < 5; i++)
                if (i != relay)
                    Assert.True(currents[relay] > currents[i], "relay " + relay + ": " + string.Join(", ", currents));
        }

        [Fact]
        public void ParallelLineTapFaultOnTDAtTheTapIsTheFaultAtBusT()
        {
            // Tap at 50 %: a fault on the TD section placed at the tap itself reaches each relay
            // as the fault at bus T does.
            PSMDataObject result = CalculateParallelLineTap(FaultElement.FaultAtBusT, 50f);
            double[] atBusT = Enumerable.Range(0, 5).Select(i => Abs(result.relays.relayLocationList[i].sourceList[3])).ToArray();
            result = CalculateParallelLineTap(FaultElement.FaultOnLineTD, 50f);
            for (int i = 0; i < 5; i++)
                Assert.Equal(atBusT[i], Abs(result.relays.relayLocationList[i].sourceList[3]), 3);
        }

        [Fact]
        public void ANegativeAngleOfLessThanOneTurnKeepsItsValueWhenNormalized()
        {
            Assert.Equal(-30, VectorCalculation.NormalizeAngle(-30));
        }

        /// <summary>
        /// The tapped parallel line (3) with its load flow, a three-phase fault on the element at
        /// the location, calculated.
        /// </summary>
        private PSMDataObject CalculateParallelLineTap(FaultElement element, float location)
        {
            PSMDataObject.psmDataObject = null;
            PSMDataObject model = PSMDataObject.GetInstance(3, m_sFolder);
            model.includeLoadFlow = true;
            model.faultPS.SelectedFaultElement = element;
            model.faultPS.faultLocation = location;
            model.faultPS.selectedFaultType = (int)FaultType.ThreePhase;
            return Calculate(3, model);
        }

        /// <summary>
        /// A complex number for the nodal solution (System.Numerics is not referenced here).
        /// </summary>
        private struct Complex
        {
            public readonly double Re, Im;
            public Complex(double re, double im) { Re = re; Im = im; }
            public double Magnitude { get { return Math.Sqrt(Re * Re + Im * Im); } }
            public static Complex operator +(Complex a, Complex b) { return new Complex(a.Re + b.Re, a.Im + b.Im); }
            public static Complex operator -(Complex a, Complex b) { return new Complex(a.Re - b.Re, a.Im - b.Im); }
            public static Complex operator *(Complex a, Complex b) { return new Complex(a.Re * b.Re - a.Im * b.Im, a.Re * b.Im + a.Im * b.Re); }
            public static Complex operator /(Complex a, Complex b)
            {
                double d = b.Re * b.Re + b.Im * b.Im;
                return new Complex((a.Re * b.Re + a.Im * b.Im) / d, (a.Im * b.Re - a.Re * b.Im) / d);
            }
            public static implicit operator Complex(double d) { return new Complex(d, 0); }
        }

        private static double Abs(Source source)
        {
            return Math.Sqrt(source.Magnitude * source.Magnitude + source.angle * source.angle);
        }

        private static PSMDataObject Calculate(int layout, PSMDataObject model)
        {
            switch (layout)
            {
                case 0: return new SingleLineFaultCalculation(model).CalculateFault();
                case 1: return new ParallelLineFaultCalculation(model).CalculateFault();
                case 2: return new SingleLineTapFaultCalculation(model).CalculateFault();
                default: return new ParallelLineTapFaultCalculation(model).CalculateFault();
            }
        }

        private static void Branch(Complex[,] y, int a, int b, Complex? z)
        {
            if (z == null)
                return;
            Complex g = 1 / z.Value;
            y[a, a] += g; y[b, b] += g; y[a, b] -= g; y[b, a] -= g;
        }

        private static void Source(Complex[,] y, Complex[] i, int node, Complex z)
        {
            y[node, node] += 1 / z;
            i[node] += 66.4 / z;
        }

        private static Complex[] Solve(Complex[,] a, Complex[] b)
        {
            int n = b.Length;
            for (int k = 0; k < n; k++)
                for (int r = k + 1; r < n; r++)
                {
                    Complex f = a[r, k] / a[k, k];
                    for (int c = k; c < n; c++)
                        a[r, c] -= f * a[k, c];
                    b[r] -= f * b[k];
                }
            Complex[] x = new Complex[n];
            for (int r = n - 1; r >= 0; r--)
            {
                Complex s = b[r];
                for (int c = r + 1; c < n; c++)
                    s -= a[r, c] * x[c];
                x[r] = s / a[r, r];
            }
            return x;
        }
    }
}
