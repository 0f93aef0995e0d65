using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaThreeTerminalLine collection
	/// </summary>
	public class EtaThreeTerminalLineCollection : EtaCircuitComponentCollection
	{
		/// <summary>
		/// collection of three terminal lines
		/// </summary>
		public EtaThreeTerminalLine[] TransLines
		{
			get;
			set;
		}


		/// <summary>
		/// for serialization
		/// </summary>
        public EtaThreeTerminalLineCollection()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="icTapLines">number of three terminal lines</param>
        public EtaThreeTerminalLineCollection(int icTapLines)
		{
			// Each slot gets a default line, so no entry is null, but all values are zero.
			TransLines = new EtaThreeTerminalLine[icTapLines];
			for (int i = 0; i < icTapLines; i++)
			{
				TransLines[i] = new EtaThreeTerminalLine();
			}

		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="oData">array of data</param>
        public EtaThreeTerminalLineCollection(PSThreeTerminalLineData[] oData)
		{
			// A null array throws here; an empty array gives an empty collection.
			int icTransLines = oData.Length;
			TransLines = new EtaThreeTerminalLine[icTransLines];
			for (int i = 0; i < icTransLines; i++)
			{

				TransLines[i] = new EtaThreeTerminalLine(oData[i]);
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
                PSThreeTerminalLineData[] oTranLineData = new PSThreeTerminalLineData[icTransLines];
				for (int i = 0; i < icTransLines; i++)
				{
					oTranLineData[i] = TransLines[i].To_GALLEDOR_class();
				}
                // The engine result is passed back to the caller unchanged.
                return EtaDllWrapper.SetPSThreeTerminalLineData(oTranLineData);
			}
			else
			{
				// With no lines the engine is never called and 0 is returned.
				return 0;
			}
		}
	}
}
