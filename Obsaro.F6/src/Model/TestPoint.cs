/*
 * Models one test point: a value holder and an expected value that both sit in the test point's
 * own formula context, under the fixed symbols CurrentTestPoint and CurrentExpectedValue.
 * Initialize registers both holders with that context, and SetContext links the context to a
 * parent. SetConverters attaches unit converters, and ConvertTapMultiple swaps back and forth
 * between a formula and a scaled number, keeping the formula in SavedFormula meanwhile.
 * TransducerTestPoint adds a duration holder in the same context, and one setter gives the value
 * and the expected value the same input converter.
 */
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.F6.Util;
using System;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class TestPoint : IFormulaOwner, IComparable
    {
        /// <summary>
        /// The setter copies into the existing holder instead of replacing it, so the instance that
        /// Initialize registered with the context stays in place.
        /// </summary>
        [XmlElement("value")]
        public FormulaHolderPriSec Value
        {
            get { return m_oValue; }
            set
            {
                m_oValue.CopyFrom(value);
                m_oValue.SetFixedSymbol("CurrentTestPoint");
            }
        }

        /// <summary>
        /// While Value holds a scaled number, this keeps the formula that ConvertTapMultiple set
        /// aside.
        /// </summary>
        [XmlAttribute("saved-formula")]
        public string SavedFormula
        {
            get;
            set;
        }

        [XmlElement("expected")]
        public ExpectedValue Expected
        {
            get { return m_oExpected; }
            set 
            { 
                // Unlike Value, Expected is replaced by a new instance through UpdateProperty with
                // this context. The fixed symbol is then put on the new instance.
                FormulaContextSupport.UpdateProperty(ref m_oExpected, value, m_oFormulaContext);
                m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");
            }
        }

        [XmlIgnore]
        public FormulaContext FormulaContext
        {
            get { return m_oFormulaContext; }
        }

        protected FormulaHolderPriSec m_oValue = new FormulaHolderPriSec();
        protected readonly FormulaContext m_oFormulaContext = new FormulaContext(SR.FormulaContextName_TestPoint);

        private ExpectedValue m_oExpected = new ExpectedValue(false);
        
        public TestPoint()
        {
            Initialize();
        }

        /// <summary>
        /// this() runs Initialize with a non-time ExpectedValue first, and then the Expected setter
        /// replaces it.
        /// </summary>
        public TestPoint(bool bIsTime)
            :this()
        {
            Expected = new ExpectedValue(bIsTime);
        }


        /// <summary>
        /// Unlike the other constructors, this one does not run Initialize; the holders passed in
        /// are stored as they are.
        /// </summary>
        public TestPoint(FormulaHolderPriSec oValue, ExpectedValue oExpected)
        {
            m_oValue = oValue;
            m_oExpected = oExpected;
        }


        /// <summary>
        /// Called from the base constructor. C# runs derived field initializers before the base
        /// constructor body, so overrides can already use their own fields here.
        /// </summary>
        protected virtual void Initialize()
        {
            m_oValue.SetFixedSymbol("CurrentTestPoint");
            m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");

            FormulaContextSupport.SetContexts(m_oFormulaContext, new IFormulaOwner[] { m_oExpected, m_oValue });
        }

        /// <summary>
        /// Set the internal converters for the expected and measured values.
        /// </summary>
        /// <param name="oConverters">The converters to use.</param>
        /// <param name="eValueType">The type of the test value.</param>
        /// <param name="eResultType">The type of the test result.</param>
        /// <param name="bIsTapMultiple">If the underlying element is a tap quantity.</param>
        public void SetConverters(CombinedConverters oConverters, ETestPointType eValueType, ETestPointType eResultType,
                                  bool bIsTapMultiple)
        {
            // For a tap quantity the value is a multiple, so it gets the unitless converter. The
            // expected value always uses the converter for the result type.
            m_oValue.PSConverter = bIsTapMultiple ? oConverters.UnitlessConverter : oConverters.TypeConverter(eValueType);
            m_oExpected.PSConverter = oConverters.TypeConverter(eResultType);
        }

        public void SetContext(FormulaContext oContext)
        {
            m_oFormulaContext.SetParentContext(oContext);
        }

        /// <summary>
        /// Orders by Value.CurrentValue. An argument that is not a TestPoint throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Value.CurrentValue.CompareTo(((TestPoint)obj).Value.CurrentValue);
        }

        /// <summary>
        /// Convert the test point using tap multiple, properly handling formula conversions/reconversions required.
        /// </summary>
        /// <param name="dMultiple">Tap multiple.</param>
        /// <param name="bIsTapMultiple">True if the underlying element is a tap, false otherwise.</param>
        internal void ConvertTapMultiple(double dMultiple, bool bIsTapMultiple)
        {
            // A multiple of 0 is treated as 1, so the value is not scaled and no division by zero
            // occurs.
            if (dMultiple == 0d)
            {
                dMultiple = 1d;
            }
            else if (bIsTapMultiple)
            {
                // Tap elements scale by the reciprocal. With a multiple of 2, a value of 10
                // becomes 5 for a tap and 20 otherwise.
                dMultiple = 1d / dMultiple;
            }


            // Alternates between two states. Take formula "X*2" with a current value of 10 and a
            // non-tap multiple of 3: the first call saves "X*2" and leaves 30 with no formula, and
            // the second call restores "X*2" without scaling. If there was never a formula,
            // SavedFormula ends up empty, so every call scales the value again.
            if (string.IsNullOrEmpty(Value.Formula) && !string.IsNullOrEmpty(SavedFormula))
            {
                Value.Formula = SavedFormula;
                SavedFormula = null;
            }
            else
            {
                SavedFormula = Value.Formula;
                Value.SetCurrentValueAndClearFormula(Value.CurrentValue * dMultiple);
            }
        }
    }

     public class TransducerTestPoint : TestPoint
     {
         public TransducerTestPoint()
             :base(false)
         {
             // Runs after the base constructor has finished, and puts a new value holder in the
             // context in place of the one Initialize registered.
             FormulaContextSupport.UpdateProperty(ref m_oValue, new FormulaHolderPriSec(), m_oFormulaContext);
         }

        protected override void Initialize()
        {
            base.Initialize();
            // Registers the duration in the same context, after the holders that the base class
            // registered.
            FormulaContextSupport.SetContexts(m_oFormulaContext, new IFormulaOwner[] {m_oDuration});
        }

        private readonly FormulaHolderTime m_oDuration = new FormulaHolderTime("TestPointDuration");

         [XmlElement("test-point-duration-ms")]
         public FormulaHolderTime Duration
         {
             get { return m_oDuration; }
             // The field is readonly, so incoming data is copied into the existing holder.
             set { m_oDuration.CopyFrom(value); }
         }

         [XmlAttribute("override-default-duration")]
         public bool OverrideDefaultDuration
         {
             get; set;
         }

         /// <summary>
         /// Write-only. It gives the value and the expected value the same converter, whereas
         /// SetConverters can choose different ones.
         /// </summary>
         internal PriSecConverter InputUnitsConverter
         {
             set
             {
                 Value.PSConverter = value;
                 Expected.PSConverter = value;
             }
         }
     }
}
