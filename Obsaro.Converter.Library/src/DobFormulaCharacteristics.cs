/*
 * Converts one relay time characteristic stored as a formula in the database into a
 * FormulaTimeCharacteristic inside a CharacteristicLibrary. ReadFromDb fills the shared state
 * first: the formula row goes to _formulaData and the variable rows are appended to
 * _formulaVariables, both selected by the base class's CharacteristicId.
 * WriteToCharacteristicLibrary then maps the formula text to an equation name through an exact
 * string match. Only when a name is found does it make sure the manufacturer family exists,
 * replace any earlier characteristic with the same curve and family, and copy the variables across
 * as dial limits or parameters.
 */
using System;
using System.Data;
using System.Globalization;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using System.Collections.Generic;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.Converter.Library
{
  /// <summary>
  /// Built only from CharacteristicData, so the base Characteristic property is populated here and
  /// the F6t field stays null.
  /// </summary>
  public class DobFormulaCharacteristics : DobCharacteristics
  {

    #region Private Attributes

    /// <summary>
    /// Stays null until ReadFromDb finds a formula row; a null value makes GetEquationName return
    /// an empty name.
    /// </summary>
    private FormulaData _formulaData;

    /// <summary>
    /// Created up front so WriteToCharacteristicLibrary can loop over it even when no variables
    /// were read.
    /// </summary>
    private List<FormulaVariablesData> _formulaVariables = new 
                                               List<FormulaVariablesData>();

    #endregion

    #region Construtor

    public DobFormulaCharacteristics(CharacteristicData charData, OdbcDb odbcDb) 
                                    : base (charData, odbcDb)
    {}


    #endregion

    #region Public Methods

    public FormulaData FormulaDataValue
    {
      get { return _formulaData; }
      set { _formulaData = value; }
    }

    public List<FormulaVariablesData> FormulaVariablesList
    {
      get { return _formulaVariables; }
      set 
      { 
        // Copies the items into the held list instead of swapping the reference, so a list
        // obtained earlier from the getter sees the new contents.
        _formulaVariables.Clear();
        _formulaVariables.AddRange(value);
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The formula must be read before WriteToCharacteristicLibrary runs, otherwise GetEquationName
    /// finds no formula and nothing is written. Variables are appended, so calling this twice duplicates
    /// them.
    /// </summary>
    public override void ReadFromDb()
    {
      ReadFormulaFromDb();

      ReadFormulaVariablesFromDb();
    }

    private void ReadFormulaFromDb()
    {
      DataSet ds = null;

      try
      {
        var sql = ConverterHelper.BuildFormattedString(
          "select Formula_ID, Formula " +
          "from characteristic.Characteristic_formula " +
          "where Characteristic_Id = {0}", Characteristic.CharacteristicId);

        ds = PtOdbcDb.ExecuteDataSet(sql);
      }
      catch (ObsaroException e)
      {
        throw e;
      }

      // Only the first row is used, so extra formula rows for the same characteristic are ignored;
      // with no rows, _formulaData keeps its earlier value.
      if (ds != null)
      {
        var dt = ds.Tables[0];

        if (dt != null && dt.Rows.Count > 0)
        {
          _formulaData = new FormulaData(dt.Rows[0]);
        }
      }
    }

    private void ReadFormulaVariablesFromDb()
    {
      FormulaVariablesData formulaVariablesData = null;

      DataSet ds = null;

      try
      {
        // Rows whose pre_defined column is null are left out, and ordering by Variable_Id fixes
        // the order in which parameters are later added to the characteristic.
        var sql = ConverterHelper.BuildFormattedString(
          "select Variable_Id, Variable_Name, " +
          "Variable_Type, Pre_Defined, Intermediate_Formula_Id, " +
          "Initial_Value, Minimum_Value, " +
          "Maximum_Value, Step_Value, Variable_Units, " +
          "User_Name, Time_Stamp " +
          "from characteristic.Formula_Variables " +
          "where characteristic_id = {0} and pre_defined IS NOT NULL " +
          "order by Variable_Id", Characteristic.CharacteristicId);

        ds = PtOdbcDb.ExecuteDataSet(sql);
      }
      catch (ObsaroException e)
      {
        throw e;
      }


      if (ds != null)
      {
        DataTable dt = ds.Tables[0];

        if (dt != null)
        {
          // Every remaining row becomes one FormulaVariablesData appended to the list; an empty
          // table adds nothing.
          foreach (DataRow dr in dt.Rows)
          {
            formulaVariablesData = new FormulaVariablesData(dr);

            _formulaVariables.Add(formulaVariablesData);
          }
        }
      }
    }

    public override void WriteToCharacteristicLibrary(
                                    CharacteristicLibrary oCharacteristicLibrary)
    {
      string equationName = GetEquationName();
      // An empty name means the formula text matched no known equation, and the method then leaves
      // the library untouched, adding neither a family nor a characteristic.
      if (equationName.Length > 0)
      {
        // Adds the manufacturer family first, so the characteristic added below has its family in
        // the library.
        CheckManufacturer(oCharacteristicLibrary);

        FormulaTimeCharacteristic chara = null;

        chara = oCharacteristicLibrary.FindCharacteristicByName
                    <FormulaTimeCharacteristic>(ECharacteristic.Relay,
                                    Characteristic.CharacteristicCurve,
                                    Characteristic.ManufacturerName);

        // A characteristic already stored under the same relay type, curve name and family is
        // removed, so rerunning the conversion replaces it rather than adding a second copy.
        if (chara != null)
        {
          oCharacteristicLibrary.Characteristics.Remove(chara);
        }

        chara = new FormulaTimeCharacteristic(ECharacteristic.Relay);

        // Defaults are applied before the assignments below, so the fields set from the database
        // take precedence over them.
        chara.InitializeDefaults();

        chara.EquationName = equationName;
        chara.Family = Characteristic.ManufacturerName;
        chara.Name = Characteristic.CharacteristicCurve;
        chara.Description = string.Empty;
        chara.ChangeInfo.Owner = Characteristic.UserName;

        // The stored time stamp is copied as it is; no time zone conversion happens here.
        chara.ChangeInfo.DateModified_utc = Characteristic.ModifiedTimeStamp;

        chara.LookupLabel = Characteristic.AutoLookupString;
        // Uses the same lock rule as the family: only the OBSARO_EDIT user name gives an editable
        // characteristic.
        chara.Locked = Characteristic.UserName != "OBSARO_EDIT";

        //-------------------------------------------
        // variables
        //-------------------------------------------
        foreach (FormulaVariablesData fvd in _formulaVariables)
        {
          // TimeDial is not added as a parameter; its minimum and maximum become the dial range
          // instead, each parsed with the invariant culture, so "0.5" reads as 0.5 whatever the
          // machine's locale.
          if (fvd.VariableName == "TimeDial")
          {
            if (fvd.MinimumValue.Length > 0 && 
                StringHelper.IsInvariantNumeric(fvd.MinimumValue))
            {
              chara.TimeDialMin = Convert.ToDouble(fvd.MinimumValue, CultureInfo.InvariantCulture);
            }
            else
            {
              // An empty or non-numeric minimum, for example "" or "n/a", leaves TimeDialMin at
              // double.MinValue.
              chara.TimeDialMin = double.MinValue;
            }

            if (fvd.MaximumValue.Length > 0 &&
                StringHelper.IsInvariantNumeric(fvd.MaximumValue))
            {
              chara.TimeDialMax = Convert.ToDouble(fvd.MaximumValue, CultureInfo.InvariantCulture);
            }
            else
            {
              // The maximum falls back in the same way, to double.MinValue when it is empty or not
              // numeric.
              chara.TimeDialMax = double.MinValue;
            }
          }
          else if (fvd.VariableName != "TapValue" && fvd.InitialValue.Length > 0 &&
                   StringHelper.IsInvariantNumeric(fvd.InitialValue))
          {
            // Any other variable except TapValue becomes a named parameter when its initial value
            // is numeric. For example, TERM_1 with initial value "0.14" is added as TERM_1 = 0.14,
            // while a variable with an empty initial value is skipped.
            chara.AddParameter(fvd.VariableName,
                               Convert.ToDouble(fvd.InitialValue, CultureInfo.InvariantCulture));
          }
        }

        // Added only after all variables are set, and only on the branch where an equation name
        // was found.
        oCharacteristicLibrary.Characteristics.Add(chara);
      }
    }

    /// <summary>
    /// Maps the stored formula text to an equation name from SR by exact, case-sensitive string
    /// comparison, so any difference in spacing or letter case gives an empty string.
    /// </summary>
    private string GetEquationName()
    {
      string equationName = string.Empty;

      // A missing FormulaData gives null, which matches no case and leaves the empty default.
      switch (FormulaDataValue != null ? FormulaDataValue.Formula : null)
      {
        // Each case holds the complete formula text as stored; only this first one maps to the
        // standard equation name, and every other case maps to one of the polynomial equation
        // names.
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),((R*TimeDial-S)/V*(B+A/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^P-C)+D/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-C)^2+E/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-C)^3)+K)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_standardEq;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TimeDial*(TERM_1+(TERM_2/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^TERM_3)-TERM_4))))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq3;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TERM_1*TimeDial/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^TERM_2)-TERM_3))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq4;
          break;
        case "if(ISBLANK(TestPointN)=0,(TERM_1*TimeDial)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq5;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),if(TestUnits=\"X Tap\"&TestPointN>1&TestPointN<1.5,(TERM_1/(MIN(TestPointN,MaxTap)-1))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),if(TestUnits=\"X Tap\"&TestPointN>=1.5,(TERM_2+(TERM_3/((MIN(TestPointN,MaxTap)-TERM_4)^TERM_5)))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),if(TestUnits=\"Ampl\"&(TestPointN/TapValue)>1&(TestPointN/TapValue)<1.5,(TERM_1/(MIN((TestPointN/TapValue),MaxTap)-1))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),if(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=1.5,(TERM_2+(TERM_3/((MIN((TestPointN/TapValue),MaxTap)-TERM_4)^TERM_5)))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")))),\"\")":
          equationName = SR.Conv_polynomialEq6;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TERM_1*TimeDial/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^TERM_2)-TERM_3)/TERM_4)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq8;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),((TERM_1*TimeDial-TERM_2)/(((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^TERM_3))-TERM_4)+(TERM_5*TimeDial)-TERM_6)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
           equationName = SR.Conv_polynomialEq9;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(((TERM_1*TimeDial)-TERM_2)*LN(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-1.0))+(TERM_3*TimeDial)-TERM_4)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq10;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TimeDial*(TERM_1-TERM_2*LN(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)))+TERM_3)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq11;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TimeDial*(TERM_1+TERM_2/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)+TERM_4/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)^2)+TERM_5/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)^3)))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq12;
          break;
        case "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),TimeDial*((TERM_1+TERM_2)/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)+TERM_4/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^2)-TERM_3))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")":
          equationName = SR.Conv_polynomialEq13;
          break;
      }

      return equationName;
    }

    #endregion

  }
}
