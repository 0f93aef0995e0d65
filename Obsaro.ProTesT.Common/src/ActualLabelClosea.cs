namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Class to translate closea actual table values.
    /// </summary>
    public class ActualLabelClosea : ActualLabelBasic
    {
        /// <summary>
        /// This holds the same lead and lag dropout pair as the maxta labels, but with separate
        /// lead and lag errors in place of a torque angle and a single error.
        /// </summary>
        private LabelUnit _leadDropoutAngle;
        private LabelUnit _lagDropoutAngle;
        private LabelUnit _leadError;
        private LabelUnit _lagError;

        /// <summary>
        /// These stay empty until SetLabels runs.
        /// </summary>
        private string _leadDropoutAngleLabel = string.Empty;
        private string _lagDropoutAngleLabel = string.Empty;
        private string _leadErrorLabel = string.Empty;
        private string _lagErrorLabel = string.Empty;




        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="macroType">Macro type of the data.</param>
        public ActualLabelClosea(string macroType)
            : base(macroType)
        {
            // Created up front so the Set* methods can assign their members directly.
            _leadDropoutAngle = new LabelUnit();
            _lagDropoutAngle = new LabelUnit();
            _leadError = new LabelUnit();
            _lagError = new LabelUnit();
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
        /// Gets or sets the lag dropout angle label and units.
        /// </summary>
        public virtual LabelUnit LagDropoutAngle
        {
            get { return _lagDropoutAngle; }
            protected set { _lagDropoutAngle = value; }
        }

        /// <summary>
        /// Gets or sets the lead error label and units.
        /// </summary>
        public virtual LabelUnit LeadError
        {
            get { return _leadError; }
            protected set { _leadError = value; }
        }

        /// <summary>
        /// Gets or sets the lag error label and units.
        /// </summary>
        public virtual LabelUnit LagError
        {
            get { return _lagError; }
            protected set { _lagError = value; }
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
        /// Gets or sets the actual lead error label.
        /// </summary>
        public virtual string LeadErrorLabel
        {
            get { return _leadErrorLabel; }
            set { _leadErrorLabel = value; }
        }

        /// <summary>
        /// Gets or sets the lag error label.
        /// </summary>
        public virtual string LagErrorLabel
        {
            get { return _lagErrorLabel; }
            set { _lagErrorLabel = value; }
        }




        /// <summary>
        /// Sets actual value labels and their units.
        /// </summary>
        public override void SetLabels()
        {
            // The Set* calls come first, because the GetLabel calls below read the values they
            // fill in.
            SetLeadDropoutAngle();
            SetLagDropoutAngle();
            SetLeadError();
            SetLagError();
            // These are copied from the LabelUnit fields; the strings are not refreshed when those
            // objects change afterwards.
            _leadDropoutAngleLabel = GetLabel(_leadDropoutAngle);
            _lagDropoutAngleLabel = GetLabel(_lagDropoutAngle);
            _leadErrorLabel = GetLabel(_leadError);
            _lagErrorLabel = GetLabel(_lagError);
        }

        /// <summary>
        /// Sets the lead dropout angle label and unit.
        /// </summary>
        protected virtual void SetLeadDropoutAngle()
        {
            _leadDropoutAngle.LabelItem = GetResourceText("leadDropoutAngle");
            _leadDropoutAngle.UnitItem = GetResourceText("unitDeg");
        }

        /// <summary>
        /// Sets the lag dropout angle label and unit.
        /// </summary>
        protected virtual void SetLagDropoutAngle()
        {
            _lagDropoutAngle.LabelItem = GetResourceText("lagDropoutAngle");
            _lagDropoutAngle.UnitItem = GetResourceText("unitDeg"); ;
        }

        /// <summary>
        /// Sets the lead error label and unit.
        /// </summary>
        protected virtual void SetLeadError()
        {
            // The error columns carry no unit, so UnitItem is cleared explicitly.
            _leadError.LabelItem = GetResourceText("leadError");
            _leadError.UnitItem = string.Empty;
        }

        /// <summary>
        /// Sets the lag error label and unit.
        /// </summary>
        protected virtual void SetLagError()
        {
            _lagError.LabelItem = GetResourceText("lagError");
            _lagError.UnitItem = string.Empty;
        }
    }
}
