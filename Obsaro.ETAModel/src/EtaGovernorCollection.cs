using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Defines a collection of governors.
	/// </summary>
	public class EtaGovernorCollection : EtaCircuitComponentCollection
	{

        public EtaGovernor[] Governors { get; set; }

        public EtaGovernorCollection()
        {
        }

        /// <summary>
        /// Fills every slot with a fresh EtaGovernor whose values all start at zero. A count of
        /// zero gives an empty array.
        /// </summary>
        public EtaGovernorCollection(int icGovernors)
        {
            Governors = new EtaGovernor[icGovernors];

            for (int n = 0; n < icGovernors; n++)
            {
                Governors[n] = new EtaGovernor();
            }
        }
        
        /// <summary>
		/// Copy the gov data from the object to GALLEDOR.
		/// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
            // Requires Governors to be set, because the parameterless constructor leaves it null.
            // With zero governors the DLL is not called and 0 is returned.
            int icGovernors = Governors.Length;

            if (icGovernors > 0)
            {
                PSGovernorData[] rgoPSGovernorData = new PSGovernorData[icGovernors];

                for (int x = 0; x < icGovernors; x++)
                {
                    rgoPSGovernorData[x] = Governors[x].To_GALLEDOR_class();
                }
                // send it to the DLL
                return EtaDllWrapper.SetPSGovernorData(rgoPSGovernorData);
            }    // if (icGovernors > 0)
            return 0;
        }
	}   // public class EtaGovernorCollection : EtaCircuitComponentCollection
}
