/*
 * Fills three label and unit pairs for the expected column (expected value, plus tolerance and
 * minus tolerance), picking resource keys by the macro type given to the constructor. SetLabels
 * replaces the ExpLabelBasic switch: it runs the three setters, then turns each pair into a
 * display string with GetLabel. Each setter starts from empty strings and writes both LabelItem
 * and UnitItem whether or not a case matches. A macro type a setter does not list therefore leaves
 * that pair, and its built label, empty.
 */
namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate table values for expected column.
    /// </summary>
	public class ExpLabelSimple : ExpLabelBasic
	{
        /// <summary>
        /// Each pair is filled by its own setter and read by SetLabels; the protected setter lets a
        /// subclass swap in another LabelUnit.
        /// </summary>
        private LabelUnit _plusTolerance;
        private LabelUnit _minusTolerance;
        /// <summary>
        /// These stay empty until SetLabels runs, so reading them before that gives empty strings.
        /// </summary>
        private string _plusToleranceLabel = string.Empty;
        private string _minusToleranceLabel = string.Empty;



		
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="macroType">Macro type that applies to the table.</param>
        public ExpLabelSimple(string macroType)
			: base(macroType) 
        {
            // Both pairs are created here so the setters can write into their members without
            // creating objects first.
            _plusTolerance = new LabelUnit();
            _minusTolerance = new LabelUnit();
        }




        /// <summary>
        /// Gets or sets the expected plus tolerance label.
        /// </summary>
        public LabelUnit PlusTolerance
        {
            get { return _plusTolerance; }
            protected set { _plusTolerance = value; }
        }

        /// <summary>
        /// Gets or sets the expected minus tolerance label.
        /// </summary>
        public LabelUnit MinusTolerance
        {
            get { return _minusTolerance; }
            protected set { _minusTolerance = value; }
        }

        /// <summary>
        /// Gets or sets expected plus tolerance label.
        /// </summary>
        public string PlusToleranceLabel
        {
            get { return _plusToleranceLabel; }
            protected set { _plusToleranceLabel = value; }
        }

        /// <summary>
        /// Gets or sets expected minus tolerance label.
        /// </summary>
        public string MinusToleranceLabel
        {
            get { return _minusToleranceLabel; }
            protected set { _minusToleranceLabel = value; }
        }

		



        /// <summary>
        /// Sets expected value labels.
        /// </summary>
        public override void SetLabels()
        {
            // The setters must run before the GetLabel calls below, because GetLabel reads the
            // LabelItem and UnitItem they write. Calling GetLabel first would build strings from
            // empty or earlier values.
            SetExpectedValue();
            SetPlusTolerance();
            SetMinusTolerance();

            // The results go through the properties, so an override of the virtual
            // ExpectedValueLabel in a subclass also takes effect here.
            ExpectedValueLabel = GetLabel(ExpectedValue);
            PlusToleranceLabel = GetLabel(PlusTolerance);
            MinusToleranceLabel = GetLabel(MinusTolerance);
        }

        /// <summary>
        /// Sets the expected value label and its units label.
        /// </summary>
        protected virtual void SetExpectedValue()
        {
            // The empty defaults are what remain for a macro type with no case, so for example
            // "CLOSEA" ends with an empty expected label and unit.
            string value = string.Empty;
            string units = string.Empty;

            switch (MacroType)
            {
                case "TIMEI":
                case "TIMEV":
                case "TIMEF":
                case "TIMEPH":
                case "TOCPLT":
                case "TOVPLT":
                case "TPHPLT":
                case "TFRPLT":
                case "FRRMPT":
                    // Time macros set only a label; their unit stays empty.
                    value = GetResourceText("expTime");
                    units = string.Empty;
                    break;
                case "BSRHOI":
                case "LRAMPI":
                case "PRAMPI":
                case "RCHPRI":
                case "RCHLRI":
                case "RCHBOI":
                case "DRAMPI":
                case "CREEPI":
                case "INDPUI":
                case "PLOTII":
                    value = GetResourceText("expI");
                    units = GetResourceText("unitAmps");
                    break;
                case "BSRHOV":
                case "LRAMPV":
                case "PRAMPV":
                case "RCHPRV":
                case "RCHLRV":
                case "RCHBOV":
                case "DRAMPV":
                case "CREEPV":
                case "INDPUV":
                case "PLOTVV":
                    value = GetResourceText("expV");
                    units = GetResourceText("unitVolts");
                    break;
                case "LRMPFS":
                case "LRAMPF":
                case "FRDRMP":
                case "CREEPF":
                    value = GetResourceText("expF");
                    units = GetResourceText("unitHz");
                    break;
                case "MAXTAI":
                case "MAXTAV":
                case "PHROTI":
                case "PHROTV":
                    // The angle macros set only the label, so their unit stays empty here, while
                    // ExpLabelBasic gives MAXTAI and MAXTAV a degree unit.
                    value = GetResourceText("expAngle");
                    break;
                case "ZPXBOI":
                case "ZPXBOV":
                    // Impedance macros pair the plain "exp" key with the ohms unit.
                    value = GetResourceText("exp");
                    units = GetResourceText("unitOhms");
                    break;
            }

            // This writes through the virtual ExpectedValue property, so a subclass that overrides
            // it gets the text on the object it returns.
            this.ExpectedValue.LabelItem = value;
            this.ExpectedValue.UnitItem = units;
        }

        /// <summary>
        /// Sets the expected plus tolerance label and its units.
        /// </summary>
        protected virtual void SetPlusTolerance()
        {
            // Macro types with no case here, such as TFRPLT, TPHPLT, MAXTAI or MAXTAV, end with an
            // empty plus tolerance label and unit.
            string value = string.Empty;
            string units = string.Empty;

            switch (MacroType)
            { 
                case "TIMEI":
                case "TIMEV":
                case "TIMEPH":
                case "TIMEF":
                case "BSRHOI":
                case "BSRHOV":
                case "LRAMPI":
                case "LRAMPV":
                case "LRMPFS":
                case "FRRMPT":
                case "PRAMPI":
                case "PRAMPV":
                case "RCHPRI":
                case "RCHPRV":
                case "RCHLRI":
                case "RCHLRV":
                case "RCHBOI":
                case "RCHBOV":
                case "DRAMPI":
                case "DRAMPV":
                case "CREEPI":
                case "CREEPV":
                case "CREEPF":
                case "INDPUI":
                case "INDPUV":
                case "TOCPLT":
                case "TOVPLT":
                case "ZPXBOI":
                case "ZPXBOV":
                case "PLOTII":
                case "PLOTVV":
                    value = GetResourceText("expPlusTol");
                    // The percent sign is a literal rather than a resource text, so it is the same
                    // in every language.
                    units = "%";
                    break;
                // Only these two frequency macros give their tolerance in hertz; LRMPFS and CREEPF
                // also expect a value in hertz, but they fall in the percent group above.
                case "LRAMPF":              
                case "FRDRMP":
                    value = GetResourceText("expPlusTol");
                    units = GetResourceText("unitHz");
                    break; 
                case "PHROTI":
                case "PHROTV":
                    value = GetResourceText("expPlusTol");
                    units = GetResourceText("unitDeg");
                    break;
            }
            
            // This writes the backing fields directly, unlike SetExpectedValue, so an override of
            // PlusTolerance does not receive this text.
            this._plusTolerance.LabelItem = value;
            this._plusTolerance.UnitItem = units;
        }

        /// <summary>
        /// Sets the expected minus tolerance label and its units.
        /// </summary>
        protected virtual void SetMinusTolerance()
        {
            string value = string.Empty;
            string units = string.Empty;
            // The cases and units match SetPlusTolerance case for case, so a macro type added to
            // one switch needs the same entry in the other to keep the two tolerance columns
            // alike.
            switch (MacroType)
            {
                case "TIMEI":
                case "TIMEV":
                case "TIMEPH":
                case "TIMEF":
                case "BSRHOI":
                case "BSRHOV":
                case "LRAMPI":
                case "LRAMPV":
                case "LRMPFS":
                case "FRRMPT":
                case "PRAMPI":
                case "PRAMPV":
                case "RCHPRI":
                case "RCHPRV":
                case "RCHLRI":
                case "RCHLRV":
                case "RCHBOI":
                case "RCHBOV":
                case "DRAMPI":
                case "DRAMPV":
                case "CREEPI":
                case "CREEPV":
                case "CREEPF":
                case "INDPUI":
                case "INDPUV":
                case "TOCPLT":
                case "TOVPLT":
                case "ZPXBOI":
                case "ZPXBOV":
                case "PLOTII":
                case "PLOTVV":
                    value = GetResourceText("expMinusTol");
                    units = "%";
                    break;
                case "LRAMPF":              
                case "FRDRMP":
                    value = GetResourceText("expMinusTol");
                    units = GetResourceText("unitHz");
                    break; 
                case "PHROTI":
                case "PHROTV":
                    value = GetResourceText("expMinusTol");
                    units = GetResourceText("unitDeg");
                    break;
            }
            
            // As in SetPlusTolerance, the fields are written directly and the result is empty for
            // any macro type not listed.
            this._minusTolerance.LabelItem = value;
            this._minusTolerance.UnitItem = units;
        }
    }
}
