/*
 * Lists the AIM trigger sources, with explicit values 0 through 4.
 */
namespace Obsaro.F6.Protocol
{
	public enum EAIMTriggerSource				
	{
		AlwaysOn	= 0,
		OnStateEntry= 1,
		OnTransition= 2,
		OnSourceLevel=3,
		OnAnalogLevel=4
	}
}
