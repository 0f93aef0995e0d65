using System;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Test Set class that contains characteristic impedance.
	/// </summary>
	public class ElementFaultInfoImpedanceChar : ElementFaultInfoImpedance<F6tTestPointImpedanceChar>
	{
		/// <summary>
		/// Point on the z-plane where the line characteristic impedance 
		/// will be drawn from.
		/// </summary>
		[XmlElement("test-line-origin")]
		public VectorFormulaImpedance TestLineOrigin { get; set; } = new VectorFormulaImpedance("Line");

		/// <summary>
		/// Zero or more radial lines centered at the line origin.
		/// </summary>
		[XmlArray("radial-lines"), XmlArrayItem("radial-line")]
		public FormulaOwnerCollection<RadialLine> RadialLines { get; } = new FormulaOwnerCollection<RadialLine>();

		/// <summary>
		/// A collection of line segments that are drawn in addition to,
		/// or in place of, the test line and the radial lines. For 
		/// projects containing a single zone that includes quadrilateral
		/// shapes, this provides a means to connect all four corners of 
		/// the quadrilateral shape to its center (i.e. the line origin).
		/// </summary>
		[XmlArray("user-drawn-lines"), XmlArrayItem("user-drawn-line")]
		public FormulaOwnerCollection<UserDrawnLine> UserDrawnLines { get; } = new FormulaOwnerCollection<UserDrawnLine>();

		/// <summary>
		/// Collection X/R points for characteristic impedance 
		/// </summary>
		[XmlArray("test-points"), XmlArrayItem("test-point")]
		public FormulaOwnerCollection<F6tTestPointImpedanceChar> XML_TestPoints
		{
			// XmlSerializer reads and writes the inherited TestPoints through this property, so
			// replacing it on load swaps in the whole deserialized collection.
			get { return TestPoints; }
			set { TestPoints = value; }
		}

		/// <summary>
		/// Converter for impedance values for this plot. Normally, this 
		/// is set from the value in the test because chared impedance will
		/// always have the same converter.
		/// </summary>
		internal PriSecConverter ImpedanceConverter
		{
			// Only the line origin is set here. User-drawn lines get their converter in
			// PostProcessDeserialization, and radial lines hold plain angles that need no
			// conversion.
			set
			{
				((VectorFormula)TestLineOrigin).PSConverter = value;
			}
		}

		/// <summary>
		/// Sets the vector formula context. This gets called when a line
		/// is deserialized and when it's created as a copy.
		/// </summary>
		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);

			// Radial and user-drawn lines must be in the context as well, or formulas inside them
			// cannot resolve symbols from the test.
			FormulaContextSupport.SetContexts(oContext, TestLineOrigin, RadialLines, UserDrawnLines);
		}

        /// <summary>
        /// Runs after XML load, so every user-drawn line that was read gets the test's impedance
        /// converter.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // The parent must be a TestBase; any other parent type throws InvalidCastException
            // here.
            TestBase oTestSet = (TestBase)oParent;
            foreach (UserDrawnLine oLine in UserDrawnLines)
            {
                oLine.ImpedanceConverter = oTestSet.Converters.ImpedanceConverter;
            }
        }

    }
}
