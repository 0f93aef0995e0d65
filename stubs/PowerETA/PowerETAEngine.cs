// Stands in for the native transient engine PowerETA.dll behind the managed wrapper (022). It does
// no electromagnetic transient simulation: it solves the three-phase network in the steady state
// (sources behind their impedances, lines, transformers, breakers, loads) once for every interval
// in which the breaker states and active faults stay the same, and samples those phasors over the
// run time as the instrument transformers' secondary waveforms.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.InteropServices;

namespace PowerETA
{
    public static unsafe class PowerETAEngine
    {
        public const int ERR_NOT_LOADED = 1;
        public const int ERR_NO_SYSTEM = 2;
        public const int ERR_MISSING_DATA = 3;
        public const int ERR_UNKNOWN_BUS = 4;

        private const double MIN_Z = 1e-6;
        private const double NODE_TO_GROUND = 1e-9;
        private static readonly Complex A = Complex.FromPolarCoordinates(1, 2 * Math.PI / 3);

        private class Branch
        {
            public int From, To, Breaker = -1;
            public Complex Y1, Y0;
            public bool IsLine;
        }

        private class Shunt
        {
            public int Node;
            public Complex Y1, Y0, E;
        }

        public static HINSTANCE__* Load()
        {
            HINSTANCE__* pLib = (HINSTANCE__*)Marshal.AllocHGlobal(sizeof(HINSTANCE__));
            pLib->unused = 0;
            return pLib;
        }

        public static void Free(HINSTANCE__* pLib)
        {
            Marshal.FreeHGlobal((IntPtr)pLib);
        }

        /// <summary>
        /// Samples from time 0 at the record step up to the run time; 0.25 s at 0.001 s gives 250.
        /// </summary>
        public static int GetSampleCount(sPSSystemData* pSystem)
        {
            return (int)Math.Ceiling(pSystem->dMaxSimTime * (1.0 / pSystem->dRecordTimeStep));
        }

