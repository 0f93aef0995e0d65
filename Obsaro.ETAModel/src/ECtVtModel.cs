/*
 * Two model choices, with Linear as 0 and Nonlinear as 1.
 */
namespace Obsaro.ETAModel
{
     public enum ECtVtModel
     {
         Linear,
         Nonlinear
     }
}
