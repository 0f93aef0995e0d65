/*
 * Passes the model data to FaultCalculation and declares a protected initialization method for
 * derived types.
 */
using Obsaro.Data.PowerSystemModelData;
namespace Obsaro.FControl.PowerSystemModelControls
{
    public class RadialLineMatrix : FaultCalculation
    {

        #region constructor
        public RadialLineMatrix(PSMDataObject psmDataObj)
            : base(psmDataObj)
        {

        }
        #endregion

        #region private functions


        /// <summary>
        /// Has an empty body, so calling it changes no state.
        /// </summary>
        protected void InitializePrimitiveMatrices()
        {
        }
        #endregion







    }
}