        /// <summary>
        /// Writes, for each CT, VT and CVT in service in turn, GetSampleCount samples of phases A,
        /// B, C and N (their sum): secondary amperes and volts. Returns 0 or an ERR_ code.
        /// </summary>
        public static int Execute(HINSTANCE__* pLib, sPSSystemData* pSystem, sPSBus* pBuses,
            sPSSource* pSources, sPSGenerator* pGenerators, sPSLoad* pLoads, sPSCircuitBreaker* pBreakers,
            sPSTwoWdgTfr* pTwoWdg, sPSThreeWdgTfr* pThreeWdg, sPSSCktTLine* pLines, sThreeTerminalLine* pThreeTermLines,
            sPSDCktTLine* pDoubleLines, sPSCT* pCTs, sPSVT* pVTs, sPSCVT* pCVTs, sPSConstFaultData* pFaults,
            double* pCTOut, double* pVTOut, double* pCVTOut)
        {
            if (pLib == null)
                return ERR_NOT_LOADED;
            if (pSystem == null)
                return ERR_NO_SYSTEM;
            sPSSystemData s = *pSystem;
            if ((s.nNoOfBus > 0 && pBuses == null) || (s.nNoOfSources > 0 && pSources == null)
                || (s.nNoOfSyncGenerators > 0 && pGenerators == null) || (s.nNoOfLoads > 0 && pLoads == null)
                || (s.nNoOfCB > 0 && pBreakers == null) || (s.nNoOfTwoWdgTfr > 0 && pTwoWdg == null)
                || (s.nNoOfThreeeWdgTfr > 0 && pThreeWdg == null) || (s.nNoOfSCktTLine > 0 && pLines == null)
                || (s.nNoOf3TerminalLines > 0 && pThreeTermLines == null) || (s.nNoOfDCktTLine > 0 && pDoubleLines == null)
                || (s.nNoOfCTs > 0 && pCTs == null) || (s.nNoOfVTs > 0 && pVTs == null)
                || (s.nNoOfCVTs > 0 && pCVTs == null) || (s.nNoOfFaults > 0 && pFaults == null))
                return ERR_MISSING_DATA;

            // Nodes: the buses, then internal points (transformer star points, line tees, faults).
            Dictionary<int, int> cNodeOfBus = new Dictionary<int, int>();
            List<double> lNodekV = new List<double>();
            for (int i = 0; i < s.nNoOfBus; i++)
            {
                cNodeOfBus[pBuses[i].nBusNo] = lNodekV.Count;
                lNodekV.Add(pBuses[i].dNominalVoltage);
            }
            Func<int, int> Node = delegate (int nBus)
            {
                int n;
                if (!cNodeOfBus.TryGetValue(nBus, out n))
                    throw new KeyNotFoundException();
                return n;
            };
            Func<int, int> NewNode = delegate (int nLike) { lNodekV.Add(lNodekV[nLike]); return lNodekV.Count - 1; };
            // Ohms at a node's voltage to per unit on the system base.
            Func<int, double, double, Complex> PerUnit = delegate (int n, double r, double x)
            {
                return new Complex(r, x) * s.dBaseMVA / (lNodekV[n] * lNodekV[n]);
            };

            List<Branch> lBranches = new List<Branch>();
            List<Shunt> lShunts = new List<Shunt>();
            try
            {
                for (int i = 0; i < s.nNoOfSources; i++)
                {
                    sPSSource o = pSources[i];
                    lShunts.Add(new Shunt { Node = Node(o.nFromBusNo), Y1 = Admittance(new Complex(o.dr1, o.dx1)), Y0 = Admittance(new Complex(o.dr0, o.dx0)), E = o.dSpVoltage });
                }
                for (int i = 0; i < s.nNoOfSyncGenerators; i++)
                {
                    sPSGenerator o = pGenerators[i];
                    double dScale = s.dBaseMVA / (o.dMVARating * Math.Max(1, o.nNoOfUnits));
                    lShunts.Add(new Shunt { Node = Node(o.nBusNo), Y1 = Admittance(new Complex(o.dRa, o.dXDdoubledash) * dScale), E = o.dSpVoltage });
                }
                for (int i = 0; i < s.nNoOfLoads; i++)
                {
                    // Constant impedance drawing the given MW and MVAr at 1 pu.
                    sPSLoad o = pLoads[i];
                    lShunts.Add(new Shunt { Node = Node(o.nFromBusNo), Y1 = new Complex(o.dRealPower, -o.dReactivePower) / s.dBaseMVA });
                }
                for (int i = 0; i < s.nNoOfCB; i++)
                {
                    Complex y = Admittance(MIN_Z);
                    lBranches.Add(new Branch { From = Node(pBreakers[i].nFromBus), To = Node(pBreakers[i].nToBus), Y1 = y, Y0 = y, Breaker = i });
                }
                for (int i = 0; i < s.nNoOfSCktTLine; i++)
                {
                    sPSSCktTLine o = pLines[i];
                    int nFrom = Node(o.nFromBus);
                    AddLine(lBranches, nFrom, Node(o.nToBus), PerUnit(nFrom, o.dR1perkm, o.dX1perkm) * o.dlengthkm, PerUnit(nFrom, o.dR0perkm, o.dX0perkm) * o.dlengthkm);
                }
                for (int i = 0; i < s.nNoOf3TerminalLines; i++)
                {
                    sThreeTerminalLine o = pThreeTermLines[i];
                    int nFrom = Node(o.nFromBus), nTee = NewNode(nFrom);
                    Complex z1 = PerUnit(nFrom, o.dR1perkm, o.dX1perkm), z0 = PerUnit(nFrom, o.dR0perkm, o.dX0perkm);
                    AddLine(lBranches, nFrom, nTee, z1 * o.dtapdistance, z0 * o.dtapdistance);
                    AddLine(lBranches, nTee, Node(o.nToBus), z1 * (o.dlength - o.dtapdistance), z0 * (o.dlength - o.dtapdistance));
                    AddLine(lBranches, nTee, Node(o.nTerBus), PerUnit(nFrom, o.dR1Terperkm, o.dX1Terperkm) * o.dTerLength, PerUnit(nFrom, o.dR0Terperkm, o.dX0Terperkm) * o.dTerLength);
                }
                for (int i = 0; i < s.nNoOfDCktTLine; i++)
                {
                    // Each circuit from its own 3 by 3 block: z1 = self - mutual, z0 = self + 2 mutual.
                    sPSDCktTLine* p = pDoubleLines + i;
                    for (int c = 0; c < 2; c++)
                    {
                        Complex zSelf = 0, zMutual = 0;
                        for (int r = 0; r < 3; r++)
                            for (int k = 0; k < 3; k++)
                            {
                                int ix = (3 * c + r) * 6 + 3 * c + k;
                                Complex z = new Complex(p->dR1perkm[ix], p->dX1perkm[ix]);
                                if (r == k) zSelf += z / 3; else zMutual += z / 6;
                            }
                        int nFrom = Node(c == 0 ? p->nFromBus1ckt : p->nFromBus2ckt);
                        int nTo = Node(c == 0 ? p->nToBus1ckt : p->nToBus2ckt);
                        Complex zBase = PerUnit(nFrom, 1, 0) * p->dlengthkm;
                        AddLine(lBranches, nFrom, nTo, (zSelf - zMutual) * zBase, (zSelf + 2 * zMutual) * zBase);
                    }
                }
                for (int i = 0; i < s.nNoOfTwoWdgTfr; i++)
                {
                    // A delta side passes no zero-sequence current; the other side, if star, then
                    // has its zero-sequence path to ground through the transformer.
                    sPSTwoWdgTfr o = pTwoWdg[i];
                    double dScale = s.dBaseMVA / o.dMVARating;
                    int nPrim = Node(o.nPrimBusNo), nSec = Node(o.nSecBusNo);
                    bool bPrimDelta = char.ToUpper(o.cPrimConfig) == 'D', bSecDelta = char.ToUpper(o.cSecConfig) == 'D';
                    Complex y0 = Admittance(new Complex(o.dr0, o.dx0) * dScale);
                    lBranches.Add(new Branch { From = nPrim, To = nSec, Y1 = Admittance(new Complex(o.dr1, o.dx1) * dScale), Y0 = bPrimDelta || bSecDelta ? Complex.Zero : y0 });
                    if (bPrimDelta != bSecDelta)
                        lShunts.Add(new Shunt { Node = bPrimDelta ? nSec : nPrim, Y0 = y0 });
                }
                for (int i = 0; i < s.nNoOfThreeeWdgTfr; i++)
                {
                    // Star equivalent: zP = (zPS + zPT - zST) / 2 and so on.
                    sPSThreeWdgTfr o = pThreeWdg[i];
                    double dScale = s.dBaseMVA / o.dMVARating / 2;
                    Complex zPS = new Complex(o.dR1PS, o.dX1PS), zST = new Complex(o.dR1ST, o.dX1ST), zPT = new Complex(o.dR1PT, o.dX1PT);
                    Complex z0PS = new Complex(o.dR0PS, o.dX0PS), z0ST = new Complex(o.dR0ST, o.dX0ST), z0PT = new Complex(o.dR0PT, o.dX0PT);
                    int nStar = NewNode(Node(o.nPriBusNo));
                    AddWinding(lBranches, lShunts, Node(o.nPriBusNo), nStar, o.cPrimconfig, (zPS + zPT - zST) * dScale, (z0PS + z0PT - z0ST) * dScale);
                    AddWinding(lBranches, lShunts, Node(o.nSecBusNo), nStar, o.cSecconfig, (zPS + zST - zPT) * dScale, (z0PS + z0ST - z0PT) * dScale);
                    AddWinding(lBranches, lShunts, Node(o.nTerBusNo), nStar, o.cTerconfig, (zPT + zST - zPS) * dScale, (z0PT + z0ST - z0PS) * dScale);
                }
                for (int i = 0; i < s.nNoOfCTs; i++)
                {
                    Node(pCTs[i].nFromBus);
                    Node(pCTs[i].nToBus);
                }
                for (int i = 0; i < s.nNoOfVTs; i++)
                    Node(pVTs[i].nVTbusNo);
                for (int i = 0; i < s.nNoOfCVTs; i++)
                    Node(pCVTs[i].nFromBusno);
            }
            catch (KeyNotFoundException)
            {
                return ERR_UNKNOWN_BUS;
            }

            // A fault on a line splits it at the fault location; elsewhere it sits on its from-bus.
            int[] anFaultNode = new int[s.nNoOfFaults];
            for (int i = 0; i < s.nNoOfFaults; i++)
            {
                int nFrom, nTo;
                if (!cNodeOfBus.TryGetValue(pFaults[i].nFaultFromBusNo, out nFrom) || !cNodeOfBus.TryGetValue(pFaults[i].nFaultToBusNo, out nTo))
                    return ERR_UNKNOWN_BUS;
                anFaultNode[i] = nFrom;
                Branch oLine = lBranches.Find(b => b.IsLine && ((b.From == nFrom && b.To == nTo) || (b.From == nTo && b.To == nFrom)));
                if (oLine != null)
                {
                    double dAt = Math.Min(Math.Max(pFaults[i].dFaultlocation / 100, 1e-6), 1 - 1e-6);
                    if (oLine.From != nFrom)
                        dAt = 1 - dAt;
                    anFaultNode[i] = NewNode(oLine.From);
                    lBranches.Remove(oLine);
                    lBranches.Add(new Branch { From = oLine.From, To = anFaultNode[i], Y1 = oLine.Y1 / dAt, Y0 = oLine.Y0 / dAt, IsLine = true });
                    lBranches.Add(new Branch { From = anFaultNode[i], To = oLine.To, Y1 = oLine.Y1 / (1 - dAt), Y0 = oLine.Y0 / (1 - dAt), IsLine = true });
                }
            }

            int nSamples = GetSampleCount(pSystem);
            double dOmega = 2 * Math.PI * s.dFrequency;
            Dictionary<string, Complex[]> cSolutions = new Dictionary<string, Complex[]>();
            for (int k = 0; k < nSamples; k++)
            {
                double t = k * s.dRecordTimeStep;
                bool[] abClosed = new bool[s.nNoOfCB];
                bool[] abFaulted = new bool[s.nNoOfFaults];
                string sState = "";
                for (int i = 0; i < s.nNoOfCB; i++)
                {
                    abClosed[i] = IsClosed(pBreakers[i], t);
                    sState += abClosed[i] ? "1" : "0";
                }
                sState += "|";
                for (int i = 0; i < s.nNoOfFaults; i++)
                {
                    abFaulted[i] = t >= pFaults[i].dFaultOccuringTime && t < pFaults[i].dFaultClearingTime;
                    sState += abFaulted[i] ? "1" : "0";
                }
                Complex[] aV;
                if (!cSolutions.TryGetValue(sState, out aV))
                {
                    aV = Solve(lNodekV, lBranches, lShunts, abClosed, pFaults, anFaultNode, abFaulted, s.dBaseMVA);
                    cSolutions.Add(sState, aV);
                }
                Complex oRotation = Complex.FromPolarCoordinates(Math.Sqrt(2), dOmega * t);

                int m = 0;
                for (int i = 0; i < s.nNoOfCTs; i++)
                {
                    if (!pCTs[i].bOpStatus)
                        continue;
                    int nFrom = cNodeOfBus[pCTs[i].nFromBus], nTo = cNodeOfBus[pCTs[i].nToBus];
                    Complex[] aI = new Complex[3];
                    foreach (Branch b in lBranches)
                    {
                        if ((b.Breaker >= 0 && !abClosed[b.Breaker]) || !((b.From == nFrom && b.To == nTo) || (b.From == nTo && b.To == nFrom)))
                            continue;
                        Complex[] aDrop = new Complex[3];
                        for (int p = 0; p < 3; p++)
                            aDrop[p] = (b.From == nFrom ? 1 : -1) * (aV[3 * b.From + p] - aV[3 * b.To + p]);
                        Complex[] aIb = Multiply(b.Y1, b.Y0, aDrop);
                        for (int p = 0; p < 3; p++)
                            aI[p] += aIb[p];
                    }
                    double dAmps = s.dBaseMVA * 1000 / (Math.Sqrt(3) * lNodekV[nFrom]) / pCTs[i].dCTRatio;
                    Sample(pCTOut, (m++ * nSamples + k) * 4, aI, dAmps * oRotation);
                }
                m = 0;
                for (int i = 0; i < s.nNoOfVTs; i++)
                {
                    if (!pVTs[i].bOpStatus)
                        continue;
                    int n = cNodeOfBus[pVTs[i].nVTbusNo];
                    double dVolts = lNodekV[n] * 1000 / Math.Sqrt(3) * pVTs[i].dSeckV / pVTs[i].dPrimkV;
                    Sample(pVTOut, (m++ * nSamples + k) * 4, new[] { aV[3 * n], aV[3 * n + 1], aV[3 * n + 2] }, dVolts * oRotation);
                }
                m = 0;
                for (int i = 0; i < s.nNoOfCVTs; i++)
                {
                    if (!pCVTs[i].bOpStatus)
                        continue;
                    int n = cNodeOfBus[pCVTs[i].nFromBusno];
                    // the capacitive divider brings the bus voltage down to the transformer's primary
                    double dDivider = pCVTs[i].dC1f + pCVTs[i].dC2f > 0 ? pCVTs[i].dC1f / (pCVTs[i].dC1f + pCVTs[i].dC2f) : 1;
                    double dVolts = lNodekV[n] * 1000 / Math.Sqrt(3) * dDivider * pCVTs[i].dseckV / pCVTs[i].dprimkV;
                    Sample(pCVTOut, (m++ * nSamples + k) * 4, new[] { aV[3 * n], aV[3 * n + 1], aV[3 * n + 2] }, dVolts * oRotation);
                }
            }
            return 0;
        }

