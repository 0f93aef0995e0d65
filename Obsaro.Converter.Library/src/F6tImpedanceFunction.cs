/*
 * Converts one relay function's impedance settings from an ODBC database into a
 * RelayFunctionImpedance model. ReadAndWrite first queries the Zone table for the function and,
 * for each zone row, at once queries that zone's mho rows and characteristic elements, caching all
 * three kinds of rows in lists. It then fills the function object from the relay function data and
 * groups the cached zones by fault type index 0 to 2, making one ImpedanceFaultSpec per non-empty
 * group. Each zone in a group becomes a general, mho or offset-mho element. The version flag
 * decides whether values are divided by a ratio and whether worksheet entries are read and
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obsaro.ProTesT.Common;
using Obsaro.F6;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Each instance holds the state for one relay function: the constructor arguments plus three
    /// lists that the read step fills and the write step only queries.
    /// </summary>
    public class F6tImpedanceFunction
    {
        #region Private Members

        /// <summary>
        /// Used for every query: zones, mho rows, characteristic elements and, when the version
        /// flag is set, worksheet rows read per zone during the write step.
        /// </summary>
        private OdbcDb _odbcDb = null;
        private Relay m_oRelay;
        private F6tRelayFunctionData _relayFunctionData;
        /// <summary>
        /// Overwritten by the constructor. When true, impedance and minimum current values are
        /// divided by a ratio and worksheet entries are attached; when false, values pass through
        /// unscaled and no worksheet is read.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;

        /// <summary>
        /// Zones in Order_Number order from the query. The write step filters this list by
        /// FaultTypeIndex, so zones keep that order inside each fault spec.
        /// </summary>
        List<F6tZoneData> _zoneDataList = new List<F6tZoneData>();
        /// <summary>
        /// Mho rows for every cached zone, matched back to their zone by ZoneId in GetMhoData.
        /// </summary>
        List<F6tMhoData> _mhoDataList = new List<F6tMhoData>();
        /// <summary>
        /// Characteristic elements for every cached zone, matched by ZoneId and sorted by
        /// OrderNumber in GetZoneWiseElementsData.
        /// </summary>
        List<F6tZoneElementData> _ZoneElementDataList = new List<F6tZoneElementData>();

        /// <summary>
        /// Rows read for the zone currently being written. WriteWorksheetInfo replaces this list on
        /// each call, so it only ever holds one zone's rows.
        /// </summary>
        List<F6tWorksheetData> cF6tWorksheetDataList = new List<F6tWorksheetData>();
        #endregion

        #region Constructor(s)
        public F6tImpedanceFunction(F6tRelayFunctionData relayFunctionData, OdbcDb odbcDb, Obsaro.F6.Model.Relay oRelay, bool bIsF6TesTVer4)
        {
            _relayFunctionData = relayFunctionData;
            _odbcDb = odbcDb;
            m_oRelay = oRelay;
            m_bIsF6TesTVer4 = bIsF6TesTVer4;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reading must come first, because WriteParameters builds everything from the three cached
        /// lists. The lists are only appended to, never cleared, within this class.
        /// </summary>
        public RelayFunctionImpedance ReadAndWrite()
        {
            ReadZoneDataFromDb();
            return WriteParameters();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the function's zones and, nested inside the same loop, each zone's mho and element
        /// rows. This makes one query per zone for each child table. If the data set is null or its
        /// first table has no rows, all three lists stay empty and WriteParameters produces a
        /// function with no fault specs.
        /// </summary>
        private void ReadZoneDataFromDb()
        {
            DataSet pDataSet = null;

            try
            {
                // The relay function id is formatted straight into the SQL text. Order_Number
                // sorting here fixes the order in which zones become elements later.
                string strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM Zone WHERE Relay_Fn_ID = {0} ORDER BY Order_Number ", _relayFunctionData.RelayFunId);
                pDataSet = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException nErr)
            {
                // Only ObsaroException is caught, and it is rethrown as is. Any other exception
                // passes through unchanged.
                throw nErr;
            }

            if (pDataSet != null)
            {
                F6tZoneData oZoneData = null;
                DataTable tblResult = pDataSet.Tables[0];
                if (tblResult != null && tblResult.Rows.Count > 0)
                {
                    foreach (DataRow dr in tblResult.Rows)
                    {
                        oZoneData = null;
                        oZoneData = new F6tZoneData(dr);
                        if (oZoneData != null)
                        {
                            _zoneDataList.Add(oZoneData);
                            // Mho rows are loaded for every zone, whatever its CharType. This is
                            // so that GetMhoData can find them later without a second query.
                            ReadMhoDataFromDb(oZoneData.ZoneId);
                            ReadZoneElementDataFromDb(oZoneData.ZoneId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends every MhoTable row for the zone to the shared mho list. No ordering is
        /// requested, so when a zone has several rows, which one GetMhoData picks depends on the
        /// row order the database returns.
        /// </summary>
        private void ReadMhoDataFromDb(int zoneId)
        {
            DataSet pDataSet = null;

            try
            {
                string strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM MhoTable WHERE Zone_ID = {0}", zoneId);
                pDataSet = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException nErr)
            {
                throw nErr;
            }

            if (pDataSet != null)
            {
                F6tMhoData oMhoData = null;
                DataTable tblResult = pDataSet.Tables[0];
                if (tblResult != null && tblResult.Rows.Count > 0)
                {
                    foreach (DataRow dr in tblResult.Rows)
                    {
                        oMhoData = null;
                        oMhoData = new F6tMhoData(dr);
                        if (oMhoData != null)
                        {
                            _mhoDataList.Add(oMhoData);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends the zone's characteristic elements in Order_Number order. These rows are only
        /// used when the zone's CharType is 1.
        /// </summary>
        private void ReadZoneElementDataFromDb(int zoneId)
        {
            DataSet pDataSet = null;
            try
            {
                string strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM Zone_Char_Elements WHERE Zone_ID = {0} ORDER BY Order_Number", zoneId);
                pDataSet = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException nErr)
            {
                throw nErr;
            }

            if (pDataSet != null)
            {
                F6tZoneElementData oZoneElementData = null;
                DataTable tblResult = pDataSet.Tables[0];
                if (tblResult != null && tblResult.Rows.Count > 0)
                {
                    foreach (DataRow dr in tblResult.Rows)
                    {
                        oZoneElementData = null;
                        oZoneElementData = new F6tZoneElementData(dr);
                        if (oZoneElementData != null)
                        {
                            _ZoneElementDataList.Add(oZoneElementData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the function from the relay function data, then adds up to three fault specs, one
        /// for each fault type index 0, 1 and 2 that has at least one zone. An index with no zones
        /// adds nothing.
        /// </summary>
        private RelayFunctionImpedance WriteParameters()
        {
            // The ratio stays 1 unless the version flag is set. Only the Z1 and Z0 magnitudes are
            // divided by it; angles and the KN values are copied unchanged. For example, a line
            // impedance of 20 with a ratio of 4 is stored as 5.
            double dCTR = 1;
            if (m_bIsF6TesTVer4) // F6 Test Version 4
                dCTR = _relayFunctionData.EffectiveTR;

            RelayFunctionImpedance oFunction = RelayFunctionImpedance.Create(_relayFunctionData.FunctionName);

            oFunction.FunctionType = _relayFunctionData.FunctionType;
            oFunction.Enabled.CurrentValue = _relayFunctionData.Enabled;
            oFunction.Enabled.InvariantFormula = _relayFunctionData.EnabledFormula;

            oFunction.Z1LineImpedance.CurrentValue1 = _relayFunctionData.LineImpedance / dCTR;
            oFunction.Z1LineImpedance.Formula1 = _relayFunctionData.LineImpedanceFormula;
            oFunction.Z1LineImpedance.CurrentValue2 = _relayFunctionData.LineImpedanceAngle;
            oFunction.Z1LineImpedance.Formula2 = _relayFunctionData.LineImpedanceAngleFormula;

            oFunction.Z0LineImpedance.CurrentValue1 = _relayFunctionData.Z0LineImpedance / dCTR;
            oFunction.Z0LineImpedance.Formula1 = _relayFunctionData.Z0LineImpedanceFormula;
            oFunction.Z0LineImpedance.CurrentValue2 = _relayFunctionData.Z0LineImpedanceAngle;
            oFunction.Z0LineImpedance.Formula2 = _relayFunctionData.Z0LineImpedanceAngleFormula;

            oFunction.KNLineImpedance.CurrentValue1 = _relayFunctionData.KNLineImpedance;
            oFunction.KNLineImpedance.Formula1 = _relayFunctionData.KNLineImpedanceFormula;
            oFunction.KNLineImpedance.CurrentValue2 = _relayFunctionData.KNLineImpedanceAngle;
            oFunction.KNLineImpedance.Formula2 = _relayFunctionData.KNLineImpedanceAngleFormula;

            oFunction.ImpedanceCorrection = _relayFunctionData.ImpedanceCorrection;
            // The inherent operating time and the maximum additional delay are passed explicitly
            // in seconds, so the stored values are read as seconds.
            oFunction.InherentOperatingTime.SetCurrentValueInUnits(_relayFunctionData.InherentOpTime, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oFunction.InherentOperatingTime.InvariantFormula = _relayFunctionData.InherentOpTimeFormula;
            oFunction.DistanceFromOrigin.CurrentValue = _relayFunctionData.DistanceFromOrigin;
            oFunction.DistanceFromOrigin.InvariantFormula = _relayFunctionData.DistanceFromOriginFormula;
            oFunction.MaxAdditionalTimeDelay.SetCurrentValueInUnits(_relayFunctionData.TimeDelay, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oFunction.MaxAdditionalTimeDelay.InvariantFormula = _relayFunctionData.TimeDelayFormula;
            oFunction.ExponentOfCurve.CurrentValue = _relayFunctionData.ExponentOfCurve;
            oFunction.ExponentOfCurve.InvariantFormula = _relayFunctionData.ExponentOfCurveFormula;
            oFunction.AbsMinImpedanceTolerance.CurrentValue = _relayFunctionData.ToleranceAbsolute;
            oFunction.AbsMinImpedanceTolerance.InvariantFormula = _relayFunctionData.ToleranceAbsoluteFormula;
            oFunction.AbsMinTimeTolerance.CurrentValue = _relayFunctionData.TimeToleranceAbsolute;
            oFunction.AbsMinTimeTolerance.InvariantFormula = _relayFunctionData.TimeToleranceAbsoluteFormula;
            oFunction.AbsAngleTolerance.CurrentValue = Convert.ToDouble(_relayFunctionData.ThetaOrDiffEquation);
            oFunction.AbsAngleTolerance.InvariantFormula = _relayFunctionData.ThetaFormula;
            oFunction.TimeTolerances.Plus.CurrentValue = _relayFunctionData.TimeTolerancePlus;
            oFunction.TimeTolerances.Plus.InvariantFormula = _relayFunctionData.TimeTolerancePlusFormula;
            oFunction.TimeTolerances.Minus.CurrentValue = _relayFunctionData.TimeToleranceMinus;
            oFunction.TimeTolerances.Minus.InvariantFormula = _relayFunctionData.TimeToleranceMinusFormula;
            oFunction.AmplitudeTolerances.Plus.CurrentValue = _relayFunctionData.TolerancePlus;
            oFunction.AmplitudeTolerances.Plus.InvariantFormula = _relayFunctionData.TolerancePlusFormula;
            oFunction.AmplitudeTolerances.Minus.CurrentValue = _relayFunctionData.ToleranceMinus;
            oFunction.AmplitudeTolerances.Minus.InvariantFormula = _relayFunctionData.ToleranceMinusFormula;

            oFunction.NominalVoltagePhPh.CurrentValue = _relayFunctionData.NominalVoltage;
            // The phase-to-neutral value is derived rather than read. For example, 110
            // phase-to-phase gives 110 / 1.732 ≈ 63.5. Its formula is still taken from the data as
            // stored.
            oFunction.NominalVoltagePhN.CurrentValue = _relayFunctionData.NominalVoltage / Math.Sqrt(3);
            oFunction.NominalVoltagePhN.InvariantFormula = _relayFunctionData.NominalVoltagePhNFormula;
            oFunction.NominalVoltagePhPh.InvariantFormula = _relayFunctionData.NominalVoltagePhPhFormula;
            oFunction.NominalCurrent.CurrentValue = _relayFunctionData.NominalCurrent;
            oFunction.NominalCurrent.InvariantFormula = _relayFunctionData.NominalCurrentFormula;

            // The relay model and the relay function data are passed with a fixed key for each,
            // one for the VT and one for the CT.
            oFunction.VT = F6tHelper.GetVT(m_oRelay, _relayFunctionData, "Impedance_VT");
            oFunction.CT = F6tHelper.GetCT(m_oRelay, _relayFunctionData, "Impedance_CT");

            // The loop index is matched against each zone's FaultTypeIndex. The enum fault type
            // and the label for the spec are then taken from the first zone in the group, so all
            // zones in a group are expected to agree on them.
            for (byte faultType = 0; faultType < 3; faultType++)
            {
                List<F6tZoneData> FaultWiseZonesData = GetFaultWiseZonesData(faultType);

                if (FaultWiseZonesData.Count > 0)
                {
                    bool blnUseSepArcRes = false;
                    EFaultType eFaultType = FaultWiseZonesData[0].FaultType;
                    // A fault type not listed here leaves separate arc resistance off.
                    switch (eFaultType)
                    {
                        case EFaultType.PhN:
                            blnUseSepArcRes = _relayFunctionData.PhNSepArcResistance;
                            break;
                        case EFaultType.PhPh:
                            blnUseSepArcRes = _relayFunctionData.PhPhSepArcResistance;
                            break;
                        case EFaultType._3Ph:
                            blnUseSepArcRes = _relayFunctionData.ThreePhSepArcResistance;
                            break;
                    }
                    var oImpFaultSpec = new ImpedanceFaultSpec()
                    {
                        FaultType = eFaultType,
                        Label = FaultWiseZonesData[0].FaultName
                    };
                    oImpFaultSpec.UseSepArcResistance.CurrentValue = blnUseSepArcRes;
                    // The zone counter restarts at 1 for each fault spec and feeds the resistive
                    // reach symbol. For example, the second phase-to-phase zone gives
                    // "Zn2PhPhResRch".
                    int ixZone = 1;

                    foreach (F6tZoneData zoneData in FaultWiseZonesData)
                    {
                        string sResisReachSymbol = GetResistiveReachSymbol(eFaultType, ixZone);

                        // CharType 1 builds a general zone from its segment rows. Any other value
                        // is treated as mho, and the choice between plain and offset mho depends
                        // only on whether the zone's mho row has a reverse reach greater than
                        // zero.
                        if (zoneData.CharType == 1)
                        {
                            WriteZoneGeneral(zoneData.ZoneId, oImpFaultSpec, oFunction, zoneData, sResisReachSymbol);
                        }
                        else
                        {
                            // If no mho row matches, GetMhoData returns a newly constructed
                            // F6tMhoData, and the zone is built from that object's values.
                            F6tMhoData oMhoData = GetMhoData(zoneData.ZoneId);
                            if (oMhoData.ReverseReach > 0)
                            {
                                WriteZoneOffsetMho(oMhoData, oImpFaultSpec, oFunction, zoneData, sResisReachSymbol);
                            }
                            else
                            {
                                WriteZoneMho(oMhoData, oImpFaultSpec, oFunction, zoneData, sResisReachSymbol);
                            }
                        }
                        ixZone++;
                    }
                    // Added only after all of its zones are in place, so the function receives a
                    // complete fault spec.
                    oFunction.AddNewFault(oImpFaultSpec);
                }
            }// end of worksheet faultType loop

            // return the generated FUNCTION
            return oFunction;
        }

        /// <summary>
        /// Any fault type other than PhPh or _3Ph, including PhN, falls through to the PhN form of
        /// the symbol.
        /// </summary>
        private string GetResistiveReachSymbol(EFaultType eFaultType, int ixZone)
        {
            switch (eFaultType)
            {
                case EFaultType.PhPh:
                    return "Zn" + ixZone + "PhPhResRch";
                case EFaultType._3Ph:
                    return "Zn" + ixZone + "3PhResRch";
                case EFaultType.PhN:
                default:
                    return "Zn" + ixZone + "PhNResRch";
            }
        }

        /// <summary>
        /// Fills a plain mho element: forward reach and characteristic angle from the mho row,
        /// nominal time from the zone row. The worksheet step gets the mho row's resistive reach
        /// before the element is added to the fault spec.
        /// </summary>
        private void WriteZoneMho(F6tMhoData oMhoData, ImpedanceFaultSpec oImpFaultSpec, RelayFunctionImpedance oFunction, F6tZoneData oZoneData, string sResisReachSymbol)
        {
            ZoneElementMho oZoneElementMho = new ZoneElementMho();

            WriteCommonElementParameters(oZoneElementMho, oZoneData);
            oZoneElementMho.Label = oZoneData.ZoneName;
            oZoneElementMho.Reach.CurrentValue = oMhoData.ForwardReach;
            oZoneElementMho.Reach.InvariantFormula = oMhoData.ForwardReachFormula;
            oZoneElementMho.Angle.CurrentValue = oMhoData.CharacteristicAngle;
            oZoneElementMho.Angle.InvariantFormula = oMhoData.CharacteristicAngleFormula;
            oZoneElementMho.NominalOpTime.SetCurrentValueInUnits(oZoneData.NominalTime, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oZoneElementMho.NominalOpTime.InvariantFormula = oZoneData.NominalTimeFormula;

            WriteWorksheetInfo(oZoneElementMho, oFunction, oZoneData.ZoneId, sResisReachSymbol, oMhoData.ResistiveReach, oMhoData.ResistiveReachFormula);

            oImpFaultSpec.AddNewZone(oZoneElementMho);
        }

        /// <summary>
        /// Same as WriteZoneMho, plus the reverse reach written as the offset. The offset angle
        /// reuses the characteristic angle and its formula, so both angles of the element always
        /// match.
        /// </summary>
        private void WriteZoneOffsetMho(F6tMhoData oMhoData, ImpedanceFaultSpec oImpFaultSpec, RelayFunctionImpedance oFunction, F6tZoneData oF6tZoneData, string sResisReachSymbol)
        {
            var oZoneElementOMho = new ZoneElementOMho();

            WriteCommonElementParameters(oZoneElementOMho, oF6tZoneData);
            oZoneElementOMho.Label = oF6tZoneData.ZoneName;
            oZoneElementOMho.Reach.CurrentValue = oMhoData.ForwardReach;
            oZoneElementOMho.Reach.InvariantFormula = oMhoData.ForwardReachFormula;
            oZoneElementOMho.Angle.CurrentValue = oMhoData.CharacteristicAngle;
            oZoneElementOMho.Angle.InvariantFormula = oMhoData.CharacteristicAngleFormula;
            oZoneElementOMho.Offset.CurrentValue = oMhoData.ReverseReach;
            oZoneElementOMho.Offset.InvariantFormula = oMhoData.ReverseReachFormula;
            oZoneElementOMho.NominalOpTime.SetCurrentValueInUnits(oF6tZoneData.NominalTime, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oZoneElementOMho.NominalOpTime.InvariantFormula = oF6tZoneData.NominalTimeFormula;
            oZoneElementOMho.OffsetAngle.CurrentValue = oMhoData.CharacteristicAngle;
            oZoneElementOMho.OffsetAngle.InvariantFormula = oMhoData.CharacteristicAngleFormula;

            WriteWorksheetInfo(oZoneElementOMho, oFunction, oF6tZoneData.ZoneId, sResisReachSymbol, oMhoData.ResistiveReach, oMhoData.ResistiveReachFormula);

            oImpFaultSpec.AddNewZone(oZoneElementOMho);
        }

        /// <summary>
        /// Builds a general zone from its ordered element rows, turning each row into one segment.
        /// The row type decides between a line or an arc, and between a polar or a Cartesian point.
        /// Segments keep the OrderNumber order. No resistive reach value exists for this shape, so
        /// the worksheet step gets 0.00 and an empty formula.
        /// </summary>
        private void WriteZoneGeneral(int zoneId, ImpedanceFaultSpec oImpFaultSpec, RelayFunctionImpedance oFunction, F6tZoneData oZoneData, string sResisReachSymbol)
        {
            ZoneElementGeneral oZoneElementGeneral = new ZoneElementGeneral();
            List<F6tZoneElementData> zoneElementDataList = GetZoneWiseElementsData(zoneId);
            Segment oSegment = null;
            WriteCommonElementParameters(oZoneElementGeneral, oZoneData);
            oZoneElementGeneral.Label = oZoneData.ZoneName;
            oZoneElementGeneral.NominalOpTime.SetCurrentValueInUnits(oZoneData.NominalTime, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oZoneElementGeneral.NominalOpTime.InvariantFormula = oZoneData.NominalTimeFormula;
            foreach (F6tZoneElementData oZoneElementData in zoneElementDataList)
            {
                oSegment = null;
                // Types 1 and 2 read the row's Z and Theta as a polar point. The RadiusOrAngle
                // column is a line's angle here and an arc's radius below.
                if (oZoneElementData.CharElementType == 1) // Line
                {
                    SegmentLine oLine = new SegmentLine();
                    PolarPointFormula oPoint = new PolarPointFormula();
                    oPoint.Z.CurrentValue = oZoneElementData.Z;
                    oPoint.Z.InvariantFormula = oZoneElementData.ZFormula;
                    oPoint.Theta.CurrentValue = oZoneElementData.Theta;
                    oPoint.Theta.InvariantFormula = oZoneElementData.ThetaFormula;

                    oLine.Point = oPoint;
                    oLine.Angle.CurrentValue = oZoneElementData.RadiusOrAngle;
                    oLine.Angle.InvariantFormula = oZoneElementData.RadiusOrAngleFormula;
                    oSegment = oLine;
                }
                else if (oZoneElementData.CharElementType == 2) // Arc
                {
                    SegmentArc oArc = new SegmentArc();
                    PolarPointFormula oPoint = new PolarPointFormula();
                    oPoint.Z.CurrentValue = oZoneElementData.Z;
                    oPoint.Z.InvariantFormula = oZoneElementData.ZFormula;
                    oPoint.Theta.CurrentValue = oZoneElementData.Theta;
                    oPoint.Theta.InvariantFormula = oZoneElementData.ThetaFormula;

                    oArc.Center = oPoint;
                    oArc.Radius.CurrentValue = oZoneElementData.RadiusOrAngle;
                    oArc.Radius.InvariantFormula = oZoneElementData.RadiusOrAngleFormula;
                    oArc.StartAngle.CurrentValue = oZoneElementData.StartAngle;
                    oArc.StartAngle.InvariantFormula = oZoneElementData.StartAngleFormula;
                    oArc.EndAngle.CurrentValue = oZoneElementData.EndAngle;
                    oArc.EndAngle.InvariantFormula = oZoneElementData.EndAngleFormula;
                    oSegment = oArc;
                }
                else if (oZoneElementData.CharElementType == 4) // Rectangular/Polygonal Line
                {
                    SegmentLine oLine = new SegmentLine();
                    CartesianPointFormula oPoint = new CartesianPointFormula();
                    oPoint.R.CurrentValue = oZoneElementData.Z;
                    oPoint.R.InvariantFormula = oZoneElementData.RFormula;
                    oPoint.X.CurrentValue = oZoneElementData.Theta;
                    oPoint.X.InvariantFormula = oZoneElementData.XFormula;
                    oLine.Point = oPoint;
                    oLine.Angle.CurrentValue = oZoneElementData.RadiusOrAngle;
                    oLine.Angle.InvariantFormula = oZoneElementData.RadiusOrAngleFormula;
                    oSegment = oLine;
                }
                else if (oZoneElementData.CharElementType == 5) // Rectangular/Polygonal Arc
                {
                    SegmentArc oArc = new SegmentArc();
                    CartesianPointFormula oPoint = new CartesianPointFormula();
                    oPoint.R.CurrentValue = oZoneElementData.Z;
                    oPoint.R.InvariantFormula = oZoneElementData.RFormula;
                    oPoint.X.CurrentValue = oZoneElementData.Theta;
                    oPoint.X.InvariantFormula = oZoneElementData.XFormula;
                    oArc.Center = oPoint;
                    oArc.Radius.CurrentValue = oZoneElementData.RadiusOrAngle;
                    oArc.Radius.InvariantFormula = oZoneElementData.RadiusOrAngleFormula;
                    oArc.StartAngle.CurrentValue = oZoneElementData.StartAngle;
                    oArc.StartAngle.InvariantFormula = oZoneElementData.StartAngleFormula;
                    oArc.EndAngle.CurrentValue = oZoneElementData.EndAngle;
                    oArc.EndAngle.InvariantFormula = oZoneElementData.EndAngleFormula;
                    oSegment = oArc;
                }
                // For a CharElementType other than 1, 2, 4 or 5, oSegment stays null and the
                // element is skipped.
                if (oSegment == null)
                    continue;
                // Each segment's enabled state comes from its row's Active flag, so an inactive
                // row still adds a segment, only a disabled one.
                oSegment.Enabled.CurrentValue = oZoneElementData.Active;
                oZoneElementGeneral.Segments.Add(oSegment);
            }

            // An empty formula here means WriteResReachSymbol leaves the entry's formula unset,
            // and the value is written as the text of 0.
            WriteWorksheetInfo(oZoneElementGeneral, oFunction, oZoneData.ZoneId, sResisReachSymbol, 0.00, string.Empty);

            oImpFaultSpec.AddNewZone(oZoneElementGeneral);
        }

        /// <summary>
        /// Returns a new list, possibly empty, of cached zones whose FaultTypeIndex equals the
        /// argument. They come in cache order, which is Order_Number order.
        /// </summary>
        private List<F6tZoneData> GetFaultWiseZonesData(byte faultType)
        {
            List<F6tZoneData> lstRtnZonesData = new List<F6tZoneData>();

            if (_zoneDataList.Count > 0)
            {
                var oZoneData = from result in _zoneDataList where result.FaultTypeIndex == faultType select result;

                foreach (F6tZoneData oData in oZoneData)
                {
                    lstRtnZonesData.Add(oData);
                }
            }
            return lstRtnZonesData;
        }

        /// <summary>
        /// Scans all cached mho rows and keeps the last one whose ZoneId matches. With no match, or
        /// an empty cache, the default-constructed object made first is returned, so the result is
        /// never null.
        /// </summary>
        private F6tMhoData GetMhoData(int zoneId)
        {
            F6tMhoData oRtnMhoData = new F6tMhoData();

            if (_mhoDataList.Count > 0)
            {
                var oMhoData = from result in _mhoDataList where result.ZoneId == zoneId select result;

                foreach (var oData in oMhoData)
                {
                    oRtnMhoData = oData;
                }
            }
            return oRtnMhoData;
        }

        /// <summary>
        /// Filters the cached elements by zone and sorts them by OrderNumber again. The order
        /// therefore holds even though elements of all zones share one list.
        /// </summary>
        private List<F6tZoneElementData> GetZoneWiseElementsData(int zoneId)
        {
            List<F6tZoneElementData> lstRtnZonesData = new List<F6tZoneElementData>();

            if (_ZoneElementDataList.Count > 0)
            {
                var oZoneElementData = from result in _ZoneElementDataList where result.ZoneId == zoneId orderby result.OrderNumber select result;

                foreach (var oData in oZoneElementData)
                {
                    lstRtnZonesData.Add(oData);
                }
            }
            return lstRtnZonesData;
        }

        /// <summary>
        /// Copies the settings shared by all three zone kinds from the zone row. Only the minimum
        /// operating current is divided by the ratio, which is EffectiveCTR when the version flag
        /// is set and 1 otherwise. For example, 2 with a ratio of 10 is stored as 0.2.
        /// </summary>
        private void WriteCommonElementParameters(ZoneElementBase oZoneElementBase, F6tZoneData oZoneData)
        {
            double dCTR = 1;
            if (m_bIsF6TesTVer4) // F6 Test Version 4
                dCTR = _relayFunctionData.EffectiveCTR;

            oZoneElementBase.Enabled.InvariantFormula = oZoneData.ZoneEnabledFormula;
            oZoneElementBase.Enabled.CurrentValue = oZoneData.ZoneEnabled;
            oZoneElementBase.OperatingMode = oZoneData.OperatingMode;
            oZoneElementBase.CharacteristicAngle.CurrentValue = oZoneData.CharacteristicAngle;
            oZoneElementBase.CharacteristicAngle.InvariantFormula = oZoneData.CharacteristicAngleFormula;
            oZoneElementBase.MinOperatingCurrent.CurrentValue = oZoneData.MinOpCurrent / dCTR;
            oZoneElementBase.MinOperatingCurrent.InvariantFormula = oZoneData.MinOpCurrentFormula;
            // kZsFactor
            oZoneElementBase.kZsFactor.CurrentValue = oZoneData.kZsFactor;
            oZoneElementBase.kZsFactor.InvariantFormula = oZoneData.kZsFactorFormula;

            // The voltage memory duration is passed explicitly in seconds.
            oZoneElementBase.VMemoryDuration.SetCurrentValueInUnits(oZoneData.VMemoryDuration, Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
            oZoneElementBase.VMemoryDuration.InvariantFormula = oZoneData.VMemoryDurationFormula;
            oZoneElementBase.ResidualCompMode = oZoneData.ResidualCompMode;
            oZoneElementBase.KNRNRPhZ0.CurrentValue = oZoneData.KN;
            oZoneElementBase.KNRNRPhZ0.InvariantFormula = oZoneData.KNFormula;
            oZoneElementBase.ThetaXNXPhZ1.CurrentValue = oZoneData.Theta;
            oZoneElementBase.ThetaXNXPhZ1.InvariantFormula = oZoneData.ThetaFormula;

            // Tolerances
            oZoneElementBase.ApplyDefaultTolerances.CurrentValue = oZoneData.ApplyGeneralTolerances;
            oZoneElementBase.TimeTolerances.Plus.CurrentValue = oZoneData.TimeTolerancePlus;
            oZoneElementBase.TimeTolerances.Plus.InvariantFormula = oZoneData.TimeTolerancePlusFormula;
            oZoneElementBase.TimeTolerances.Minus.CurrentValue = oZoneData.TimeToleranceMinus;
            oZoneElementBase.TimeTolerances.Minus.InvariantFormula = oZoneData.TimeToleranceMinusFormula;
            oZoneElementBase.AmplitudeTolerances.Plus.CurrentValue = oZoneData.ImpedanceTolerancePlus;
            oZoneElementBase.AmplitudeTolerances.Plus.InvariantFormula = oZoneData.ImpedanceTolerancePlusFormula;
            oZoneElementBase.AmplitudeTolerances.Minus.CurrentValue = oZoneData.ImpedanceToleranceMinus;
            oZoneElementBase.AmplitudeTolerances.Minus.InvariantFormula = oZoneData.ImpedanceToleranceMinusFormula;
        }

        /// <summary>
        /// Does nothing unless the version flag is set. Otherwise it adds one resistive reach entry
        /// to the function-level worksheet for each zone, and the zone's own worksheet rows to that
        /// zone's element. A function with n zones therefore gets n such entries.
        /// </summary>
        private void WriteWorksheetInfo(ZoneElementBase oZoneElementBase, RelayFunctionImpedance oFunction, int iZoneId, string sResReachSymbol, double dResReachValue, string sResReachFromula)
        {
            if (!m_bIsF6TesTVer4)
                return;

            cF6tWorksheetDataList.Clear();

            // The zone id, the relay function id and the fixed arguments select which worksheet
            // rows are read. The call replaces the list that was just cleared.
            cF6tWorksheetDataList = F6tDbHelper.ReadF6tWroksheetFromDb(iZoneId, _relayFunctionData.RelayFunId, _odbcDb, EWorksheetType.Worksheet, 2);

            WorksheetEntry oWksEntry = WriteResReachSymbol(sResReachSymbol, dResReachValue, sResReachFromula);

            oFunction.Worksheet.Add(oWksEntry);

            for (int iWkrNum = 0; iWkrNum < cF6tWorksheetDataList.Count; iWkrNum++)
            {
                // Records are converted in the order the helper returned them.
                oWksEntry = F6tHelper.WriteWorksheetRecord(cF6tWorksheetDataList[iWkrNum]);
                oZoneElementBase.Worksheet.Add(oWksEntry);
            }

        }

        /// <summary>
        /// Builds a public impedance worksheet entry with an empty comment. The formula is set only
        /// when one is given, and the value is stored as text through ToString.
        /// </summary>
        private WorksheetEntry WriteResReachSymbol(string sResReachSymbol, double dResReachValue, string sResReachFromula)
        {
            WorksheetEntry oWksEntry = new WorksheetEntry();

            oWksEntry.Symbol = sResReachSymbol;
            if (!string.IsNullOrEmpty(sResReachFromula))
            {
                oWksEntry.InvariantFormula = sResReachFromula;
            }
            oWksEntry.CurrentValue = dResReachValue.ToString();
            oWksEntry.Comment = string.Empty;
            oWksEntry.Public = true;
            oWksEntry.Dimension = EWorksheetDImension.Impedance;

            return oWksEntry;
        }
        #endregion
    }
}
