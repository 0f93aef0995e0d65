namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate table data for expected column of maxta and closea macros.
    /// </summary>
	public class ExpMaxtaClosea : ExpLabelBasic
	{
		/// <summary>
		/// This one caption covers both the plus and minus tolerance, since the maxta and closea
		/// tables show a single symmetric tolerance.
		/// </summary>
		private LabelUnit _tolerancePlusMinus;




        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="macroType">Macro type that applies to the table.</param>
        public ExpMaxtaClosea(string macroType)
			: base(macroType) 
        {
            _tolerancePlusMinus = new LabelUnit();
        }




        /// <summary>
        /// Gets or sets the tolerances label and its units label.
        /// </summary>
        public LabelUnit TolerancePlusMinus
        {
            get { return _tolerancePlusMinus; }
            set { _tolerancePlusMinus = value; }
        }




        /// <summary>
        /// Sets expected value labels.
        /// </summary>
        public override void SetLabels()
        {
            // Only the tolerance is set; the base class expected value caption is not filled in by
            // this override.
            SetTestPoint();
        }

        /// <summary>
        /// Sets the test point labels and its units.
        /// </summary>
        public virtual void SetTestPoint()
        {
            // The tolerance is always in degrees, whatever the macro type.
            this._tolerancePlusMinus.LabelItem = GetResourceText("expTolerancePlusMinus");
            this._tolerancePlusMinus.UnitItem = GetResourceText("unitDeg");
        }
    }
}
