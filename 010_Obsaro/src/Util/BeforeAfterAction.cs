namespace Obsaro.Util
{
	/// <summary>
	/// A change of a value from before to after, made before the action is recorded; undo writes
	/// the before value back, redo the after value.
	/// </summary>
	public abstract class BeforeAfterAction<T> : ValueAction<T, string>
	{
		protected BeforeAfterAction(T oBefore, T oAfter) : base(oBefore, null)
		{
		}
	}
}
