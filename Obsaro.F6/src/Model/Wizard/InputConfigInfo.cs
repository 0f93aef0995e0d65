using System;
using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.Util;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// Describes one CT or VT input, used for its menu label and its $-prefixed display text.
    /// </summary>
    public class InputConfigInfo
    {
        /// <summary>
        /// Gets the Id of this input configuration info.
        /// </summary>
        public Guid ID { get; set; }

        public string Label { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Gets The Value of this input configuration info.
        /// Based on IsPuBase.  If true, gets the min pickup for pu.  If false, gets the nominal to anchor on.
        /// </summary>
        public double BaseValue { get; set; }

        /// <summary>
        /// Gets the nominal value.  For both current and voltage.
        /// </summary>
        public double NominalValue { get; set; }

        /// <summary>
        /// Gets the Name of the CT Pu Units as used for CT Parameters
        /// </summary>   
        public ECtVtPuUnits Units { get; set; }


        /// <summary>
        /// Gets the base is pu (or nominal).
        /// </summary>
        public bool IsPuBase { get; set; }

        /// <summary>
        /// Gets the volt orientation if this is for voltage.
        /// </summary>
        public EVoltOrientation Orientation { get; set; }

        public InputConfigInfo()
        {
        }

        /// <summary>
        /// BaseValue starts at double.MinValue and must be set later, or ToString for a per-unit
        /// base shows that sentinel.
        /// </summary>
        public InputConfigInfo(string sName, ECtVtPuUnits eUnits, WizardModel oModel)
        {
            this.Name = sName;
            this.ID = Guid.NewGuid();
            this.Units = eUnits;
            this.BaseValue = double.MinValue; //we'll determine this later.

            //CT or VT
            bool isVoltage = eUnits == ECtVtPuUnits.V;

            // Only a V unit is treated as voltage. Every other unit takes the nominal current.
            this.NominalValue = isVoltage ? oModel.NominalVoltage.Value : oModel.NominalCurrent.Value;

            //but only VT needs that. If it's CT, leave it default and ignore.
            if (isVoltage)
            {
                this.Orientation = oModel.VoltageOrientation;
            }
        }

        /// <summary>
        /// A per-unit base shows BaseValue, a voltage base shows the nominal with its localized
        /// orientation, and other cases show the nominal. The label is trimmed and put in
        /// parentheses only when it is not empty.
        /// </summary>
        public override string ToString()
        {
            string sLabel = string.IsNullOrEmpty(this.Label) ? "" : string.Format("({0})", this.Label.Trim());

            if (IsPuBase == true)
            {
                return string.Format("${0} {1}{2} {3}", this.Name, this.BaseValue, this.Units, sLabel);
            }
            else //only voltage would need this, since at the moment, nominal for current is just "1".
            {
                if (this.Units == ECtVtPuUnits.V)
                {
                    return string.Format("${0} {1}{2} ({3}) {4}", this.Name, this.NominalValue, this.Units, ((EnumLocalizer)CysaRo.CysaRo.Localizer).EnumString(typeof(EVoltOrientation), this.Orientation), sLabel);
                }
                else
                {
                    return string.Format("${0} {1}{2} {3} ", this.Name, this.NominalValue, this.Units, sLabel);
                }
            }
        }

        public string MenuLabel
        {
            get
            {
                string sLabel = this.Name;

                // A whitespace-only label is left out here, although ToString would still show it
                // as empty parentheses.
                if (string.IsNullOrWhiteSpace(this.Label) == false)
                {
                    sLabel += " (" + this.Label + ")";
                }

                return sLabel;
            }
        }
    }

}
