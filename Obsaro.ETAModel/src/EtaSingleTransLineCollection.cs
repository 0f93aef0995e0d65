using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaSingleTransLine collection
	/// </summary>
	public class EtaSingleTransLineCollection : EtaCircuitComponentCollection
	{
		/// <summary>
		/// collection of transmission lines
		/// </summary>
		public EtaSingleTransLine[] TransLines
		{
			get;
			set;
		}


		/// <summary>
		/// for serialization
		/// </summary>
		public EtaSingleTransLineCollection()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="icTransLines">number of Transmission Lines</param>
		public EtaSingleTransLineCollection(int icTransLines)
		{
			// Each slot gets a default line, so no entry is null, but all values are zero.
			TransLines = new EtaSingleTransLine[icTransLines];
			for (int i = 0; i < icTransLines; i++)
			{
				TransLines[i] = new EtaSingleTransLine();
			}

		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="oData">array of data</param>
        public EtaSingleTransLineCollection(PSSCktTLineData[] oData)
		{
			// A null array throws here; an empty array gives an empty collection.
			int icTransLines = oData.Length;
			TransLines = new EtaSingleTransLine[icTransLines];
			for (int i = 0; i < icTransLines; i++)
			{

				TransLines[i] = new EtaSingleTransLine(oData[i]);
			}
		}

		/// <summary>
		/// Throws if TransLines is null, which it is after the parameterless constructor when
		/// nothing else fills it.
		/// </summary>
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
			int icTransLines = TransLines.Length;
			if (icTransLines > 0)
			{
                PSSCktTLineData[] oTranLineData = new PSSCktTLineData[icTransLines];
				for (int i = 0; i < icTransLines; i++)
				{
					oTranLineData[i] = TransLines[i].To_GALLEDOR_class();
				}
                // The engine result is passed back to the caller unchanged.
                return EtaDllWrapper.SetPSSCktTLineData(oTranLineData);
			}
			else
			{
				// With no lines the engine is never called and 0 is returned.
				return 0;
			}
		}
	}
}
