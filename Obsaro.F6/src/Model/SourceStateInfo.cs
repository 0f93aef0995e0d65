/*
 * Holds one source state's amplitude, phase angle in degrees and frequency as formula holders, and
 * exposes them in two ways. The live holders are used during execution. For XML, the getters build
 * new holders filled by CopyFrom, and the setters call CopyFrom on the existing holders, so
 * serialization never hands out or swaps the live objects. Setting Source passes its converter to
 * the amplitude holder; SetContext and SetSourceInfo forward to all three holders.
 */
using System;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// State Amplitude, Phase Angle, and Frequency components
	/// </summary>
	public class SourceStateInfo : IFormulaOwner, ICloneable
	{
		#region Instance Data

		private Source m_oSource;
		private FormulaHolderActionPriSec m_oAmplitude = new FormulaHolderActionPriSec();
		private FormulaHolderAction m_oPhase = new FormulaHolderAction();
		private FormulaHolderAction m_oFrequency = new FormulaHolderAction();

		#endregion Instance Data

		#region Properties
		
		[XmlIgnore]
		public Source Source
		{
			get { return m_oSource; }
			set
			{
				m_oSource = value;
				// value is dereferenced here, so Source cannot be set to null. Only the amplitude
				// holder receives the converter.
				m_oAmplitude.PSConverter = value.PSConverter;
				
			}
		}

		[XmlElement("amplitude")]
		public FormulaHolderPriSec XML_Amplitude
		{
			get
			{
                // Returns a new holder, never the live one, so callers cannot change the live
                // holder through it.
                FormulaHolderPriSec oHolder = new FormulaHolderPriSec();
                oHolder.CopyFrom(m_oAmplitude);
                return oHolder;
            }
			set
            {
                // Fills the existing holder instead of replacing it, so every reference to the
                // live holder stays the same object.
                m_oAmplitude.CopyFrom(value);
			}
		}

		[XmlElement("phase-angle-degrees")]
		public FormulaHolder<double> XML_Phase
		{
			get
			{
                FormulaHolder<double> oHolder = new FormulaHolder<double>();
                oHolder.CopyFrom(m_oPhase);
                return oHolder;
            }
			set
            {
                m_oPhase.CopyFrom(value);
            }
		}

		[XmlElement("frequency")]
		public FormulaHolder<double> XML_Frequency
		{
			get
			{
                 FormulaHolder<double> oHolder = new FormulaHolder<double>();
                 oHolder.CopyFrom(m_oFrequency);
                 return oHolder;
            }
			set
            {
                m_oFrequency.CopyFrom(value);
            }
		}

		[XmlIgnore]
		public FormulaHolderActionPriSec Amplitude
		{
			get { return m_oAmplitude; }
		}

		[XmlIgnore]
		public FormulaHolderAction Phase
		{
			get { return m_oPhase; }
		}

		[XmlIgnore]
		public FormulaHolderAction Frequency
		{
			get { return m_oFrequency; }
		}

		[XmlIgnore]
		public Complex ComplexValue
		{
			// Phase is converted from degrees to radians before FromPolar; for example, 90 becomes
			// π/2.
			get { return Complex.FromPolar(Amplitude.CurrentValue, m_oPhase.CurrentValue * Math.PI / 180); }
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor.
		/// </summary>
		public SourceStateInfo()
		{
		}

		#endregion Constructors

		#region Methods
		#region Operator Methods
		public virtual object Clone()
		{
			return new SourceStateInfo(this);
		}

		#endregion Operator Methods

		/// <summary>
		/// "Copy" constructor, which makes a real copy of all the instance data.
		/// </summary>
		/// <param name="oSource"></param>
		protected SourceStateInfo(SourceStateInfo oSource)
		{
			// Each holder is created new and then filled through its XML setter from the source's
			// holder, so the copy shares no holder object with the original.
			m_oAmplitude = new FormulaHolderActionPriSec();
			XML_Amplitude = oSource.m_oAmplitude; // Clones
			m_oPhase = new FormulaHolderAction();
			XML_Phase = oSource.m_oPhase; // Clones
			m_oFrequency = new FormulaHolderAction();
			XML_Frequency = oSource.m_oFrequency; // Clones
			// Set last so that the new amplitude holder receives the converter; the Source
			// reference itself is shared, and it must not be null.
			Source = oSource.Source;
		}
		
		public virtual void SetContext(FormulaContext oContext)
		{
			// All three holders receive the same context.
			FormulaContextSupport.SetContexts(oContext, m_oAmplitude, m_oPhase, m_oFrequency);
		}

		/// <summary>
		/// Compare values IN PRIMARY MODE because this is called during test execution.
		/// </summary>
		/// <param name="oOther"></param>
		/// <returns></returns>
		internal bool EqualTestConditions(SourceStateInfo oOther)
		{
			// Uses exact equality on current values, so even a tiny numeric difference counts as a
			// changed condition.
			if (Amplitude.CurrentValue != oOther.Amplitude.CurrentValue)
				return false;
			if (Phase.CurrentValue != oOther.Phase.CurrentValue)
				return false;
			if (Frequency.CurrentValue != oOther.Frequency.CurrentValue)
				return false;
			return true;
		}

		/// <summary>
		/// Set units, labels, calculatorKeys, etc.  For dynamic resistance this includes establishing the units to specific powers of 10.
		/// </summary>
		/// <param name="oSourceInfo"></param>
		internal void SetSourceInfo(SourceInfo oSourceInfo)
		{
			// Each holder is told which quantity it stands for through EVaryType.
			m_oAmplitude.SetSourceInfo(oSourceInfo, EVaryType.Amplitude);
			m_oPhase.SetSourceInfo(oSourceInfo, EVaryType.Phase);
			m_oFrequency.SetSourceInfo(oSourceInfo, EVaryType.Freq);
		}
		#endregion Methods
	}
}
