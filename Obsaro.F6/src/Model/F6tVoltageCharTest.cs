/*
 * Voltage-characteristic variant of the shared V/F characteristic test. It fixes the test type to
 * VoltageChar, converts test points with the voltage converter and offers nine fault types. Under
 * tests keep their fault selection in the inherited under dictionary, which IsFaultSelected
 * consults in place of the base selection. Rated values scale a nominal voltage by the inherited
 * multiplier. The min/max helpers clamp to the allowable maximum voltage and then round to the
 * voltage format.
 */
using Obsaro.FormulaEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// F6tVoltageCharTest
	/// </summary>
	public class F6tVoltageCharTest : F6tVFCharTest
	{
		#region constructor
		/// <summary>
		/// This static list is shared by all instances. It is marked XmlIgnore through
		/// TestFaultTypes, so it is never read from saved files.
		/// </summary>
		private static readonly List<EFaultType> s_cTestFaultTypes = new List<EFaultType>
		{ 
			EFaultType.AN,
			EFaultType.BN,
			EFaultType.CN,
			EFaultType.AB,
			EFaultType.BC,
			EFaultType.CA,
			EFaultType.ABC,
			EFaultType.ThreeV0,
			EFaultType.V2
			
		};

		#endregion
		#region PublicPropeties
		protected override Obsaro.Units.PriSecConverter TestPointConverter
		{
			get
			{
				return Converters.VoltageConverter;
			}
		}


		public override EPSTestStepType TestType
		{
			get
			{
				return EPSTestStepType.VoltageChar;
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// In an under test, a fault counts as selected when any entry in the under dictionary is
		/// true. An empty dictionary gives false.
		/// </summary>
		public override bool IsFaultSelected
		{
			get
			{
				if (IsUnderXxTest)
				{
					return m_cTestFaultsUnder.Dictionary.ContainsValue(true);
				}
				else
				{
					return base.IsFaultSelected;
				}
			}
		}

		[XmlIgnore()]
		public override List<EFaultType> TestFaultTypes
		{
			get
			{
				return s_cTestFaultTypes;
			}
		}
		#endregion

		#region Public Methods

		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			this.SetDefaultTiming(EPSTestStepType.VoltageChar);
		}

		/// <summary>
		/// Only EFaultType.PhaseToPhase selects the phase-to-phase nominal. Every other value
		/// passed in uses the phase-to-neutral nominal.
		/// </summary>
		public override double GetElementRatedValue(EFaultType eTestPointFaultType, bool bUnde)
		{
			double iref;
			if (eTestPointFaultType != EFaultType.PhaseToPhase)
			{
				// The nominal keeps its decimals before scaling, so a fractional nominal
				// voltage is rated exactly.
				iref = (double)RelayFunction?.NominalVoltagePhN.CurrentValue;
			}
			else
			{
				iref = (double)RelayFunction?.NominalVoltagePhPh.CurrentValue;
			}
			return iref * GetMultiplier(eTestPointFaultType, bUnde);
		}


		/// <summary>
		/// Both branches pass through Math.Min with the allowable maximum, so an under ceiling of
		/// MAXMULTIPLEUNDER·tap can never exceed it. For example, with an allowable 300 V, tap 69
		/// and factor 1, an over test yields 300 / 69 ≈ 4.35 as a multiple before format rounding.
		/// </summary>
		public override double GetMaxMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType,
		int iSetElementIndex)
		{
			var elementFaulType = GetElementFaultType(eTestPointFaultType);
			var tap = GetTapValue(eTestPointFaultType, IsUnderXxTest);
			var setValueFactor = GetSetValueFactor(iSetElementIndex, elementFaulType);
			var initialValue = IsUnderXxTest ? MAXMULTIPLEUNDER * tap : GetAllowableMaxVoltage();
			double temp = 0;

			if (bIsMultiple)
				temp = Math.Min(initialValue, GetAllowableMaxVoltage()) / (tap * setValueFactor);
			else
				temp = Math.Min(initialValue, GetAllowableMaxVoltage());

			return Convert.ToDouble(temp.ToString(GetFormat(ETestPointType.Voltage)));
		}

		/// <summary>
		/// This mirrors the frequency version. A multiple is min / factor and an absolute value is
		/// tap·min, and MINMULTIPLEUNDER applies only in under tests.
		/// </summary>
		public override double GetMinMutltipleOrTestValue(bool bIsMultiple,
		EFaultType eTestPointFaultType, 
		int iSetElementIndex)
		{
			var elementFaulType = GetElementFaultType(eTestPointFaultType);
			var min = IsUnderXxTest ? MINMULTIPLEUNDER : MINMULTIPLEOVER;
			var tap = GetTapValue(eTestPointFaultType, IsUnderXxTest);
			var setValueFactor = GetSetValueFactor(iSetElementIndex, elementFaulType);

			var temp = bIsMultiple ? min / setValueFactor : tap * min;
			return Convert.ToDouble(temp.ToString(GetFormat(ETestPointType.Voltage)));
		}
		#endregion

	}
}
