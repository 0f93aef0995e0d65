/*
 * Defines the synchronism relay function, which fixes its FunctionType as Synch, reports no
 * element fault types, and is created with a label through Create.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Util;
using System.ComponentModel;

namespace Obsaro.F6.Model
{
    public class RelayFunctionSynch : RelayFunctionBase
    {
        #region Properties

        [XmlAttribute("function-type"), DefaultValue(EFunctionType.None)]
        public override EFunctionType FunctionType => EFunctionType.Synch;
        [XmlIgnore]
        public override List<EFaultType> ElementFaultTypes
        {
            get
            {
                // Returns null rather than an empty list, so code that enumerates
                // ElementFaultTypes has to check for null first.
                return null;
            }
        }
        #endregion

        #region Constructor and Factory Methods

        public static RelayFunctionSynch Create(string sLabel)
        {
            return new RelayFunctionSynch() { Label = sLabel };
        }
        #endregion
    }
}
