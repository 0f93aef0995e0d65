using System.Data;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One relay function of an F6Test relay (a Relay_Functions row, read in Order_Number order):
    /// its type, nominal values, tolerances and the function's own VT/CT ratios (F6Test 4.0).
    /// </summary>
    public class F6tRelayFunctionData : F6tDbData
    {
        public F6tRelayFunctionData(DataRow row, RelayData relayData, bool bIsF6TesTVer4)
        {
            LoadFromDataRow(row, relayData, bIsF6TesTVer4);
        }

        public int RelayFunId { get; set; }
        public int RelayId { get; set; }
        public int OrderNumber { get; set; }
        public string FunctionName { get; set; }
        public double VTPrimary { get; set; }
        public double VTSecondary { get; set; }
        public double CTPrimary { get; set; }
        public double CTSecondary { get; set; }
        public bool Enabled { get; set; }
        public string EnabledFormula { get; set; }
        public double NominalVoltage { get; set; }
        public string NominalVoltagePhPhFormula { get; set; }
        public string NominalVoltagePhNFormula { get; set; }
        public double NominalCurrent { get; set; }
        public string NominalCurrentFormula { get; set; }
        public double TolerancePlus { get; set; }
        public string TolerancePlusFormula { get; set; }
        public double ToleranceMinus { get; set; }
        public string ToleranceMinusFormula { get; set; }
        public double ToleranceAbsolute { get; set; }
        public string ToleranceAbsoluteFormula { get; set; }
        public double TimeTolerancePlus { get; set; }
        public string TimeTolerancePlusFormula { get; set; }
        public double TimeToleranceMinus { get; set; }
        public string TimeToleranceMinusFormula { get; set; }
        public double TimeToleranceAbsolute { get; set; }
        public string TimeToleranceAbsoluteFormula { get; set; }
        public double InherentOpTime { get; set; }
        public string InherentOpTimeFormula { get; set; }
        public string ThetaOrDiffEquation { get; set; }
        public string ThetaFormula { get; set; }
        public double RefCurrent { get; set; }
        public string RefCurrentFormula { get; set; }
        public byte RatioCompWindingNo { get; set; }
        public int RelayInternallyCompensated { get; set; }
        public double LineImpedance { get; set; }
        public string LineImpedanceFormula { get; set; }
        public double LineImpedanceAngle { get; set; }
        public string LineImpedanceAngleFormula { get; set; }
        public double KNLineImpedance { get; set; }
        public string KNLineImpedanceFormula { get; set; }
        public double KNLineImpedanceAngle { get; set; }
        public string KNLineImpedanceAngleFormula { get; set; }
        public double Z0LineImpedance { get; set; }
        public string Z0LineImpedanceFormula { get; set; }
        public double Z0LineImpedanceAngle { get; set; }
        public string Z0LineImpedanceAngleFormula { get; set; }
        public bool ImpedanceCorrection { get; set; }
        public double DistanceFromOrigin { get; set; }
        public string DistanceFromOriginFormula { get; set; }
        public double TimeDelay { get; set; }
        public string TimeDelayFormula { get; set; }
        public double ExponentOfCurve { get; set; }
        public string ExponentOfCurveFormula { get; set; }
        public bool PhNSepArcResistance { get; set; }
        public bool PhPhSepArcResistance { get; set; }
        public bool ThreePhSepArcResistance { get; set; }
        public EFunctionType FunctionType { get; set; }
        public EPhases NumberOfPhases { get; set; }
        public EDisplayUnitsPriSec PrimarySecondary { get; set; }
        public double EffectiveVTR { get; set; }
        public double EffectiveCTR { get; set; }
        public double EffectiveTR { get; set; }

        private void LoadFromDataRow(DataRow row, RelayData relayData, bool bIsF6TesTVer4)
        {
            if (row != null)
            {
                RelayFunId = ReadRowInt(row, 0);
                RelayId = ReadRowInt(row, 1);
                OrderNumber = ReadRowInt(row, 2);
                FunctionName = ReadRowString(row, 3);
                VTPrimary = ReadRowDouble(row, 6);
                VTSecondary = ReadRowDouble(row, 7);
                CTPrimary = ReadRowDouble(row, 8);
                CTSecondary = ReadRowDouble(row, 9);
                Enabled = ReadRowBoolean(row, 10);
                EnabledFormula = ReadRowFormula(row, 11);
                NominalVoltage = ReadRowDouble(row, 12);
                NominalVoltagePhPhFormula = ReadRowFormula(row, 13);
                NominalVoltagePhNFormula = ReadRowFormula(row, 14);
                NominalCurrent = ReadRowDouble(row, 15);
                NominalCurrentFormula = ReadRowFormula(row, 16);
                TolerancePlus = ReadRowDouble(row, 18);
                TolerancePlusFormula = ReadRowFormula(row, 19);
                ToleranceMinus = ReadRowDouble(row, 20);
                ToleranceMinusFormula = ReadRowFormula(row, 21);
                ToleranceAbsolute = ReadRowDouble(row, 22);
                ToleranceAbsoluteFormula = ReadRowFormula(row, 23);
                TimeTolerancePlus = ReadRowDouble(row, 24);
                TimeTolerancePlusFormula = ReadRowFormula(row, 25);
                TimeToleranceMinus = ReadRowDouble(row, 26);
                TimeToleranceMinusFormula = ReadRowFormula(row, 27);
                TimeToleranceAbsolute = ReadRowDouble(row, 28);
                TimeToleranceAbsoluteFormula = ReadRowFormula(row, 29);
                InherentOpTime = ReadRowDouble(row, 30);
                InherentOpTimeFormula = ReadRowFormula(row, 31);
                ThetaOrDiffEquation = ReadRowString(row, 32);
                ThetaFormula = ReadRowFormula(row, 33);
                RefCurrent = ReadRowDouble(row, 34);
                RefCurrentFormula = ReadRowFormula(row, 35);
                RatioCompWindingNo = ReadRowByte(row, 37);
                RelayInternallyCompensated = ReadRowInt(row, 38);
                LineImpedance = ReadRowDouble(row, 39);
                LineImpedanceFormula = ReadRowFormula(row, 40);
                LineImpedanceAngle = ReadRowDouble(row, 41);
                LineImpedanceAngleFormula = ReadRowFormula(row, 42);
                KNLineImpedance = ReadRowDouble(row, 43);
                KNLineImpedanceFormula = ReadRowFormula(row, 44);
                KNLineImpedanceAngle = ReadRowDouble(row, 45);
                KNLineImpedanceAngleFormula = ReadRowFormula(row, 46);
                Z0LineImpedance = ReadRowDouble(row, 47);
                Z0LineImpedanceFormula = ReadRowFormula(row, 48);
                Z0LineImpedanceAngle = ReadRowDouble(row, 49);
                Z0LineImpedanceAngleFormula = ReadRowFormula(row, 50);
                ImpedanceCorrection = ReadRowBoolean(row, 51);
                DistanceFromOrigin = ReadRowDouble(row, 52);
                DistanceFromOriginFormula = ReadRowFormula(row, 53);
                TimeDelay = ReadRowDouble(row, 54);
                TimeDelayFormula = ReadRowFormula(row, 55);
                ExponentOfCurve = ReadRowDouble(row, 56);
                ExponentOfCurveFormula = ReadRowFormula(row, 57);
                PhNSepArcResistance = ReadRowBoolean(row, 58);
                PhPhSepArcResistance = ReadRowBoolean(row, 59);
                ThreePhSepArcResistance = ReadRowBoolean(row, 60);
                FunctionType = F6tHelper.GetRelayFunctionType(ReadRowByte(row, 4));
                NumberOfPhases = ReadRowByte(row, 36) == 1 ? EPhases.SinglePhase : EPhases.ThreePhase;
                PrimarySecondary = ReadRowByte(row, 17) == 1 ? EDisplayUnitsPriSec.Primary : EDisplayUnitsPriSec.Secondary;

                // Functions of an F6Test 4.0 relay carry their own VT and CT; older ones use the
                // relay's.
                EffectiveVTR = relayData.VTR;
                EffectiveCTR = relayData.CTR;
                if (bIsF6TesTVer4 && VTSecondary > 0 && CTSecondary > 0)
                {
                    EffectiveVTR = VTPrimary / VTSecondary;
                    EffectiveCTR = CTPrimary / CTSecondary;
                }
                EffectiveTR = EffectiveCTR > 0 ? EffectiveVTR / EffectiveCTR : EffectiveVTR;
            }
        }
    }
}
