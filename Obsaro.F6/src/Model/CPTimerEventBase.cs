using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// What starts or stops a control panel timer: a source event or a trigger. The reference is
	/// saved as an id and restored after load by the owning timer.
	/// </summary>
	public abstract class CPTimerEventBase : SerializationBase
	{
		/// <summary> How the instrument's timer configuration names this kind of event. </summary>
		internal abstract EFpTimerControl TimerControl { get; }

		/// <summary> The index of the source or trigger in the step, as the instrument counts them. </summary>
		internal abstract short Index(ControlPanelStep oStep);

		internal abstract void Resolve(ControlPanelStep oStep);
	}
}
