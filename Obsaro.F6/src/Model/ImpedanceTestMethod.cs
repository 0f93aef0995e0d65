using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.Model;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Provides a base class for test methods used in finding 
	/// impedance for a test.
	/// </summary>
	public abstract class ImpedanceTestMethod : IFormulaOwner
	{
		/// <summary>
		/// Gets the test method type that will be used when updating the
		/// element fault information for an impedance test.
		/// </summary>
		public abstract EImpedanceTestMethod TestMethodType { get; }

		/// <summary>
		/// Updates the converters
		/// </summary>
		internal virtual CombinedConverters Converters
		{
			// Does nothing here; subclasses override it to pass the matching unit converters to
			// their pri/sec holders.
			set
			{
			}
		}
		/// <summary>
		/// Sets the formula context.
		/// </summary>
		public virtual void SetContext(FormulaContext oContext)
		{

		}
	}
}
