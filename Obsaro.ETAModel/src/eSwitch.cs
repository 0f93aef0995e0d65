/*
 * SW1 is 0, and SW2 and SW3 follow as 1 and 2.
 */
namespace Obsaro.ETAModel
{
     public enum eSwitch
     {
         SW1 = 0,
         SW2,
         SW3
     }
}
