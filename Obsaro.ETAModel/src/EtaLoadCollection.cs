using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaLoad collection
	/// </summary>
	public class EtaLoadCollection : EtaCircuitComponentCollection
	{
		/// <summary>
		/// collection of loads
		/// </summary>
		public EtaLoad[] Loads
		{
			get;
			set;
		}


		/// <summary>
		/// for serialization
		/// </summary>
		public EtaLoadCollection()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="icLoads">number of loads</param>
		public EtaLoadCollection(int icLoads)
		{
			// Each slot gets a default-built load, so no entry is null, but every value stays zero
			// until it is set.
			Loads = new EtaLoad[icLoads];
			for (int i = 0; i < icLoads; i++)
			{
				Loads[i] = new EtaLoad();
			}

		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="oData">array of data</param>
		public EtaLoadCollection(PSLoadData[] oData)
		{
			// A null array throws here; an empty array gives an empty collection.
			int icLoads = oData.Length;
			Loads = new EtaLoad[icLoads];
			for (int i = 0; i < icLoads; i++)
			{

				Loads[i] = new EtaLoad(oData[i]);
			}
		}

		/// <summary>
		/// Throws if Loads is null, which is the case after the parameterless constructor when
		/// nothing else fills it.
		/// </summary>
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
			int icLoads = Loads.Length;
			if (icLoads > 0)
			{
				PSLoadData[] oLoadData = new PSLoadData[icLoads];
				for (int i = 0; i < icLoads; i++)
				{
					oLoadData[i] = Loads[i].To_GALLEDOR_class();
				}
				return EtaDllWrapper.SetPSLoadData(oLoadData);
			}
			else
			{
				// With no loads the engine is never called and 0 is returned as the result.
				return 0;
			}
		}
	}
}
