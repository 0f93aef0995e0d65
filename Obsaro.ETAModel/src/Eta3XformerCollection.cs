using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Defines collection of 3w_xfmrs.
	/// </summary>
	public class Eta3XformerCollection : EtaCircuitComponentCollection
	{

        public Eta3Xformer[] Transformers { get; set; }

        public Eta3XformerCollection()
        {
        }

        public Eta3XformerCollection(int icTransformers)
        {
            // Every slot gets a fresh Eta3Xformer, so CopyIntoGalledorDll never meets a null entry.
            Transformers = new Eta3Xformer[icTransformers];

            for (int n = 0; n < icTransformers; n++)
            {
                Transformers[n] = new Eta3Xformer();
            }
        }
        
        public Eta3XformerCollection(PSThreeWdgTfrData[] oData)
        {
            // oData must not be null. The result has exactly one transformer per input element, in
            // the same order.
            int icData = oData.Length;

            Transformers = new Eta3Xformer[icData];

            for (int n = 0; n < icData; n++)
            {
                Transformers[n] = new Eta3Xformer (oData[n]);
            }
        }
        /// <summary>
		/// Copy the data from the ETA data object to the GALLEDOR
		/// structure
		/// </summary>
		/// <param name="EtaDllWrapper">Wrapper object for GALLEDOR.dll</param>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
            // Requires Transformers to be set, because the parameterless constructor leaves it
            // null. With zero transformers the DLL is skipped and 0 is returned.
            int ic3WTfr = Transformers.Length;

			if (ic3WTfr > 0)
			{
                PSThreeWdgTfrData[] rgoPSThreeWdgTfrData = new PSThreeWdgTfrData[ic3WTfr];
				for (int x=0; x<ic3WTfr; x++)
				{
                    rgoPSThreeWdgTfrData[x] = Transformers[x].To_GALLEDOR_class();				
				}	// for (int x=0; x<ic3WTfr; x++)

				// send it to the DLL
                return EtaDllWrapper.SetPSThreeWdgTfrData(rgoPSThreeWdgTfrData);
			}	// if (ic3WTfr > 0)
			return 0;
		}
	}	// public class Eta3XformerCollection : EtaCircuitComponentCollection,
}
