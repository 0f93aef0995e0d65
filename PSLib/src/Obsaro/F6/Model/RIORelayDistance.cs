/*
 * Holds a tree of distance-relay settings and writes it out as tab-indented text.
 * RIO_DISTANCE_DATA is the root: it owns a list of zone records and one defaults record. Each zone
 * may hold a single shape element, and the free-form shape holds an ordered linked list of line
 * and arc primitives. Printing is recursive. Each diplayStructure writes a heading line and its
 * own "name = value" lines to the one shared StringWriter, then calls diplayStructure on its
 * children, so the text follows the order of the lists. The constructors preload fixed starting
 * values, so a newly built object already prints a full record.
 */
using System.Collections.Generic;
using System.IO;



namespace Obsaro.F6.Model
{
    #region Class RIO_DISTANCE_DATA

    /// <summary>
    /// Root record for one distance function. All fields are public and unchecked, so callers read
    /// and write them directly, and no method here validates ranges or combinations.
    /// </summary>
    public class RIO_DISTANCE_DATA
    {
        #region Fields

        /// <summary>
        /// Starts false, so a newly built distance record is inactive until a caller sets it.
        /// </summary>
        public bool myActiveFlag;
        public double myLineAngle;
        /// <summary>
        /// Both connection settings start as LINE in the constructor; diplayStructure prints them
        /// by enum member name.
        /// </summary>
        public RIO_DEFINES.RIO_Bus_Line_Enum myPtconn;				    // enum for bus or line.
        public RIO_DEFINES.RIO_Bus_Line_Enum myCtstarpoint;				// enum for bus or line.
        public bool myImpCorrFlag;
        public bool myImpPrimFlag;
        public bool myArcResFlag;
        public double myTtolplus;
        public double myTtolminus;
        public double myTtolrel;
        public double myZtolrel;
        public double myZtolabs;
        public double myInHopTime;
        public double myDirAngTol;
        public double myKl_mag;
        public double myKl_angle;
        public double myRerl_xexl_R;
        public double myRerl_xexl_X;
        public double myZz0z1_mag;
        public double myZz0z1_angle;
        public double myKm_mag;
        public double myKm_angle;
        public double myRmrl_xmxl_R;
        public double myRmrl_xmxl_X;
        public double myZ0mz1_mag;
        public double myZ0mz1_angle;
        public double myTcbtrip;
        public double myTcbclose;
        public double myPerc52a;
        public double myPerc52b;
        public double myLinelength;

        /// <summary>
        /// Created empty by the constructor and printed in list order. An empty list prints no zone
        /// blocks, but a null list or a null entry would make diplayStructure throw.
        /// </summary>
        public List<RIO_ZONE_DATA> theContainedZones;
        /// <summary>
        /// Initialised at its declaration, so the defaults record exists before the constructor
        /// body runs and is always printed after the zones.
        /// </summary>
        public RIO_DEFAULTS_DATA theDistanceDefaults = new RIO_DEFAULTS_DATA();
        #endregion

        #region Constructor

