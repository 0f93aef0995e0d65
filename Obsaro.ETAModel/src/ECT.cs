/*
 * Four members numbered 0 to 3 by default, so MI is 3.
 */
namespace Obsaro.ETAModel
{
     public enum ECT
     {
         CT1,
         CT2,
         CT3,
         MI
     }
}
