namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate table data for expected column.
    /// </summary>
	public class ExpLabelTestPoint : ExpLabelSimple
	{
        /// <summary>
        /// This is created in the constructor. It can be replaced through the public setter, and a
        /// null value would make SetTestPoint fail.
        /// </summary>
        private LabelUnit _testPoint;



		
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="macroType">Macro type that applies to the table.</param>
        public ExpLabelTestPoint(string macroType)
			: base(macroType) 
        {
            _testPoint = new LabelUnit();
        }



        /// <summary>
        /// Gets or sets the test point label and its units label.
        /// </summary>
        public LabelUnit TestPoint
        {
            get { return _testPoint; }
            set { _testPoint = value; }
        }

		



        /// <summary>
        /// Sets expected value labels.
        /// </summary>
        public override void SetLabels()
        {
            // Only the test point is set here; the base expected value and tolerance captions are
            // not filled in, so they keep their previous values, which are empty unless set
            // elsewhere.
            SetTestPoint();
        }

        /// <summary>
        /// Sets the test point labels and its units.
        /// </summary>
        public virtual void SetTestPoint()
        {
            string value = string.Empty;
            // No case assigns a unit, so the test point unit is always empty.
            string units = string.Empty;

            // Codes not listed leave an empty caption.
            switch (MacroType)
            {
                case "TOCPLT":
                    value = GetResourceText("expTestI");
                    break;
                case "TOVPLT":
                    value = GetResourceText("expTestV");
                    break;
                case "TFRPLT":
                    value = GetResourceText("expTestF");
                    break;
                case "TPHPLT":
                    value = GetResourceText("expTestPh");
                    break;
                // The impedance codes reuse the Z-angle caption for the test point.
                case "ZPXBOV":
                case "ZPXBOI":
                    value = GetResourceText("expZAngle");
                    break;
                case "PLOTII":
                    value = GetResourceText("expPresetI");
                    break;
                case "PLOTVV":
                    value = GetResourceText("expPresetV");
                    break;
            }
            
            this.TestPoint.LabelItem = value;
            this.TestPoint.UnitItem = units;
        }
    }
}
