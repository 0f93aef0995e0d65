/*
 * Input sense with CloseOpen as 0, the reverse of EFPInputSense, where CloseOpen is 1.
 */
namespace Obsaro.F6.Protocol
{
  public enum EInputSense
  {
    CloseOpen = 0,
    OpenClose = 1
  }
}
