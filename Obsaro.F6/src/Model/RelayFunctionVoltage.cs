/*
 * Defines three relay function kinds built on RelayFunctionTime: voltage, frequency and
 * volts-per-hertz. Each fixes its category, function type, fault-type list and default parameters,
 * and publishes a set of named pseudo-formula symbols. Instances come from a static Create, which
 * sets Label and then calls SetSymbols. Deserialization calls SetSymbols again after the base
 * post-processing, so the symbols exist on either path. SetSymbols registers the common symbols
 * under a type suffix. It then fills the formula arrays, giving each formula a
 * TimeCharacteristicAccessor bound to this function, a fault type and a direction, with its
 * context set to FormulaContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	//----------------------------------------------------------------

	public class RelayFunctionVoltage : RelayFunctionTime
	{	
		#region Category

		public override string Category
		{ 
			get
			{
				return "Voltage";
			}
		}

		#endregion
		#region Pseudo Formulas

		/// <summary>
		/// Equals the four entries of s_cElementFaultTypes. The _PhPh helper writes one element per
		/// fault type, so a longer list with this value unchanged would throw
		/// IndexOutOfRangeException there.
		/// </summary>
		private const int
			iFaults = 4;

		/// <summary>
		/// Overvoltage formula arrays. Their first dimension is sized by iFaults. Each array is
		/// passed by ref to the base helper in SetSymbols, which fills it.
		/// </summary>
		private EnabledPseudoFormula[,]
			m_aoOVEnabledPseudoFormula = new EnabledPseudoFormula[iFaults, 5];
		private PickupSettingPseudoFormula[,]
			m_aoOVPickupSettingPseudoFormula = new PickupSettingPseudoFormula[iFaults, 5];
		private TimeDialSettingPseudoFormula[,]
			m_aoOVTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[iFaults, 5];
		private ResetTimeConstantPseudoFormula[,]
			m_aoOVResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[iFaults, 5];
		private EnabledPseudoFormula[,]
			m_aoUVEnabledPseudoFormula = new EnabledPseudoFormula[iFaults, 5];
		private PickupSettingPseudoFormula[,]
			m_aoUVPickupSettingPseudoFormula = new PickupSettingPseudoFormula[iFaults, 5];
		private TimeDialSettingPseudoFormula[,]
			m_aoUVTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[iFaults, 5];
		private ResetTimeConstantPseudoFormula[,]
			m_aoUVResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[iFaults, 5];
		/// <summary>
		/// One-dimensional minimum-pickup arrays, indexed by the position of each fault type in
		/// ElementFaultTypes.
		/// </summary>
		private MinimumPickupSettingPseudoFormula[]
			m_aoOVMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[iFaults];
		private MinimumPickupSettingPseudoFormula[]
			m_aoUVMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[iFaults];

		/// <summary>
		/// Private, so outside code must go through Create, which also builds the symbols. The
		/// tolerance parameter is given the voltage converter here rather than in
		/// InitializeParameters.
		/// </summary>
		private RelayFunctionVoltage()
		{
			m_oAbsMinTolerance.PSConverter = Converters.VoltageConverter;
		}

		//------------------------------------------------------------

		public static RelayFunctionVoltage 
			Create(string sLabel)
		{
			// Label is set in the object initializer, so it is already assigned when SetSymbols
			// runs.
			RelayFunctionVoltage r = new RelayFunctionVoltage{Label = sLabel};
			r.SetSymbols();

			return r;
		}

		//------------------------------------------------------------

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			// Base state is restored first, then every formula array is rebuilt against the
			// deserialized object.
			base.PostProcessDeserialization(oRoot, oParent);
			
			SetSymbols();
		}

		//------------------------------------------------------------

		private void SetSymbols()
		{
			// The "_V" suffix is handed to the shared symbol setup. The calls that follow use
			// templates with two placeholders, which the base helper formats.
			SetCommonSymbols("_V");

			// Each call pairs a name template with the direction its accessors are bound to and
			// the array it fills. The OV block uses Over and the UV block uses Under, and names
			// are spelled exactly as the templates give them.
			CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("OV{0}{1}enabled", EUnderOver.Over,
				ref m_aoOVEnabledPseudoFormula,	EnabledPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("OV{0}{1}set", EUnderOver.Over, 
				ref m_aoOVPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("OV{0}{1}Td", EUnderOver.Over,
				ref m_aoOVTimeDialSettingPseudoFormula,	TimeDialSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("OV{0}{1}RsTk", EUnderOver.Over,
				ref m_aoOVResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);

			CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("UV{0}{1}enabled", EUnderOver.Under,
				ref m_aoUVEnabledPseudoFormula, EnabledPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("UV{0}{1}Set", EUnderOver.Under,
				ref m_aoUVPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("UV{0}{1}Td", EUnderOver.Under,
				ref m_aoUVTimeDialSettingPseudoFormula, TimeDialSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("UV{0}{1}RsTk", EUnderOver.Under,
				ref m_aoUVResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);

			// Minimum pickup takes a single placeholder and one formula per fault type, so it goes
			// through the local helper rather than the base one.
			CreateTimeCharacteristicSymbolsWith_PhPh<MinimumPickupSettingPseudoFormula, Double>("OV{0}MinSet", EUnderOver.Over,
				ref m_aoOVMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbolsWith_PhPh<MinimumPickupSettingPseudoFormula, Double>("UV{0}MinSet", EUnderOver.Under,
				ref m_aoUVMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
		}

		/// <summary>
		/// Walks ElementFaultTypes in order and builds one formula per entry at the matching array
		/// index. It formats the template with the fault's symbol name and creates an accessor for
		/// this function, fault type and direction with a last argument of 0. It then sets the
		/// formula's context. The array must have at least as many elements as there are fault
		/// types.
		/// </summary>
		private void CreateTimeCharacteristicSymbolsWith_PhPh<T, TRet>(
			string sTemplate, EUnderOver eUnderOver
			, ref T[] formulas
			, Func<string, TimeCharacteristicAccessor, T> ctor)
			where T : PseudoFormulaHolder<TRet, TimeCharacteristicAccessor>
		{
			int faultNumber = 0;
			foreach (EFaultType faultType in ElementFaultTypes)
			{
				string sFaultType = SymbolFaultName(faultType);
				// The comparison is exact and case-sensitive. For example, "OV{0}MinSet" with
				// "PhPh" becomes "OV_PhPhMinSet", while another name X gives "OVXMinSet" with no
				// underscore.
				if (sFaultType == "PhPh") sFaultType = "_PhPh";
				string symbolName = string.Format(sTemplate, sFaultType);

				formulas[faultNumber] = ctor(symbolName,
					new TimeCharacteristicAccessor(
						this, faultType, eUnderOver, 0));
				// The context is set right after construction, so every stored formula is already
				// bound to FormulaContext.
				formulas[faultNumber].SetContext(FormulaContext);
				++faultNumber;
			}
		}

		#endregion
		#region RelayFunctionTime

		/// <summary>
		/// Always returns Voltage, whatever the DefaultValue of None declares.
		/// </summary>
		[XmlAttribute("function-type")]
		[DefaultValue(typeof(EFunctionType), "None")]
		public override EFunctionType FunctionType
		{
			get
			{
				return EFunctionType.Voltage;
			}
		}

		/// <summary>
		/// The test point type is fixed and excluded from XML serialization.
		/// </summary>
		[XmlIgnore]
		public override ETestPointType TestPointType
		{ 
			get
			{
				return ETestPointType.Voltage;
			}
		}

		#endregion
		#region Element Faults

		[XmlIgnore]
		public override List<EFaultType>
			ElementFaultTypes
		{
			get
			{
				return s_cElementFaultTypes;
			}
		}

		/// <summary>
		/// A single static list serves every instance and is handed out as-is by ElementFaultTypes.
		/// Its order fixes which array index each fault type's formulas occupy.
		/// </summary>
		private static
			readonly List<EFaultType> s_cElementFaultTypes = new List<EFaultType>
			{
				EFaultType.PhaseToNeutral, 
				EFaultType.Multiphase, 
				EFaultType.ThreeV0, 
				EFaultType.V2
			};

		/// <summary>
		/// The base runs first, so these two assignments replace whatever defaults it set: an
		/// inherent operating time of 30.0 and an absolute minimum tolerance of 0.1.
		/// </summary>
		protected override void InitializeParameters(Relay oRelay)
		{
			base.InitializeParameters(oRelay);

			m_oInherentOperatingTime.CurrentValue = 30.0;
			m_oAbsMinTolerance.CurrentValue = 0.1;
		}
		
		#endregion
	}

	//----------------------------------------------------------------

	public class RelayFunctionFrequency : RelayFunctionTime
	{	
		#region Category

		public override string Category
		{ 
			get
			{
				return "Frequency";
			}
		}

		#endregion
		#region Pseudo Formulas

		/// <summary>
		/// All arrays here have a first dimension or length of 1, which matches the single None
		/// entry in this type's fault list.
		/// </summary>
		private EnabledPseudoFormula[,]
			m_aoOFEnabledPseudoFormula = new EnabledPseudoFormula[1, 5];
		private PickupSettingPseudoFormula[,]
			m_aoOFPickupSettingPseudoFormula = new PickupSettingPseudoFormula[1, 5];
		private TimeDialSettingPseudoFormula[,]
			m_aoOFTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[1, 5];
		private ResetTimeConstantPseudoFormula[,]
			m_aoOFResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[1, 5];
		private EnabledPseudoFormula[,]
			m_aoUFEnabledPseudoFormula = new EnabledPseudoFormula[1, 5];
		private PickupSettingPseudoFormula[,]
			m_aoUFPickupSettingPseudoFormula = new PickupSettingPseudoFormula[1, 5];
		private TimeDialSettingPseudoFormula[,]
			m_aoUFTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[1, 5];
		private ResetTimeConstantPseudoFormula[,]
			m_aoUFResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[1, 5];
		private MinimumPickupSettingPseudoFormula[]
			m_aoOFMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[1];
		private MinimumPickupSettingPseudoFormula[]
			m_aoUFMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[1];

		private RelayFunctionFrequency()
		{
			// The frequency tolerance uses the unitless converter, unlike the voltage and
			// volts-per-hertz types.
			m_oAbsMinTolerance.PSConverter = Converters.UnitlessConverter;
		}

		//------------------------------------------------------------

		public static RelayFunctionFrequency 
			Create(string sLabel)
		{
			RelayFunctionFrequency r = new RelayFunctionFrequency{Label = sLabel};
			r.SetSymbols();

			return r;
		}

		//------------------------------------------------------------

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			
			SetSymbols();
		}

		//------------------------------------------------------------

		private void SetSymbols()
		{
			// The "_f" suffix is used for the common symbols. The templates that follow carry only
			// the {0} placeholder.
			SetCommonSymbols("_f");

			CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("OF{0}enabled", EUnderOver.Over,
				ref m_aoOFEnabledPseudoFormula,	EnabledPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("OF{0}set", EUnderOver.Over, 
				ref m_aoOFPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("OF{0}Td", EUnderOver.Over,
				ref m_aoOFTimeDialSettingPseudoFormula,	TimeDialSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("OF{0}RsTk", EUnderOver.Over,
				ref m_aoOFResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);

			CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("UF{0}enabled", EUnderOver.Under,
				ref m_aoUFEnabledPseudoFormula, EnabledPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("UF{0}Set", EUnderOver.Under,
				ref m_aoUFPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("UF{0}Td", EUnderOver.Under,
				ref m_aoUFTimeDialSettingPseudoFormula, TimeDialSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("UF{0}RsTk", EUnderOver.Under,
				ref m_aoUFResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);

			// These calls pass one-dimensional arrays, so they resolve to a base-helper overload
			// that accepts T[]. No local helper is involved here.
			CreateTimeCharacteristicSymbols<MinimumPickupSettingPseudoFormula, Double>("OF{0}minSet", EUnderOver.Over,
				ref m_aoOFMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<MinimumPickupSettingPseudoFormula, Double>("UF{0}minSet", EUnderOver.Under,
				ref m_aoUFMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
		}

		#endregion
		#region RelayFunctionTime

		/// <summary>
		/// The attributes are written fully qualified, but they match those on the voltage type.
		/// The getter always returns Frequency.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("function-type")]
		[System.ComponentModel.DefaultValue(typeof(EFunctionType), "None")]
		public override EFunctionType FunctionType
		{
			get
			{
				return EFunctionType.Frequency;
			}
		}

		#endregion
		#region Element Faults

		[XmlIgnore]
		public override List<EFaultType>
			ElementFaultTypes
		{
			get
			{
				return s_cElementFaultTypes;
			}
		}
		/// <summary>
		/// Replaces the base fault setup with exactly one fault at index 0. It is a new
		/// TimeFaultSpec labelled with the localized SR.NewFault string and typed None, with true
		/// as the last argument.
		/// </summary>
		public override void InitializeFaults()
		{
			InsertNewFault(0, new TimeFaultSpec(), SR.NewFault, EFaultType.None, true);
		}

		/// <summary>
		/// Holds only None, which matches the fault created in InitializeFaults and the size-1
		/// arrays.
		/// </summary>
		private static
			readonly List<EFaultType> s_cElementFaultTypes = new List<EFaultType>
			{
				EFaultType.None
			};

		/// <summary>
		/// Keeps the 30.0 operating time used by the other types but sets the absolute minimum
		/// tolerance to 0.0.
		/// </summary>
		protected override void InitializeParameters(Relay oRelay)
		{
			base.InitializeParameters(oRelay);

			m_oInherentOperatingTime.CurrentValue = 30.0;
			m_oAbsMinTolerance.CurrentValue = 0.0;
		}
		
		#endregion
	}

	//----------------------------------------------------------------

	public class RelayFunctionVperHz : RelayFunctionTime
	{	
		#region Category

		public override string Category
		{ 
			get
			{
				return "Volts-per-Hertz";
			}
		}

		#endregion
		#region Pseudo Formulas

		/// <summary>
		/// Equals the two entries of this type's fault list. The switched-M helper indexes by that
		/// list, so the two must stay in step.
		/// </summary>
		private const int
			iFaults = 2;

		private EnabledPseudoFormula[,]
			m_aoEnabledPseudoFormula = new EnabledPseudoFormula[iFaults, 5];
		private PickupSettingPseudoFormula[,]
			m_aoPickupSettingPseudoFormula = new PickupSettingPseudoFormula[iFaults, 5];
		private TimeDialSettingPseudoFormula[,]
			m_aoTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[iFaults, 5];
		private ResetTimeConstantPseudoFormula[,]
			m_aoResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[iFaults, 5];
		private MinimumPickupSettingPseudoFormula[]
			m_aoMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[iFaults];

		private RelayFunctionVperHz()
		{
			// Volts-per-hertz reuses the voltage converter for its tolerance.
			m_oAbsMinTolerance.PSConverter = Converters.VoltageConverter;
		}

		//------------------------------------------------------------

		public static RelayFunctionVperHz 
			Create(string sLabel)
		{
			RelayFunctionVperHz r = new RelayFunctionVperHz{Label = sLabel};
			r.SetSymbols();

			return r;
		}

		//------------------------------------------------------------

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			
			SetSymbols();
		}

		//------------------------------------------------------------

		private void SetSymbols()
		{
			// The main characteristics are bound with EUnderOver.None, while the minimum-pickup
			// symbols below are bound with Over.
			SetCommonSymbols("_VpHz");

			CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("VpHz{0}{1}enabled", EUnderOver.None,
				ref m_aoEnabledPseudoFormula, EnabledPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("VpHz{0}{1}set", EUnderOver.None,
				ref m_aoPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("VpHz{0}{1}Td", EUnderOver.None,
				ref m_aoTimeDialSettingPseudoFormula, TimeDialSettingPseudoFormula.Create);
			CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("VpHz{0}{1}RsTk", EUnderOver.None,
				ref m_aoResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);
			CreateTimeCharacteristicSymbolsWithSwitchedM<MinimumPickupSettingPseudoFormula, Double>("VpHz{0}{1}inSet", EUnderOver.Over,
				ref m_aoMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
		}

		/// <summary>
		/// Like the _PhPh helper, it builds one formula per fault type at the matching index. Here
		/// the template's second placeholder receives a character chosen by the fault's symbol
		/// name.
		/// </summary>
		private void CreateTimeCharacteristicSymbolsWithSwitchedM<T, TRet>(
			string sTemplate, EUnderOver eUnderOver
			, ref T[] formulas
			, Func<string, TimeCharacteristicAccessor, T> ctor)
			where T : PseudoFormulaHolder<TRet, TimeCharacteristicAccessor>
		{
			int faultNumber = 0;
			foreach (EFaultType faultType in ElementFaultTypes)
			{
				string sFaultType = SymbolFaultName(faultType);

				// The choice is exact and case-sensitive. For example, "VpHz{0}{1}inSet" with
				// "PhN" gives "VpHzPhNminSet", while another name X gives "VpHzXMinSet".
				string symbolName = string.Format(sTemplate, sFaultType,
					sFaultType == "PhN" ? 'm' : 'M');

				formulas[faultNumber] = ctor(symbolName,
					new TimeCharacteristicAccessor(
						this, faultType, eUnderOver, 0));
				formulas[faultNumber].SetContext(FormulaContext);
				++faultNumber;
			}
		}

		#endregion
		#region RelayFunctionTime

		[XmlAttribute("function-type")]
		[DefaultValue(typeof(EFunctionType), "None")]
		public override EFunctionType FunctionType
		{
			get
			{
				return EFunctionType.VperHz;
			}
		}

		[XmlIgnore]
		public override ETestPointType TestPointType
		{ 
			get
			{
				return ETestPointType.Voltage;
			}
		}

		#endregion
		#region Element Faults

		[XmlIgnore]
		public override List<EFaultType>
			ElementFaultTypes
		{
			get
			{
				return s_cElementFaultTypes;
			}
		}

		/// <summary>
		/// The order fixes the array indexes: the phase-to-neutral entry lands at index 0 and the
		/// phase-to-phase entry at index 1.
		/// </summary>
		private static
			readonly List<EFaultType> s_cElementFaultTypes = new List<EFaultType>
			{
				EFaultType.PhaseToNeutral, 
				EFaultType.PhaseToPhase, 
			};

		/// <summary>
		/// The same defaults as frequency: an operating time of 30.0 and a tolerance of 0.0,
		/// applied after the base initialization.
		/// </summary>
		protected override void InitializeParameters(Relay oRelay)
		{
			base.InitializeParameters(oRelay);

			m_oInherentOperatingTime.CurrentValue = 30.0;
			m_oAbsMinTolerance.CurrentValue = 0.0;
		}
		
		#endregion
	}

	//----------------------------------------------------------------
}
