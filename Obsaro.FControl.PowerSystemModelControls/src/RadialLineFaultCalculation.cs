/*
 * Forwards the power system model data to RadialLineMatrix unchanged and adds no members of its
 * own.
 */
using Obsaro.Data.PowerSystemModelData;
namespace Obsaro.FControl.PowerSystemModelControls
{
    public class RadialLineFaultCalculation : RadialLineMatrix
    {
        public RadialLineFaultCalculation(PSMDataObject psmDataObj)
            : base(psmDataObj)
        {

        }
    }
}
