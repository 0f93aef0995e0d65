/*
 * Names the unit of a start delay: Default 0, Microsec 1, Cycles 2.
 */
namespace Obsaro.F6.Protocol{
  public enum EStartDelayUnits {
   Default,
   Microsec,
   Cycles
}
}
