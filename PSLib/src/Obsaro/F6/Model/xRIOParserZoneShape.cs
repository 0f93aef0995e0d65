/*
 * Holds the parameter dictionary and type tag that every zone shape shares. Subclasses read
 * theShapeParameters in getObsaroShape and showShape. convertFormulas rewrites the parameters'
 * formulas in place through a converter, and that converter's dictionaries must be set beforehand.
 */
using System.Collections.Generic;

using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base for parsed zone shapes; subclasses map their parameters to the matching zone element.
    /// </summary>
    abstract class xRIOParserZoneShape
    {
        protected Dictionary<string, xRIOParsedEntity> theShapeParameters = new Dictionary<string, xRIOParsedEntity>();
        private xRIOParserZoneShape.xRIOShapeEnum myShapeType;

        #region Public Methods

        /// <summary>
        /// Each subclass constructor shown sets exactly one of these values.
        /// </summary>
        public enum xRIOShapeEnum
        {
            SHAPE,
            MHOSHAPE,
            LENSTOMATOSHAPE,
        }
        public xRIOParserZoneShape.xRIOShapeEnum ShapeType
        {
            get { return myShapeType; }
            set { myShapeType = value; }
        }

        public void addShapeParameter(xRIOParsedEntity inEntity)
        {
            // A null entity is skipped without error.
            if (inEntity != null)
            {
                // Keyed by parameterID; a duplicate ID throws.
                theShapeParameters.Add(inEntity.parameterID, inEntity);
            }
        }

        abstract public ZoneElementBase getObsaroShape();

        abstract public void showShape(ref string outString, string spacer);

        /// <summary>
        /// This is virtual so that the generic shape can also convert its geometry entities after
        /// the base call.
        /// </summary>
        public virtual void  convertFormulas(xRIOToObsaroFormulaConverter inConverter) 
        {
            inConverter.convertEntities(ref theShapeParameters);
        }
        #endregion
    }
}
