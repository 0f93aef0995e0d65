/*
 * Models a voltage or current instrument transformer whose primary/secondary ratio drives a unit
 * converter. The constructor builds the converter from the default ratio, and every assignment to
 * Ratio rebuilds it, so it follows the latest ratio. SetContext stores the formula context and
 * passes it to the ratio, and that stored context is also used when a new ratio replaces the old
 * one. The two subclasses differ only in default name and units text, and the voltage transformer
 * adds a connection setting.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public abstract class InstrumentTransformer : LabelledBusinessBase, IFormulaOwner
    {
        #region Protected Members
        /// <summary>
        /// This stays null until SetContext is called, so a Ratio assigned before then is updated
        /// without a context.
        /// </summary>
        protected Obsaro.FormulaEngine.FormulaContext m_oContext;
        protected PriSecConverter m_oUnitsConverter;
        protected PriSecRatio m_oRatio = new PriSecRatio();
        #endregion

        #region Constructors
        public InstrumentTransformer()
        {
            InitializeConverter();
        }
        #endregion

        #region Public Properties

        [XmlElement("ps-ratio")]
        public PriSecRatio Ratio
        {
            get { return m_oRatio; }
            set 
            { 
                // The ref field is updated first so that InitializeConverter below builds from the
                // new ratio; swapping these two lines would leave the converter on the old ratio.
                FormulaContextSupport.UpdateProperty<PriSecRatio>( ref m_oRatio, value, m_oContext);
                InitializeConverter();
            }
        }

        private void InitializeConverter()
        {
            m_oUnitsConverter = new PriSecConverter(this.m_oRatio);
            // Each rebuild resets Decimals to 2.
            m_oUnitsConverter.Decimals = 2;
        }

        public void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(oContext, m_oRatio);
        }

        /// <summary>
		/// This property is used to return the units name only, it is only used in the test module.
		/// e.g. "V".
		/// </summary>
        public string Units
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the unit converter the Secondary side of the relay.
        /// It is rebuilt whenever the ratio is set.
        /// </summary>
        public PriSecConverter UnitsConverter
        {
            get
            {
                return m_oUnitsConverter;
            }
        }
        #endregion

        #region Description Members
        public string ShortDescription
        {
            get
            {
                // For a current transformer labelled X, this gives "CT: X".
                return string.Format("{0}: {1}", DefaultName, Label);
            }
        }

        public string LongDescription
        {
            get
            {
                // With a primary value of 600, a secondary value of 5 and the same label, this
                // gives "600:5 - (CT: X)".
                return string.Format("{0}:{1} - ({2}: {3})",
                  Ratio.Primary.CurrentValue,
                  Ratio.Secondary.CurrentValue,
                  DefaultName,
                  Label);
            }

        }
        #endregion
    }

    /// <summary>
    /// Voltage transformer class.
    /// </summary>
    public class VoltageTransformer : InstrumentTransformer
    {
        public VoltageTransformer()
        {
            VTConnect = default(EVTConnect);
            Units = "V";
        }

        [XmlAttribute("vt-connect")]
        public EVTConnect VTConnect { get; set; }

        public override string DefaultName
        {
            get
            {
                return "VT";
            }
        }
    }

    /// <summary>
    /// Current transformer class.
    /// </summary>
    public class CurrentTransformer : InstrumentTransformer
    {
        public CurrentTransformer()
        {
            Units = "A";
        }

        public override string DefaultName
        {
            get
            {
                return "CT";
            }
        }
    }
}
