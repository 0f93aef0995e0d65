/*
 * Models an impedance relay function whose settings live in formula holders and whose per-fault
 * and per-zone values are published to a shared FormulaContext as named, read-only symbols.
 * Instances come from Create or from deserialization, and both paths end in SetSymbols. SetSymbols
 * builds the transformer-ratio holders, the per-fault and per-zone pseudo formulas and the
 * line-impedance pseudo formulas, and binds each to the context. Every pseudo formula reads its
 * value on demand through a small accessor that looks up its fault or zone by fault type and index
 * at call time, so symbols follow faults and zones added or removed later. When that fault or zone
 * is absent, numeric symbols report double.MinValue, boolean ones report false, and the
 * Dependencies list is empty.
 */
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// InitializeFaults creates one fault for each entry of ElementFaultTypes, each carrying its
	/// own zone list; the symbol arrays below use that fault-type order as their row index.
	/// </summary>
	public class RelayFunctionImpedance : RelayFunctionFault<ImpedanceFaultSpec>
	{
		#region Construction

		/// <summary>
		/// Left unset by the constructor and built in SetSymbols, where they are bound to the
		/// context together with the four transformer holders.
		/// </summary>
		private RelayFunctionBase.VTRatioFormula m_oVTRatioFormula;
		private RelayFunctionBase.CTRatioFormula m_oCTRatioFormula;

		/// <summary>
		/// These holders are created once and never replaced: their property setters copy into them
		/// with CopyFrom, so the contexts and fixed symbols set in the constructor stay attached.
		/// </summary>
		private FormulaHolderTime m_oInherentOperatingTime = new FormulaHolderTime();
		private FormulaHolder<double> m_oDistanceFromOrigin = new FormulaHolder<double>();
		private FormulaHolderTime m_oMaxAdditionalTimeDelay = new FormulaHolderTime();
		private FormulaHolder<double> m_oExponentOfCurve = new FormulaHolder<double>();
		private FormulaHolderPriSec m_dAbsMinTolerance = new FormulaHolderPriSec();
		private FormulaHolder<double> m_dAbsAngleTolerance = new FormulaHolder<double>();
		private FormulaHolderTime m_dAbsTimeTolerance = new FormulaHolderTime();

		/// <summary>
		/// Unlike the holders above, these vector objects can be swapped out by their property
		/// setters, which rebind the context and reapply the converter.
		/// </summary>
		private VectorFormulaImpedance m_oZ1LineImpedance = new VectorFormulaImpedance("Z1LineImpedance");
		private VectorFormulaImpedance m_oZ0LineImpedance = new VectorFormulaImpedance("Z0LineImpedance");
		private VectorFormulaImpedance m_oKNLineImpedance = new VectorFormulaImpedance("KNLine");

		/// <summary>
		/// Built by SetSymbols from the vector objects held at that moment, under the symbol names
		/// passed there.
		/// </summary>
		private VectorPolarPseudoFormulas m_oZ1LinePseudoFormulas;
		private VectorPolarPseudoFormulas m_oZ0LinePseudoFormulas;
		private VectorPolarPseudoFormulas m_oKNLinePseudoFormulas;

		/// <summary>
		/// Private, so instances come only from Create or the deserialization path, and both run
		/// SetSymbols afterward. Contexts are set here for the holders made by field initializers
		/// and for the base class nominal values.
		/// </summary>
		private RelayFunctionImpedance()
		{
			FormulaContextSupport.SetContexts(FormulaContext, m_cFaults, Z1LineImpedance, Z0LineImpedance, KNLineImpedance,
				m_oInherentOperatingTime, m_oDistanceFromOrigin, m_oMaxAdditionalTimeDelay, m_oExponentOfCurve,
				m_dAbsTimeTolerance, m_dAbsMinTolerance, m_dAbsAngleTolerance,
				NominalVoltagePhN, NominalVoltagePhPh, NominalCurrent);

			// Fixed symbols carry a _Z suffix, the same suffix used for VTR_Z, CTR_Z and the
			// transformer holders named in SetSymbols.
			m_oInherentOperatingTime.SetFixedSymbol("InhOpTime_Z");
			NominalVoltagePhN.SetFixedSymbol("VnPhN_Z");
			NominalVoltagePhPh.SetFixedSymbol("VnPhPh_Z");
			NominalCurrent.SetFixedSymbol("In_Z");

			// KN gets the unitless converter, while the two line impedances and the minimum
			// impedance tolerance get the impedance converter; the vector property setters reapply
			// the same choice whenever an object is replaced.
			Z1LineImpedance.PSConverter = Converters.ImpedanceConverter;
			Z0LineImpedance.PSConverter = Converters.ImpedanceConverter;
			KNLineImpedance.PSConverter = Converters.UnitlessConverter;
			m_dAbsMinTolerance.PSConverter = Converters.ImpedanceConverter;
		}

		/// <summary>
		/// Label is assigned in the object initializer, so it is already set when SetSymbols runs.
		/// </summary>
		public static RelayFunctionImpedance Create(string sLabel)
		{
			RelayFunctionImpedance oFunction = new RelayFunctionImpedance() { Label = sLabel };
			oFunction.SetSymbols();
			return oFunction;
		}

		/// <summary>
		/// Publishes the first output of CalculateKnToRnRph, computed from the line KN and Z1
		/// vectors, under the symbol RNLdRPhL.
		/// </summary>
		private RNRphPseudoFormula m_oRNRphPseudoFormula;
		private class RNRphPseudoFormula : RnXnPseudoFormula
		{
			public RNRphPseudoFormula(RelayFunctionImpedance src)
				: base("RNLdRPhL", src)
			{ }
			public override double CurrentValue
			{
				get
				{
					GetValues(out double r, out _);
					return r;
				}
			}
		}

		/// <summary>
		/// Publishes the second output of the same calculation under the symbol XNLdRPhL.
		/// </summary>
		private XNRphPseudoFormula m_oXNRphPseudoFormula;
		private class XNRphPseudoFormula : RnXnPseudoFormula
		{
			public XNRphPseudoFormula(RelayFunctionImpedance src)
				: base("XNLdRPhL", src)
			{ }
			public override double CurrentValue
			{
				get
				{
					GetValues(out _, out double x);
					return x;
				}
			}
		}
		/// <summary>
		/// Shared base for the two symbols above: each calls GetValues, which computes both outputs
		/// in one CalculateKnToRnRph call, and keeps only one of them. Dependencies and GetValues
		/// read the vector properties on every call, so they follow a KN or Z1 object that has been
		/// replaced through the property setters.
		/// </summary>
		private class RnXnPseudoFormula : PseudoFormulaHolder<double, RelayFunctionImpedance>
		{
			protected RnXnPseudoFormula(string sSymbol, RelayFunctionImpedance src)
				: base(sSymbol, src)
			{ }

			public override List<FormulaHolderBase> Dependencies =>
				new List<FormulaHolderBase>
				{
					DataSource.KNLineImpedance.FormulaHolder1, // KnL mag
					DataSource.KNLineImpedance.FormulaHolder2, // KnL angle
					DataSource.Z1LineImpedance.FormulaHolder1, // Z1L mag
					DataSource.Z1LineImpedance.FormulaHolder2, // Z1L angle
				};
			/// <summary>
			/// Passes R and ThetaDeg of KN first, then of Z1, in the order CalculateKnToRnRph takes
			/// them.
			/// </summary>
			protected void GetValues(out double r, out double x)
			{
				ZoneElementBase.CalculateKnToRnRph(
					DataSource.KNLineImpedance.R,
					DataSource.KNLineImpedance.ThetaDeg,
					DataSource.Z1LineImpedance.R,
					DataSource.Z1LineImpedance.ThetaDeg,
					out r, out x);
			}
		}
		#endregion

		#region Symbols
		/// <summary>
		/// Every per-zone symbol array has 24 zone slots for each fault type, whether or not that
		/// many zones exist. Slots past a fault's zone count resolve to a null zone and read as
		/// inactive, and zones at index 24 or higher get no symbols.
		/// </summary>
		private const int m_SymbolsMaxZones = 24;
		/// <summary>
		/// Must not be less than the number of entries in ElementFaultTypes, because the helpers
		/// fill one array row per entry; with the three types here, rows are 0 PhaseToNeutral, 1
		/// PhaseToPhase and 2 ThreePhase.
		/// </summary>
		private const int iFaults = 3;

		/// <summary>
		/// Builds every symbol object and binds it to FormulaContext. It runs from Create and again
		/// after deserialization, replacing all earlier symbol objects, so the pseudo formulas see
		/// the faults and vector objects held at that moment. The transformer holders are bound as
		/// one group, while each Create helper binds its own objects as it makes them.
		/// </summary>
		private void SetSymbols()
		{
			m_oVTRatioFormula = new VTRatioFormula("VTR_Z", this);
			m_oCTRatioFormula = new CTRatioFormula("CTR_Z", this);
			VTPrimary = new TransVTPrimaryFormulaHolder("VTpri_Z", this);
			VTSecondary = new TransVTSecondaryFormulaHolder("VTsec_Z", this);
			CTPrimary = new TransCTPrimaryFormulaHolder("CTpri_Z", this);
			CTSecondary = new TransCTSecondaryFormulaHolder("CTsec_Z", this);

			FormulaContextSupport.SetContexts(FormulaContext, m_oVTRatioFormula, m_oCTRatioFormula, VTPrimary, VTSecondary,
				CTPrimary, CTSecondary);

			// One symbol per fault type, named SepArcRes followed by that fault type's symbol
			// part.
			CreateFaultSymbols<SeparateArcResistancePseudoFormula, bool>("SepArcRes", ref m_aoSeparateArcResistancePseudoFormula,
				(s, f) => SeparateArcResistancePseudoFormula.Create(s, f));

			// These per-zone symbols exist for a single fault type only (three-phase here,
			// phase-to-neutral below), so their names carry no fault part.
			CreateZoneFaultSymbols<ThreePhMemDurationPseudoFormula, double>("_3Ph_VMemDuration", ref m_aoThreePhMemDurationPseudoFormula, ThreePhMemDurationPseudoFormula.Create, EFaultType.ThreePhase);

			// Residual-compensation symbols for each zone of the phase-to-neutral fault, in three
			// pairs that read GetResidualCompensation1 and GetResidualCompensation2 under the KN,
			// RN_RPh_XN_XPh and Z0_Z1 modes.
			CreateZoneFaultSymbols<PhNKNMagnitudePseudoFormula, double>("KNmag", ref m_aoPhNKNMagnitudePseudoFormulas, PhNKNMagnitudePseudoFormula.Create, EFaultType.PhaseToNeutral);
			CreateZoneFaultSymbols<PhNKNAnglePseudoFormula, double>("KNangle", ref m_aoPhNKNAnglePseudoFormulas, PhNKNAnglePseudoFormula.Create, EFaultType.PhaseToNeutral);
			CreateZoneFaultSymbols<PhNRNPseudoFormula, double>("RNdRPh", ref m_aoPhNRNPseudoFormula, PhNRNPseudoFormula.Create, EFaultType.PhaseToNeutral);
			CreateZoneFaultSymbols<PhNXNPseudoFormula, double>("XNdXPh", ref m_aoPhNXNPseudoFormula, PhNXNPseudoFormula.Create, EFaultType.PhaseToNeutral);
			CreateZoneFaultSymbols<PhNZ0ZnMagnitudePseudoFormula, double>("Z0Z1mag", ref m_aoPhNZ0ZnMagnitudePseudoFormulas, PhNZ0ZnMagnitudePseudoFormula.Create, EFaultType.PhaseToNeutral);
			CreateZoneFaultSymbols<PhNZ0ZnAnglePseudoFormula, double>("Z0Z1angle", ref m_aoPhNZ0ZnAnglePseudoFormulas, PhNZ0ZnAnglePseudoFormula.Create, EFaultType.PhaseToNeutral);

			// These seven sets exist for every fault type and zone, so each fills a 3 by 24 array
			// with 72 symbols.
			CreateZoneFaultSymbols<MinOperatingCurrentPseudoFormula, double>("_IminOp", ref m_aoMinOperatingCurrentPseudoFormulas, MinOperatingCurrentPseudoFormula.Create);
			CreateZoneFaultSymbols<KZsFactorPseudoFormula, double>("_kZsFactor", ref m_aoKZsFactorPseudoFormulas, KZsFactorPseudoFormula.Create);
			CreateZoneFaultSymbols<CharacteristicAnglePseudoFormula, double>("CA", ref m_aoCharacteristicAngleFormulas, CharacteristicAnglePseudoFormula.Create);
			CreateZoneFaultSymbols<EnabledPseudoFormula, bool>("enabled", ref m_aoEnabledPseudoFormulas, EnabledPseudoFormula.Create);
			CreateZoneFaultSymbols<OffsetPseudoFormula, double>("Offset", ref m_aoOffsetPseudoFormulas, OffsetPseudoFormula.Create);
			CreateZoneFaultSymbols<ReachPseudoFormula, double>("Rch", ref m_aoReachPseudoFormulas, ReachPseudoFormula.Create);
			CreateZoneFaultSymbols<TimeDelayPseudoFormula, double>("Td", ref m_aoTimeDelayPseudoFormulas, TimeDelayPseudoFormula.Create);

			// The KN set is given null for its third and fourth names, while Z0 and Z1 get all
			// four.
			m_oKNLinePseudoFormulas = new VectorPolarPseudoFormulas("kNLmag", "kNLangle", null, null, KNLineImpedance);
			m_oZ0LinePseudoFormulas = new VectorPolarPseudoFormulas("Z0Lmag", "Z0Langle", "R0L", "X0L", Z0LineImpedance);
			m_oZ1LinePseudoFormulas = new VectorPolarPseudoFormulas("Z1Lmag", "Z1Langle", "R1L", "X1L", Z1LineImpedance);
			m_oRNRphPseudoFormula = new RNRphPseudoFormula(this);
			m_oXNRphPseudoFormula = new XNRphPseudoFormula(this);
			FormulaContextSupport.SetContexts(FormulaContext, m_oKNLinePseudoFormulas, m_oZ0LinePseudoFormulas, m_oZ1LinePseudoFormulas,
				m_oRNRphPseudoFormula, m_oXNRphPseudoFormula);
		}
		/// <summary>
		/// Resolves the first fault of its type on each access instead of storing it, so the symbol
		/// follows that fault if it is replaced; callers here treat a null Fault as absent.
		/// </summary>
		private class FaultAccessor
		{
			public FaultAccessor(RelayFunctionImpedance oRFI, EFaultType eFaultType)
			{ m_oRFI = oRFI; m_eFaultType = eFaultType; }
			private readonly RelayFunctionImpedance m_oRFI;
			private readonly EFaultType m_eFaultType;
			public ImpedanceFaultSpec Fault => (ImpedanceFaultSpec)m_oRFI.FirstFault(m_eFaultType);
		}
		/// <summary>
		/// Base for per-zone symbols: a symbol counts as active only while its zone exists and that
		/// zone's Enabled holder is true. SymbolForSort receives the padded sort name built by the
		/// Create helpers.
		/// </summary>
		private abstract class ZoneFaultPseudoFormula<T> : PseudoFormulaHolder<T, ZoneFaultAccessor>
		{
			protected ZoneFaultPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, oZone)
				=> SymbolForSort = sSortSymbol;
			public override bool IsActive => DataSource.Zone != null && DataSource.Zone.Enabled.CurrentValue;
		}
		/// <summary>
		/// Looks its zone up through GetZone on each access, so a symbol created for zone slot 5
		/// reads null until its fault has at least six zones.
		/// </summary>
		private class ZoneFaultAccessor
		{
			public ZoneFaultAccessor(RelayFunctionImpedance oRFI, EFaultType eFaultType, int zoneNum)
			{ m_oRFI = oRFI; m_zoneNum = zoneNum; m_eFaultType = eFaultType; }
			private readonly RelayFunctionImpedance m_oRFI;
			private readonly int m_zoneNum;
			private readonly EFaultType m_eFaultType;
			public ZoneElementBase Zone => m_oRFI.GetZone(m_eFaultType, m_zoneNum);
		}
		/// <summary>
		/// Returns null when no fault of that type exists or the index is at or past the zone
		/// count; for a fault with three zones, indices 0 to 2 return zones and index 3 returns
		/// null.
		/// </summary>
		private ZoneElementBase GetZone(EFaultType eFaultType, int iZoneNum)
		{
			ImpedanceFaultSpec oFault = (ImpedanceFaultSpec)FirstFault(eFaultType);
			if (oFault == null || oFault.Zones.Count <= iZoneNum)
				return null;
			else
				return oFault.Zones[iZoneNum];
		}
		/// <summary>
		/// The six phase-to-neutral classes differ only in which GetResidualCompensation method and
		/// mode they call. All of them depend on the zone's KNRNRPhZ0 and ThetaXNXPhZ1 holders.
		/// With no zone they list no dependencies and report double.MinValue.
		/// </summary>
		private class PhNKNMagnitudePseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNKNMagnitudePseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNKNMagnitudePseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNKNMagnitudePseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};
			/// <summary>
			/// First output under KN mode; PhNKNAnglePseudoFormula takes the second output of the
			/// same mode.
			/// </summary>
			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation1(EResidualCompMode.KN) ?? double.MinValue;
		}
		private class PhNKNAnglePseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNKNAnglePseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNKNAnglePseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNKNAnglePseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};

			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation2(EResidualCompMode.KN) ?? double.MinValue;
		}
		private class PhNRNPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNRNPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNRNPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNRNPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};

			/// <summary>
			/// First output under RN_RPh_XN_XPh mode; PhNXNPseudoFormula reads the second output of
			/// that mode.
			/// </summary>
			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation1(EResidualCompMode.RN_RPh_XN_XPh) ?? double.MinValue;
		}
		private class PhNXNPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNXNPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNXNPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNXNPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};

			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation2(EResidualCompMode.RN_RPh_XN_XPh) ?? double.MinValue;
		}
		private class PhNZ0ZnMagnitudePseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNZ0ZnMagnitudePseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNZ0ZnMagnitudePseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNZ0ZnMagnitudePseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};
			/// <summary>
			/// First output under Z0_Z1 mode; the angle class below reads the second.
			/// </summary>
			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation1(EResidualCompMode.Z0_Z1) ?? double.MinValue;
		}
		private class PhNZ0ZnAnglePseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private PhNZ0ZnAnglePseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static PhNZ0ZnAnglePseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new PhNZ0ZnAnglePseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.KNRNRPhZ0,
					DataSource.Zone.ThetaXNXPhZ1,
				};
			public override double CurrentValue
				=> DataSource.Zone?.GetResidualCompensation2(EResidualCompMode.Z0_Z1) ?? double.MinValue;
		}
		private class ThreePhMemDurationPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private ThreePhMemDurationPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				: base(sSymbol, sSortSymbol, oZone)
			{ }
			public static ThreePhMemDurationPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new ThreePhMemDurationPseudoFormula(sSymbol, sSortSymbol, oZone);
			/// <summary>
			/// Depends only on the zone's voltage-memory duration holder.
			/// </summary>
			public override List<FormulaHolderBase> Dependencies
				=> DataSource.Zone == null
				? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.VMemoryDuration,
				};
			public override double CurrentValue
			{
				get
				{
					ZoneElementBase zone = DataSource.Zone;
					if (zone == null)
						return double.MinValue;
					// Converts seconds to milliseconds, so a duration of 0.05 s reads as 50.
					return zone.VMemoryDuration.CurrentValueInSeconds * 1000;
				}
			}
		}
		/// <summary>
		/// One slot per fault type, in ElementFaultTypes order.
		/// </summary>
		private SeparateArcResistancePseudoFormula[] m_aoSeparateArcResistancePseudoFormula = new SeparateArcResistancePseudoFormula[iFaults];
		/// <summary>
		/// Per-fault symbol that is active while a fault of its type exists. It returns false
		/// otherwise, which also keeps CurrentValue from reading through a null fault.
		/// </summary>
		private class SeparateArcResistancePseudoFormula : PseudoFormulaHolder<bool, FaultAccessor>
		{
			private SeparateArcResistancePseudoFormula(string sSymbol, FaultAccessor oFault)
				: base(sSymbol, oFault)
			{ }
			public static SeparateArcResistancePseudoFormula Create(string sSymbol, FaultAccessor oFault)
				=> new SeparateArcResistancePseudoFormula(sSymbol, oFault);
			public override bool IsActive => DataSource?.Fault != null;
			public override bool CurrentValue
			{
				get
				{
					if (!IsActive)
						return false;
					return DataSource.Fault.UseSepArcResistance.CurrentValue;
				}
			}
		}
		/// <summary>
		/// One-dimensional arrays are indexed by zone only, for the single fault type their symbols
		/// serve; the two-dimensional arrays are indexed as [fault-type row, zone].
		/// </summary>
		private PhNKNMagnitudePseudoFormula[] m_aoPhNKNMagnitudePseudoFormulas = new PhNKNMagnitudePseudoFormula[m_SymbolsMaxZones];
		private PhNKNAnglePseudoFormula[] m_aoPhNKNAnglePseudoFormulas = new PhNKNAnglePseudoFormula[m_SymbolsMaxZones];
		private PhNRNPseudoFormula[] m_aoPhNRNPseudoFormula = new PhNRNPseudoFormula[m_SymbolsMaxZones];
		private PhNXNPseudoFormula[] m_aoPhNXNPseudoFormula = new PhNXNPseudoFormula[m_SymbolsMaxZones];
		private PhNZ0ZnMagnitudePseudoFormula[] m_aoPhNZ0ZnMagnitudePseudoFormulas = new PhNZ0ZnMagnitudePseudoFormula[m_SymbolsMaxZones];
		private PhNZ0ZnAnglePseudoFormula[] m_aoPhNZ0ZnAnglePseudoFormulas = new PhNZ0ZnAnglePseudoFormula[m_SymbolsMaxZones];
		private ThreePhMemDurationPseudoFormula[] m_aoThreePhMemDurationPseudoFormula = new ThreePhMemDurationPseudoFormula[m_SymbolsMaxZones];
		private EnabledPseudoFormula[,] m_aoEnabledPseudoFormulas = new EnabledPseudoFormula[iFaults, m_SymbolsMaxZones];
		private MinOperatingCurrentPseudoFormula[,] m_aoMinOperatingCurrentPseudoFormulas = new MinOperatingCurrentPseudoFormula[iFaults, m_SymbolsMaxZones];
		private KZsFactorPseudoFormula[,] m_aoKZsFactorPseudoFormulas = new KZsFactorPseudoFormula[iFaults, m_SymbolsMaxZones];
		private CharacteristicAnglePseudoFormula[,] m_aoCharacteristicAngleFormulas = new CharacteristicAnglePseudoFormula[iFaults, m_SymbolsMaxZones];
		private OffsetPseudoFormula[,] m_aoOffsetPseudoFormulas = new OffsetPseudoFormula[iFaults, m_SymbolsMaxZones];
		private ReachPseudoFormula[,] m_aoReachPseudoFormulas = new ReachPseudoFormula[iFaults, m_SymbolsMaxZones];
		private TimeDelayPseudoFormula[,] m_aoTimeDelayPseudoFormulas = new TimeDelayPseudoFormula[iFaults, m_SymbolsMaxZones];

		/// <summary>
		/// Reports the zone's Enabled value, or false for a missing zone. Because the inherited
		/// IsActive also needs Enabled to be true, this symbol is inactive whenever its value is
		/// false.
		/// </summary>
		private class EnabledPseudoFormula : ZoneFaultPseudoFormula<bool>
		{
			private EnabledPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }

			public static EnabledPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new EnabledPseudoFormula(sSymbol, sSortSymbol, oZone);

			public override List<FormulaHolderBase> Dependencies => DataSource.Zone == null ? new List<FormulaHolderBase>() :
				new List<FormulaHolderBase>
				{
					DataSource.Zone.Enabled,
				};

			public override bool CurrentValue
				=> DataSource.Zone?.Enabled.CurrentValue ?? false;
		}

		/// <summary>
		/// Reads the zone's CharacteristicAngle holder directly, and reports double.MinValue
		/// without a zone.
		/// </summary>
		private class CharacteristicAnglePseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private CharacteristicAnglePseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }

			public static CharacteristicAnglePseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new CharacteristicAnglePseudoFormula(sSymbol, sSortSymbol, oZone);

			public override List<FormulaHolderBase> Dependencies => DataSource.Zone == null ? new List<FormulaHolderBase>() :
				new List<FormulaHolderBase>
				{
					DataSource.Zone.CharacteristicAngle,
				};

			public override double CurrentValue
				=> DataSource.Zone?.CharacteristicAngle.CurrentValue ?? double.MinValue;
		}

		/// <summary>
		/// Reads the zone's kZsFactor holder directly, and reports double.MinValue without a zone.
		/// </summary>
		private class KZsFactorPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private KZsFactorPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }

			public static KZsFactorPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new KZsFactorPseudoFormula(sSymbol, sSortSymbol, oZone);

			public override List<FormulaHolderBase> Dependencies => DataSource.Zone == null ? new List<FormulaHolderBase>()
				: new List<FormulaHolderBase>
				{
					DataSource.Zone.kZsFactor,
				};

			public override double CurrentValue
				=> DataSource.Zone?.kZsFactor.CurrentValue ?? double.MinValue;
		}

		/// <summary>
		/// Reads the zone's MinOperatingCurrent holder unchanged, with no unit conversion, unlike
		/// the time symbols.
		/// </summary>
		private class MinOperatingCurrentPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private MinOperatingCurrentPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }
			public static MinOperatingCurrentPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new MinOperatingCurrentPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies => DataSource.Zone == null ? new List<FormulaHolderBase>() :
				new List<FormulaHolderBase>
				{
					DataSource.Zone.MinOperatingCurrent,
				};

			public override double CurrentValue
			{
				get
				{
					ZoneElementBase oZone = DataSource.Zone;
					if (oZone == null)
					{
						return double.MinValue;
					}
					return oZone.MinOperatingCurrent.CurrentValue;
				}
			}
		}

		private class TimeDelayPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private TimeDelayPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }
			public static TimeDelayPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new TimeDelayPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies => DataSource.Zone == null ? new List<FormulaHolderBase>() :
				new List<FormulaHolderBase>
				{
					DataSource.Zone.NominalOpTime,
				};

			public override double CurrentValue
			{
				get
				{
					ZoneElementBase oZone = DataSource.Zone;
					if (oZone == null)
					{
						return double.MinValue;
					}
					// Converts the nominal operating time to milliseconds, in the same way as the
					// memory-duration symbol; 0.3 s reads as 300.
					return oZone.NominalOpTime.CurrentValueInSeconds * 1000;
				}
			}
		}

		/// <summary>
		/// Reach exists only on ZoneElementMho zones, so this class replaces the inherited IsActive
		/// with a type test alone. The symbol stays active for a disabled Mho zone, and zones of
		/// any other type get no dependencies and report double.MinValue.
		/// </summary>
		private class ReachPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private ReachPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }
			public static ReachPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new ReachPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
			{
				get
				{
					if (IsActive == false)
					{
						return new List<FormulaHolderBase>();
					}
					return new List<FormulaHolderBase>
					{
						((ZoneElementMho)DataSource.Zone).Reach,
					};
				}
			}
			public override bool IsActive => DataSource?.Zone is ZoneElementMho;

			public override double CurrentValue
			{
				get
				{
					if (IsActive == false)
						return double.MinValue;
					return ((ZoneElementMho)DataSource.Zone).Reach.CurrentValue;
				}
			}
		}

		/// <summary>
		/// Active for any ZoneElementMho, like ReachPseudoFormula, but only a ZoneElementOMho
		/// supplies an Offset holder. An active zone that is not a ZoneElementOMho lists no
		/// dependencies and reads 0 rather than double.MinValue.
		/// </summary>
		private class OffsetPseudoFormula : ZoneFaultPseudoFormula<double>
		{
			private OffsetPseudoFormula(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone) : base(sSymbol, sSortSymbol, oZone) { }
			public static OffsetPseudoFormula Create(string sSymbol, string sSortSymbol, ZoneFaultAccessor oZone)
				=> new OffsetPseudoFormula(sSymbol, sSortSymbol, oZone);
			public override List<FormulaHolderBase> Dependencies
			{
				get
				{
					if (IsActive == false || !(DataSource.Zone is ZoneElementOMho))
					{
						return new List<FormulaHolderBase>();
					}
					return new List<FormulaHolderBase>
					{
						((ZoneElementOMho)DataSource.Zone).Offset,
					};
				}
			}
			public override bool IsActive => DataSource?.Zone is ZoneElementMho;

			public override double CurrentValue
			{
				get
				{
					if (IsActive == false)
						return double.MinValue;
					ZoneElementOMho oZEM = DataSource.Zone as ZoneElementOMho;
					if (oZEM == null)
						return 0;
					return oZEM.Offset.CurrentValue;
				}
			}
		}

		#endregion

		#region Properties

		public override string Category => "Impedance";

		/// <summary>
		/// This order fixes the row index used by every two-dimensional symbol array and matches
		/// the insertion order in InitializeFaults.
		/// </summary>
		private static readonly List<EFaultType> s_cElementFaultTypes = new List<EFaultType>() {
					EFaultType.PhaseToNeutral,
					EFaultType.PhaseToPhase,
					EFaultType.ThreePhase
				};

		[XmlAttribute("function-type")]
		[DefaultValue(EFunctionType.None)]
		public override EFunctionType FunctionType => EFunctionType.Impedance;

		/// <summary>
		/// SetSymbols must run after the base has restored the serialized state, because the
		/// symbols resolve faults and are handed the vector objects present at that point.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			SetSymbols();
		}
		/// <summary>
		/// Inserts the three faults at indices 0, 1 and 2, in the same order as
		/// s_cElementFaultTypes.
		/// </summary>
		public override void InitializeFaults()
		{
			InitializeNewFault(0, EFaultType.PhaseToNeutral);
			InitializeNewFault(1, EFaultType.PhaseToPhase);
			InitializeNewFault(2, EFaultType.ThreePhase);
		}

		/// <summary>
		/// Defaults applied after the base defaults. Taking the first vector value as magnitude and
		/// the second as angle, as the dependency lists label them, Z1 is 1 at 75, Z0 is four times
		/// that at the same angle, and KN is 1 at 0.
		/// </summary>
		protected override void InitializeParameters(Relay oRelay)
		{
			base.InitializeParameters(oRelay);
			m_dAbsMinTolerance.CurrentValue = 0.1;
			m_dAbsTimeTolerance.CurrentValue = 30;
			m_dAbsAngleTolerance.CurrentValue = 3;
			m_oInherentOperatingTime.CurrentValue = 10.0;
			m_oZ1LineImpedance.CurrentValue1 = 1.0;
			m_oZ1LineImpedance.CurrentValue2 = 75.0;
			m_oZ0LineImpedance.CurrentValue1 = 4.0;
			m_oZ0LineImpedance.CurrentValue2 = 75.0;
			m_oKNLineImpedance.CurrentValue1 = 1.0;
			m_oKNLineImpedance.CurrentValue2 = 0.0;
			DistanceFromOrigin.CurrentValue = 80.0;
			MaxAdditionalTimeDelay.CurrentValue = 300.0;
			ExponentOfCurve.CurrentValue = 3.0;
		}

		/// <summary>
		/// Creates an empty ImpedanceFaultSpec, names it from the localized fault-type text, and
		/// inserts it at the given index.
		/// </summary>
		private void InitializeNewFault(int ixInsert, EFaultType eType)
		{
			FaultSpecBase oImpFault = new ImpedanceFaultSpec();
			string sFaultName = SR.NewFault_wType(F6Shared.Localizer.EnumString(typeof(EFaultType), eType));
			InsertNewFault(ixInsert, oImpFault, sFaultName, eType, false);
		}

		/// <summary>
		/// Exposes the same collection object that the constructor binds to the formula context.
		/// </summary>
		[XmlArray("faults"), XmlArrayItem("fault")]
		public FormulaOwnerCollection<ImpedanceFaultSpec> ImpedanceFaults => m_cFaults;

		[XmlElement("z1-line-impedance")]
		public VectorFormulaImpedance Z1LineImpedance
		{
			get => m_oZ1LineImpedance;
			set
			{
				// UpdateProperty swaps the stored object and binds the context. The converter is
				// assigned again because the constructor set it only on the original object.
				FormulaContextSupport.UpdateProperty(ref m_oZ1LineImpedance, value, FormulaContext);
				value.PSConverter = Converters.ImpedanceConverter;
			}
		}

		[XmlElement("z0-line-impedance")]
		public VectorFormulaImpedance Z0LineImpedance
		{
			get => m_oZ0LineImpedance;
			set
			{
				FormulaContextSupport.UpdateProperty(ref m_oZ0LineImpedance, value, FormulaContext);
				value.PSConverter = Converters.ImpedanceConverter;
			}
		}

		[XmlElement("kn-line-impedance")]
		public VectorFormulaImpedance KNLineImpedance
		{
			get => m_oKNLineImpedance;
			set
			{
				FormulaContextSupport.UpdateProperty(ref m_oKNLineImpedance, value, FormulaContext);
				value.PSConverter = Converters.UnitlessConverter;
			}
		}

		[XmlAttribute("impedance-correction")]
		public bool ImpedanceCorrection { get; set; }

		/// <summary>
		/// These setters copy into the existing holders instead of replacing them, which keeps the
		/// contexts and the InhOpTime_Z fixed symbol set in the constructor.
		/// </summary>
		[XmlElement("inherent-operating-time")]
		public FormulaHolderTime InherentOperatingTime { get => m_oInherentOperatingTime; set => m_oInherentOperatingTime.CopyFrom(value); }

		[XmlElement("distance-from-origin")]
		public FormulaHolder<double> DistanceFromOrigin { get => m_oDistanceFromOrigin; set => m_oDistanceFromOrigin.CopyFrom(value); }

		[XmlElement("max-additional-time-delay")]
		public FormulaHolderTime MaxAdditionalTimeDelay { get => m_oMaxAdditionalTimeDelay; set => m_oMaxAdditionalTimeDelay.CopyFrom(value); }

		[XmlElement("exponent-curve")]
		public FormulaHolder<double> ExponentOfCurve { get => m_oExponentOfCurve; set => m_oExponentOfCurve.CopyFrom(value); }

		[XmlElement("absolute-minimum-tolerance")]
		public FormulaHolderPriSec AbsMinImpedanceTolerance { get => m_dAbsMinTolerance; set => m_dAbsMinTolerance.CopyFrom(value); }

		[XmlElement("time-absolute-minimum-tolerance")]
		public FormulaHolderTime AbsMinTimeTolerance { get => m_dAbsTimeTolerance; set => m_dAbsTimeTolerance.CopyFrom(value); }

		[XmlElement("angle-tolerance")]
		public FormulaHolder<double> AbsAngleTolerance { get => m_dAbsAngleTolerance; set => m_dAbsAngleTolerance.CopyFrom(value); }

		[XmlIgnore]
		public override List<EFaultType> ElementFaultTypes => s_cElementFaultTypes;

		/// <summary>
		/// Builds a new flat list on each call, fault by fault in Faults order, so changes to the
		/// returned list do not reach the faults.
		/// </summary>
		[XmlIgnore]
		public List<ZoneElementBase> Zones
		{
			get
			{
				List<ZoneElementBase> oAllZones = new List<ZoneElementBase>();
				foreach (ImpedanceFaultSpec oSpec in Faults)
				{
					oAllZones.AddRange(oSpec.Zones);
				}
				return oAllZones;
			}
		}

		/// <summary>
		/// Fills formulas from index 0 with one symbol per fault type, so the array needs at least
		/// as many slots as ElementFaultTypes has entries. Each name is sName followed by
		/// SymbolFaultName for that fault type.
		/// </summary>
		private void CreateFaultSymbols<T, TRet>(string sName, ref T[] formulas, Func<string, FaultAccessor, T> ctor)
			where T : PseudoFormulaHolder<TRet, FaultAccessor>
		{
			int ix = 0;
			foreach (EFaultType eFaultType in ElementFaultTypes)
			{
				string sFullName = string.Format("{0}{1}", sName, SymbolFaultName(eFaultType));
				formulas[ix] = ctor(sFullName, new FaultAccessor(this, eFaultType));
				formulas[ix].SetContext(FormulaContext);
				++ix;
			}
		}

		/// <summary>
		/// Fills a [fault-type, zone] array for all 24 zone slots. The display name numbers zones
		/// from 1 without padding, while the sort name pads the number to two characters. Zone
		/// index 0 therefore gives Zn1 and Zn 1, and index 9 gives Zn10 in both, which keeps Zn 2
		/// ahead of Zn10 when the names are sorted as text.
		/// </summary>
		private void CreateZoneFaultSymbols<T, TRet>(string sName, ref T[,] formulas, Func<string, string, ZoneFaultAccessor, T> ctor)
			where T : PseudoFormulaHolder<TRet, ZoneFaultAccessor>
		{
			//for each zone
			for (int ixZoneNum = 0; ixZoneNum < m_SymbolsMaxZones; ++ixZoneNum)
			{
				int ix = 0;
				//for each fault type
				foreach (EFaultType eFaultType in ElementFaultTypes)
				{
					string sFullName = string.Format("Zn{0}{1}{2}", ixZoneNum + 1, SymbolFaultName(eFaultType), sName);
					string sFullSortName = string.Format("Zn{0,2}{1}{2}", ixZoneNum + 1, SymbolFaultName(eFaultType), sName);
					//symbols expect a generic for the type of data they hold.
					formulas[ix, ixZoneNum] = ctor(sFullName, sFullSortName, new ZoneFaultAccessor(this, eFaultType, ixZoneNum));
					formulas[ix, ixZoneNum].SetContext(FormulaContext);
					++ix;
				}
			}
		}

		/// <summary>
		/// Single-fault-type variant: every zone slot is bound to eFaultType, and the names omit
		/// the fault part, so zone index 0 of the KNmag set is named Zn1KNmag with sort name Zn
		/// 1KNmag.
		/// </summary>
		private void CreateZoneFaultSymbols<T, TRet>(string sName, ref T[] formulas, Func<string, string, ZoneFaultAccessor, T> ctor, EFaultType eFaultType)
			where T : PseudoFormulaHolder<TRet, ZoneFaultAccessor>
		{
			//for each zone
			for (int ixZoneNum = 0; ixZoneNum < m_SymbolsMaxZones; ++ixZoneNum)
			{
				string sFullName = string.Format("Zn{0}{1}", ixZoneNum + 1, sName);
				string sFullSortName = string.Format("Zn{0,2}{1}", ixZoneNum + 1, sName);
				//symbols expect a generic for the type of data they hold.
				formulas[ixZoneNum] = ctor(sFullName, sFullSortName, new ZoneFaultAccessor(this, eFaultType, ixZoneNum));
				formulas[ixZoneNum].SetContext(FormulaContext);
			}
		}

		#endregion
	}
}
