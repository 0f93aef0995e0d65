/*
 * Represents one differential fault element: a differential current and time formula pair plus the
 * characteristic it uses, either taken from a library by reference or held locally. Two local
 * characteristics, one per element type, live inside the element, and GetLocalCharacteristic picks
 * between them. SetNewCharacteristic stores a reference-less characteristic directly before
 * deferring to the base class, then syncs ElementType from it. IsIGTElement and
 * IsLocalCharacteristic both read that synced type.
 */
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class DifferentialCharacteristicElement : LibraryCharacteristicElement<DifferentialCharacteristic>
	{
		public DifferentialCharacteristicElement()
		{
			FormulaContextSupport.SetContexts(FormulaContext, m_oDiffCurrent, m_oDiffTime);
		}

		/// <summary>
		/// Get the characteristic which is local to this element.
		/// </summary>
		public DifferentialCharacteristic GetLocalCharacteristic(EDiffElement eType)
		{
			// Only the two listed types have a local characteristic; any other type, None and
			// Unknown included, yields null.
			switch (eType)
			{
				case EDiffElement.Ibias_vs_Idiff:
					return m_oLocalIbiasVsIdiffCharacteristic;
				case EDiffElement.Ip_vs_Is:
					return m_oLocalIpVsIsCharacteristic;
				default:
					return null;
			}
		}

		/// <summary>
		/// Passing null sets Characteristic to null before the base call and ElementType to Unknown
		/// after it.
		/// </summary>
		public override void SetNewCharacteristic(DifferentialCharacteristic oChar)
		{   //this function handles removal of non-library characteristic
			if (string.IsNullOrEmpty(oChar?.ReferenceString))
			{
				Characteristic = oChar;
			}

			base.SetNewCharacteristic(oChar);
			ElementType = oChar?.ElementType ?? EDiffElement.Unknown;
		}

		private readonly FormulaHolder<double> m_oDiffCurrent = new FormulaHolder<double>();

		[XmlElement("diff-current")]
		public FormulaHolder<double> DiffCurrent
		{
			get { return m_oDiffCurrent; }
			set { m_oDiffCurrent.CopyFrom(value); }
		}

		private readonly FormulaHolderTime m_oDiffTime = new FormulaHolderTime(string.Empty, default(EDisplayUnitsTime));

		[XmlElement("diff-time")]
		public FormulaHolderTime DiffTime
		{
			get { return m_oDiffTime; }
			set { m_oDiffTime.CopyFrom(value); }
		}

		[XmlAttribute("element-type")]
		public EDiffElement ElementType
		{ get; set; }

		[XmlElement("differential-characteristic", typeof(DifferentialCharacteristic))]
		public DifferentialCharacteristic DifferentialCharacteristic
		{
			get { return m_oCharacteristic; }
			set { m_oCharacteristic = value; }  // do NOT copy
		}

		[XmlIgnore]
		public DifferentialFaultSpec ParentSpec
		{
			set { _Parent = value; }
			// Explicit cast: a parent of another type throws InvalidCastException on read, while a
			// null parent reads as null.
			get { return (DifferentialFaultSpec)_Parent; }
		}

		[XmlIgnore]
		public bool IsIGTElement
		{
			// Every type other than None counts, Unknown included.
			get { return ElementType != EDiffElement.None; }
		}

		[XmlIgnore]
		public bool IsLocalCharacteristic
		{
			get
			{
				// Unlike IsIGTElement this also rejects the enum's default value; otherwise the
				// characteristic counts as local when no library reference string is set.
				if (ElementType == EDiffElement.None || ElementType == default(EDiffElement))
				{
					return false;
				}

				return string.IsNullOrEmpty(CharacteristicReference.CurrentValue);
			}
		}

		/// <summary>
		/// Created once per element and never replaced, so GetLocalCharacteristic always hands out
		/// these same instances.
		/// </summary>
		[XmlIgnore]
		private readonly DifferentialCharacteristic m_oLocalIpVsIsCharacteristic = new DifferentialCharacteristic
		{ ElementType = EDiffElement.Ip_vs_Is };

		[XmlIgnore]
		private readonly DifferentialCharacteristic m_oLocalIbiasVsIdiffCharacteristic = new DifferentialCharacteristic
		{ ElementType = EDiffElement.Ibias_vs_Idiff };

		public override ECharacteristic CharacteristicFunction
		{
			get { return ECharacteristic.Differential; }
		}
	}
}
