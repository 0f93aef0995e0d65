/*
 * Undefined takes 0, so RelayA is 1 and RelayL is 12 by default numbering.
 */
namespace Obsaro.ETAModel
{
     public enum EMeasurementPoint
     {
         Undefined,
         RelayA,
         RelayB,
         RelayC,
         RelayD,
         RelayE,
         RelayF,
         RelayG,
         RelayH,
         RelayI,
         RelayJ,
         RelayK,
         RelayL
     }
}
