/*
 * Models a directional relay function with one element for each of phase A, B, C, zero and
 * negative sequence. Code builds instances through Create, which sets the label and builds the VT
 * and CT transformer and ratio formula holders with fixed "_Dir" symbols. After XML
 * deserialization, PostProcessDeserialization rebuilds those holders and reapplies each element's
 * symbol. InitializeFaults fills DirectionalElements with default elements whose operating and
 * polarizing quantities follow their fault type. The label methods turn quantities into display
 * text using the relay's phase symbols, or plain A, B and C when there is no relay.
 */
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class RelayFunctionDirectional : RelayFunctionBase
	{
		/// <summary>
		/// One entry per element built by InitializeFaults; ElementFaultTypes returns this same
		/// static list, shared by every instance.
		/// </summary>
		private static readonly List<EFaultType> s_cElementFaultTypes = new List<EFaultType>
		{
			EFaultType.PhaseA,
			EFaultType.PhaseB,
			EFaultType.PhaseC,
			EFaultType.ZeroSequence,
			EFaultType.NegativeSequence
		};

		/// <summary>
		/// Assigned only in SetSymbols, which registers them with the function's formula context
		/// alongside the transformer holders; they stay null until it runs.
		/// </summary>
		private RelayFunctionBase.VTRatioFormula m_oVTRatioFormula;
		private RelayFunctionBase.CTRatioFormula m_oCTRatioFormula;

		public override string Category
		{ get { return "Directional element"; } }

		[XmlArray("fault-elements"), XmlArrayItem(("fault-element"))]
		public FormulaOwnerCollection<DirectionalElementInfo> DirectionalElements { get; } = new FormulaOwnerCollection<DirectionalElementInfo>();

		/// <summary>
		/// Private, so code outside the class must go through Create; the nominal voltage and
		/// current symbols are fixed here because they do not depend on the label.
		/// </summary>
		private RelayFunctionDirectional()
		{
			NominalVoltagePhN.SetFixedSymbol("VnPhN_Dir");
			NominalVoltagePhPh.SetFixedSymbol("VnPhPh_Dir");
			NominalCurrent.SetFixedSymbol("In_Dir");
			FormulaContextSupport.SetContexts(FormulaContext, NominalVoltagePhN, NominalVoltagePhPh, NominalCurrent, DirectionalElements);
		}

		public static RelayFunctionDirectional Create(string sLabel)
		{
			RelayFunctionDirectional oFunc = new RelayFunctionDirectional();
			oFunc.Label = sLabel;
			oFunc.SetSymbols();
			return oFunc;
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			// The base runs first; SetSymbols and the per-element SetSymbol calls then give a
			// deserialized instance the same symbols as one made by Create.
			base.PostProcessDeserialization(oRoot, oParent);
			SetSymbols();

			foreach(DirectionalElementInfo oElm in DirectionalElements)
			{
				oElm.SetSymbol();
			}
		}

		private void SetSymbols()
		{
			// Each call replaces all six holders with new instances, so the context registration
			// on the last line must follow every rebuild.
			VTPrimary = new RelayFunctionBase.TransVTPrimaryFormulaHolder("VTpri_Dir", this);
			VTSecondary = new RelayFunctionBase.TransVTSecondaryFormulaHolder("VTsec_Dir", this);
			CTPrimary = new RelayFunctionBase.TransCTPrimaryFormulaHolder("CTpri_Dir", this);
			CTSecondary = new RelayFunctionBase.TransCTSecondaryFormulaHolder("CTsec_Dir", this);
			m_oVTRatioFormula = new RelayFunctionBase.VTRatioFormula("VTR_Dir", this);
			m_oCTRatioFormula = new RelayFunctionBase.CTRatioFormula("CTR_Dir", this);
			FormulaContextSupport.SetContexts(FormulaContext, VTPrimary, VTSecondary, CTPrimary, CTSecondary, m_oVTRatioFormula, m_oCTRatioFormula);
		}

		[XmlAttribute("function-type"), DefaultValue(EFunctionType.None)]
		public override EFunctionType FunctionType
		{
			get { return EFunctionType.Directional; }
		}

		public DirectionalElementInfo GetElement(EFaultType ElementFaultType)
		{
			// Returns null when no element has that fault type, for example before
			// InitializeFaults has run.
			return DirectionalElements.FirstOrDefault(e => e.ElementFaultType == ElementFaultType);
		}

		[XmlIgnore]
		public override List<EFaultType> ElementFaultTypes
		{
			get { return s_cElementFaultTypes; }
		}

		/// <summary>
		/// Adds one default element per fault type without checking for existing ones, so a second
		/// call adds duplicates and GetElement keeps returning the first match.
		/// </summary>
		public override void InitializeFaults()
		{
			foreach(EFaultType eType in s_cElementFaultTypes)
			{
				InitializeElement(eType);
			}
		}

		/// <summary>
		/// Defaults are enabled, MTA 0, tolerance 2.0 and operation time 0.1, with quantities
		/// matched to the fault type; SetSymbol runs before the element joins the collection.
		/// </summary>
		private void InitializeElement(EFaultType eElementFaultType)
		{
			DirectionalElementInfo oElm = new DirectionalElementInfo();
			oElm.Enabled.CurrentValue = true;
			oElm.ElementFaultType = eElementFaultType;
			oElm.OperatingQuantity = GetOperatingQty(eElementFaultType);
			oElm.PolarizingQuantity = GetPolarizingQty(eElementFaultType);
			oElm.MTA.CurrentValue = 0;
			oElm.Tolerance.CurrentValue = 2.0;
			oElm.OperationTime.CurrentValue = 0.1;
			oElm.SetSymbol();
			DirectionalElements.Add(oElm);
		}

		/// <summary>
		/// Maps each fault type to its own quantity, for example ZeroSequence to ThreeI0 here and
		/// to ThreeV0 in GetPolarizingQty; PhaseA and any unlisted type fall back to phase A.
		/// </summary>
		private EDirOperatingQuantity GetOperatingQty(EFaultType eElementFaultType)
		{
			switch (eElementFaultType)
			{
				case EFaultType.PhaseB:
					return EDirOperatingQuantity.IB;
				case EFaultType.PhaseC:
					return EDirOperatingQuantity.IC;
				case EFaultType.ZeroSequence:
					return EDirOperatingQuantity.ThreeI0;
				case EFaultType.NegativeSequence:
					return EDirOperatingQuantity.ThreeI2;
				case EFaultType.PhaseA:
				default:
					return EDirOperatingQuantity.IA;
			}
		}

		private EDirPolarizingQuantity GetPolarizingQty(EFaultType eElementFaultType)
		{
			switch (eElementFaultType)
			{
				case EFaultType.PhaseB:
					return EDirPolarizingQuantity.VB;
				case EFaultType.PhaseC:
					return EDirPolarizingQuantity.VC;
				case EFaultType.ZeroSequence:
					return EDirPolarizingQuantity.ThreeV0;
				case EFaultType.NegativeSequence:
					return EDirPolarizingQuantity.ThreeV2;
				case EFaultType.PhaseA:
				default:
					return EDirPolarizingQuantity.VA;
			}
		}

		public string GetElementFaultLabel(EFaultType eElementFaultType, Relay oRelay)
		{
			// Phase cases need a non-null relay, unlike the quantity label methods. String.Replace
			// is ordinal and case-sensitive and swaps every uppercase occurrence of the letter in
			// the localized text, not only the phase letter.
			switch (eElementFaultType)
			{
				case EFaultType.PhaseA:
					return F6Shared.Localizer.EnumString(typeof(EFaultType), eElementFaultType).Replace("A", oRelay.PhaseSymbolA);
				case EFaultType.PhaseB:
					return F6Shared.Localizer.EnumString(typeof(EFaultType), eElementFaultType).Replace("B", oRelay.PhaseSymbolB);
				case EFaultType.PhaseC:
					return F6Shared.Localizer.EnumString(typeof(EFaultType), eElementFaultType).Replace("C", oRelay.PhaseSymbolC);
				case EFaultType.ZeroSequence:
				case EFaultType.NegativeSequence:
					return F6Shared.Localizer.EnumString(typeof(EFaultType), eElementFaultType);
				default:
					// Types without a localized label show their raw enum name, which is null for
					// a value outside the enum.
					return Enum.GetName(typeof(EFaultType), eElementFaultType);
			}
		}

		public string GetPolarizingQtyLabel(EDirPolarizingQuantity ePolarizingQty, Relay oRelay, bool bIsPlot)
		{
			// Falls back to A, B and C when there is no relay or it has no symbol for a phase.
			string[] arrPhaseSymbols = new string[]
			{
				oRelay?.PhaseSymbolA ?? "A",
				oRelay?.PhaseSymbolB ?? "B",
				oRelay?.PhaseSymbolC ?? "C"
			};

			switch(ePolarizingQty)
			{
				// Phase and phase-pair labels are composed from the symbols, so VCA with symbols
				// R, S, T gives "VTR". Sequence and other quantities use localized text, in the
				// short form when bIsPlot is set.
				case EDirPolarizingQuantity.VB:
					return "V" + arrPhaseSymbols[1];
				case EDirPolarizingQuantity.VC:
					return "V" + arrPhaseSymbols[2];
				case EDirPolarizingQuantity.VAB:
					return "V" + arrPhaseSymbols[0] + arrPhaseSymbols[1];
				case EDirPolarizingQuantity.VBC:
					return "V" + arrPhaseSymbols[1] + arrPhaseSymbols[2];
				case EDirPolarizingQuantity.VCA:
					return "V" + arrPhaseSymbols[2] + arrPhaseSymbols[0];
				case EDirPolarizingQuantity.V0:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_V0; }
					else
					{ return SR.EDirPolarizingQuantity_V0_SHORT; }
				case EDirPolarizingQuantity.ThreeV0:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_ThreeV0; }
					else
					{ return SR.EDirPolarizingQuantity_ThreeV0_SHORT; }
				case EDirPolarizingQuantity.V2:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_V2; }
					else
					{ return SR.EDirPolarizingQuantity_V2_SHORT; }
				case EDirPolarizingQuantity.ThreeV2:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_ThreeV2; }
					else
					{ return SR.EDirPolarizingQuantity_ThreeV2_SHORT; }
				case EDirPolarizingQuantity.IP:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_IP; }
					else
					{ return SR.EDirPolarizingQuantity_IP_SHORT; }
				case EDirPolarizingQuantity.VP:
					if (!bIsPlot)
					{ return SR.EDirPolarizingQuantity_VP; }
					else
					{ return SR.EDirPolarizingQuantity_VP_SHORT; }
				case EDirPolarizingQuantity.VA:
				default:
					return "V" + arrPhaseSymbols[0];
			}
		}

		public string GetOperatingQtyLabel(EDirOperatingQuantity eOperatingQty, Relay oRelay, bool bIsPlot)
		{
			// Same composition as GetPolarizingQtyLabel with an "I" prefix, so ICA with symbols R,
			// S, T gives "ITR"; unlisted quantities show phase A.
			string[] arrPhaseSymbols = new string[]
			{
				oRelay?.PhaseSymbolA ?? "A",
				oRelay?.PhaseSymbolB ?? "B",
				oRelay?.PhaseSymbolC ?? "C"
			};

			switch (eOperatingQty)
			{
				case EDirOperatingQuantity.IB:
					return "I" + arrPhaseSymbols[1];
				case EDirOperatingQuantity.IC:
					return "I" + arrPhaseSymbols[2];
				case EDirOperatingQuantity.IAB:
					return "I" + arrPhaseSymbols[0] + arrPhaseSymbols[1];
				case EDirOperatingQuantity.IBC:
					return "I" + arrPhaseSymbols[1] + arrPhaseSymbols[2];
				case EDirOperatingQuantity.ICA:
					return "I" + arrPhaseSymbols[2] + arrPhaseSymbols[0];
				case EDirOperatingQuantity.I0:
					if (!bIsPlot)
					{ return SR.EDirOperatingQuantity_I0; }
					else
					{ return SR.EDirOperatingQuantity_I0_SHORT; }
				case EDirOperatingQuantity.ThreeI0:
					if (!bIsPlot)
					{ return SR.EDirOperatingQuantity_ThreeI0; }
					else
					{ return SR.EDirOperatingQuantity_ThreeI0_SHORT; }
				case EDirOperatingQuantity.I2:
					if (!bIsPlot)
					{ return SR.EDirOperatingQuantity_I2; }
					else
					{ return SR.EDirOperatingQuantity_I2_SHORT; }
				case EDirOperatingQuantity.ThreeI2:
					if (!bIsPlot)
					{ return SR.EDirOperatingQuantity_ThreeI2; }
					else
					{ return SR.EDirOperatingQuantity_ThreeI2_SHORT; }
				case EDirOperatingQuantity.IN:
					if (!bIsPlot)
					{ return SR.EDirOperatingQuantity_IN; }
					else
					{ return SR.EDirOperatingQuantity_IN_SHORT; }
				case EDirOperatingQuantity.IA:
				default:
					return "I" + arrPhaseSymbols[0];
			}
		}
	}
}
