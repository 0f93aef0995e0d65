/*
 * VT1 is 0 and VT2 is 1 under default enum numbering.
 */
namespace Obsaro.ETAModel
{
     public enum eVT
     {
          VT1,
          VT2
     }
}
