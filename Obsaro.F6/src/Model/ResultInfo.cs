/*
 * Holds one pass-fail value that XmlSerializer writes as the "pass-fail" attribute, leaving the
 * attribute out while the value equals UNDETERMINED.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
    {
    #region JAVADOC
    /// <summary>
    /// Specifies pass-fail
    /// </summary>
    #endregion
    public class ResultInfo
        {
        #region Properties

        #region JAVADOC
        /// <summary>
        /// Pass-Fail attribute
        /// </summary>
        #endregion
        [XmlAttribute("pass-fail"), DefaultValue(EPassFail.UNDETERMINED)]
        public EPassFail PassFail { get { return m_ePassFail; } set { m_ePassFail = value; } }
        #endregion

        /// <summary>
        /// Starts as UNDETERMINED to match the DefaultValue, so XML without the attribute reads
        /// back as UNDETERMINED.
        /// </summary>
        protected EPassFail m_ePassFail = EPassFail.UNDETERMINED;

        }
}
