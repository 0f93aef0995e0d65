/*
 * Extends F6tResultInfoValue with a multiple, a set element index and a test value, each read and
 * written as an XML attribute.
 */
using System.Xml.Serialization;

using Obsaro.UI.Grid;

namespace Obsaro.F6.Model
{
    public class F6tResultInfoIVF : F6tResultInfoValue
    {
        [XmlAttribute("multiple")]
        public double Multiple { get; set; }

        [XmlAttribute("set-element-index")]
        public int SetElementIndex { get; set; }

        /// <summary>
        /// Serialized under the "test-value" attribute, not "value".
        /// </summary>
        [XmlAttribute("test-value")]
        public double Value { get; set; }

        #region Constructors

        public F6tResultInfoIVF()
            : base()
        {
        }

        #endregion
    }
}
