/*
 * Models a two-winding differential relay test in which each test point is a pair of currents:
 * bias and differential, or primary-side and secondary-side winding currents. UpdateFunction and
 * BasicPerformAllCalculations copy the differential function's per-winding data into two
 * CompensationSetting objects. UpdateCharacteristic then turns the characteristic rows into
 * GraphPoints, and GetIDiffValue, GetIsOrIpValue and GetIs1OrIp1Value interpolate on those points
 * to place test points. To drive the instrument, GetPhasorValues runs FillinDiffCurrent and then
 * SetSourceValues, which fill PrefaultValues and FaultValues through the single-phase or
 * three-phase source builders. Almost every conversion reads the correction factors, the side
 * currents m_dPriSideCurrent and m_dSecSideCurrent, and m_oDiffFunction, so the compensation
 * settings must be built before any point is converted or any source is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using CysaRo.Util;
using System.Xml.Serialization;
using Obsaro.F6.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;
using VectorGroupSetting = Obsaro.F6.Model.VectorGroupCompensation.VectorGroupCompValue;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Abstract base for the differential test steps; a derived class supplies only SetExpMinMax.
	/// Points live in one collection with the lower-grid points first and any upper-grid twins
	/// appended after them. Several index calculations depend on that layout: AddUpperPoints
	/// appends, RemoveTestPointAt removes ixPos plus the lower count, and UpdateTestPoint offsets
	/// by the lower count.
	/// </summary>
	public abstract class F6tDifferentialTest : F6tTestBase
	{
		/// <summary>
		/// Holds one operating point in both planes at once: bias/differential (Ibias, Idiff) and
		/// winding currents (Ip, Is). It also holds Ip1/Is1, which are Ip and Is times each side's
		/// correction factor, and UIp1/UIs1, which are the crossed products used when the two
		/// windings swap roles. GetIpIsCurrent or GetIbiasIdiffCurrent fills it from whichever pair
		/// is known.
		/// </summary>
		public class DiffCurrent
		{
			public double Ibias
			{
				get { return m_dIbias; }
				set { m_dIbias = value; }
			}

			public double Idiff
			{
				get { return m_dIdiff; }
				set { m_dIdiff = value; }
			}

			public double Ip
			{
				get { return m_dIp; }
				set { m_dIp = value; }
			}

			public double Is
			{
				get { return m_dIs; }
				set { m_dIs = value; }
			}

			/// <summary>
			/// Phase angle in degrees that the inversion routines give the primary current;
			/// GetIpIsCurrent always writes 0 here.
			/// </summary>
			public double IpPhaseAngle
			{
				get { return m_dIpPhaseAngle; }
				set { m_dIpPhaseAngle = value; }
			}

			/// <summary>
			/// Phase angle in degrees of the secondary current. It is 180 for the antiphase
			/// solutions, or the solved angle in Method2. Source setup uses it only when TestMethod
			/// is Method2.
			/// </summary>
			public double IsPhaseAngle
			{
				get { return m_dIsPhaseAngle; }
				set { m_dIsPhaseAngle = value; }
			}

			public double Ip1
			{
				get { return m_dIp1; }
				set { m_dIp1 = value; }
			}

			public double Is1
			{
				get { return m_dIs1; }
				set { m_dIs1 = value; }
			}

			/// <summary>
			/// Crossed value: Is times the primary correction factor. GetCoordinates uses it as the
			/// y value of Ip1VsIs1 points on the upper grid or in Method4.
			/// </summary>
			public double UIp1
			{
				get { return m_dUIp1; }
				set { m_dUIp1 = value; }
			}

			/// <summary>
			/// Crossed value: Ip times the secondary correction factor, which serves as the x value
			/// on the upper grid or in Method4.
			/// </summary>
			public double UIs1
			{
				get { return m_dUIs1; }
				set { m_dUIs1 = value; }
			}

			/// <summary>
			/// Set when inverting the bias equation gave an impossible point, such as a negative Is
			/// or an arccosine argument above 1.
			/// </summary>
			public bool IsAboveRange
			{
				get { return m_bIsAboveRange; }
				set { m_bIsAboveRange = value; }
			}

			/// <summary>
			/// Chooses the pair of values to plot for the given plane. For Ip1VsIs1 on the upper
			/// grid or in Method4, x becomes UIs1 (Ip times the secondary factor) and y becomes
			/// UIp1 (Is times the primary factor). This matches the division FillinDiffCurrent
			/// applies when it reads such a point back. A plot type not listed in the switch leaves
			/// dX and dY as the caller passed them.
			/// </summary>
			public void GetCoordinates(EDiffPlot ePlotType, EDiffPointGrid ePointGrid, EDiffTestMethod eTestMethod, ref double dX, ref double dY)
			{
				bool bIsUpperGrid = (ePointGrid == EDiffPointGrid.Upper);
				bool bIsTestMethod4 = (eTestMethod == EDiffTestMethod.Method4);
				switch (ePlotType)
				{
					case EDiffPlot.IbiasVsIdiff:
						dX = Ibias;
						dY = Idiff;
						break;

					case EDiffPlot.IpVsIs:

						dX = Ip;
						dY = Is;

						break;
					case EDiffPlot.Ip1VsIs1:
						dX = (bIsUpperGrid || bIsTestMethod4) ? UIs1 : Ip1;
						dY = (bIsUpperGrid || bIsTestMethod4) ? UIp1 : Is1;
						break;
				}
			}

			private double m_dIbias = 0.0;
			private double m_dIdiff = 0.0;
			private double m_dIp = 0.0;
			private double m_dIs = 0.0;
			private double m_dIpPhaseAngle = 0.0;
			private double m_dIsPhaseAngle = 0.0;
			private double m_dIp1 = 0.0;
			private double m_dIs1 = 0.0;
			private double m_dUIp1 = 0.0;
			private double m_dUIs1 = 0.0;
			private bool m_bIsAboveRange = false;
		}

		/// <summary>
		/// Result of inverting a bias equation: two phasors, Ip and Is, each with a magnitude and
		/// an angle, plus a range flag. Only the GetTestCurrent* routines and GetIpIsCurrent use
		/// it.
		/// </summary>
		private class TestIpIs
		{
			public DoubleVector Ip { get { return ((DoubleVector)m_oIp); } }
			public DoubleVector Is { get { return ((DoubleVector)m_oIs); } }
			public bool IsAboveRange { get; set; }

			/// <summary>
			/// Swaps the two vector references, so Ip then returns what Is held before, angle
			/// included. GetIpIsCurrent uses this to move upper-grid points onto winding 1.
			/// IsAboveRange is not touched.
			/// </summary>
			public void Swap()
			{
				TypeHelpers.Swap(ref m_oIp, ref m_oIs);
			}

			private DoubleVector m_oIp = new DoubleVector();
			private DoubleVector m_oIs = new DoubleVector();
		};

		/// <summary>
		/// Holds the winding wise compensation for differential functions
		/// </summary>
		public class CompensationSetting
		{
			public double CTPrimaryCurrent
			{
				get { return m_dCTPrimaryCurrent; }
				set { m_dCTPrimaryCurrent = value; }
			}

			public double NominalCurrent
			{
				get { return m_dNominalCurrent; }
				set { m_dNominalCurrent = value; }
			}

			public double RatioCompensation
			{
				get { return m_dRatioCompensation; }
				set { m_dRatioCompensation = value; }
			}

			public double TapSettingPu
			{
				get { return m_dTapSettingPu; }
				set { m_dTapSettingPu = value; }
			}

			public double TapSettingPrimary
			{
				get { return m_dTapSettingPrimary; }
				set { m_dTapSettingPrimary = value; }
			}

			public double TapSettingSecondary
			{
				get { return m_dTapSettingSecondary; }
				set { m_dTapSettingSecondary = value; }
			}

			/// <summary>
			/// Built in GetWindingWiseCompSetting as 1/RatioCompensation. For three-phase relays
			/// that are not internally compensated, it is then scaled further by sqrt(3) or by
			/// YDFactor. Every winding-current conversion in this class multiplies or divides by
			/// it.
			/// </summary>
			public double CorrectionFactor
			{
				get { return m_dCorrectionFactor; }
				set { m_dCorrectionFactor = value; }
			}

			public double YDFactor
			{
				get { return m_dYDFactor; }
				set { m_dYDFactor = value; }
			}

			/// <summary>
			/// CT primary current when IsPrimary is set, otherwise the nominal current. In ampere
			/// scale it becomes the side current that divides stored x and y values.
			/// </summary>
			public double WindingCurrent
			{
				get { return m_dWindingCurrent; }
				set { m_dWindingCurrent = value; }
			}

			/// <summary>
			/// Phase shift in degrees taken from the vector group.
			/// CalculateThreePhaseCurrentAndAngle switches on multiples of 60 from 0 to 300, and
			/// SetThreePhaseSourceValues adds it to the prefault angles.
			/// </summary>
			public int PhaseShift
			{
				get { return m_iPhaseShift;}
				set { m_iPhaseShift = value;}
			}

			public string VectorGroup
			{
				get { return m_sVectorGroup; }
				set { m_sVectorGroup = value; }
			}

			public string VectorGroupDisplay
			{
				get { return m_sVectorGroupDisplay; }
				set { m_sVectorGroupDisplay = value; }
			}

			private double m_dCTPrimaryCurrent = 0.0;
			private double m_dNominalCurrent = 0.0;
			private double m_dRatioCompensation = 0.0;
			private double m_dTapSettingPu = 0.0;
			private double m_dTapSettingPrimary = 0.0;
			private double m_dTapSettingSecondary = 0.0;
			private double m_dCorrectionFactor = 0.0;
			private double m_dYDFactor = 0.0;
			private double m_dWindingCurrent = 0.0;
			private int m_iPhaseShift = 0;
			private string m_sVectorGroup;
			private string m_sVectorGroupDisplay;

		};//CompensationSetting-class ends here

		/// <summary>
		/// Holds the Prefault load current
		/// </summary>
		protected class PrefaultLoadCurrent
		{
			/// <summary>
			/// Prefault load current of the primary winding in amperes, from
			/// GetPrefaultLoadCurrent. It goes to source index 0 for single-phase relays and to
			/// indices 0 to 2 for three-phase relays.
			/// </summary>
			public double Ip1PrefaultCurrent
			{
				get { return m_dIp1PrefaultCurrent; }
				set { m_dIp1PrefaultCurrent = value; }
			}

			public double Is1PrefaultCurrent
			{
				get { return m_dIs1PrefaultCurrent; }
				set { m_dIs1PrefaultCurrent = value; }
			}

			private double m_dIp1PrefaultCurrent = 0.0;
			private double m_dIs1PrefaultCurrent = 0.0;

		};//PrefaultLoadCurrent-class ends here

		private const double DEFPFD = 0.5;
		private const double DEFMFD = 0.5;
		private const double DEFCBT = 0;
		private const double DEFTBS = 0.5;
		/// <summary>
		/// Fault types offered when the relay is single phase: the three phases only.
		/// TestFaultTypes returns this list, and triggers and test-fault keys are built from it.
		/// </summary>
		private static readonly List<EFaultType> s_cSinglePhaseTestFaultTypes = new List<EFaultType>
			{
				EFaultType.PhaseA,
				EFaultType.PhaseB,
				EFaultType.PhaseC
			};

		/// <summary>
		/// Fault types for three-phase relays. ThreePhase is the fourth and last entry, which is
		/// why CheckTriggerFor3PhaseRelay treats trigger index 3 as the three-phase trigger.
		/// </summary>
		private static readonly List<EFaultType> s_cThreePhaseTestFaultTypes = new List<EFaultType>
			{
				EFaultType.PhaseA,
				EFaultType.PhaseB,
				EFaultType.PhaseC,
                EFaultType.ThreePhase
			};
				
        /// <summary>
        /// The three roles this test uses; SourceCountForRole gives each one 3 sources on a
        /// three-phase relay and 1 on a single-phase relay.
        /// </summary>
        private static readonly List<ESourceRole> s_cSourceRoles = new List<ESourceRole>
			{
				ESourceRole.TestVoltage,
				ESourceRole.PrimaryWindingCurrent,
				ESourceRole.SecondaryWindingCurrent
			};

		/// <summary>
		/// Maximum test current as a multiple of nominal current. It limits the characteristic
		/// fallback line, GetMinMaxIpOrIs and the search-current bounds.
		/// </summary>
		protected FormulaHolder<double> m_oMaxTestCurrentIn = new FormulaHolder<double>();
		/// <summary>
		/// Maximum test current in amperes. The constructor sets its converter so primary and
		/// secondary values convert as currents.
		/// </summary>
		protected FormulaHolderPriSec m_oMaxTestCurrentAmpere = new FormulaHolderPriSec();
		protected override PriSecConverter TestPointConverter
		{
			get
			{
				return Converters.CurrentConverter;
			}
		}

		/// <summary>
		/// Receives animated search points; when it is null, PlotAnimatedSearchPoint draws nothing.
		/// </summary>
		protected IPointAnimationListener m_oListener; //Smart search
		private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();
		/// <summary>
		/// Set by UpdateFunction only when the characteristic's relay function is differential.
		/// Some members check it for null, but UpdateCharacteristic, FillinDiffCurrent,
		/// SetSourceValues and the search-current methods dereference it directly, so they expect
		/// it to be set.
		/// </summary>
		protected RelayFunctionDifferential m_oDiffFunction = null;
		/// <summary>
		/// Reference current of the function. UpdateCharacteristic and GetIDiffValue multiply the
		/// characteristic rows and the G/GG thresholds by it.
		/// </summary>
		protected double m_dReferenceCurrent = 1.0;
		protected CompensationSetting m_oPrimarySideCompSetting;
		protected CompensationSetting m_oSecondarySideCompSetting;
		/// <summary>
		/// Primary-side divisor: 1 in multiples scale, the primary WindingCurrent in ampere scale.
		/// Test point x values are divided by it before storage, so stored values stay in
		/// multiples. For example, 10 A entered with a 5 A winding current is stored as 2.
		/// </summary>
		protected double m_dPriSideCurrent = 1.0;
		/// <summary>
		/// Secondary-side counterpart of m_dPriSideCurrent; it divides the y values of stored
		/// points.
		/// </summary>
		protected double m_dSecSideCurrent = 1.0;

		/// <summary>
		/// Filled by GetPhasorValues just before SetSourceValues. Both source builders read it
		/// without a null check, so it must be set before sources are computed.
		/// </summary>
		protected PrefaultLoadCurrent m_oPrefaultLoadCurrent = null;
		/// <summary>
		/// The characteristic as a polyline in both planes, rebuilt by UpdateCharacteristic. The
		/// Get*Value lookups interpolate along consecutive entries, so the entries need ascending x
		/// along each segment.
		/// </summary>
		protected List<DiffCurrent> m_oGraphPoints;
		protected FormulaOwnerCollection<F6tTestPointDifferential> m_cTestPoints = new FormulaOwnerCollection<F6tTestPointDifferential>();
		
		public F6tDifferentialTest()
			: base()
		{
			// Gives the ampere limit a current converter so it can switch between primary and
			// secondary units.
			m_oMaxTestCurrentAmpere.PSConverter = Converters.CurrentConverter;
		}

		[XmlIgnore()]
		public override List<EFaultType> TestFaultTypes
		{
			get
			{
				// Single-phase relays, including the case where no differential function is
				// attached yet, get only the three phase fault types.
				if (this.IsSinglephaseRelay == true)
					return s_cSinglePhaseTestFaultTypes;
				else
					return s_cThreePhaseTestFaultTypes;
			}
		}

		public override bool HasPoints
		{
			get { return this.TestPoints != null && this.TestPoints.Count > 0; }
		}

		[XmlIgnore()]
		public override List<ESourceRole> TestSourceRoles { get { return s_cSourceRoles; } }

		/// <summary>
		/// Returns the number of sources for the given source role.  For the current source roles, returns 3 for three phase relays and 1 for single phase relays.
		/// </summary>
		public override int SourceCountForRole(ESourceRole eRole)
		{
			// All the source roles needs exactly 3 sources for 3-phase relay and only 1 source for 1-phase relay.
			return (IsSinglephaseRelay == false) ? 3 : 1;
		}

		[XmlAttribute("test-method")]
		public EDiffTestMethod TestMethod { get; set; }

		[XmlAttribute("plot-type")]
		public EDiffPlot PlotType { get; set; }

		[XmlAttribute("scale")]
		public EScale Scale { get; set; }

		[XmlAttribute("use-voltage")]
		public bool UseVoltage { get; set; }

		[XmlAttribute("include-g-element")]
		public bool IncludeGElement { get; set; }

		[XmlAttribute("include-gg-element")]
		public bool IncludeGGElement { get; set; }

		[XmlAttribute("primary-windinag")]
		public EWinding PrimaryWinding { get; set; }

		[XmlAttribute("secondary-winding")]
		public EWinding SecondaryWinding { get; set; }

		[XmlAttribute("selected-point-index")]
		public int SelectedPointIndex { get; set; }

		[XmlAttribute("selected-upper-point-index")]
		public int SelectedUpperPointIndex { get; set; }

		/// <summary>
		/// The setter copies into the held instance instead of replacing it, so the object passed
		/// to SetContext remains the one in use.
		/// </summary>
		[XmlElement("max-test-current-in")]
		public FormulaHolder<double> MaxTestCurrentIn
		{
			get { return m_oMaxTestCurrentIn; }
			set { m_oMaxTestCurrentIn.CopyFrom(value); }
		}

		[XmlElement("max-test-current-ampere")]
		public FormulaHolderPriSec MaxTestCurrentAmpere
		{
			get { return m_oMaxTestCurrentAmpere; }
			set { m_oMaxTestCurrentAmpere.CopyFrom(value); }
		}

		[XmlArray("test-points")]
		[XmlArrayItem("test-point")]
		public FormulaOwnerCollection<F6tTestPointDifferential> TestPoints
		{
			// Get-only collection; XmlSerializer fills a get-only collection by adding items to
			// the existing instance.
			get { return m_cTestPoints; }
		}

		[XmlElement("local-plot-settings")]
		public LocalPlotSettings LocalPlotSettings
		{
			get
			{
				return m_oLocalPlotSettings;
			}
			set
			{
				m_oLocalPlotSettings = value;
			}
		}

		[XmlIgnore()]
		public CompensationSetting PrimarySideCompSetting
		{
			get { return m_oPrimarySideCompSetting;}
			set { m_oPrimarySideCompSetting = value;}
		}

		[XmlIgnore()]
		public CompensationSetting SecondarySideCompSetting
		{
			get { return m_oSecondarySideCompSetting;}
			set { m_oSecondarySideCompSetting = value;}
		}
		
		/// <summary>
		/// Returns the G element only when IncludeGElement is set. Tolerance selection and
		/// threshold scaling read this property rather than IdGElement, so clearing the option
		/// removes the element's effect everywhere.
		/// </summary>
		[XmlIgnore()]
		public DifferentialCharacteristicElement IdGElementInfo
		{
			get
			{
                if (!IncludeGElement)
                {
                    return null;
                }
                else
                {
                    return IdGElement;
                }
			}
		}

		/// <summary>
		/// Same gating for the GG element through IncludeGGElement.
		/// </summary>
		[XmlIgnore()]
		public DifferentialCharacteristicElement IdGGElementInfo
		{
			get
			{
                if (!IncludeGGElement)
                {
                    return null;
                }
                else
                {
                    return IdGGElement;
                }
			}
		}
		

		[XmlIgnore()]
		public string BiasEquation
		{
			get
			{
				return m_oDiffFunction.IBiasEquation.ToString();
			}
		}

		[XmlIgnore()]
		public EBiasEquation EnumBiasEquation
		{
			get
			{
				return m_oDiffFunction.IBiasEquation;
			}
		}

		[XmlIgnore()]
		public List<DiffCurrent> GraphPoints
		{
			get
			{
				return m_oGraphPoints;
			}
			set
			{
				m_oGraphPoints = value;
			}
		}

		[XmlIgnore()]
		public RelayFunctionDifferential DifferentialFunction
		{
			get
			{
				return m_oDiffFunction;
			}
		}
					
		[XmlIgnore()]
		public bool IsWindingCurrentsEqual
		{
			get
			{
				// Compares CT primary currents in primary mode and nominal currents otherwise,
				// using exact double equality. BasicPerformAllCalculations uses the result to
				// force multiples scale and to leave the Ip1VsIs1 plane.
				if ((PrimarySideCompSetting.NominalCurrent == SecondarySideCompSetting.NominalCurrent && IsPrimary == false)
					|| (PrimarySideCompSetting.CTPrimaryCurrent == SecondarySideCompSetting.CTPrimaryCurrent && IsPrimary == true))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		[XmlIgnore()]
		public EPhases GetRelayType
		{
			get
			{
				// Without a differential function this reports SinglePhase, so triggers and source
				// counts default to one phase.
				if (m_oDiffFunction != null)
				{
					return m_oDiffFunction.NumberOfPhases;
				}
				// Assume Single Phase for new or unknown relays
				return EPhases.SinglePhase;
			}
		}

		[XmlIgnore()]
		public bool IsUnknownCharacteristic
		{
			get
			{
				return (DiffElementType == EDiffElement.Unknown);
			}
		}

		[XmlIgnore()]
		public double PrimarySideCurrent
		{
			get
			{
				return m_dPriSideCurrent;
			}
			set
			{
				m_dPriSideCurrent = value;
			}
		}

		[XmlIgnore()]
		public double SecondarySideCurrent
		{
			get
			{
				return m_dSecSideCurrent;
			}
			set
			{
				m_dSecSideCurrent = value;
			}
		}

		[XmlIgnore()]
		public DifferentialCharacteristicElement IdGElement
		{
			get
			{
                return (DifferentialFunction != null && DifferentialFunction.DifferentialFault != null) ? DifferentialFunction.DifferentialFault.IdGElement : null;
			}
		}

		[XmlIgnore()]
		public DifferentialCharacteristicElement IdGGElement
		{
			get
			{
				return (DifferentialFunction != null && DifferentialFunction.DifferentialFault != null) ? DifferentialFunction.DifferentialFault.IdGGElement : null;
			}
		}

		[XmlIgnore()]
		public EDiffElement DiffElementType
		{
			get
			{
				// Element type of the first differential element, or None when there is no
				// function or no elements.
				return (m_oDiffFunction != null && m_oDiffFunction.HasDifferentialElements) ? m_oDiffFunction.DifferentialFault.DifferentialElements[0].ElementType : EDiffElement.None;
			}
		}

        [XmlIgnore()]
        public override bool CanSimulateResults
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// To check if characteristic is IbiasVsIdiff or unknown (characteristics/equations without Ib & Id plane)
        /// </summary>
        [XmlIgnore()]
        public bool IsAvaliableCharacteristicIbiasIdiff
        {
            get
            {
                // The first clause requires a known equation, which already makes
                // !IsUnknownEquation true, so the result follows whether a known bias equation is
                // present.
                return (IsEqnAndUnkownCharacteristic && IsTestMethod1Or2) || !IsUnknownEquation;
            }
        }

        /// <summary>
        /// To check if characteristic is IpVsIs or unknown (characteristics/equations without Ib & Id plane)
        /// </summary>
        [XmlIgnore()]
        public bool IsAvaliableCharacteristicIpIs
        {
            get
            {
                // Working the clauses through: with Method2 all three are false, and with any
                // other method the last clause is true, so the result is false only for Method2.
                return (IsEqnAndUnkownCharacteristic && !IsTestMethod1Or2) || (IsUnknownEquation && !IsTestMethod1Or2) || (TestMethod != EDiffTestMethod.Method2);
            }
        }

        /// <summary>
        /// To check if characteristic is Ip1VsIs1 or unknown (characteristics/equations without Ib & Id plane)
        /// </summary>
        [XmlIgnore()]
        public bool IsAvaliableCharacteristicIp1Is1
        {
            get
            {
                // Same method test as the IpIs plane, and in addition the relay must be single
                // phase with equal winding currents.
                return ((IsEqnAndUnkownCharacteristic && !IsTestMethod1Or2) || (IsUnknownEquation && !IsTestMethod1Or2) || (TestMethod != EDiffTestMethod.Method2)) && IsSinglephaseRelay && IsWindingCurrentsEqual == true;
            }
        }

        /// <summary>
        /// Return true if selected relay is single phase or no differential function is selected
        /// </summary>
        [XmlIgnore()]
        public bool IsSinglephaseRelay
        {
            get
            {
                // A missing function counts as single phase. That selects 2 current sources and
                // the single-phase source path.
                return ((m_oDiffFunction == null) || (m_oDiffFunction.NumberOfPhases == EPhases.SinglePhase));
            }
        }

        /// <summary>
        /// To get the ratio of two winding current while doing Ampere scale test and primarywinding is primary
        /// </summary>
        [XmlIgnore()]
        public double GetWindingRatio
        {
            get
            {
                // In primary mode with conventional sources, gives the smaller
                // CT-primary-to-nominal ratio of the two windings. For example, 600/5 = 120 and
                // 400/5 = 80 give 80. Otherwise it is 1. GetCurrentMinMax scales the upper current
                // bound by it.
                return (IsPrimary == true && IsSVSourcesUsed == false) ? Math.Min(PrimarySideCompSetting.CTPrimaryCurrent / PrimarySideCompSetting.NominalCurrent, SecondarySideCompSetting.CTPrimaryCurrent / SecondarySideCompSetting.NominalCurrent) : 1.0;
            }
        }

        [XmlIgnore()]
        public double GetMinOfNominalCurrent
        {
            get
            {
                return Math.Min(PrimarySideCompSetting.NominalCurrent, SecondarySideCompSetting.NominalCurrent);
            }
        }

        /// <summary>
        /// This function return the voltage ratio of the relay default vt that is HV. If the primary winding is not selected or SV sources are used then returns 1.0
        /// </summary>
        [XmlIgnore()]
        public double GetVTRatio
        {
            get
            {
                return (IsPrimary == true && IsSVSourcesUsed == false) ? m_oRelay.DefaultVTRatio.RatioValue : 1.0;
            }
        }

        [XmlIgnore()]
        public bool IsDifferentialTime
        {
            get
            {
                return TestType == EPSTestStepType.DifferentialTime;
            }
        }

        [XmlIgnore()]
        public bool IsTestMethod5
        {
            get
            {
                return TestMethod == EDiffTestMethod.Method5;
            }
        }

        [XmlIgnore()]
        public bool IsTestMethod4
        {
            get
            {
                return TestMethod == EDiffTestMethod.Method4;
            }
        }

        [XmlIgnore()]
        public IPointAnimationListener Listener
        {
            set
            {
                m_oListener = value;
            }
        }

        [XmlIgnore()]
        public bool IsPrimary
        {
            get;
            set;
        }

        [XmlIgnore()]
        public bool IsHighIdGG
        {
            get;
            set;
        }

        [XmlIgnore()]
        internal bool IsUnknownEquation
        {
            get
            {
                // A missing function counts as an unknown equation.
                return ((m_oDiffFunction == null) || m_oDiffFunction.IBiasEquation == EBiasEquation.Unknown);
            }
        }

        [XmlIgnore()]
        internal bool IsTestMethod1Or2
        {
            get
            {
                return TestMethod == EDiffTestMethod.Method1 || TestMethod == EDiffTestMethod.Method2;
            }
        }

        [XmlIgnore()]
        internal bool IsEqnAndUnkownCharacteristic
        {
            get
            {
                // True for a characteristic defined only by a bias equation: there are no
                // differential elements but the equation is known.
                return DiffElementType == EDiffElement.None && EnumBiasEquation != EBiasEquation.Unknown;
            }
        }
        #region OVERRIDE

		/// <summary>
		/// Passes the formula context to the limits and every test point after the base class, so
		/// formulas in them evaluate against the same context.
		/// </summary>
		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
				{
					m_oMaxTestCurrentIn,
					m_oMaxTestCurrentAmpere,
					m_cTestPoints
				});
		}

        /// <summary>
        /// Rebuilds one trigger per fault type from an empty list. On a single-phase relay the
        /// return stops at ThreePhase, which is last in the list, so the phase triggers already
        /// added are kept.
        /// </summary>
        protected override void SetDefaultTriggers()
        {
            if (Triggers.Count > 0)
            {
                Triggers.Clear();
            }
            foreach (EFaultType eFaultType in this.TestFaultTypes)
            {
                if (this.GetRelayType == EPhases.SinglePhase && eFaultType == EFaultType.ThreePhase)
                    return;

                Triggers.Add(SetTrigger(eFaultType));
            }
        }

        protected override void PlotAnimatedSearchPoint(double dX, double dY)
        {
            if (m_oListener != null)
                m_oListener.AnimatePoint(dX, dY);
        }

        protected override void SetMaxSources(EFaultType eFaultType)
        {
            // Voltage sources are only reserved when UseVoltage is set. Current sources are one
            // per phase per winding, 2 or 6, which matches the FaultValues indices the two source
            // builders write.
            MaxVoltageSources = UseVoltage ? (IsSinglephaseRelay ? 1 : 3) : 0;
            MaxCurrentSources = IsSinglephaseRelay ? 2 : 6;
        }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            // Applies the default timing and then rebuilds the test-fault keys from scratch,
            // because a new test clears the dictionary.
            base.InitializeNewTest(oRelay, oCloneTest);
            SetDefaultTiming(TestType);
            UpdateTestFaults(true);
        }

        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);
            // Refreshes the function and compensation settings first; each point's converter is
            // then pointed at the current converter so unit conversion follows the relay.
            UpdateFunction();

            m_oRelay = oRelay;
            GetPhaseNames = oRelay.PhaseNamesString;

            foreach (F6tTestPointDifferential testPoint in this.TestPoints)
                testPoint.TestPointConverter = TestPointConverter;
        }

        /// <summary>
        /// The order matters. Scale and plot type are corrected first, because
        /// GetWindingWiseCompSetting reads Scale to set the side currents. The compensation
        /// settings are rebuilt before the base calculations. The characteristic and the points are
        /// then rebuilt from the refreshed settings.
        /// </summary>
        protected override void BasicPerformAllCalculations()
        {
            //Control to find the upper limit of the current element - Current tap setting, Nominal or CT primary current
            if (m_oDiffFunction != null)
            {
                // Ampere scale is only kept when both winding currents match; otherwise the scale
                // falls back to multiples.
                if (!IsWindingCurrentsEqual && Scale == EScale.Ampere)
                {
                    Scale = EScale.Multiples;
                }
                // The Ip1VsIs1 plane likewise needs equal winding currents, so the points are
                // converted to IpVsIs.
                if (!IsWindingCurrentsEqual && PlotType == EDiffPlot.Ip1VsIs1)
                {
                    ChangePlotType(EDiffPlot.IpVsIs, SelectedFault);
                }
                m_oPrimarySideCompSetting = GetWindingWiseCompSetting(PrimaryWinding);
                m_oSecondarySideCompSetting = GetWindingWiseCompSetting(SecondaryWinding);
        
                // refresh triggers for 3 phase relays
                CheckTriggerFor3PhaseRelay();
            }

            base.BasicPerformAllCalculations();

            if (m_oDiffFunction != null)
            {
                UpdateCharacteristic(Scale);
                UpdateTestPoints();
            }
        }

        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eFaultType)
        {
            // Every point is returned whatever the fault type; a differential test uses one point
            // list for all faults.
            return this.m_cTestPoints;
        }

        public override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);

            // IbiasVsIdiff plots go with Methods 1 and 2, and the IpVsIs and Ip1VsIs1 planes go
            // with the other methods. Either mismatch adds a validation error.
            if ((PlotType == EDiffPlot.IbiasVsIdiff) == false && IsTestMethod1Or2 == true)
            {
                oResult.AddError(EValidationMessages.DiffTestCanNotRunWithIpVsIsiffChar, "3", "4");

            }
            else if ((PlotType == EDiffPlot.IbiasVsIdiff) == true && IsTestMethod1Or2 == false)
            {
                oResult.AddError(EValidationMessages.DiffTestCanNotRunWithIbiasVsIdiffChar);
            }
        }
        #endregion

        public void UpdateFunction()
        {
            // Assigns and tests in one step. When the function is not differential,
            // m_oDiffFunction becomes null and the earlier compensation settings and reference
            // current stay as they were.
            if ((m_oDiffFunction = CharacteristicFunction.RelayFunction as RelayFunctionDifferential) == null)
            {
                return;
            }
            m_dReferenceCurrent = m_oDiffFunction.ReferenceCurrent.CurrentValue;

            m_oPrimarySideCompSetting = GetWindingWiseCompSetting(PrimaryWinding);
            m_oSecondarySideCompSetting = GetWindingWiseCompSetting(SecondaryWinding);
            UpdateCharacteristic(Scale);
            // Adds any missing fault keys without clearing the existing selection.
            UpdateTestFaults(false);
        }

        public CompensationSetting OnWindingChange(EWinding eWinding)
        {
            return GetWindingWiseCompSetting(eWinding);
        }

        /// <summary>
        /// Moves every point into a new plane. Each point is rebuilt as a DiffCurrent from its
        /// stored pair read in the old plane, the new coordinates are taken, and the new x,
        /// expected value and tolerances are written. When a run is open, the same values are
        /// mirrored into that run's copy of the test and its result info.
        /// </summary>
        public void ChangePlotType(EDiffPlot eNewType, EFaultType eFaultType)
        {
            if (!this.CharacteristicFunction)
                return;
            
            if (eNewType != PlotType)
            {
                EBiasEquation eBiasEquation = EnumBiasEquation;
                DiffCurrent oDiffCurrent = new DiffCurrent();
                double dX = 0.0;
                double dY = 0.0;
                double dToleranceValue;
                int ixTestPt = 0;

                foreach (F6tTestPointDifferential oTestPoint in TestPoints)
                {
                    F6tTolerances oTolerance = null;

                    // Reads the stored pair using the current PlotType, which is why PlotType is
                    // only assigned once the loop has finished.
                    FillinDiffCurrent(oDiffCurrent, oTestPoint, eBiasEquation);

                    dX = 0.0;
                    dY = 0.0;
                    oDiffCurrent.GetCoordinates(eNewType, oTestPoint.PointGrid, this.TestMethod, ref dX, ref dY);

                    // Method5 upper-grid points are skipped when either the old or the new plane
                    // is IbiasVsIdiff, unless this is a differential time test. Skipped points do
                    // not advance ixTestPt, so ixTestPt counts converted points only.
                    if (this.IsDifferentialTime || (!this.IsTestMethod5 || eNewType != EDiffPlot.IbiasVsIdiff || oTestPoint.PointGrid != EDiffPointGrid.Upper)
                        && (!this.IsTestMethod5 || this.PlotType != EDiffPlot.IbiasVsIdiff || oTestPoint.PointGrid != EDiffPointGrid.Upper))
                    {
                        // Restores a saved formula for the new plane and scale if one matches;
                        // otherwise the formula is saved and replaced by the plain value.
                        SaveAndClearFormula(eNewType, this.Scale, oTestPoint, dX);
                        if (IsDifferentialTime == true)
                        {
                            oTestPoint.IdiffIs.SetCurrentValueAndClearFormula(dY);
                        }

                        //for diffferential time value, the expected does not change
                        if (!IsDifferentialTime)
                        {
                            // Turns the absolute minimum tolerance into multiples by dividing by
                            // the secondary nominal current.
                            double iMinCurrentAmp = ((FormulaHolder<double>)this.DifferentialFunction.AbsMinCurrentTolerance).CurrentValue/SecondarySideCompSetting.NominalCurrent;
                            oTestPoint.Expected.Value.SetCurrentValueAndClearFormula(dY);
                            if (IdGGElementInfo != null)
                            {
                                // Uses the GG element's tolerance when Idiff is at or above a
                                // nonzero GG threshold, and falls back to the G element otherwise.
                                // With neither element, oTolerance stays null and the existing
                                // tolerances are kept.
                                if ((oDiffCurrent.Idiff >= IdGGElementInfo.DiffCurrent.CurrentValue) && (IdGGElementInfo.DiffCurrent.CurrentValue != 0))
                                {
                                    oTolerance = new F6tTolerances((TolerancesPercent)IdGGElementInfo.AmplitudeTolerances, dY, iMinCurrentAmp, false);
                                }
                                else if (IdGElementInfo != null)
                                {
                                    oTolerance = new F6tTolerances((TolerancesPercent)IdGElementInfo.AmplitudeTolerances, dY, iMinCurrentAmp, false);
                                }
                            }
                            else if (IdGElementInfo != null)
                            {
                                oTolerance = new F6tTolerances((TolerancesPercent)IdGElementInfo.AmplitudeTolerances, dY, iMinCurrentAmp, false);
                            }

                            if (oTolerance != null)
                            {
                                ((F6tTolerances)oTestPoint.Expected.Tolerance).Plus.SetCurrentValueAndClearFormula(oTolerance.Plus.CurrentValue);
                                ((F6tTolerances)oTestPoint.Expected.Tolerance).Minus.SetCurrentValueAndClearFormula(oTolerance.Minus.CurrentValue);
                            }
                        }

                        if (CurrentTestRun != null)
                        {
                            // Assumes the run's copy of the test keeps the same point order, since
                            // it is indexed by the count of converted points.
                            F6tDifferentialTest oOptTest = (F6tDifferentialTest)CurrentTestRun.TestConditions.Test;
                            F6tTestPointDifferential otestPoint = oOptTest.TestPoints[ixTestPt];
                            otestPoint.IbiasIpIs.CurrentValue = dX;
                            otestPoint.IdiffIs.CurrentValue = IsDifferentialTime ? dY : 0;
                            otestPoint.Expected.Value.CurrentValue = dY;
                            if (!IsDifferentialTime)
                            {
                                ((F6tTolerances)otestPoint.Expected.Tolerance).Plus.CurrentValue = ((F6tTolerances)oTestPoint.Expected.Tolerance).Plus.CurrentValue;
                                ((F6tTolerances)otestPoint.Expected.Tolerance).Minus.CurrentValue = ((F6tTolerances)oTestPoint.Expected.Tolerance).Minus.CurrentValue;
                            }

                            oOptTest.PlotType = eNewType;

                            F6tResultInfoDifferential oResultInfo = (F6tResultInfoDifferential)GetResultInfo(ixTestPt, eFaultType);
                            if (oResultInfo != null)
                            {
                                oResultInfo.IbiasIpIs = dX;
                                oResultInfo.IdiffIs = IsDifferentialTime ? dY : 0;
                                oResultInfo.PlotType = eNewType;

                                if (!IsDifferentialTime)
                                {
                                    oResultInfo.Expected = dY;
                                    oResultInfo.Plus = ((F6tTolerances)oTestPoint.Expected.Tolerance).Plus.CurrentValue;
                                    oResultInfo.Minus = ((F6tTolerances)oTestPoint.Expected.Tolerance).Minus.CurrentValue;

                                    // The actual value is taken from the stored actual that
                                    // matches the new plane. In Ip1VsIs1 the stored Ip/Is actual
                                    // is scaled by the secondary factor on the lower grid and by
                                    // the primary factor on the upper grid.
                                    switch (eNewType)
                                    {
                                        case EDiffPlot.IbiasVsIdiff:
                                            dToleranceValue = oResultInfo.ActualIdiff;
                                            break;
                                        case EDiffPlot.IpVsIs:
                                            dToleranceValue = oResultInfo.ActualIpIs;
                                            break;
                                        default:
                                            dToleranceValue = (oTestPoint.PointGrid != EDiffPointGrid.Upper) ? oResultInfo.ActualIpIs * m_oSecondarySideCompSetting.CorrectionFactor : oResultInfo.ActualIpIs * m_oPrimarySideCompSetting.CorrectionFactor;
                                            break;
                                    }

                                    oResultInfo.Actual = dToleranceValue;

                                    // Re-evaluates the result against the updated expected value
                                    // and tolerances so the pass or fail state matches the new
                                    // plane.
                                    oResultInfo.Set(oResultInfo.Operation, oResultInfo.Actual, oTestPoint.Expected, oResultInfo.ErrorType);
                                }
                            }
                        }
                        ixTestPt++;
                    }
                }
                // The characteristic is rebuilt before PlotType changes, and PlotType is assigned
                // last because the loop above read the stored pairs in the old plane.
                UpdateCharacteristic(Scale);
                PlotType = eNewType;
            }
        }

        /// <summary>
        /// Returns null when the run has no results for this fault type or the index is past the
        /// last result. CurrentTestRun must be non-null; every caller checks it.
        /// </summary>
        private F6tResultInfoDifferential GetResultInfo(int ixPoint, EFaultType eFaultType)
        {
            List<TestPointResult> oTestPointResults = CurrentTestRun.GetF6tTestPointResults(eFaultType);

            if (oTestPointResults == null)
                return null;
            if (ixPoint > oTestPointResults.Count - 1)
                return null;

            return (F6tResultInfoDifferential)(oTestPointResults[ixPoint].PrimaryResult);
        }

        /// <summary>
        /// Determines the prefault load current of both windings from the prefault current and the tap settings.
        /// </summary>
        /// <returns></returns>
        protected PrefaultLoadCurrent GetPrefaultLoadCurrent()
        {
            // Prefault current times each winding's secondary tap setting. For example, a prefault
            // of 1 with a secondary tap of 5 gives 5.
            PrefaultLoadCurrent oPrefaultCurrent = new PrefaultLoadCurrent();
            oPrefaultCurrent.Ip1PrefaultCurrent = ((FormulaHolder<double>)this.PrefaultCurrent).CurrentValue * this.PrimarySideCompSetting.TapSettingSecondary;
            oPrefaultCurrent.Is1PrefaultCurrent = ((FormulaHolder<double>)this.PrefaultCurrent).CurrentValue * this.m_oSecondarySideCompSetting.TapSettingSecondary;

            // The factor differs from 1/RatioCompensation only when GetWindingWiseCompSetting
            // applied the three-phase adjustment; then the current is divided by sqrt(3). In the
            // example above, 5 becomes about 2.887.
            if (PrimarySideCompSetting.CorrectionFactor != (1 / PrimarySideCompSetting.RatioCompensation))
            {
                oPrefaultCurrent.Ip1PrefaultCurrent = oPrefaultCurrent.Ip1PrefaultCurrent / Math.Sqrt(3);
            }
            if (m_oSecondarySideCompSetting.CorrectionFactor != (1 / m_oSecondarySideCompSetting.RatioCompensation))
            {
                oPrefaultCurrent.Is1PrefaultCurrent = oPrefaultCurrent.Is1PrefaultCurrent / Math.Sqrt(3);            
            }
           
            return oPrefaultCurrent;
        }

        /// <summary>
        /// Builds a compensation record for one winding from the function's settings; if several
        /// entries match, the last one wins. If none matches, a record of zeros is returned and
        /// CorrectionFactor stays 0. As a side effect it sets m_dPriSideCurrent or
        /// m_dSecSideCurrent according to the Scale in force at the call.
        /// </summary>
        private CompensationSetting GetWindingWiseCompSetting(EWinding eWinding)
        {
            CompensationSetting oCompSetting = new CompensationSetting();
            for (int i = 0; i < m_oDiffFunction.CompensationSettings.Count; i++)
            {
                if (eWinding == m_oDiffFunction.CompensationSettings[i].Winding)
                {
                    oCompSetting.CTPrimaryCurrent = m_oDiffFunction.CompensationSettings[i].CTPrimaryCurrent.CurrentValue;
                    oCompSetting.NominalCurrent = m_oDiffFunction.CompensationSettings[i].NominalCurrent.CurrentValue;
                    oCompSetting.RatioCompensation = m_oDiffFunction.CompensationSettings[i].RatioCompensation.CurrentValue;
                    oCompSetting.TapSettingPrimary = m_oDiffFunction.CompensationSettings[i].TapSettingPrimary.CurrentValue;
                    oCompSetting.TapSettingPu = m_oDiffFunction.CompensationSettings[i].TapSettingPu.CurrentValue;
                    oCompSetting.TapSettingSecondary = m_oDiffFunction.CompensationSettings[i].TapSettingSecondary.CurrentValue;

                    oCompSetting.WindingCurrent = IsPrimary == true ? oCompSetting.CTPrimaryCurrent : oCompSetting.NominalCurrent;

                    //To track the winding current to convert IpIs into Is1Is1, IDiffIBias to Id1IBias1 and convert back to make primary or secondary values
                    //in plane (defult or convert) else set the winding ratio to 1.
                    if (eWinding == PrimaryWinding)
                    {
                        // In ampere scale the side current is the winding current; in multiples it
                        // is 1, so dividing by it leaves stored values unchanged.
                        m_dPriSideCurrent = ((Scale == EScale.Ampere) ? oCompSetting.WindingCurrent : 1);
                    }
                    else
                    {
                        m_dSecSideCurrent = ((Scale == EScale.Ampere) ? oCompSetting.WindingCurrent : 1);
                    }

                    if (m_oDiffFunction.NumberOfPhases == EPhases.ThreePhase)
                    {
                        // Vector group, phase shift and YD factor only matter for three-phase
                        // relays; single-phase records keep 0 and null.
                        VectorGroupSetting val = VectorGroupCompensation.GetVectorCompValue(m_oDiffFunction.CompensationSettings[i].VectorGroup.CurrentValue);
                        oCompSetting.VectorGroup = val.VectorGroup;
                        oCompSetting.VectorGroupDisplay = val.VectorGroupDisplay;
                        oCompSetting.YDFactor = val.YDFactor;
                        oCompSetting.PhaseShift = val.PhaseShift;
                    }

                    // A zero ratio compensation makes this factor infinite.
                    oCompSetting.CorrectionFactor = 1 / oCompSetting.RatioCompensation;

                    if (m_oDiffFunction.NumberOfPhases == EPhases.ThreePhase && m_oDiffFunction.InternallyCompensated.CurrentValue == false)
                    {
                        // For three-phase relays without internal compensation, a YDFactor above 1
                        // multiplies the factor by sqrt(3); otherwise it is multiplied by
                        // YDFactor. For example, with ratio compensation 2 the factor is 0.5,
                        // which becomes 0.866 for YDFactor 2 and 0.25 for YDFactor 0.5.
                        oCompSetting.CorrectionFactor = oCompSetting.YDFactor > 1 ? oCompSetting.CorrectionFactor * Math.Sqrt(3) : oCompSetting.CorrectionFactor * oCompSetting.YDFactor;
                    }
                }
            }
            return oCompSetting;
        }

        public override int StatesCount
        {
            get
            {
                return 4;
            }
        }

        protected override int ProtocolStatesCount
        {
            get
            {  
                return 4;
            }
        }

        public override int ProtocolPointsCount
        {
            get
            {
                // Twice the lower-point count, capped at the total. For example, 3 lower and 3
                // upper points give 6, while 3 lower points alone give 3.
                int iProtocolCount = PointCount(EDiffPointGrid.Lower) * 2;
                return iProtocolCount >= TestPoints.Count ? TestPoints.Count : iProtocolCount;
            }
        }

        private static bool IsTestPointCompatible(F6tTestPointDifferential testPoint, EFaultType testedFaultType)
        {
            // A point matches only its own fault type; any other tested type returns false.
            switch (testedFaultType)
            {
                case EFaultType.PhaseA:
                    return testPoint.FaultType == EFaultType.PhaseA;

                case EFaultType.PhaseB:
                    return testPoint.FaultType == EFaultType.PhaseB;

                case EFaultType.PhaseC:
                    return testPoint.FaultType == EFaultType.PhaseC;

                case EFaultType.ThreePhase:
                    return testPoint.FaultType == EFaultType.ThreePhase;

                default:
                    return false;
            }
        }

		public override Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType)
		{
            // Without a relay function there is nothing to plot, so no image is returned.
            if (!HasRelayFunction)
            {
                return null;
            }

			var oPlot = new DiffPointsPlot();
			oPlot.ResyncTestPointsPlot(this, oTestRun, this.TestType, eFaultType, true);
			return oPlot.GetPlotImage();
		}

        /// <summary>
        /// Converts current x, y into current values as per the IBiasEquation selected in the function.
        /// </summary>
        /// <param name="oDiffCurrent"></param>
        /// <param name="oTestPoint"></param>
        /// <param name="eBiasEquation"></param>
        protected void FillinDiffCurrent(DiffCurrent oDiffCurrent, F6tTestPointDifferential oTestPoint, EBiasEquation eBiasEquation)
        {
            // The y value comes from IdiffIs in differential time tests and from the expected
            // value otherwise.
            double dIbiasIpIs = oTestPoint.IbiasIpIs.CurrentValue;
            double dIdiffIs = IsDifferentialTime ? oTestPoint.IdiffIs.CurrentValue : oTestPoint.Expected.Value.CurrentValue;

            FillinDiffCurrent(oDiffCurrent, this.PlotType, oTestPoint.PointGrid, dIbiasIpIs, dIdiffIs, eBiasEquation);
        }

        /// <summary>
        /// Completes a DiffCurrent from a pair given in the plane eCharType; the parameter
        /// ePlotType carries the point grid. In the bias plane the equation is inverted; otherwise
        /// Ip/Is are taken as given and the bias pair is computed forward.
        /// </summary>
        protected void FillinDiffCurrent(DiffCurrent oDiffCurrent, EDiffPlot eCharType, EDiffPointGrid ePlotType, double dIbias, double dIdiff, EBiasEquation eBiasEquation)
        {
            if (eCharType == EDiffPlot.IbiasVsIdiff)
            {
                oDiffCurrent.Ibias = dIbias;
                oDiffCurrent.Idiff = dIdiff;
                GetIpIsCurrent(oDiffCurrent, ePlotType, eBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, SecondarySideCompSetting.CorrectionFactor);
            }
            else
            {
                //Note: m_dIp = dIbias and m_dIs = dIdiff
                oDiffCurrent.Ip = dIbias;
                oDiffCurrent.Is = dIdiff;

                // Ip1VsIs1 pairs are stored with correction factors applied, so they are divided
                // back out before the forward calculation.
                if (eCharType == EDiffPlot.Ip1VsIs1)
                {
                    // This conversion accounts for with or without internal compensation ( * sqrt(3) or * 0.57735 )
                    if (ePlotType == EDiffPointGrid.Upper || TestMethod == EDiffTestMethod.Method4)
                    {
                        oDiffCurrent.Is /= PrimarySideCompSetting.CorrectionFactor;
                        oDiffCurrent.Ip /= SecondarySideCompSetting.CorrectionFactor;
                    }
                    else
                    {
                        oDiffCurrent.Ip /= PrimarySideCompSetting.CorrectionFactor;
                        oDiffCurrent.Is /= SecondarySideCompSetting.CorrectionFactor;
                    }
                }
                GetIbiasIdiffCurrent(oDiffCurrent, eBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, SecondarySideCompSetting.CorrectionFactor);
            }
        }

        /// <summary>
        /// Updates the Graph points of the characteristic based on the user selected scale, either amp or multiples
        /// </summary>
        /// <param name="eScale"></param>
        public void UpdateCharacteristic(EScale eScale)
        {
			// Returns early when there are no differential elements; the graph points then keep
			// whatever list they had before.
			if (!m_oDiffFunction.HasDifferentialElements)
				return;

			DifferentialCharacteristic identifiedCharacteristic = m_oDiffFunction.DifferentialFault.DifferentialElements[0].Characteristic;
            m_oGraphPoints = new List<DiffCurrent>();
            List<double> dCordinatesX = new List<double>();
            List<double> dCordinatesY = new List<double>();
            List<double> dIbiasIpValue = new List<double>();
            List<double> dIdiffIsValue = new List<double>();
            int ix = 0;
            double dIdGElemGraphPoint = 0;
            double dIdGGElemGraphPoint = 0;
            bool bIsHighIdGG = false;
            bool isAmpereScale = (eScale == EScale.Ampere);

            // Thresholds are scaled like the rows: multiplied by the primary winding current in
            // ampere scale, then by the reference current. For example, a threshold of 0.3 with a
            // 5 A winding and reference 1 gives 1.5.
            if (IdGElementInfo != null)
            {
                dIdGElemGraphPoint = isAmpereScale ? IdGElementInfo.DiffCurrent.CurrentValue * PrimarySideCompSetting.WindingCurrent : IdGElementInfo.DiffCurrent.CurrentValue;
            }
            if (IdGGElementInfo != null)
            {
                dIdGGElemGraphPoint = isAmpereScale ? IdGGElementInfo.DiffCurrent.CurrentValue * PrimarySideCompSetting.WindingCurrent : IdGGElementInfo.DiffCurrent.CurrentValue;
            }
            dIdGElemGraphPoint = dIdGElemGraphPoint * m_dReferenceCurrent;
            dIdGGElemGraphPoint = dIdGGElemGraphPoint * m_dReferenceCurrent;

            bool hasIdGE = (IdGElementInfo != null);
            bool hasIdGGE = (IdGGElementInfo != null);

            if (identifiedCharacteristic != null)
            {
                // Each row's x and y are scaled by the primary winding current in ampere scale and
                // then by the reference current before the function builds the plot points.
                foreach (DifferentialTableRowBase oCharRow in identifiedCharacteristic.Rows)
                {
                    dIbiasIpValue.Add(isAmpereScale ? oCharRow.IbiasIp * PrimarySideCompSetting.WindingCurrent : oCharRow.IbiasIp);
                    dIdiffIsValue.Add(isAmpereScale ? oCharRow.IdiffIs * PrimarySideCompSetting.WindingCurrent : oCharRow.IdiffIs);

                    dIbiasIpValue[dIbiasIpValue.Count - 1] = dIbiasIpValue[dIbiasIpValue.Count - 1] * m_dReferenceCurrent;
                    dIdiffIsValue[dIdiffIsValue.Count - 1] = dIdiffIsValue[dIdiffIsValue.Count - 1] * m_dReferenceCurrent;
                }
                // An Ip_vs_Is characteristic is expanded in the winding plane. Any other type is
                // expanded in the bias plane, which also reports whether the GG line is the high
                // one.
                if (identifiedCharacteristic.ElementType == EDiffElement.Ip_vs_Is)
                {
                    m_oDiffFunction.GetIpIsPlotPoints(identifiedCharacteristic, dCordinatesX, dCordinatesY, dIbiasIpValue, dIdiffIsValue, dIdGElemGraphPoint, dIdGGElemGraphPoint, hasIdGE, hasIdGGE);
                }
                else
                {
                    m_oDiffFunction.GetIbiasIdiffPlotPoints(identifiedCharacteristic, dCordinatesX, dCordinatesY, dIbiasIpValue, dIdiffIsValue, dIdGElemGraphPoint, dIdGGElemGraphPoint, hasIdGE, hasIdGGE, out bIsHighIdGG);
                }
            }
            else if (DiffElementType == EDiffElement.None && hasIdGE == false && hasIdGGE == true)
            {
                dCordinatesX.Add(0);
                dCordinatesY.Add(dIdGGElemGraphPoint);
                dCordinatesX.Add(7);
                dCordinatesY.Add(dIdGGElemGraphPoint);
            }
            else if (DiffElementType == EDiffElement.None)
            {
                dCordinatesX.Add(0);
                dCordinatesX.Add(MaxTestCurrentIn.CurrentValue * PrimarySideCompSetting.RatioCompensation);
                dCordinatesY.Add(0);
                dCordinatesY.Add(MaxTestCurrentIn.CurrentValue * SecondarySideCompSetting.RatioCompensation);
            }

            // Each plot point is completed in the other plane so that lookups can use either one.
            // Bias-plane points are inverted as lower-grid points.
            for (ix = 0; ix < dCordinatesX.Count; ix++)
            {
                DiffCurrent oDiffCurrent = new DiffCurrent();

                if (DiffElementType == EDiffElement.Ibias_vs_Idiff ||
                    (identifiedCharacteristic == null && hasIdGE == false && hasIdGGE == true))
                {
                    oDiffCurrent.Ibias = dCordinatesX[ix];
                    oDiffCurrent.Idiff = dCordinatesY[ix];
                    GetIpIsCurrent(oDiffCurrent, EDiffPointGrid.Lower, this.EnumBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, SecondarySideCompSetting.CorrectionFactor);
                }
                else if ((DiffElementType == EDiffElement.Ip_vs_Is) || ((DiffElementType == EDiffElement.None && identifiedCharacteristic == null && EnumBiasEquation != EBiasEquation.Unknown)))
                {
                    //Note: dCordinatesX = Ip and dCordinatesY = Is
                    oDiffCurrent.Ip = dCordinatesX[ix];
                    oDiffCurrent.Is = dCordinatesY[ix];

                    // Reads the current PlotType, so Ip1VsIs1 points are divided back to Ip/Is
                    // before the bias values are computed.
                    if (PlotType == EDiffPlot.Ip1VsIs1)
                    {
                        // This conversion accounts for with or without internal compensation ( * sqrt(3) or * 0.57735 )
                        oDiffCurrent.Ip /= PrimarySideCompSetting.CorrectionFactor;
                        oDiffCurrent.Is /= SecondarySideCompSetting.CorrectionFactor;
                    }
                    GetIbiasIdiffCurrent(oDiffCurrent, EnumBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, SecondarySideCompSetting.CorrectionFactor);
                }
                else if (DiffElementType == EDiffElement.None && identifiedCharacteristic == null && EnumBiasEquation == EBiasEquation.Unknown)
                {
                    oDiffCurrent.Ip = dCordinatesX[ix];
                    oDiffCurrent.Is = dCordinatesY[ix];
                }

                // Only assigned inside the loop, so IsHighIdGG keeps its old value when no plot
                // points were produced.
                this.IsHighIdGG = bIsHighIdGG;
                m_oGraphPoints.Add(oDiffCurrent);
            }
        }

        /// <summary>
        /// Inverts Ibias = (A|Ip| + B|Is|)/C together with Idiff = |Ip − Is|. Method2 keeps the
        /// magnitudes equal and solves the angle of Is. The other methods put Is in antiphase and
        /// solve the magnitudes. Ip always comes back at angle 0.
        /// </summary>
        private TestIpIs GetTestCurrentAbsIpIsABC(double dIbias, double dIdiff, double dConstA, double dConstB, double dConstC)
        {
            TestIpIs oTestIpIs = new TestIpIs();

            double dIp = 0, dIs = 0, dTmp = 0, dTmp1 = 0, dTmp2 = 0;
            bool bIsTestIbiasIdiff = (TestMethod == EDiffTestMethod.Method2);
            oTestIpIs.IsAboveRange = false;

            if (bIsTestIbiasIdiff)
            {
                // For equal magnitudes the bias equation gives Ip = Is = C·Ibias/(A+B). For
                // example, A = B = 1, C = 2 and Ibias = 2 give 2 each.
                dIp = dConstC * dIbias / (dConstA + dConstB);
                dIs = dIp;

                if (dIbias == 0 || dIdiff == 0)
                {
                    // A zero input gives cosine −1, so the angle is 180° and the two currents
                    // cancel.
                    dTmp = -1;
                }
                else
                {
                    // This is the cosine that makes |Ip + Is∠θ| equal Idiff. Continuing the
                    // example with Idiff = 2: (1·1 − 2)/2 = −0.5, so θ = 120°, and 2 + 2∠120° has
                    // magnitude 2.
                    dTmp = ((Math.Pow(dIdiff, 2) / Math.Pow(dIbias, 2)) * Math.Pow((dConstA + dConstB) / dConstC, 2) - 2) / 2;
                }
                // A cosine above 1 means Idiff exceeds what equal currents can produce; the point
                // is flagged, and Math.Acos returns NaN for the angle.
                if (dTmp > 1)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                dTmp1 = Math.Acos(dTmp);
                dTmp2 = Math.Sqrt(2 + 2 * Math.Cos(dTmp1));

                oTestIpIs.Is.Angle = dTmp1 * 180.0 / Math.PI;
            }
            else
            {
                dIp = 0.0; dIs = 0.0; dTmp = 0.0; dTmp1 = 0.0; dTmp2 = 0.0;

                // Solves the two linear equations with Is in antiphase. For example, A = B = 1, C
                // = 2, Ibias = 2 and Idiff = 1 give Ip = (4 + 1)/2 = 2.5 and Is = 1.5; the check
                // gives (2.5 + 1.5)/2 = 2 and 2.5 − 1.5 = 1.
                dIp = (dConstC * dIbias + dConstB * dIdiff) / (dConstA + dConstB);
                dIs = dIp - dIdiff;

                // A negative Is means Idiff is too large for this Ibias, so the point is flagged.
                if (dIs < 0)
                {
                    oTestIpIs.IsAboveRange = true;
                }

                dTmp = (dConstA * Math.Abs(dIp) + dConstB * Math.Abs(dIs)) / dConstC;
                dTmp1 = Math.Abs(dIp);
                dTmp2 = Math.Abs(dIs);

                oTestIpIs.Is.Angle = 0;

                // A non-negative Is is placed at 180°, opposite Ip, so the magnitudes subtract.
                if (dIs >= 0)
                {
                    oTestIpIs.Is.Angle = 180;
                }
            }
            oTestIpIs.Ip.Magnitude = dIp;
            oTestIpIs.Is.Magnitude = dIs;
            oTestIpIs.Ip.Angle = 0;

            return oTestIpIs;

        }

        /// <summary>
        /// Inverts Ibias = max(|Ip|, |Is|). In Method2 both magnitudes equal Ibias and the angle is
        /// solved. Otherwise Ip = Ibias and Is = Ibias − Idiff in antiphase; for example, Ibias 2
        /// and Idiff 0.5 give 2 and 1.5.
        /// </summary>
        private TestIpIs GetTestCurrentMaxAbsIpIs(double dIbias, double dIdiff)
        {
            TestIpIs oTestIpIs = new TestIpIs();

            double dIp = 0, dIs = 0, dTmp = 0, dTmp1 = 0, dTmp2 = 0;
            bool bIsTestIbiasIdiff = (TestMethod == EDiffTestMethod.Method2);
            oTestIpIs.IsAboveRange = false;

            if (bIsTestIbiasIdiff)
            {
                dIp = dIbias;
                dIs = dIp;

                if (dIbias == 0 || dIdiff == 0)
                {
                    dTmp = -1;
                }
                else
                {
                    // The same cosine as the ABC case with Ip = Is = Ibias. For example, Idiff
                    // equal to Ibias gives −0.5, which is 120°.
                    dTmp = ((Math.Pow(dIdiff, 2) / Math.Pow(dIbias, 2)) - 2) / 2;
                }
                if (dTmp > 1)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                dTmp1 = Math.Acos(dTmp);
                dTmp2 = Math.Sqrt(Math.Pow(dIp + dIs * Math.Cos(dTmp1), 2) + Math.Pow(dIs * Math.Sin(dTmp1), 2));

                oTestIpIs.Is.Angle = dTmp1 * 180.0 / Math.PI;
            }
            else
            {
                dIp = dIbias;
                dIs = dIp - dIdiff;

                if (dIs < 0)
                {
                    oTestIpIs.IsAboveRange = true;
                }

                oTestIpIs.Is.Angle = 0;

                if (dIs >= 0)
                {
                    oTestIpIs.Is.Angle = 180;
                }
            }
            oTestIpIs.Ip.Magnitude = dIp;
            oTestIpIs.Is.Magnitude = dIs;
            oTestIpIs.Ip.Angle = 0;
            return oTestIpIs;

        }

        /// <summary>
        /// Inverts Ibias = min(|Ip|, |Is|). In Method2 both magnitudes equal Ibias. Otherwise Is =
        /// Ibias and Ip = Ibias + Idiff; for example, Ibias 1 and Idiff 0.4 give Ip 1.4 and Is 1.
        /// </summary>
        private TestIpIs GetTestCurrentMinAbsIpIs(double dIbias, double dIdiff)
        {
            TestIpIs oTestIpIs = new TestIpIs();

            double dIp = 0, dIs = 0, dTmp = 0, dTmp1 = 0, dTmp2 = 0;
            bool bIsTestIbiasIdiff = (TestMethod == EDiffTestMethod.Method2);
            oTestIpIs.IsAboveRange = false;

            if (bIsTestIbiasIdiff)
            {
                dIs = dIbias;
                dIp = dIs;

                if (dIbias == 0 || dIdiff == 0)
                {
                    dTmp = -1;
                }
                else
                {
                    dTmp = ((Math.Pow(dIdiff, 2) / Math.Pow(dIbias, 2)) - 2) / 2;
                }
                if (dTmp > 1)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                dTmp1 = Math.Acos(dTmp);
                dTmp2 = Math.Sqrt(Math.Pow(dIp + dIs * Math.Cos(dTmp1), 2) + Math.Pow(dIs * Math.Sin(dTmp1), 2));

                oTestIpIs.Is.Angle = dTmp1 * 180.0 / Math.PI; 
            }
            else
            {
                dIp = dIbias + dIdiff;
                dIs = dIbias;

                // Is equals Ibias here, so it is only negative for a negative bias input.
                if (dIs < 0)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                oTestIpIs.Is.Angle = 180;
            }
            oTestIpIs.Ip.Magnitude = dIp;
            oTestIpIs.Is.Magnitude = dIs;
            oTestIpIs.Ip.Angle = 0;
            return oTestIpIs;

        }

        /// <summary>
        /// Inverts Ibias = sqrt(|Ip·Is|). In Method2 the equal magnitudes and the angle come from a
        /// closed form. Otherwise the quadratic Ip² − Idiff·Ip − Ibias² = 0 is solved with Is = Ip
        /// − Idiff in antiphase.
        /// </summary>
        private TestIpIs GetTestCurrentSqrtIpIsCosA(double dIbias, double dIdiff)
        {
            TestIpIs oTestIpIs = new TestIpIs();

            double dIp = 0, dIs = 0, dTmp1 = 0, dTmp2 = 0;
            bool bIsTestIbiasIdiff = (TestMethod == EDiffTestMethod.Method2);
            oTestIpIs.IsAboveRange = false;

            if (bIsTestIbiasIdiff)
            {
                // Both inputs zero set the cosine to 0, which gives 90 degrees. That avoids
                // dividing by zero further down.
                if ((Math.Pow(dIbias, 2) + Math.Pow(dIdiff, 2)) == 0)
                {
                    dTmp2 = 0;
                }
                else
                {
                    // This cosine always lies between −1 and 0, so the arccosine is always
                    // defined. For example, Ibias 1 and Idiff 2 give −2/6, about 109.5°, with Ip =
                    // Is = sqrt(3) ≈ 1.732, and |Ip + Is∠θ| is 2.
                    dTmp2 = (-2 * Math.Pow(dIbias, 2)) / (Math.Pow(dIdiff, 2) + 2 * Math.Pow(dIbias, 2));
                }
                dTmp1 = Math.Acos(dTmp2);
                dIp = Math.Sqrt((Math.Pow(dIdiff, 2) + 2 * Math.Pow(dIbias, 2)) / 2);
                dIs = dIp;

                oTestIpIs.Is.Angle = dTmp1 * 180.0 / Math.PI;
            }
            else
            {
                // Positive root of the quadratic. For example, Idiff 1.5 and Ibias 1 give Ip =
                // (1.5 + 2.5)/2 = 2 and Is = 0.5, and sqrt(2 · 0.5) = 1.
                dIp = (dIdiff + Math.Sqrt(Math.Pow(dIdiff, 2) + 4 * Math.Pow(dIbias, 2))) / (2);
                dIs = dIp - dIdiff;

                if (dIs < 0)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                oTestIpIs.Is.Angle = 180;
            }
            oTestIpIs.Ip.Magnitude = dIp;
            oTestIpIs.Is.Magnitude = dIs;
            oTestIpIs.Ip.Angle = 0;
            return oTestIpIs;
        }

        /// <summary>
        /// Inverts Ibias = (A·|Ip·Is|)^C. Method2 keeps the magnitudes equal and solves the angle,
        /// using an exponent 1/C rounded to three decimals. Otherwise a quadratic in Ip is solved
        /// with Is = Ip − Idiff.
        /// </summary>
        private TestIpIs GetTestCurrentAIpIsPowerC(double dIbias, double dIdiff, double dConstA, double dConstC)
        {
            TestIpIs oTestIpIs = new TestIpIs();

            double dIp = 0, dIs = 0, dTmp = 0;
            bool bIsTestIbiasIdiff = (TestMethod == EDiffTestMethod.Method2);
            oTestIpIs.IsAboveRange = false;

            if (bIsTestIbiasIdiff)
            {
                if (dIbias > 0)
                {
                    // With k = 1/C, the magnitudes are sqrt(Ibias^k) and the cosine is (A·Idiff² −
                    // 2·Ibias^k)/(2·Ibias^k). For example, A = 1, C = 0.5, Ibias = 2 and Idiff = 2
                    // give (4 − 8)/8 = −0.5, which is 120°, with Ip = Is = 2.
                    dTmp = (dConstA * Math.Pow(dIdiff, 2) - 2 * Math.Pow(dIbias, Math.Round(1 / dConstC,3))) / (2 * Math.Pow(dIbias, Math.Round((1 / dConstC),3)));
                }
                else
                {
                    // A non-positive bias gives cosine 0, which is 90°.
                    dTmp = 0;
                }
                // Out of range in either direction, the point is flagged and the angle of Is is
                // left as it was.
                if (dTmp > 1 || dTmp < -1)
                {
                    oTestIpIs.IsAboveRange = true;
                }
                else
                {
                    oTestIpIs.Is.Angle = Math.Acos(dTmp) * 180.0 / Math.PI;
                }
                dIp = Math.Sqrt(Math.Pow(dIbias, Math.Round((1 / dConstC),3)));
                dIs = dIp;
            }
            else
            {
                // Positive root of A·Ip² − A·Idiff·Ip − Ibias^(1/C) = 0. For example, A = 1, C =
                // 0.5, Ibias = 2 and Idiff = 3 give Ip = (3 + 5)/2 = 4 and Is = 1, and sqrt(4) =
                // 2.
                dIp = (dConstA * dIdiff + Math.Sqrt(Math.Pow(dConstA * dIdiff, 2) + 4 * dConstA * (Math.Pow(dIbias, (1 / dConstC))))) / (2 * dConstA);
                dIs = dIp - dIdiff;

                if (dIs < 0)
                {
                    oTestIpIs.IsAboveRange = true;
                }

                oTestIpIs.Is.Angle = 0;

                if (dIs >= 0)
                {
                    oTestIpIs.Is.Angle = 180;
                }
            }
            oTestIpIs.Ip.Magnitude = dIp;
            oTestIpIs.Is.Magnitude = dIs;
            oTestIpIs.Ip.Angle = 0;
            return oTestIpIs;
        }

        /// <summary>
        /// Turns the bias pair in oDiffCurrent into winding currents with the routine that matches
        /// the equation. It then copies magnitudes, angles, the factor-scaled values and the
        /// crossed values back into oDiffCurrent. An Unknown equation leaves oDiffCurrent
        /// untouched.
        /// </summary>
        private void GetIpIsCurrent(DiffCurrent oDiffCurrent, EDiffPointGrid ePointGrid, EBiasEquation eBiasEquation, double dConstA, double dConstB, double dConstC, double dPrimarySideCorrFactor, double dSecondarySideCorrFactor)
        {
            TestIpIs oTestIpIs = null;

            switch (eBiasEquation)
            {
                case EBiasEquation.AbsIpIsABC:
                case EBiasEquation.PhasorIpIsABC:
                    oTestIpIs = GetTestCurrentAbsIpIsABC(oDiffCurrent.Ibias, oDiffCurrent.Idiff, dConstA, dConstB, dConstC);
                    break;
                case EBiasEquation.MaxIpIs:
                    oTestIpIs = GetTestCurrentMaxAbsIpIs(oDiffCurrent.Ibias, oDiffCurrent.Idiff);
                    break;
                case EBiasEquation.MinIpIs:
                case EBiasEquation.AbsIpIsIdiff2:
                    oTestIpIs = GetTestCurrentMinAbsIpIs(oDiffCurrent.Ibias, oDiffCurrent.Idiff);
                    break;
                case EBiasEquation.SqrtAbstIpIsCosA:
                    oTestIpIs = GetTestCurrentSqrtIpIsCosA(oDiffCurrent.Ibias, oDiffCurrent.Idiff);
                    break;
                case EBiasEquation.AIpIsPowerC:
                    oTestIpIs = GetTestCurrentAIpIsPowerC(oDiffCurrent.Ibias, oDiffCurrent.Idiff, dConstA, dConstC);
                    break;
                case EBiasEquation.Unknown:
                    break;
            }
            // This conversion is for converting winding values to Winding 1.
            if (eBiasEquation != EBiasEquation.Unknown)
            {
                // For winding 2, swap Ip and Is
                if (ePointGrid == EDiffPointGrid.Upper)
                {
                    // Upper-grid points describe winding 2, so the solved pair is swapped before
                    // it is stored.
                    oTestIpIs.Swap();
                }

                oDiffCurrent.Ip = oTestIpIs.Ip.Magnitude;
                oDiffCurrent.Is = oTestIpIs.Is.Magnitude;

                oDiffCurrent.IpPhaseAngle = oTestIpIs.Ip.Angle;
                oDiffCurrent.IsPhaseAngle = oTestIpIs.Is.Angle;

                oDiffCurrent.Ip1 = oTestIpIs.Ip.Magnitude * dPrimarySideCorrFactor;
                oDiffCurrent.Is1 = oTestIpIs.Is.Magnitude * dSecondarySideCorrFactor;
                // The crossed values pair Is with the primary factor and Ip with the secondary
                // one; GetCoordinates plots them for the upper grid and Method4.
                oDiffCurrent.UIp1 = oTestIpIs.Is.Magnitude * dPrimarySideCorrFactor;
                oDiffCurrent.UIs1 = oTestIpIs.Ip.Magnitude * dSecondarySideCorrFactor;
                oDiffCurrent.IsAboveRange = oTestIpIs.IsAboveRange;
            }
        }

        /// <summary>
        /// Calculates Ibias and Idiff as per the equation using Ip and Is values. 
        /// Results are converted based on the correction factors of both the windings and saved as Ip1, Is1, UIp1 and UIs1 values in the instance of DiffCurrent
        /// </summary>
        /// <param name="oDiffCurrent"></param>
        /// <param name="eBiasEquation"></param>
        /// <param name="dConstA"></param>
        /// <param name="dConstB"></param>
        /// <param name="dConstC"></param>
        private void GetIbiasIdiffCurrent(DiffCurrent oDiffCurrent, EBiasEquation eBiasEquation, double dConstA, double dConstB, double dConstC, double dPrimarySideCorrFactor, double dSecondarySideCorrFactor)
        {
            // Applies the bias equation to the magnitudes of Ip and Is; the differential is always
            // |Ip − Is|. For example, ABC with A = B = 1, C = 2, Ip = 2.5 and Is = 1.5 gives Ibias
            // 2 and Idiff 1. An Unknown equation keeps the old bias pair but still fills the
            // factor-scaled fields.
            switch (eBiasEquation)
            {
                case EBiasEquation.AbsIpIsABC:
                case EBiasEquation.PhasorIpIsABC:
                    oDiffCurrent.Ibias = (dConstA * Math.Abs(oDiffCurrent.Ip) + dConstB * Math.Abs(oDiffCurrent.Is)) / dConstC;
                    oDiffCurrent.Idiff = Math.Abs(oDiffCurrent.Ip - oDiffCurrent.Is);
                    break;

                case EBiasEquation.MaxIpIs:
                    oDiffCurrent.Ibias = (Math.Abs(oDiffCurrent.Ip) > Math.Abs(oDiffCurrent.Is)) ? Math.Abs(oDiffCurrent.Ip) : Math.Abs(oDiffCurrent.Is);
                    oDiffCurrent.Idiff = Math.Abs(oDiffCurrent.Ip - oDiffCurrent.Is);
                    break;

                case EBiasEquation.MinIpIs:
                case EBiasEquation.AbsIpIsIdiff2:
                    oDiffCurrent.Ibias = (Math.Abs(oDiffCurrent.Ip) > Math.Abs(oDiffCurrent.Is)) ? Math.Abs(oDiffCurrent.Is) : Math.Abs(oDiffCurrent.Ip);
                    oDiffCurrent.Idiff = Math.Abs(oDiffCurrent.Ip - oDiffCurrent.Is);
                    break;

                case EBiasEquation.SqrtAbstIpIsCosA:
                    // For equal in-phase magnitudes this is sqrt(|Ip·Is|).
                    oDiffCurrent.Ibias = Math.Sqrt(Math.Abs(oDiffCurrent.Ip * oDiffCurrent.Is));
                    oDiffCurrent.Idiff = Math.Abs(oDiffCurrent.Ip - oDiffCurrent.Is);
                    break;

                case EBiasEquation.AIpIsPowerC:
                    oDiffCurrent.Ibias = Math.Pow(dConstA * Math.Abs(oDiffCurrent.Ip * oDiffCurrent.Is), dConstC);
                    oDiffCurrent.Idiff = Math.Abs(oDiffCurrent.Ip - oDiffCurrent.Is);
                    break;

                case EBiasEquation.Unknown:
                    break;
            }

            oDiffCurrent.Ip1 = oDiffCurrent.Ip * dPrimarySideCorrFactor;
            oDiffCurrent.Is1 = oDiffCurrent.Is * dSecondarySideCorrFactor;
            oDiffCurrent.UIp1 = oDiffCurrent.Is * dPrimarySideCorrFactor;
            oDiffCurrent.UIs1 = oDiffCurrent.Ip * dSecondarySideCorrFactor;
        }

        /// <summary>
        /// Returns a search range [0, value] for the Ip/Is methods, capped so the injected current
        /// stays within both the configured maximum and the source range. The upper grid is checked
        /// against the primary side and the lower grid against the secondary side.
        /// </summary>
        protected double[] GetMinMaxIpOrIs(double dIpOrIs, EDiffPointGrid ePointGrid)
        {
            double[] dTestCurrent = new double[2];
            double dMaxAllowedCurrent;
            double dMaxTestCurrent = GetMaximumAllowedCurrent();

            if (ePointGrid == EDiffPointGrid.Upper)
            {
                dMaxAllowedCurrent = MaxTestCurrentIn.CurrentValue * PrimarySideCompSetting.WindingCurrent;
                dMaxAllowedCurrent = (dMaxAllowedCurrent <= dMaxTestCurrent) ? dMaxAllowedCurrent : dMaxTestCurrent;
                dTestCurrent[0] = 0;
                dTestCurrent[1] = dIpOrIs;

                // Caps at the allowed current. For example, a limit of 10 multiples at 5 A gives
                // 50 A, which the 30 A source range cuts to 30 A. A value of 20 with factor 0.5
                // and winding 5 needs 50 A, so it is capped at 30/(0.5 · 5) = 12.
                if (dIpOrIs * PrimarySideCompSetting.CorrectionFactor * PrimarySideCompSetting.WindingCurrent > dMaxAllowedCurrent)
                {
                    dTestCurrent[1] = dMaxAllowedCurrent / (PrimarySideCompSetting.CorrectionFactor * PrimarySideCompSetting.WindingCurrent);
                }
            }
            else
            {
                dMaxAllowedCurrent = MaxTestCurrentIn.CurrentValue * m_oSecondarySideCompSetting.WindingCurrent;
                dMaxAllowedCurrent = (dMaxAllowedCurrent <= dMaxTestCurrent) ? dMaxAllowedCurrent : dMaxTestCurrent;
                dTestCurrent[0] = 0;
                dTestCurrent[1] = dIpOrIs;
                if (dIpOrIs * m_oSecondarySideCompSetting.CorrectionFactor * m_oSecondarySideCompSetting.WindingCurrent > dMaxAllowedCurrent)
                {
                    dTestCurrent[1] = dMaxAllowedCurrent / (m_oSecondarySideCompSetting.CorrectionFactor * m_oSecondarySideCompSetting.WindingCurrent);
                }
            }

            return dTestCurrent;
        }

        /// <summary>
        /// Writes the two current sources and the optional voltage for a single-phase relay. Ip and
        /// Is are turned into amperes as value × correction factor × nominal current; for example,
        /// Ip 2 with factor 0.5 and nominal 5 gives 5 A. The returned array holds two zero vectors
        /// and carries no phasors.
        /// </summary>
        private DoubleVector[] SetSinglePhaseSourceValues(DiffCurrent oDiffCurrent)
        {
            DoubleVector[] dPhaseAngles = new DoubleVector[2];
            double dPrefaultVoltage = ((FormulaHolder<double>)this.PrefaultVoltagePhN).CurrentValue;
            double dIp, dIs;

            IntilizeDoubleVectorArray(dPhaseAngles);

            dIp = (oDiffCurrent.Ip) * this.PrimarySideCompSetting.CorrectionFactor * this.PrimarySideCompSetting.NominalCurrent;
            dIs = (oDiffCurrent.Is) * this.m_oSecondarySideCompSetting.CorrectionFactor * this.m_oSecondarySideCompSetting.NominalCurrent;

            ClearSourceValues();
            PrefaultValues[0].Voltage.Magnitude = FaultValues[0].Voltage.Magnitude = UseVoltage ? dPrefaultVoltage : 0.0;
            PrefaultValues[0].Voltage.Angle = FaultValues[0].Voltage.Angle = 0.0;

            for (int ix = 0; ix < 2; ix++)
            {
                // Prefault: primary load on source 0 at 0° and secondary load on source 1 at 180°.
                PrefaultValues[ix].Current.Magnitude = (ix == 1) ? this.m_oPrefaultLoadCurrent.Is1PrefaultCurrent : this.m_oPrefaultLoadCurrent.Ip1PrefaultCurrent;
                PrefaultValues[ix].Current.Angle = (ix == 1) ? 180 : 0;
            }

            for (int ix = 0; ix < 2; ix++)
            {
                FaultValues[ix].Current.Magnitude = (ix == 1) ? dIs : dIp;
                // In Method2 the secondary fault current uses the solved angle of Is; every other
                // method injects it at 180°.
                FaultValues[ix].Current.Angle = (ix == 0) ? oDiffCurrent.IpPhaseAngle : ((TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle : 180);
            }
            return dPhaseAngles;
        }

        /// <summary>
        /// Writes three voltages and six currents for a three-phase relay. Indices 0 to 2 are
        /// primary phases A, B, C and indices 3 to 5 are secondary. Prefault angles add each
        /// winding's phase shift, and the secondary winding gets a further 180°. Fault magnitudes
        /// are scaled by nominal current, since the correction factors were already applied.
        /// </summary>
        private void SetThreePhaseSourceValues(DoubleVector[] oThreePhaseCurrent, EFaultType eFaultType)
        {
            double dPrefaultVoltage = ((FormulaHolder<double>)this.PrefaultVoltagePhN).CurrentValue;
            double dPhaseShift = 0.0;

            for (int ix = 0; ix < oThreePhaseCurrent.Length; ix++)
            {
                // Near-zero magnitudes below 0.0005 get angle 0 in the caller's array, so
                // insignificant phasors do not carry stray angles.
                if (oThreePhaseCurrent[ix].Magnitude < 0.0005)
                {
                    oThreePhaseCurrent[ix].Angle = 0.0;
                }
            }

            ClearSourceValues();

            for (int ix = 0; ix < 3; ix++)
            {
                PrefaultValues[ix].Voltage.Magnitude = FaultValues[ix].Voltage.Magnitude = UseVoltage ? dPrefaultVoltage : 0.0;
                // Voltages are a balanced set at 0°, 240° and 120°.
                PrefaultValues[ix].Voltage.Angle = FaultValues[ix].Voltage.Angle = (ix == 0 ? 0.0 : (ix == 1 ? 240.0 : 120.0));
            }

            for (int ix = 0; ix < 6; ix++)
            {
                dPhaseShift = (ix > 2) ? (180 + m_oSecondarySideCompSetting.PhaseShift) : PrimarySideCompSetting.PhaseShift;
                // Each winding uses its own prefault magnitude.
                PrefaultValues[ix].Current.Magnitude = (ix > 2) ? this.m_oPrefaultLoadCurrent.Is1PrefaultCurrent : this.m_oPrefaultLoadCurrent.Ip1PrefaultCurrent;
                // For example, a secondary shift of 150 plus 180 gives 330, which normalizes to
                // −30. Adding 120 gives 90, and adding 240 gives 210, which normalizes to −150.
                dPhaseShift = NormalizeAngleTo180(dPhaseShift);
                double dAtoBPhase = NormalizeAngleTo180(dPhaseShift + 120);
                double dAtoCPhase = NormalizeAngleTo180(dPhaseShift + 240);

                switch (eFaultType)
                {
                    case EFaultType.PhaseA:
                    case EFaultType.ThreePhase:
                        // For PhaseA and ThreePhase, phase A carries the shift, B the shift + 240
                        // and C the shift + 120. PhaseB and PhaseC rotate the same three angles so
                        // the faulted phase carries the shift.
                        PrefaultValues[ix].Current.Angle = (ix == 0 || ix == 3) ? dPhaseShift : ((ix == 1 || ix == 4) ? dAtoCPhase : dAtoBPhase);
                        break;
                    case EFaultType.PhaseB:
                        PrefaultValues[ix].Current.Angle = (ix == 0 || ix == 3) ? dAtoBPhase : ((ix == 1 || ix == 4) ? dPhaseShift : dAtoCPhase);
                        break;
                    case EFaultType.PhaseC:
                        PrefaultValues[ix].Current.Angle = (ix == 0 || ix == 3) ? dAtoCPhase : ((ix == 1 || ix == 4) ? dAtoBPhase : dPhaseShift);
                        break;
                }
            }

            for (int ix = 0; ix < 6; ix++)
            {
                // Choosing multiplier based on which winding (primary or secondary) has current.
                double dMultiplier = (ix < 3) ? PrimarySideCompSetting.NominalCurrent : m_oSecondarySideCompSetting.NominalCurrent;
                FaultValues[ix].Current.Magnitude = oThreePhaseCurrent[ix].Magnitude * dMultiplier;
                FaultValues[ix].Current.Angle = oThreePhaseCurrent[ix].Angle;
            }
        }

        /// <summary>
        /// Distributes the winding currents Ip and Is over six phase currents, 0 to 2 primary and 3
        /// to 5 secondary, as multiples with correction factors applied. The vector-group shifts
        /// select the phase, and the fault type remaps the result. A ThreePhase fault is treated as
        /// YyYy with zero shifts, and the balanced set is built at the end.
        /// </summary>
        private DoubleVector[] CalculateThreePhaseCurrentAndAngle(DiffCurrent oDiffCurrent, EFaultType eFaultType)
        {
            DoubleVector[] dVBase = new DoubleVector[3];
            DoubleVector[] dIBase = new DoubleVector[3];
            DoubleVector[] dPrimIp = new DoubleVector[3];
            DoubleVector[] dSecIs = new DoubleVector[3];
            DoubleVector[] dOutPut = new DoubleVector[6];
            DoubleVector[] dOutPutNoFault = new DoubleVector[6];
            double[] dPhaseAngles = new double[3];
            double[] dPhaseShift = new double[3];
            string sPhaseCompensation = PrimarySideCompSetting.VectorGroup + m_oSecondarySideCompSetting.VectorGroup;
            int iPriVectorGroup = PrimarySideCompSetting.PhaseShift;
            int iSecnVectorGroup = m_oSecondarySideCompSetting.PhaseShift;
            double dOneThird = 0.333333;

            IntilizeDoubleVectorArray(dVBase);
            IntilizeDoubleVectorArray(dIBase);
            IntilizeDoubleVectorArray(dPrimIp); // reset
            IntilizeDoubleVectorArray(dSecIs);  // reset
            IntilizeDoubleVectorArray(dOutPut); // reset
            IntilizeDoubleVectorArray(dOutPutNoFault);  // reset

            if ((eFaultType == EFaultType.ThreePhase))
            {
                sPhaseCompensation = "YyYy";
                iPriVectorGroup = 0;
                iSecnVectorGroup = 0;
            }

            // Main Logic
            if (sPhaseCompensation == "YyYy")
            {
                // YyYy: the whole primary current goes into one phase chosen by the shift, turned
                // 180° for the odd multiples of 60. For example, a shift of 120 puts it in phase
                // index 1 at 0°.
                switch (iPriVectorGroup)
                {
                    case 0:
                        dOutPut[0].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        break;
                    case 60:
                        dOutPut[2].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        dOutPut[2].Angle = 180;
                        break;
                    case 120:
                        dOutPut[1].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        break;
                    case 180:
                        dOutPut[0].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        dOutPut[0].Angle = 180;
                        break;
                    case 240:
                        dOutPut[2].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        break;
                    case 300:
                        dOutPut[1].Magnitude = (oDiffCurrent.Ip) * PrimarySideCompSetting.CorrectionFactor;
                        dOutPut[1].Angle = 180;
                        break;
                }

                // The secondary follows the same phase pattern. Outside Method2 it sits opposite
                // the primary, at 180° or 0° for the turned shifts; in Method2 it uses the solved
                // angle, plus 180 for the turned shifts.
                switch (iSecnVectorGroup)
                {
                    case 0:
                        dOutPut[3].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[3].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle : 180;
                        break;
                    case 60:
                        dOutPut[5].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[5].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle + 180 : 0;
                        break;
                    case 120:
                        dOutPut[4].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[4].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle : 180;
                        break;
                    case 180:
                        dOutPut[3].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[3].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle + 180 : 0;
                        break;
                    case 240:
                        dOutPut[5].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[5].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle : 180;
                        break;
                    case 300:
                        dOutPut[4].Magnitude = (oDiffCurrent.Is) * m_oSecondarySideCompSetting.CorrectionFactor;
                        dOutPut[4].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle + 180 : 0;
                        break;
                }
            }
            else
            {
                // Other vector groups: Ip and Is are injected into two phases with opposite angles
                // and the third phase is left empty.
                dPrimIp[0].Magnitude = oDiffCurrent.Ip;
                dPrimIp[1].Magnitude = dPrimIp[0].Magnitude;
                dPrimIp[2].Magnitude = 0;
                dPrimIp[0].Angle = 0;
                dPrimIp[1].Angle = 180;
                dPrimIp[2].Angle = 0;

                dSecIs[0].Magnitude = oDiffCurrent.Is;
                dSecIs[1].Magnitude = dSecIs[0].Magnitude;
                dSecIs[2].Magnitude = 0;
                dSecIs[0].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle : 180;
                dSecIs[1].Angle = (TestMethod == EDiffTestMethod.Method2) ? oDiffCurrent.IsPhaseAngle + 180 : 360;
                dSecIs[2].Angle = 0;

                //Finding the V and I bases
                dVBase[0] = FindMagnitudeAndAngle(dPrimIp, dPhaseAngles, dPhaseShift, dOneThird);
                dIBase[0] = FindMagnitudeAndAngle(dSecIs, dPhaseAngles, dPhaseShift, dOneThird);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 120;
                dPhaseAngles[2] = 240;
                // The extra angles 0, 120 and 240, and then 0, 240 and 120, rotate phases B and C
                // as in symmetrical-component sums. Each result is again scaled by one third.
                dVBase[1] = FindMagnitudeAndAngle(dPrimIp, dPhaseAngles, dPhaseShift, dOneThird);
                dIBase[1] = FindMagnitudeAndAngle(dSecIs, dPhaseAngles, dPhaseShift, dOneThird);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 240;
                dPhaseAngles[2] = 120;
                dVBase[2] = FindMagnitudeAndAngle(dPrimIp, dPhaseAngles, dPhaseShift, dOneThird);
                dIBase[2] = FindMagnitudeAndAngle(dSecIs, dPhaseAngles, dPhaseShift, dOneThird);

                // Converting to output values
                dPhaseShift[0] = 0;
                // When recombining, the second base is turned by +shift and the third by −shift.
                // Each output phase is then the rotated sum times the winding's correction factor.
                dPhaseShift[1] = Convert.ToDouble(iPriVectorGroup);
                dPhaseShift[2] = -Convert.ToDouble(iPriVectorGroup);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 0;
                dPhaseAngles[2] = 0;
                dOutPut[0] = FindMagnitudeAndAngle(dVBase, dPhaseAngles, dPhaseShift, PrimarySideCompSetting.CorrectionFactor);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 240;
                dPhaseAngles[2] = 120;
                dOutPut[1] = FindMagnitudeAndAngle(dVBase, dPhaseAngles, dPhaseShift, PrimarySideCompSetting.CorrectionFactor);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 120;
                dPhaseAngles[2] = 240;
                dOutPut[2] = FindMagnitudeAndAngle(dVBase, dPhaseAngles, dPhaseShift, PrimarySideCompSetting.CorrectionFactor);

                dPhaseShift[0] = 0;
                dPhaseShift[1] = Convert.ToDouble(iSecnVectorGroup);
                dPhaseShift[2] = -Convert.ToDouble(iSecnVectorGroup);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 0;
                dPhaseAngles[2] = 0;
                dOutPut[3] = FindMagnitudeAndAngle(dIBase, dPhaseAngles, dPhaseShift, m_oSecondarySideCompSetting.CorrectionFactor);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 240;
                dPhaseAngles[2] = 120;
                dOutPut[4] = FindMagnitudeAndAngle(dIBase, dPhaseAngles, dPhaseShift, m_oSecondarySideCompSetting.CorrectionFactor);

                dPhaseAngles[0] = 0;
                dPhaseAngles[1] = 120;
                dPhaseAngles[2] = 240;
                dOutPut[5] = FindMagnitudeAndAngle(dIBase, dPhaseAngles, dPhaseShift, m_oSecondarySideCompSetting.CorrectionFactor);
            }
            //Core fault types
            int ixPhase = 0;

            //reseting some value that will be put back later in the correct place
            if (eFaultType != EFaultType.PhaseA)
            {
                for (int ix = 0; ix < dOutPut.Length; ix++)
                {
                    dOutPutNoFault[ix].Magnitude = dOutPut[ix].Magnitude;
                    dOutPutNoFault[ix].Angle = dOutPut[ix].Angle;
                    dOutPut[ix].Magnitude = 0;
                    dOutPut[ix].Angle = 0;
                }
            }
            switch (eFaultType)
            {
                case EFaultType.PhaseB:
                    for (int ix = 0; ix < 3; ix++)
                    {
                        // PhaseB: what was computed for phase A moves to B, B moves to C and C
                        // moves to A, and the same for the secondary indices.
                        ixPhase = ((ix == 1) ? 0 : ((ix == 0) ? 2 : 1));
                        dOutPut[ix] = dOutPutNoFault[ixPhase];
                    }
                    for (int ix = 3; ix < dOutPut.Length; ix++)
                    {
                        ixPhase = ((ix == 4) ? 3 : ((ix == 3) ? 5 : 4));
                        dOutPut[ix] = dOutPutNoFault[ixPhase];
                    }
                    break;
                case EFaultType.PhaseC:
                    for (int ix = 0; ix < 3; ix++)
                    {
                        // PhaseC: phase A moves to C, B to A and C to B.
                        ixPhase = ((ix == 1) ? 2 : ((ix == 0) ? 1 : 0));
                        dOutPut[ix] = dOutPutNoFault[ixPhase];
                    }
                    for (int ix = 3; ix < dOutPut.Length; ix++)
                    {
                        ixPhase = ((ix == 4) ? 5 : ((ix == 3) ? 4 : 3));
                        dOutPut[ix] = dOutPutNoFault[ixPhase];
                    }
                    break;
                case EFaultType.ThreePhase:
                    {
                        for (int ix = 0; ix < 3; ix++)
                        {
                            // ThreePhase builds a balanced primary set from phase A's magnitude at
                            // 0°, −120° and 120°.
                            dOutPut[ix].Magnitude = dOutPutNoFault[0].Magnitude;
                            dOutPut[ix].Angle = 0;
                            if (ix > 0)
                            {
                                dOutPut[ix].Angle = ((ix == 1) ? -120 : 120);
                            }
                        }
                        for (int ix = 3; ix < dOutPut.Length; ix++)
                        {
                            // Secondary angles are phase A's secondary angle plus the difference
                            // of the two winding shifts, then ±120. For example, zero shifts and
                            // an angle of 180 give 180, 60 and −60.
                            double dAngle = (m_oSecondarySideCompSetting.PhaseShift - PrimarySideCompSetting.PhaseShift + (dOutPutNoFault[3].Angle));
                            dOutPut[ix].Magnitude = dOutPutNoFault[3].Magnitude;
                            if (ix > 3)
                            {
                                dAngle = (ix == 4) ? dAngle - 120 : dAngle + 120;
                            }
                            dOutPut[ix].Angle = NormalizeAngleTo180(dAngle);
                        }
                        break;
                    }
            }
            return dOutPut;
        }

        /// <summary>
        /// Sums the phasors, each turned by its shift, its own angle and an extra angle, and scales
        /// the magnitude by the multiplier. The angle comes from Atan2, in degrees from −180 to
        /// 180.
        /// </summary>
        private DoubleVector FindMagnitudeAndAngle(DoubleVector[] oVector, double[] dPhaseAngle, double[] dPhaseShift, double dMultiplier)
        {
            double dBase = 0;
            double dTBase = 0;
            DoubleVector oReturnValue = new DoubleVector();

            for (int i = 0; i < oVector.Length; i++)
            {
                dBase += oVector[i].Magnitude * Math.Cos(((dPhaseShift[i] + oVector[i].Angle + dPhaseAngle[i]) * Math.PI) / 180);
                dTBase += oVector[i].Magnitude * Math.Sin(((dPhaseShift[i] + oVector[i].Angle + dPhaseAngle[i]) * Math.PI) / 180);
            }
            oReturnValue.Magnitude = dMultiplier * Math.Sqrt(Math.Pow(dBase, 2) + Math.Pow(dTBase, 2));
            oReturnValue.Angle = (Math.Atan2(dTBase, dBase) * 180) / Math.PI;
            return oReturnValue;
        }

        /// <summary>
        /// Returns the phasor sum of the two inputs. GetPhasorValues passes Is at 180°, so the sum
        /// equals Ip minus Is.
        /// </summary>
        private DoubleVector VectorSubstract(double dMagnitude1, double dAngle1, double dMagnitude2, double dAngle2)
        {
            double dBase = 0;
            double dTBase = 0;
            DoubleVector oReturnValue = new DoubleVector();

            dBase = dMagnitude1 * Math.Cos((dAngle1 * Math.PI) / 180) + dMagnitude2 * Math.Cos((dAngle2 * Math.PI) / 180);
            dTBase = dMagnitude1 * Math.Sin((dAngle1 * Math.PI) / 180) + dMagnitude2 * Math.Sin((dAngle2 * Math.PI) / 180);
            oReturnValue.Magnitude = Math.Sqrt(Math.Pow(dBase, 2) + Math.Pow(dTBase, 2));
            oReturnValue.Angle = (Math.Atan2(dTBase, dBase) * 180) / Math.PI;

            return oReturnValue;
        }

        /// <summary>
        /// Returns the [min, max] search current for one point. The parameter ePointGrid carries
        /// the fault type and ePlotType the point grid. A max of −1 tells the caller to search
        /// again.
        /// </summary>
        protected double[] GetMinMaxSearchCurrent(double dIbias, double dSearchCurrent, EBiasEquation eBiasEquation, EFaultType ePointGrid, EDiffPointGrid ePlotType)
        {
            double[] dTestCurrent = new double[2];

            if (m_oDiffFunction.NumberOfPhases == EPhases.SinglePhase)
            {
                dTestCurrent = GetSinglePhaseMinMaxSearchCurrent(dIbias, dSearchCurrent, eBiasEquation, ePlotType);
            }
            else
            {
                dTestCurrent = GetThreePhaseMinMaxSearchCurrent(dIbias, dSearchCurrent, eBiasEquation, ePointGrid, ePlotType);
            }

            return dTestCurrent;
        }

        /// <summary>
        /// Three-phase search bounds. Each candidate pair is spread over six phases with
        /// CalculateThreePhaseCurrentAndAngle, and its largest phase magnitude is compared against
        /// MaxTestCurrentIn. When that limit is exceeded, linear interpolation finds the Idiff at
        /// which the largest phase just meets it.
        /// </summary>
        private double[] GetThreePhaseMinMaxSearchCurrent(double dIbias, double dSearchCurrent, EBiasEquation eBiasEquation, EFaultType ePointGrid, EDiffPointGrid ePlotType)
        {
            DiffCurrent oDiffCurrent = new DiffCurrent();
            double[] dTestCurrent = new double[2];
            double[] dPosNegPhaseCurrent = new double[2];
            double dMaxTestCurrent = 0.0;
            double dMaxSearchCurrent = 0.0;
            TestIpIs oTestIpIs = null;
            DoubleVector[] oThreePhaseCurrent = null;
            double dPosCurrent = 0.0;


            dMaxTestCurrent = MaxTestCurrentIn.CurrentValue;
            dMaxSearchCurrent = MaxTestCurrentIn.CurrentValue;
            

            switch (eBiasEquation)
            {
                case EBiasEquation.AbsIpIsABC:
                case EBiasEquation.PhasorIpIsABC:
                    if (TestMethod == EDiffTestMethod.Method1)
                    {
                        // The Idiff at which Is drops to zero for ABC. For example, A = B = 1, C =
                        // 2 and Ibias = 1 give 2, and inversion gives Ip = 2 and Is = 0.
                        dPosCurrent = m_oDiffFunction.ConstantC.CurrentValue * dIbias / m_oDiffFunction.ConstantA.CurrentValue;
                        oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                        // Only Ip is set here and Is is still 0, so the phase magnitudes reflect
                        // the primary side alone.
                        oDiffCurrent.Ip = oTestIpIs.Ip.Magnitude;
                        oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);

                        if (oThreePhaseCurrent[0].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[1].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[2].Magnitude <= dMaxTestCurrent)
                        {
                            dTestCurrent[1] = dPosCurrent;
                        }
                        else
                        {
                            dPosNegPhaseCurrent[0] = (oThreePhaseCurrent[0].Magnitude < oThreePhaseCurrent[1].Magnitude) ? oThreePhaseCurrent[1].Magnitude : oThreePhaseCurrent[0].Magnitude;
                            dPosNegPhaseCurrent[0] = (dPosNegPhaseCurrent[0] < oThreePhaseCurrent[2].Magnitude) ? oThreePhaseCurrent[2].Magnitude : dPosNegPhaseCurrent[0];

                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.0, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            oDiffCurrent.Ip = oTestIpIs.Ip.Magnitude;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                            dPosNegPhaseCurrent[1] = (oThreePhaseCurrent[0].Magnitude < oThreePhaseCurrent[1].Magnitude) ? oThreePhaseCurrent[1].Magnitude : oThreePhaseCurrent[0].Magnitude;
                            dPosNegPhaseCurrent[1] = (dPosNegPhaseCurrent[1] < oThreePhaseCurrent[2].Magnitude) ? oThreePhaseCurrent[2].Magnitude : dPosNegPhaseCurrent[1];

                            // Interpolates between Idiff = dPosCurrent and Idiff = 0 for the value
                            // at which the largest primary phase equals the limit.
                            dTestCurrent[1] = Interpolation(dPosCurrent, 0.0, dPosNegPhaseCurrent[0], dPosNegPhaseCurrent[1], dMaxTestCurrent);
                        }
                        oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.0, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                        // Now Is is set while Ip keeps its last value from above; the lower bound
                        // is checked on the secondary phases.
                        oDiffCurrent.Is = oTestIpIs.Is.Magnitude;
                        oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);

                        if (oThreePhaseCurrent[3].Magnitude <= dMaxSearchCurrent &&
                            oThreePhaseCurrent[4].Magnitude <= dMaxSearchCurrent &&
                            oThreePhaseCurrent[5].Magnitude <= dMaxSearchCurrent)
                        {
                            dTestCurrent[0] = 0;
                        }
                        else
                        {
                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            oDiffCurrent.Is = oTestIpIs.Is.Magnitude;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                            dPosNegPhaseCurrent[0] = (oThreePhaseCurrent[3].Magnitude < oThreePhaseCurrent[4].Magnitude) ? oThreePhaseCurrent[4].Magnitude : oThreePhaseCurrent[3].Magnitude;
                            dPosNegPhaseCurrent[0] = (dPosNegPhaseCurrent[0] < oThreePhaseCurrent[5].Magnitude) ? oThreePhaseCurrent[5].Magnitude : dPosNegPhaseCurrent[0];

                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.5 * dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            oDiffCurrent.Is = oTestIpIs.Is.Magnitude;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                            dPosNegPhaseCurrent[1] = (oThreePhaseCurrent[3].Magnitude < oThreePhaseCurrent[4].Magnitude) ? oThreePhaseCurrent[4].Magnitude : oThreePhaseCurrent[3].Magnitude;
                            dPosNegPhaseCurrent[1] = (dPosNegPhaseCurrent[1] < oThreePhaseCurrent[5].Magnitude) ? oThreePhaseCurrent[5].Magnitude : dPosNegPhaseCurrent[1];

                            // Interpolates between the full and half zero-Is differential for the
                            // value at which the largest secondary phase meets the limit.
                            dTestCurrent[0] = Interpolation(dPosCurrent, 0.5 * dPosCurrent, dPosNegPhaseCurrent[0], dPosNegPhaseCurrent[1], dMaxSearchCurrent);
                        }
                    }
                    else if (TestMethod == EDiffTestMethod.Method2)
                    {
                        dTestCurrent[0] = 0;
                        // Method2 uses a fixed upper bound of Ibias·C/A with a lower bound of 0.
                        dTestCurrent[1] = dIbias * (m_oDiffFunction.ConstantC.CurrentValue / m_oDiffFunction.ConstantA.CurrentValue);
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePlotType);
                    }
                    break;
                case EBiasEquation.MaxIpIs:
                    if (IsTestMethod1Or2)
                    {
                        oDiffCurrent.Ip = dIbias;
                        oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                        if (oThreePhaseCurrent[0].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[1].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[2].Magnitude <= dMaxTestCurrent)
                        {
                            dTestCurrent[1] = dIbias;

                            //For single winding, it's necessary to check the maximum magnitudes from all three given phases.
                            oDiffCurrent.Is = dIbias;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);

                            dPosNegPhaseCurrent[0] = (oThreePhaseCurrent[3].Magnitude < oThreePhaseCurrent[4].Magnitude) ? oThreePhaseCurrent[4].Magnitude : oThreePhaseCurrent[3].Magnitude;
                            dPosNegPhaseCurrent[0] = (dPosNegPhaseCurrent[0] < oThreePhaseCurrent[5].Magnitude) ? oThreePhaseCurrent[5].Magnitude : dPosNegPhaseCurrent[0];

                            // The lower bound comes from interpolating between Ibias and the limit
                            // against the largest secondary phase.
                            dTestCurrent[0] = Interpolation(dIbias, dMaxSearchCurrent, 0.0, dPosNegPhaseCurrent[0], dMaxSearchCurrent);
                        }
                        else
                        {
                            dTestCurrent[0] = 0;
                            dTestCurrent[1] = -1; // Force the search to run again
                        }
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePlotType);
                    }
                    break;
                case EBiasEquation.MinIpIs:
                case EBiasEquation.AbsIpIsIdiff2:
                    if (IsTestMethod1Or2)
                    {
                        dTestCurrent[0] = 0;
                        oDiffCurrent.Ip = dIbias;
                        oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);

                        //For single winding, it's necessary to check the maximum magnitudes from all three given phases.
                        if (oThreePhaseCurrent[0].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[1].Magnitude <= dMaxTestCurrent &&
                            oThreePhaseCurrent[2].Magnitude <= dMaxTestCurrent)
                        {
                            oDiffCurrent.Ip = dIbias;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                            dPosNegPhaseCurrent[0] = (oThreePhaseCurrent[0].Magnitude < oThreePhaseCurrent[1].Magnitude) ? oThreePhaseCurrent[1].Magnitude : oThreePhaseCurrent[0].Magnitude;
                            dPosNegPhaseCurrent[0] = (dPosNegPhaseCurrent[0] < oThreePhaseCurrent[2].Magnitude) ? oThreePhaseCurrent[2].Magnitude : dPosNegPhaseCurrent[0];

                            // A second sample at ten times the search current minus Ibias gives
                            // the slope for interpolating the upper bound.
                            oDiffCurrent.Ip = 10.0 * dSearchCurrent - dIbias;
                            oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, ePointGrid);
                            dPosNegPhaseCurrent[1] = (oThreePhaseCurrent[0].Magnitude < oThreePhaseCurrent[1].Magnitude) ? oThreePhaseCurrent[1].Magnitude : oThreePhaseCurrent[0].Magnitude;
                            dPosNegPhaseCurrent[1] = (dPosNegPhaseCurrent[1] < oThreePhaseCurrent[2].Magnitude) ? oThreePhaseCurrent[2].Magnitude : dPosNegPhaseCurrent[1];

                            dTestCurrent[1] = Interpolation(dIbias, 10.0 * dSearchCurrent, dPosNegPhaseCurrent[0], dPosNegPhaseCurrent[1], dMaxTestCurrent);
                        }
                        else
                        {
                            dTestCurrent[1] = -1; // Force the search to run again
                        }
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePlotType);
                    }
                    break;
                default:
                    // Other equations in Methods 1 and 2 search from 0 up to Ibias.
                    if (IsTestMethod1Or2)
                    {
                        dTestCurrent[0] = 0.0;
                        dTestCurrent[1] = dIbias;
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePlotType);
                    }
                    break;
            }
            return dTestCurrent;
        }

        /// <summary>
        /// Single-phase search bounds. The primary current is Ip times the primary correction
        /// factor and the secondary current is Is times the secondary factor, each compared
        /// directly with MaxTestCurrentIn.
        /// </summary>
        private double[] GetSinglePhaseMinMaxSearchCurrent(double dIbias, double dSearchCurrent, EBiasEquation eBiasEquation, EDiffPointGrid ePointGrid)
        {
            double[] dTestCurrent = new double[2];
            double[] dPosNegPhaseCurrent = new double[2];
            double dMaxTestCurrent = 0.0;
            double dMaxSearchCurrent = 0.0;
            double dPosCurrent = 0.0;

            dMaxTestCurrent = MaxTestCurrentIn.CurrentValue;
            dMaxSearchCurrent = MaxTestCurrentIn.CurrentValue;
            
            switch (eBiasEquation)
            {
                case EBiasEquation.AbsIpIsABC:
                case EBiasEquation.PhasorIpIsABC:
                    if (TestMethod == EDiffTestMethod.Method1)
                    {
                        dPosCurrent = m_oDiffFunction.ConstantC.CurrentValue * dIbias / m_oDiffFunction.ConstantA.CurrentValue;
                        TestIpIs oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                        dPosNegPhaseCurrent[0] = oTestIpIs.Ip.Magnitude * PrimarySideCompSetting.CorrectionFactor;

                        if (dPosNegPhaseCurrent[0] <= dMaxTestCurrent)
                        {
                            dTestCurrent[1] = dPosCurrent;
                        }
                        else
                        {
                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.0, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            dPosNegPhaseCurrent[1] = oTestIpIs.Ip.Magnitude * PrimarySideCompSetting.CorrectionFactor;

                            dTestCurrent[1] = Interpolation(dPosCurrent, 0.0, dPosNegPhaseCurrent[0], dPosNegPhaseCurrent[1], dMaxTestCurrent);
                        }

                        oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.0, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                        dPosNegPhaseCurrent[0] = oTestIpIs.Is.Magnitude * m_oSecondarySideCompSetting.CorrectionFactor;
                        if (dPosNegPhaseCurrent[0] <= dMaxSearchCurrent)
                        {
                            dTestCurrent[0] = 0;
                        }
                        else
                        {
                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            dPosNegPhaseCurrent[0] = oTestIpIs.Is.Magnitude * m_oSecondarySideCompSetting.CorrectionFactor;

                            oTestIpIs = GetTestCurrentAbsIpIsABC(dIbias, 0.5 * dPosCurrent, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue);
                            dPosNegPhaseCurrent[1] = oTestIpIs.Is.Magnitude * m_oSecondarySideCompSetting.CorrectionFactor;

                            dTestCurrent[0] = Interpolation(dPosCurrent, 0.5 * dPosCurrent, dPosNegPhaseCurrent[0], dPosNegPhaseCurrent[1], dMaxSearchCurrent);
                        }
                    }
                    else if (TestMethod == EDiffTestMethod.Method2)
                    {
                        dTestCurrent[0] = 0.0;
                        dTestCurrent[1] = dIbias * (m_oDiffFunction.ConstantC.CurrentValue / m_oDiffFunction.ConstantA.CurrentValue);
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePointGrid);
                    }
                    break;
                case EBiasEquation.MaxIpIs:
                    if (IsTestMethod1Or2)
                    {
                        // MaxIpIs: if Ibias is below the limit divided by the primary factor, the
                        // range is [Ibias − limit/secondary factor, Ibias], with negatives raised
                        // to 0. For example, limit 10, both factors 0.5 and Ibias 5 give [0, 5].
                        if (dIbias < (dMaxTestCurrent / PrimarySideCompSetting.CorrectionFactor))
                        {
                            dTestCurrent[1] = dIbias;
                            dTestCurrent[0] = dIbias - (dMaxTestCurrent / m_oSecondarySideCompSetting.CorrectionFactor);
                            if (dTestCurrent[0] < 0)
                            {
                                dTestCurrent[0] = 0;
                            }
                        }
                        else
                        {
                            dTestCurrent[0] = 0;
                            dTestCurrent[1] = -1; // Force the search to run again
                        }
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePointGrid);
                    }
                    break;
                case EBiasEquation.MinIpIs:
                case EBiasEquation.AbsIpIsIdiff2:
                    if (IsTestMethod1Or2)
                    {
                        // MinIpIs: the upper bound is the limit divided by the primary factor,
                        // minus Ibias. For example, limit 10, factor 0.5 and Ibias 5 give 15.
                        if (dIbias < (dMaxTestCurrent / m_oSecondarySideCompSetting.CorrectionFactor))
                        {
                            dTestCurrent[0] = 0;
                            dTestCurrent[1] = ((dMaxTestCurrent / PrimarySideCompSetting.CorrectionFactor) - dIbias);
                        }
                        else
                        {
                            dTestCurrent[0] = 0;
                            dTestCurrent[1] = -1; // Force the search to run again
                        }
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePointGrid);
                    }
                    break;
                default:
                    if (IsTestMethod1Or2)
                    {
                        dTestCurrent[0] = 0.0;
                        dTestCurrent[1] = dIbias;
                    }
                    else
                    {
                        dTestCurrent = GetMinMaxIpOrIs(dIbias, ePointGrid);
                    }
                    break;
            }
            return dTestCurrent;
        }

        /// <summary>
        /// Reduces an angle to −180..180. The C# remainder keeps the sign, so 330 gives −30, −200
        /// gives 160 and 540 gives 180.
        /// </summary>
        private double NormalizeAngleTo180(double dAngle)
        {
            double dReturn = 0;
            dAngle %= 360;
            if (dAngle > 180)
            {
                dReturn = dAngle - 360;
            }
            else if (dAngle < -180)
            {
                dReturn = dAngle + 360;
            }
            else
            {
                dReturn = dAngle;
            }
            return dReturn;
        }

        /// <summary>
        /// Linear interpolation that returns the x on the line through (dX1, dY1) and (dX2, dY2)
        /// where y equals dY. For example, (0, 0) and (10, 5) at y = 2 give 4. Equal dY1 and dY2
        /// divide by zero.
        /// </summary>
        private double Interpolation(double dX1, double dX2, double dY1, double dY2, double dY)
        {
            double dX;
            dX = ((dY - dY1) / (dY2 - dY1)) * (dX2 - dX1) + dX1;
            return dX;
        }

        /// <summary>
        /// Puts a new zero vector in every slot, replacing any objects the array held before.
        /// </summary>
        private void IntilizeDoubleVectorArray(DoubleVector[] dArray)
        {
            for (int ix = 0; ix < dArray.Length; ix++)
            {
                dArray[ix] = new DoubleVector();
                dArray[ix].Magnitude = 0;
                dArray[ix].Angle = 0;
            }
        }

        protected double GetToleranceValue(Tolerances oTolerance, double dIdiffIpIs, double dCurrentAbsMin)
        {
            // The tolerance must be a TolerancesPercent; any other type makes the cast throw.
            TolerancesPercent oAmpltude = (TolerancesPercent)oTolerance;
            F6tTolerances oTolCalc = new F6tTolerances();

            return oTolCalc.PercentageValue(oAmpltude, dIdiffIpIs, dCurrentAbsMin);
        }

        /// <summary>
        /// Computes the fault source values for one point. A bias-plane pair is inverted to winding
        /// currents; otherwise the pair is taken as Ip/Is, in the order the test method requires.
        /// The single-phase or three-phase builder then writes PrefaultValues and FaultValues.
        /// m_oPrefaultLoadCurrent must already be set.
        /// </summary>
        protected void SetSourceValues(double dIbiasIpIs, double dIdiffIpIs, EBiasEquation eBiasEquation, EDiffPointGrid ePointGrid, EFaultType eFaultType)
        {
            DiffCurrent oDiffCurrent = new DiffCurrent();
            DoubleVector[] oThreePhaseCurrent = null;
            bool bIsAmpEquation = PlotType == EDiffPlot.IbiasVsIdiff;

            if (bIsAmpEquation)
            {
                oDiffCurrent.Ibias = dIbiasIpIs;
                oDiffCurrent.Idiff = dIdiffIpIs;

                // Inversion uses the point grid, so upper-grid pairs come back swapped onto
                // winding 1.
                GetIpIsCurrent(oDiffCurrent, ePointGrid, eBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, m_oPrimarySideCompSetting.CorrectionFactor, m_oSecondarySideCompSetting.CorrectionFactor);
            }

            // Sequence of determined Ip and Is currents are reordered according to the current test method.
            switch (TestMethod)
            {
                case EDiffTestMethod.Method1:
                case EDiffTestMethod.Method2:
                    // In these two test methods, no sequence change happens in the determined Ip and Is.
                    if (!bIsAmpEquation)
                    {
                        oDiffCurrent.Ip = dIbiasIpIs;
                        oDiffCurrent.Is = dIdiffIpIs;
                    }
                    break;
                case EDiffTestMethod.Method3:
                    // In this test method, no sequence change reorder currents happens in the determined Ip and Is.
                    if (!bIsAmpEquation)
                    {
                        oDiffCurrent.Ip = dIbiasIpIs;
                        oDiffCurrent.Is = dIdiffIpIs;
                    }
                    break;
                case EDiffTestMethod.Method4:
                    // Interchange happens with determined Ip and Is.
                    if (!bIsAmpEquation)
                    {
                        oDiffCurrent.Ip = dIdiffIpIs;
                        oDiffCurrent.Is = dIbiasIpIs;
                    }
                    break;
                case EDiffTestMethod.Method5:
                    // Interchange currents happens with determined Ip and Is for the upper grid.
                    if (!bIsAmpEquation)
                    {
                        if (ePointGrid == EDiffPointGrid.Upper)
                        {
                            oDiffCurrent.Ip = dIdiffIpIs;
                            oDiffCurrent.Is = dIbiasIpIs;
                        }
                        else
                        {
                            // The current values are unchanged for the lower grid.
                            oDiffCurrent.Ip = dIbiasIpIs;
                            oDiffCurrent.Is = dIdiffIpIs;
                        }
                    }
                    break;
            }

            // Differential Characteristic is IpVsIs or IbiasVsIdiff, but test point is single phase
            if (m_oDiffFunction.NumberOfPhases == EPhases.SinglePhase)
            {
                oThreePhaseCurrent = SetSinglePhaseSourceValues(oDiffCurrent);
            }
            else //Three phase characteristic
            {
                oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, eFaultType);
                SetThreePhaseSourceValues(oThreePhaseCurrent, eFaultType);
            }
        }

        /// <summary>
        /// Records one measured value as the result of a point. In the bias plane the measured
        /// value is Idiff and the Is actual comes from inversion; in the winding planes the
        /// measured value is the Ip/Is actual and Idiff is computed forward.
        /// </summary>
        protected void ProcessResults(int ixPoint, double dValue, EResultOperation eOperation, EFaultType eFaultType)
        {
            TestPointResult oTestPointResult = GetCurrentResultForPoint(ixPoint, eFaultType);
            F6tResultInfoDifferential oDifferentialResult = new F6tResultInfoDifferential();
            DiffCurrent oDiffCurrent = new DiffCurrent();

            // The bias pair is rebuilt from the point's stored x and the measured value, which
            // gives the actual value in the other plane.
            FillinDiffCurrent(oDiffCurrent, this.PlotType, TestPoints[ixPoint].PointGrid, this.TestPoints[ixPoint].IbiasIpIs.CurrentValue, dValue, this.EnumBiasEquation);

            oDifferentialResult.FaultType = eFaultType;
            oDifferentialResult.IbiasIpIs = this.TestPoints[ixPoint].IbiasIpIs.CurrentValue;
            oDifferentialResult.PointGrid = TestPoints[ixPoint].PointGrid;
            oDifferentialResult.PlotType = this.PlotType;
            oDifferentialResult.Set(eOperation, dValue, this.TestPoints[ixPoint].Expected, this.DisplayErrorAs);

            if (IsDifferentialTime == true)
            {
                oDifferentialResult.IdiffIs = this.TestPoints[ixPoint].IdiffIs.CurrentValue;
                oDifferentialResult.Actual = dValue;
            }
            else
            {
                oDifferentialResult.ActualIdiff = this.PlotType == EDiffPlot.IbiasVsIdiff ? dValue : oDiffCurrent.Idiff;
                oDifferentialResult.ActualIpIs = this.PlotType == EDiffPlot.IbiasVsIdiff ? oDiffCurrent.Is : dValue;
            }
            oTestPointResult.PrimaryResult = oDifferentialResult;
        }
        
        /// <summary>
        /// Inserts a new point and returns the index where it went. When bSorted is set, the search
        /// moves forward from ixTarget to the first point with a larger x or a different grid. For
        /// example, lower points at x 1, 2 and 3 with a new x of 2.5, starting from 0, give index
        /// 2.
        /// </summary>
        protected int CreateTestPoint(double dIbiasIpIs, double dIdiffIpIs, EDiffPointGrid ePointGrid, int ixTarget, bool bSorted)
        {
            if (bSorted)
            {
                for (; ixTarget < TestPoints.Count; ixTarget++)
                {
                    if (TestPoints[ixTarget].IbiasIpIs.CurrentValue > dIbiasIpIs || TestPoints[ixTarget].PointGrid != ePointGrid)
                        break;
                }
            }

            F6tTestPointDifferential testPoint = null;
            if (IsDifferentialTime == true)
            {
                testPoint = new F6tTestPointDifferential(EUnitsType.Primary);
                testPoint.IdiffIs.CurrentValue = dIdiffIpIs;
                testPoint.PointGrid = ePointGrid;
            }
            else
            {
                testPoint = new F6tTestPointDifferential(string.Empty);
            }
            testPoint.TestPointConverter = TestPointConverter;
            testPoint.IbiasIpIs.CurrentValue = dIbiasIpIs;
            testPoint.PointGrid = ePointGrid;
            // Expected value and tolerances are filled before the point enters the collection.
            SetExpMinMax(testPoint, dIbiasIpIs, dIdiffIpIs);
            InsertTestPointAt(testPoint, ixTarget);

            return ixTarget;
        }

        protected abstract void SetExpMinMax(F6tTestPointDifferential oPoint, double dIbiasIpIs, double dIdiffIpIs);

        /// <summary>
        /// Builds tolerances around a differential value. The GG element's tolerance applies at or
        /// above its nonzero threshold; otherwise the G element's applies. The minimum absolute
        /// tolerance is turned into multiples by the secondary nominal current. Without a
        /// differential function it returns null.
        /// </summary>
        protected F6tTolerances GetMinMax(double dIdiffIpIs)
        {
            F6tTolerances oMinMax = null; 
            TolerancesPercent oTol = null;
            if (this.DifferentialFunction == null)
                return oMinMax; 

            double dCurrentAbsMin = ((FormulaHolder<double>)this.DifferentialFunction.AbsMinCurrentTolerance).CurrentValue/SecondarySideCompSetting.NominalCurrent;

            if (IdGGElementInfo != null)
            {
                if ((dIdiffIpIs >= IdGGElementInfo.DiffCurrent.CurrentValue) && (IdGGElementInfo.DiffCurrent.CurrentValue != 0))
                {
                    oTol = IdGGElementInfo.EffectiveAmplitudeTolerances;
                }
                else if (IdGElementInfo != null)
                {
                    oTol = IdGElementInfo.EffectiveAmplitudeTolerances;
                }
            }
            else if (IdGElementInfo != null)
            {
                oTol = IdGElementInfo.EffectiveAmplitudeTolerances;
            }

            oMinMax = new F6tTolerances(oTol, dIdiffIpIs, dCurrentAbsMin, false); 
            return oMinMax;
        }

        protected void BasicUpdateTestPoint(int ixPoint, double dIbisIpIs, double dIdiffIpIs, EDiffPointGrid ePointGrid, bool bIsUpperGrid)
        {
            // In Method5 the x value is overwritten, and its formula cleared, only when the grid
            // being updated differs from the bIsUpperGrid flag.
            if (IsTestMethod5)
            {
                if (bIsUpperGrid && (ePointGrid == EDiffPointGrid.Lower))
                {
                    m_cTestPoints[ixPoint].IbiasIpIs.SetCurrentValueAndClearFormula(dIbisIpIs);
                }
                else if (!bIsUpperGrid && (ePointGrid == EDiffPointGrid.Upper))
                {
                    m_cTestPoints[ixPoint].IbiasIpIs.SetCurrentValueAndClearFormula(dIbisIpIs);
                }
            }
            
            m_cTestPoints[ixPoint].PointGrid = ePointGrid;
            m_cTestPoints[ixPoint].IdiffIs.CurrentValue = dIdiffIpIs;
            SetExpMinMax(m_cTestPoints[ixPoint], dIbisIpIs, dIdiffIpIs);

            // Keeps the saved-formula bookkeeping in step with SaveAndClearFormula. A live formula
            // records the plane and scale it belongs to. A saved formula from another plane is
            // dropped.
            if (m_cTestPoints[ixPoint].IbiasIpIs.HasFormula)
            {
                m_cTestPoints[ixPoint].SavedFormulaPlotType = this.PlotType;
                m_cTestPoints[ixPoint].SavedIbiasIpIsFormula = null;
                m_cTestPoints[ixPoint].SavedFormulaScale = this.Scale;
            }
            else if (m_cTestPoints[ixPoint].SavedFormulaPlotType != this.PlotType && !String.IsNullOrEmpty(m_cTestPoints[ixPoint].SavedIbiasIpIsFormula))
            {
                m_cTestPoints[ixPoint].SavedIbiasIpIsFormula = null;
                m_cTestPoints[ixPoint].SavedFormulaScale = EScale.None;
            }
        }

        /// <summary>
        /// Recomputes the y of each lower-grid point, which are the first entries. The stored x is
        /// multiplied by the primary side current to get back to the current scale, because
        /// UpdateTestPoint divides by it again. For example, a stored 2 at 5 A is looked up at 10 A
        /// and stored back as 2.
        /// </summary>
        protected virtual void UpdateTestPoints()
        {
            int iLowerPointCount = PointCount(EDiffPointGrid.Lower);
            F6tTestPointDifferential oTestPoint;

            for (int ix = 0; ix < iLowerPointCount; ix++)
            {
                oTestPoint = m_cTestPoints[ix];
                UpdateTestPoint(ix, oTestPoint.IbiasIpIs.CurrentValue * this.PrimarySideCurrent, (oTestPoint.PointGrid == EDiffPointGrid.Upper));
            }
        }

		protected override void CreateDefaultConfiguration()
		{
			AutoConfiguration();
		}

        public override InstrumentConfiguration AutoConfiguration()
        {
            MaxVoltageSources = UseVoltage ? (IsSinglephaseRelay ? 1 : 3) : 0;
            MaxCurrentSources = IsSinglephaseRelay ? 2 : 6;

            //Saving the original Configuration
            EInstrumentClass eOriginalClassType = m_oConfig.InstrumentClass;
            // When sampled-value sources are involved, the existing configuration is returned
            // unchanged.
            if (IsSvSourcesOnly == true || HasSVSource == true)
                return m_oConfig;

            ApplyCustomConfiguration(MaxVoltageSources, MaxCurrentSources);
            IsAutoConfiguration = true;
            AutoUpgradeToTransient = true;

            // The custom configuration may change the instrument class, so the saved class is put
            // back.
            m_oConfig.InstrumentClass = eOriginalClassType;
            return m_oConfig;
        }

        public override bool NeedsReconfigureSources()
        {
            // Recomputes the counts SetMaxSources would set; any difference means the sources must
            // be reconfigured.
            int iMaxVoltage = UseVoltage ? (IsSinglephaseRelay ? 1 : 3) : 0;
            int iMaxCurrent = IsSinglephaseRelay ? 2 : 6;

            if (MaxVoltageSources != iMaxVoltage || MaxCurrentSources != iMaxCurrent)
                return true;

            return false;
        }

        #region Test Faults

        public override void SetTestFaultSelectedToRun(EFaultType eFaultType, bool bStatus)
        {
            base.SetTestFaultSelectedToRun(eFaultType, bStatus);

            // A single-phase relay keeps exactly one fault type opposite the rest. Selecting
            // PhaseB deselects A and C, and deselecting it selects the others.
            if (GetRelayType == EPhases.SinglePhase)
            {
                foreach (EFaultType eFaultKey in this.TestFaultTypes)
                {
                    if (eFaultKey == eFaultType)
                        continue;

                    m_cTestFaults.Dictionary[eFaultKey] = !bStatus;
                }
            }
        }

        /// <summary>
        /// The source values of a differential point are set by GetPhasorValues, from the bias and
        /// differential currents; this returns them as they stand.
        /// </summary>
        public override Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
        {
            return Tuple.Create(PrefaultValues, FaultValues);
        }

        /// <summary>
        /// Fills oDifferentialCurrents with Ibias, the Ip − Is phasor, Ip and Is, scaled by the
        /// side currents. The caller's array needs at least four slots, and its slots are replaced.
        /// It returns a copy of the six fault currents. When bIsRunTest is set, the sources are not
        /// recomputed and the copy reflects whatever was last computed.
        /// </summary>
        public DoubleVector[] GetPhasorValues(double dIbaisIpIs, double IdiffIpIs, int ixPoint, DoubleVector[] oDifferentialCurrents, EFaultType eFaultType, bool bIsRunTest)
        {
            DoubleVector[] dreturn = new DoubleVector[6];
            DiffCurrent oDiffCurrent = new DiffCurrent();

            FillinDiffCurrent(oDiffCurrent, this.PlotType, m_cTestPoints[ixPoint].PointGrid, dIbaisIpIs, IdiffIpIs, this.EnumBiasEquation);
            DoubleVector oDiffIp;

            if (!bIsRunTest)
            {
                InitializeSourceValues();

                //Overlay results of current test run that is not recent or is not saved to DB
                if (CurrentTestRun != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult == true)
                {
                    F6tResultInfoDifferential oResultInfo = (F6tResultInfoDifferential)GetResultInfo(ixPoint, eFaultType);
                    if (oResultInfo != null)
                    {
                        // When overlay is on and the point operated in the run, the measured
                        // actual replaces the differential value, so the sources show the
                        // operating point.
                        IdiffIpIs = (oResultInfo.Operation == EResultOperation.Operation) ? oResultInfo.Actual : IdiffIpIs;
                    }
                }

                // The prefault load must be computed before SetSourceValues, since both source
                // builders read it.
                m_oPrefaultLoadCurrent = GetPrefaultLoadCurrent();

                SetSourceValues(dIbaisIpIs, IdiffIpIs, this.EnumBiasEquation, this.TestPoints[ixPoint].PointGrid, eFaultType);
            }

            IntilizeDoubleVectorArray(dreturn);
            IntilizeDoubleVectorArray(oDifferentialCurrents);

            oDifferentialCurrents[0].Magnitude = (oDiffCurrent.Ibias) * PrimarySideCurrent;
            oDifferentialCurrents[0].Angle = 0;

            oDiffCurrent.IsPhaseAngle = 180;   //There is no change done for single phase relay test to support IBias Idiff char, since all other steps uses the 0 or 180 degree for both Ip and Is, so keeping the angle unchanged.

            oDiffIp = VectorSubstract(oDiffCurrent.Ip, oDiffCurrent.IpPhaseAngle, oDiffCurrent.Is, oDiffCurrent.IsPhaseAngle);

            oDifferentialCurrents[1].Magnitude = oDiffIp.Magnitude * SecondarySideCurrent;
            oDifferentialCurrents[1].Angle = oDiffIp.Angle;

            oDifferentialCurrents[2].Magnitude = (oDiffCurrent.Ip) * PrimarySideCurrent;
            oDifferentialCurrents[2].Angle = oDiffCurrent.IpPhaseAngle;
            oDifferentialCurrents[3].Magnitude = (oDiffCurrent.Is) * SecondarySideCurrent;
            oDifferentialCurrents[3].Angle = oDiffCurrent.IsPhaseAngle;

            for (int i = 0; i < 6; i++)
            {
                dreturn[i].Magnitude = m_cFaultValues[i].Current.Magnitude;
                dreturn[i].Angle = m_cFaultValues[i].Current.Angle;
            }

            return dreturn;
        }

        #endregion

        #region Test Parameters

        public void SetDefaultValues()
        {
            // Characteristics without a usable bias plane default to the IpVsIs plane with
            // Method3, and all others to IbiasVsIdiff with Method1; this is the pairing
            // ValidateParameters accepts.
            Scale = EScale.Multiples;
            if (DiffElementType == EDiffElement.None && m_oDiffFunction.IBiasEquation == EBiasEquation.Unknown
                || DiffElementType == EDiffElement.Ip_vs_Is)
            {
                PlotType = EDiffPlot.IpVsIs;
                TestMethod = EDiffTestMethod.Method3;
            }
            else
            {
                PlotType = EDiffPlot.IbiasVsIdiff;
                TestMethod = EDiffTestMethod.Method1;
            }

            // Limits are set before the triggers and the configuration. SetMaxTestCurrent reads
            // the sources and the primary nominal current.
            SetMaxTestCurrent();
            SetDefaultTriggers();
            CreateDefaultConfiguration();
        }

        /// <summary>
        /// Reads the differential value of the characteristic at a bias value. It interpolates on
        /// the segment that contains it, clamps the result to the GG ceiling and the G floor, and
        /// extrapolates the last segment when the bias lies beyond the points. Negative results
        /// become 0.
        /// </summary>
        public double GetIDiffValue(double dIbais)
        {
            int ix = 0;
            double dIdiff = 0.0;
            double dIdGElemTestCurrent;
            double dIdGGElemTestCurrent;
            bool IsfoundLine = false;

            // Thresholds are multiplied by the reference current, and in ampere scale also by the
            // secondary winding current.
            dIdGElemTestCurrent = IdGElementInfo?.DiffCurrent.CurrentValue * this.m_dReferenceCurrent ?? 0;
            dIdGGElemTestCurrent = IdGGElementInfo?.DiffCurrent.CurrentValue * this.m_dReferenceCurrent ?? 0;
            dIdGElemTestCurrent = (Scale == EScale.Ampere) ? dIdGElemTestCurrent * SecondarySideCompSetting.WindingCurrent : dIdGElemTestCurrent;
            dIdGGElemTestCurrent = (Scale == EScale.Ampere) ? dIdGGElemTestCurrent * SecondarySideCompSetting.WindingCurrent : dIdGGElemTestCurrent;

            if (GraphPoints != null)
            {
                for (ix = 1; ix < GraphPoints.Count; ix++)
                {
                    // The first test also catches a bias below the first plot point, as long as it
                    // is at or above the rounded G threshold; interpolation on that segment then
                    // extends it backwards.
                    if ((dIbais >= Math.Round(dIdGElemTestCurrent, 3) && dIbais < GraphPoints[ix - 1].Ibias) || (GraphPoints[ix - 1].Ibias <= dIbais && GraphPoints[ix].Ibias > dIbais))
                    {
                        // Interpolates Idiff against Ibias. For example, points (2, 0.3) and (4,
                        // 1.3) at Ibias 3 give 0.8, and a nonzero GG of 0.6 clamps that to 0.6.
                        dIdiff = Interpolation(GraphPoints[ix - 1].Idiff, GraphPoints[ix].Idiff, GraphPoints[ix - 1].Ibias, GraphPoints[ix].Ibias, dIbais);
                        dIdiff = (dIdiff >= dIdGGElemTestCurrent && dIdGGElemTestCurrent != 0) ? dIdGGElemTestCurrent : (dIdiff <= dIdGElemTestCurrent && dIdGElemTestCurrent != 0) ? dIdGElemTestCurrent : dIdiff;
                        IsfoundLine = true;
                        break;
                    }
                    else if (dIdGGElemTestCurrent != 0)
                    {
                        // A nonzero GG level is taken as a fallback while the search continues; if
                        // no segment matches, this value is returned instead of extrapolating.
                        dIdiff = dIdGGElemTestCurrent;
                        IsfoundLine = true;
                    }
                }
            }

            // Extrapolates with the slope of the last segment. For example, (3, 1) and (4, 1.5) at
            // 6 give 1.5 + 0.5 · 2 = 2.5.
            if (!IsfoundLine && GraphPoints != null && GraphPoints.Count > 1)
            {
                int iLength = (GraphPoints.Count - 1);
                double dSlope = (GraphPoints[iLength].Idiff - GraphPoints[iLength - 1].Idiff) / (GraphPoints[iLength].Ibias - GraphPoints[iLength - 1].Ibias);

                dIdiff = GraphPoints[iLength].Idiff + dSlope * (dIbais - GraphPoints[iLength].Ibias);
            }
            if (dIdiff < 0)
            {
                dIdiff = 0;
            }

            return dIdiff;
        }

        //Method to calculate only upper characteristic - Used by Smart Search Steps to draw the Animated Points
        public double GetIsOrIpValue(double dIpOrIs, bool bIsUpperChar = false)
        {
            int ix = 0;
            double dIp = 0.0;
            double dIs = 0.0;
            double dIsPlotPointPrev = 0.0;
            double dIpPlotPointPrev = 0.0;
            double dIdGElemTestCurrent = 0.0;
            bool IsfoundLine = false;

            dIdGElemTestCurrent = IdGElementInfo?.DiffCurrent.CurrentValue * this.m_dReferenceCurrent ?? 0;
            dIdGElemTestCurrent = (Scale == EScale.Ampere) ? dIdGElemTestCurrent * SecondarySideCompSetting.WindingCurrent : dIdGElemTestCurrent;

            if (GraphPoints != null)
            {
                for (ix = 1; ix < GraphPoints.Count; ix++)
                {
                    dIs = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix].Is : GraphPoints[ix].Ip;
                    dIp = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix].Ip : GraphPoints[ix].Is;
                    dIsPlotPointPrev = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix - 1].Is : GraphPoints[ix - 1].Ip;
                    dIpPlotPointPrev = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix - 1].Ip : GraphPoints[ix - 1].Is;

                    if (IsTestMethod4 || bIsUpperChar)
                    {
                        if (dIpPlotPointPrev <= dIpOrIs && dIp > dIpOrIs)
                        {
                            dIsPlotPointPrev = Interpolation(dIsPlotPointPrev, dIs, dIpPlotPointPrev, dIp, dIpOrIs);
                            IsfoundLine = true;
                            break;
                        }
                    }
                    else
                    {
                        // The local name dIsPlotPointPrev holds the previous Ip here, so the test
                        // brackets the input between consecutive Ip values before Is is
                        // interpolated.
                        if (dIsPlotPointPrev <= dIpOrIs && dIs > dIpOrIs)
                        {
                            dIsPlotPointPrev = Interpolation(dIpPlotPointPrev, dIp, dIsPlotPointPrev, dIs, dIpOrIs);
                            IsfoundLine = true;
                            break;
                        }
                    }
                }
            }
            if (!IsfoundLine)
            {
                //For Ip curves, it should go beyond the knee point to draw a line parallel to x axis.
                if (IsTestMethod4 || bIsUpperChar)
                {
                    double dSlope = (dIp - dIpPlotPointPrev) / (dIs - dIsPlotPointPrev);
                    dIsPlotPointPrev = dIs + (dIpOrIs - dIp) / dSlope;
                }
                else
                {
                    double dSlope = (dIp - dIpPlotPointPrev) / (dIs - dIsPlotPointPrev);
                    dIsPlotPointPrev = dIp + dSlope * (dIpOrIs - dIs);
                }
            }
            if (dIsPlotPointPrev < 0)
            {
                dIsPlotPointPrev = 0;
            }

            return dIsPlotPointPrev;
        }

        //Method to calculate only upper characteristic - Used by Smart Search Steps to draw the Animated Points
        public double GetIs1OrIp1Value(double dIp1OrIs1, bool bIsUpperChar = false)
        {
            int ix = 0;
            double dIp1 = 0.0;
            double dIs1 = 0.0;
            double dIs1PlotPointPrev = 0.0;
            double dIp1PlotPointPrev = 0.0;
            double dIdGElemTestCurrent = 0.0;
            bool IsfoundLine = false;

            dIdGElemTestCurrent = IdGElementInfo?.DiffCurrent.CurrentValue ?? 0;
            dIdGElemTestCurrent = (Scale == EScale.Ampere) ? dIdGElemTestCurrent * SecondarySideCompSetting.WindingCurrent : dIdGElemTestCurrent;

            // This loop reads GraphPoints only when they have been built.
            for (ix = 1; GraphPoints != null && ix < GraphPoints.Count; ix++)
            {
                dIs1 = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix].UIs1 : GraphPoints[ix].Is1;
                dIp1 = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix].UIp1 : GraphPoints[ix].Ip1;
                dIp1PlotPointPrev = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix - 1].UIp1 : GraphPoints[ix - 1].Ip1;
                if (ix == 1)
                {
                    // The first segment starts at the G threshold times the secondary factor,
                    // negative on the lower characteristic and positive on the upper one, instead
                    // of at the first plot point's value.
                    dIs1PlotPointPrev = (IsTestMethod4 || bIsUpperChar) ? dIdGElemTestCurrent * SecondarySideCompSetting.CorrectionFactor : -dIdGElemTestCurrent * SecondarySideCompSetting.CorrectionFactor;
                }
                else
                {
                    dIs1PlotPointPrev = (IsTestMethod4 || bIsUpperChar) ? GraphPoints[ix - 1].UIs1 : GraphPoints[ix - 1].Is1;
                }
                if (IsTestMethod4 || bIsUpperChar)
                {
                    // Here the input is bracketed by the crossed Is1 values, and the interpolation
                    // returns the matching crossed Ip1.
                    if (dIs1PlotPointPrev <= dIp1OrIs1 && dIs1 > dIp1OrIs1)
                    {
                        dIs1PlotPointPrev = Interpolation(dIp1PlotPointPrev, dIp1, dIs1PlotPointPrev, dIs1, dIp1OrIs1);
                        IsfoundLine = true;
                        break;
                    }

                }
                else
                {
                    if (dIp1PlotPointPrev <= dIp1OrIs1 && dIp1 > dIp1OrIs1)
                    {
                        dIs1PlotPointPrev = Interpolation(dIs1PlotPointPrev, dIs1, dIp1PlotPointPrev, dIp1, dIp1OrIs1);
                        IsfoundLine = true;
                        break;
                    }
                }
            }
            if (!IsfoundLine)
            {
                double dSlope;

                if (IsTestMethod4 || bIsUpperChar)
                {
                    dSlope = (dIs1 - dIs1PlotPointPrev) / (dIp1 - dIp1PlotPointPrev);
                    // Extrapolates past the last segment; for the upper characteristic the slope
                    // is inverted because the input lies on the Is1 axis.
                    dIs1PlotPointPrev = dIp1 + (dIp1OrIs1 - dIs1) / dSlope;
                }
                else
                {
                    dSlope = (dIs1 - dIs1PlotPointPrev) / (dIp1 - dIp1PlotPointPrev);
                    dIs1PlotPointPrev = dIs1 + dSlope * (dIp1OrIs1 - dIp1);
                }
            }

            if (dIs1PlotPointPrev < 0)
            {
                dIs1PlotPointPrev = 0;
            }

            return dIs1PlotPointPrev;
        }

        public void InsertTestPointAt(F6tTestPointDifferential oPoint, int ixPos)
        {
            var testPoints = this.TestPoints;

            // Negative positions count from the end, with −1 appending. For example, −1 with 4
            // points gives 4.
            if (ixPos < 0)
            {
                ixPos += testPoints.Count + 1;
            }

            testPoints.Insert(ixPos, oPoint);
        }

        /// <summary>
        /// In Method5 the upper twin is removed as well. After the first removal the lower count
        /// has dropped by one and the twin has shifted down one place, so ixPos plus the new lower
        /// count still finds it.
        /// </summary>
        public void RemoveTestPointAt(int ixPos)
        {
            TestPoints.RemoveAt(ixPos);
            if (TestMethod == EDiffTestMethod.Method5)
            {
                int iLowerPointCount = PointCount(EDiffPointGrid.Lower);
                TestPoints.RemoveAt(ixPos + iLowerPointCount);
            }
        }

        public void RemoveTestPointAll()
        {
           TestPoints.Clear();
        }

        public int PointCount(EDiffPointGrid ePointGrid)
        {
            int iCount = 0;
            foreach (F6tTestPointDifferential oPoint in this.TestPoints)
            {
                if (oPoint.PointGrid == ePointGrid)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Switches between ampere and multiples scale. The side currents are set first, the
        /// characteristic is rebuilt in the new scale, and each point's formula is restored or
        /// saved for that scale. Scale is assigned last.
        /// </summary>
        public void ChangeScale(EScale eNewScale)
        {
            if (!this.CharacteristicFunction)
                return;
            
            if (eNewScale != this.Scale)
            {
                EBiasEquation eBiasEquation = this.EnumBiasEquation;
                m_dPriSideCurrent = (eNewScale == EScale.Ampere) ? PrimarySideCompSetting.WindingCurrent : 1;
                m_dSecSideCurrent = (eNewScale == EScale.Ampere) ? SecondarySideCompSetting.WindingCurrent : 1;

                UpdateCharacteristic(eNewScale);

                foreach (F6tTestPointDifferential oTestPoint in m_cTestPoints)
                {
                    double dX = oTestPoint.IbiasIpIs.CurrentValue;
                    // To conver X current value from current scale to the new scale value we just multiple or divide by winding current
                    if (oTestPoint.IbiasIpIs.HasFormula && oTestPoint.SavedFormulaScale == EScale.Ampere && eNewScale == EScale.Multiples)
                    {
                        dX = oTestPoint.IbiasIpIs.CurrentValue / PrimarySideCompSetting.WindingCurrent;
                    }

                    SaveAndClearFormula(PlotType, eNewScale, oTestPoint, dX);
                }

                this.Scale = eNewScale;
            }
        }

        public double GetTestPointIbiasIpIs(F6tTestPointDifferential oPoint)
        {
            return oPoint.IbiasIpIs.CurrentValue;
        }

        public double GetTestPointIdiffIs(F6tTestPointDifferential oPoint)
        {
            return oPoint.IdiffIs.CurrentValue;
        }

        public void OnTestMethodChange(EDiffTestMethod ePrevTestMethod)
        {
            // Entering Method4 drops the upper points and recomputes the rest. Entering Method5
            // appends an upper twin for every lower point.
            if (IsTestMethod4 || IsTestMethod5)
            {
                //Remove upper points
                if (IsTestMethod4)
                {
                    RemoveUpperTestPoints();
                }

                //Add Points
                if (IsTestMethod4 == true)
                    UpdateTestPoints();
                else
                    AddUpperPoints();
            }
            else if (ePrevTestMethod == EDiffTestMethod.Method4 || ePrevTestMethod == EDiffTestMethod.Method5)
            {
                if (TestMethod == EDiffTestMethod.Method1 || TestMethod == EDiffTestMethod.Method2 || TestMethod == EDiffTestMethod.Method3)
                {
                    //Remove all point from upper row on Method 5
                    if (ePrevTestMethod == EDiffTestMethod.Method5)
                    {
                        RemoveUpperTestPoints();
                    }
                    UpdateTestPoints();
                }
            }
        }

        /// <summary>
        /// Reports whether the characteristic point at this x would need more current than allowed.
        /// The y argument is replaced by the characteristic lookup. The limit is the smaller of the
        /// configured maximum and the source range. Single-phase relays compare the factor-scaled
        /// winding currents in amperes; three-phase relays compare the six PhaseA phase magnitudes.
        /// </summary>
        public bool CheckForMaximumCurrent(double dIbiasIpIs, double dValue2)
        {
            DiffCurrent oDiffCurrent = new DiffCurrent();
            double dMaxTestCurrent = 0.0, dMaxAllowedCurrent = 0.0, dIp1Value = 0.0, dIs1Value = 0.0;

            switch (PlotType)
            {
                case EDiffPlot.IpVsIs:
                    dValue2 = GetIsOrIpValue(dIbiasIpIs);
                    break;
                case EDiffPlot.Ip1VsIs1:
                    dValue2 = GetIs1OrIp1Value(dIbiasIpIs);
                    break;
                default:
                    dValue2 = GetIDiffValue(dIbiasIpIs);
                    break;
            }

            dMaxAllowedCurrent = GetMaximumAllowedCurrent();
            // In multiples scale, each side's limit is the maximum in multiples times that side's
            // nominal current.
            dMaxTestCurrent = (Scale == EScale.Ampere) ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue * PrimarySideCompSetting.NominalCurrent;
            double dMaxTestCurrentSecondary = (Scale == EScale.Ampere) ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue * SecondarySideCompSetting.NominalCurrent;
            FillinDiffCurrent(oDiffCurrent, PlotType, EDiffPointGrid.Lower, dIbiasIpIs, dValue2, EnumBiasEquation);

            dMaxTestCurrent = (dMaxTestCurrent < dMaxAllowedCurrent) ? dMaxTestCurrent : dMaxAllowedCurrent;
            dMaxTestCurrentSecondary = (dMaxTestCurrentSecondary < dMaxAllowedCurrent) ? dMaxTestCurrentSecondary : dMaxAllowedCurrent;
            if (DifferentialFunction.NumberOfPhases == EPhases.SinglePhase)
            {
                dIp1Value = Scale == EScale.Ampere ? oDiffCurrent.Ip1 : (oDiffCurrent.Ip1 * PrimarySideCompSetting.NominalCurrent);
                dIs1Value = Scale == EScale.Ampere ? oDiffCurrent.Is1 : (oDiffCurrent.Is1 * SecondarySideCompSetting.NominalCurrent);

                if (dMaxTestCurrent < dIp1Value || dMaxTestCurrentSecondary < dIs1Value)
                    return true;
            }
            else
            {
                DoubleVector[] oThreePhaseCurrent = CalculateThreePhaseCurrentAndAngle(oDiffCurrent, EFaultType.PhaseA);
                if (dMaxTestCurrent < oThreePhaseCurrent[0].Magnitude || dMaxTestCurrent < oThreePhaseCurrent[1].Magnitude || dMaxTestCurrent < oThreePhaseCurrent[2].Magnitude ||
                    dMaxTestCurrentSecondary < oThreePhaseCurrent[3].Magnitude || dMaxTestCurrentSecondary < oThreePhaseCurrent[4].Magnitude || dMaxTestCurrentSecondary < oThreePhaseCurrent[5].Magnitude)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True when inverting the characteristic at this bias gives any negative winding current.
        /// For example, MaxIpIs with Ibias 1 and Idiff 1.5 gives Is = −0.5.
        /// </summary>
        public bool CheckForMinimumIbias(double dIbias)
        {
            DiffCurrent oDiffCurrent = new DiffCurrent();

            double dIdiff = GetIDiffValue(dIbias);

            oDiffCurrent.Ibias = dIbias;
            oDiffCurrent.Idiff = dIdiff;
            GetIpIsCurrent(oDiffCurrent, EDiffPointGrid.Lower, EnumBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, m_oSecondarySideCompSetting.CorrectionFactor);
            if (oDiffCurrent.Ip < 0 || oDiffCurrent.Ip1 < 0 || oDiffCurrent.UIp1 < 0 || oDiffCurrent.Is < 0 || oDiffCurrent.Is1 < 0 || oDiffCurrent.UIs1 < 0)
                return true;

            return false;
        }

        /// <summary>
        /// Starting x for a new point, derived from the G threshold for the equation and plane,
        /// multiplied by the primary side current and rounded to three decimals. For example, ABC
        /// in the bias plane with threshold 0.3, A = 1 and C = 2 gives 0.15. Without a G element it
        /// is 0.
        /// </summary>
        public double GetMinIbiasIpIs()
        {
            double dIbiasIpIsValue = 0.0;
            double dIdGTestCurrent;

            if (IdGElementInfo != null)
            {
                dIdGTestCurrent = IdGElementInfo.DiffCurrent.CurrentValue;

                switch (EnumBiasEquation)
                {
                    case EBiasEquation.AbsIpIsABC:
                    case EBiasEquation.PhasorIpIsABC:
                        if (this.PlotType == EDiffPlot.IbiasVsIdiff)
                        {
                            dIbiasIpIsValue = dIdGTestCurrent * m_oDiffFunction.ConstantA.CurrentValue / m_oDiffFunction.ConstantC.CurrentValue;
                        }
                        else if (this.PlotType == EDiffPlot.IpVsIs)
                        {
                            dIbiasIpIsValue = dIdGTestCurrent;
                        }
                        else
                        {
                            dIbiasIpIsValue = dIdGTestCurrent / this.PrimarySideCompSetting.RatioCompensation;
                        }
                        break;
                    case EBiasEquation.MaxIpIs:
                        dIbiasIpIsValue = dIdGTestCurrent;
                        break;
                    case EBiasEquation.MinIpIs:
                    case EBiasEquation.SqrtAbstIpIsCosA:
                    case EBiasEquation.AIpIsPowerC:
                    case EBiasEquation.AbsIpIsIdiff2:
                        if (this.PlotType == EDiffPlot.IbiasVsIdiff)
                        {
                            dIbiasIpIsValue = 0;
                        }
                        else if (this.PlotType == EDiffPlot.IpVsIs)
                        {
                            dIbiasIpIsValue = dIdGTestCurrent;
                        }
                        else
                        {
                            dIbiasIpIsValue = dIdGTestCurrent / this.PrimarySideCompSetting.RatioCompensation;
                        }
                        break;
                    case EBiasEquation.Unknown:
                        dIbiasIpIsValue = 0;
                        break;
                }
            }

            return System.Math.Round(dIbiasIpIsValue * PrimarySideCurrent, 3);
        }

        /// <summary>
        /// Largest x the limits allow, rounded to three decimals. In the bias plane both windings
        /// are set to the maximum times their ratio compensation and the equation is applied
        /// forward. For example, ABC with A = B = 1, C = 2, a maximum of 10 and unit ratios gives
        /// 10.
        /// </summary>
        public double GetMaxIbiasIpIs()
        {
            DiffCurrent oDiffCurrent = new DiffCurrent();
            double dIbiasValue = 0.0;

            switch (PlotType)
            {
                case EDiffPlot.IbiasVsIdiff:
                    oDiffCurrent.Ip = oDiffCurrent.Is = (Scale == EScale.Ampere) ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue;
                    oDiffCurrent.Ip *= PrimarySideCompSetting.RatioCompensation;
                    oDiffCurrent.Is *= SecondarySideCompSetting.RatioCompensation;
                    GetIbiasIdiffCurrent(oDiffCurrent, EnumBiasEquation, m_oDiffFunction.ConstantA.CurrentValue, m_oDiffFunction.ConstantB.CurrentValue, m_oDiffFunction.ConstantC.CurrentValue, PrimarySideCompSetting.CorrectionFactor, m_oSecondarySideCompSetting.CorrectionFactor);
                    dIbiasValue = oDiffCurrent.Ibias;
                    break;
                case EDiffPlot.IpVsIs:
                    dIbiasValue = (Scale == EScale.Ampere) ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue;
                    dIbiasValue *= PrimarySideCompSetting.RatioCompensation;
                    break;
                case EDiffPlot.Ip1VsIs1:
                    dIbiasValue = (Scale == EScale.Ampere) ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue;
                    break;
            }

            return System.Math.Round(dIbiasValue, 3);
        }

        public void AddTestFaultValue(EFaultType eFaultType, EPhases ePhase, bool bStatus)
        {
            // Sets the flag directly; on a single-phase relay every other fault type gets the
            // opposite value.
            m_cTestFaults.Dictionary[eFaultType] = bStatus;

            if (ePhase == EPhases.SinglePhase)
            {
                foreach (EFaultType eFaultKey in this.TestFaultTypes)
                {
                    if (eFaultKey == eFaultType)
                        continue;

                    m_cTestFaults.Dictionary[eFaultKey] = !bStatus;
                }
            }
        }

        public bool GetTestMethod(EDiffTestMethod eTestMethod)
        {
            return TestMethod == eTestMethod;
        }

        public bool IsUpperCharacteristic(EDiffPointGrid ePointGrid)
        {
            // Method4 is always upper, and Method5 only on its upper grid; the bias plane never
            // uses an upper characteristic.
            return (IsTestMethod4 || (IsTestMethod5 && ePointGrid == EDiffPointGrid.Upper)) && (PlotType != EDiffPlot.IbiasVsIdiff);
        }

        public F6tExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            return this.m_cTestPoints[ixPoint].Expected;
        }

        public override void GetCurrentMinMax(bool bIsPU, out double dMin, out double dMax)
        {
            base.GetCurrentMinMax(bIsPU, out dMin, out dMax);
            // The maximum is scaled by the winding ratio, and per-unit values are further divided
            // by the smaller winding current. For example, 30 with ratio 1 and windings of 5 and 4
            // gives 7.5 pu.
            dMax = dMax * GetWindingRatio;
            if (bIsPU == true)
            {
                dMax = dMax / Math.Min(PrimarySideCompSetting.WindingCurrent, SecondarySideCompSetting.WindingCurrent);
            }

            // The minimum is 0.001 pu, or 0.001 times the smaller winding current in amperes.
            dMin = (bIsPU == true) ? 0.001 : 0.001 * Math.Min(PrimarySideCompSetting.WindingCurrent, SecondarySideCompSetting.WindingCurrent); 
        }

        #endregion

        #region Test Methods

        //This method handles at a change in points:
        // - Current X and Y values
        // - Plot X and Y values
        public void UpdateTestPoint(int ixPoint, double dIbiasIpIs, bool bIsUpperGrid)
        {
            double dIbiasIpIsNotRounded = dIbiasIpIs;
            double dYVal = 0;
            int iOffset = PointCount(EDiffPointGrid.Lower);


            if (IsUnknownCharacteristic)
            {
                dIbiasIpIs = dIbiasIpIs / m_dPriSideCurrent;
            }
            else
            {
                switch (PlotType)
                {
                    case EDiffPlot.IpVsIs:
                        dYVal = GetIsOrIpValue(dIbiasIpIs);
                        break;
                    case EDiffPlot.Ip1VsIs1:
                        dYVal = GetIs1OrIp1Value(dIbiasIpIs);
                        break;
                    default:
                        dYVal = GetIDiffValue(dIbiasIpIs);
                        break;
                }
                // diving by its winding current to make converted dIBias in both sides
                dIbiasIpIs = dIbiasIpIs / m_dPriSideCurrent;
                dYVal = dYVal / m_dSecSideCurrent;
            }

            if (IsTestMethod5)
            {
                // The Method5 upper twin sits at the same position after the lower points and is
                // updated from the undivided x.
                UpdateUpperTestPoints(ixPoint + iOffset, dIbiasIpIsNotRounded, bIsUpperGrid);
            }

            BasicUpdateTestPoint(ixPoint, dIbiasIpIs, dYVal, EDiffPointGrid.Lower, bIsUpperGrid);

        }

        /// <summary>
        /// Same as UpdateTestPoint for an upper-grid point, but the lookups use the upper
        /// characteristic.
        /// </summary>
        private void UpdateUpperTestPoints(int ixPoint, double dIbiasIpIs, bool bIsUpperGrid)
        {
            double dYVal = 0;
            if (IsUnknownCharacteristic)
            {
                dIbiasIpIs = dIbiasIpIs / m_dPriSideCurrent;
            }
            else
            {
                switch (PlotType)
                {
                    case EDiffPlot.IpVsIs:
                        dYVal = GetIsOrIpValue(dIbiasIpIs, true);
                        break;
                    case EDiffPlot.Ip1VsIs1:
                        dYVal = GetIs1OrIp1Value(dIbiasIpIs, true);
                        break;
                    default:
                        dYVal = GetIDiffValue(dIbiasIpIs);
                        break;
                }
                dIbiasIpIs = dIbiasIpIs / m_dPriSideCurrent;
                dYVal = dYVal / m_dSecSideCurrent;
            }
            BasicUpdateTestPoint(ixPoint, dIbiasIpIs, dYVal, EDiffPointGrid.Upper, bIsUpperGrid);
        }

        //Smart Search Step methods
        public int AddSingleTestPoint(double dX, double dY, int ixTarget, bool bSorted, double dUIpIp1 = 0, bool bAddSinglePoint = true)
        {
            double dCurrX = 0;
            double dCurrY = 0;
            double dX2 = 0;
            double dY2 = 0;

            dCurrX = IsTestMethod4 && bAddSinglePoint ? dY : dX;
            dX2 = dCurrX;
            dCurrY = IsTestMethod4 && bAddSinglePoint ? dX : dY;
            dY2 = dCurrY;

            if (!IsUnknownCharacteristic)
            {
                switch (PlotType)
                {
                    case EDiffPlot.IpVsIs:
                        dCurrY = IsDifferentialTime ? dCurrY : GetIsOrIpValue(dCurrX);
                        if (IsDifferentialTime)
                        {
                            // In differential time tests the y value is kept. For a point added as
                            // a pair, the upper y is looked up at dUIpIp1 on the upper
                            // characteristic.
                            dY2 = bAddSinglePoint ? dCurrY : GetIsOrIpValue(dUIpIp1, true);
                        }
                        else
                        {
                            dY2 = GetIsOrIpValue(dCurrX, true);
                        }
                        break;
                    case EDiffPlot.Ip1VsIs1:
                        dCurrY = IsDifferentialTime ? dCurrY : GetIs1OrIp1Value(dCurrX);
                        if (IsDifferentialTime)
                        {
                            dY2 = bAddSinglePoint ? dCurrY : GetIs1OrIp1Value(dUIpIp1, true);
                        }
                        else
                        {
                            dY2 = GetIs1OrIp1Value(dCurrX, true);
                        }
                        break;
                    default:
                        dCurrY = IsDifferentialTime ? dCurrY : GetIDiffValue(dCurrX);
                        break;
                }
            }

            // Method4 points hold the secondary winding on x, so x is divided by the secondary
            // side current and y by the primary one.
            dCurrX = dCurrX / (IsTestMethod4 ? m_dSecSideCurrent : m_dPriSideCurrent);
            dCurrY = dCurrY / (IsTestMethod4 ? m_dPriSideCurrent : m_dSecSideCurrent);

            CreateTestPoint(dCurrX, dCurrY, EDiffPointGrid.Lower, ixTarget, bSorted);

            if (IsTestMethod5)
            {
                // The lower point has already been inserted, so the count includes it and ixTarget
                // plus the count lands in the upper section.
                int iLowerPointCount = PointCount(EDiffPointGrid.Lower);
                dX2 = dX2 / m_dSecSideCurrent;
                dY2 = dY2 / m_dPriSideCurrent;
                CreateTestPoint(dX2, dY2, EDiffPointGrid.Upper, (ixTarget + iLowerPointCount), bSorted);
            }

            return ixTarget;
        }

        //To add or insert a point from Multiple Test points dialog box
        public void InsertTestPointAt(int ixPoint)
        {
            F6tTestPointDifferential testPoint = null;
            double dIbiasIpIsValue = GetMinIbiasIpIs();

            bool bIsDifferntialTime = TestType == EPSTestStepType.DifferentialTime;
            testPoint = bIsDifferntialTime ? new F6tTestPointDifferential(EUnitsType.Primary) : new F6tTestPointDifferential(string.Empty);
            testPoint.TestPointConverter = TestPointConverter;
            testPoint.IbiasIpIs.CurrentValue = dIbiasIpIsValue;
            if (m_cTestPoints == null)
            {
                m_cTestPoints.Add(testPoint);

                if (IsTestMethod5)
                {
                    testPoint.PointGrid = EDiffPointGrid.Upper;
                    m_cTestPoints.Add(testPoint);
                }
            }
            else
            {
                if (ixPoint < 0)
                {
                    ixPoint += m_cTestPoints.Count + 1;
                }
                m_cTestPoints.Insert(ixPoint, testPoint);

                int iLowerPointCount = this.PointCount(EDiffPointGrid.Lower);
                if (IsTestMethod5)
                {
                    testPoint = bIsDifferntialTime ? new F6tTestPointDifferential(EUnitsType.Primary) : new F6tTestPointDifferential(string.Empty);
                    testPoint.TestPointConverter = TestPointConverter;
                    testPoint.PointGrid = EDiffPointGrid.Upper;
                    m_cTestPoints.Insert(ixPoint + iLowerPointCount, testPoint);
                }

                if (ixPoint > 0)
                {
                    m_cTestPoints[ixPoint].IbiasIpIs.CurrentValue = m_cTestPoints[ixPoint - 1].IbiasIpIs.CurrentValue + dIbiasIpIsValue;
                }
            }

            this.UpdateTestPoint(ixPoint, m_cTestPoints[ixPoint].IbiasIpIs.CurrentValue, false);
        }

        //To Add Single Points for Current Grid from Multiple Test points dialog box
        public void AddMultipleTestPoints(double dIbiasIpIs, long lNumOfTestPoints, double dDelta, bool bSorted)
        {
            double dIdiffIpIs = 0;

            // Adds lNumOfTestPoints points stepping x by dDelta. For example, a start of 1, three
            // points and a delta of 0.5 give x = 1, 1.5 and 2.
            for (int i = 0; i < lNumOfTestPoints; i++)
            {
                if (IsDifferentialTime == true)
                {
                    switch (PlotType)
                    {
                        case EDiffPlot.IpVsIs:
                            dIdiffIpIs = IsTestMethod4 ? GetIsOrIpValue(dIbiasIpIs, true) : GetIsOrIpValue(dIbiasIpIs);
                            break;
                        case EDiffPlot.Ip1VsIs1:
                            dIdiffIpIs = IsTestMethod4 ? GetIs1OrIp1Value(dIbiasIpIs, true) : GetIs1OrIp1Value(dIbiasIpIs);
                            break;
                        default:
                            dIdiffIpIs = GetIDiffValue(dIbiasIpIs);
                            break;
                    }

                    // Differential time tests get two points per x, at the plus and minus
                    // tolerance bounds of the characteristic y. The tolerance of x supplies the
                    // upper-grid values.
                    F6tTolerances oMinMax = GetMinMax(dIdiffIpIs);
                    F6tTolerances oMinMax2 = GetMinMax(dIbiasIpIs);

                    AddSingleTestPoint(dIbiasIpIs, oMinMax.TolerancePlus, 0, true, oMinMax2.TolerancePlus, false);
                    AddSingleTestPoint(dIbiasIpIs, oMinMax.ToleranceMinus, 0, true, oMinMax2.ToleranceMinus, false);
                }
                else
                {
                    AddSingleTestPoint(dIbiasIpIs, dIbiasIpIs, 0, true, 0.0, true);
                }

                dIbiasIpIs = dIbiasIpIs + dDelta;
            }
        }

        /// <summary>
        /// Keeps the fourth trigger in step with the relay: a three-phase relay with exactly three
        /// triggers gets a ThreePhase trigger, and a single-phase relay loses the trigger at index
        /// 3.
        /// </summary>
        public void CheckTriggerFor3PhaseRelay()
        {
            if (m_oDiffFunction == null)
                return;
       
            EPhases ePhase = this.GetRelayType;

            if (GetRelayType == EPhases.ThreePhase && Triggers.Count == 3)
            {
                this.Triggers.Add(SetTrigger(EFaultType.ThreePhase));
                return;
            }

            if (GetRelayType == EPhases.SinglePhase && Triggers.Count > 3)
            {
                Triggers.RemoveAt(3);
            }
            
            return;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Restores the saved formula when the point has none, a saved one exists, and it was saved
        /// for this plane and scale. Otherwise the current formula is saved, unless one is already
        /// saved, and the point is set to the plain value.
        /// </summary>
        private void SaveAndClearFormula(EDiffPlot ePlotType, EScale eScale, F6tTestPointDifferential oPoint, double dIbiasIpIs)
        {
            if (String.IsNullOrEmpty(oPoint.IbiasIpIs.Formula) && !string.IsNullOrEmpty(oPoint.SavedIbiasIpIsFormula) && oPoint.SavedFormulaPlotType == ePlotType && oPoint.SavedFormulaScale == eScale)
            {
                oPoint.IbiasIpIs.Formula = oPoint.SavedIbiasIpIsFormula;
                oPoint.SavedIbiasIpIsFormula = null;
                oPoint.IbiasIpIs.CurrentValue = dIbiasIpIs;
            }
            else
            {
                if (string.IsNullOrEmpty(oPoint.SavedIbiasIpIsFormula))
                {
                    oPoint.SavedIbiasIpIsFormula = oPoint.IbiasIpIs.Formula;
                }
                oPoint.IbiasIpIs.SetCurrentValueAndClearFormula(dIbiasIpIs);
            }
        }

        /// <summary>
        /// Returns the largest transient range among conventional current sources. When
        /// sampled-value sources are in use, the first SV source's range is returned instead. SV
        /// sources are skipped when conventional sources are used and not SV-only. Voltage sources
        /// are ignored, and with no current sources the result is 0.
        /// </summary>
        private double GetMaximumAllowedCurrent()
        {
            double dMaxTestCurrent = 0.0;
            Source oSource = new Source();

            for (int i = 0; i < Sources.Count; i++)
            {
                oSource = Sources[i];
                if (oSource.IsVoltageSource)
                {
                    continue;
                }
                else if (oSource.IsSVSource)
                {
                    if (IsSvSourcesOnly == false && this.IsConventionalSourcesUsed == true)
                    {
                        continue;
                    }

                    dMaxTestCurrent = oSource.MaxSVRange;
                    break;
                }
                else
                {
                    if (dMaxTestCurrent < (oSource.Config.MaxTransientRange))
                    {
                        dMaxTestCurrent = oSource.Config.MaxTransientRange;
                    }
                }
            }

            return dMaxTestCurrent;
        }

        private void SetMaxTestCurrent()
        {
            double dMaxTestCurrent = GetMaximumAllowedCurrent();
            // Three-phase relays get half the source range. For example, 30 A becomes 15 A, which
            // with a 5 A nominal current is 3 multiples.
            dMaxTestCurrent = (GetRelayType == EPhases.ThreePhase) ? (dMaxTestCurrent / 2) : dMaxTestCurrent;
            MaxTestCurrentIn.CurrentValue = dMaxTestCurrent / PrimarySideCompSetting.NominalCurrent;
            ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue = dMaxTestCurrent;
        }

        /// <summary>
        /// Appends an upper twin for each lower point. Its coordinates come from reading the lower
        /// point's pair as an upper-grid point and taking the upper-plane values. The shared
        /// DiffCurrent is overwritten on each pass.
        /// </summary>
        private void AddUpperPoints()
        {
            int iTestPtCount = PointCount(EDiffPointGrid.Lower);
            EBiasEquation eBiasEquation = EnumBiasEquation;
            DiffCurrent oDiffCurrent = new DiffCurrent();
            double dX = 0.0;
            double dY = 0.0;

            for (int ix = 0; ix < iTestPtCount; ix++)
            {
                F6tTestPointDifferential oPoint = TestPoints[ix];
                F6tTestPointDifferential oNewPoint = null;

                oNewPoint = IsDifferentialTime ? new F6tTestPointDifferential(EUnitsType.Primary) : new F6tTestPointDifferential(string.Empty);
                oNewPoint.TestPointConverter = TestPointConverter;
                FormulaHolder<double> oIbiasIpIs = oPoint.IbiasIpIs;
                FormulaHolder<double> oIdiffIs = IsDifferentialTime ? oPoint.IdiffIs : oPoint.Expected.Value;

                FillinDiffCurrent(oDiffCurrent, this.PlotType, EDiffPointGrid.Upper, oIbiasIpIs.CurrentValue, oIdiffIs.CurrentValue, eBiasEquation);
                oDiffCurrent.GetCoordinates(this.PlotType, EDiffPointGrid.Upper, this.TestMethod, ref dX, ref dY);
                oNewPoint.IbiasIpIs.CurrentValue = dX;

                if (IsDifferentialTime)
                {
                    oNewPoint.IdiffIs.CurrentValue = dY;
                }

                SetExpMinMax(oNewPoint, dX, dY);
                oNewPoint.PointGrid = EDiffPointGrid.Upper;

                TestPoints.Add(oNewPoint);
            }
        }

        private void RemoveUpperTestPoints()
        {
            int iUpperPointCount = PointCount(EDiffPointGrid.Upper);

            if (iUpperPointCount == 0)
            {
                return;
            }
            // Removes from the end down to the index equal to the upper count. When the lower and
            // upper counts are equal, as AddUpperPoints leaves them, this drops exactly the
            // trailing upper half.
            for (int ix = TestPoints.Count - 1; ix >= iUpperPointCount; ix--)
            {
                TestPoints.RemoveAt(ix);
            }
        }

		private void UpdateTestFaults(bool bIsNewtest)
		{
			// A new test starts with an empty fault selection; an existing test only gains the
			// missing keys.
			if (bIsNewtest)
			{
				m_cTestFaults.Dictionary.Clear();
			}

			foreach (EFaultType eFaultType in this.TestFaultTypes)
			{
				EnsureTestFaultKey(eFaultType);
			}
		}

		#endregion
	}
}
