using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Holds mag branch data  for ETA simulations.
	/// </summary>
	public class EtaMagBranch
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public EtaMagBranch() { }
		/// <summary>
		/// Serialize Constructor
		/// </summary>
		/// <param name="oData"></param>
		public EtaMagBranch(PSMagBranchData oData)
		{
			BaseMVARating = oData.dMVARating;
			Qa = oData.dQa;
			Qb = oData.dQb;
			Qc = oData.dQc;
			XbyR = oData.dXbyR;
			BusNo = oData.nBusNo;
			Samples = oData.nsamples;
			Type = oData.ntype;
			// All three arrays are sized from Samples, not from the lengths of the engine arrays,
			// so a source array shorter than Samples throws IndexOutOfRangeException.
			Rm = new double[Samples];
			Current = new double[Samples];
			Voltage = new double[Samples];
			// Samples of zero leaves all three arrays empty and copies nothing.
			for (int i = 0; i < Samples; i++)
			{
				Rm[i] = oData.drm[i];
				Current[i] = oData.dCurrent[i];
				Voltage[i] = oData.dVoltage[i];
			}
		}
		/// <summary>
		/// Bus Number on which magnetization branch is connected
		/// </summary>
		[XmlAttribute]
		public int BusNo
		{
			get;
			set;
		}
		/// <summary>
		/// type of magnetization branch i.e 0-> Linear magnetization branch 1-> non linear magnetization branch
		/// </summary>
		[XmlAttribute]
		public int Type
		{
			get;
			set;
		}
		/// <summary>
		/// No of samples of voltage in case of non linear magnetization branch
		/// </summary>
		[XmlAttribute]
		public int Samples
		{
			get;
			set;
		}
		/// <summary>
		/// Positive sequence reactive power rating at magnetization branch in MVAR
		/// </summary>
		[XmlAttribute]
		public double BaseMVARating
		{
			get;
			set;
		}
		/// <summary>
		/// Phase A reactive power at magnetization branch
		/// </summary>
		[XmlAttribute]
		public double Qa
		{
			get;
			set;
		}
		/// <summary>
		/// Phase B reactive power at magnetization branch
		/// </summary>
		[XmlAttribute]
		public double Qb
		{
			get;
			set;
		}
		/// <summary>
		/// Phase C reactive power at magnetization branch
		/// </summary>
		[XmlAttribute]
		public double Qc
		{
			get;
			set;
		}
		/// <summary>
		/// To represent 2013A BPA manual description follow this link http://www.bpa.gov/Transmission/Doing_Business/techref/ASP%201-9-9.pdf 
		/// </summary>
		[XmlAttribute]
		public double XbyR
		{
			get;
			set;
		}
		/// <summary>
		/// Initial resistance values of magnetization branch for voltage values specified in the dVoltage member variable for non linear magnetization branch.For linear magnetization branch it is of size one. 
		/// </summary>
		[XmlAttribute]
		public double[] Rm
		{
			// XmlAttribute on a double array means the values are written as one space-separated
			// attribute rather than child elements.
			get;
			set;
		}
		/// <summary>
		/// Absolute steady state value current through magnetization branch for voltage values specified in the dVoltage member variable. For linear magnetization branch it is of size one.
		/// </summary>
		[XmlAttribute]
		public double[] Current
		{
			get;
			set;
		}
		/// <summary>
		/// Absolute steady state line to line value of voltage at magnetization branch-for linear magnetization branch it is of size one. 
		/// </summary>
		[XmlAttribute]
		public double[] Voltage
		{
			get;
			set;
		}

		/// <summary>
		/// Samples sets the length of the engine arrays, so Rm, Current and Voltage must each hold
		/// at least Samples values; for example Samples = 3 with a two-element Voltage throws on
		/// the third copy.
		/// </summary>
		internal PSMagBranchData To_GALLEDOR_class()
		{
			PSMagBranchData oData = new PSMagBranchData();
			oData.dMVARating = BaseMVARating;
			oData.dQa = Qa;
			oData.dQb = Qb;
			oData.dQc = Qc;
			oData.dXbyR = XbyR;
			oData.nBusNo = BusNo;
			oData.nsamples = Samples;
			oData.ntype = Type;
			// New arrays are allocated, so the engine record never shares storage with this
			// object.
			oData.drm = new double[Samples];
			oData.dCurrent = new double[Samples];
			oData.dVoltage = new double[Samples];
			for (int i = 0; i < Samples; i++)
			{
				oData.drm[i] = Rm[i];
				oData.dCurrent[i] = Current[i];
				oData.dVoltage[i] = Voltage[i];
			}
			return oData;
		}

	}
}
