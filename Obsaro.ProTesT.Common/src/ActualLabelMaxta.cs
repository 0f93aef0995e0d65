namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate maxta actual table values.
    /// </summary>
	public class ActualLabelMaxta : ActualLabelBasic
	{
        /// <summary>
        /// Each LabelUnit pairs a caption with its unit text and is filled in by SetLabels, not by
        /// the constructor.
        /// </summary>
        private LabelUnit _leadDropoutAngle;
        private LabelUnit _lagDropoutAngle;
        private LabelUnit _maxTorqueAngle;
        private LabelUnit _error;

        /// <summary>
        /// The combined label strings stay empty until SetLabels runs, so reading them earlier
        /// yields an empty caption.
        /// </summary>
        private string _leadDropoutAngleLabel = string.Empty;
        private string _lagDropoutAngleLabel = string.Empty;
        private string _maxTorqueAngleLabel = string.Empty;
        private string _errorLabel = string.Empty;




        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="macroType">Macro type of the actual values to be displayed.</param>
        public ActualLabelMaxta(string macroType)
            : base(macroType)
        {
            // Created here so that SetLabels and the Set* overrides can write into them without a
            // null check.
            _leadDropoutAngle = new LabelUnit();
            _lagDropoutAngle = new LabelUnit();
            _maxTorqueAngle = new LabelUnit();
            _error = new LabelUnit();
        }




        /// <summary>
        /// Gets or sets the lead dropout angle label and units.
        /// </summary>
        public virtual LabelUnit LeadDropoutAngle
        {
            get { return _leadDropoutAngle; }
            protected set { _leadDropoutAngle = value; }
        }

        /// <summary>
        /// Gets or sets the angle at which the lagging element drops off.
        /// </summary>
        public virtual LabelUnit LagDropoutAngle
        {
            get { return _lagDropoutAngle; }
            protected set { _lagDropoutAngle = value; }
        }

        /// <summary>
        /// Gets or sets the maximum torque angle label and units.
        /// </summary>
        public virtual LabelUnit MaxTorqueAngle
        {
            get { return _maxTorqueAngle; }
            protected set { _maxTorqueAngle = value; }
        }

        /// <summary>
        /// Gets or sets the actual error label and units.
        /// </summary>
        public virtual LabelUnit Error
        {
            get { return _error; }
            protected set { _error = value; }
        }

        /// <summary>
        /// Gets or sets the lead dropout angle label.
        /// </summary>
        public virtual string LeadDropoutAngleLabel
        {
            get { return _leadDropoutAngleLabel; }
            set { _leadDropoutAngleLabel = value; }
        }

        /// <summary>
        /// Gets or sets the lag dropout angle label.
        /// </summary>
        public virtual string LagDropoutAngleLabel
        {
            get { return _lagDropoutAngleLabel; }
            set { _lagDropoutAngleLabel = value; }
        }

        /// <summary>
        /// Gets or sets the maximum torque angle label.
        /// </summary>
        public virtual string MaxTorqueAngleLabel
        {
            get { return _maxTorqueAngleLabel; }
            set { _maxTorqueAngleLabel = value; }
        }

        /// <summary>
        /// Gets or sets the actual error label.
        /// </summary>
        public virtual string ErrorLabel
        {
            get { return _errorLabel; }
            set { _errorLabel = value; }
        }
		



        /// <summary>
        /// Sets actual value labels and their units.
        /// </summary>
        public override void SetLabels()
        {
            // The four Set* calls must come before the GetLabel calls, because GetLabel reads the
            // LabelItem and UnitItem they fill in.
            SetLeadDropoutAngle();
            SetLagDropoutAngle();
            SetMaxTorqueAngle();
            SetError();
            // The string labels are snapshots; if a LabelUnit is later replaced through its
            // protected setter, these keep the old text until SetLabels runs again.
            _leadDropoutAngleLabel = GetLabel(_leadDropoutAngle);
            _lagDropoutAngleLabel = GetLabel(_lagDropoutAngle);
            _maxTorqueAngleLabel = GetLabel(_maxTorqueAngle);
            _errorLabel = GetLabel(_error);
        }

        /// <summary>
        /// Sets the lead dropout angle label and unit.
        /// </summary>
        protected virtual void SetLeadDropoutAngle()
        {
            // The resource key has to match a name in the resource file, so renaming a key there
            // means changing it here too.
            _leadDropoutAngle.LabelItem = GetResourceText("leadDropoutAngle");
            _leadDropoutAngle.UnitItem = GetResourceText("unitDeg");
        }

        /// <summary>
        /// Sets the lag dropout angle label and unit.
        /// </summary>
        protected virtual void SetLagDropoutAngle()
        {
            // The lag angle is given the same degree unit as the lead angle, so both columns read
            // alike.
            _lagDropoutAngle.LabelItem = GetResourceText("lagDropoutAngle");
            _lagDropoutAngle.UnitItem = GetResourceText("unitDeg"); ;
        }

        /// <summary>
        /// Sets the maximum torque angle label and unit.
        /// </summary>
        protected virtual void SetMaxTorqueAngle()
        {
            _maxTorqueAngle.LabelItem = GetResourceText("maxTorqueAngle");
            _maxTorqueAngle.UnitItem = GetResourceText("unitDeg");
        }

        /// <summary>
        /// Sets the actual error label and unit.
        /// </summary>
        protected virtual void SetError()
        {
            // The error has no unit, so UnitItem is set to empty rather than left as it was, and
            // GetLabel then gets no unit text.
            _error.LabelItem = GetResourceText("actError");
            _error.UnitItem = string.Empty;
        }
    }
}