        /// <summary>
        /// Fills the settings with fixed starting values, for example a line angle of 75, a
        /// relative tolerance of 5 for both time and impedance, an absolute impedance tolerance of
        /// 0.05 and breaker trip and close times of 0.1.
        /// </summary>
        public RIO_DISTANCE_DATA()
        {
            // Must exist before diplayStructure runs, because its foreach does not check for null.
            theContainedZones = new List<RIO_ZONE_DATA>();

            myActiveFlag = false;
            myLineAngle = 75;
            myPtconn = RIO_DEFINES.RIO_Bus_Line_Enum.LINE;				    // enum for bus or line.
            myCtstarpoint = RIO_DEFINES.RIO_Bus_Line_Enum.LINE;				// enum for bus or line.
            myImpCorrFlag = false;
            myImpPrimFlag = false;
            myArcResFlag = false;
            myTtolplus = 0.0;
            myTtolminus = 0.0;
            // These three tolerance values repeat the per-zone defaults set in RIO_ZONE_DATA, so a
            // new zone and a new distance record start out matching.
            myTtolrel = 5;
            myZtolrel = 5;
            myZtolabs = 0.05;
            myInHopTime = 0.0;
            myDirAngTol = 0.0;
            myKl_mag = 0.0;
            myKl_angle = 0.0;
            // Both ratio parts start at 1.0 while the KL and KM factors start at 0.0; the Zz0z1
            // magnitude starts at 4.0.
            myRerl_xexl_R = 1.0;
            myRerl_xexl_X = 1.0;
            myZz0z1_mag = 4.0;
            myZz0z1_angle = 0.0;
            myKm_mag = 0.0;
            myKm_angle = 0.0;
            myRmrl_xmxl_R = 0.0;
            myRmrl_xmxl_X = 0.0;
            myZ0mz1_mag = 0.0;
            myZ0mz1_angle = 0.0;
            myTcbtrip = 0.1;
            myTcbclose = 0.1;
            // The two percentage settings start at the ends of the range, 0.0 and 100.0.
            myPerc52a = 0.0;
            myPerc52b = 100.0;
            myLinelength = 0.0;
        }
        #endregion

        #region Methods

