using System;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.Util;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// Adds time units and a report comment to a setting value.
    /// </summary>
    public class TestInfoPropertyBase : WizPropertyBase
    {
        #region "Properties"

        /// <summary>
        /// This is the timeunits (i.e. milliseconds, seconds, cycles, etc.) the value is based on.
        /// </summary>
        public EDisplayUnitsTime TimeUnits
        {
            get;
            set;
        }

        /// <summary>
        /// This is the comment displayed on report.
        /// </summary>
        public string Comment
        {
            get;
            set;
        }

        #endregion

        #region "Constructors"

        public TestInfoPropertyBase()
        {
        }

        public TestInfoPropertyBase(String sPropertyID)
            : base(sPropertyID)
        {
        }

        #endregion

        #region "Methods"

        #region CopyFrom

        /// <summary>
        /// Value, TimeUnits and Comment are copied. PropertyID and the method flag stay unchanged.
        /// </summary>
        public void CopyFrom(TestInfoPropertyBase oProperty)
        {
            base.CopyFrom(oProperty);
            this.TimeUnits = oProperty.TimeUnits;
            this.Comment = oProperty.Comment;
        }

        #endregion

        #region GetTimeValue

        /// <summary>
        /// This will get the time based on display units.
        /// </summary>
        /// <param name="eUnits"></param>
        /// <returns></returns>
        public double GetTimeValue(EDisplayUnitsTime eUnits, double dFreq)
        {
            return this.Value * TimeHelper.DisplayTimeUnitsFactor(this.TimeUnits, dFreq) / TimeHelper.DisplayTimeUnitsFactor(eUnits, dFreq);

        }
        #endregion

        #endregion
    }
}
