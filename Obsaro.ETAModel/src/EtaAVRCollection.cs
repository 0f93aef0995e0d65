using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Defines a collection of AVRs.
	/// </summary>
	public class EtaAVRCollection : EtaCircuitComponentCollection
	{

        public EtaAVR[] AutomaticVoltageRegulators { get; set; }

        public EtaAVRCollection()
        {
        }

        /// <summary>
        /// Fills every slot with a fresh EtaAVR, so no entry is null and all values start at zero.
        /// A count of zero gives an empty array.
        /// </summary>
        public EtaAVRCollection(int icAVRs)
        {
            AutomaticVoltageRegulators = new EtaAVR[icAVRs];

            for (int n = 0; n < icAVRs; n++)
            {
                AutomaticVoltageRegulators[n] = new EtaAVR();
            }
        }
        
        /// <summary>
		/// Copy the AVR data from the object to GALLEDOR.
		/// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
            // Requires AutomaticVoltageRegulators to be set. The parameterless constructor leaves
            // it null, and Length would then throw.
            int icAVR = AutomaticVoltageRegulators.Length;

            // With no AVRs the DLL is not called at all and 0 is returned.
            if (icAVR > 0)
            {
                PSAVRData[] rgoPSAVRData = new PSAVRData[icAVR];

                for (int x = 0; x < icAVR; x++)
                {
                    rgoPSAVRData[x] = AutomaticVoltageRegulators[x].To_GALLEDOR_class();
                }
                // send it to the DLL
                return EtaDllWrapper.SetPSAVRData(rgoPSAVRData);
            }    // if (icAVR > 0)
            return 0;
        }
	}   // public class EtaAVRCollection : EtaCircuitComponentCollection
}
