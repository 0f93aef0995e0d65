/*
 * Represents one parsed geometry shape, an ARC or a LINE, whose defining parameters are kept in
 * entityParameters keyed by parameterID. The formula converter rewrites those entities in place
 * through convertFormulas, and FillFormulaHolder copies one tagged parameter's value and formula
 * into a FormulaHolder. For that reason FillFormulaHolder should run after convertFormulas so that
 * it picks up rewritten formulas.
 */
using System;
using System.Collections.Generic;


using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    class xRIOParsedGeometryEntity
    {
        public enum GEOMETRY_ENTITY_TYPE
        {
            ARC,
            LINE,
        }

        private GEOMETRY_ENTITY_TYPE myType;
        #region PUBLIC PROPERTIES
        public GEOMETRY_ENTITY_TYPE Type
        {
            get { return myType; }
        }
        #endregion


        public Dictionary<string, xRIOParsedEntity> entityParameters = new Dictionary<string, xRIOParsedEntity>();
        

        public xRIOParsedGeometryEntity(GEOMETRY_ENTITY_TYPE inType) 
        {
            myType = inType;
        }

        public void showShape(ref string outString, string spacer)
        {
            outString += spacer + "SHAPE " + Type;
            // Only the local copy is widened, so the caller's indentation is unchanged after the
            // shape is printed.
            spacer += "\t";
            outString += Environment.NewLine;
            foreach (KeyValuePair<string, xRIOParsedEntity> entry in entityParameters)
            {
                entry.Value.showObject(ref outString, spacer);
            }
        }

        /// <summary>
        /// Null is ignored. A second entity with the same parameterID makes Add throw.
        /// </summary>
        public void AddGeomEntity(xRIOParsedEntity inEntity)
        {
            if (inEntity != null)
            {
                entityParameters.Add(inEntity.parameterID, inEntity);
            }
        }

        public void convertFormulas(xRIOToObsaroFormulaConverter inConverter)
        {
            inConverter.convertEntities(ref entityParameters);
        }

        /// <summary>
        /// An sTag missing from entityParameters throws KeyNotFoundException through the indexer.
        /// </summary>
        public void FillFormulaHolder(FormulaHolder<double> oHolder, string sTag)
        {
            xRioParserHelpers.FillFormulaHolder(oHolder, entityParameters[sTag]);
        }
    }
}
