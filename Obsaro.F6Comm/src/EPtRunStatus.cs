/*
 * Names four run states, valued 0 to 3 in declaration order.
 */
namespace Obsaro.F6.Protocol
{
	public enum EPtRunStatus
	{
        WaitingToRun,
        Running,
        Idle,
        StreamingUnderRun,
	}
}
