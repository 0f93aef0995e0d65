/*
 * Names Ct, Vt and CCVt, which take the values 0, 1 and 2.
 */
namespace Obsaro.ETAModel
{
     public enum ECtVt
     {
         Ct,
         Vt,
         CCVt
     }
}
