/*
 * Five modes numbered 0 to 4; each name pairs Va75 or Va150 with a range of 7.5, 15 or 30.
 */
namespace Obsaro.F6.Protocol
{
  public enum EIiMode
  {
    Va75Range7_5  = 0x00,
    Va75Range15   = 0x01,
    Va150Range7_5 = 0x02,
    Va150Range15  = 0x03,
    Va150Range30  = 0x04,
  }
}
