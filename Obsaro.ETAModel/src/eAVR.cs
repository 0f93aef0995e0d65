/*
 * AVR1 is the only member, with value 0, the type's default.
 */
namespace Obsaro.ETAModel
{
     public enum eAVR
     {
         AVR1
     }
}
