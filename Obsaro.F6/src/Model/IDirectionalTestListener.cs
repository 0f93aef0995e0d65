/*
 * Two callback interfaces for display updates; both declare an identical DisplayActualValue taking
 * a point index, an angle and a lead flag.
 */
namespace Obsaro.F6.Model
{
    public interface IDirectionalTestListener
    {
        void AnimateVector(double dX, double dY);
        void DisplayActualValue(int ixPoint, double dAngle, bool bLead);
        void DisplayOperatingTime(double dOpTime);
    }

    public interface IImpedanceMTATestListener
    {
        void DisplayActualValue(int ixPoint, double dAngle, bool bLead);
    }
}
