/*
 * Seven members numbered 0 to 6 by default, so TGF is 3 and MI is 4.
 */
namespace Obsaro.ETAModel
{
     public enum eSource
     {
         S1,
         S2,
         S3,
         TGF,
         MI,
         MI1,
         MI2
     }
}
