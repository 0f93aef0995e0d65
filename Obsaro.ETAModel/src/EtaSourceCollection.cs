using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaSource collection
	/// </summary>
	public class EtaSourceCollection : EtaCircuitComponentCollection
	{
		/// <summary>
		/// sources
		/// </summary>
		public EtaSource[] Sources
		{
			get;
			set;
		}

		/// <summary>
		/// for serialization
		/// </summary>
		public EtaSourceCollection()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="icSources">number of sources</param>
		public EtaSourceCollection(int icSources)
		{
			// Each slot gets a default source, so no entry is null, but all values are zero.
			Sources = new EtaSource[icSources];
			for (int i = 0; i < icSources; i++)
			{
				Sources[i] = new EtaSource();
			}

		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="oData">array of data</param>
		public EtaSourceCollection(PSSourceData[] oData)
		{
			// A null array throws here; an empty array gives an empty collection.
			int icSource = oData.Length;
			Sources = new EtaSource[icSource];
			for (int i = 0; i < icSource; i++)
			{

				Sources[i] = new EtaSource(oData[i]);
			}
		}

		/// <summary>
		/// Throws if Sources is null, which it is after the parameterless constructor when nothing
		/// else fills it.
		/// </summary>
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
			int icSources = Sources.Length;
			if (icSources > 0)
			{
				PSSourceData[] oSourceData = new PSSourceData[icSources];
				for (int i = 0; i < icSources; i++)
				{
					oSourceData[i] = Sources[i].To_GALLEDOR_class();
				}
				return EtaDllWrapper.SetPSSourceData(oSourceData);
			}
			else
			{
				// With no sources the engine is never called and 0 is returned.
				return 0;
			}
		}
	}
}
