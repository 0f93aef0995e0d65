/*
 * Four callback interfaces that take X/Y coordinates; three of them also declare
 * DisplayTestValues, which takes voltage, test current and a limit flag.
 */
namespace Obsaro.F6.Model
{
    public interface IPointAnimationListener
    {
        void AnimatePoint(double dX, double dY);
    }

    /// <summary>
    /// Declares the same two members as IF6tZTimeSearchPointListener, so one public method pair in
    /// a class can implement both interfaces.
    /// </summary>
    public interface IF6tZCharSearchPointListener
    {
        void DrawSearchPoint(double dX, double dY);
        void DisplayTestValues(double dVoltage, double dTestCurrent, bool bExceedLimit);
    }

    public interface IF6tZTimeSearchPointListener
    {
        void DrawSearchPoint(double dX, double dY);
        void DisplayTestValues(double dVoltage, double dTestCurrent, bool bExceedLimit);
    }

    /// <summary>
    /// Pairs AnimatePoint with DisplayTestValues but does not inherit from IPointAnimationListener.
    /// </summary>
    public interface IImpedanceTestListener
    {
        void AnimatePoint(double dX, double dY);
        void DisplayTestValues(double dVoltage, double dTestCurrent, bool bExceedLimit);
    }
}
