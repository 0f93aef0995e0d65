namespace Obsaro.Util
{
	/// <summary>
	/// A change of a value from before to after, made before the action is recorded; undo writes
	/// the before value back, redo the after value. The saved value is the one the next undo or
	/// redo writes, the current value the one in effect.
	/// </summary>
	public abstract class BeforeAfterAction<T> : ValueAction<T, string>
	{
		protected T m_oCurrentValue;

		protected BeforeAfterAction(T oBefore, T oAfter) : base(oBefore, null)
		{
			m_oCurrentValue = oAfter;
		}

		/// <summary>
		/// Makes oValue the current value and returns the one it replaced; subclasses that write
		/// the value into their model do so and call this.
		/// </summary>
		protected override T SwapValue(string sKey, T oValue)
		{
			T oReplaced = m_oCurrentValue;
			m_oCurrentValue = oValue;
			return oReplaced;
		}
	}
}
