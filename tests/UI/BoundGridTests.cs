/*
 * Tests BoundGrid bindings by hosting grids in forms and editing cells the way a user types. The
 * display text and the bound model value are checked both ways. SettingPanel binds a TripSetting's
 * Pickup as a decimal, Mode as an enum and Delay as seconds shown in milliseconds. Its CellChanged
 * turns each edit into a GridCellChangeAction through DoAction, which the undo test relies on.
 * NewContext gives Pickup the formula "In * 1.2" with In at 5, so the pickup cell starts at 6.
 * Other tests cover temperature, hexadecimal and preference-driven time cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.Tests.Core;
using Obsaro.Units;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests.UI
{
    /// <summary>A leaf panel with one bound grid, recording each change for undo as the suite's panels do.</summary>
    public class SettingPanel : LeafPanelBase, ICellChangeListener
    {
        public readonly BoundGrid Grid = new BoundGrid();

        public SettingPanel(TripSetting oSetting)
        {
            // Rows and columns are set before any cell is written. Cells here are addressed from
            // 1, labels in column 1 and bound values in column 2.
            Grid.RowCount = 3;
            Grid.ColCount = 2;
            Grid.ColWidths[1] = 140;
            Grid.ColWidths[2] = 140;
            Controls.Add(Grid);
            // The labels and bindings are set between BeginUpdate and EndUpdate, so the grid is
            // updated once at the end.
            Grid.BeginUpdate();
            Grid.SetCellValue(1, 1, "Pickup");
            Grid.SetCellValue(2, 1, "Mode");
            Grid.SetCellValue(3, 1, "Delay");
            // "0.000" gives three decimals, so 5 × 1.2 shows as "6.000".
            Grid.SetDecimalBinding(1, 2, this, null, oSetting, "Pickup", "0.000");
            Grid.SetEnumBinding(2, 2, this, null, oSetting, "Mode", null, typeof(ETripMode));
            // The model keeps seconds; the cell shows milliseconds.
            Grid.SetUnitsBinding(3, 2, this, null, oSetting, "Delay", TimeUnitsConverter.Instance, EDisplayUnitsTime.Milliseconds, EDisplayUnitsTime.Seconds);
            Grid.EndUpdate();
        }

        protected override bool SupportsUndoRedo { get { return true; } }

        /// <summary>
        /// The action is built with the cell's old value only, which is what Undo later puts back
        /// (0.25 after a "40" edit).
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            DoAction(new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue));
        }
    }

    public class BoundGridTests
    {
        /// <summary>
        /// Puts a symbol "In" at 5 and the setting's Pickup into one connected context. Pickup's
        /// formula "In * 1.2" then evaluates to 6, and later to 12 once In becomes 10.
        /// </summary>
        private static FormulaContext NewContext(TripSetting oSetting)
        {
            FormulaContext oContext = new FormulaContext("relay");
            oContext.IsConnected = true;
            FormulaHolder<double> oCt = new FormulaHolder<double>();
            oCt.Symbol = "In";
            oCt.CurrentValue = 5;
            oContext.Formulas.Add(oCt);
            oContext.Formulas.Add(oSetting.Pickup);
            oSetting.Pickup.Formula = "In * 1.2";
            return oContext;
        }

        /// <summary>Edits a cell as a user does: click it, type, press Enter.</summary>
        private static void Type(BoundGrid oGrid, int ixRow, int ixCol, string sText)
        {
            // MoveTo must succeed, or the text would be typed into whichever cell is current.
            Assert.True(oGrid.CurrentCell.MoveTo(ixRow, ixCol));
            oGrid.CurrentCell.BeginEdit();
            TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
            // Cleared first so the typed text replaces the cell's value instead of adding to it.
            oEditor.Text = string.Empty;
            foreach (char c in sText)
                oEditor.SelectedText = c.ToString();
            // Ending the edit this way commits it. The asserts after each Type show the value
            // written back to the model.
            oGrid.CurrentCell.Deactivate(false);
        }

        [Fact]
        public void CellsShowFormulaEnumAndConvertedValuesAndWriteEditsBack()
        {
            TripSetting oSetting = new TripSetting();
            using (FormulaContext oContext = NewContext(oSetting))
            using (SettingPanel oPanel = new SettingPanel(oSetting))
            using (Form oForm = UiHost.Host(oPanel, "Bound grid", new Size(420, 200)))
            {
                oForm.Show();
                UiHost.Pump(200);
                BoundGrid oGrid = oPanel.Grid;
                // In = 5, so 5 × 1.2 = 6, shown as "6.000".
                Assert.Equal("6.000", oGrid[1, 2].FormattedText);
                Assert.Equal(ETripMode.Instantaneous, oGrid[2, 2].CellValue);
                // The setting's Delay starts at 0.25 s, which the undo test restores. Times 1000
                // that is "250.0 ms".
                Assert.Equal("250.0 ms", oGrid[3, 2].FormattedText);
                UiHost.Shot("boundgrid");

                Type(oGrid, 3, 2, "40");
                // Typed 40 ms ÷ 1000 = 0.04 s stored; compared to 9 decimal places.
                Assert.Equal(0.04, oSetting.Delay, 9);
                Assert.Equal("40.0 ms", oGrid[3, 2].FormattedText);

                // Letters are refused as they are typed, so what is kept is the number around them.
                Type(oGrid, 3, 2, "7x5");
                // Only "75" is kept, so 75 ms = 0.075 s.
                Assert.Equal(0.075, oSetting.Delay, 9);

                Assert.True(oGrid.CurrentCell.MoveTo(2, 2));
                oGrid.CurrentCell.BeginEdit();
                ((ComboBox)oGrid.CurrentCell.Renderer.Control).SelectedIndex = 2;
                oGrid.CurrentCell.Deactivate(false);
                Assert.Equal(ETripMode.Inverse, oSetting.Mode);

                // The formula's input changes; a resync of the cell shows the new result.
                ((FormulaHolder<double>)oContext.FindFormula("In", false)[0]).CurrentValue = 10;
                // The cell is resynced after its input changes: 10 × 1.2 = 12, shown as "12.000".
                oGrid.RefreshBinding(1, 2);
                Assert.Equal("12.000", oGrid[1, 2].FormattedText);
            }
        }

        public class Readings
        {
            public double TemperatureC { get; set; }
            public int Address { get; set; }
        }

        /// <summary>What the user types is stored in the model's own units or base.</summary>
        [Theory]
        [InlineData("temperature", "212", "100")]
        [InlineData("hex address", "1F", "31")]
        public void TypedTextIsStoredInTheModelsUnits(string sCell, string sTyped, string sStored)
        {
            Readings oReadings = new Readings { TemperatureC = 20, Address = 10 };
            BoundGrid oGrid = new BoundGrid();
            Panel oPanel = new Panel();
            oPanel.Controls.Add(oGrid);
            using (Form oForm = UiHost.Host(oPanel, "Readings", new Size(300, 120)))
            {
                oGrid.RowCount = 2;
                oGrid.ColCount = 1;
                // The model holds Celsius and the cell shows Fahrenheit. 20 °C × 9/5 + 32 = 68,
                // shown "68.0", and typed 212 °F becomes (212 − 32) × 5/9 = 100 °C.
                oGrid.SetTemperatureBinding(1, 1, null, null, oReadings, "TemperatureC",
                    Obsaro.Infrastructure.EDisplayUnitsTemperature.Celsius, Obsaro.Infrastructure.EDisplayUnitsTemperature.Fahrenheit, "0.0");
                // Bound with the last argument true, the cell shows 10 as "A", and typed "1F" is
                // stored as 31.
                oGrid.SetIntegerBinding(2, 1, null, null, oReadings, "Address", null, true);
                oForm.Show();
                UiHost.Pump(100);
                Assert.Equal("68.0", oGrid[1, 1].FormattedText);
                Assert.Equal("A", oGrid[2, 1].FormattedText);

                int ixRow = sCell == "temperature" ? 1 : 2;
                Type(oGrid, ixRow, 1, sTyped);
                // Both properties are boxed to object so the theory can compare either one through
                // Convert.ToString.
                object oStored = ixRow == 1 ? (object)oReadings.TemperatureC : oReadings.Address;
                // Invariant culture keeps the stored number's text, for example "100", the same
                // under any regional settings.
                Assert.Equal(sStored, Convert.ToString(oStored, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>A time cell in the session's time units, as the suite's panels bind one.</summary>
        [Fact]
        public void TimeCellShowsTheModelsSecondsInThePreferredUnits()
        {
            // Records the existing application keys before a SessionPreferences is created. The
            // finally block hands them to RemoveAppKeys even if an assert fails.
            HashSet<string> cKeysBefore = PreferencesTests.AppKeys();
            try
            {
                SessionPreferences oPreferences = new SessionPreferences();
                oPreferences.UnitsTime = EDisplayUnitsTime.Milliseconds;
                TripSetting oSetting = new TripSetting();
                BoundGrid oGrid = new BoundGrid();
                Panel oPanel = new Panel();
                oPanel.Controls.Add(oGrid);
                using (Form oForm = UiHost.Host(oPanel, "Time", new Size(300, 120)))
                {
                    oGrid.RowCount = 1;
                    oGrid.ColCount = 1;
                    // The model holds seconds and the cell follows the preferences' Milliseconds:
                    // 0.25 s shows as "250.0 ms", and typed 120 stores 0.12 s.
                    oGrid.SetTimeUnitsBinding(1, 1, null, null, oSetting, "Delay", ETimeBindingUnits.Seconds, oPreferences, 60);
                    oForm.Show();
                    UiHost.Pump(100);
                    Assert.Equal("250.0 ms", oGrid[1, 1].FormattedText);
                    Type(oGrid, 1, 1, "120");
                    Assert.Equal(0.12, oSetting.Delay, 9);
                }
            }
            finally
            {
                PreferencesTests.RemoveAppKeys(cKeysBefore);
            }
        }

        [Fact]
        public void AGridEditIsUndoneAndRedone()
        {
            TripSetting oSetting = new TripSetting();
            using (FormulaContext oContext = NewContext(oSetting))
            using (SettingPanel oPanel = new SettingPanel(oSetting))
            using (Form oForm = UiHost.Host(oPanel, "Undo", new Size(420, 200)))
            {
                oForm.Show();
                oPanel.IsShowing = true;
                UiHost.Pump(100);
                Type(oPanel.Grid, 3, 2, "40");
                Assert.Equal(0.04, oSetting.Delay, 9);
                Assert.True(oPanel.CanUndo);

                // Undo writes back the old value 0.25 that CellChanged recorded, and the cell
                // redisplays it as 250.0 ms.
                oPanel.Undo();
                Assert.Equal(0.25, oSetting.Delay, 9);
                Assert.Equal("250.0 ms", oPanel.Grid[3, 2].FormattedText);
                Assert.True(oPanel.CanRedo);

                oPanel.Redo();
                Assert.Equal(0.04, oSetting.Delay, 9);
                Assert.Equal("40.0 ms", oPanel.Grid[3, 2].FormattedText);
                // With the single edit redone, nothing is left to redo.
                Assert.False(oPanel.CanRedo);
            }
        }
    }
}
