/*
 * Names four UI contexts: undefined, relay, test plan and test.
 */
namespace Obsaro.PSLib.UI
{
    public enum EUIContext
    {
          /// <summary>
          /// Listed first, so it is 0 and the default value.
          /// </summary>
          Undefined
        , Relay
        , TestPlan
        , Test
    }
}
