using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
    /// <summary>
	/// Defines a collection.
	/// </summary>
    public abstract class EtaCircuitComponentCollection
	{
        /// <summary>
        /// Copy the data from the ETA data object to the GALLEDOR
        /// structure
        /// </summary>
        /// <param name="EtaDllWrapper">Wrapper object for GALLEDOR.dll</param>
        internal abstract int CopyIntoGalledorDll ( PowerETAModeling EtaDllWrapper) ;
    }
}
