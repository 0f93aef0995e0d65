namespace Obsaro.F6.Model
{
	/// <summary>
	/// Implemented by objects which have F6tExpected values. 
	/// </summary>
	public interface IF6tExpectedHolder
	{
		/// <summary>
		/// Set the expected value of this object to one which is passed in as the argument.
		/// </summary>
		/// <param name="oF6tExpected">Expected value of type F6tExpectedValue</param>
		void SetExpected( F6tExpectedValue oF6tExpected );
	}
}
