/*
 * Closed3PoleStatic is 0 and the default, and the two open states follow as 1 and 2.
 */
namespace Obsaro.ETAModel
{
     public enum eCircuitBreaker
     {
         Closed3PoleStatic = 0,
         Open3PoleDynamic,
         Open1PoleDynamic
     }
}
