namespace Obsaro.Units
{
	/// <summary>
	/// This interface is implemented by an object that may contain another object that needs to expose
	/// a Converter...
	/// </summary>
	public interface IPSConverterProvider
	{
		/// <summary>
		/// Provides access internal (readonly) converter.
		/// </summary>
		UnitsConverterBase Converter { get; }
	}
}
