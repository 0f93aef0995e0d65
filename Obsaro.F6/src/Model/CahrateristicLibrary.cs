using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// This is the model for F6's characteristic library.  It is used both at runtime and for the
	/// characteristic library editor.  The root object is BusinessServices, but it doesn't have any BLL.
	/// All functionality is encapsulated in this library.
	/// </summary>
	public partial class CharacteristicLibrary : BusinessBase
	{
		/// <summary>
		/// This is for backward compatibility and will be converted into families when loaded.
		/// </summary>
		[XmlArray("manufacturers")]
		[XmlArrayItem("manufacturer")]
		public List<CharacteristicFamily> OBS_Manufacturers { get { return m_cOBSManufacturers; } }

		/// <summary>
		/// This is the new family list.  Loaded manufacturers are put here.
		/// </summary>
		[XmlArray("characteristic-families")]
		[XmlArrayItem("characteristic-family")]
		public List<CharacteristicFamily> CharacteristicFamilies { get { return m_cCharacteristicFamilies; } }

		/// <summary>
		/// The equation library.
		/// </summary>
		[XmlArray("equations")]
		[XmlArrayItem("equation")]
		public List<Equation> Equations { get { return m_cEquations; } }

		/// <summary>
		/// All characteristics.
		/// </summary>
		[XmlArray("characteristics")]
		[XmlArrayItem("formula-time-characteristic", typeof(FormulaTimeCharacteristic))]
		[XmlArrayItem("table-time-characteristic", typeof(TableTimeCharacteristic))]
		[XmlArrayItem("differential-characteristic", typeof(DifferentialCharacteristic))]
		public List<Characteristic> Characteristics { get { return m_cCharacteristics; } }

		/// <summary>
		/// Loads the map of old characteristics to new characteristics.
		/// </summary>
		public static void LoadMap(string sFileName)
		{
			// Each load replaces the whole map. The map is static, so it is shared by every
			// library instance.
			s_cCharacteristicMap = new Dictionary<string, string>();

			using (StreamReader srReader = File.OpenText(sFileName))
			{
				while (!srReader.EndOfStream)
				{
					// Each line needs at least five tab-separated fields: function, old family,
					// old name, new family and new name. A shorter line throws
					// IndexOutOfRangeException and stops the load.
					string[] rgData = srReader.ReadLine().Split('\t');

					// The family and name are upper-cased so that Lookup can match them regardless
					// of case. The function is kept as written, and must match the enum's ToString
					// text used by Lookup.
					string sKey = string.Format("{0}|{1}|{2}", rgData[0], rgData[1].ToUpper(), rgData[2].ToUpper());
					string sValue = string.Format("{0}|{1}", rgData[3], rgData[4]);

					// With duplicate keys the last line wins.
					s_cCharacteristicMap[sKey] = sValue;
				}
			}
		}

		/// <summary>
		/// Looks up a new family and name using the map.
		/// </summary>
		public static bool Lookup(ECharacteristic eFunction, string sFamily, string sName, out string sNewFamily, out string sNewName)
		{
			// This key must be built exactly as in LoadMap. The family and name are not trimmed
			// here, unlike EqualsIgnoreCase, and a null family or name throws.
			string sKey = string.Format("{0}|{1}|{2}", eFunction, sFamily.ToUpper(), sName.ToUpper());

			if (s_cCharacteristicMap.ContainsKey(sKey))
			{
				// The stored value is split on '|'. A new family or name that itself contains '|'
				// would be split in the wrong place.
				string[] rgData = s_cCharacteristicMap[sKey].Split('|');

				sNewFamily = rgData[0];
				sNewName = rgData[1];

				return true;
			}
			else
			{
				sNewFamily = null;
				sNewName = null;
				return false;
			}
		}

		/// <summary>
		/// Finds an equation by its name.
		/// </summary>
		public Equation FindEquationByName(ECharacteristic eFunction, string sName)
		{
			foreach (Equation oEq in m_cEquations)
			{
				if (oEq.Characteristic == eFunction && EqualsIgnoreCase(oEq.Name, sName))
					return oEq;
			}
			return null;
		}

		/// <summary>
		/// Checks to see if an equation is used by any characteristic.
		/// </summary>
		public bool IsEquationInUse(ECharacteristic eFunction, string sName)
		{
			foreach (Characteristic oChar in m_cCharacteristics)
			{
				FormulaTimeCharacteristic oF = oChar as FormulaTimeCharacteristic;

				if (oF != null && oF.TimeFunction == eFunction && EqualsIgnoreCase(oF.EquationName, sName))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Finds a characteristic by name.
		/// </summary>
		public T FindCharacteristicByName<T>(ECharacteristic eFunction, string sName, string sFamily) where T:Characteristic
		{
			foreach (Characteristic oChar in m_cCharacteristics)
			{
				if (oChar is T && oChar.CharacteristicFunction == eFunction &&
					EqualsIgnoreCase(oChar.Name, sName) && EqualsIgnoreCase(oChar.Family, sFamily))
					return oChar as T;
			}
			return null;
		}

		/// <summary>
		/// Makes a characteristic name unique by adding a suffix.
		/// </summary>
		public string UniqueAlternateName(ECharacteristic eFunction, string sFamily, string sName)
		{
			List<string> cNames = FindCharacteristicNamesInFamily(eFunction, sFamily);

			// This check is exact and case-sensitive, while the family match is not. A name that
			// differs only in case counts as free.
			if (!cNames.Contains(sName))
				return sName;

			int ixSuffix = 1;
			string sNewName;

			do
			{
				// The suffix count starts at 1. Example: with "X" and "X_1" already taken, "X_2"
				// is returned.
				sNewName = sName + "_" + ixSuffix++;
			}
			while (cNames.Contains(sNewName));

			return sNewName;
		}

		/// <summary>
		/// Finds a characteristic by lookup label.
		/// </summary>
		public T FindCharacteristicByLookup<T>(ECharacteristic eFunction, string sLabel, string sFamily) where T:Characteristic
		{
			// An empty or null label never matches, even though curves without a label would
			// otherwise compare equal as empty strings.
			if (String.IsNullOrEmpty(sLabel))
				return null;

			foreach (Characteristic oChar in m_cCharacteristics)
			{
				if (oChar is T && oChar.CharacteristicFunction == eFunction && 
					!String.IsNullOrEmpty(oChar.LookupLabel) &&
					EqualsIgnoreCase(oChar.Family, sFamily) &&
					EqualsIgnoreCase(oChar.LookupLabel, sLabel))
				{
					return oChar as T;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the family of the first characteristic with the specified name.
		/// </summary>
		public string FindFamilyForReference(string sRef)
		{
			foreach (Characteristic oChar in m_cCharacteristics)
			{
				// Matches across every function and family; the first curve in list order wins.
				if (EqualsIgnoreCase(oChar.Name, sRef))
					return oChar.Family;
			}
			return null;
		}

		/// <summary>
		/// Gets the unique new equation name.
		/// </summary>
		public string UniqueNewEqnName
		{
			get
			{
				int ixNew = 1;
				string sEqnName;

				// Tries NewEquation1, NewEquation2 and so on until a name is free; the name check
				// ignores case.
				while (true)
				{
					sEqnName = "NewEquation" + ixNew;

					if (!IsEquationNameInUse(sEqnName))
						return sEqnName;

					ixNew++;
				}
			}
		}

		/// <summary>
		/// Checks to see if a family with the specified name exists.
		/// </summary>
		public bool ContainsFamilyNamed(string sFamily)
		{
			foreach (CharacteristicFamily oFamily in CharacteristicFamilies)
			{
				if (EqualsIgnoreCase(oFamily.Name, sFamily))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks to see if a family with the specified name in use by any family
		/// other than the specified family.
		/// </summary>
		public bool ContainsFamilyNamedIgnore(string sFamily, CharacteristicFamily oIgnoreFamily)
		{
			foreach (CharacteristicFamily oFam in CharacteristicFamilies)
			{
				// Compares by reference, so the family being renamed does not clash with its own
				// name.
				if (EqualsIgnoreCase(oFam.Name, sFamily) && oFam != oIgnoreFamily)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Finds all characteristics of a function.
		/// </summary>
		public List<Characteristic> FindCharacteristicsOfType(ECharacteristic eFunction)
		{
			List<Characteristic> cChars = new List<Characteristic>();

			foreach (Characteristic oChar in Characteristics)
			{
				if (oChar.CharacteristicFunction == eFunction)
					cChars.Add(oChar);
			}
			return cChars;
		}

		/// <summary>
		/// Finds all characteristics of a family.
		/// </summary>
		public List<Characteristic> FindCharacteristicsInFamily(ECharacteristic eFunction, string sFamily)
		{
			List<Characteristic> cChars = new List<Characteristic>();

			foreach (Characteristic oChar in Characteristics)
			{
				if (oChar.CharacteristicFunction == eFunction && EqualsIgnoreCase(oChar.Family, sFamily))
					cChars.Add(oChar);
			}
			return cChars;
		}

		/// <summary>
		/// Checks to see if a family has any characteristics of a given type.
		/// </summary>
		public bool HasCharacteristicsInFamily(ECharacteristic eFunction, string sFamily)
		{
			foreach (Characteristic oChar in Characteristics)
			{
				if (oChar.CharacteristicFunction == eFunction && EqualsIgnoreCase(oChar.Family, sFamily))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Finds all characteristics of a family.
		/// </summary>
		public List<Characteristic> FindAllCharacteristicsInFamily(string sFamily)
		{
			List<Characteristic> cChars = new List<Characteristic>();

			foreach (Characteristic oChar in Characteristics)
			{
				if (EqualsIgnoreCase(oChar.Family, sFamily))
					cChars.Add(oChar);
			}
			return cChars;
		}

		/// <summary>
		/// Finds all names of a family for a particular function.
		/// </summary>
		public List<string> FindCharacteristicNamesInFamily(ECharacteristic eFunction, string sFamily)
		{
			List<string> cNames = new List<string>();

			foreach (Characteristic oChar in Characteristics)
			{
				if (oChar.CharacteristicFunction == eFunction && EqualsIgnoreCase(oChar.Family, sFamily))
					cNames.Add(oChar.Name);
			}
			return cNames;
		}

		/// <summary>
		/// Gets the child objects.
		/// </summary>
		[XmlIgnore]
		public override object[] Children
		{
			get
			{
				// Only the characteristics are added as children; families and equations are not.
				return AddChildren(base.Children, m_cCharacteristics);
			}
		}

		/// <summary>
		/// Overriden to convert manufacturers in characteristic families.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			// Old manufacturer lists replace the family list only when the file contained any. The
			// old list is then set to null, so OBS_Manufacturers returns null after loading.
			if (m_cOBSManufacturers.Count > 0)
				m_cCharacteristicFamilies = m_cOBSManufacturers;

			m_cOBSManufacturers = null;
		}

		/// <summary>
		/// Checks to see if there is already an equation with a certain name.
		/// </summary>
		private bool IsEquationNameInUse(string sEqnName)
		{
			foreach (Equation oEquation in Equations)
			{
				if (EqualsIgnoreCase(oEquation.Name, sEqnName))
					return true;
			}
			return false;
		}

		internal static bool EqualsIgnoreCase(string s1, string s2)
		{
			// Null is treated as empty and surrounding spaces are ignored, so null, "" and "  "
			// are all equal. The comparison uses the current culture.
			if (s1 == null)
				s1 = String.Empty;
			if (s2 == null)
				s2 = String.Empty;

			return s1.Trim().Equals(s2.Trim(), StringComparison.CurrentCultureIgnoreCase);
		}

		/// << Data >>

		public static readonly string COMMON_FAMILY = "COMMON";

		private static Dictionary<string, string> s_cCharacteristicMap = new Dictionary<string, string>();

		private List<CharacteristicFamily> m_cCharacteristicFamilies = new List<CharacteristicFamily>();
		private List<CharacteristicFamily> m_cOBSManufacturers = new List<CharacteristicFamily>();
		private List<Equation> m_cEquations = new List<Equation>();
		private List<Characteristic> m_cCharacteristics = new List<Characteristic>();
	}

	/// <summary>
	/// Lists the characteristic families for a characteristic.
	/// </summary>
	public class CharacteristicFamily
	{
		/// <summary>
		/// Gets the name of the family.
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get; set; }

		/// <summary>
		/// Determines whether this family is built in and locked or whether it is editable.
		/// </summary>
		[XmlAttribute("locked")]
		public bool Locked { get; set; }

		/// <summary>
		/// Used for backward compatibility.
		/// </summary>
		[XmlText]
		public string OBS_Text
		{
			get { return null; }
			set
			{
				// Old files hold a manufacturer as element text. Reading it sets the family name
				// and marks it locked as built in. The getter returns null, so the text is never
				// written back.
				Name = value;
				Locked = true;
			}
		}
	}

	/// <summary>
	/// This encapsulates an equation, including the formula and any parameters.
	/// </summary>
	public partial class Equation
	{
		/// Contexts for bookkeeping evaluators.
		private FormulaContext m_oContext = new FormulaContext("Equation");

		/// For backward compatibility.
		private ChangeInfo m_oChangeInfo = new ChangeInfo();

		private bool m_bLocked;
		private string m_sName;
		private ECharacteristic m_eTimeFunction;
		private FormulaHolder<double> m_oHolder = new FormulaHolder<double>() { AlwaysSaveFormula = true };
		private FormulaOwnerCollection<FormulaHolder<double>> m_cParameters = new FormulaOwnerCollection<FormulaHolder<double>>();

		/// <summary>
		/// Blank constructor for serialization.
		/// </summary>
		public Equation()
		{
			m_oHolder.SetContext(m_oContext);
			m_cParameters.SetContext(m_oContext);
		}

		/// <summary>
		/// Gets the name of the equation.
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get { return m_sName; } set { m_sName = value; } }

		/// <summary>
		/// Determines whether this equation is built in and locked or whether it is editable.
		/// </summary>
		[XmlAttribute("locked")]
		public bool Locked { get { return m_bLocked; } set { m_bLocked = value; } }

		/// <summary>
		/// Gets the time function of the equation.
		/// </summary>
		[XmlAttribute("time-function")]
		public ECharacteristic Characteristic { get { return m_eTimeFunction; } set { m_eTimeFunction = value; } }

		/// <summary>
		/// Change information for backward compatibility with OBS.
		/// </summary>
		[XmlElement("change-info")]
		public ChangeInfo ChangeInfo { get { return m_oChangeInfo; } set { m_oChangeInfo = value; } }

		/// <summary>
		/// Gets the equation parameters.
		/// </summary>
		[XmlIgnore]
		public FormulaOwnerCollection<FormulaHolder<double>> Parameters { get { return m_cParameters; } }

		/// <summary>
		/// Gets or sets the equation.
		/// </summary>
		[XmlIgnore]
		public string Formula
		{
			get
			{
				return m_oHolder.Formula;
			}

			set
			{
				m_oHolder.Formula = value;
				UpdateParameters();
			}
		}

		/// <summary>
		/// Gets the equation in the XML file (serialize only).
		/// </summary>
		[XmlAttribute("formula")]
		public string InvariantFormula
		{
			get
			{
				return m_oHolder.InvariantFormula;
			}

			set
			{
				m_oHolder.InvariantFormula = value;
				UpdateParameters();
			}
		}

		/// <summary>
		/// Updates the parameters for the current formula.
		/// </summary>
		private void UpdateParameters()
		{
			// The context is disconnected while parameters are rebuilt and reconnected afterwards,
			// so the holders are not wired up against a half-built list. The connection state the
			// caller had is restored.
			bool bConnected = m_oContext.IsConnected;

			if (bConnected)
				m_oContext.IsConnected = false;

			// Clearing the list drops values set through SetParameter; every symbol the new
			// formula uses starts again at 0.0.
			m_cParameters.Clear();

			foreach (string sSymbol in m_oHolder.UsedSymbols.Keys)
			{
				FormulaHolder<double> oHolder = new FormulaHolder<double>();

				oHolder.Name = sSymbol;
				oHolder.Symbol = sSymbol;

				// T and M also get holders here. Evaluate fills them in, and ParameterNamesCopy
				// hides them from the curve.
				oHolder.CurrentValue = 0.0;

				m_cParameters.Add(oHolder);
			}
			if (bConnected)
				m_oContext.IsConnected = true;
		}

		/// <summary>
		/// Gets a copy of the parameter names.
		/// </summary>
		[XmlIgnore]
		public List<string> ParameterNamesCopy
		{
			get
			{
				List<string> cNames = new List<string>();

				foreach (FormulaHolder<double> oHolder in m_cParameters)
				{
					// T (time dial) and M (tap value multiple) are supplied by Evaluate, so they
					// are not shown as user parameters. The list is sorted, so its order does not
					// follow the formula.
					if (oHolder.Name != "M" && oHolder.Name != "T")
						cNames.Add(oHolder.Name);
				}
				cNames.Sort();
				return cNames;
			}
		}

		/// <summary>
		/// Sets the value of a parameter by name.
		/// </summary>
		public void SetParameter(string sName, double dValue)
		{
			foreach (FormulaHolder<double> oHolder in m_cParameters)
			{
				// Exact, case-sensitive name match. An unknown name is ignored without any error.
				if (oHolder.Name == sName)
				{
					oHolder.CurrentValue = dValue;
					return;
				}
			}
		}

		/// <summary>
		/// Evaluates the equation to get time values.
		/// </summary>
		public double Evaluate(double dTimeDial, double dTapValueMultiple)
		{
			SetParameter("T", dTimeDial);
			SetParameter("M", dTapValueMultiple);

			// Evaluate connects the context, even when UpdateParameters had left it disconnected.
			m_oContext.IsConnected = true;

			// Double.MinValue is the "invalid formula" sentinel. IsValid and callers compare
			// against it.
			if (!m_oHolder.IsValid)
				return Double.MinValue;
			
			return m_oHolder.CurrentValue;
		}

		/// <summary>
		/// Checks to see if the formula is valid by providing dummy parameter values and
		/// trying to evaluate it.
		/// </summary>
		public bool IsValid()
		{
			try
			{
				foreach (string sEqParam in ParameterNamesCopy)
				{
					// Dummy values: 1 for every user parameter, then T = 1 and M = 2. Any
					// exception thrown during evaluation counts as invalid.
					SetParameter(sEqParam, 1.0);
				}

				return Evaluate(1, 2) != Double.MinValue;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// An abstract characteristic that also derives from a list of values.
	/// </summary>
	public abstract class Characteristic : BusinessBase
	{
		private string m_sName;
		private string m_sDescription = String.Empty;
		private string m_sFamily;
		private ChangeInfo m_oChangeInfo = new ChangeInfo();

		/// <summary>
		/// Gets the function of this characteristic (Overcurrent or recloser).
		/// </summary>
		[XmlIgnore]
		public abstract ECharacteristic CharacteristicFunction { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get { return m_sName; } set { m_sName = value; } }

		/// <summary>
		/// Gets the comments.
		/// </summary>
		[XmlAttribute("comments")]
		public string Comments { get; set; } = String.Empty;

		/// <summary>
		/// Gets the description.
		/// </summary>
		[XmlAttribute("description")]
		[System.ComponentModel.DefaultValue("")]
		public string Description { get { return m_sDescription; } set { m_sDescription = value; } }

		/// <summary>
		/// Gets the manufacturer (for backward compatibility).
		/// </summary>
		[XmlAttribute("manufacturer")]
		public string OBS_Manufacturer
		{
			get { return null; }
			// An old manufacturer attribute is read into the family. The getter returns null, so
			// saving writes only "family".
			set { m_sFamily = value; }
		}

		/// <summary>
		/// Gets the family.
		/// </summary>
		[XmlAttribute("family")]
		public string Family { get { return m_sFamily; } set { m_sFamily = value; } }

		/// <summary>
		/// Change information for backward compatibility with OBS.
		/// </summary>
		[XmlElement("change-info")]
		public ChangeInfo ChangeInfo { get { return m_oChangeInfo; } set { m_oChangeInfo = value; } }

		/// <summary>
		/// This holds arbitrary HTML that can be provided by OBS.
		/// </summary>
		[XmlElement("instruction-leaflet")]
		public string Leaflet { get; set; }

		/// <summary>
		/// Gets the label by which this characteristic can be looked up (optional).
		/// </summary>
		[XmlAttribute("lookup-label")]
		[System.ComponentModel.DefaultValue("")]
		public string LookupLabel { get; set; }

		/// <summary>
		/// Gets whether this curve is locked and unable to be modified.
		/// </summary>
		[XmlAttribute("locked")]
		public bool Locked { get; set; }

		/// <summary>
		/// Gets the reference string that can be used to look a this characteristic up.
		/// </summary>
		[XmlIgnore]
		public string ReferenceString
		{
			get
			{
				// A non-empty lookup label takes priority over the name.
				if (!String.IsNullOrEmpty(LookupLabel))
					return LookupLabel;
				return Name;
			}
		}

		/// <summary>
		/// Virtual method to initialize curve.
		/// </summary>
		public virtual void Initialize(CharacteristicLibrary oLib) { }

		/// <summary>
		/// For debugging.
		/// </summary>
		public override string ToString()
		{
			return m_sName;
		}

		/// <summary>
		/// Clones the characteristic.
		/// </summary>
		public override object Clone()
		{
			return CloneBySerialization(true);
		}

		/// <summary>
		/// Determines whether this characteristic is in a particular family.
		/// </summary>
		public bool IsInFamily(string sFamily)
		{
			return CharacteristicLibrary.EqualsIgnoreCase(Family, sFamily);
		}
	}

	/// <summary>
	/// Abstract time characteristic.
	/// </summary>
	public abstract class TimeCharacteristic : Characteristic
	{
		private List<double> m_cPlotValues = new List<double>();

		private ECharacteristic m_eCharacteristicFunction;
		private double m_dResetTimeConstant = Double.MinValue;

		/// <summary>
		/// Gets the default time dial.
		/// </summary>
		public abstract double DefaultTimeDial { get; }

		public abstract string GetEquationName();

		public abstract double TimeValue(double dTimeDial, double dTapValueMultiple, Equation oEq);


		/// <summary>
		/// Gets the multiple tap value for plotting.
		/// </summary>
		[XmlArray("plot-values")]
		[XmlArrayItem("p")]
		public List<double> PlotValues { get { return m_cPlotValues; } }

		/// <summary>
		/// Gets the function that this curve applies to.
		/// </summary>
		[XmlAttribute("time-function")]
		public ECharacteristic TimeFunction
		{ 
			get { return m_eCharacteristicFunction; } 
			
			set { m_eCharacteristicFunction = value; }
		}

		/// <summary>
		/// Gets the reset time constant.
		/// </summary>
		[XmlAttribute("reset-time-constant")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double ResetTimeConstant
		{
			get { return m_dResetTimeConstant; }
			// Zero or negative means there is no reset time constant, and it is stored as the
			// Double.MinValue sentinel.
			set { m_dResetTimeConstant = value <= 0.0 ? Double.MinValue : value; }
		}
		
		/// <summary>
		/// Characteristic function, but not serialized.  This is a calculated field. For 
		/// backward compatibilty they override it and set it when, in fact, it is serialized.
		/// </summary>
		[XmlIgnore]
		public override ECharacteristic CharacteristicFunction
		{
			get { return m_eCharacteristicFunction; }
		}

		/// <summary>
		/// Determines whether the curve should be plotted, and whether it should have a 
		/// respective line. This list runs parallel to the list of plot values. Calculated by
		/// post-processing.  For TR9.1 T&D.
		/// </summary>
		[XmlIgnore]
		public List<bool> PlotOnFlag { get; set; }
		

		/// <summary>
		/// Checks to see if this is an under-type.
		/// </summary>
		[XmlIgnore]
		public bool IsUnder
		{
			get { return TimeFunction == ECharacteristic.UnderFrequency || TimeFunction == ECharacteristic.UnderVoltage; }
		}

		/// <summary>
		/// Initializes the characteristic.
		/// </summary>
		public override void Initialize(CharacteristicLibrary oLib)
		{
			SetDefaultPlotValues();
		}

		/// <summary>
		/// Overriden to handle the PlotOn flags.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			// A curve loaded with no plot values gets the default multiples 1, 2, 3. Otherwise the
			// flags, which are never serialized, are rebuilt when fewer than three are present.
			if (m_cPlotValues.Count == 0)
			{
				SetDefaultPlotValues();
			}
			else if (PlotOnFlag == null || PlotOnFlag.Count < 3)
			{
				SetDefaultFlagOnValues();
			}
		}

		/// <summary>
		/// Sets the function for this curve.
		/// </summary>
		protected void SetTimeFunction(ECharacteristic eTimeFunction)
		{
			TimeFunction = eTimeFunction;
		}

		/// <summary>
		/// Sets the default plot values.
		/// </summary>
		protected void SetDefaultPlotValues()
		{
			// Values are appended to the list, not replacing it. Calling this on a curve that
			// already has plot values adds duplicates.
			m_cPlotValues.Add(1.0);
			m_cPlotValues.Add(2.0);
			m_cPlotValues.Add(3.0);

			SetDefaultFlagOnValues();
		}

		/// <summary>
		/// Sets the flags for whether to plot for 1, 2, and 3 multiple tap value.
		/// </summary>
		protected void SetDefaultFlagOnValues()
		{
			PlotOnFlag = new List<bool>();
			// The three flags line up with the three default plot values; only multiple 1 is
			// plotted at first.
			PlotOnFlag.Add(true);	// Always plot 1.
			PlotOnFlag.Add(false);
			PlotOnFlag.Add(false);
		}
	}

	/// <summary>
	/// This is used to custom parameterize equations.
	/// </summary>
	public class ParameterValue
	{
		private string m_sName;
		private double m_dValue;

		/// <summary>
		/// Gets the parameter name.
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get { return m_sName; } set { m_sName = value; } }

		/// <summary>
		/// Gets the parameter value.
		/// </summary>
		[XmlAttribute("value")]
		public double Value { get { return m_dValue; } set { m_dValue = value; } }
	}

	/// <summary>
	/// A time-based overcurrent characteristic.
	/// </summary>
	public class FormulaTimeCharacteristic : TimeCharacteristic
	{
		/// Absolute defaults.
		private const double DEF_MIN_TIME_DIAL = 0.5;
		private const double DEF_MAX_TIME_DIAL = 11;
		private const double DEF_MIN_TAP_VALUE = 1.5;
		private const double DEF_MAX_TAP_VALUE = 30;

		private double m_dTimeDialMin = Double.MinValue;
		private double m_dTimeDialMax = Double.MinValue;
		private double m_dTimeDialDefault = Double.MinValue;
		private double m_dDefMinTimeStartsAt = Double.MinValue;
		
		private List<ParameterValue> m_cParameterValues = new List<ParameterValue>();

		/// <summary>
		/// Gets the equation name.
		/// </summary>
		[XmlAttribute("equation-name")]
		public string EquationName { get; set; }

		/// <summary>
		/// Gets the minimum allowed time dial.
		/// </summary>
		[XmlAttribute("time-dial-minimum")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double TimeDialMin
		{
			get { return m_dTimeDialMin; }
			// Negative values become the Double.MinValue "no limit" sentinel; zero is kept as a
			// real limit.
			set { m_dTimeDialMin = value < 0 ? Double.MinValue : value; }
		}
		
		/// <summary>
		/// Gets the maximum allowed time dial.
		/// </summary>
		[XmlAttribute("time-dial-maximum")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double TimeDialMax
		{
			get { return m_dTimeDialMax; }
			set { m_dTimeDialMax = value < 0 ? Double.MinValue : value; }
		}
		
		/// <summary>
		/// Gets the default time dial.
		/// </summary>
		[XmlAttribute("time-dial-default")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double TimeDialDefault
		{
			get { return m_dTimeDialDefault; }
			set { m_dTimeDialDefault = value < 0 ? Double.MinValue : value; }
		}

		/// <summary>
		/// Gets the multiple tap value at which the definite minimum time region begins.
		/// Normally the formula will never be evaluated beyond this point.
		/// </summary>
		[XmlAttribute("definite-minimum-time-starts-at-m")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double DefMinTimeStartsAt
		{
			get { return m_dDefMinTimeStartsAt; }
			// Zero or negative means no definite minimum time region, and is stored as the
			// Double.MinValue sentinel that TimeValue checks.
			set { m_dDefMinTimeStartsAt = value <= 0.0 ? Double.MinValue : value; }
		}

		/// <summary>
		/// Gets the maximum tap value for the overcurrent element.  For backward compatibility
		/// only.  Ignored in TR9.1.
		/// </summary>
		[XmlAttribute("tap-value-maximum")]
		[System.ComponentModel.DefaultValue(Double.MinValue)]
		public double TapValueMax_OBS
		{
			// Double.MinValue equals the DefaultValue, so XmlSerializer never writes this
			// attribute.
			get { return Double.MinValue; }
			// Old files stored a maximum tap value here; it is read into the definite minimum time
			// start, so loading an old file sets DefMinTimeStartsAt. The getter returns the
			// default value, so the attribute is left out when saving.
			set { m_dDefMinTimeStartsAt = value <= 0.0 ? Double.MinValue : value; }
		}

		/// <summary>
		/// List of parameter values (if any).
		/// </summary>
		[XmlArray("parameter-values")]
		[XmlArrayItem("p")]
		public List<ParameterValue> ParameterValues { get { return m_cParameterValues; } }


		/// <summary>
		/// Override from TimeCharacteristic.
		/// </summary>
		[XmlIgnore]
		public override double DefaultTimeDial
		{
			get { return m_dTimeDialDefault; }
		}

		/// <summary>
		/// Blank constructor for serialization.
		/// </summary>
		public FormulaTimeCharacteristic() 
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormulaTimeCharacteristic(ECharacteristic eTimeFunction)
		{
			SetTimeFunction(eTimeFunction);
		}

		public FormulaTimeCharacteristic(ETimeFunction eTimeFunction)
			: this((ECharacteristic)eTimeFunction)
		{
		}

		/// <summary>
		/// Overriden to initialize formula characteristic subdomain on creation.
		/// </summary>
		public override void Initialize(CharacteristicLibrary oLib)
		{
			InitializeDefaults();

			// EquationName must be set before InitializeParameters, which looks the equation up by
			// this name and the time function.
			EquationName = "Standard Equation";

			InitializeParameters(oLib);
		}

		/// <summary>
		/// Initializes all parameters from the selected equation.
		/// </summary>
		public void InitializeParameters(CharacteristicLibrary oLib)
		{
			// The old values are dropped even when the equation can't be found, which leaves the
			// list empty.
			m_cParameterValues.Clear();

			Equation oEq = oLib.FindEquationByName(TimeFunction, EquationName);
			
			if (oEq != null)
			{
				foreach (string sName in oEq.ParameterNamesCopy)
				{
					// Every parameter starts at 0.0. The equation's T and M are left out because
					// ParameterNamesCopy excludes them.
					AddParameter(sName, 0.0);
				}
			}
		}

		/// <summary>
		/// Creates and add a new parameter.
		/// </summary>
		/// <param name="sName"></param>
		/// <param name="dValue"></param>
		public void AddParameter(string sName, double dValue)
		{
			ParameterValue oParam = new ParameterValue();

			oParam.Name = sName;
			oParam.Value = dValue;

			m_cParameterValues.Add(oParam);
		}

		/// <summary>
		/// Fills in the parameter values on the equation once.
		/// </summary>
		public string FillIn(string sEquation)
		{
			foreach (ParameterValue oParam in m_cParameterValues)
			{
				// Plain text replacement run in list order. A parameter name that is part of
				// another name or symbol is replaced inside it too, and the value is formatted
				// with the current culture.
				sEquation = sEquation.Replace(oParam.Name, oParam.Value.ToString());
			}
			return sEquation;
		}

		/// <summary>
		/// Gets the equation name.
		/// </summary>
		public override string GetEquationName()
		{
			return EquationName;
		}

		/// <summary>
		/// Override from TimeCharacteristic.
		/// </summary>
		public override double TimeValue(double dTimeDial, double dTapValueMultiple, Equation oEq)
		{
			// A curve whose equation can't be found yields a time of 0.0 rather than an error.
			if (oEq == null)
				return 0.0;

			if (m_dDefMinTimeStartsAt != Double.MinValue)
			{
				// Clamps the multiple at the definite minimum time point, so the formula is never
				// evaluated past it. For over-type curves larger multiples are clamped down; for
				// under-type curves (under-frequency, under-voltage) smaller multiples are clamped
				// up. Example: with the start at 20 on an over-type curve, M = 25 is evaluated as
				// M = 20.
				if ((IsUnder) ? dTapValueMultiple < m_dDefMinTimeStartsAt : dTapValueMultiple > m_dDefMinTimeStartsAt)
					dTapValueMultiple = m_dDefMinTimeStartsAt;
			}

			// The characteristic's own parameter values are pushed into the shared equation before
			// every evaluation, because the same equation object can hold another curve's values
			// from an earlier call.
			foreach (ParameterValue oParam in ParameterValues)
			{
				oEq.SetParameter(oParam.Name, oParam.Value);
			}

			return oEq.Evaluate(dTimeDial, dTapValueMultiple);
		}

		/// <summary>
		/// Initializes the default parameters like default time dial.
		/// </summary>
		public void InitializeDefaults()
		{
			SetDefaultPlotValues();

			// The time dial limits are set directly on the fields, so the setters'
			// negative-to-sentinel rule does not apply here.
			m_dTimeDialMin = DEF_MIN_TIME_DIAL;
			m_dTimeDialMax = DEF_MAX_TIME_DIAL;
		}

		/// <summary>
		/// Sets default limits for a characteristic.
		/// </summary>
		public void SetDefaultLimit(ECharacteristicLimit eLimit, bool bNoLimit)
		{
			switch (eLimit)
			{
				case ECharacteristicLimit.TimeDialMin:
					// With bNoLimit the limit is set to the Double.MinValue sentinel, the same
					// value the setters use for negative input.
					m_dTimeDialMin = bNoLimit ? Double.MinValue : DEF_MIN_TIME_DIAL;
					break;

				case ECharacteristicLimit.TimeDialMax:
					m_dTimeDialMax = bNoLimit ? Double.MinValue : DEF_MAX_TIME_DIAL;
					break;
			}
		}
	}

	/// <summary>
	/// This defines a row of the table characteristic contains n columns and m
	/// rows.
	/// </summary>
	public class TableRow
	{
		private double m_dTapValue;
		private List<double> m_cValues = new List<double>();

		/// <summary>
		/// Gets the tap value.
		/// </summary>
		[XmlAttribute("tap-value")]
		public double TapValue { get { return m_dTapValue; } set { m_dTapValue = value; } }

		/// <summary>
		/// Gets all values.  Times will be provided in the same order as the time dials.
		/// </summary>
		[XmlArray("values")]
		[XmlArrayItem("v")]
		public List<double> Values { get { return m_cValues; } }

		/// <summary>
		/// Blank constructor for serialization.
		/// </summary>
		public TableRow()
		{
		}

		/// <summary>
		/// Sets the number of columns.
		/// </summary>
		public TableRow(int icCols)
		{
			m_cValues.AddRange(new double[icCols]);
		}

		/// <summary>
		/// Performs interpolation for a value.
		/// </summary>
		/// <param name="ixColumn"></param>
		/// <param name="dFactor"></param>
		/// <returns></returns>
		internal double InterpolateValue(int ixColumn, double dFactor)
		{
			// Column 0 has no column before it to blend with, so it is answered only for a zero
			// factor; an out-of-range column or a nonzero factor at column 0 returns -1.0.
			if (ixColumn >= m_cValues.Count || (ixColumn == 0 && dFactor != 0.0))
				return -1.0;

			if (ixColumn == 0)
				return m_cValues[0];

			// Linear blend between this column and the one before it: factor 0 gives this column,
			// factor 1 gives the previous one. Example: values [10, 4], column 1, factor 0.25
			// gives 4 + 0.25 * (10 - 4) = 5.5.
			return m_cValues[ixColumn] + dFactor * (m_cValues[ixColumn - 1] - m_cValues[ixColumn]);
		}
	}
}
