/*
 * Reads a line-based relay test-characteristic file into a tree of test objects, each holding
 * device data, distance settings, defaults and zones, and then converts the zones of one test
 * object into impedance fault specs grouped by fault loop. Callers run initialize, then
 * parseRIOFile once, then read NumImpedanceFunctions and call getObsaroShape or
 * GetImpedanceFunction for each index. Every line is upper-cased, has spaces inside quotes
 * replaced with '|', and is split into tokens. BEGIN and END lines drive a RIOParserState machine
 * and move the root, zone and shape cursors, while other lines go to a per-block parameter parser
 * chosen by theCurrentBlockName. Problems in device, distance and defaults blocks are kept as
 * warnings in theFileParseResults, while zone, shape and tripchar problems set a failure flag that
 * stops the parse.
 */
#define DEBUG

using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Reads one test-characteristic file line by line into test objects, then turns their zones
    /// into impedance fault specs. Call initialize, then parseRIOFile, then read the results. All
    /// keywords are compared in upper case because every line is upper-cased before it is
    /// tokenised.
    /// </summary>
    class RIOFileParser
    {
        /// <summary>
        /// Codes held in myCurrentErrorCode and copied into each RIOParserException. NO_ERROR is
        /// zero and is the value setLocalState resets to. Range failures are reported as
        /// INVALID_PARAMETER_VALUE. The grounding, coupling and lens/tomato EXCLUSIVENESS codes
        /// mark a second entry of a kind that only one entry may fill. Several parse methods keep
        /// INVALID_PARAMETER and INVALID_PARAMETER_LOOKUP as they stand instead of rewriting them,
        /// so the order and meaning of these members matter to those checks.
        /// </summary>
        public enum parserErrorEnum
        {
            NO_ERROR = 0,
            FILE_READ_ERROR,
            INVALID_INITIALIZATION,
            PARSER_STATE_ERROR,
            INVALID_BLOCK,
            INVALID_PARAMETER,
            INVALID_PARAMETER_VALUE,
            INVALID_TESTOBJECT_INDEX,
            INVALID_PARAMETER_LOOKUP,
            UNCLOSED_COMMENT_BLOCK,
            EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR,
            EXCLUSIVENESS_VIOLATION_COUPLING_FACTOR,
            EXCLUSIVENESS_VIOLATION_ZONE_SHAPE_CONTAINMENT,
            EXCLUSIVENESS_VIOLATION_LENSTOMATO_PROPORTIONS,
            UNSUPPORTED_BLOCK
        }

        /// <summary>
        /// Opened by initialize and read to its end by parseRIOFile. A new reader is created on
        /// every successful initialize.
        /// </summary>
        StreamReader myFileReader;
        /// <summary>
        /// Holds the path passed to initialize. It is stored before the existence check, so both
        /// FileURL and the "File does not exist" message show the failing path even when nothing
        /// was opened.
        /// </summary>
        private string theFileURL;

        /// <summary>
        /// Setting this opens nothing and resets no state. initialize overwrites it with its own
        /// argument, so a value set here only lasts until the next initialize call.
        /// </summary>
        public string FileURL
        {
            set { theFileURL = value; }
            get { return theFileURL; }
        }
        /// <summary>
        /// Tracks block nesting. Every BEGIN and END must be accepted by this state machine before
        /// the matching data objects are created or left.
        /// </summary>
        private RIOParserState theParserState;
        /// <summary>
        /// Holds one entry per BEGIN TESTOBJECT or BEGIN PROTECTIONDEVICE, in file order. The
        /// position in this list is the testObjectIndex used by getObsaroShape and
        /// GetImpedanceFunction, and the count is NumImpedanceFunctions. It is cleared only by a
        /// successful initialize, so a failed initialize leaves the previous file's objects
        /// readable.
        /// </summary>
        private List<RIO_TESTOBJECT_DATA> theListOfRootTestObjects;

        /// <summary>
        /// Cursors into the tree being built. Parameter lines are written to whatever these point
        /// at, so they must be set before the parameters of their block arrive.
        /// </summary>
        private RIO_TESTOBJECT_DATA theCurrentRootObject;
        /// <summary>
        /// The zone that ZONE parameter lines write into. BEGIN ZONE sets it, and BEGIN
        /// TRIPCHAR-EARTH replaces it with a new copied zone. Entering DIFFERENTIAL or OVERCURRENT
        /// sets it to null, after which parseZoneElement accepts lines without storing them.
        /// </summary>
        private RIO_ZONE_DATA theCurrentZoneObject;
        /// <summary>
        /// The shape that SHAPE, MHOSHAPE, LENSTOMATOSHAPE and TRIPCHAR lines write into. Each
        /// shape parser casts it to the class its block creates, so this cursor must match the
        /// block most recently entered.
        /// </summary>
        private RIO_ZONE_SHAPE_BASE theCurrentShapeObject;

        /// <summary>
        /// True only between a successful initialize and the end of parseRIOFile. parseRIOFile
        /// refuses to run without it and clears it on exit, because the reader has then been read
        /// to its end.
        /// </summary>
        private bool theInitializedFlag;
        /// <summary>
        /// When set, parseRIOFile stops at the current line instead of recording a warning and
        /// going on. Only zone, shape, lens/tomato and tripchar problems set it; device, distance
        /// and defaults problems stay as warnings.
        /// </summary>
        private bool myFailureFlag;

        // track block we are 'in'
        private string theCurrentBlockName;

        /// <summary>
        /// Reports whether theFileParseResults holds any record. A hard stop breaks out of the read
        /// loop without calling recordError, so its cause can be left only in CurrentError and
        /// CurrentErrorString rather than counted here.
        /// </summary>
        public bool HasWarnings { get { return theFileParseResults.Count > 0; } }

        /// <summary>
        /// A plain record of one problem, kept in theFileParseResults. It is never thrown.
        /// </summary>
        public class RIOParserException
        {
            /// <summary>
            /// The parser-level code and message, copied from myCurrentErrorCode and
            /// myCurrentErrorString at the moment recordError runs. Later changes to those fields
            /// do not alter a stored record.
            /// </summary>
            public parserErrorEnum theParserErrorCode;
            public string theParserErrorString;
            /// <summary>
            /// A snapshot of the state machine when the record was made: its state, its error code
            /// and its error text. The report uses it to show where in the block nesting the
            /// failing line fell.
            /// </summary>
            public RIOParserState.ERioParserState theParserState;
            public RIOParserState.ERioParserStateError theParserStateErrorCode;
            public string theParserStateErrorString;
            /// <summary>
            /// Zero-based index of the line in the file. getStringMessage adds one when it prints
            /// it.
            /// </summary>
            public int theErrorLineNumber;

            /// <summary>
            /// Sets every field to a neutral value, so getStringMessage prints no state-error lines
            /// for a record whose state error was never filled in, and the line number prints as 1.
            /// </summary>
            public RIOParserException()
            {
                theParserErrorCode = parserErrorEnum.NO_ERROR;
                theParserErrorString = "";
                theParserState = RIOParserState.ERioParserState.START;
                theParserStateErrorCode = RIOParserState.ERioParserStateError.NO_ERROR;
                theParserStateErrorString = "";
                theErrorLineNumber = 0;
            }

            /// <summary>
            /// Builds a multi-line report. The parser error text and code are written first, then
            /// the state-error text and code only when they are non-empty or not NO_ERROR, then the
            /// state and the one-based line number. Each part ends with a newline, so the result
            /// itself ends with one.
            /// </summary>
            public string getStringMessage()
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.AppendFormat("Parser error : {0}", theParserErrorString);
                messageBuilder.AppendLine();

                messageBuilder.AppendFormat("  Parser error code : {0}", theParserErrorCode);
                messageBuilder.AppendLine();

                // An empty state-error text is skipped, so a record made from a state machine with
                // no error prints no blank "Parser state error" line.
                if (theParserStateErrorString.Length > 0)
                {
                    messageBuilder.AppendFormat("  Parser state error : {0}", theParserStateErrorString);
                    messageBuilder.AppendLine();
                }

                if (theParserStateErrorCode != RIOParserState.ERioParserStateError.NO_ERROR)
                {
                    messageBuilder.AppendFormat("  Parser state error code : {0}", theParserStateErrorCode);
                    messageBuilder.AppendLine();
                }

                messageBuilder.AppendFormat("  Parser state : {0}", theParserState);
                messageBuilder.AppendLine();

                // Stored zero-based, so the line is shown one-based: index 0 prints as line 1.
                messageBuilder.AppendFormat("  Error line number : {0}", (theErrorLineNumber + 1));
                messageBuilder.AppendLine();


                return messageBuilder.ToString();
            }
        }

        /// <summary>
        /// Cleared by setLocalState on every successful initialize, so it only ever holds the
        /// problems of the latest file.
        /// </summary>
        public List<RIOParserException> theFileParseResults;

        /// <summary>
        /// The last error set by any parse method. parseLine never clears it, so a later successful
        /// line leaves an old code in place until another failure overwrites it. The block parsers
        /// and the end of parseRIOFile read this shared value when deciding whether to rewrite or
        /// add an error.
        /// </summary>
        private parserErrorEnum myCurrentErrorCode;
        private String myCurrentErrorString;

        /// <summary>
        /// These allow only one grounding factor (KL, RERL_XEXL or Z0Z1) and one coupling factor
        /// (KM, RMRL_XMXL or Z0MZ1). A flag is set only after its value passes the range checks, so
        /// a rejected entry does not block a later one. The flags are reset per initialize, not per
        /// test object.
        /// </summary>
        private bool bHasGroundingFactorFlag;
        private bool bHasCouplingFactorFlag;
        /// <summary>
        /// Makes WIDTH and AB mutually exclusive. It is reset in setLocalState and whenever a new
        /// lens/tomato block begins.
        /// </summary>
        private bool bHasLensTomatoRatioFlag;

        /// <summary>
        /// Current pen position in the TRIPCHAR drawing. Each LINE starts where the previous LINE,
        /// ARC or START ended.
        /// </summary>
        private double m_dStartR, m_dStartX;
        /// <summary>
        /// Set after an ARC so that the next LINE takes its start point from its own end
        /// coordinates.
        /// </summary>
        private bool m_bFromArc;
        /// <summary>
        /// The START point of the current tripchar. CLOSE draws back to it.
        /// </summary>
        private double m_dZoneStartR, m_dZoneStartX;


        // For Handling Multi line comments
        private bool myInBlockCommentFlag;

        /// <summary>
        /// The text paired with CurrentError. It is also the only place that a getObsaroShape index
        /// error is reported, because that error is not added to theFileParseResults.
        /// </summary>
        public String CurrentErrorString
        {
            get { return myCurrentErrorString; }
        }


        /// <summary>
        /// Read straight from the state machine, so it reflects the latest BEGIN or END handled,
        /// which is not necessarily the line that set CurrentError.
        /// </summary>
        public RIOParserState.ERioParserStateError ParserStateError
        {
            get { return theParserState.CurrentErrorCode; }
        }

        public String ParserStateErrorString
        {
            get { return theParserState.CurrentError; }
        }

        /// <summary>
        /// Holds the last parser error code. After parseRIOFile it is the code left by the last
        /// failing step; a hard stop leaves the stopping cause here.
        /// </summary>
        public parserErrorEnum CurrentError
        {
            get { return myCurrentErrorCode; }
        }

        /// <summary>
        /// Builds one ImpedanceFaultSpec per distinct fault loop of the test object. The specs come
        /// in the order each loop first appears, and each spec holds its zones in file order. An
        /// index past the end sets INVALID_TESTOBJECT_INDEX and returns an empty list.
        /// </summary>
        public List<ImpedanceFaultSpec> getObsaroShape( int testObjectIndex )
        {
            // The result list keeps the order in which fault loops first appear, while the
            // dictionary gives a lookup by loop name. Both refer to the same spec objects, so a
            // zone added through the dictionary also shows up in the list.
            List<ImpedanceFaultSpec> faultList = new List<ImpedanceFaultSpec>();
            // Keyed by the fault loop's enum name, so all zones with the same loop share one spec.
            Dictionary<String, ImpedanceFaultSpec> faultLoopGroups = new Dictionary<String, ImpedanceFaultSpec>();

            // Only the upper bound is compared with Count, so indices from zero to Count minus one
            // are read. With no test objects every index goes to the error branch and an empty
            // list is returned.
            if (testObjectIndex < theListOfRootTestObjects.Count)
            {
                // Zones are walked in the order they were added: one per BEGIN ZONE or
                // ZONE-OVERREACH, plus one per BEGIN TRIPCHAR-EARTH placed right after its phase
                // zone. This order decides both the order of specs and the order of zones inside
                // each spec.
                foreach (var zoneData in theListOfRootTestObjects[testObjectIndex].theContainedDevice.theContainedDistance.theContainedZones)
                {
                    ZoneElementBase newZone = null;
                    // Zones without a shape contribute nothing.
                    if (zoneData.theZoneElement != null)
                    {
                        // Each case casts theZoneElement to a concrete RIO shape class, so
                        // ShapeType must agree with the class that enterBlock created for the
                        // block.
                        switch (zoneData.theZoneElement.ShapeType)
                        {
                            case RIO_ZONE_SHAPE_BASE.RIOShapeEnum.MHOSHAPE:
                                // Only angle and reach are copied into the Mho element. Invert
                                // flags, which the shape parsers store, are not carried into any
                                // zone element built here.
                                ZoneElementMho mho = new ZoneElementMho();
                                RIO_ZONE_MHOSHAPE modMho = (RIO_ZONE_MHOSHAPE)(zoneData.theZoneElement);
                                mho.Angle.CurrentValue = modMho.myAngle;
                                mho.Reach.CurrentValue = modMho.myReach;
                                newZone = mho;
                                break;

                            case RIO_ZONE_SHAPE_BASE.RIOShapeEnum.LENSTOMATOSHAPE:
                                // Reach maps to Zf, angle to ZfAngle and offset to Zoffset; the
                                // aspect ratio comes from myAB alone.
                                ZoneElementLensTomatoRatio lensTomato = new ZoneElementLensTomatoRatio();
                                RIO_ZONE_LENSTOMATOSHAPE modTomato = (RIO_ZONE_LENSTOMATOSHAPE)(zoneData.theZoneElement);

                                lensTomato.Zf.CurrentValue = modTomato.myReach;
                                lensTomato.ZfAngle.CurrentValue = modTomato.myAngle;
                                lensTomato.Zoffset.CurrentValue = modTomato.myOffset;
                                lensTomato.AspectRatio.CurrentValue = modTomato.myAB;

                                newZone = lensTomato;
                                break;

                            case RIO_ZONE_SHAPE_BASE.RIOShapeEnum.SHAPE:
                                newZone = new ZoneElementGeneral();
                                // Primitives are added in file order; the segment list keeps that
                                // order for the general shape.
                                FormulaOwnerCollection<Segment> segments = ((ZoneElementGeneral)newZone).Segments;

                                // Each primitive becomes one Segment. LINE and ARC use cartesian
                                // points, LINEP and ARCP use polar points. A primitive type with
                                // no case adds no segment, because the inner switch has no
                                // default.
                                foreach (RIO_ZONE_SHAPE_PRIMITIVE_BASE prim in ((RIO_ZONE_SHAPE)(zoneData.theZoneElement)).theContainedPrimitives)
                                {
                                    switch (prim.myPrimitiveType)
                                    {
                                        case RIO_ZONE_SHAPE_PRIMITIVE_BASE.RIOPrimitiveShapeType.LINE:
                                            SegmentLine newLine = new SegmentLine(ECoordinateType.CARTESIAN);
                                            RIO_ZONE_SHAPE_LINE rioLine = (RIO_ZONE_SHAPE_LINE)prim;
                                            CartesianPointFormula newLinePoint = (CartesianPointFormula)(newLine.Point);
                                            newLinePoint.R.CurrentValue = rioLine.startR;
                                            newLinePoint.X.CurrentValue = rioLine.startX;

                                            // The line is kept as a start point plus a direction
                                            // angle in degrees, not as two end points, so the next
                                            // segment or the closing logic must supply where it
                                            // ends.
                                            newLine.Angle.CurrentValue = rioLine.theLineAngle;

                                            segments.Add(newLine);
                                            break;

                                        case RIO_ZONE_SHAPE_PRIMITIVE_BASE.RIOPrimitiveShapeType.LINEP:
                                            // The polar line takes Z as the distance of the start
                                            // point and Theta as its angle, as read from LINEP
                                            // tokens 1 and 2, and its direction angle from token
                                            // 3.
                                            SegmentLine newLineP = new SegmentLine(ECoordinateType.POLAR);
                                            RIO_ZONE_SHAPE_LINEP rioLineP = (RIO_ZONE_SHAPE_LINEP)prim;
                                            PolarPointFormula newLinePPoint = (PolarPointFormula)(newLineP.Point);
                                            newLinePPoint.Z.CurrentValue = rioLineP.startZ;
                                            newLinePPoint.Theta.CurrentValue = rioLineP.startPhi;

                                            newLineP.Angle.CurrentValue = rioLineP.theLineAngle;
                                            segments.Add(newLineP);
                                            break;

                                        case RIO_ZONE_SHAPE_PRIMITIVE_BASE.RIOPrimitiveShapeType.ARC:
                                            // The cartesian centre comes from SHAPE ARC tokens 1
                                            // and 2. ARC lines in a TRIPCHAR block set no centre,
                                            // so those arcs carry whatever centre
                                            // RIO_ZONE_SHAPE_ARC starts with.
                                            SegmentArc newArc = new SegmentArc(ECoordinateType.CARTESIAN);
                                            RIO_ZONE_SHAPE_ARC rioArc = (RIO_ZONE_SHAPE_ARC)prim;
                                            CartesianPointFormula newArcPoint = (CartesianPointFormula)(newArc.Center);
                                            newArcPoint.R.CurrentValue = rioArc.RCenter;
                                            newArcPoint.X.CurrentValue = rioArc.XCenter;

                                            // CW arcs are stored with start and end swapped, so
                                            // the segment always runs counter-clockwise from
                                            // StartAngle to EndAngle. For example, CW from 90 to 0
                                            // becomes start 0, end 90.
                                            if (rioArc.arcDirection == RIO_DEFINES.RIO_Arc_Direction_Enum.CCW)
                                            {
                                                newArc.StartAngle.CurrentValue = rioArc.startAngle;
                                                newArc.EndAngle.CurrentValue = rioArc.endAngle;
                                            }
                                            else
                                            {
                                                newArc.EndAngle.CurrentValue = rioArc.startAngle;
                                                newArc.StartAngle.CurrentValue = rioArc.endAngle;
                                            }
                                            // The radius is copied as it stands for both
                                            // directions; only the two angles swap.
                                            newArc.Radius.CurrentValue = rioArc.Radius;

                                            segments.Add(newArc);
                                            break;

                                        case RIO_ZONE_SHAPE_PRIMITIVE_BASE.RIOPrimitiveShapeType.ARCP:
                                            // The polar centre uses ZCenter as its distance and
                                            // PhiCenter as its angle, from ARCP tokens 1 and 2.
                                            SegmentArc newArcP = new SegmentArc(ECoordinateType.POLAR);
                                            RIO_ZONE_SHAPE_ARCP rioArcP = (RIO_ZONE_SHAPE_ARCP)prim;
                                            PolarPointFormula newArcPPoint = (PolarPointFormula)(newArcP.Center);
                                            newArcPPoint.Z.CurrentValue = rioArcP.ZCenter;
                                            newArcPPoint.Theta.CurrentValue = rioArcP.PhiCenter;

                                            // Same swap as the cartesian arc, so polar arcs also
                                            // always run counter-clockwise.
                                            if (rioArcP.arcDirection == RIO_DEFINES.RIO_Arc_Direction_Enum.CCW)
                                            {
                                                newArcP.StartAngle.CurrentValue = rioArcP.startAngle;
                                                newArcP.EndAngle.CurrentValue = rioArcP.endAngle;
                                            }
                                            else
                                            {
                                                newArcP.EndAngle.CurrentValue = rioArcP.startAngle;
                                                newArcP.StartAngle.CurrentValue = rioArcP.endAngle;
                                            }
                                            newArcP.Radius.CurrentValue = rioArcP.Radius;
                                            segments.Add(newArcP);
                                            break;
                                    }
                                }
                                break;

                            default:
                                // Unknown shape types skip the rest of the loop body, so no label,
                                // trip time or fault-loop grouping is applied to them.
                                continue;
                        }

                        ((ZoneElementBase)newZone).Label = zoneData.myLabel;
                        // For SHAPE, MHOSHAPE and LENSTOMATOSHAPE zones the trip time is the
                        // TRIPTIME value. Tripchar zones get TIMEM or TIME1 copied in when their
                        // tripchar block ended.
                        newZone.NominalOpTime.CurrentValue = zoneData.myTriptime;
                        // The enum name of the loop is both the dictionary key and the spec label,
                        // so two zones with the same loop land in one spec.
                        String faultLoop = zoneData.myFaultLoop.ToString();
                        ImpedanceFaultSpec impFaultSpec;
                        // The first zone of a loop creates the spec and appends it to faultList,
                        // and later zones with the same loop reuse it. Example: zones in loops LN,
                        // LL, LN give two specs, LN with two zones first and then LL with one
                        // zone.
                        if (faultLoopGroups.ContainsKey(faultLoop))
                        {
                            impFaultSpec = faultLoopGroups[faultLoop];
                        }
                        else
                        {
                            impFaultSpec = new ImpedanceFaultSpec();
                            impFaultSpec.Label = faultLoop;
                            // Every spec built by this method is given the ZONE fault type,
                            // whatever the loop or shape.
                            impFaultSpec.FaultType = Obsaro.Infrastructure.EFault.ZONE;
                            faultLoopGroups[faultLoop] = impFaultSpec;
                            faultList.Add(impFaultSpec);
                        }
                        // The zone and its spec reference each other, so both links are set
                        // together.
                        newZone.ParentSpec = impFaultSpec;
                        impFaultSpec.Zones.Add(newZone);

                    }
                }
            }
            else
            {
                // The error is not recorded in theFileParseResults, so HasWarnings does not
                // change. Callers see it only through CurrentError and CurrentErrorString, or by
                // the empty list.
                this.myCurrentErrorCode = parserErrorEnum.INVALID_TESTOBJECT_INDEX;
                this.myCurrentErrorString = "getObsaroShape supplied invalid index. index = " + testObjectIndex;
            }
            return faultList;
        }

        /// <summary>
        /// Counts every test object, including ones whose zones have no shape, for which
        /// GetImpedanceFunction returns null.
        /// </summary>
        public int NumImpedanceFunctions
        {
            get { return theListOfRootTestObjects.Count; }
        }

        /// <summary>
        /// Returns null when the test object yields no fault specs, including when the index is out
        /// of range.
        /// </summary>
        public RelayFunctionImpedance GetImpedanceFunction(int ixTest)
        {
            // The index check happens inside getObsaroShape, which returns an empty list for an
            // index past the end. That empty list leads to the null return below.
            List<ImpedanceFaultSpec> faultList = this.getObsaroShape(ixTest);

            if (faultList.Count == 0)
            {
                return null;
            }

            RelayFunctionImpedance newFunction = new RelayFunctionImpedance();

            foreach (var obj in faultList)
            {
                // The back-link to the owning function is set before the specs are added to it.
                obj.ParentFunction = newFunction;
            }

            newFunction.ImpedanceFaults.AddRange( faultList );

            // The function is labelled with the device name. This may be the SUBSTATION text when
            // the file came from a PROTECTIONDEVICE block.
            if (theListOfRootTestObjects.Count > 0)
                newFunction.Label = theListOfRootTestObjects[ixTest].theContainedDevice.myName;

            return newFunction;
        }


        public RIOFileParser()
        {
            // The state machine lives as long as the parser. initialize resets it rather than
            // creating a new one.
            theParserState = new RIOParserState();
            theFileURL = "";
            theFileParseResults = new List<RIOParserException>();
            theListOfRootTestObjects = new List<RIO_TESTOBJECT_DATA>();
            theInitializedFlag = false;

            // Called only after theFileParseResults exists, because setLocalState clears that
            // list.
            setLocalState();
        }

        /// <summary>
        /// Resets the per-file state. The error code, exclusiveness flags, comment flag, failure
        /// flag and warnings all start clean.
        /// </summary>
        private void setLocalState()
        {
            // The block name starts empty, so a parameter line before any BEGIN is checked in
            // isValidParameter against an empty block name.
            theCurrentBlockName = "";

            myCurrentErrorCode = parserErrorEnum.NO_ERROR;
            myCurrentErrorString = "";

            bHasGroundingFactorFlag = false;
            bHasCouplingFactorFlag = false;
            bHasLensTomatoRatioFlag = false;


            myInBlockCommentFlag = false;

            myFailureFlag = false;
            theFileParseResults.Clear();
        }

        /// <summary>
        /// Returns true only when the file exists and could be opened. On failure the error code
        /// and string say why, and the flag stays as it was.
        /// </summary>
        public bool initialize(String fileName)
        {
            // The path is stored before the existence check, so the failure message and FileURL
            // both show it.
            theFileURL = fileName;
            // File.Exists returns false for a missing file and also for an empty or malformed
            // path, so all of these take the not-found branch without an exception.
            if (File.Exists(theFileURL))
            {
                try
                {
                    // StreamReader detects the encoding from a byte order mark and reads UTF-8
                    // otherwise. Only once this succeeds are the state machine, the test-object
                    // list and the per-file state reset.
                    myFileReader = new StreamReader(theFileURL);
                    // State and results are reset only after the reader opened, so a failed open
                    // leaves the last parse readable.
                    theParserState.reset();
                    theListOfRootTestObjects.Clear();
                    theInitializedFlag = true;

                    setLocalState();
                }
                catch (Exception e)
                {
                    // Failures to open a file that does exist, such as access or sharing errors,
                    // land here. The message carries the exception text.
                    myCurrentErrorCode = parserErrorEnum.FILE_READ_ERROR;
                    myCurrentErrorString = "StreamReader Error : " + e.Message;
                }
            }
            else
            {
                myCurrentErrorCode = parserErrorEnum.FILE_READ_ERROR;
                myCurrentErrorString = "File does not exist : " + theFileURL;
            }
            // The flag is returned rather than a local result. A failed call that follows an
            // earlier successful initialize that was never parsed still returns true.
            return theInitializedFlag;
        }

        public void writeParsedDataString(ref string inStr)
        {
            // Each test object writes its own structure through diplayStructure, in list order,
            // into one shared writer. The result replaces the caller's string rather than adding
            // to it.
            StringWriter sw = new StringWriter(new StringBuilder());

            foreach (var elem in theListOfRootTestObjects)
            {
                elem.diplayStructure(sw);
            }
            inStr = sw.ToString();
        }

        /// <summary>
        /// Parses the whole file once. A later call needs a new initialize, because the flag is
        /// cleared at the end. Returns false when stopped by a hard failure or when there were no
        /// lines at all; otherwise returns true even if warnings were recorded.
        /// </summary>
        public bool parseRIOFile()
        {
            // errorStatus is the return value and becomes true once a line has been processed
            // without a hard stop. statusFlag holds the result of each line in turn.
            bool errorStatus = false;
            bool statusFlag = false;
            // A zero-based count of lines read, used as the line number of each record.
            // getStringMessage adds one when printing.
            int lineIndex = 0;
            if (theInitializedFlag)
            {
                // startParse must accept the current state. initialize reset it just before, so a
                // fresh parse normally passes.
                if (theParserState.startParse())
                {
                    // EndOfStream is checked before each read. An empty file skips the loop,
                    // leaves statusFlag false and ends in the generic failure branch below.
                    while (!myFileReader.EndOfStream)
                    {
                        String line = myFileReader.ReadLine();
                        System.Globalization.CultureInfo callerCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                        try
                        {
                            statusFlag = parseLine(line);
                        }
                        finally
                        {
                            // Restored in finally, so an exception thrown out of parseLine does
                            // not leave the calling thread on the invariant culture.
                            System.Threading.Thread.CurrentThread.CurrentCulture = callerCulture;
                        }
                        // A false line result is a warning unless a parse method also set
                        // myFailureFlag; a failure ends the loop at once.
                        if (!statusFlag)
                        {
                            if (myFailureFlag)
                            {
                                errorStatus = false;
                                break;
                            }
                            // Each warning takes the code and text the failing parse method left
                            // behind, plus a snapshot of the state machine. Because the code is
                            // not cleared per line, a line that fails without setting a code
                            // repeats the previous one.
                            recordError(myCurrentErrorCode, myCurrentErrorString, theParserState.CurrentState, theParserState.CurrentErrorCode, theParserState.CurrentError, lineIndex);
                            /* log errors */
                        }
                        // True means at least one line was read and the loop was not stopped by a
                        // failure.
                        errorStatus = true;
                        lineIndex++;
                    }
                }
                else
                {
                    // The state machine refused to start, so no line is read and errorStatus stays
                    // false.
                    myCurrentErrorCode = parserErrorEnum.PARSER_STATE_ERROR;
                    myCurrentErrorString = "Failed to start parse.  See parser error";

                    recordError(myCurrentErrorCode, myCurrentErrorString, theParserState.CurrentState, theParserState.CurrentErrorCode, theParserState.CurrentError, lineIndex);
                }
            }
            else
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_INITIALIZATION;
                myCurrentErrorString = "RIO file parse called without initialization";

                recordError(myCurrentErrorCode, myCurrentErrorString, theParserState.CurrentState, theParserState.CurrentErrorCode, theParserState.CurrentError, lineIndex);
            }

            // statusFlag holds only the result of the last line read, or false when nothing was
            // read.
            if (!statusFlag)
            {
                // A new error is added only if the code is still NO_ERROR, so that an earlier
                // specific code is not overwritten.
                if (myCurrentErrorCode == parserErrorEnum.NO_ERROR)
                {
                    // Reached when the last line failed or no line was read, and nothing more
                    // specific was set. The message packs state, state error, code and comment
                    // flag into one string.
                    myCurrentErrorCode = parserErrorEnum.PARSER_STATE_ERROR;
                    myCurrentErrorString = "Parser Failed - Parser State : "
                        + theParserState.CurrentState
                        + "  Parser Error : "
                        + theParserState.CurrentError
                        + "  Parser Code : "
                        + theParserState.CurrentErrorCode
                        + "  Parser in comment block flag : "
                        + myInBlockCommentFlag;

                    recordError(myCurrentErrorCode, myCurrentErrorString, theParserState.CurrentState, theParserState.CurrentErrorCode, theParserState.CurrentError, lineIndex);
                }
            }
            else if (myInBlockCommentFlag)
            {
                myCurrentErrorCode = parserErrorEnum.UNCLOSED_COMMENT_BLOCK;
                myCurrentErrorString = "Parser Failed - Parser State : "
                    + theParserState.CurrentState
                    + "  Parser Error : "
                    + theParserState.CurrentError
                    + "  Parser Code : "
                    + theParserState.CurrentErrorCode
                    + "  Parser in comment block flag : " + "true";

                recordError(myCurrentErrorCode, myCurrentErrorString, theParserState.CurrentState, theParserState.CurrentErrorCode, theParserState.CurrentError, lineIndex);
            }

            // Forces a new initialize before the next parse, since the reader is now at its end.
            theInitializedFlag = false;
            return errorStatus;
        }

        private void recordError(parserErrorEnum inParserErrorCode,
                                String inErrorParserErrorString,
                                RIOParserState.ERioParserState inStateCode,
                                RIOParserState.ERioParserStateError inStateErrorCode,
                                String inStateErrorString,
                                int errorLineNumber
                                )
        {
            // Copies the given values into a new record and appends it. No parser state changes,
            // so recording never affects the parse itself.
            RIOParserException parserException = new RIOParserException();
            parserException.theParserErrorCode = inParserErrorCode;
            parserException.theParserErrorString = inErrorParserErrorString;
            parserException.theParserState = inStateCode;
            parserException.theParserStateErrorCode = inStateErrorCode;
            parserException.theParserStateErrorString = inStateErrorString;
            parserException.theErrorLineNumber = errorLineNumber;

            theFileParseResults.Add(parserException);
        }

        /// <summary>
        /// Appends to outMessage rather than replacing it; the caller's text is kept.
        /// </summary>
        public void writeFileParseInfo(ref string outMessage)
        {
            // Each record is followed by an extra newline. Because getStringMessage already ends
            // with one, records are separated by a blank line.
            if (theFileParseResults.Count > 0)
            {

                foreach (var result in theFileParseResults)
                {
                    outMessage += result.getStringMessage();
                    outMessage += System.Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Normalises and tokenises one line, then dispatches it by its first token. Returns false
        /// on any problem; the caller decides from myFailureFlag whether that is a warning or a
        /// stop.
        /// </summary>
        private bool parseLine(String line)
        {
            // Starts false, so any path that sets nothing is a failure.
            bool parseStatus;

            // Upper-casing here is what makes all keyword and YES comparisons work on the
            // upper-case constants.
            line = line.ToUpper();
            // Trimming after upper-casing removes leading and trailing spaces and tabs, so
            // indented keywords still match their upper-case constants.
            line = line.Trim();

            /* parse out " in multi-word names.  Xrio allow spaces in " " */
            if (line.IndexOf('"') > -1)
            {
                // Quoted spaces become '|' so that the split below keeps a quoted multi-word value
                // as one token; the value parsers turn '|' back into spaces. Example: NAME "Line
                // a" becomes NAME "LINE|A", which splits into NAME and "LINE|A".
                bool flagFound = false;
                // The swap is Remove and then Insert of one character, so the length and every
                // index stay the same while the loop runs.
                for (int i = 0; i < line.Length; i++)
                {
                    // Each quote toggles the flag, so an unmatched quote makes every later space
                    // on the line a '|'. Quotes themselves are kept here and removed later by each
                    // value parser.
                    if (line[i] == '"')
                    {
                        if (flagFound == false)
                        {
                            flagFound = true;
                        }
                        else
                        {
                            flagFound = false;
                        }
                    }

                    /* remove ' ' */
                    if (flagFound == true && line[i] == ' ')
                    {
                        // Only spaces are swapped. Tabs and commas inside quotes remain, so they
                        // still split the value into several tokens.
                        line = line.Remove(i, 1);
                        line = line.Insert(i, "|");  // replace with arbitrary char
                    }
                }
            }

            // Commas and tabs separate tokens just like spaces, so "1.5,2" gives two values.
            char[] charSeparators = new char[] { ' ', '\t', ',' };
            // RemoveEmptyEntries drops the empty strings that runs of separators would leave, so
            // "A,,B" gives two tokens and not three.
            String[] lineTokens = line.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
            parseStatus = false;

            // A line made only of separators, such as ",,", has no tokens and goes to the else
            // branch below.
            if (lineTokens.Length > 0)
            {
                if (myInBlockCommentFlag == false)
                {
                    switch (lineTokens[0])
                    {
                        // Block names are read from the second token. BEGIN lines inside an
                        // unsupported block are accepted and ignored.
                        case "BEGIN":
                            if (theParserState.CurrentState == RIOParserState.ERioParserState.IN_UNSUPPORTED_BLOCK)
                            {
                                parseStatus = true;
                            }
                            else
                            {
                                // The length check stops a bare BEGIN with no block name from
                                // indexing past the token array. It returns false instead of
                                // throwing.
                                parseStatus = lineTokens.Length > 1 && transitionIntoBlock(lineTokens[1]);
                            }
                            break;

                        case "END":
                            // As with BEGIN, an END with no name fails without reaching exitBlock.
                            parseStatus = lineTokens.Length > 1 && exitBlock(lineTokens[1]);
                            break;

                        // skip comment and white space
                        case "REM":
                        // REM and // must stand as separate first tokens. "//TEXT" with no space
                        // is a single token and goes to the default branch as a parameter.
                        case "//":
                            /* skip comments and white space */
                            parseStatus = true;
                            break;

                        case "/*":
                            myInBlockCommentFlag = true;
                            parseStatus = true;
                            break;

                        default:
                            // Inside DIFFERENTIAL or OVERCURRENT every parameter line is accepted
                            // without being read or checked.
                            if (theParserState.CurrentState == RIOParserState.ERioParserState.IN_UNSUPPORTED_BLOCK)
                                parseStatus = true;
                            else
                                parseStatus = parseBlockParameter(lineTokens);

                            break;
                    }
                }
                else
                {
                    if (lineTokens[0] == "*/")
                    {
                        myInBlockCommentFlag = false;
                        parseStatus = true;
                    }
                }
            }
            else
            {
                /* check if empty string. */
                if (line.Trim().Length == 0)
                {
                    // Only a blank or whitespace-only line gets here as true. A line of only
                    // commas has no tokens yet is not empty after Trim, so it returns false.
                    parseStatus = true;
                }
            }

            return parseStatus;
        }

        /// <summary>
        /// Checks the block name is known, then moves the state machine and creates the matching
        /// data object.
        /// </summary>
        private bool transitionIntoBlock(String blockName)
        {
            // The name is checked before any state change, so an unknown BEGIN leaves the state
            // machine and all cursors untouched.
            bool stateFlag = RIO_DEFINES.isValidBlock(blockName);
            if (stateFlag)
            {
                switch (blockName)
                {
                    case "TESTOBJECT":
                        // enterTopBlock must allow a new top block from the current state. On
                        // success the new root becomes the cursor that all later DEVICE, DISTANCE,
                        // DEFAULTS and ZONE lines write into, and it is added to the list at once.
                        stateFlag = theParserState.enterTopBlock();
                        if (stateFlag)
                        {
                            theCurrentRootObject = new RIO_TESTOBJECT_DATA();
                            theCurrentBlockName = blockName;
                            theListOfRootTestObjects.Add(theCurrentRootObject);
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.INVALID_BLOCK;
                            myCurrentErrorString = theParserState.CurrentError;
                        }
                        break;

                    // PROTECTIONDEVICE opens a new test object and the distance level in one step.
                    // Its END closes both.
                    case "PROTECTIONDEVICE":
                        // Unlike TESTOBJECT, the result of enterTopBlock is not stored in
                        // stateFlag; stateFlag takes only the result of enterDistanceBlock.
                        if (theParserState.enterTopBlock())
                        {
                            theCurrentRootObject = new RIO_TESTOBJECT_DATA();

                            // The block name becomes PROTECTIONDEVICE, so its parameter lines go
                            // to the PROTECTIONDEVICE case in parseBlockParameter rather than to
                            // the DISTANCE parser.
                            theCurrentBlockName = blockName;
                            theListOfRootTestObjects.Add(theCurrentRootObject);

                            stateFlag = theParserState.enterDistanceBlock();
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.INVALID_BLOCK;
                            myCurrentErrorString = theParserState.CurrentError;
                        }
                        break;


                    // Other blocks record their name first, because enterBlock dispatches on
                    // theCurrentBlockName.
                    default:
                        theCurrentBlockName = blockName;
                        stateFlag = enterBlock();
                        break;
                }
            }
            else
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_BLOCK;
                myCurrentErrorString = String.Format("File contains BLOCK start : {0}  Parser state error string : {1}", blockName, theParserState.CurrentError);
            }

            return stateFlag;
        }

        /// <summary>
        /// Leaves a block and resets theCurrentBlockName to the parent, so that following parameter
        /// lines are routed to the parent block.
        /// </summary>
        private bool exitBlock(String blockName)
        {
            /* UNSUPPORTED skipping block */
            if (theParserState.CurrentState == RIOParserState.ERioParserState.IN_UNSUPPORTED_BLOCK)
            {
                /* check for end of differential or overcurrent block */
                if (blockName == "DIFFERENTIAL" || blockName == "OVERCURRENT")
                {
                    // Only a DIFFERENTIAL or OVERCURRENT END leaves the skipped region; any other
                    // END inside it is accepted and ignored. If exitUnsupportedBlock refuses,
                    // control falls through to the normal END handling below.
                    if (theParserState.exitUnsupportedBlock())
                    {
                        // Following parameter lines are checked as TESTOBJECT parameters once the
                        // skipped block ends.
                        theCurrentBlockName = "TESTOBJECT";
                        return true;
                    }
                }
                else
                {
                    // Ends of nested blocks inside the skipped region are accepted without
                    // touching the state machine.
                    return true;
                }
            }


            // Unknown names skip the switch, leave stateFlag false and fall into the
            // PARSER_STATE_ERROR report below.
            bool stateFlag = RIO_DEFINES.isValidBlock(blockName);
            String errorMessage = "";
            if (stateFlag)
            {
                switch (blockName)
                {
                    case "TESTOBJECT":
                        // exitTopBlock must accept the END from the current state. The block name
                        // stays TESTOBJECT, so a stray parameter line after the END is still
                        // checked against TESTOBJECT.
                        stateFlag = theParserState.exitTopBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit Test Object.";
                        }
                        else
                        {
                            theCurrentBlockName = "TESTOBJECT";
                        }
                        break;

                    case "DEVICE":
                        stateFlag = theParserState.exitDeviceBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit Device.";
                        }
                        else
                        {
                            // After DEVICE ends, parameter lines are routed back to TESTOBJECT.
                            theCurrentBlockName = "TESTOBJECT";
                        }
                        break;

                    case "DISTANCE":
                        stateFlag = theParserState.exitDistanceBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit Distance.";
                        }
                        else
                        {
                            theCurrentBlockName = "TESTOBJECT";
                        }
                        break;

                    case "ZONE":
                    case "ZONE-OVERREACH":
                        // Both zone spellings close the same way. The zone cursor is not cleared
                        // here; only the next BEGIN ZONE, BEGIN TRIPCHAR-EARTH or an unsupported
                        // block replaces it.
                        stateFlag = theParserState.exitZoneBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit " + blockName;
                        }
                        else
                        {
                            // Following lines go to DISTANCE, the block that holds zones.
                            theCurrentBlockName = "DISTANCE";
                        }
                        break;

                    case "DEFAULTS":
                        stateFlag = theParserState.exitDefaultBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit Defaults.";
                        }
                        else
                        {
                            theCurrentBlockName = "DISTANCE";
                        }
                        break;

                    case "SHAPE":
                    case "MHOSHAPE":
                    case "LENSTOMATOSHAPE":
                        // The three shape kinds share one exit and return routing to ZONE. The
                        // shape cursor is kept until the next shape block.
                        stateFlag = theParserState.exitShapeBlock();
                        if (!stateFlag)
                        {
                            errorMessage = "Parser Error on Exit " + blockName;
                        }
                        else
                        {
                            theCurrentBlockName = "ZONE";
                        }
                        break;

                    // Leaves the distance and top levels together, matching the double entry made
                    // by BEGIN PROTECTIONDEVICE. Only the second result is kept.
                    case "PROTECTIONDEVICE":
                        stateFlag = theParserState.exitDistanceBlock();
                        stateFlag = theParserState.exitTopBlock();
                        break;

                    /* Tripchar blocks */
                    case "TRIPCHAR":
                        // A phase tripchar takes the TIMEM trip time and the LL loop, and it marks
                        // the zone active.
                        theCurrentZoneObject.myTriptime = theCurrentZoneObject.myTriptimeM;
                        // Example: a zone with TIMEM 0.4 and TIME1 0.3 gets a trip time of 0.4 and
                        // the LL loop when its TRIPCHAR block ends. Any FAULTLOOP given in the
                        // zone is overwritten.
                        theCurrentZoneObject.myFaultLoop = RIO_DEFINES.RIO_Fault_Loop_Enum.LL;
                        theCurrentZoneObject.myActiveFlag = true;
                        if (!theParserState.exitTripcharBlock())
                        {
                            errorMessage = "Parser Error on Exit " + blockName;
                        }
                        else
                        {
                            theCurrentBlockName = "ZONE";
                        }
                        break;

                    case "TRIPCHAR-EARTH":
                        // The earth tripchar zone takes the TIME1 trip time and the LN loop.
                        theCurrentZoneObject.myTriptime = theCurrentZoneObject.myTriptime1;
                        theCurrentZoneObject.myFaultLoop = RIO_DEFINES.RIO_Fault_Loop_Enum.LN;
                        theCurrentZoneObject.myActiveFlag = true;
                        if (!theParserState.exitTripcharEBlock())
                        {
                            errorMessage = "Parser Error on Exit " + blockName;
                        }
                        else
                        {
                            theCurrentBlockName = "ZONE";
                        }
                        break;

                    /* Differential and overcurrent blocks */
                    case "DIFFERENTIAL":
                    case "OVERCURRENT":
                        // This path is used when an unsupported block is closed while the state is
                        // not IN_UNSUPPORTED_BLOCK.
                        if (!theParserState.exitUnsupportedBlock())
                        {
                            errorMessage = "Parser Error on Exit " + blockName;
                        }
                        else
                        {
                            theCurrentBlockName = "TESTOBJECT";
                        }
                        break;

                    default:
                        // Names that pass isValidBlock but have no case here fail. The message
                        // shows the current block name, not the name on the END line.
                        stateFlag = false;
                        errorMessage = "Parse invalid file entry : " + theCurrentBlockName + " (" + parserErrorEnum.INVALID_BLOCK + ")";
                        break;
                }
            }

            if (!stateFlag)
            {
                // Every failed exit reports PARSER_STATE_ERROR, with the state machine's own
                // state, text and code added after the local message.
                myCurrentErrorCode = parserErrorEnum.PARSER_STATE_ERROR;
                myCurrentErrorString = errorMessage + "  Current parser state : " + theParserState.CurrentState + "    Error : " + theParserState.CurrentError + "   Code : " + theParserState.CurrentErrorCode;
            }


            return stateFlag;
        }

        /// <summary>
        /// Moves the state into the block named in theCurrentBlockName and creates its object.
        /// Returns false if the state machine rejects the move.
        /// </summary>
        private bool enterBlock()
        {
            bool parseStatusFlag;

            // The dispatch reads theCurrentBlockName, which transitionIntoBlock set just before
            // this call.
            switch (theCurrentBlockName)
            {
                case "DEVICE":
                    parseStatusFlag = theParserState.enterDeviceBlock();
                    break;

                case "DISTANCE":
                    parseStatusFlag = theParserState.enterDistanceBlock();
                    break;

                case "ZONE":
                case "ZONE-OVERREACH":
                    parseStatusFlag = theParserState.enterZoneBlock();
                    // ZONE-OVERREACH is renamed to ZONE so its parameters go through
                    // parseZoneElement.
                    theCurrentBlockName = "ZONE";
                    if (parseStatusFlag)
                    {
                        // The zone is added to the root's list at BEGIN, before any of its
                        // parameters, so a zone whose later lines fail still stays in the list.
                        theCurrentZoneObject = new RIO_ZONE_DATA();
                        // theCurrentRootObject must already be set by a TESTOBJECT or
                        // PROTECTIONDEVICE BEGIN, because the zone is added through it.
                        theCurrentRootObject.theContainedDevice.theContainedDistance.theContainedZones.Add(theCurrentZoneObject);

                        // Each zone starts its tripchar pen at the origin until a START line moves
                        // it.
                        m_dStartR = 0.0;
                        m_dStartX = 0.0;
                    }
                    break;

                case "DEFAULTS":
                    // No object is created; DEFAULTS parameters write into the defaults object
                    // already held by the distance data of the current root.
                    parseStatusFlag = theParserState.enterDefaultBlock();
                    break;

                // A SHAPE, TRIPCHAR, MHOSHAPE or LENSTOMATOSHAPE block replaces any shape already
                // attached to the current zone.
                case "SHAPE":
                    parseStatusFlag = theParserState.enterShapeBlock();
                    if (parseStatusFlag)
                    {
                        // SHAPE and TRIPCHAR both create RIO_ZONE_SHAPE, the shape that holds a
                        // primitive list, which parseShapeElement and parseTripcharElement cast
                        // to.
                        theCurrentShapeObject = new RIO_ZONE_SHAPE();
                        theCurrentZoneObject.theZoneElement = theCurrentShapeObject;
                    }
                    break;

                case "TRIPCHAR":
                    parseStatusFlag = theParserState.enterTripcharBlock();
                    if (parseStatusFlag)
                    {
                        theCurrentShapeObject = new RIO_ZONE_SHAPE();
                        theCurrentZoneObject.theZoneElement = theCurrentShapeObject;
                    }
                    break;

                // An earth tripchar becomes a separate zone entry after the phase one. It copies
                // both trip times and the label, so one ZONE with both tripchars yields an LL zone
                // and an LN zone.
                case "TRIPCHAR-EARTH":
                    parseStatusFlag = theParserState.enterTripcharEBlock();
                    if (parseStatusFlag)
                    {
                        // Example: a ZONE with LABEL Z2, TIME1 0.3 and TIMEM 0.4 that holds
                        // TRIPCHAR and then TRIPCHAR-EARTH ends as two zones labelled Z2, one LL
                        // with 0.4 and one LN with 0.3. Only trip times and the label are copied;
                        // tolerances, index and type start fresh.
                        RIO_ZONE_DATA newZoneData = new RIO_ZONE_DATA();
                        theCurrentRootObject.theContainedDevice.theContainedDistance.theContainedZones.Add(newZoneData);
                        newZoneData.myTriptime1 = theCurrentZoneObject.myTriptime1;
                        newZoneData.myTriptimeM = theCurrentZoneObject.myTriptimeM;
                        newZoneData.myLabel = theCurrentZoneObject.myLabel;
                        // From this point on, ZONE-level lines and the END TRIPCHAR-EARTH settings
                        // apply to the earth copy, not to the phase zone.
                        theCurrentZoneObject = newZoneData;

                        theCurrentShapeObject = new RIO_ZONE_SHAPE();
                        theCurrentZoneObject.theZoneElement = theCurrentShapeObject;
                    }
                    break;

                case "MHOSHAPE":
                    // MHOSHAPE and LENSTOMATOSHAPE use the same state transition as SHAPE, so END
                    // handling is shared; only the object created differs.
                    parseStatusFlag = theParserState.enterShapeBlock();
                    if (parseStatusFlag)
                    {
                        theCurrentShapeObject = new RIO_ZONE_MHOSHAPE();
                        theCurrentZoneObject.theZoneElement = theCurrentShapeObject;
                    }
                    break;

                case "LENSTOMATOSHAPE":
                    parseStatusFlag = theParserState.enterShapeBlock();
                    if (parseStatusFlag)
                    {
                        theCurrentShapeObject = new RIO_ZONE_LENSTOMATOSHAPE();
                        // Cleared here so that each lens/tomato block may hold its own WIDTH or
                        // AB.
                        bHasLensTomatoRatioFlag = false;
                        theCurrentZoneObject.theZoneElement = theCurrentShapeObject;
                    }
                    break;


                /* unsupported block */
                case "DIFFERENTIAL":
                case "OVERCURRENT":
                    // The UNSUPPORTED_BLOCK code and the false return make parseRIOFile log a
                    // warning, since myFailureFlag is not set, while the state machine moves into
                    // the skipped region.
                    myCurrentErrorCode = parserErrorEnum.UNSUPPORTED_BLOCK;
                    myCurrentErrorString = String.Format("File entry '{0}' currently unsupported; ignored", theCurrentBlockName);

                    theParserState.enterUnsupportedBlock();
                    // Both cursors are cleared, so zone and shape parsers reached later have
                    // nothing to write into until a new zone or shape block begins.
                    theCurrentZoneObject = null;
                    theCurrentShapeObject = null;
                    parseStatusFlag = false;
                    break;


                default:
                    // Names that isValidBlock accepts but that have no case here are refused with
                    // INVALID_BLOCK.
                    parseStatusFlag = false;
                    myCurrentErrorCode = parserErrorEnum.INVALID_BLOCK;
                    myCurrentErrorString = String.Format("Parsed invalid file entry : {0}", theCurrentBlockName);
                    break;
            }

            return parseStatusFlag;
        }

        /// <summary>
        /// Checks that the parameter is allowed in the current block, then hands it to that block's
        /// parser. Zone, shape and tripchar errors are made fatal here.
        /// </summary>
        private bool parseBlockParameter(String[] lineContent)
        {
            // The keyword is checked against the current block name first, so a known keyword in
            // the wrong block fails with INVALID_PARAMETER before any block parser runs.
            bool parsed = RIO_DEFINES.isValidParameter(theCurrentBlockName, lineContent[0]);
            if (parsed)
            {
                switch (theCurrentBlockName)
                {
                    // DEVICE, DISTANCE and DEFAULTS failures leave myFailureFlag alone, so
                    // parseRIOFile logs them as warnings and goes on with the next line.
                    case "DEVICE":
                        parsed = parseDeviceElement(lineContent[0], lineContent);
                        break;

                    case "DISTANCE":
                        parsed = parseDistanceElement(lineContent[0], lineContent);
                        break;

                    // enterBlock stores ZONE-OVERREACH as ZONE, so zone lines arrive under the
                    // ZONE name.
                    case "ZONE":
                    case "ZONE-OVERREACH":
                        parsed = parseZoneElement(lineContent[0], lineContent);
                        // Any false result from parseZoneElement becomes fatal here, including
                        // range failures that set no flag inside it, such as the zone KL,
                        // RERL_XEXL, Z0Z1, TIME1 and TIMEM checks.
                        if (!parsed)
                        {
                            myFailureFlag = true;
                        }
                        break;

                    case "SHAPE":
                        parsed = parseShapeElement(lineContent[0], lineContent);
                        if (!parsed)
                        {
                            myFailureFlag = true;
                        }
                        break;

                    case "MHOSHAPE":
                        parsed = parseMHOShape(lineContent[0], lineContent);
                        if (!parsed)
                        {
                            myFailureFlag = true;
                        }
                        break;

                    case "LENSTOMATOSHAPE":
                        parsed = parseLensTomatoShape(lineContent[0], lineContent);
                        if (!parsed)
                        {
                            myFailureFlag = true;
                        }
                        break;

                    case "DEFAULTS":
                        parsed = parseDefaults(lineContent[0], lineContent);
                        break;

                    case "PROTECTIONDEVICE":
                        // The device object is read from the root created by BEGIN
                        // PROTECTIONDEVICE.
                        RIO_DEVICE_DATA devParams = theCurrentRootObject.theContainedDevice;
                        // Only SUBSTATION is used from a PROTECTIONDEVICE block, and only when no
                        // name is set yet. All other parameters in that block are accepted without
                        // effect.
                        if (lineContent[0] == "SUBSTATION")
                        {
                            if (String.IsNullOrEmpty(devParams.myName))
                            {
                                /* use this name */
                                String tempName = "";
                                /* step past SUBSTATION manually */
                                for (int i = 1; i < lineContent.Length; i++)
                                {
                                    tempName += lineContent[i] + " ";
                                }
                                // Tokens after SUBSTATION are joined with spaces, then quotes are
                                // removed and '|' turned back into spaces. Example: SUBSTATION
                                // "Sub a" arrives as "SUB|A" and becomes SUB A.
                                devParams.myName = tempName.Trim().Replace("\"", "").Replace("|", " ");
                            }
                        }
                        break;

                    case "TRIPCHAR":
                    case "TRIPCHAR-EARTH":
                        // parseTripcharElement does not catch conversion or missing-token errors,
                        // so they are caught here and made fatal like other tripchar problems.
                        try
                        {
                            parsed = parseTripcharElement(lineContent);
                        }
                        catch (Exception e)
                        {
                            myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                            myCurrentErrorString = "Unhandled exception in TRIPCHAR Block : " + lineContent[0] + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                            parsed = false;
                        }
                        if (!parsed)
                        {
                            myFailureFlag = true;
                        }
                        break;

                    default:
                        // Reached when isValidParameter accepts a keyword for a block name that
                        // has no parser here.
                        myCurrentErrorCode = parserErrorEnum.INVALID_BLOCK;
                        myCurrentErrorString = "Parsing invalid file entry : " + theCurrentBlockName;
                        parsed = false;
                        break;
                }
            }
            else
            {
                // This rejection does not set myFailureFlag, so an unknown keyword is only a
                // warning even inside a ZONE or SHAPE block.
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "The parameter " + lineContent[0] + " is not valid in a " + theCurrentBlockName + " BLOCK.  Missing BEGIN tag or parameter out of place.  Current Parser State : " + theParserState.CurrentState;
            }

            return parsed;
        }

        /// <summary>
        /// Stores one DEVICE parameter. Text values lose their quotes and have '|' turned back into
        /// spaces. Numeric values are range-checked against the RIO_DEFINES limits. A bad value or
        /// a conversion exception gives a warning, never a hard stop.
        /// </summary>
        private bool parseDeviceElement(String elementName, String[] inboundData)
        {
            // Starts true, so only a failed range check, an unknown keyword or an exception turns
            // it false.
            bool parsedData = true;
            String errorField = "";
            String errorValue = "";

            RIO_DEVICE_DATA deviceParam = theCurrentRootObject.theContainedDevice;
            try
            {
                // A missing value token throws IndexOutOfRangeException, which the catch below
                // reports as INVALID_PARAMETER.
                switch (elementName)
                {
                    case "NAME":
                        // Only the second token is read. A quoted multi-word name is one token
                        // after '|' replacement, but an unquoted one keeps only its first word:
                        // NAME RELAY ONE gives RELAY.
                        deviceParam.myName = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "MANUFACTURER":
                        deviceParam.myManufacturer = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "SERIALNO":
                        deviceParam.mySerialno = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "DEVICE-TYPE":
                        deviceParam.myDeviceType = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "DEVICE-ADDRESS":
                        deviceParam.myDevice_address = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "SUBSTATION":
                        deviceParam.mySubstation = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "SUBSTATION-ADDRESS":
                        deviceParam.mySubstation_address = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "BAY":
                        deviceParam.myBay = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "BAY-ADDRESS":
                        deviceParam.myBay_address = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "PROTECTED-OBJECT-NAME":
                        deviceParam.myProtected_object_name = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;
                    case "ADDITIONAL-INFO2":
                        deviceParam.myAdditional_info2 = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;

                    // Only 2 or 3 phases are accepted. The value is stored before the check, so a
                    // rejected value stays in the device data.
                    case "PHASES":
                        // Convert.ToInt32 throws FormatException for "2.0" or for text, and the
                        // catch reports that as INVALID_PARAMETER rather than as a range failure.
                        deviceParam.myPhases = System.Convert.ToInt32(inboundData[1]);
                        if (deviceParam.myPhases != 2 && deviceParam.myPhases != 3)
                        {
                            parsedData = false;
                            errorField = "PHASE";
                            errorValue = deviceParam.myPhases.ToString();
                        }
                        break;

                    case "VNOM":
                        // The bounds are inclusive, because only values strictly below
                        // ZERO_DOUBLE_VAL or above MAX_DOUBLE_VAL fail.
                        deviceParam.myVnom = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myVnom < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myVnom > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "VNom";
                            errorValue = deviceParam.myVnom.ToString();
                        }
                        break;

                    case "VMAX-LL":
                        deviceParam.myVmax_ll = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myVmax_ll < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myVmax_ll > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Vmax LL";
                            errorValue = deviceParam.myVmax_ll.ToString();
                        }
                        break;

                    case "VPRIM-LL":
                        deviceParam.myVprim_ll = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myVprim_ll < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myVprim_ll > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "VPrim LL";
                            errorValue = deviceParam.myVprim_ll.ToString();
                        }
                        break;

                    case "INOM":
                        deviceParam.myInom = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myInom < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myInom > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "INom";
                            errorValue = deviceParam.myInom.ToString();
                        }
                        break;

                    case "IMAX":
                        deviceParam.myImax = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myImax < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myImax > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "IMax";
                            errorValue = deviceParam.myImax.ToString();
                        }
                        break;

                    case "IPRIM":
                        deviceParam.myIprim = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myIprim < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myIprim > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "IPrim";
                            errorValue = deviceParam.myIprim.ToString();
                        }
                        break;

                    case "FNOM":
                        deviceParam.myFnom = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myFnom < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myFnom > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "FNom";
                            errorValue = deviceParam.myFnom.ToString();
                        }
                        break;

                    case "DEGLITCHTIME":
                        deviceParam.myDeglitchtime = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myDeglitchtime < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myDeglitchtime > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Deglitch Time";
                            errorValue = deviceParam.myDeglitchtime.ToString();
                        }
                        break;

                    case "DEBOUNCETIME":
                        deviceParam.myDebouncetime = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myDebouncetime < RIO_DEFINES.ZERO_DOUBLE_VAL) || (deviceParam.myDebouncetime > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Debounce Time";
                            errorValue = deviceParam.myDebouncetime.ToString();
                        }
                        break;

                    // These two are bounded below by MIN_DOUBLE_VAL, not by ZERO_DOUBLE_VAL like
                    // the other device numbers.
                    case "ININOM":
                        deviceParam.myIninom = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myIninom < RIO_DEFINES.MIN_DOUBLE_VAL) || (deviceParam.myIninom > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "ININom";
                            errorValue = deviceParam.myIninom.ToString();
                        }
                        break;

                    case "VLNVN":
                        deviceParam.myVlnvn = System.Convert.ToDouble(inboundData[1]);
                        if ((deviceParam.myVlnvn < RIO_DEFINES.MIN_DOUBLE_VAL) || (deviceParam.myVlnvn > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "VLNVN";
                            errorValue = deviceParam.myVlnvn.ToString();
                        }
                        break;

                    case "AC-FLAG":
                        // Any value other than YES reads as false.
                        deviceParam.myACFlag = inboundData[1] == "YES";
                        break;

                    case "VAUX":
                        // VAUX has no range check; only a conversion failure can reject it.
                        deviceParam.myVAUX = Convert.ToDouble(inboundData[1]);
                        break;

                    default:
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid DEVICE parameter : " + elementName;
                        parsedData = false;
                        break;
                }

                // A specific INVALID_PARAMETER code is kept; any other failure here is reported as
                // an out-of-range value.
                if (!parsedData)
                {
                    // The check reads the shared field, which keeps its value from earlier lines,
                    // so an INVALID_PARAMETER left from a previous line also keeps this branch
                    // from writing the range message.
                    if (myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER)
                    {
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_VALUE;
                        myCurrentErrorString = "Parsed DEVICE parameter with invalid value : " + errorField + "  Value : " + errorValue;
                    }
                }
            }
            catch (Exception e)
            {
                // Conversion, overflow and missing-token exceptions all map to INVALID_PARAMETER,
                // with the exception's message and source in the text.
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in DEVICE Block.  Parameter : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
            }

            return parsedData;
        }

        /// <summary>
        /// Stores one DISTANCE parameter, with range checks and the grounding and coupling
        /// exclusiveness rules. Failures are warnings only.
        /// </summary>
        private bool parseDistanceElement(String elementName, String[] inboundData)
        {
            bool parsedData = true;
            String errorField = "";
            String errorValue = "";

            /* shortcut name */
            RIO_DISTANCE_DATA distanceParam = theCurrentRootObject.theContainedDevice.theContainedDistance;
            // All parameters write into the distance data of the current root object.
            try
            {
                switch (elementName)
                {
                    case "ACTIVE":
                        // ACTIVE, IMPCORR, IMPPRIM, IMPRIM and ARCRES are true only for YES; NO or
                        // any other word gives false.
                        distanceParam.myActiveFlag = inboundData[1] == "YES";
                        break;

                    case "LINEANGLE":
                        // Angles are bounded by MIN_ANGLE and MAX_ANGLE, both inclusive. An
                        // out-of-range value is still stored before it is reported.
                        distanceParam.myLineAngle = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myLineAngle < RIO_DEFINES.MIN_ANGLE) || (distanceParam.myLineAngle > RIO_DEFINES.MAX_ANGLE))
                        {
                            parsedData = false;
                            errorField = "Line Angle";
                            errorValue = distanceParam.myLineAngle.ToString();
                        }
                        break;

                    case "PTCONN":
                        // Enum.Parse is case-sensitive here and the token is already upper-case,
                        // so it matches only members spelled that way. An unknown name throws
                        // ArgumentException, which the general catch reports as INVALID_PARAMETER.
                        distanceParam.myPtconn = (RIO_DEFINES.RIO_Bus_Line_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Bus_Line_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "CTSTARPOINT":
                        distanceParam.myCtstarpoint = (RIO_DEFINES.RIO_Bus_Line_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Bus_Line_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "IMPCORR":
                        distanceParam.myImpCorrFlag = inboundData[1] == "YES";
                        break;

                    case "IMPPRIM":
                        distanceParam.myImpPrimFlag = inboundData[1] == "YES";
                        break;

                    // IMPRIM is accepted as another spelling of IMPPRIM and sets the same flag.
                    case "IMPRIM":
                        distanceParam.myImpPrimFlag = inboundData[1] == "YES";
                        break;

                    case "ARCRES":
                        distanceParam.myArcResFlag = inboundData[1] == "YES";
                        break;

                    case "TTOLPLUS":
                        distanceParam.myTtolplus = System.Convert.ToDouble(inboundData[1]);
                        // Tolerances are bounded below by MIN_DOUBLE_TOLERANCE_VAL. TTOLREL and
                        // ZTOLREL are also bounded above by MAX_DOUBLE_TOLERANCE_VAL rather than
                        // MAX_DOUBLE_VAL.
                        if ((distanceParam.myTtolplus < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myTtolplus > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "T Tol Plus";
                            errorValue = distanceParam.myTtolplus.ToString();
                        }
                        break;

                    case "TTOLMINUS":
                        distanceParam.myTtolminus = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myTtolminus < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myTtolminus > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "T Tol Minus";
                            errorValue = distanceParam.myTtolminus.ToString();
                        }
                        break;

                    case "TTOLREL":
                        distanceParam.myTtolrel = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myTtolrel < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myTtolrel > RIO_DEFINES.MAX_DOUBLE_TOLERANCE_VAL))
                        {
                            parsedData = false;
                            errorField = "T Tol Rel";
                            errorValue = distanceParam.myTtolrel.ToString();
                        }
                        break;

                    case "ZTOLREL":
                        distanceParam.myZtolrel = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myZtolrel < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myZtolrel > RIO_DEFINES.MAX_DOUBLE_TOLERANCE_VAL))
                        {
                            parsedData = false;
                            errorField = "Z Tol Rel";
                            errorValue = distanceParam.myZtolrel.ToString();
                        }
                        break;


                    case "ZTOLABS":
                        distanceParam.myZtolabs = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myZtolabs < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myZtolabs > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Z Tol Abs";
                            errorValue = distanceParam.myZtolabs.ToString();
                        }
                        break;

                    case "INHOPTIME":
                        distanceParam.myInHopTime = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myInHopTime < RIO_DEFINES.MIN_DOUBLE_VAL) || (distanceParam.myInHopTime > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "In Hop Time";
                            errorValue = distanceParam.myInHopTime.ToString();
                        }
                        break;

                    case "DIRANGTOL":
                        distanceParam.myDirAngTol = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myDirAngTol < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (distanceParam.myDirAngTol > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Dir Ang Tol";
                            errorValue = distanceParam.myDirAngTol.ToString();
                        }
                        break;


                    case "KL":
                        // Example: KL 0.8 -20 with both values in range stores them and sets the
                        // grounding flag, so a later Z0Z1 or RERL_XEXL line in the same file fails
                        // with EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR.
                        if (!bHasGroundingFactorFlag)
                        {
                            // With only one value token, reading inboundData[2] throws after the
                            // magnitude is stored. The catch then reports INVALID_PARAMETER and
                            // the flag stays clear, so another grounding factor may still follow.
                            distanceParam.myKl_mag = System.Convert.ToDouble(inboundData[1]);
                            if ((distanceParam.myKl_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myKl_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "KL MAG";
                                errorValue = distanceParam.myKl_mag.ToString();
                            }

                            // The angle is read even when the magnitude failed. The angle check is
                            // skipped then, so the magnitude error stays the one reported.
                            distanceParam.myKl_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myKl_angle < RIO_DEFINES.MIN_ANGLE) || (distanceParam.myKl_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "KL Angle";
                                errorValue = distanceParam.myKl_angle.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple grounding factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasGroundingFactorFlag = true;
                        }
                        break;


                    case "RERL_XEXL":
                        if (!bHasGroundingFactorFlag)
                        {
                            // Token 1 is stored as the X part and token 2 as the R part.
                            distanceParam.myRerl_xexl_X = System.Convert.ToDouble(inboundData[1]);
                            // RERL_XEXL parts are bounded below by MIN_DOUBLE_VAL, not by the
                            // ZERO_DOUBLE_VAL floor used for the KL and Z0Z1 magnitudes.
                            if ((distanceParam.myRerl_xexl_X < RIO_DEFINES.MIN_DOUBLE_VAL) || (distanceParam.myRerl_xexl_X > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "RERL XEXL MAG";
                                errorValue = distanceParam.myRerl_xexl_X.ToString();
                            }

                            distanceParam.myRerl_xexl_R = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myRerl_xexl_R < RIO_DEFINES.MIN_DOUBLE_VAL) || (distanceParam.myRerl_xexl_R > RIO_DEFINES.MAX_DOUBLE_VAL)))
                            {
                                parsedData = false;
                                errorField = "RERL XEXL R";
                                errorValue = distanceParam.myRerl_xexl_R.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple grounding factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasGroundingFactorFlag = true;
                        }
                        break;

                    case "Z0Z1":
                        if (!bHasGroundingFactorFlag)
                        {
                            distanceParam.myZz0z1_mag = System.Convert.ToDouble(inboundData[1]);
                            if ((distanceParam.myZz0z1_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myZz0z1_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "Z0 Z1 MAG";
                                errorValue = distanceParam.myZz0z1_mag.ToString();
                            }

                            distanceParam.myZz0z1_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myZz0z1_angle < RIO_DEFINES.MIN_ANGLE) || (distanceParam.myZz0z1_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "Z0 Z1 Angle";
                                errorValue = distanceParam.myZz0z1_angle.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple grounding factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasGroundingFactorFlag = true;
                        }
                        break;


                    case "KM":
                        if (!bHasCouplingFactorFlag)
                        {
                            // The coupling factors use their own flag, so one grounding factor and
                            // one coupling factor can both be set.
                            distanceParam.myKm_mag = System.Convert.ToDouble(inboundData[1]);
                            if ((distanceParam.myKm_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myKm_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "KM MAG";
                                errorValue = distanceParam.myKm_mag.ToString();
                            }

                            distanceParam.myKm_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myKm_angle < RIO_DEFINES.MIN_ANGLE) || (distanceParam.myKm_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "KM Angle";
                                errorValue = distanceParam.myKm_angle.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_COUPLING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple coupling factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasCouplingFactorFlag = true;
                        }
                        break;


                    case "RMRL_XMXL":
                        if (!bHasCouplingFactorFlag)
                        {
                            // Token 1 is stored as X and token 2 as R, as in RERL_XEXL, but both
                            // parts here are bounded by ZERO_DOUBLE_VAL.
                            distanceParam.myRmrl_xmxl_X = System.Convert.ToDouble(inboundData[1]);
                            if ((distanceParam.myRmrl_xmxl_X < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myRmrl_xmxl_X > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "RM RL - XM XL X";
                                errorValue = distanceParam.myRmrl_xmxl_X.ToString();
                            }

                            distanceParam.myRmrl_xmxl_R = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myRmrl_xmxl_R < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myRmrl_xmxl_R > RIO_DEFINES.MAX_DOUBLE_VAL)))
                            {
                                parsedData = false;
                                errorField = "RM RL - XM XL R";
                                errorValue = distanceParam.myRmrl_xmxl_R.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_COUPLING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple coupling factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasCouplingFactorFlag = true;
                        }
                        break;


                    case "Z0MZ1":
                        if (!bHasCouplingFactorFlag)
                        {
                            distanceParam.myZ0mz1_mag = System.Convert.ToDouble(inboundData[1]);
                            if ((distanceParam.myZ0mz1_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myZ0mz1_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                            {
                                parsedData = false;
                                errorField = "Z0 M Z1 MAG";
                                errorValue = distanceParam.myZ0mz1_mag.ToString();
                            }

                            distanceParam.myZ0mz1_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((distanceParam.myZ0mz1_angle < RIO_DEFINES.MIN_ANGLE) || (distanceParam.myZ0mz1_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "Z0 M Z1 Angle";
                                errorValue = distanceParam.myZ0mz1_angle.ToString();
                            }
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_COUPLING_FACTOR;
                            myCurrentErrorString = "Parsed invalid DISTANCE parameter : Multiple coupling factors defined";
                            parsedData = false;
                        }

                        if (parsedData)
                        {
                            bHasCouplingFactorFlag = true;
                        }
                        break;


                    case "TCBTRIP":
                        distanceParam.myTcbtrip = System.Convert.ToDouble(inboundData[1]);
                        // Breaker times use the trip-time bounds MIN_DOUBLE_TRIP_TIME and
                        // MAX_DOUBLE_TRIP_TIME instead of the general ones.
                        if ((distanceParam.myTcbtrip < RIO_DEFINES.MIN_DOUBLE_TRIP_TIME) || (distanceParam.myTcbtrip > RIO_DEFINES.MAX_DOUBLE_TRIP_TIME))
                        {
                            parsedData = false;
                            errorField = "T CB Trip";
                            errorValue = distanceParam.myTcbtrip.ToString();
                        }
                        break;

                    case "TCBCLOSE":
                        distanceParam.myTcbclose = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myTcbclose < RIO_DEFINES.MIN_DOUBLE_TRIP_TIME) || (distanceParam.myTcbclose > RIO_DEFINES.MAX_DOUBLE_TRIP_TIME))
                        {
                            parsedData = false;
                            errorField = "T CB Close";
                            errorValue = distanceParam.myTcbclose.ToString();
                        }
                        break;

                    case "PERC52A":
                        distanceParam.myPerc52a = System.Convert.ToDouble(inboundData[1]);
                        // Percent values are bounded above by the relative-tolerance limit
                        // MAX_DOUBLE_TOLERANCE_VAL.
                        if ((distanceParam.myPerc52a < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myPerc52a > RIO_DEFINES.MAX_DOUBLE_TOLERANCE_VAL))
                        {
                            parsedData = false;
                            errorField = "Percent 52a";
                            errorValue = distanceParam.myPerc52a.ToString();
                        }
                        break;

                    case "PERC52B":
                        distanceParam.myPerc52b = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myPerc52b < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myPerc52b > RIO_DEFINES.MAX_DOUBLE_TOLERANCE_VAL))
                        {
                            parsedData = false;
                            errorField = "Percent 52b";
                            errorValue = distanceParam.myPerc52b.ToString();
                        }
                        break;

                    case "LINELENGTH":
                    // Both spellings are accepted as the line length.
                    case "LINELENGHT":
                        distanceParam.myLinelength = System.Convert.ToDouble(inboundData[1]);
                        if ((distanceParam.myLinelength < RIO_DEFINES.ZERO_DOUBLE_VAL) || (distanceParam.myLinelength > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Line Length";
                            errorValue = distanceParam.myLinelength.ToString();
                        }

                        break;

                    default:
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid DISTANCE parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (KeyNotFoundException lookupException)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_LOOKUP;
                myCurrentErrorString = "Invalid DISTANCE ENUM lookup : " + lookupException.Message + " - " + elementName;
                parsedData = false;
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in DISTANCE Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
            }

            // The error codes listed keep their own message. Any other failure is rewritten as
            // INVALID_PARAMETER_VALUE with the field and value.
            if (!parsedData)
            {
                if (myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER
                    && myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER_LOOKUP
                    && myCurrentErrorCode != parserErrorEnum.EXCLUSIVENESS_VIOLATION_GROUNDING_FACTOR
                    && myCurrentErrorCode != parserErrorEnum.EXCLUSIVENESS_VIOLATION_COUPLING_FACTOR
                    )
                {
                    myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_VALUE;
                    myCurrentErrorString = "Parsed DISTANCE parameter with invalid value : " + errorField + "  Value : " + errorValue;
                }
            }
            return parsedData;
        }

        /// <summary>
        /// Applies the zero-to-max bound used for zone times, and sets the error itself on failure.
        /// </summary>
        bool checkDoubleRange(double value, string paramName)
        {
            // Both limits are inclusive: a value equal to either bound passes.
            if ((value < RIO_DEFINES.ZERO_DOUBLE_VAL) || (value > RIO_DEFINES.MAX_DOUBLE_VAL))
            {
                // It does not set myFailureFlag itself; parseBlockParameter does that for any
                // false zone result.
                this.myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_VALUE;
                this.myCurrentErrorString = string.Format("Parsed ZONE parameter '{0}' with invalid value : {1}", paramName, value);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores one ZONE parameter. Range failures and exceptions set myFailureFlag, so a bad
        /// zone value ends the whole parse.
        /// </summary>
        private bool parseZoneElement(String elementName, String[] inboundData)
        {
            bool parsedData = true;
            String errorField = "";
            String errorValue = "";

            /* Ignore shape data for now */
            if (theCurrentZoneObject == null)
            {
                // The zone cursor is null before the first ZONE and after an unsupported block is
                // entered; lines then succeed without being stored.
                return true;
            }

            try
            {
                switch (elementName)
                {
                    case "TYPE":
                        // TYPE and FAULTLOOP must name enum members in upper case. An unknown name
                        // throws ArgumentException, and the general catch makes the parse fatal.
                        theCurrentZoneObject.myType = (RIO_DEFINES.RIO_Zone_Type_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Zone_Type_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "FAULTLOOP":
                        // A FAULTLOOP set here is overwritten with LL or LN when a TRIPCHAR or
                        // TRIPCHAR-EARTH block of this zone ends.
                        theCurrentZoneObject.myFaultLoop = (RIO_DEFINES.RIO_Fault_Loop_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Fault_Loop_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "LABEL":
                        // LABEL removes quotes and turns '|' back into spaces, so a quoted
                        // multi-word label keeps its words. NAME below builds the label
                        // differently.
                        theCurrentZoneObject.myLabel = inboundData[1].Replace("\"", "").Replace("|", " ");
                        break;

                    case "TRIPTIME":
                        // The value is stored before the check, so a rejected trip time stays in
                        // the zone. The flag is set here directly and also by parseBlockParameter
                        // on the false result.
                        theCurrentZoneObject.myTriptime = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myTriptime < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myTriptime > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Zone Trip Time";
                            errorValue = theCurrentZoneObject.myTriptime.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "ACTIVE":
                        theCurrentZoneObject.myActiveFlag = inboundData[1] == "YES";
                        break;

                    case "TTOLPLUS":
                        theCurrentZoneObject.myTtolplus = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myTtolplus < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myTtolplus > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Zone T Tol Plus";
                            errorValue = theCurrentZoneObject.myTtolplus.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "TTOLMINUS":
                        theCurrentZoneObject.myTtolminus = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myTtolminus < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myTtolminus > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Zone T Tol Minus";
                            errorValue = theCurrentZoneObject.myTtolminus.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "TTOLREL":
                        theCurrentZoneObject.myTtolrel = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myTtolrel < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myTtolrel > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Zone T Tol Rel";
                            errorValue = theCurrentZoneObject.myTtolrel.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "INDEX":
                        // INDEX must be a whole number. Convert.ToInt32 throws for 1.5, and the
                        // catch makes that fatal.
                        theCurrentZoneObject.myIndex = System.Convert.ToInt32(inboundData[1]);
                        if ((theCurrentZoneObject.myIndex < RIO_DEFINES.MIN_INTEGER_VAL) || (theCurrentZoneObject.myIndex > RIO_DEFINES.MAX_INTEGER_VAL))
                        {
                            parsedData = false;
                            errorField = "Zone Index";
                            errorValue = theCurrentZoneObject.myIndex.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "ZTOLABS":
                        theCurrentZoneObject.myZtolabs = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myZtolabs < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (theCurrentZoneObject.myZtolabs > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Z Tol Abs";
                            errorValue = theCurrentZoneObject.myZtolabs.ToString();
                            myFailureFlag = true;
                        }
                        break;


                    case "ZTOLREL":
                        theCurrentZoneObject.myZtolrel = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myZtolrel < RIO_DEFINES.MIN_DOUBLE_TOLERANCE_VAL) || (theCurrentZoneObject.myZtolrel > RIO_DEFINES.MAX_DOUBLE_TOLERANCE_VAL))
                        {
                            parsedData = false;
                            errorField = "Z Tol Rel";
                            errorValue = theCurrentZoneObject.myZtolrel.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    case "CHARANGLE":
                        theCurrentZoneObject.myCharAngle = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myCharAngle < RIO_DEFINES.MIN_DOUBLE_VAL) || (theCurrentZoneObject.myCharAngle > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Char Angle";
                            errorValue = theCurrentZoneObject.myCharAngle.ToString();
                            myFailureFlag = true;
                        }
                        break;

                    // Zone grounding factors do not set the exclusiveness flags and do not set
                    // myFailureFlag, so a bad value here is only a warning.
                    case "KL":
                        theCurrentZoneObject.myKl_mag = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myKl_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myKl_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "KL MAG";
                            errorValue = theCurrentZoneObject.myKl_mag.ToString();
                            /* KL Optional */
                        }

                        // A KL line with no angle throws after the magnitude is stored, and that
                        // exception sets myFailureFlag through the catch below.
                        theCurrentZoneObject.myKl_angle = System.Convert.ToDouble(inboundData[2]);
                        if (parsedData && ((theCurrentZoneObject.myKl_angle < RIO_DEFINES.MIN_ANGLE) || (theCurrentZoneObject.myKl_angle > RIO_DEFINES.MAX_ANGLE)))
                        {
                            parsedData = false;
                            errorField = "KL Angle";
                            errorValue = theCurrentZoneObject.myKl_angle.ToString();
                            /* KL angle is optional */
                        }
                        break;


                    case "RERL_XEXL":
                        theCurrentZoneObject.myRerl_xexl_X = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myRerl_xexl_X < RIO_DEFINES.MIN_DOUBLE_VAL) || (theCurrentZoneObject.myRerl_xexl_X > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "RERL XEXL MAG";
                            errorValue = theCurrentZoneObject.myRerl_xexl_X.ToString();
                            /* Optional KL field */
                        }

                        theCurrentZoneObject.myRerl_xexl_R = System.Convert.ToDouble(inboundData[2]);
                        if (parsedData && ((theCurrentZoneObject.myRerl_xexl_R < RIO_DEFINES.MIN_DOUBLE_VAL) || (theCurrentZoneObject.myRerl_xexl_R > RIO_DEFINES.MAX_DOUBLE_VAL)))
                        {
                            parsedData = false;
                            errorField = "RERL XEXL R";
                            errorValue = theCurrentZoneObject.myRerl_xexl_R.ToString();
                            /* Optional KL field */
                        }
                        break;


                    case "Z0Z1":
                        theCurrentZoneObject.myZz0z1_mag = System.Convert.ToDouble(inboundData[1]);
                        if ((theCurrentZoneObject.myZz0z1_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (theCurrentZoneObject.myZz0z1_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Z0 Z1 MAG";
                            errorValue = theCurrentZoneObject.myZz0z1_mag.ToString();
                            /* Optional KL field */
                        }

                        theCurrentZoneObject.myZz0z1_angle = System.Convert.ToDouble(inboundData[2]);
                        if (parsedData && ((theCurrentZoneObject.myZz0z1_angle < RIO_DEFINES.MIN_ANGLE) || (theCurrentZoneObject.myZz0z1_angle > RIO_DEFINES.MAX_ANGLE)))
                        {
                            parsedData = false;
                            errorField = "Z0 m Z1 Angle";
                            errorValue = theCurrentZoneObject.myZz0z1_angle.ToString();
                        }
                        break;


                    // The label takes at most the first two tokens after NAME, joined by one
                    // space; quotes and '|' are kept as read.
                    case "NAME":
                        // Example: NAME Z1 FWD gives the label Z1 FWD, and NAME "z1 fwd" gives
                        // "Z1|FWD" with the quotes and '|' kept. A third word after NAME is
                        // dropped.
                        theCurrentZoneObject.myLabel = inboundData[1];
                        if (inboundData.Length > 2)
                        {
                            theCurrentZoneObject.myLabel += " " + inboundData[2];
                        }
                        break;

                    // TIME1 and TIMEM are kept for the tripchar blocks. The matching value becomes
                    // the zone trip time when TRIPCHAR or TRIPCHAR-EARTH ends.
                    case "TIME1":
                        // Unlike TRIPTIME, TIME1 and TIMEM go through checkDoubleRange, which
                        // writes its own error code and message.
                        theCurrentZoneObject.myTriptime1 = Convert.ToDouble(inboundData[1]);
                        parsedData = checkDoubleRange(theCurrentZoneObject.myTriptime1, "TripTime1");
                        break;

                    case "TIMEM":
                        theCurrentZoneObject.myTriptimeM = Convert.ToDouble(inboundData[1]);
                        parsedData = checkDoubleRange(theCurrentZoneObject.myTriptimeM, "TripTimeM");
                        break;


                    default:
                        // An unknown keyword fails here, and parseBlockParameter then makes it
                        // fatal.
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid ZONE parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (KeyNotFoundException lookupException)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_LOOKUP;
                myCurrentErrorString = "Invalid ZONE ENUM lookup : " + lookupException.Message + " - " + elementName;
                parsedData = false;
                myFailureFlag = true;
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in ZONE Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
                myFailureFlag = true;
            }

            // Specific codes are kept; any other failure is reported as an invalid value with its
            // field.
            if (!parsedData)
            {
                // Specific errors are set and returned at source.
                if (myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER
                    && myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER_LOOKUP)
                {
                    myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_VALUE;
                    myCurrentErrorString = "Parsed ZONE parameter with invalid value : " + errorField + "\tValue : " + errorValue;
                }
            }

            return parsedData;
        }

        /// <summary>
        /// Builds shape primitives from a pen-style drawing. START sets the pen, LINE draws to a
        /// point, ARC moves the pen to an arc end, and CLOSE draws back to START. Conversion errors
        /// are not caught here.
        /// </summary>
        private bool parseTripcharElement(String[] inboundData)
        {
            /* nothing to do */
            if (theCurrentShapeObject == null)
            {
                // The shape cursor is null before any shape block and after an unsupported block
                // is entered; lines then succeed without effect.
                return true;
            }

            // The cast relies on the RIO_ZONE_SHAPE created by BEGIN TRIPCHAR or BEGIN
            // TRIPCHAR-EARTH.
            var currentPrimitiveList = ((RIO_ZONE_SHAPE)theCurrentShapeObject).theContainedPrimitives;
            double dRadius, dAngle;
            switch (inboundData[0])
            {

                case "START":
                    // A missing coordinate throws IndexOutOfRangeException, which
                    // parseBlockParameter catches and makes fatal.
                    m_dStartR = Convert.ToDouble(inboundData[1]);
                    m_dStartX = Convert.ToDouble(inboundData[2]);
                    m_bFromArc = false;
                    // Remembered so that CLOSE can return to this point.
                    m_dZoneStartR = m_dStartR;
                    m_dZoneStartX = m_dStartX;
                    break;

                case "LINE":
                    {
                        // Each LINE takes the pen position as its start, and then the pen moves to
                        // the line's own point.
                        var newLine = new RIO_ZONE_SHAPE_LINE();
                        newLine.startR = m_dStartR;
                        newLine.startX = m_dStartX;
                        m_dStartR = Convert.ToDouble(inboundData[1]);
                        m_dStartX = Convert.ToDouble(inboundData[2]);

                        //	Convert XR,XX into Angle
                        double dTemp = Math.Atan2(m_dStartX - newLine.startX, m_dStartR - newLine.startR);
                        newLine.theLineAngle = Math.Round(dTemp * 180.0 / Math.PI, 2);

                        // After an arc, the line is anchored at the new end point rather than at
                        // the arc end, while keeping the direction just computed.
                        if (m_bFromArc)
                        {
                            newLine.startR = m_dStartR;
                            newLine.startX = m_dStartX;
                            m_bFromArc = false;
                        }
                        currentPrimitiveList.AddLast(newLine);
                    }

                    break;

                case "ARC":
                    {
                        var newArc = new RIO_ZONE_SHAPE_ARC();
                        // ARC tokens are radius, start angle, end angle and direction, so the line
                        // needs five tokens; fewer makes an index throw.
                        newArc.Radius = Convert.ToDouble(inboundData[1]);
                        newArc.startAngle = Convert.ToDouble(inboundData[2]);
                        newArc.endAngle = Convert.ToDouble(inboundData[3]);
                        // An unrecognised direction leaves the enum's default value in place, and
                        // no error is reported.
                        Enum.TryParse<RIO_DEFINES.RIO_Arc_Direction_Enum>(inboundData[4], out newArc.arcDirection);

                        // The arc is added before the pen moves, holding only radius, angles and
                        // direction and no centre.
                        currentPrimitiveList.AddLast(newArc);

                        dRadius = newArc.Radius;
                        // The arc ends at its end angle when CCW and at its start angle otherwise.
                        // The pen moves there, taking the arc as centred on the origin.
                        if (newArc.arcDirection == RIO_DEFINES.RIO_Arc_Direction_Enum.CCW)
                        {
                            dAngle = newArc.endAngle;
                        }
                        else
                        {
                            dAngle = newArc.startAngle;
                        }
                        // Converts degrees to radians, so 90 becomes pi/2 for the Cos and Sin
                        // below.
                        dAngle = dAngle * Math.PI / 180.0;

                        // For example, radius 2 at 90 degrees gives about (0, 2); Cos leaves a
                        // tiny rounding residue in R.
                        m_dStartR = dRadius * Math.Cos(dAngle);
                        m_dStartX = dRadius * Math.Sin(dAngle);

                        m_bFromArc = true;
                    }
                    break;

                case "CLOSE":
                    {
                        // CLOSE starts from the current pen position and does not move the pen, so
                        // a later LINE still continues from there.
                        var newLine = new RIO_ZONE_SHAPE_LINE();
                        newLine.startR = m_dStartR;
                        newLine.startX = m_dStartX;

                        // The closing line points from the current pen position back to the START
                        // point, and the shape is marked auto-closed.
                        double dTemp = Math.Atan2(m_dZoneStartX - newLine.startX, m_dZoneStartR - newLine.startR);
                        // Example: with START 0 0 and the pen at (2, 0), atan2(0, -2) gives 180
                        // degrees for the closing line.
                        newLine.theLineAngle = Math.Round(dTemp * 180.0 / Math.PI, 2);

                        currentPrimitiveList.AddLast(newLine);

                        ((RIO_ZONE_SHAPE)theCurrentShapeObject).myAutoCloseFlag = true;
                    }
                    break;

                // An unknown keyword returns false without setting myFailureFlag;
                // parseBlockParameter sets it on the false result.
                default:
                    myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                    myCurrentErrorString = "Parsed unsupported TRIPCHAR parameter : " + inboundData[0];
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Stores one SHAPE primitive. The optional trailing tokens are chosen by the token count.
        /// Any exception makes the parse fatal.
        /// </summary>
        private bool parseShapeElement(String elementName, String[] inboundData)
        {
            /* nothing to do */
            if (theCurrentShapeObject == null)
            {
                // The shape cursor is null before any shape block and after an unsupported block;
                // lines are then accepted without effect.
                return true;
            }


            bool parsedData = true;
            // The cast relies on the RIO_ZONE_SHAPE created by BEGIN SHAPE.
            var currentPrimitiveList = ((RIO_ZONE_SHAPE)theCurrentShapeObject).theContainedPrimitives;

            try
            {
                switch (elementName)
                {
                    case "LINE":
                        var newLine = new RIO_ZONE_SHAPE_LINE();
                        // LINE needs at least four tokens: the keyword, start R, start X and
                        // angle. A missing token throws, and the catch makes the parse fatal.
                        newLine.startR = System.Convert.ToDouble(inboundData[1]);
                        newLine.startX = System.Convert.ToDouble(inboundData[2]);
                        newLine.theLineAngle = System.Convert.ToDouble(inboundData[3]);
                        // A fifth token is the inclusion side; with four tokens the line keeps its
                        // default.
                        if (inboundData.GetLength(0) == 5)
                        {
                            // The inclusion side must name an upper-case member of
                            // RIO_Shape_Inclusion_Direction_Enum. An unknown name throws, and the
                            // general catch ends the parse.
                            newLine.myEnclosureOrientation = (RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum), inboundData[4].Replace("\"", "").Replace("|", " "));
                        }
                        currentPrimitiveList.AddLast(newLine);
                        break;

                    case "LINEP":
                        var newLineP = new RIO_ZONE_SHAPE_LINEP();
                        // LINEP stores the polar start point as distance then angle, followed by
                        // the direction angle.
                        newLineP.startZ = System.Convert.ToDouble(inboundData[1]);
                        newLineP.startPhi = System.Convert.ToDouble(inboundData[2]);
                        newLineP.theLineAngle = System.Convert.ToDouble(inboundData[3]);
                        if (inboundData.GetLength(0) == 5)
                        {
                            newLineP.myEnclosureOrientation = (RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum), inboundData[4].Replace("\"", "").Replace("|", " "));
                        }

                        currentPrimitiveList.AddLast(newLineP);
                        break;

                    case "ARC":
                        var newArc = new RIO_ZONE_SHAPE_ARC();
                        // ARC needs at least six tokens: the keyword, centre R and X, radius,
                        // start angle and end angle.
                        newArc.RCenter = System.Convert.ToDouble(inboundData[1]);
                        newArc.XCenter = System.Convert.ToDouble(inboundData[2]);
                        newArc.Radius = System.Convert.ToDouble(inboundData[3]);
                        newArc.startAngle = System.Convert.ToDouble(inboundData[4]);
                        newArc.endAngle = System.Convert.ToDouble(inboundData[5]);

                        // The seventh token, if present, is the direction, and an eighth token is
                        // the inclusion side. With six tokens both keep their defaults.
                        if (inboundData.GetLength(0) >= 7)
                        {
                            newArc.arcDirection = (RIO_DEFINES.RIO_Arc_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Arc_Direction_Enum), inboundData[6].Replace("\"", "").Replace("|", " "));
                        }

                        // With nine or more tokens the direction is still read but the inclusion
                        // side is not, because this test needs exactly eight.
                        if (inboundData.GetLength(0) == 8)
                        {
                            newArc.myEnclosureOrientation = (RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum), inboundData[7].Replace("\"", "").Replace("|", " "));
                        }

                        currentPrimitiveList.AddLast(newArc);
                        break;

                    case "ARCP":
                        var newArcP = new RIO_ZONE_SHAPE_ARCP();
                        newArcP.ZCenter = System.Convert.ToDouble(inboundData[1]);
                        newArcP.PhiCenter = System.Convert.ToDouble(inboundData[2]);
                        newArcP.Radius = System.Convert.ToDouble(inboundData[3]);
                        newArcP.startAngle = System.Convert.ToDouble(inboundData[4]);
                        newArcP.endAngle = System.Convert.ToDouble(inboundData[5]);

                        if (inboundData.GetLength(0) >= 7)
                        {
                            newArcP.arcDirection = (RIO_DEFINES.RIO_Arc_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Arc_Direction_Enum), inboundData[6].Replace("\"", "").Replace("|", " "));
                        }

                        if (inboundData.GetLength(0) == 8)
                        {
                            newArcP.myEnclosureOrientation = (RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum), inboundData[7].Replace("\"", "").Replace("|", " "));
                        }
                        currentPrimitiveList.AddLast(newArcP);
                        break;

                    case "INVERT":
                        // Only YES sets the flag; any other value clears it.
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            theCurrentShapeObject.myInvertFlag = true;
                        }
                        else
                        {
                            theCurrentShapeObject.myInvertFlag = false;
                        }
                        break;

                    case "AUTOCLOSE":
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            ((RIO_ZONE_SHAPE)theCurrentShapeObject).myAutoCloseFlag = true;
                        }
                        else
                        {
                            ((RIO_ZONE_SHAPE)theCurrentShapeObject).myAutoCloseFlag = false;
                        }
                        break;

                    default:
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid SHAPE parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (KeyNotFoundException lookupException)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_LOOKUP;
                myCurrentErrorString = "Invalid SHAPE ENUM lookup : " + lookupException.Message + " - " + elementName;
                parsedData = false;
                myFailureFlag = true;
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in SHAPE Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                myFailureFlag = true;
                parsedData = false;
            }

            return parsedData;
        }

        /// <summary>
        /// Stores one MHOSHAPE parameter. OFFSET is stored but not used by getObsaroShape.
        /// </summary>
        private bool parseMHOShape(String elementName, String[] inboundData)
        {
            bool parsedData = true;

            try
            {
                // theCurrentShapeObject is cast on each write to the RIO_ZONE_MHOSHAPE that BEGIN
                // MHOSHAPE creates.
                switch (elementName)
                {
                    // No range checks apply in this block: any number is stored as read, and only
                    // a conversion failure rejects a line.
                    case "ANGLE":
                        ((RIO_ZONE_MHOSHAPE)theCurrentShapeObject).myAngle = System.Convert.ToDouble(inboundData[1]);
                        break;

                    case "REACH":
                        ((RIO_ZONE_MHOSHAPE)theCurrentShapeObject).myReach = System.Convert.ToDouble(inboundData[1]);
                        break;

                    case "OFFSET":
                        ((RIO_ZONE_MHOSHAPE)theCurrentShapeObject).myOffset = Convert.ToDouble(inboundData[1]);
                        break;

                    case "INVERT":
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            theCurrentShapeObject.myInvertFlag = true;
                        }
                        else
                        {
                            theCurrentShapeObject.myInvertFlag = false;
                        }
                        break;
                    default:
                        // An unknown keyword returns false, and parseBlockParameter then makes it
                        // fatal.
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid MHOSHAPE parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in MOSHAPE Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
                myFailureFlag = true;
            }

            return parsedData;
        }

        /// <summary>
        /// Stores one LENSTOMATOSHAPE parameter. WIDTH and AB are mutually exclusive, and only myAB
        /// reaches the zone's aspect ratio in getObsaroShape.
        /// </summary>
        private bool parseLensTomatoShape(String elementName, String[] inboundData)
        {
            bool parsedData = true;

            // The cast runs before the try and relies on the RIO_ZONE_LENSTOMATOSHAPE that BEGIN
            // LENSTOMATOSHAPE creates.
            RIO_ZONE_LENSTOMATOSHAPE lensTomatoObj = (RIO_ZONE_LENSTOMATOSHAPE)theCurrentShapeObject;

            try
            {
                switch (elementName)
                {
                    case "ANGLE":
                        // ANGLE, REACH and OFFSET have no range checks; only a conversion failure
                        // rejects them.
                        lensTomatoObj.myAngle = Convert.ToDouble(inboundData[1]);
                        break;

                    case "REACH":
                        lensTomatoObj.myReach = Convert.ToDouble(inboundData[1]);
                        break;

                    case "OFFSET":
                        lensTomatoObj.myOffset = Convert.ToDouble(inboundData[1]);
                        break;

                    case "WIDTH":
                        if (!bHasLensTomatoRatioFlag)
                        {
                            // Example: WIDTH 2 followed by AB 0.5 in the same block sets the flag
                            // on WIDTH and rejects the AB line.
                            lensTomatoObj.myWidth = Convert.ToDouble(inboundData[1]);
                            bHasLensTomatoRatioFlag = true;
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_LENSTOMATO_PROPORTIONS;
                            myCurrentErrorString = "Parsed invalid LENSTOMATO proportion parameter : " + elementName;
                            parsedData = false;
                        }
                        break;

                    case "AB":
                        if (!bHasLensTomatoRatioFlag)
                        {
                            lensTomatoObj.myAB = Convert.ToDouble(inboundData[1]);
                            bHasLensTomatoRatioFlag = true;
                        }
                        else
                        {
                            myCurrentErrorCode = parserErrorEnum.EXCLUSIVENESS_VIOLATION_LENSTOMATO_PROPORTIONS;
                            myCurrentErrorString = "Parsed invalid LENSTOMATO proportion parameter : " + elementName;
                            parsedData = false;
                            myFailureFlag = true;
                        }
                        break;


                    case "INVERT":
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            theCurrentShapeObject.myInvertFlag = true;
                        }
                        else
                        {
                            theCurrentShapeObject.myInvertFlag = false;
                        }
                        break;

                    default:
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid LENSTOMATO parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in LENS TOMATO Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
                myFailureFlag = true;
            }

            return parsedData;
        }

        /// <summary>
        /// Stores one DEFAULTS parameter, with range checks. Failures are warnings only.
        /// </summary>
        private bool parseDefaults(String elementName, String[] inboundData)
        {
            bool parsedData = true;
            String errorField = "";
            String errorValue = "";

            // All parameters write into the defaults object held by the current root's distance
            // data.
            RIO_DEFAULTS_DATA defaultParm = theCurrentRootObject.theContainedDevice.theContainedDistance.theDistanceDefaults;
            try
            {
                switch (elementName)
                {
                    case "TESTMODE":
                        // TESTMODE, FAULTINCMODE and TREF must name upper-case enum members. An
                        // unknown name throws ArgumentException, reported by the general catch as
                        // INVALID_PARAMETER.
                        defaultParm.myTestMode = (RIO_DEFINES.RIO_Test_Mode_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Test_Mode_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "ITEST":
                        defaultParm.myItest = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myItest < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myItest > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default ITest";
                            errorValue = defaultParm.myItest.ToString();
                        }
                        break;

                    case "VTEST":
                        defaultParm.myVtest = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myVtest < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myVtest > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default VTest";
                            errorValue = defaultParm.myVtest.ToString();
                        }
                        break;

                    case "TPREFAULT":
                        defaultParm.myTprefault = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myTprefault < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myTprefault > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default TPrefault";
                            errorValue = defaultParm.myTprefault.ToString();
                        }
                        break;

                    case "TMAXFAULT":
                        defaultParm.myTmaxfault = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myTmaxfault < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myTmaxfault > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default T Max Fault";
                            errorValue = defaultParm.myTmaxfault.ToString();
                        }
                        break;

                    case "TPOSTFAULT":
                        defaultParm.myTpostfault = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myTpostfault < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myTpostfault > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default T Post Fault";
                            errorValue = defaultParm.myTpostfault.ToString();
                        }
                        break;

                    case "FAULTINCMODE":
                        defaultParm.myFaultincmode = (RIO_DEFINES.RIO_Fault_Inc_Mode_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Fault_Inc_Mode_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "FAULTINCANGLE":
                        defaultParm.myFaultincangle = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myFaultincangle < RIO_DEFINES.MIN_ANGLE) || (defaultParm.myFaultincangle > RIO_DEFINES.MAX_ANGLE))
                        {
                            parsedData = false;
                            errorField = "Default Fault Inc Angle";
                            errorValue = defaultParm.myFaultincangle.ToString();
                        }
                        break;

                    case "DCOFFSET":
                        // DCOFFSET, ALLOWRED and KSISKL follow the same rule: YES gives true and
                        // any other value gives false.
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            defaultParm.myDcoffset = true;
                        }
                        else
                        {
                            defaultParm.myDcoffset = false;
                        }
                        break;

                    case "TREF":
                        defaultParm.myTref = (RIO_DEFINES.RIO_Time_Reference_Enum)Enum.Parse(typeof(RIO_DEFINES.RIO_Time_Reference_Enum), inboundData[1].Replace("\"", "").Replace("|", " "));
                        break;

                    case "ALLOWRED":
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            defaultParm.myAllowred = true;
                        }
                        else
                        {
                            defaultParm.myAllowred = false;
                        }
                        break;

                    case "ZS":
                        // Example: ZS 2 sets only the magnitude, ZS 2 75 also sets the angle, and
                        // ZS 2 75 1 has four tokens and leaves the angle unread.
                        defaultParm.myZs_mag = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myZs_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myZs_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default Zs Mag";
                            errorValue = defaultParm.myZs_mag.ToString();
                        }

                        // The angle is optional; it is read only when exactly three tokens are
                        // present.
                        if (inboundData.Length == 3)
                        {
                            defaultParm.myZs_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((defaultParm.myZs_angle < RIO_DEFINES.MIN_ANGLE) || (defaultParm.myZs_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "Default Zs Angle";
                                errorValue = defaultParm.myZs_angle.ToString();
                            }
                        }
                        break;

                    case "KS":
                        defaultParm.myKs_mag = System.Convert.ToDouble(inboundData[1]);
                        if ((defaultParm.myKs_mag < RIO_DEFINES.ZERO_DOUBLE_VAL) || (defaultParm.myKs_mag > RIO_DEFINES.MAX_DOUBLE_VAL))
                        {
                            parsedData = false;
                            errorField = "Default Ks Mag";
                            errorValue = defaultParm.myKs_mag.ToString();
                        }

                        if (inboundData.Length == 3)
                        {
                            defaultParm.myKs_angle = System.Convert.ToDouble(inboundData[2]);
                            if (parsedData && ((defaultParm.myKs_angle < RIO_DEFINES.MIN_ANGLE) || (defaultParm.myKs_angle > RIO_DEFINES.MAX_ANGLE)))
                            {
                                parsedData = false;
                                errorField = "Default Ks Angle";
                                errorValue = defaultParm.myKs_angle.ToString();
                            }
                        }
                        break;

                    case "KSISKL":
                        if (inboundData[1].CompareTo("YES") == 0)
                        {
                            defaultParm.myKsiskl = true;
                        }
                        else
                        {
                            defaultParm.myKsiskl = false;
                        }
                        break;

                    default:
                        myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                        myCurrentErrorString = "Parsed invalid DEFAULT parameter : " + elementName;
                        parsedData = false;
                        break;
                }
            }
            catch (KeyNotFoundException e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_LOOKUP;
                myCurrentErrorString = "Invalid DEFAULT ENUM lookup : " + e.Message + " - " + elementName;
                parsedData = false;
            }
            catch (Exception e)
            {
                myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER;
                myCurrentErrorString = "Unhandled exception in DEFAULTS Block : " + elementName + "\tMessage  : " + e.Message + "\tSource : " + e.Source;
                parsedData = false;
            }

            // Specific codes are kept; other failures are reported as invalid values, using the
            // ZONE wording.
            if (!parsedData)
            {
                if (myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER
                    && myCurrentErrorCode != parserErrorEnum.INVALID_PARAMETER_LOOKUP)
                {
                    myCurrentErrorCode = parserErrorEnum.INVALID_PARAMETER_VALUE;
                    myCurrentErrorString = "Parsed ZONE parameter with invalid value : " + errorField + "  Value : " + errorValue;
                }
            }
            return parsedData;
        }
    }
}
