/*
 * Builds a characteristic library from a database and saves it as an XML file. Each
 * ConvertCharacteristic call picks a converter for one characteristic record, has it read its data
 * through the shared ODBC connection, and adds the result to the one library held by this object.
 * WriteEquations and WriteF6tEquation add equations to the same library, skipping any whose
 * characteristic and name already exist. DeSerializeCharacteristicLibrary replaces the library
 * with the contents of an existing file, so it must be called before any conversion whose results
 * should be kept. SerializeCharacteristicLibrary writes out whatever has accumulated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Util;


namespace Obsaro.Converter.Library
{
    public class Characteristics : ConverterBase
    {
        /// <summary>
        /// This is the single library that every conversion and equation method writes into.
        /// DeSerializeCharacteristicLibrary swaps it for a loaded instance, which drops anything
        /// added before the load.
        /// </summary>
        private CharacteristicLibrary m_oCharacteristicLibrary = new CharacteristicLibrary();
        private OdbcDb _odbcDb;
        private List<DobCharacteristics> _obsaroCharacList = new List<DobCharacteristics>();
        /// <summary>
        /// The connection is handed to every converter this object creates, so it must already be
        /// open before any ConvertCharacteristic call.
        /// </summary>
        public Characteristics(OdbcDb ptOdbcDb)
        {
            _odbcDb = ptOdbcDb;
        }
        /// <summary>
        /// The source string is matched exactly and is case-sensitive. Any value other than
        /// FORMULA_BASED or TABLE_BASED leaves the converter null, so that record is skipped
        /// without an error.
        /// </summary>
        public void ConvertCharacteristic(CharacteristicData charData)
        {
            DobCharacteristics dobCharacteristics = null;

            switch (charData.CharacteristicSource)
            {
                case "FORMULA_BASED":
                    dobCharacteristics = new DobFormulaCharacteristics(charData, _odbcDb);
                    break;

                case "TABLE_BASED":
                    dobCharacteristics = new DobTableCharacteristics(charData, _odbcDb);
                    break;
            }

            if (dobCharacteristics != null)
            {
                // Reading must come first, because the write step transfers whatever the converter
                // loaded from the database into the library.
                dobCharacteristics.ReadFromDb();
                dobCharacteristics.WriteToCharacteristicLibrary(m_oCharacteristicLibrary);
            }
        }

        /// <summary>
        /// This overload always uses F6tCharacteristics whatever the record holds, and goes through
        /// the same read-then-write steps as the first overload.
        /// </summary>
        public void ConvertCharacteristic(F6tCharacteristicData charData)
        {
            DobCharacteristics dobCharacteristics = null;
            dobCharacteristics = new F6tCharacteristics(charData, _odbcDb);

            if (dobCharacteristics != null)
            {
                dobCharacteristics.ReadFromDb();
                dobCharacteristics.WriteToCharacteristicLibrary(m_oCharacteristicLibrary);
            }
        }
        /// <summary>
        /// Adds a fixed set of eleven locked formulas to the library, each stamped with the current
        /// UTC time. Each one is added only when the library has no equation with the same
        /// characteristic and name, so calling this again, or after loading an existing library,
        /// does not create duplicates.
        /// </summary>
        public void WriteEquations()
        {
            Equation oEquation = new Equation();
            
            oEquation.Name = F6.LocalizedStrings.SR.Conv_standardEq;
            // Unlike the later formulas, this one uses single-letter parameters rather than
            // numbered TERM_n parameters.
            oEquation.InvariantFormula = "(R*T-S)/V*(B+A/(M^P-C)+D/(M-C)^2+ E/(M-C)^3)+K";
            // The first equation is owned by "OBSARO", while the rest below are owned by
            // "OBSARO_CAPE".
            oEquation.ChangeInfo.Owner = "OBSARO";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;

            // The first equation's Characteristic is left at whatever Equation's constructor sets,
            // and that same value is used in this lookup, so the check and the add agree on the
            // key.
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq3;
            oEquation.InvariantFormula = "T*(TERM_1+(TERM_2/((M^TERM_3)-TERM_4)))";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq4;
            oEquation.InvariantFormula = "TERM_1*T/(M^TERM_2-TERM_3)";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq5;
            oEquation.InvariantFormula = "TERM_1*T";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq6;
            // The formula switches branch on M. For example, with M = 1.2 it evaluates
            // (TERM_1/0.2)*T/24000, while with M = 2 it evaluates
            // (TERM_2+TERM_3/(2-TERM_4)^TERM_5)*T/24000.
            oEquation.InvariantFormula = "IF(M<1.5,(TERM_1/(M-1))*T/24000,(TERM_2+(TERM_3/((M-TERM_4)^TERM_5)))*T/24000)";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq8;
            oEquation.InvariantFormula = "TERM_1*T/((M^TERM_2)-TERM_3)/TERM_4";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq9;
            oEquation.InvariantFormula = "(TERM_1*T-TERM_2)/((M^TERM_3)-TERM_4)+(TERM_5*T)-TERM_6";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq10;
            oEquation.InvariantFormula = "((TERM_1*T)-TERM_2)*LN(M/(M-1.0))+(TERM_3*T)-TERM_4";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq11;
            oEquation.InvariantFormula = "T*(TERM_1-TERM_2*LN(M))+TERM_3";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq12;
            oEquation.InvariantFormula = "T*(TERM_1+TERM_2/(M-TERM_3)+TERM_4/((M-TERM_3)^2)+TERM_5/((M-TERM_3)^3))";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }

            oEquation = new Equation();

            oEquation.Name = F6.LocalizedStrings.SR.Conv_polynomialEq13;
            oEquation.InvariantFormula = "T*((TERM_1+TERM_2)/(M-TERM_3)+TERM_4/((M^2)-TERM_3))";
            oEquation.ChangeInfo.Owner = "OBSARO_CAPE";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
            {
                m_oCharacteristicLibrary.Equations.Add(oEquation);
            }
        }

        

        /// <summary>
        /// Copies each equation record into the library, keeping its own characteristic, name and
        /// formula. Locked is the inverse of CanEqnBeEdited, so a record with CanEqnBeEdited true
        /// becomes an unlocked equation. An empty list adds nothing.
        /// </summary>
        public void WriteF6tEquation(List<F6tEquationData> eqnData)
        {
            for (int i = 0; i < eqnData.Count; i++)
            {
                Equation oEquation = new Equation();

                // Characteristic and name together are the lookup key used by the duplicate check
                // below.
                oEquation.Characteristic = eqnData[i].eFunctionType;
                oEquation.Name = eqnData[i].EquationName;
                oEquation.InvariantFormula = eqnData[i].Equation;
                oEquation.ChangeInfo.Owner = @"OBSARO";
                //Anything that can be edited in F6T is a regular equation
                //Anything that cannot be edited is a system equation.
                oEquation.Locked = !eqnData[i].CanEqnBeEdited;
                oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;

                // If the list holds two records with the same characteristic and name, only the
                // first is added. An equation already in the library, for example one loaded from
                // file, is kept rather than replaced.
                if (m_oCharacteristicLibrary.FindEquationByName(oEquation.Characteristic, oEquation.Name) == null)
                {
                    m_oCharacteristicLibrary.Equations.Add(oEquation);
                }
            }
        }

        /// <summary>
        /// Writes the current library, including everything converted or added so far, to the given
        /// path.
        /// </summary>
        public void SerializeCharacteristicLibrary(string sOutputPath)
        {
            Obsaro.F6.Model.XmlFileIO.XmlSave(sOutputPath, m_oCharacteristicLibrary);
        }

        /// <summary>
        /// When the file is missing, the current library is kept unchanged. When the file exists,
        /// the loaded library replaces the current one, and later additions skip anything already
        /// in it.
        /// </summary>
        public void DeSerializeCharacteristicLibrary(string sOutputPath)
        {
            if (File.Exists(sOutputPath))
            {
                m_oCharacteristicLibrary = XmlSerializerHelper.DeserializeFromFile<CharacteristicLibrary>(sOutputPath, (System.Text.Encoding)null);
            }
        }
    }
}