        private static Complex Admittance(Complex z)
        {
            return 1 / (z.Magnitude < MIN_Z ? MIN_Z : z);
        }

        private static void AddLine(List<Branch> lBranches, int nFrom, int nTo, Complex z1, Complex z0)
        {
            lBranches.Add(new Branch { From = nFrom, To = nTo, Y1 = Admittance(z1), Y0 = Admittance(z0), IsLine = true });
        }

        /// <summary>
        /// A winding from its bus to the star point. A delta winding ('D') passes no zero-sequence
        /// current from its bus but closes the star point's zero-sequence path to ground.
        /// </summary>
        private static void AddWinding(List<Branch> lBranches, List<Shunt> lShunts, int nBus, int nStar, char cConfig, Complex z1, Complex z0)
        {
            bool bDelta = char.ToUpper(cConfig) == 'D';
            lBranches.Add(new Branch { From = nBus, To = nStar, Y1 = Admittance(z1), Y0 = bDelta ? Complex.Zero : Admittance(z0) });
            if (bDelta)
                lShunts.Add(new Shunt { Node = nStar, Y0 = Admittance(z0) });
        }

        /// <summary>
        /// A breaker changes state at its opening and closing times, in the order they come.
        /// </summary>
        private static bool IsClosed(sPSCircuitBreaker o, double t)
        {
            bool bClosed = o.nStatus != 6;
            double dFirst = bClosed ? o.dOpeningTime : o.dClosingTime;
            double dSecond = bClosed ? o.dClosingTime : o.dOpeningTime;
            if (t >= dFirst)
                bClosed = !bClosed;
            if (t >= dFirst && dSecond > dFirst && t >= dSecond)
                bClosed = !bClosed;
            return bClosed;
        }

