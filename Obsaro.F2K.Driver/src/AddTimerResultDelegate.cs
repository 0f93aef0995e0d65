using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver
{
  /// <summary>
  /// This delegate is for recording results to associated F2K timesr from test points in F2253 or hardware batteries
  /// </summary>
  /// <param name="testpoint">Testpoint index</param>
  /// <param name="timerValue">Value of timer in ms</param>
  /// <param name="result">result operation (clicked or changed indices)</param>
  internal delegate void AddTimerResultDelegate(int testpoint, double timerValue, EResultOperation result);
}
