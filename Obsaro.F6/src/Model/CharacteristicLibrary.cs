/*
 * Builds a sample characteristic library and supplies two case-insensitive comparers for sorting.
 * MakeCharacteristicLibrary adds one family, one locked equation and two characteristics, one
 * formula-based and one table-based, with the same family, name and description. The formula
 * characteristic refers to the equation only by its name string. The comparers order
 * characteristics by their ToString text and families by Name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	#region TestCharacteristicFactory

	public class TestCharacteristicFactory
	{
        /// <summary>
        /// Returns a new library on every call, and the given time function is passed to both
        /// characteristics.
        /// </summary>
        public static CharacteristicLibrary MakeCharacteristicLibrary(ECharacteristic eTimeFunction)
        {
            CharacteristicLibrary oLib = new CharacteristicLibrary();
            
            // Make a test characteristic
            oLib.CharacteristicFamilies.Add( new CharacteristicFamily() { Name = "ABB" } );

            // Make up an Abb equation
            Equation oEquation = new Equation();
            oEquation.Name = "Standard Equation";
            oEquation.InvariantFormula = "(R*T-S)/V*(B+A/(M^P-C)+D/(M-C)^2+ E/(M-C)^3)+K";
            oEquation.ChangeInfo.Owner = "OBSARO";
            oEquation.Locked = true;
            oEquation.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            oLib.Equations.Add(oEquation);

            FormulaTimeCharacteristic oCharacteristic = new FormulaTimeCharacteristic(eTimeFunction);
            // This repeats the Name of the equation added above, and that string is the only link
            // between the two.
            oCharacteristic.EquationName = "Standard Equation";
            oCharacteristic.Family = "ABB";
            oCharacteristic.Name = "DPU:IEC Inverse";
            oCharacteristic.Description = "IEC Inverse";
            oCharacteristic.TimeDialMin = 0.05;
            oCharacteristic.TimeDialMax = 1;
            oCharacteristic.AddParameter("A", 0.14);
            oCharacteristic.AddParameter("B", 0);
            oCharacteristic.AddParameter("C", 0);
            oCharacteristic.AddParameter("D", 0);
            oCharacteristic.AddParameter("E", 0);
            oCharacteristic.AddParameter("K", 0);

            oCharacteristic.AddParameter("P", 0.2);
            oCharacteristic.AddParameter("R", 1);
            oCharacteristic.AddParameter("S", 0);
            oCharacteristic.AddParameter("V", 1);
            oCharacteristic.ChangeInfo.Owner = "OBSARO";
            oCharacteristic.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            oLib.Characteristics.Add(oCharacteristic);

            TableTimeCharacteristic oTable = new TableTimeCharacteristic( eTimeFunction );
            oTable.Family = "ABB";
            oTable.Name = "DPU:IEC Inverse";
            oTable.Description = "IEC Inverse";
            oTable.Interpolate = true;

            oTable.ChangeInfo.Owner = "OBSARO";
            oTable.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            // The time dial columns must be listed before any entry or row is added, because
            // AddEntry rejects a dial that is not in this list and AddRow rejects more values than
            // there are columns.
            oTable.TimeDialValues.Add(0.5);
            oTable.TimeDialValues.Add(1);
            oTable.TimeDialValues.Add(2);
            oTable.TimeDialValues.Add(3);
            oTable.TimeDialValues.Add(4);

            // Both entries go into the 1.5 tap row: the first creates the row and fills column 0
            // (dial 0.5), and the second finds the row and fills column 1 (dial 1).
            oTable.AddEntry(1.5, 0.50, 0.16);
            oTable.AddEntry(1.5, 1, 0.305);

            // AddRow fills columns from the left, so the 2 tap row covers dials 0.5, 1 and 2 only,
            // while the 3 tap row fills all five. A repeated tap value or a sixth value would
            // throw.
            oTable.AddRow(2, new double[] {0.11, 0.20, 0.346});
            oTable.AddRow(3, new double[] {0.067, 0.117, 0.207, 0.294, 0.3 } );
            oLib.Characteristics.Add(oTable);
            return oLib;
        }
	}

	#endregion

    #region CharacteristicItemsSorter

    public class CharacteristicItemsSorter : IComparer<Characteristic>
    {
        /// <summary>
        /// Perform the item comparison...
        /// </summary>
        public int Compare(Characteristic x, Characteristic y)
        {
            // Both items must be non-null because ToString is called on each, and the true
            // argument makes the comparison ignore case.
            return string.Compare(x.ToString(), y.ToString(), true);
        }
    }

    #endregion

    #region FamilySorter

    public class FamilySorter : IComparer<CharacteristicFamily>
    {
        public int Compare(CharacteristicFamily o1, CharacteristicFamily o2)
        {
            // Case is ignored, and string.Compare puts a null Name before any other name.
            return String.Compare(o1.Name, o2.Name, true);
        }
    }
    #endregion
}
