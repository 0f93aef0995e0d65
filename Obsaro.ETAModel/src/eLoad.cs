/*
 * Load1 is 0, and MI1 and MI2 follow as 1 and 2.
 */
namespace Obsaro.ETAModel
{
     public enum eLoad
     {
         Load1 = 0,
         MI1,
         MI2
     }
}
