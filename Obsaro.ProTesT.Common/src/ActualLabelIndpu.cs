/*
 * Produces two amplitude labels whose unit depends on the macro type code: amps for INDPUI and
 * volts for INDPUV. SetLabels first fills both LabelUnits through SetAmplitude1 and SetAmplitude2,
 * then converts each with GetLabel, so the fill methods must run before the conversion. The
 * override does not call the ActualLabelSimple or ActualLabelBasic versions, so the actual, error
 * and result labels are not filled by it.
 */
namespace Obsaro.ProTesT.Common
{
    public class ActualLabelIndpu : ActualLabelSimple
    {
        private LabelUnit _amplitude1;
        private LabelUnit _amplitude2;
        private string _amplitude1Label = string.Empty;
        private string _amplitude2Label = string.Empty;

        public ActualLabelIndpu(string macroType) : base(macroType)
        {
            _amplitude1 = new LabelUnit();
            _amplitude2 = new LabelUnit();
        }

        public virtual LabelUnit Amplitude1
        {
            get
            {
                return _amplitude1;
            }
            protected set
            {
                _amplitude1 = value;
            }
        }

        public virtual LabelUnit Amplitude2
        {
            get
            {
                return _amplitude2;
            }
            protected set
            {
                _amplitude2 = value;
            }
        }
        
        public virtual string Amplitude1Label
        {
            get
            {
                return _amplitude1Label;
            }
            protected set
            {
                _amplitude1Label = value;
            }
        }

        public virtual string Amplitude2Label
        {
            get
            {
                return _amplitude2Label;
            }
            protected set
            {
                _amplitude2Label = value;
            }
        }

        public override void SetLabels()
        {
            SetAmplitude1();
            SetAmplitude2();

            // GetLabel reads the backing fields while the Set methods write through the virtual
            // properties; both reach the same object only while a derived class keeps the
            // properties returning these fields.
            _amplitude1Label = GetLabel(_amplitude1);
            _amplitude2Label = GetLabel(_amplitude2);
        }

        protected virtual void SetAmplitude1()
        {
            Amplitude1.LabelItem = GetResourceText("amplitude1");

            // For any code other than INDPUI or INDPUV, UnitItem is not assigned here, so it keeps
            // whatever value the LabelUnit already held.
            if (MacroType == "INDPUI")
            {
                Amplitude1.UnitItem = GetResourceText("unitAmps");
            }
            else if (MacroType == "INDPUV")
            {
                Amplitude1.UnitItem = GetResourceText("unitVolts");
            }
        }

        protected virtual void SetAmplitude2()
        {
            Amplitude2.LabelItem = GetResourceText("amplitude2");

            // Same unit choice as SetAmplitude1, applied to the second amplitude with the
            // amplitude2 item text.
            if (MacroType == "INDPUI")
            {
                Amplitude2.UnitItem = GetResourceText("unitAmps");
            }
            else if (MacroType == "INDPUV")
            {
                Amplitude2.UnitItem = GetResourceText("unitVolts");
            }
        }
    }
}
