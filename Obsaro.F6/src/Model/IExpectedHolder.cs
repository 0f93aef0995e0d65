namespace Obsaro.F6.Model
{
	/// <summary>
	/// Interface for objects which are holders of an expected object.
	/// </summary>
	public interface IExpectedHolder
	{
		/// <summary>
		/// Sets the expected value of this holder. 
		/// </summary>
		/// <param name="oExpected"></param>
		void SetExpected( ExpectedValue oExpected );
	}
}