        /// <summary>
        /// Phase admittances of a balanced element from its sequence admittances (y2 = y1): self
        /// (y0 + 2 y1) / 3, mutual (y0 - y1) / 3, applied to a phase vector.
        /// </summary>
        private static Complex[] Multiply(Complex y1, Complex y0, Complex[] aX)
        {
            Complex ySelf = (y0 + 2 * y1) / 3, yMutual = (y0 - y1) / 3;
            Complex[] aR = new Complex[3];
            for (int p = 0; p < 3; p++)
                aR[p] = ySelf * aX[p] + yMutual * (aX[(p + 1) % 3] + aX[(p + 2) % 3]);
            return aR;
        }

        private static void Stamp(Complex[,] aY, int i, int j, Complex y1, Complex y0, int nSign)
        {
            Complex ySelf = (y0 + 2 * y1) / 3, yMutual = (y0 - y1) / 3;
            for (int p = 0; p < 3; p++)
                for (int q = 0; q < 3; q++)
                    aY[3 * i + p, 3 * j + q] += nSign * (p == q ? ySelf : yMutual);
        }

        /// <summary>
        /// Node voltages (per unit, phases A, B, C of each node) for one set of breaker states and
        /// active faults.
        /// </summary>
        private static Complex[] Solve(List<double> lNodekV, List<Branch> lBranches, List<Shunt> lShunts, bool[] abClosed,
            sPSConstFaultData* pFaults, int[] anFaultNode, bool[] abFaulted, double dBaseMVA)
        {
            int n = 3 * lNodekV.Count;
            Complex[,] aY = new Complex[n, n + 1];
            for (int i = 0; i < n; i++)
                aY[i, i] = NODE_TO_GROUND;
            foreach (Branch b in lBranches)
            {
                if (b.Breaker >= 0 && !abClosed[b.Breaker])
                    continue;
                Stamp(aY, b.From, b.From, b.Y1, b.Y0, 1);
                Stamp(aY, b.To, b.To, b.Y1, b.Y0, 1);
                Stamp(aY, b.From, b.To, b.Y1, b.Y0, -1);
                Stamp(aY, b.To, b.From, b.Y1, b.Y0, -1);
            }
            foreach (Shunt o in lShunts)
            {
                Stamp(aY, o.Node, o.Node, o.Y1, o.Y0, 1);
                Complex[] aI = Multiply(o.Y1, o.Y0, new[] { o.E, o.E * A * A, o.E * A });
                for (int p = 0; p < 3; p++)
                    aY[3 * o.Node + p, n] += aI[p];
            }
            for (int f = 0; f < abFaulted.Length; f++)
            {
                if (!abFaulted[f])
                    continue;
                // Codes 1-3: one phase to ground; 4: ABC to ground; 5-7: AB, AC, BC with ground;
                // 8: ABC without ground. Phases join through the phase resistance, the join goes to
                // ground through the ground resistance.
                int nType = pFaults[f].nFaultType;
                bool[] abPhase = {
                    nType == 1 || nType == 4 || nType == 5 || nType == 6 || nType == 8,
                    nType == 2 || nType == 4 || nType == 5 || nType == 7 || nType == 8,
                    nType == 3 || nType == 4 || nType == 6 || nType == 7 || nType == 8 };
                int nNode = anFaultNode[f];
                double dZBase = lNodekV[nNode] * lNodekV[nNode] / dBaseMVA;
                double gPhase = 1 / Math.Max(pFaults[f].dFaultResPhaseNeutral / dZBase, MIN_Z);
                double gGround = nType == 8 ? 0 : 1 / Math.Max(pFaults[f].dFaultResNeutralGround / dZBase, MIN_Z);
                double gSum = gGround;
                foreach (bool b in abPhase)
                    gSum += b ? gPhase : 0;
                for (int p = 0; p < 3; p++)
                    for (int q = 0; q < 3; q++)
                        if (abPhase[p] && abPhase[q])
                            aY[3 * nNode + p, 3 * nNode + q] += (p == q ? gPhase : 0) - gPhase * gPhase / gSum;
            }

            // Gaussian elimination with partial pivoting on the augmented matrix.
            for (int c = 0; c < n; c++)
            {
                int nPivot = c;
                for (int r = c + 1; r < n; r++)
                    if (aY[r, c].Magnitude > aY[nPivot, c].Magnitude)
                        nPivot = r;
                for (int k = c; k <= n; k++)
                {
                    Complex x = aY[c, k]; aY[c, k] = aY[nPivot, k]; aY[nPivot, k] = x;
                }
                for (int r = c + 1; r < n; r++)
                {
                    Complex dFactor = aY[r, c] / aY[c, c];
                    if (dFactor == Complex.Zero)
                        continue;
                    for (int k = c; k <= n; k++)
                        aY[r, k] -= dFactor * aY[c, k];
                }
            }
            Complex[] aV = new Complex[n];
            for (int r = n - 1; r >= 0; r--)
            {
                Complex x = aY[r, n];
                for (int k = r + 1; k < n; k++)
                    x -= aY[r, k] * aV[k];
                aV[r] = x / aY[r, r];
            }
            return aV;
        }

        /// <summary>
        /// Instantaneous values of three phasors at one instant (oScale carries the rotation), and
        /// their sum as N.
        /// </summary>
        private static void Sample(double* pOut, int ix, Complex[] aPhasor, Complex oScale)
        {
            pOut[ix + 3] = 0;
            for (int p = 0; p < 3; p++)
            {
                pOut[ix + p] = (aPhasor[p] * oScale).Real;
                pOut[ix + 3] += pOut[ix + p];
            }
        }
    }
}