        /// <summary>
        /// functional method to display Distance Data inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public void diplayStructure(System.IO.StringWriter sw)
        {
            // Writes the heading with one tab and each field with two. The {0} composite format
            // prints bools as True or False, enums by member name and doubles with the current
            // culture's number format.
            sw.WriteLine("\tRIO DISTANCE DATA");
            sw.WriteLine("\t\tACTIVE FLAG = {0}", myActiveFlag);
            sw.WriteLine("\t\tLINE ANGLE = {0}", myLineAngle);
            sw.WriteLine("\t\tPTConn = {0}", myPtconn);				        //  enum for bus or line.
            sw.WriteLine("\t\tCTStarPoint = {0}", myCtstarpoint);			//  enum for bus or line.
            sw.WriteLine("\t\tImpCorrFlag = {0}", myImpCorrFlag);
            sw.WriteLine("\t\tImpPrimFlag = {0}", myImpPrimFlag);
            sw.WriteLine("\t\tArcResFlag = {0}", myArcResFlag);
            sw.WriteLine("\t\tTTolPlus = {0}", myTtolplus);
            sw.WriteLine("\t\tTTolMinus = {0}", myTtolminus);
            sw.WriteLine("\t\tTTolRel = {0}", myTtolrel);
            sw.WriteLine("\t\tZTolRel = {0}", myZtolrel);
            sw.WriteLine("\t\tZTolAbs = {0}", myZtolabs);
            sw.WriteLine("\t\tIn Hop Time = {0}", myInHopTime);
            sw.WriteLine("\t\tKL MAG = {0}", myKl_mag);
            sw.WriteLine("\t\tKL ANGLE = {0}", myKl_angle);
            sw.WriteLine("\t\tRerL XeXl R = {0}", myRerl_xexl_R);
            sw.WriteLine("\t\tRerL XeXl X = {0}", myRerl_xexl_X);
            sw.WriteLine("\t\tZz0z1 MAG = {0}", myZz0z1_mag);
            sw.WriteLine("\t\tZz0z1 ANGLE = {0}", myZz0z1_angle);
            sw.WriteLine("\t\tKM MAG = {0}", myKm_mag);
            sw.WriteLine("\t\tKM ANGLE = {0}", myKm_angle);
            sw.WriteLine("\t\tRmRl XmXl R = {0}", myRmrl_xmxl_R);
            sw.WriteLine("\t\tRmRl XmXl X = {0}", myRmrl_xmxl_X);
            sw.WriteLine("\t\tZ0mZ1 MAG = {0}", myZ0mz1_mag);
            sw.WriteLine("\t\tZ0mZ1 ANGLE = {0}", myZ0mz1_angle);
            sw.WriteLine("\t\tTcbTrip = {0}", myTcbtrip);
            sw.WriteLine("\t\tTcbClose = {0}", myTcbclose);
            sw.WriteLine("\t\tPERC 52a = {0}", myPerc52a);
            sw.WriteLine("\t\tPERC 52b = {0}", myPerc52b);
            sw.WriteLine("\t\tLine Length = {0}", myLinelength);

            // Zones print in list order, each adding its own block of lines below this record's
            // fields.
            foreach (RIO_ZONE_DATA theZone in theContainedZones)
            {
                theZone.diplayStructure(sw);
            }
            // The defaults block always comes last, after every zone in the list.
            theDistanceDefaults.diplayStructure(sw);
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_DATA

    /// <summary>
    /// Settings for one zone. Every new instance gets label "Z1" and index 1, so a caller building
    /// several zones has to set both itself to tell them apart.
    /// </summary>
    public class RIO_ZONE_DATA
    {
        #region Fields

        /// <summary>
        /// Starts as TRIPPING, and the fault loop starts as ALL.
        /// </summary>
        public RIO_DEFINES.RIO_Zone_Type_Enum myType;				    // Specifies the zone type           
        public RIO_DEFINES.RIO_Fault_Loop_Enum myFaultLoop;             
        public string myLabel;
        /// <summary>
        /// myTriptime, myTriptime1 and myTriptimeM are not set by the constructor, so they keep the
        /// C# default of 0.0.
        /// </summary>
        public double myTriptime;
        public bool myActiveFlag;
        public int myIndex;
        public double myTtolplus;
        public double myTtolminus;
        public double myTtolrel;
        public double myZtolrel;
        public double myZtolabs;
        public double myCharAngle;
        public double myKl_mag;
        public double myKl_angle;
        public double myRerl_xexl_R;
        public double myRerl_xexl_X;
        public double myZz0z1_mag;
        public double myZz0z1_angle;
        public double myTriptime1;
        public double myTriptimeM;

        /// <summary>
        /// Holds any subclass of RIO_ZONE_SHAPE_BASE (free shape, mho or lens/tomato). It stays
        /// null until a caller assigns it, and diplayStructure then skips it.
        /// </summary>
        public RIO_ZONE_SHAPE_BASE theZoneElement;

        #endregion

        #region Constructor
        /// <summary>
        /// Leaves theZoneElement null and the trip-time fields at 0.0; the remaining values match
        /// the tolerance and ratio defaults of RIO_DISTANCE_DATA.
        /// </summary>
        public RIO_ZONE_DATA()
        {
            myType = RIO_DEFINES.RIO_Zone_Type_Enum.TRIPPING; 			
            myFaultLoop = RIO_DEFINES.RIO_Fault_Loop_Enum.ALL;              
            myLabel = "Z1";
            myIndex = 1;
            myTtolplus = 0.0;
            myTtolminus = 0.0;
            myTtolrel = 5;
            myZtolrel = 5;
            myZtolabs = 0.05;
            myCharAngle = 0.0;
            myActiveFlag = false;
            myKl_mag = 0.0;
            myKl_angle = 0.0;
            myRerl_xexl_R = 1.0;
            myRerl_xexl_X = 1.0;
            myZz0z1_mag = 4.0;
            myZz0z1_angle = 0.0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display Zone Data inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public void diplayStructure(System.IO.StringWriter sw)
        {
            // The heading uses two tabs and the first fields three, so the zone block sits below
            // the distance record that prints it.
            sw.WriteLine("\t\tRIO ZONE DATA");
            sw.WriteLine("\t\t\tTYPE = {0}", myType);
            sw.WriteLine("\t\t\tFAULT LOOP = {0}", myFaultLoop);
            sw.WriteLine("\t\t\tLABEL = {0}", myLabel);
            sw.WriteLine("\t\t\tTRIP TIME = {0}", myTriptime);
            sw.WriteLine("\t\t\tACTIVE FLAG = {0}", myActiveFlag);
            sw.WriteLine("\t\t\tINDEX = {0}", myIndex);
            sw.WriteLine("\t\t\tTTolPlus = {0}", myTtolplus);
            sw.WriteLine("\t\t\tTTolMinus = {0}", myTtolminus);
            sw.WriteLine("\t\t\tTTolRel = {0}", myTtolrel);
            sw.WriteLine("\t\t\tZTolRel = {0}", myZtolrel);
            sw.WriteLine("\t\t\tZTolAbs = {0}", myZtolabs);
            sw.WriteLine("\t\t\tChar Angle = {0}", myCharAngle);
            sw.WriteLine("\t\tKL MAG = {0}", myKl_mag);
            sw.WriteLine("\t\tKL ANGLE = {0}", myKl_angle);
            sw.WriteLine("\t\tRerL XeXl R = {0}", myRerl_xexl_R);
            sw.WriteLine("\t\tRerL XeXl X = {0}", myRerl_xexl_X);
            sw.WriteLine("\t\tZz0z1 MAG = {0}", myZz0z1_mag);
            sw.WriteLine("\t\tZz0z1 ANGLE = {0}", myZz0z1_angle);

            // The shape is optional, so the null check lets a zone without a shape print only its
            // own fields.
            if (theZoneElement != null)
            {
                theZoneElement.diplayStructure(sw);
            }
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE_BASE

    /// <summary>
    /// Common parent of the three zone shape kinds. Each subclass constructor stores its own
    /// RIOShapeEnum value in ShapeType, so callers can switch on ShapeType rather than testing the
    /// runtime type.
    /// </summary>
    public abstract class RIO_ZONE_SHAPE_BASE
    {
        #region Fields

        /// <summary>
        /// Values are numbered 0 to 2 explicitly; SHAPE is 0, which is also the field's default
        /// before a subclass constructor assigns it.
        /// </summary>
        public enum RIOShapeEnum
        {
            SHAPE = 0,
            MHOSHAPE = 1,
            LENSTOMATOSHAPE = 2
        }

        /// <summary>
        /// Exposed only through ShapeType, whose getter and setter pass the value through
        /// unchanged.
        /// </summary>
        private RIOShapeEnum myShapeType;
        /// <summary>
        /// Shared by every shape; the mho and lens/tomato displays print it as INVERT FLAG.
        /// </summary>
        public bool myInvertFlag;
 
        #endregion

        #region Properties

        public RIOShapeEnum ShapeType
        {
            get { return myShapeType; }
            set { myShapeType = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Runs before the subclass constructor body, so the flag is false and ShapeType is 0
        /// (SHAPE) until the subclass sets its own tag.
        /// </summary>
        public RIO_ZONE_SHAPE_BASE()
        {
            myInvertFlag = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display Zone Shape Base inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public abstract void diplayStructure(System.IO.StringWriter sw);
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE

    /// <summary>
    /// Free-form zone outline built from line and arc primitives in sequence. A LinkedList keeps
    /// them in insertion order, so the order of adding is the order of printing.
    /// </summary>
    public class RIO_ZONE_SHAPE : RIO_ZONE_SHAPE_BASE
    {
        #region Fields

        /// <summary>
        /// Starts false; only written out by diplayStructure here.
        /// </summary>
        public bool myAutoCloseFlag;
        public LinkedList<RIO_ZONE_SHAPE_PRIMITIVE_BASE> theContainedPrimitives;
        
        #endregion

        #region Constructor
        /// <summary>
        /// Sets the SHAPE tag and an empty primitive list, so a new free shape prints only its
        /// heading and autoclose flag.
        /// </summary>
        public RIO_ZONE_SHAPE()
        {
            ShapeType = RIOShapeEnum.SHAPE;
            myAutoCloseFlag = false;
            theContainedPrimitives = new LinkedList<RIO_ZONE_SHAPE_PRIMITIVE_BASE>();
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// functional method to display Shape information as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            sw.WriteLine("\t\t\tRIO ZONE SHAPE DATA");
            sw.WriteLine("\t\t\t\tAUTOCLOSE FLAG = {0}", myAutoCloseFlag);
            // Each primitive prints its own block through its override, one tab deeper than this
            // shape's heading.
            foreach (RIO_ZONE_SHAPE_PRIMITIVE_BASE thePrimitive in theContainedPrimitives)
            {
                thePrimitive.diplayStructure(sw);
            }
        }
        #endregion
    }
    #endregion
  
    #region Class RIO_ZONE_MHOSHAPE

    /// <summary>
    /// Zone shape described by three numbers (angle, reach and offset) plus the inherited invert
    /// flag.
    /// </summary>
    public class RIO_ZONE_MHOSHAPE : RIO_ZONE_SHAPE_BASE
    {
        #region Fields

        public double myAngle;
        public double myReach;
        public double myOffset;

        #endregion

        #region Constructor
        /// <summary>
        /// All three values start at 0.0; the constructor stores the MHOSHAPE tag so callers can
        /// tell this kind apart through ShapeType.
        /// </summary>
        public RIO_ZONE_MHOSHAPE()
        {
            ShapeType = RIOShapeEnum.MHOSHAPE;
            myAngle = 0.0;
            myReach = 0.0;
            myOffset = 0.0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display MHO shape inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            // Also prints the invert flag inherited from the base class, after the three shape
            // values.
            sw.WriteLine("\t\t\tRIO ZONE MHOSHAPE DATA");
            sw.WriteLine("\t\t\t\tANGLE = {0}", myAngle);
            sw.WriteLine("\t\t\t\tREACH = {0}", myReach);
            sw.WriteLine("\t\t\t\tOFFSET = {0}", myOffset);
            sw.WriteLine("\t\t\t\tINVERT FLAG = {0}", myInvertFlag);
        }
        #endregion
    }
    #endregion
   
    #region Class RIO_ZONE_LENSTOMATOSHAPE

    /// <summary>
    /// Zone shape with the mho values plus a width and an AB value, all starting at 0.0.
    /// </summary>
    public class RIO_ZONE_LENSTOMATOSHAPE : RIO_ZONE_SHAPE_BASE
    {
        #region Fields

        public double myAngle;
        public double myReach;
        public double myOffset;
        public double myWidth;
        public double myAB;

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the LENSTOMATOSHAPE tag so a holder of RIO_ZONE_SHAPE_BASE can recognise this
        /// kind without a type test.
        /// </summary>
        public RIO_ZONE_LENSTOMATOSHAPE()
        {
            ShapeType = RIOShapeEnum.LENSTOMATOSHAPE;
            myAngle = 0.0;
            myReach = 0.0;
            myOffset = 0.0;
            myWidth = 0.0;
            myAB = 0.0;

        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display LensToMato Shape information as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            // The invert flag is printed between the offset and the width, in the order written
            // here.
            sw.WriteLine("\t\t\tRIO ZONE LENSTOMATO DATA");
            sw.WriteLine("\t\t\t\tANGLE = {0}", myAngle);
            sw.WriteLine("\t\t\t\tREACH = {0}", myReach);
            sw.WriteLine("\t\t\t\tOFFSET = {0}", myOffset);
            sw.WriteLine("\t\t\t\tINVERT FLAG = {0}", myInvertFlag);
            sw.WriteLine("\t\t\t\tWIDTH = {0}", myWidth);
            sw.WriteLine("\t\t\t\tAB = {0}", myAB);
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE_PRIMITIVE_BASE

    /// <summary>
    /// Parent of the four outline primitives. Each subclass constructor sets myPrimitiveType to its
    /// own value, so code walking a RIO_ZONE_SHAPE can switch on that field.
    /// </summary>
    public abstract class RIO_ZONE_SHAPE_PRIMITIVE_BASE
    {
        #region Fields

        /// <summary>
        /// Numbered 0 to 3; LINE is 0, so the field reads LINE until a subclass constructor
        /// overwrites it.
        /// </summary>
        public enum RIOPrimitiveShapeType
        {
            LINE = 0,
            LINEP = 1,
            ARC = 2,
            ARCP = 3
        }

        public RIOPrimitiveShapeType myPrimitiveType;
	    /// <summary>
	    /// Set to LEFT by the base constructor for every primitive; the subclass constructors leave
	    /// it unchanged.
	    /// </summary>
	    public RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum myEnclosureOrientation;

        #endregion

        #region Constructor
        /// <summary>
        /// Runs before each subclass constructor body; it does not set myPrimitiveType, which the
        /// subclass assigns.
        /// </summary>
        public RIO_ZONE_SHAPE_PRIMITIVE_BASE()
        {
            myEnclosureOrientation = RIO_DEFINES.RIO_Shape_Inclusion_Direction_Enum.LEFT;
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// functional method to display shape primitive information as indented text
        /// </summary>
        /// <param name="sw"></param>
        public abstract void diplayStructure(System.IO.StringWriter sw);
        #endregion
    }
    #endregion  
     
    #region Class RIO_ZONE_SHAPE_LINE
    
    /// <summary>
    /// Straight primitive given by a start point in rectangular form (startR, startX) and an angle,
    /// all starting at 0.0.
    /// </summary>
    public class RIO_ZONE_SHAPE_LINE : RIO_ZONE_SHAPE_PRIMITIVE_BASE
    {
        #region Fields

        public double startR;
	    public double startX;
	    public double theLineAngle;

        #endregion

        #region Constructor
        /// <summary>
        /// Sets the LINE tag on top of the LEFT orientation already set by the base constructor.
        /// </summary>
        public RIO_ZONE_SHAPE_LINE()
        {
            myPrimitiveType = RIOPrimitiveShapeType.LINE;
            startR = 0.0;
            startX = 0.0;
            theLineAngle = 0.0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display Line shape inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            // Prints four tabs deep, one below the RIO_ZONE_SHAPE heading that calls it.
            sw.WriteLine("\t\t\t\tRIO LINE SHAPE");
            sw.WriteLine("\t\t\t\t\tSTART R = {0}", startR);
            sw.WriteLine("\t\t\t\t\tSTART X = {0}", startX);
            sw.WriteLine("\t\t\t\t\tLINE ANGLE = {0}", theLineAngle);
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE_LINEP

    /// <summary>
    /// Polar counterpart of RIO_ZONE_SHAPE_LINE: the start point is a magnitude startZ and angle
    /// startPhi instead of R and X.
    /// </summary>
    public class RIO_ZONE_SHAPE_LINEP : RIO_ZONE_SHAPE_PRIMITIVE_BASE
    {
        #region Fields

        public double startZ;
        public double startPhi;
        public double theLineAngle;

        #endregion

        #region Constructor
        /// <summary>
        /// Sets the LINEP tag; all three values start at 0.0.
        /// </summary>
        public RIO_ZONE_SHAPE_LINEP()
        {
            myPrimitiveType = RIOPrimitiveShapeType.LINEP;
            startZ = 0.0;
            startPhi = 0.0;
            theLineAngle = 0.0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display Polar Line shape inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            sw.WriteLine("\t\t\t\tRIO LINEP SHAPE");
            sw.WriteLine("\t\t\t\t\tSTART Z = {0}", startZ);
            sw.WriteLine("\t\t\t\t\tSTART PHI = {0}", startPhi);
            sw.WriteLine("\t\t\t\t\tLINE ANGLE = {0}", theLineAngle);
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE_ARC

    /// <summary>
    /// Arc primitive given by a rectangular centre, a radius, start and end angles, and a direction
    /// that starts as CCW.
    /// </summary>
    public class RIO_ZONE_SHAPE_ARC : RIO_ZONE_SHAPE_PRIMITIVE_BASE
    {
        #region Fields

        public double RCenter;
	    public double XCenter;
	    public double Radius;
	    public double startAngle;
	    public double endAngle;
        public RIO_DEFINES.RIO_Arc_Direction_Enum arcDirection;

        #endregion

        #region Constructor
        /// <summary>
        /// Sets the ARC tag; the numeric values start at 0.0.
        /// </summary>
        public RIO_ZONE_SHAPE_ARC()
        {
            myPrimitiveType = RIOPrimitiveShapeType.ARC;
            RCenter = 0.0;
            XCenter = 0.0;
            Radius = 0.0;
            startAngle = 0.0;
            endAngle = 0.0;
            arcDirection = RIO_DEFINES.RIO_Arc_Direction_Enum.CCW;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display ARC shape inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            // Prints the direction by enum member name after the five numeric values.
            sw.WriteLine("\t\t\t\tRIO ARC SHAPE");
            sw.WriteLine("\t\t\t\t\tR CENTER = {0}", RCenter);
            sw.WriteLine("\t\t\t\t\tX CENTER = {0}", XCenter);
            sw.WriteLine("\t\t\t\t\tRADIUS = {0}", Radius);
            sw.WriteLine("\t\t\t\t\tSTART ANGLE = {0}", startAngle);
            sw.WriteLine("\t\t\t\t\tEND ANGLE = {0}", endAngle);
            sw.WriteLine("\t\t\t\t\tDIRECTION = {0}", arcDirection);
        }
        #endregion
    }
    #endregion

    #region Class RIO_ZONE_SHAPE_ARCP

    /// <summary>
    /// Polar counterpart of RIO_ZONE_SHAPE_ARC, with the centre given as ZCenter and PhiCenter. Its
    /// direction starts as CW, the opposite of the rectangular arc's default.
    /// </summary>
    public class RIO_ZONE_SHAPE_ARCP : RIO_ZONE_SHAPE_PRIMITIVE_BASE
    {
        #region Fields

        public double ZCenter;
	    public double PhiCenter;
	    public double Radius;
	    public double startAngle;
	    public double endAngle;
        public RIO_DEFINES.RIO_Arc_Direction_Enum arcDirection;
       
        #endregion

        #region Constructor
        /// <summary>
        /// Sets the ARCP tag; the numeric values start at 0.0 and the direction at CW.
        /// </summary>
        public RIO_ZONE_SHAPE_ARCP()
        {
            myPrimitiveType = RIOPrimitiveShapeType.ARCP;
            ZCenter = 0.0;
            PhiCenter = 0.0;
            Radius = 0.0;
            startAngle = 0.0;
            endAngle = 0.0;
            arcDirection = RIO_DEFINES.RIO_Arc_Direction_Enum.CW;
        }
        #endregion

        #region Methods
        /// <summary>
        ///  functional method to display Polar ARC Shape inforamtion as indented text
        /// </summary>
        /// <param name="sw"></param>
        public override void diplayStructure(System.IO.StringWriter sw)
        {
            // The heading text is the same as RIO_ZONE_SHAPE_ARC's, so only the Z CENTER and PHI
            // CENTER labels below tell the two arc kinds apart in the output.
            sw.WriteLine("\t\t\t\tRIO ARC SHAPE");
            sw.WriteLine("\t\t\t\t\tZ CENTER = {0}", ZCenter);
            sw.WriteLine("\t\t\t\t\tPHI CENTER = {0}", PhiCenter);
            sw.WriteLine("\t\t\t\t\tRADIUS = {0}", Radius);
            sw.WriteLine("\t\t\t\t\tSTART ANGLE = {0}", startAngle);
            sw.WriteLine("\t\t\t\t\tEND ANGLE = {0}", endAngle);
            sw.WriteLine("\t\t\t\t\tDIRECTION = {0}", arcDirection);
        }
        #endregion
    }
    #endregion

    #region Class RIO_DEFAULTS_DATA

    /// <summary>
    /// Test defaults owned by RIO_DISTANCE_DATA through theDistanceDefaults, one instance per
    /// distance record.
    /// </summary>
    public class RIO_DEFAULTS_DATA
    {
        #region Fields

        public RIO_DEFINES.RIO_Test_Mode_Enum myTestMode;            
	    public double myItest;
        public double myVtest;
        public double myTprefault;
        public double myTmaxfault;
        public double myTpostfault;
        public RIO_DEFINES.RIO_Fault_Inc_Mode_Enum myFaultincmode;   
        public double myFaultincangle;
        public bool myDcoffset;
        public RIO_DEFINES.RIO_Time_Reference_Enum myTref;	        
        public bool myAllowred;
        public double myZs_mag;
        public double myZs_angle;
        public double myKs_mag;
        public double myKs_angle;
        public bool myKsiskl;

        #endregion

        #region Constructor
        /// <summary>
        /// Starts in CONSTCURR mode with a test current of 2.0 and a test voltage of 1.0. Prefault,
        /// maximum fault and postfault times are 1.0, 3.0 and 0.5, fault inception is RANDOM, and
        /// the time reference is FAULT.
        /// </summary>
        public RIO_DEFAULTS_DATA()
        {
            myTestMode = RIO_DEFINES.RIO_Test_Mode_Enum.CONSTCURR;
	        myItest = 2.0;
            myVtest = 1.0;
            myTprefault = 1.0;
            myTmaxfault = 3.0;
            myTpostfault = 0.5;
            myFaultincmode = RIO_DEFINES.RIO_Fault_Inc_Mode_Enum.RANDOM;
            myFaultincangle = 0.0;
            myDcoffset = false;
            myTref = RIO_DEFINES.RIO_Time_Reference_Enum.FAULT;
            myAllowred = false;
            myZs_mag = 0.0;
            // The source impedance starts with magnitude 0.0 and angle 75.0, and the KS factor
            // with magnitude 1.0 and angle 0.0.
            myZs_angle = 75.0;
            myKs_mag = 1.0;
            myKs_angle = 0.0;
            myKsiskl = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// functional method to display Default information as indented text
        /// </summary>
        /// <param name="sw"></param>
        public void diplayStructure(System.IO.StringWriter sw)
        {
            // The heading uses three tabs, and each field line has four tabs followed by a space
            // before the label.
            sw.WriteLine("\t\t\tRIO DISTANCE DEFAULTS");
            sw.WriteLine("\t\t\t\t TEST MODE = {0}", myTestMode);
            sw.WriteLine("\t\t\t\t ITest = {0}", myItest);
            sw.WriteLine("\t\t\t\t VTest = {0}", myVtest);
            sw.WriteLine("\t\t\t\t TPrefault = {0}", myTprefault);
            sw.WriteLine("\t\t\t\t TMaxFault = {0}", myTmaxfault);
            sw.WriteLine("\t\t\t\t TPostFault = {0}", myTpostfault);
            sw.WriteLine("\t\t\t\t FaultIncMode = {0}", myFaultincmode);
            sw.WriteLine("\t\t\t\t FaultIncAngle = {0}", myFaultincangle);
            sw.WriteLine("\t\t\t\t DC OFFSET = {0}", myDcoffset);
            sw.WriteLine("\t\t\t\t TRef = {0}", myTref);
            sw.WriteLine("\t\t\t\t AllowRed = {0}", myAllowred);
            sw.WriteLine("\t\t\t\t ZS MAG = {0}", myZs_mag);
            sw.WriteLine("\t\t\t\t ZS ANGLE = {0}", myZs_angle);
            sw.WriteLine("\t\t\t\t KS MAG = {0}", myKs_mag);
            sw.WriteLine("\t\t\t\t KS ANGLE = {0}", myKs_angle);
            sw.WriteLine("\t\t\t\t KS is KL = {0}", myKsiskl);
        }
        #endregion
    }
   #endregion
}
