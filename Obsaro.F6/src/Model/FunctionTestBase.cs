/*
 * Gives function tests a maximum test duration. It is a time formula that defaults to cycle units,
 * is serialized as an XML element, and is bound in the constructor to the formula context
 * inherited from the worksheet test base.
 */
#region USING_DIRECTIVES

using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.IO;
using LSToolkit = Obsaro.F6.LocalizedStrings;

#endregion

namespace Obsaro.F6.Model
{
    public abstract class FunctionTestBase : WorksheetTestBase
    {
        #region Properties

        private FormulaHolderTime m_oMaxTestDuration = new FormulaHolderTime( LSToolkit.SR.MaximumFaultDuration, EDisplayUnitsTime.Cycles );
        [XmlElement( "maximum-test-duration" )]
        public FormulaHolderTime MaxTestDuration
        {
            get { return m_oMaxTestDuration; }
            // Copies into the held instance instead of replacing it.
            set { m_oMaxTestDuration.CopyFrom( value ); }
        }

        #endregion

        #region CTORs

        public FunctionTestBase()
        {
            m_oMaxTestDuration.SetContext( m_oFormulaContext );
        }
        #endregion
    }
}
