using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This is the model of a collection of voltage transformer
    /// </summary>
    public class EtaVTCollection : EtaCircuitComponentCollection
    {
        /// <summary>
        /// array of voltage transformers in the collection
        /// </summary>
        public EtaVT[] VoltageTransformers { get; set; }

        /// <summary>
        /// default constructor
        /// </summary>
        public EtaVTCollection() : base() { }

        /// <summary>
        /// Creates a collection of voltage transformers with the specified number VTs.
        /// </summary>
        /// <param name="icVTs">number of voltage transformers to create in collection</param>
        public EtaVTCollection(int icVTs)
            : this()
        {
            // Every slot is filled with a default VT, so a collection built this way never holds
            // null entries; a negative count throws from the array allocation.
            VoltageTransformers = new EtaVT[icVTs];
            for (int ii = 0; ii < icVTs; ii++)
            {
                VoltageTransformers[ii] = new EtaVT();
            }
        }

        /// <summary>
        /// Creates a collection of voltage transformers from a data structure returned from the <c>PSManager</c>.
        /// </summary>
        /// <param name="oData">the data returned from the <c>PSManager</c>.</param>
        public EtaVTCollection(PSVTData[] oData)
            : this()
        {
            // oData must not be null; an empty array gives an empty collection, which
            // CopyIntoGalledorDll then reports as zero without calling the wrapper.
            int iSize = oData.Length;
            VoltageTransformers = new EtaVT[iSize];
            for (int ii = 0; ii < iSize; ii++)
            {
                VoltageTransformers[ii] = new EtaVT(oData[ii]);
            }
        }


        /// <summary>
        /// Converts this collection of voltage transformers into the data structures required by the <c>PSManager</c>.
        /// </summary>
        /// <param name="EtaDllWrapper">the wrapper to use for the conversion</param>
        /// <returns>zero if there is nothing to copy, otherwise the result returned by the wrapper</returns>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            // VoltageTransformers is only assigned by the sized constructors; after the default
            // constructor it is null and this line throws.
            int iSize = VoltageTransformers.Length;
            // With no VTs the wrapper is never called, so an empty collection sends nothing and
            // returns 0.
            if (iSize > 0)
            {
                PSVTData[] data = new PSVTData[iSize];
                for (int ii = 0; ii < iSize; ii++)
                {
                    // Order is kept: element ii of the wrapper data comes from VT ii.
                    data[ii] = VoltageTransformers[ii].To_GALLEDOR_class();
                }
                return EtaDllWrapper.SetPSVTData(data);
            }
            else return 0;
        }
    }
}
