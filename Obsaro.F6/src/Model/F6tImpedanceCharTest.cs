using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using CysaRo.Util;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Description: In this test the Relay impedance element boundary to be tested will be configured with user selectable reference points.
    ///              The magnitude difference and/or angle difference will be calculated and compared to the zone settings and selectable tolerance band to report the Relay operation.
    /// </summary>
    public class F6tImpedanceCharTest : F6tImpedanceTest 
    {

        /// <summary>
        /// Get the test step type. It should be Impedance characteristic always.
        /// </summary>
        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.ImpedanceChar;
            }
        }

        //
        // Xml accessors
        //
        [XmlElement("z-Search-accuracy")]
        public FormulaHolder<double> ZSearchAccuracy
        {
            get
            {
                return m_oZSearchAccuracy;
            }

            set
            {
                m_oZSearchAccuracy.CopyFrom(value);
            }
        }

        [XmlAttribute("ignore-reference-char-during-search")]
        public bool IgnoreRefCharDuringSearch
        {
            get
            {
                return m_bIgnoreRefCharDuringSearch;
            }
            set
            {
                m_bIgnoreRefCharDuringSearch = value;
            }
        }

        /// <summary>
        /// Judge test points in the any fault type.
        /// </summary>
        [XmlIgnore]
        public override bool HasPoints
        {
            get
            {   
                //If any of the fault type defined have points in it then test points are available for the test.
                foreach (EFaultType eType in TestPointFaultTypes)
                {
                    // At least one point is required.
                    if (GetFaultInfoImpedanceChar(eType)?.TestPoints.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #region Private Properties
        /// <summary>
        /// Get the corrected Angle Tolerance.
        /// </summary>
        [XmlIgnore]
        private FormulaHolder<double> AngleTolerance
        {
            get
            {
                // Null when the relay function is missing or is not an impedance function.
                return ((RelayFunctionImpedance)RelayFunction)?.AbsAngleTolerance;
            }
        }
        #endregion

        protected FormulaHolder<double> m_oZSearchAccuracy = new FormulaHolder<double>();
        protected bool m_bIgnoreRefCharDuringSearch = false;

        /// <summary>
        /// Method used to initialize the formula context, which is used to initialize the collection of the field names to their values
        /// </summary>
        /// <param name="oContext">Formula Context</param>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oZSearchAccuracy);
        }

        /// <summary>
        /// Abstract method to create the correct type of element fault information.
        /// </summary>
        /// <param name="eFaultType">The fault type.</param>
        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            return new ElementFaultInfoImpedanceChar()
            {
                FaultType = eFaultType,
                ImpedanceConverter = Converters.ImpedanceConverter
            };
        }

        /// <summary>
        /// Retrieves the current result of the test point for the specified fault type.
        /// </summary>
        /// <param name="ixPoint">Test point index.</param>
        /// <param name="eFaultType">Fault type of the test point.</param>
        /// <returns>Returns null, if result does not exist.</returns>
        protected override DoubleVector GetActualResult(int ixPoint, EFaultType eFaultType)
        {
            DoubleVector oPoint = new DoubleVector();
            List<TestPointResult> currentList = null;
            // Only an operated primary result gives a vector. An absent run, list or point, or a
            // result that is not Operation, all return null.
            if (CurrentTestRun == null) { return null; }
            currentList = CurrentTestRun.GetF6tTestPointResults(eFaultType);
            if (currentList == null) { return null; }
            if (ixPoint > (currentList.Count - 1)) { return null; }
            F6tResultInfoImpedanceChar result = (F6tResultInfoImpedanceChar)currentList[ixPoint].PrimaryResult;
            if (result == null) {return null;}
            if (result.Operation != EResultOperation.Operation) { return null; }
            oPoint.Magnitude = result.Actual;
            oPoint.Angle = result.ActualAngle;
            return oPoint;
        }

        /// <summary>
        /// Initializes object for serialization
        /// </summary>
        /// <param name="oRelay">Relay the test belongs to.</param>
        /// <param name="oCloneTest">Test to clone from.</param>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);

            //The element set and addition of customplots happens under this InitializeNewTest method being called here
            //So should happen after base.InitializeNewTest() only
            SetDefaultTiming(EPSTestStepType.ImpedanceChar);

            //Set the default value for the z search accuracy.
            ZSearchAccuracy.CurrentValue = 1.0;
        }
        

        protected override void BasicPerformAllCalculations()
        {
            
            // The base formulas must be computed first, because test point generation reads their
            // current values.
            base.BasicPerformAllCalculations();//base should compute all the formulaholders for impedchart properties 

            //Update the test points for the valid fault types.
            foreach (EFaultType eFaultType in TestPointFaultTypes)
            {
                UpdateTestPoints(eFaultType);
            }

        }

        #region ITestPointListProvider Methods
        /// <summary>
        /// Returns null when the fault type has no impedance characteristic info.
        /// </summary>
        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceChar(eTestPointFaultType)?.TestPoints;
        }
        #endregion
        #region Expected Values/Limits/Tolerances Methods

        //Checks the eFaultType.ToElementName() and sees if the fault has data in the ElementFaultInfoImpedanceChar's.
        public ElementFaultInfoImpedanceChar GetFaultInfoImpedanceChar(EFaultType eFaultType)
        {
            return (ElementFaultInfoImpedanceChar)GetElementFaultInfo(eFaultType);
        }

        /// <summary>
        /// Gets the expected values for the specified point.
        /// </summary>
        /// <returns>Returns expected magnitude and angle.</returns>
        public DoubleVector GetExpected(int ixPoint, EFaultType eTestPointFaultType)
        {
            DoubleVector expected = new DoubleVector();
            //Get the element information for the fault.
            ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(eTestPointFaultType);
            if (oFaultInfo == null) { return null; }
            expected.Magnitude = oFaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            expected.Angle = oFaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;
            return expected;

        }
        #endregion

        #region Test Points
        /// <summary>
        /// Rebuilds the test points of one fault type from scratch. Only zones enabled both in the
        /// fault info and on the zone are intersected, by every user-drawn line and radial line.
        /// Points are added zone by zone, user lines before radial lines.
        /// </summary>
        public void UpdateTestPoints(EFaultType eFaultType)
        {
            //This method is called from PerformAllCalculations.
            //The test points are populated here and are used only for display and to check the accuracy of  the graph method
            ElementFaultInfoImpedanceChar FaultInfo = GetFaultInfoImpedanceChar(eFaultType);
            if (FaultInfo == null) { return; }
            //Clear the existing test points.
            FaultInfo.TestPoints.Clear();
            //Take the selected fault to update the test points
            ImpedanceFaultSpec oSelectedFault = (ImpedanceFaultSpec)FaultInfo.SelectedFault;
            if (oSelectedFault == null) { return; }

            //Go thru each zone and update the test points.
            for (int ixZone = 0; ixZone < oSelectedFault.Zones.Count; ixZone++)
            {
                ZoneElementBase oTempZone = oSelectedFault.Zones[ixZone];
                if ((!FaultInfo.Enabled[ixZone].CurrentValue) || (!oTempZone.Enabled.CurrentValue))
                    continue;

                //User defined Lines of FaultInfo
                foreach (UserDrawnLine oUserDrawnLine in FaultInfo.UserDrawnLines)
                {                    
                    // Drawn points hold R on X and reactance on Y of the plot.
                    CoordinatePoint startPointCart = new CartesianPoint { R = oUserDrawnLine.StartPoint.X, X = oUserDrawnLine.StartPoint.Y };
                    CoordinatePoint EndPointCart = new CartesianPoint { R = oUserDrawnLine.EndPoint.X, X = oUserDrawnLine.EndPoint.Y };
                    double dAngle = startPointCart.AngleTo(EndPointCart);
                    double dLength = startPointCart.DistanceTo(EndPointCart);
                    //Generate the Boundary Line segment
                    BoundaryLineSegment oTest = new BoundaryLineSegment(ECoordinateType.Polar) { Point = startPointCart, Angle = dAngle, Length = dLength };                    
                    //Get the ref points in correct order
                    UserDrawnLine RefPoints = GetPointInsideZone(oUserDrawnLine, oTempZone);

                    //Intersect with the zone 
                    AddIntersection(FaultInfo.TestPoints, eFaultType, oTest, oTempZone, true,  ETestLine.UserDrawn, RefPoints);
                }


                //Radial Lines                
                foreach (RadialLine oRadialLine in FaultInfo.RadialLines)
                {
                    double dFromAngle = oRadialLine.FromAngle.CurrentValue;
                    double dToAngle = oRadialLine.ToAngle.CurrentValue;
                    double dDelta = oRadialLine.Delta.CurrentValue;
                    // Any nonzero R or X makes the origin offset. An offset origin also makes ray
                    // tolerances come from the zone geometry.
                    bool bIsOffSetOrigin = (FaultInfo.TestLineOrigin.Resistance == 0) && (FaultInfo.TestLineOrigin.Reactance == 0) ? false : true;
                    // A line whose angle settings are unevaluated (MinValue) ends the whole
                    // update, not just this line. Later zones and lines are skipped.
                    if ((dFromAngle == double.MinValue) ||
                     (dToAngle == double.MinValue) ||
                     (dDelta == double.MinValue))
                        return;

                    // Both end angles are included. For example, 0 to 90 in steps of 30 gives four
                    // rays at 0, 30, 60 and 90.
                    for (double angle = dFromAngle; angle <= dToAngle; angle += dDelta)
                    {
                        CoordinatePoint startPointCart = new CartesianPoint { R = FaultInfo.TestLineOrigin.X, X = FaultInfo.TestLineOrigin.Y };
                        BoundaryRay oTest = null;
                        if (bIsOffSetOrigin)
                        {                            
                            oTest = new BoundaryRay(ECoordinateType.Polar) { Point = startPointCart, Angle = angle };
                        }
                        else
                        {
                            // An origin-centred ray leaves Point at its default and is treated as
                            // not offset for tolerance purposes.
                            oTest = new BoundaryRay(ECoordinateType.Polar) { Angle = angle };
                        }

                        UserDrawnLine oOriginRefPoint = new UserDrawnLine();
                        oOriginRefPoint.StartPoint = FaultInfo.TestLineOrigin;
                        AddIntersection(FaultInfo.TestPoints, eFaultType, oTest, oTempZone, bIsOffSetOrigin, ETestLine.Radial, oOriginRefPoint);
                        //If delta angle is zero then final step in the loop
                        if (dDelta == 0)
                            break;
                    }
                }
            }
        }
        #endregion

        #region Display Test Values on graph
        public override void DisplayTestValues(int ixPoint, EFaultType eFaultType)
        {
            ElementFaultInfoImpedanceChar FaultInfo = GetFaultInfoImpedanceChar(GetTestPointFaultType(eFaultType));
            if (FaultInfo == null) { return; }
            if (ixPoint < 0 || ixPoint >= FaultInfo.TestPoints.Count) { return; }

            ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
            double dExpectedIL = FaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            double dExpectedILAngle = FaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;
            DoubleVector oActualResult = GetActualResult(ixPoint, eFaultType);
            // If the preference is set, the latest operated result replaces the expected value in
            // the display.
            if(oActualResult != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
            {
                dExpectedIL = oActualResult.Magnitude;
                dExpectedILAngle = oActualResult.Angle;
            }
            BasicPhasorValues(ixPoint, eFaultType, oZone, dExpectedIL, dExpectedILAngle);            
            
            if (m_oListener != null)
                m_oListener.DisplayTestValues(TestVoltage, this.TestCurrent, ExceedLimit);

        }

        /// <summary>
        /// Checks if the fault type have user drawn lines assigned on it.
        /// </summary>
        /// <param name="eTestPointFaultType">Fault type</param>
        /// <returns></returns>
        public bool HasUserLine(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceChar(eTestPointFaultType)?.UserDrawnLines.Count > 0;
        }

        /// <summary>
        /// Checks if the fault type have radial lines assigned on it.
        /// </summary>
        /// <param name="eTestPointFaultType">Fault type</param>
        /// <returns></returns>
        public bool HasRadialLine(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceChar(eTestPointFaultType)?.RadialLines.Count > 0;
        }

        /// <summary>
        /// This method will remove the user drawn test line at the specified position.
        /// </summary>
        /// <param name="ixPos"></param>
        /// <param name="eTestPointFaultType"></param>
        public void RemoveUserTestLineAt(int ixPos, EFaultType eTestPointFaultType)
        {
            //Ger the the specific faulttype which we are interested in.
            ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(eTestPointFaultType);
            if (oFaultInfo == null) { return; }
            //Remeve the User Drawn Line at the index specified.
            oFaultInfo.UserDrawnLines.RemoveAt(ixPos);
            //Do not call PerformAllCalcuations cause this would remove all the Fault Types. Instead call UpdateTestPoints.
        }

        public void RemoveAllUserTestLines(EFaultType eTestPointFaultType)
        {
            ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(eTestPointFaultType);
            if (oFaultInfo == null) { return; }
            oFaultInfo.UserDrawnLines.Clear();
        }

        public void RemoveRadialTestLineAt(int ixPos, EFaultType eTestPointFaultType)
        {
            ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(eTestPointFaultType);
            if (oFaultInfo == null) { return; }
            //Remove the Radial Line at the index specified.
            oFaultInfo.RadialLines.RemoveAt(ixPos);
            //Do not call PerformAllCalcuations cause this would remove all the Fault Types. Instead call UpdateTestPoints.
        }

        public void RemoveAllRadialTestLines(EFaultType eTestPointFaultType)
        {
            ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(eTestPointFaultType);
            if (oFaultInfo == null) { return; }
            //Remove all the Radial Lines.
            oFaultInfo.RadialLines.Clear();
        }


        public override Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
        {
            // Assumes the fault info exists and ixPoint is in range. Neither is checked here.
            ElementFaultInfoImpedanceChar FaultInfo = (ElementFaultInfoImpedanceChar)GetFaultInfoImpedance(GetTestPointFaultType(eFaultType));

            double dExpectedIL = FaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            double dExpectedILAngle = FaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;
            // Phasors are recomputed only outside a run. During a run the values set by the search
            // are returned as they are.
            if (!bRunTest)
            {
                 ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
                 DoubleVector oActualResult = GetActualResult(ixPoint, eFaultType);
                if (oActualResult != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
                {
                    dExpectedIL = oActualResult.Magnitude;
                    dExpectedILAngle = oActualResult.Angle;
                }

                SetMaxSources(EFaultType.None);
                
                BasicPhasorValues(ixPoint, eFaultType, oZone, dExpectedIL, dExpectedILAngle); 
            }
            return Tuple.Create(PrefaultValues, FaultValues);
        }

        #endregion

        #region Results

        public override int GetNumberOfTestPoints( EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceChar(eTestPointFaultType)?.TestPoints.Count ?? 0;
        }

        public override object GetTestPoint(int ixPoint, EFaultType eTestPointFaultType)
        {
            // Throws if the fault info is absent or the index is out of range.
            return GetFaultInfoImpedanceChar(eTestPointFaultType).TestPoints[ixPoint];
        }

        /// <summary>
        /// If the user has finished editing the equations/characteristic, then make sure to update the
        /// reference to the Converters class. 
        /// </summary>
        /// <param name="oRelay">Relay device it is associated with</param>
        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);

            //Make sure references to conveters are up to date
            foreach (ElementFaultInfoBase info in ElementFaultInfos)
            {
                // Converters can be replaced when the relay is re-hooked, so each fault info gets
                // the current one again.
                if (info is ElementFaultInfoImpedanceChar)
                {
                    ((ElementFaultInfoImpedanceChar)info).ImpedanceConverter = Converters.ImpedanceConverter;
                }
            }
        }

        #region Calculation-Helper-Methods

        /// <summary>
        /// Calculates the Expected Z & Tolerance and updates the collection of Points of the fault.
        /// </summary>
        /// <param name="eFaultType">The type of fault in which the intersection needs to be calculated.</param>
        /// <param name="oTest">Test Line.</param>
        /// <param name="oZone">Selected Zone of the fault.</param>
        private void AddIntersection(FormulaOwnerCollection<F6tTestPointImpedanceChar> cPoints, EFaultType eFaultType, BoundarySegment oTest, ZoneElementBase oZone, bool bIsOffSetOrigin, ETestLine eTestLine, UserDrawnLine oUserDrawnLine)
        {
            //Get the intersection of the test line on the respective zone
            Tuple<double, double> oZonePoints = oZone.GetIntersection(oTest);
            //Get the tolerance Percentage
            Tuple<double, double> oAmplMinMax = AmplitudeToleranceValue(oZone);
            double dZExpMag = oZonePoints.Item1;
            // The angle is rounded to 4 decimals so that nearly equal angles compare equal later.
            double dZExpAngle = Math.Round(oZonePoints.Item2, 4);
            double dTolMin = oAmplMinMax.Item1;
            double dTolMax = oAmplMinMax.Item2;
            double dAbsMinZ = this.AbsoluteMinimumZ.CurrentValue;

            DoubleVector ZExp = new DoubleVector();
            DoubleVector ZExpMin = new DoubleVector();
            DoubleVector ZExpMax = new DoubleVector();

            //This function creates the points for a given line(user/radial) and adds it to the collection FaultInfo.TestPoints
            //The method it checks if a point is inside our outside the zone. If the points are not intersecting the zone, then the point is not added to the collection
            //Inside the method deals with all the logics of finding the Minimum and Maximum of a point for a given TolPercent, ZMin, ZMax and the TestLine.
            if (dZExpMag > 0)
            {
                //Create New Point
                F6tTestPointImpedanceChar NewOPoint = new F6tTestPointImpedanceChar { FaultType = eFaultType, ZoneName = oZone.Label };
                
                //Ensure the points get the correct conversion.
                NewOPoint.TestPointConverter = this.TestPointConverter;

                //Here the expected is the Magnitude, so it needs to be converted to the secondary values.
                NewOPoint.Expected.Value.CurrentValue = dZExpMag * this.ZCorrectionFactor;
                ZExp.Magnitude = dZExpMag;
                NewOPoint.ExpectedAngle.CurrentValue = dZExpAngle.Normalize();
                ZExp.Angle = dZExpAngle;
                NewOPoint.TestLine = eTestLine;
                NewOPoint.UserDrawnLine = oUserDrawnLine;

                //find the Min and Max
                if (!bIsOffSetOrigin)
                {
                    ZExpMin = FindMinMax(ZExp, dTolMin, dAbsMinZ, true);
                    ZExpMax = FindMinMax(ZExp, dTolMax, dAbsMinZ, false);
                }
                else
                {
                    //when offset line has an angle same as zone angle, intersect> return not found
                    double dAngleTol = AngleTolerance.CurrentValue;
                    // With an offset origin, the band ends are the line's crossings with the zone
                    // shrunk or grown by the tolerance. A missed crossing falls back to stepping
                    // along the line.
                    oZonePoints = oZone.GetIntersection(oTest, dTolMin);
                    ZExpMin.Magnitude = oZonePoints.Item1;
                    ZExpMin.Angle = oZonePoints.Item2;

                    if (ZExpMin.Magnitude <= 0)
                        ZExpMin = FindMinOrMax(ZExp, dTolMin, oTest, true);

                    oZonePoints = oZone.GetIntersection(oTest, dTolMax);
                    ZExpMax.Magnitude = oZonePoints.Item1;
                    ZExpMax.Angle = oZonePoints.Item2;

                    if (ZExpMax.Magnitude <= 0)
                        ZExpMax = FindMinOrMax(ZExp, dTolMax, oTest, false);
                       

                    // For mho and offset mho zones, the centre is half the span between reach and
                    // offset along the zone angle.
                    bool bIsMho = oZone.Type == EZoneElementType.Mho || oZone.Type == EZoneElementType.OMho;
                    if (bIsMho)
                    {
                        DoubleVector oZoneMho = new DoubleVector();
                        if (oZone.Type == EZoneElementType.OMho)
                        {
                            //expanded and offset mho
                            oZoneMho.Magnitude = (((ZoneElementOMho)oZone).Reach.CurrentValue - ((ZoneElementOMho)oZone).Offset.CurrentValue) / 2;
                            oZoneMho.Angle = ((ZoneElementOMho)oZone).Angle.CurrentValue;
                        }
                        else
                        {
                            //just mho
                            oZoneMho.Magnitude = (((ZoneElementMho)oZone).Reach.CurrentValue) / 2;
                            oZoneMho.Angle = ((ZoneElementMho)oZone).Angle.CurrentValue;
                        }
                        //min and max should always be closer to the center than the expected for mho
                        if (IsTolLessThanAbsMinZ(ZExp, ZExpMin, dAbsMinZ) || IsTolLessThanAbsMinZ(ZExpMax, ZExp, dAbsMinZ))
                        {
                            double dLineAngle = oTest is BoundaryRay ? ((BoundaryRay)oTest).Angle : ((BoundaryLineSegment)oTest).Angle;
                            ZExpMin = FindNewMinMax(dLineAngle, oZoneMho, ZExp, ZExpMin, dTolMin, dAbsMinZ);
                            ZExpMax = FindNewMinMax(dLineAngle, oZoneMho, ZExp, ZExpMax, dTolMax, dAbsMinZ);

                            //swap when max is less than min
                            if (AddOrSubsractVectors(ZExpMin, oZoneMho, true).Magnitude > oZoneMho.Magnitude)
                                TypeHelpers.Swap(ref ZExpMin, ref ZExpMax);
                        }

                    }
                    else
                    {                        
                        // Non-mho zones widen a too-narrow band using the offset of the line from
                        // the origin.
                        if (IsTolLessThanAbsMinZ(ZExp, ZExpMin, dAbsMinZ) || IsTolLessThanAbsMinZ(ZExpMax, ZExp, dAbsMinZ))
                        {
                            double dTestAngle = 0;
                            double dPointX = 0;
                            double dTan = 0;
                            if (oTest is BoundaryRay)
                            {
                                dTestAngle = ((BoundaryRay)oTest).Angle;
                                dPointX = ((BoundaryRay)oTest).Point.ToCartesian().X;
                                dTan = Math.Tan(((BoundaryRay)oTest).Angle * RAD) * ((BoundaryRay)oTest).Point.ToCartesian().R;
                            }
                            else
                            {
                                dTestAngle = ((BoundaryLineSegment)oTest).Angle;
                                dPointX = ((BoundaryLineSegment)oTest).Point.ToCartesian().X;
                                dTan = Math.Tan(((BoundaryLineSegment)oTest).Angle * RAD) * ((BoundaryLineSegment)oTest).Point.ToCartesian().R;
                            }

                            // Lines that miss the origin, or that run at the expected angle, widen
                            // along the line. Otherwise the angle tolerance sets the widening.
                            if (dPointX - dTan != 0 || Math.Round(dTestAngle - ZExp.Angle, 3) == 0)
                            {
                                ZExpMin = FindNewMinMax(dTestAngle, ZExp, ZExpMin, dAbsMinZ, true);
                                ZExpMax = FindNewMinMax(dTestAngle, ZExp, ZExpMax, dAbsMinZ, false);
                            }
                            else
                            {
                                ZExpMin = FindNewMinMax(dTestAngle, ZExp, dAngleTol, dAbsMinZ, true);
                                ZExpMax = FindNewMinMax(dTestAngle, ZExp, dAngleTol, dAbsMinZ, false);
                            }

                        }
                    }
                }

                NewOPoint.Expected.Tolerance.MinType = EToleranceValueType.Value;
                // The limits are stored as absolute values, not percentages, scaled like Expected.
                NewOPoint.Expected.Tolerance.Minus.CurrentValue = ZExpMin.Magnitude * this.ZCorrectionFactor;
                NewOPoint.MinAngle.CurrentValue = ZExpMin.Angle.Normalize();

                NewOPoint.Expected.Tolerance.MaxType = EToleranceValueType.Value;
                NewOPoint.Expected.Tolerance.Plus.CurrentValue = ZExpMax.Magnitude * this.ZCorrectionFactor;
                NewOPoint.MaxAngle.CurrentValue = ZExpMax.Angle.Normalize();

                //Add only the points that intersect the zones.
                cPoints.Add(NewOPoint);
            }
        }

        //Calculates the Min and Max values for radial test lines and Point Impedance (actual calculation)
        private DoubleVector FindMinMax(DoubleVector oZExp, double dTolValue, double dAbsMinZ, bool bIsMin)
        {
            DoubleVector oZTolerance = new DoubleVector();
            bool bIsTolLessSourceImp = false;

            //if the tolerance of the value is very small compared to source impedance then 
            bIsTolLessSourceImp = Math.Abs(VectorSubstraction(oZExp.Magnitude, oZExp.Angle, oZExp.Magnitude * dTolValue, oZExp.Angle).Magnitude) <= dAbsMinZ;

            oZTolerance.Magnitude = !bIsTolLessSourceImp ? oZExp.Magnitude * dTolValue : bIsMin ? oZExp.Magnitude - dAbsMinZ : oZExp.Magnitude + dAbsMinZ;
            oZTolerance.Angle = oZExp.Angle;

            return oZTolerance;
        }

        /// <summary>
        /// Widens the band sideways by an angle tolerance about the expected point. The lateral
        /// error is never below the absolute minimum Z, and max is mirrored to the opposite side.
        /// </summary>
        private DoubleVector FindNewMinMax(double dTestLineAngle, DoubleVector oExpZ, double dAngleTol, double dAbsMinZ, bool bIsMin)
        {
            DoubleVector oPoint = new DoubleVector();

            double dZExpAngle = dTestLineAngle - oExpZ.Angle;
            double dZExpMag = oExpZ.Magnitude;
            double dTolError = 0, dZDelta = 0, dZNew = 0, dAngleNew = 0, dMagnitudeNew = 0;

            // This condition holds for any angle whose size is under 90.001°, so the plain tangent
            // form is used in that whole range.
            if (Math.Abs(dZExpAngle) - 90 < 0.001)
            {
                dTolError = dZExpMag * Math.Tan(dAngleTol * RAD);
            }
            else
            {
                if (bIsMin)
                {
                    dTolError = oExpZ.Magnitude * Math.Tan(dAngleTol * RAD) / (1 - Math.Tan(dAngleTol * RAD) / Math.Tan(dZExpAngle * RAD));
                }
                else
                {
                    dTolError = oExpZ.Magnitude * Math.Tan(dAngleTol * RAD) / (1 + Math.Tan(dAngleTol * RAD) / Math.Tan(dZExpAngle * RAD));
                }
            }

            if (dTolError < dAbsMinZ)
                dTolError = dAbsMinZ;

            dZDelta = dZExpAngle == 0 || dZExpAngle == 180 ? dTolError : dTolError / (Math.Tan(dZExpAngle * RAD));

            dZNew = bIsMin ? oExpZ.Magnitude + dZDelta : oExpZ.Magnitude - dZDelta;
            dMagnitudeNew = Math.Sqrt(Math.Pow(dZNew, 2) + Math.Pow(dTolError, 2));

            dAngleNew = Math.Atan2(dTolError, dZNew) * DEG;

            if (dAngleNew < 0)
                dAngleNew += 180;
            if (!bIsMin)
                dAngleNew = -dAngleNew;

            oPoint.Magnitude = dMagnitudeNew;
            oPoint.Angle = dAngleNew + oExpZ.Angle; ;

            return oPoint;
        }

          /// <summary>
          /// If the two points are closer than the absolute minimum Z, the point is moved that far
          /// along the test line: backward for min, forward for max. Otherwise oZ2 is kept.
          /// </summary>
          private DoubleVector FindNewMinMax(double dTestLineAngle, DoubleVector oZ1, DoubleVector oZ2, double dAbsMinZ, bool bIsZMin)
          {
              DoubleVector oNewZ = new DoubleVector();
              bool bIsTolLessSourceImp = Math.Abs(VectorSubstraction(oZ1.Magnitude, oZ1.Angle, oZ2.Magnitude, oZ2.Angle).Magnitude) <= dAbsMinZ;

              if (bIsTolLessSourceImp && bIsZMin)
              {
                  oNewZ = VectorSubstraction(oZ1.Magnitude, oZ1.Angle, dAbsMinZ, dTestLineAngle); //this is proper way to find the upper bound when tol is less than Zs
              }
              else if (bIsTolLessSourceImp)
              {
                  oNewZ = VectorAddition(oZ1.Magnitude, oZ1.Angle, dAbsMinZ, dTestLineAngle); //this is proper way to find lower bound when tol is less than Zs
              }
              else
              {
                  oNewZ = oZ2;
              }

              return oNewZ;
          }

          /// <summary>
          /// If the band end's projection is not larger than the absolute minimum Z, the delta from
          /// the expected point is scaled up to that minimum. Otherwise the end is kept.
          /// </summary>
          private DoubleVector FindNewMinMax(double dTestLineAngle, DoubleVector oRadCharAngle, DoubleVector oZ1, DoubleVector oZ2, double dTolValue, double dAbsMinZ)
          {
              DoubleVector oNewZ = new DoubleVector();
              DoubleVector oDeltaZ = AddOrSubsractVectors(oZ2, oZ1, true);
              DoubleVector oRCAngle = AddOrSubsractVectors(oRadCharAngle, oZ1, true);

              double dDeltaT = oDeltaZ.Magnitude * Math.Abs(Math.Cos((oRCAngle.Angle - dTestLineAngle) * RAD));

              if (dDeltaT <= dAbsMinZ)
              {
                  double dDeltaReal = oDeltaZ.Magnitude * Math.Cos(oDeltaZ.Angle * RAD) * dAbsMinZ / dDeltaT;
                  double dDeltaImg = oDeltaZ.Magnitude * Math.Sin(oDeltaZ.Angle * RAD) * dAbsMinZ / dDeltaT;

                  oDeltaZ.Magnitude = Math.Sqrt(Math.Pow(dDeltaReal, 2) + Math.Pow(dDeltaImg, 2));
                  oDeltaZ.Angle = Math.Atan2(dDeltaImg, dDeltaReal) * DEG;
                  oNewZ = VectorAddition(oZ1.Magnitude, oZ1.Angle, oDeltaZ.Magnitude, oDeltaZ.Angle);
              }
              else
              {
                  oNewZ = oZ2;
              }

              return oNewZ;
          }

          /// <summary>
          /// Method to check if the calculated tol is less than the abs min of source impedance. 
          /// This is specifically used in radial chars where we have a offset origin.
          /// If the addition or subtraction of the given two vectors  is less than or equal to the absolute min of source imp then the tol is less than abs min otherwise not
          /// </summary>
          /// <param name="oZ1">vector 1</param>
          /// <param name="oZ2">vector 2</param>
          /// <param name="dAbsMinZ">abs min of source imp</param>
          /// <returns></returns>
          private bool IsTolLessThanAbsMinZ(DoubleVector oZ1, DoubleVector oZ2, double dAbsMinZ)
          {
              // AddOrSubsractVectors is called with the subtract flag as everywhere else here, so
              // this tests the distance between the points.
              return Math.Abs(AddOrSubsractVectors(oZ1, oZ2, true).Magnitude) <= dAbsMinZ;
          }

          private UserDrawnLine GetPointInsideZone(UserDrawnLine oUserDrawnLine, ZoneElementBase oZone)
          {
              // Probes a horizontal segment from the start point to the graph's Xmax to tell on
              // which side of the zone the start lies.
              UserDrawnLine oPoints = new UserDrawnLine();
              CoordinatePoint oStartPointCart = new CartesianPoint { R = oUserDrawnLine.StartPoint.X, X = oUserDrawnLine.StartPoint.Y };
              CoordinatePoint oAxisPointCart = new CartesianPoint { R = AxisInfo[1], X = oUserDrawnLine.StartPoint.Y };
              double dAngle = oStartPointCart.AngleTo(oAxisPointCart);
              double dLength = oStartPointCart.DistanceTo(oAxisPointCart);
              //Generate the Boundary Line segment
              BoundaryLineSegment oTempTest = new BoundaryLineSegment(ECoordinateType.Polar) { Point = oStartPointCart, Angle = dAngle, Length = dLength };
              if (!oZone.IsPointinside(oTempTest))
              {
                  oPoints.StartPoint = oUserDrawnLine.EndPoint;
                  oPoints.EndPoint = oUserDrawnLine.StartPoint;
              }
              else
              {
                  oPoints = oUserDrawnLine;
              }
              return oPoints;
          }

          private DoubleVector FindMinOrMax(DoubleVector oZExp, double dTolValue, BoundarySegment oSegment, bool bIsMin)
          {
              DoubleVector oZTolerance = new DoubleVector();
              // Any non-ray segment is cast to a line segment and throws if it is neither.
              double dTl = oSegment is BoundaryRay ? ((BoundaryRay)oSegment).Angle : ((BoundaryLineSegment)oSegment).Angle;

              if (bIsMin)
              {
                  // Steps back from the expected point along the line by (1 − tol) of its
                  // magnitude. For example, 10 Ω with 0.9 steps back 1 Ω.
                  oZTolerance = VectorSubstraction(oZExp.Magnitude, oZExp.Angle, oZExp.Magnitude * (1 - dTolValue), dTl);
              }
              else
              {
                  oZTolerance = VectorAddition(oZExp.Magnitude, oZExp.Angle, oZExp.Magnitude * (dTolValue - 1), dTl);
              }

              return oZTolerance;
          }
        
        #endregion

        #region Result Collection and Events - Related-Methods-Start
        public override int ProtocolPointsCount
        {
            get
            {
                //Get the element information for the fault.
                ElementFaultInfoImpedanceChar oFaultInfo = GetFaultInfoImpedanceChar(GetTestPointFaultType(this.TestedFaultType));
                //Get the count of the test points from the fault info.
                return oFaultInfo?.TestPoints.Count ?? 0;
            }
        }
        #endregion - Related-Methods-End


        #endregion
        #region Running Test      
        

        /// <summary>
        /// Runs one test point by delegating to the impedance boundary search, which threads the
        /// abort flag, the previous found error and the first-shot flag back to the caller.
        /// </summary>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref double dPrevFoundErr, ref bool bFirst)
        {
            return ImpedanceSearch(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eFaultType, ref dPrevFoundErr, ref bFirst);
        }
      
        /// <summary>
        /// Searches the characteristic point along the test line of the point. The previous found error is used to
        /// correct the initial search value of the next point.
        /// </summary>
        /// <param name="ixPoint"></param>
        /// <param name="eFaultType"></param>
        private bool ImpedanceSearch(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref double dPrevFoundErr, ref bool bFirst)
        {
            //Variable declarations
            double dZPLow = 0, dZPHigh = 0, dZExp = 0, dZExpLine = 0, dZInit = 0, dITolP = 0, dITH = 0, dIT = 0, dZPZ = 0, dLastZPZ = 0;
            double dZExpAngle = 0, dLineAngle = 0, dPrevShotTime = -1, dResult = 0, dNominalOpTime = 0, dNominalFrequency = 0, dVMemoryTime = 0;
            double dXt2 = 0, dXt3 = 0, dITL = 0, dZPUpperLmt = 0, dZPLowerLmt = 0, dAbsMinZ = 0;

            int ixSearchCount = -1, ixTotOutofSearchrange = 0, ixLzCount = 0, ixHzCount = 0, ixLzStreak = 0, ixHzStreak = 0, iFinishSearch = 0;

            bool bOperated = false, bSearchDown = true, bSearchUp = true, bIsLZFlag = false, bIsHzFlag = false, bStop = false, bNotFound = false;

            ETestLine eTestLine = ETestLine.Radial;
            EResultOperation eOperation = EResultOperation.Undefined;

            DoubleVector oNewOpPoint = new DoubleVector();
            DoubleVector oErrBound = new DoubleVector();
            DoubleVector odZinZone = new DoubleVector();
            DoubleVector oRtRC = new DoubleVector();
            DoubleVector oOrigin = new DoubleVector();
            DoubleVector oRef1 = new DoubleVector();
            DoubleVector oRef2 = new DoubleVector();

            List<ZoneElementBase> cZones = new List<ZoneElementBase>();

            GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;
            dNominalFrequency = this.Relay.NominalFrequency.CurrentValue;

            #region Initialization and setup before each fault specific test point run
            cZones = GetZones(GetTestPointFaultType(eFaultType));

            //Find the fault and the zone
            ElementFaultInfoImpedanceChar FaultInfo = GetFaultInfoImpedanceChar(GetTestPointFaultType(eFaultType));
            // Test points refer to their zone by label. If the label matches no zone of this fault
            // type, false is returned and no result is recorded.
            ZoneElementBase oZone = cZones.Find(n => n.Label == FaultInfo.TestPoints[ixPoint].ZoneName);
            if (oZone == null)
            {
                //no matching zone for fault found.
                return false;
            }

            dNominalOpTime = oZone.NominalOpTime.CurrentValueInSeconds;
            dZExp = FaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;       //Point Imp  magnitude
            dZExpAngle = FaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;   //Point Imp Angle
            eTestLine = FaultInfo.TestPoints[ixPoint].TestLine;
            bool bIsPointOnRadialChar = FaultInfo.TestPoints[ixPoint].TestLine == ETestLine.Radial;
            // Any nonzero R or X of the test-line origin makes the origin count as offset, which
            // changes how the line distances below are measured.
            bool bIsOriginOffset = FaultInfo.TestLineOrigin.Resistance == 0 && FaultInfo.TestLineOrigin.Reactance == 0 ? false : true;

            if (FaultInfo.TestPoints[ixPoint].UserDrawnLine != null)
            {
                oRef1.Magnitude = FaultInfo.TestPoints[ixPoint].UserDrawnLine.StartPoint.CurrentValue1 * ZCorrectionFactor;
                oRef1.Angle = FaultInfo.TestPoints[ixPoint].UserDrawnLine.StartPoint.CurrentValue2;
                oRef2.Magnitude = FaultInfo.TestPoints[ixPoint].UserDrawnLine.EndPoint.CurrentValue1 * ZCorrectionFactor;
                oRef2.Angle = FaultInfo.TestPoints[ixPoint].UserDrawnLine.EndPoint.CurrentValue2;
            }

            //Origin is different only for Point imp on radial char. For other options radial char imp will be the starting point of point imp char
            if (bIsPointOnRadialChar)
            {
                oOrigin.Magnitude = FaultInfo.TestLineOrigin.CurrentValue1 * ZCorrectionFactor;
                oOrigin.Angle = FaultInfo.TestLineOrigin.CurrentValue2;
            }
            else
            {
                // Non-radial points are assumed to carry a user-drawn line. Its start point is the
                // origin of the search line.
                oOrigin.Magnitude = FaultInfo.TestPoints[ixPoint].UserDrawnLine.StartPoint.CurrentValue1 * ZCorrectionFactor;
                oOrigin.Angle = FaultInfo.TestPoints[ixPoint].UserDrawnLine.StartPoint.CurrentValue2;
            }

            //Error bounds
            oErrBound.Magnitude = FaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            oErrBound.Angle = FaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;
            odZinZone.Magnitude = FaultInfo.TestPoints[ixPoint].Expected.Tolerance.ToleranceMinus;
            odZinZone.Angle = FaultInfo.TestPoints[ixPoint].MinAngle.CurrentValue;
            oRtRC.Magnitude = FaultInfo.TestPoints[ixPoint].Expected.Tolerance.TolerancePlus;
            oRtRC.Angle = FaultInfo.TestPoints[ixPoint].MaxAngle.CurrentValue;

            //get the least time which is considered as half value of the setting when two or more zones have the same settings
            dITL = GetLeastTime(cZones, dNominalOpTime, dNominalFrequency);

            #endregion

            //Expected magnitude and angle along the test line, measured from the origin of the line.
            if (!bIsOriginOffset && bIsPointOnRadialChar)
            {
                dZExpLine = dZExp;
                dZInit = IsSimulationMode ? dZExpLine * 1.01 : dZExpLine * (1 + dPrevFoundErr);
                dLineAngle = dZExpAngle;
            }
            else
            {
                // Otherwise the expected point is re-expressed as a distance and angle from the
                // line origin, for example 3+4j from the origin gives 5 Ω.
                double dReal = oErrBound.Real - oOrigin.Real;
                double dImg = oErrBound.Imaginary - oOrigin.Imaginary;
                dZExpLine = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImg, 2));
                dLineAngle = Math.Atan2(dImg, dReal) * DEG;
                dZInit = dZExpLine * (1 + dPrevFoundErr);
            }

            //In constant source impedance mode the initial value of mho zones is corrected when the zone time is within the voltage memory.
            bool bIsConstantZs = TestMethodType == EImpedanceTestMethod.ConstantSourceZ;
            // In constant source impedance mode, non-three-phase faults on mho zones whose operate
            // time fits in the voltage memory are started from the expanded-mho crossing instead.
            if (bIsConstantZs)
            {
                // Memory duration is taken in seconds, the same unit as dNominalOpTime.
                // The comparison below uses these values as they stand.
                dVMemoryTime = oZone.VMemoryDuration.CurrentValueInSeconds;
                if (eFaultType != EFaultType.ABC && dNominalOpTime <= dVMemoryTime)
                {
                    //only for mho and omho
                    if (oZone.Type == EZoneElementType.Mho || oZone.Type == EZoneElementType.OMho)
                    {
                        dZInit = CalculateInitialTestPointForExpandedMho(oZone, oErrBound, oOrigin);
                    }
                }
            }

            // The line angle is mapped into 0..360 before the graph boundary point is looked up.
            dZExpAngle = dLineAngle < 0 ? 360 + dLineAngle : dLineAngle;

            // When the expected magnitude is exactly zero, the lower search bound starts at the
            // in-zone tolerance instead of 0.
            dZPLow = oErrBound.Magnitude == 0 ? odZinZone.Magnitude : 0;

            // The upper bound is where the line leaves the visible graph area. AxisInfo is read as
            // Xmin, Xmax, Ymin, Ymax at indices 0..3.
            DoubleVector oBLimitPt = GetGraphBoundaryPoint(dZExpAngle, AxisInfo[1], AxisInfo[0], AxisInfo[3], AxisInfo[2]);
            dZPHigh = oBLimitPt.Magnitude;

            //Point Imp Char and radial Char (origin at the reference lines start point) 
            if (!IgnoreRefCharDuringSearch)
            {
                if (bIsOriginOffset || !bIsPointOnRadialChar)
                {
                    dZPHigh = AddOrSubsractVectors(oBLimitPt, oOrigin, true).Magnitude;
                }
            }

            dZPUpperLmt = dZPHigh; //this is for boundary checking incase the search goes above, also for offset bug
            dZPLowerLmt = dZPLow;
            iFinishSearch = 0;

            //Calculate the inital tolerance based on the search mode.
            if (bIsPointOnRadialChar && !bIsOriginOffset)
            {
                // The initial tolerance is half the width of the tolerance band. For example,
                // limits of 9 and 11 Ω give 1 Ω.
                dITolP = Math.Abs(oRtRC.Magnitude - odZinZone.Magnitude) * 0.5;
            }
            else
            {
                dXt2 = AddOrSubsractVectors(odZinZone, oOrigin, true).Magnitude;
                dXt3 = AddOrSubsractVectors(oRtRC, oOrigin, true).Magnitude;

                dITolP = Math.Abs(Math.Round(dXt3, 3) - Math.Round(dXt2, 3)) * 0.5;
                if (oErrBound.Magnitude == 0)
                {
                    dZPLow = dXt2;
                }
            }

            dAbsMinZ = AbsoluteMinimumZ.CurrentValue;
            // The initial tolerance is never below twice the absolute minimum Z.
            dITolP = dITolP < (dAbsMinZ * 2) ? dAbsMinZ * 2 : dITolP;

            // When the reference characteristic is ignored, the search covers the whole reference
            // line or graph ray and starts at its midpoint.
            if (IgnoreRefCharDuringSearch)
            {
                ixTotOutofSearchrange = 0;
                if (!bIsPointOnRadialChar)
                {
                    dZPUpperLmt = dZPHigh = AddOrSubsractVectors(oRef2, oRef1, true).Magnitude;
                }
                else
                {
                    dZPUpperLmt = dZPHigh = AddOrSubsractVectors(oBLimitPt, oOrigin, true).Magnitude;
                }
                dZPLowerLmt = dZPLow = 0;
                dZPZ = (dZPHigh + dZPLow) / 2;
            }

            // The stop window is the search accuracy percentage of the expected magnitude, with a
            // floor of 0.001. For example, 1 % of 10 Ω gives 0.1 Ω.
            dIT = Math.Abs(dZExp) * ZSearchAccuracy.CurrentValue / 100;
            if (dIT < 0.001)
                dIT = 0.001;

            // The first step size is a quarter of the initial tolerance. The fallback is an eighth
            // of the search range.
            dITH = dITolP > 0 ? dITolP * 0.25 : (dZPLow + dZPHigh) / 8;

            if (IgnoreRefCharDuringSearch == false)
            {
                dZPZ = dZInit;
            }

            if (bIsConstantZs)
            {
                // In constant source Z mode the step is at least 1/40 of the graph's X span.
                double dMinGrpSteps = (AxisInfo[1] - AxisInfo[0]) / 40;
                if (dITH < dMinGrpSteps)
                    dITH = dMinGrpSteps;
            }

            while (!bStop)    //loop started
            {
                // The counter stays at 0 until a shot time has been recorded, so in live mode the
                // first counted shot is index 0. Each later pass adds one.
                ixSearchCount = dPrevShotTime != -1 ? ixSearchCount + 1 : 0;
                // After 15 shots the search stops with a result as soon as at least one operated
                // shot exists. If none exists, it is marked not found but still keeps looping
                // until another stop condition is met.
                if (ixSearchCount > 15)   //Power system test only has a total of 15 shots.
                {
                    // The second clause already covers the first whenever ixLzCount > 0, because
                    // ixHzCount is never negative.
                    if (ixLzCount >= 2 && ixHzCount > 0 || ixLzCount > 0 && ixHzCount >= 0)
                    {
                        bNotFound = false;
                        dResult = dZPZ;
                        bStop = true;
                        break;
                    }
                    bNotFound = true;
                }

                //Get the simulation time 
                if (IsSimulationMode)
                    dPrevShotTime = GetSimulationTime(dZPZ, dZExpLine, dITL);

                double dRValue = 0, dXValue = 0;
                DoubleVector oZTestCalc = GetTestZAndAngle(dZPZ, dLineAngle, oOrigin.Magnitude, oOrigin.Angle, out dRValue, out dXValue);
                // At the exact origin the vector angle from Atan2 is meaningless, so the line
                // angle is used instead.
                if (dRValue == 0 && dXValue == 0)
                {
                    CalculateTestValues(ixPoint, eFaultType, oZone, oZTestCalc.Magnitude, dLineAngle, true);
                }
                else
                {
                    CalculateTestValues(ixPoint, eFaultType, oZone, oZTestCalc.Magnitude, oZTestCalc.Angle, true);
                }
                // Must be evaluated after CalculateTestValues, because the range check depends on
                // the values just computed for this shot.
                bool rangeChanged = IsRangeChanged(ixPoint);
                Run(rangeChanged, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dPrevShotTime, ref bIsTestAbort, ref eOperation, dRValue, dXValue);
                // Only the very first shot of the whole run sees bFirst as true. The flag is
                // passed by ref, so later points skip first-shot handling.
                bFirst = false;

                // A run error ends this point at once. The result is saved with the still-empty
                // operate point and true is returned, so the caller keeps going.
                if (CheckRunTestError(eOperation))
                {
                    ProcessResults(ixPoint, oZone.Label, eTestLine, oNewOpPoint, TestVoltage, TestCurrent, eOperation, eFaultType);
                    return true;
                }

                //Convert the time(in second) To time(in cycles).
                if (IsSimulationMode == false)
                    dPrevShotTime = dPrevShotTime * dNominalFrequency;

                //decide whether to search higher or lower
                if (dPrevShotTime < dITL) //The relay operates in this iteration
                {
                    // An operated shot raises the low bound to the tested impedance and stops
                    // further downward stepping.
                    bOperated = true;
                    bSearchDown = false;
                    bIsLZFlag = true;
                    dZPLow = dZPZ;
                    ixLzCount = ixLzCount + 1;
                    ixLzStreak = ixLzStreak + 1;
                    ixHzStreak = 0;

                    //Check On previous steps, if they are separated then accelarate the search algorithm.
                    if (ixHzCount == 0 && ixLzStreak >= 2)
                    {
                        dITH *= 2;
                        ixLzStreak = 0;
                    }
                }
                else  //The Relay did not operate in this iteration.
                {
                    // A non-operated shot lowers the high bound to the tested impedance and stops
                    // further upward stepping.
                    bOperated = false;
                    bSearchUp = false;
                    bIsHzFlag = true;
                    dZPHigh = dZPZ;
                    ixHzCount = ixHzCount + 1;
                    ixLzStreak = 0;
                    ixHzStreak = ixHzStreak + 1;

                    //Check On previous steps, if they are separated then accelarate the search algorithm.
                    if (ixLzCount == 0 && ixHzStreak >= 2)
                    {
                        dITH *= 2;
                        ixHzStreak = 0;
                    }
                }
                //Select appropriate search value based on 
                if (ixSearchCount >= 2)
                {
                    if (dZExp > 0)
                    {
                        dIT = Math.Abs(oZTestCalc.Magnitude * ZSearchAccuracy.CurrentValue / 100);
                    }
                    if (dIT < 0.001)
                        dIT = 0.001;
                }

                // Terminated when zLZ zHZ both found and difference within search accuracy
                if (ixSearchCount >= 3 && bIsLZFlag && bIsHzFlag)
                {
                    if (bOperated)
                    {
                        if (Math.Abs(dZPZ - dZPHigh) <= dIT)
                        {
                            dResult = dZPZ;
                            bStop = true;
                            break;
                        }
                    }
                    else if (Math.Abs(dZPZ - dZPLow) <= dIT)
                    {
                        dResult = dZPLow;
                        bStop = true;
                        break;
                    }
                }

                // The previous value is kept so the check below can tell when a shot was already
                // taken at the lower limit.
                dLastZPZ = dZPZ;
                if (!bOperated)
                {
                    // Until an operated shot occurs, a non-operated shot steps down by dITH, or
                    // jumps toward the low bound when the reference characteristic is ignored.
                    // After that, it bisects toward the low bound.
                    if (bSearchDown)
                    {
                        if (IgnoreRefCharDuringSearch)
                        {
                            dZPZ = ixTotOutofSearchrange != 0 ? (dZPZ + dZPLow) / 2 : dZPLow;
                        }
                        else
                            dZPZ = dZPZ - dITH; // Step to search halves half at a time
                    }
                    else
                    {
                        dZPZ = (dZPZ + dZPLow) / 2;
                    }
                    ixTotOutofSearchrange++;

                    // Clamps the search at the lower limit. If the previous shot was already at
                    // the limit and did not operate, the boundary is reported as not found.
                    if (dZPZ <= dZPLowerLmt)
                        dZPZ = dZPLowerLmt;

                    if (dLastZPZ <= dZPLowerLmt)
                    {
                        bNotFound = true;
                        bStop = true;
                        break;
                    }
                }
                else
                {
                    // Mirrors the downward case. It steps up until a non-operated shot exists,
                    // then bisects toward the high bound.
                    if (bSearchUp)
                    {
                        if (IgnoreRefCharDuringSearch)
                        {
                            dZPZ = ixTotOutofSearchrange != 0 ? (dZPZ + dZPHigh) / 2 : dZPHigh;
                        }
                        else
                            dZPZ = dZPZ + dITH; // Step To larger half
                    }
                    else
                    {
                        dZPZ = (dZPZ + dZPHigh) / 2;
                    }
                }

                // Allows at most five shots at or above the upper limit. After that, the result is
                // not found unless a non-operated shot exists and the value is still larger than
                // ten search accuracies.
                if (dZPZ >= dZPUpperLmt)
                {
                    iFinishSearch = iFinishSearch + 1;
                    if (iFinishSearch > 5)
                    {
                        if (ixHzCount >= 1)
                        {
                            if (dZPZ <= (10 * dIT))
                            {
                                bNotFound = true;
                                bStop = true;
                                break;
                            }
                        }
                        else
                        {
                            bNotFound = true;
                            bStop = true;
                            break;
                        }
                    }
                }
            } //end while loop
            if (bNotFound)
            {
                eOperation = EResultOperation.NotFound;
                ProcessResults(ixPoint, oZone.Label, eTestLine, oNewOpPoint, TestVoltage, TestCurrent, eOperation, eFaultType);
            }
            else
            {
                oNewOpPoint.Magnitude = dResult;
                // The relative error of this point seeds the next point's start. For example,
                // finding 10.5 Ω against 10 Ω expected gives 0.05, so the next start is 5 %
                // higher.
                dPrevFoundErr = 0;

                if (dZInit != 0)
                {
                    dPrevFoundErr = (dResult - dZExpLine) / dZExpLine;
                }
                // On an origin-centred radial line the result lies on the line itself. Otherwise
                // the found distance is added to the origin vector to get the absolute impedance.
                if (bIsPointOnRadialChar && !bIsOriginOffset)
                    oNewOpPoint.Angle = dZExpAngle;
                else
                    oNewOpPoint = VectorAddition(dResult, dLineAngle, oOrigin.Magnitude, oOrigin.Angle);

                eOperation = EResultOperation.Operation;
                ProcessResults(ixPoint, oZone.Label, eTestLine, oNewOpPoint, TestVoltage, TestCurrent, eOperation, eFaultType);
            }
            return true;
        }

        /// <summary>
        /// Returns the largest nominal operate time among the zones, or 0 for an empty list.
        /// </summary>
        private double GetHighestOpTime(List<ZoneElementBase> oZones)
        {
            double dHighOpTime = 0;
            foreach (ZoneElementBase oZone in oZones)
                dHighOpTime = Math.Max(dHighOpTime, oZone.NominalOpTime.CurrentValue);
            return dHighOpTime;
        }

        /// <summary>
        /// If 2 zones of different time overlap and the test line passes through the overlap zones, current routine would search for the
        /// closest zone the first time(earlier time zone in this case) and it would test both zones in the first shot. That would cause this zone to always have a high time when test time
        /// is computed by dividing number of samples by number of cycles. Algorithm now uses 6 samples below the highest settings 
        /// much like the test line going through a high settings single zone.
        /// </summary>
        /// <param name="oZones"></param>
        /// <param name="dNominalOpTime"></param>
        /// <param name="dNominalFrequency"></param>
        /// <returns></returns>
        private double GetLeastTime(List<ZoneElementBase> oZones, double dNominalOpTime, double dNominalFrequency)
        {
            int ixZoneIndex = 0;
            double dLeastTime = 0;

            double dHiPickup = GetHighestOpTime(oZones);
            double dZoneSetting = dNominalOpTime * dNominalFrequency;
            double dSettingDiff = dHiPickup - dNominalOpTime;

            for (int i = 0; i < oZones.Count; i++)
            {
                // Chooses the zone whose time exceeds this zone's time by the least. It starts
                // from the highest zone, and index 0 is kept when nothing is lower.
                if (oZones[i].NominalOpTime.CurrentValue - dNominalOpTime < dSettingDiff)
                {
                    dSettingDiff = oZones[i].NominalOpTime.CurrentValue - dNominalOpTime;
                    ixZoneIndex = i;
                }
            }

            ZoneElementBase oZone = oZones[ixZoneIndex];
            double dAmplTolPct = oZone.EffectiveAmplitudeTolerances.ToleranceMinus / 100;
            // The chosen zone's operate time reduced by its amplitude tolerance, in cycles.
            double dLeastPoss = oZone.NominalOpTime.CurrentValueInSeconds * (1 - dAmplTolPct) * dNominalFrequency;
            dLeastTime = Math.Min(oZone.NominalOpTime.CurrentValueInSeconds * dNominalFrequency - 6, dLeastPoss);

            if (dNominalOpTime == dHiPickup)
                dLeastTime = dZoneSetting + 12;

            if (dLeastTime > dZoneSetting + 12)
                dLeastTime = dZoneSetting + 12;

            if (dLeastTime < dZoneSetting + 6)
                dLeastTime = dZoneSetting + 6;

            return dLeastTime;
        }

        /// <summary>
        /// Calculates the intial test point when we have small settings in MHO and ExpMho.
        /// This method is specific to Constant Z mode.
        /// </summary>
        /// <param name="oZone">selected zone</param>
        /// <param name="oExpected">expected Z</param>
        /// <param name="oTestLineOrigin">origin of the ray</param>
        /// <returns>New test point</returns>
        private double CalculateInitialTestPointForExpandedMho(ZoneElementBase oZone, DoubleVector oExpected, DoubleVector oTestLineOrigin)
        {
            DoubleVector oMho, oZs, oExpMhoStd;
            oMho = new DoubleVector();
            oZs = new DoubleVector();
            oExpMhoStd = new DoubleVector();

            //Get the reach of Mho and Zs
            oMho.Magnitude = ((ZoneElementMho)oZone).Reach.CurrentValue;
            oMho.Angle = ((ZoneElementMho)oZone).Angle.CurrentValue;
            double dkZsFactor = oZone.kZsFactor.CurrentValue;
            oZs.Magnitude = ((ConstantSourceImpedance)TestMethod).SourceImpedance.CurrentValue1;
            oZs.Angle = ((ConstantSourceImpedance)TestMethod).SourceImpedance.CurrentValue2;

            //Get the center of the Exp Mho
            oExpMhoStd = GetExpMhoCenter(oMho, oZs, dkZsFactor);

            //Calculate the radius using pythogoros theorem
            double dExpMhoRadius = Math.Sqrt(Math.Pow(oMho.Real - oExpMhoStd.Real, 2) + Math.Pow(oMho.Imaginary - oExpMhoStd.Imaginary, 2));

            //Test point angle for the point on radial char
            double dTPAngle = Math.Atan2(oExpected.Imaginary - oTestLineOrigin.Imaginary, oExpected.Real - oTestLineOrigin.Real) * DEG;

            //The C.N.T line is the substraction of Expanded mho center and the origin of the radial/point imp char.
            DoubleVector oCNT = AddOrSubsractVectors(oExpMhoStd, oTestLineOrigin, true);

            //substract the angle of the test point and c.n.t line to get D angle
            double dDAngle = dTPAngle - oCNT.Angle;

            // A zero angle would make the sine rule divide by zero, so it is nudged to a small
            // nonzero value.
            if (Math.Abs(dDAngle) < 0.001)
            {
                dDAngle = oCNT.Angle * 0.001;
            }

            double dGamma = 0, dPhi = 0, dZs = 0;
            // At 180° the triangle collapses. The crossing is then the radius minus the
            // origin-to-centre distance.
            if (Math.Abs(dDAngle - 180) > 0.00001)
            {
                dGamma = DEG * ArcSin((oCNT.Magnitude / dExpMhoRadius) * Math.Sin(dDAngle * RAD));
                dPhi = 180 - dDAngle - dGamma; //arcsin gives value less than 90, we need 180-90 = 90               
                dZs = dExpMhoRadius * Math.Sin(dPhi * RAD) / Math.Sin(dDAngle * RAD);
            }
            else
            {
                //when point imp angle is same as radial char origin to center of exp mho, then d angle is 180. Initial value would be Exp Radius - C.N.T
                dZs = dExpMhoRadius - oCNT.Magnitude;
            }

            return dZs;
        }

        /// <summary>
        /// Center of expanded mho circle needs to be found for getting the inital test point on radial char origin.
        /// </summary>
        /// <param name="oMho">mho settings</param>
        /// <param name="oZs">source impedance</param>
        /// <param name="dkZsFactor">zs factor</param>
        /// <returns>center of the expanded mho circle</returns>
        private DoubleVector GetExpMhoCenter(DoubleVector oMho, DoubleVector oZs, double dkZsFactor)
        {
            DoubleVector oCenter = new DoubleVector();
            double dReal = 0, dImg = 0;

            // oZs is modified through the caller's reference. The source impedance is reversed, so
            // it is subtracted from the reach.
            oZs.Angle = oZs.Angle + 180;
            dReal = (oMho.Real + oZs.Real * dkZsFactor) / 2;
            dImg = (oMho.Imaginary + oZs.Imaginary * dkZsFactor) / 2;
            oCenter.Magnitude = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImg, 2));
            oCenter.Angle = Math.Atan2(dImg, dReal) * DEG;

            return oCenter;
        }

        /// <summary>
        /// Adds the line distance to the origin. R and X are returned as Cartesian parts and are
        /// both zero only at the exact origin.
        /// </summary>
        private DoubleVector GetTestZAndAngle(double dMagnitude1, double dAngle1, double dMagnitude2, double dAngle2, out double dRValue, out double dXValue)
        {
            DoubleVector oTestValue = new DoubleVector();     

            //Get the Z real and img with the offset from the origin
            double dReal, dImg;

            dReal = dMagnitude1 * Math.Cos(dAngle1 * RAD) + dMagnitude2 * Math.Cos(dAngle2 * RAD);
            dImg = dMagnitude1 * Math.Sin(dAngle1 * RAD) + dMagnitude2 * Math.Sin(dAngle2 * RAD);

            //Calculate the Z offset
            oTestValue.Magnitude = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImg, 2));
            //Calculate the offset Angle
            oTestValue.Angle = Math.Atan2(dImg, dReal) * DEG;

            dRValue = dReal;
            dXValue = dImg;

            return oTestValue;
        }

        private double ArcSin(double dX)
        {
            double dArcSin;
            // The square root is 0 when |x| is 1, and then a ±π/2-style value is returned instead
            // of dividing.
            dArcSin = Math.Sqrt(-dX * dX + 1);
            if (Math.Abs(dArcSin) == 0)
            {
                return Math.Sin(dX) * Math.PI / 2;
            }
            return Math.Atan(dX / dArcSin);
        }

        /// <summary>
        /// Clips the ray from the plot origin at the given angle to the axis box and returns where
        /// it leaves. An axis-aligned angle uses MaxValue so the min/max clamp picks the edge.
        /// </summary>
        private DoubleVector GetGraphBoundaryPoint(double dAngle, double dXMax, double dXMin, double dYMax, double dYMin)
        {
            DoubleVector oLimitPoint = new DoubleVector();

            dAngle = dAngle * RAD;
            double dFX, dFY;

            if (Math.Sin(dAngle) == 0)
            {
                dFY = double.MaxValue;
                dFX = 0;
            }
            else if (Math.Cos(dAngle) == 0)
            {
                dFX = double.MaxValue;
                dFY = 0;
            }
            else
            {
                if (Math.Cos(dAngle) >= 0)
                {
                    dFX = dXMax * Math.Tan(dAngle); // fix the angle issue, angle+90.
                }
                else
                {
                    dFX = dXMin * Math.Tan(dAngle);
                }

                if (Math.Sin(dAngle) >= 0)
                {
                    dFY = dYMax / Math.Tan(dAngle);
                }
                else
                {
                    dFY = dYMin / Math.Tan(dAngle);
                }
            }

            //Calculate the intercepted point on the axis
            double dX = Math.Min(dXMax, Math.Max(dXMin, dFY));
            double dY = Math.Min(dYMax, Math.Max(dYMin, dFX));

            //Calculate the new Magnitude and Angle of the point
            oLimitPoint.Magnitude = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            oLimitPoint.Angle = Math.Atan2(dY, dX) * 180 / Math.PI;

            return oLimitPoint;
        }

        /// <summary>
        /// Calculates the Simulation time(in cycles) based on the Q_test value by considering the error bounds.
        /// </summary>
        /// <param name="dQTest">Current Zn</param>
        /// <param name="dExpected">Expected Zn</param>
        /// <param name="dTMax">Time limit to decide on the operation</param>
        /// <returns>Time based on the actual required Zn</returns>
        private double GetSimulationTime(double dQTest, double dExpected, double dTMax)
        {
            // Simulated relay behaviour: it trips 6 cycles before the threshold at up to 101 % of
            // the expected value, and stays 6 cycles beyond it otherwise.
            double dTime = 0;

            //Adjust time generated based on Zn
            dTime = dExpected * 1.01;
            if (dQTest <= dTime)
            {
                return dTMax - 6;
            }
            return dTMax + 6;
        }

        /// <summary>
        /// Replaces the point's primary result with a new one built from the measured vector, the
        /// stored expected values, the angle limits and the zone's tolerance percentages.
        /// </summary>
        private void ProcessResults(int ixPoint, string sZoneName, ETestLine eTestLine, DoubleVector oActualZ, double dTestVoltage, double dTestCurrent, EResultOperation eOperation, EFaultType eFaultType)
        {
            TestPointResult oResult = GetCurrentResultForPoint(ixPoint, eFaultType);

            //Get the result information.
            F6tResultInfoImpedanceChar oFault = new F6tResultInfoImpedanceChar();
            //Get the Fault type.
            ElementFaultInfoImpedanceChar FaultInfo = GetFaultInfoImpedanceChar(GetTestPointFaultType(eFaultType));

            //Get the limits and tolerances percent values before running test
            Tuple<double, double> colTolerance = GetAmplitudeTolerancesPercent(sZoneName, GetTestPointFaultType(eFaultType));

            double dExExtAngle = FaultInfo.TestPoints[ixPoint].ExpectedAngle.CurrentValue;
            double dMinAngle = FaultInfo.TestPoints[ixPoint].MinAngle.CurrentValue;
            double dMaxAngle = FaultInfo.TestPoints[ixPoint].MaxAngle.CurrentValue;

            oFault.ZoneName = sZoneName;
            oFault.FaultType = eFaultType;
            oFault.Set(eOperation, oActualZ.Magnitude, oActualZ.Angle, FaultInfo.TestPoints[ixPoint].Expected, dExExtAngle, dMinAngle, dMaxAngle, dTestVoltage, dTestCurrent, colTolerance.Item1, colTolerance.Item2, DisplayErrorAs);           
            oResult.PrimaryResult = oFault;
        }
        #endregion
    }
}
