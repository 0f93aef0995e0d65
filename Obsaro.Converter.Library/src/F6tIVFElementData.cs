/*
 * Decodes one IVF element row into a fault type, a time plot type and an element label such as I>>
 * or V<<. LoadFromDataRow switches on the function code in column 2. Each case reads the fault
 * code from column 0 and the element level from column 1 and maps them through its own tables. A
 * label goes into OverElementType or UnderElementType depending on its direction, so a row fills
 * at most one of the two. Unlisted codes leave the affected properties at their defaults.
 */
using System;
using System.Xml.XPath;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tIVFElementData : F6tDbData
    {
        #region Public Constructors

        public F6tIVFElementData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        #endregion Public Constructors

        #region Public Properties

        public EFaultType FaultType
        {
            get; set;
        }

        public ETimePlot GraphType
        {
            get; set;
        }

        public string OverElementType
        {
            get; set;
        }

        public string UnderElementType
        {
            get; set;
        }

        public byte FunctionType
        {
            get; set;
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A null row leaves every property unset. Function codes 4 and 5, and any code without a
        /// case, set only FunctionType.
        /// </summary>
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                FunctionType = ReadRowByte(row, 2);
                switch (FunctionType)
                {
                    case 4:
                    case 5:
                        break;
                    case 1://OverCurrent Element
                        // Overcurrent always plots inverse, whatever the element level.
                        GraphType = ETimePlot.Inverse;
                        // Codes 2 and 3 map to the voltage ground and phase types here, while the
                        // voltage case below maps the same codes to terminal types.
                        switch (ReadRowByte(row, 0))
                        {
                            case 0:
                                FaultType = EFaultType.Ground;
                                break;
                            case 1:
                                FaultType = EFaultType.IPhaseHigh;
                                break;
                            case 2:
                                FaultType = EFaultType.VGround;
                                break;
                            case 3:
                                FaultType = EFaultType.VPhase;
                                break;
                        }

                        // The label gains one > per level, so level 0 gives I> and level 4 gives
                        // I>>>>>. Other levels leave OverElementType null.
                        switch (ReadRowByte(row, 1))
                        {
                            case 0:
                                OverElementType = "I>";
                                break;
                            case 1:
                                OverElementType = "I>>";
                                break;
                            case 2:
                                OverElementType = "I>>>";
                                break;
                            case 3:
                                OverElementType = "I>>>>";
                                break;
                            case 4:
                                OverElementType = "I>>>>>";
                                break;
                        }

                        break;
                    case 2:
                        // Levels 0 to 3 are under-voltage elements plotted definite. Levels 4 and
                        // up are plotted inverse, and only levels 4 to 7 are labelled as
                        // over-voltage elements.
                        GraphType = ReadRowByte(row, 1) < 4 ? ETimePlot.Definite : ETimePlot.Inverse;
                        switch (ReadRowByte(row, 0))
                        {
                            case 0:
                                FaultType = EFaultType.Ground;
                                break;
                            case 1:
                                FaultType = EFaultType.IPhaseHigh;
                                break;
                            case 2:
                                FaultType = EFaultType.VTerm_a;
                                break;
                            case 3:
                                FaultType = EFaultType.VTerm_b;
                                break;
                        }

                        // Levels 0 to 3 fill UnderElementType and levels 4 to 7 fill
                        // OverElementType, so level 5 yields OverElementType V>> with an inverse
                        // plot.
                        switch (ReadRowByte(row, 1))
                        {
                            case 0:
                                UnderElementType = "V<";
                                break;
                            case 1:
                                UnderElementType = "V<<";
                                break;
                            case 2:
                                UnderElementType = "V<<<";
                                break;
                            case 3:
                                UnderElementType = "V<<<<";
                                break;
                            case 4:
                                OverElementType = "V>";
                                break;
                            case 5:
                                OverElementType = "V>>";
                                break;
                            case 6:
                                OverElementType = "V>>>";
                                break;
                            case 7:
                                OverElementType = "V>>>>";
                                break;
                        }
                        break;
                    case 3:
                        // Frequency elements follow the same level split as voltage, and they
                        // carry no fault type.
                        GraphType = ReadRowByte(row, 1) < 4 ? ETimePlot.Definite : ETimePlot.Inverse;
                        FaultType = EFaultType.NA;

                        switch (ReadRowByte(row, 1))
                        {
                            case 0:
                                UnderElementType = "f<";
                                break;
                            case 1:
                                UnderElementType = "f<<";
                                break;
                            case 2:
                                UnderElementType = "f<<<";
                                break;
                            case 3:
                                UnderElementType = "f<<<<";
                                break;
                            case 4:
                                OverElementType = "f>";
                                break;
                            case 5:
                                OverElementType = "f>>";
                                break;
                            case 6:
                                OverElementType = "f>>>";
                                break;
                            case 7:
                                OverElementType = "f>>>>";
                                break;
                        }
                        break;
                    case 6:
                        // V/F elements always plot inverse; fault codes other than 0 and 1 leave
                        // FaultType unchanged.
                        GraphType = ETimePlot.Inverse;
                        switch (ReadRowByte(row, 0))
                        {
                            case 0:
                                FaultType = EFaultType.Ground;
                                break;
                            case 1:
                                FaultType = EFaultType.Phase;
                                break;
                        }

                        // Only levels 0 to 3 exist here, and all are over-elements; for example,
                        // level 2 gives V/F>>>.
                        switch (ReadRowByte(row, 1))
                        {
                            case 0:
                                OverElementType = "V/F>";
                                break;
                            case 1:
                                OverElementType = "V/F>>";
                                break;
                            case 2:
                                OverElementType = "V/F>>>";
                                break;
                            case 3:
                                OverElementType = "V/F>>>>";
                                break;
                        }
                        break;
                }
            }

        }

        #endregion Private Methods
    }
}
