/*
 * Lists the Ct, Vt and CCVt choices, numbered 0, 1 and 2.
 */
namespace Obsaro.ETAModel
{
     public enum EAddItemCtVt
     {
         Ct,
         Vt,
         CCVt
     }
}
