using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Class to hold EtaMagBranch collection
	/// </summary>
	public class EtaMagBranchCollection : EtaCircuitComponentCollection
	{
		/// <summary>
		/// collection of mag branches
		/// </summary>
		public EtaMagBranch[] MagBranches
		{
			get;
			set;
		}


		/// <summary>
		/// for serialization
		/// </summary>
		public EtaMagBranchCollection()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="icMagBranches">number of mag branches</param>
		public EtaMagBranchCollection(int icMagBranches)
		{
			MagBranches = new EtaMagBranch[icMagBranches];
			for (int i = 0; i < icMagBranches; i++)
			{
				MagBranches[i] = new EtaMagBranch();
			}

		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="oData">array of data</param>
		public EtaMagBranchCollection(PSMagBranchData[] oData)
		{
			// A null array throws here; an empty array gives an empty collection.
			int icLoads = oData.Length;
			MagBranches = new EtaMagBranch[icLoads];
			for (int i = 0; i < icLoads; i++)
			{

				MagBranches[i] = new EtaMagBranch(oData[i]);
			}
		}

		/// <summary>
		/// Throws if MagBranches is null; each branch is checked for array length only as it is
		/// converted, so one short branch stops the whole transfer.
		/// </summary>
		internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
		{
			int icMagBranches = MagBranches.Length;
			if (icMagBranches > 0)
			{
				PSMagBranchData[] oMagBranchData = new PSMagBranchData[icMagBranches];
				for (int i = 0; i < icMagBranches; i++)
				{
					oMagBranchData[i] = MagBranches[i].To_GALLEDOR_class();
				}
				return EtaDllWrapper.SetPSMagBranchData(oMagBranchData);
			}
			else
			{
				// With no branches the engine is never called and 0 is returned.
				return 0;
			}
		}
	}
}
