namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate basic (non-timer) expected (left-side hand) table values.
    /// </summary>
    public class ExpLabelBasic : ExpLabelBase
    {
        /// <summary>
        /// Created in the constructor, so ExpectedValue is not null unless a derived class replaces
        /// it through the protected setter.
        /// </summary>
        private LabelUnit _expectedValue;
        private string _expectedValueLabel = string.Empty;




        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="macroType">Macro type that applies to the table.</param>
        public ExpLabelBasic(string macroType)
            : base(macroType) 
        {
            _expectedValue = new LabelUnit();
        }




        /// <summary>
        /// Gets or sets the expected label and units.
        /// </summary>
        public virtual LabelUnit ExpectedValue
        {
            get { return _expectedValue; }
            protected set { _expectedValue = value; }
        }
        
        /// <summary>
        /// Gets or sets the actual expected label.
        /// </summary>
        public virtual string ExpectedValueLabel
        {
            get { return _expectedValueLabel; }
            protected set { _expectedValueLabel = value; }
        }
        



        /// <summary>
        /// Sets expected value labels.
        /// </summary>
        public override void SetLabels()
        {
            // The impedance angle codes, the closing-angle code and the two max-torque codes get
            // an angle caption in degrees; every other code falls to the generic caption.
            switch (MacroType)
            {
                case "ZPLBOI":
                case "ZPLBOV":
                case "ZPLLRI":
                case "ZPLLRV":
                case "ZPLPRI":
                case "ZPLPRV":
                    _expectedValue.LabelItem = GetResourceText("expZAngle");
                    _expectedValue.UnitItem = GetResourceText("unitDeg");
                    _expectedValueLabel = GetLabel(_expectedValue);
                    break;
                case "CLOSEA":
                    _expectedValue.LabelItem = GetResourceText("expCloseAngle");
                    _expectedValue.UnitItem = GetResourceText("unitDeg");
                    _expectedValueLabel = GetLabel(_expectedValue);
                    break;
                case "MAXTAI":
                case "MAXTAV":
                    _expectedValue.LabelItem = GetResourceText("expAngle");
                    _expectedValue.UnitItem = GetResourceText("unitDeg");
                    _expectedValueLabel = GetLabel(_expectedValue);
                    break;
                // For an unknown or empty macro type the caption falls back to the generic value
                // caption with no unit, so the column is never blank.
                default:
                    _expectedValue.LabelItem = GetResourceText("expValue");
                    _expectedValue.UnitItem = string.Empty;
                    _expectedValueLabel = GetLabel(_expectedValue);
                    break;
            }
        }
	}
}
