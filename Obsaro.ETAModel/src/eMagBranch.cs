/*
 * MB is 0 and MB1 is 1, and no other values are named.
 */
namespace Obsaro.ETAModel
{
     public enum eMagBranch
     {
         MB = 0,
         MB1
     }
}
