/*
 * Turns per-relay phasor arrays from a fault calculation or a load flow into named Source lists,
 * and stores them on the relay entries of a PSMDataObject. FillRelayData reads six comma-separated
 * names for the relay's selected source set. It may also derive a polarizing phasor as the vector
 * sum of three source values, and it builds both a source list and a symmetric-components list.
 * FillLoadFlowData builds a list with fixed VA to IC names. When the relay's coordinate type is
 * Cartesian, both methods convert values in the caller's arrays with PolarToCartesian, so those
 * arrays are changed by the call.
 */
using System;
using System.Collections;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    ///  This class provides methods for calculating Fault Results required for Power System Model Control.
    /// </summary>
    /// <remarks>
    /// This class provides different calculation methods.
    /// FillRelayData fills sources of relayLocationList
    /// FillLoadFlowData fills sources of loadFlowRelaysList
    /// </remarks>
    public class FaultCalculationResult
    {
        /// <summary>
        /// Converts one vector at a time between polar and Cartesian, writing the result through a
        /// ref argument; used by both fill methods.
        /// </summary>
        private  Conversion conversion;
        /// <summary>
        /// Used only by GetPolarizing, to convert a whole array of phasors to Cartesian before they
        /// are summed.
        /// </summary>
        private Matrix _matrixObj;
        /// <summary>
        /// Initializes a new instance of the FaultCalculationResult class.
        /// </summary>
        public FaultCalculationResult()
        {
            conversion = new Conversion();
            _matrixObj = new Matrix();
        }

        /// <summary>
        /// fills sources of relayLocationList
        /// </summary>
        /// <param name="relaySeqCurrent">shows Relay Sequence Current vlues array</param>
        /// <param name="relaySeqVoltage">shows Relay Sequence Voltage vlues array</param>
        /// <param name="relaySrcCurrent">shows Relay Source Current vlues array</param>
        /// <param name="relaySrcVoltage">shows Relay Source Voltage vlues array</param>
        /// <param name="relayNumber">shows Relay Number</param>
        /// <param name="psmDataObj">shows PowerSystemModelData object</param>
        public void FillRelayData(Vector[,] relaySeqCurrent, Vector[,] relaySeqVoltage, Vector[,] relaySrcCurrent, 
                                  Vector[,] relaySrcVoltage, int relayNumber, PSMDataObject psmDataObj)
        {
            // The selected names string must hold at least six comma-separated entries: the first
            // three name the voltages and the next three the currents. With fewer entries, the
            // indexing below throws IndexOutOfRangeException.
            ArrayList voltageNames = new ArrayList();
            String[] sourceNamesList = ((String)psmDataObj.relays.sourceNamesList[psmDataObj.relays.selectedSourceNamesIndex]).Split(',');
            voltageNames.Add(sourceNamesList[0]);
            voltageNames.Add(sourceNamesList[1]);
            voltageNames.Add(sourceNamesList[2]);
            ArrayList currentNames = new ArrayList();
            currentNames.Add(sourceNamesList[3]);
            currentNames.Add(sourceNamesList[4]);
            currentNames.Add(sourceNamesList[5]);

            SourceList sourceList = new SourceList();
            // The polarizing phasor is taken here, before the loops below convert the caller's
            // arrays in place, so GetPolarizing sums the values as they arrived. For any setting
            // other than FromVoltage or FromCurrent it stays at zero and is never inserted.
            int polarizingSource = psmDataObj.relays.relayLocationList[relayNumber].selectedPolarizingSource;
            Vector polarizingData = new Vector(0, 0);

            if( polarizingSource == (Convert.ToInt32(Polarizing.FromVoltage)))
            {
                polarizingData = GetPolarizing(relaySrcVoltage);
            }
            else
            {
                if (polarizingSource == (Convert.ToInt32(Polarizing.FromCurrent)))
                {
                    polarizingData = GetPolarizing(relaySrcCurrent);
                }
            }
            
            // symList collects the sequence values and sourceList the source values, each ordered
            // as the three voltages and then the three currents, under the same names.
            SourceList symList = new SourceList();
            
            for (int i = 0; i < 3; i++)
            {
                if (psmDataObj.relays.relayLocationList[relayNumber].coordinateType == Coordinate.Cartesian)

                {
                    // Converts through ref into the caller's array. After this call the caller
                    // holds Cartesian values for a relay shown in Cartesian coordinates.
                    conversion.PolarToCartesian(relaySeqVoltage[i, 0], ref relaySeqVoltage[i, 0]);
                    conversion.PolarToCartesian(relaySrcVoltage[i, 0], ref relaySrcVoltage[i, 0]);

                }
                Source seqVSource = new Source((String)voltageNames[i], relaySeqVoltage[i, 0]._realOrMag, relaySeqVoltage[i, 0]._imagOrAngle);
                symList.Add(seqVSource);
                Source VSrc = new Source((String)voltageNames[i], relaySrcVoltage[i, 0]._realOrMag, relaySrcVoltage[i, 0]._imagOrAngle);
                sourceList.Add(VSrc);

            }
            for (int i = 0; i < 3; i++)
            {
                if (psmDataObj.relays.relayLocationList[relayNumber].coordinateType == Coordinate.Cartesian)
                {
                    conversion.PolarToCartesian(relaySeqCurrent[i, 0], ref relaySeqCurrent[i, 0]);
                    conversion.PolarToCartesian(relaySrcCurrent[i, 0], ref relaySrcCurrent[i, 0]); 

                }
                Source seqISource = new Source((String)currentNames[i], relaySeqCurrent[i, 0]._realOrMag, relaySeqCurrent[i, 0]._imagOrAngle);
                symList.Add(seqISource);
                Source ISrc = new Source((String)currentNames[i], relaySrcCurrent[i, 0]._realOrMag, relaySrcCurrent[i, 0]._imagOrAngle);
                sourceList.Add(ISrc);

            }
            if (polarizingSource == (Convert.ToInt32(Polarizing.FromVoltage)))
            {
                if (psmDataObj.relays.relayLocationList[relayNumber].coordinateType == Coordinate.Cartesian)
                {
                    // GetPolarizing returns a polar value, so it is converted only when the relay
                    // uses Cartesian values, to match the other entries.
                    conversion.PolarToCartesian(polarizingData, ref polarizingData);
                }
                // Index 3 places VN directly after the three voltages, giving three voltages, VN,
                // then three currents: seven entries in all.
                sourceList.InsertAt(3, new Source("VN", polarizingData._realOrMag, polarizingData._imagOrAngle));
            }
            else
            {
                if (polarizingSource == (Convert.ToInt32(Polarizing.FromCurrent)))
                {
                    if (psmDataObj.relays.relayLocationList[relayNumber].coordinateType == Coordinate.Cartesian)
                    {
                        conversion.PolarToCartesian(polarizingData, ref polarizingData);
                    }
                    // Index 6 is the end of the six-entry list, so IN follows the three currents.
                    sourceList.InsertAt(6, new Source("IN", polarizingData._realOrMag, polarizingData._imagOrAngle));

                }
            }
            
            // Both lists replace whatever the relay entry held before; symList never receives a
            // polarizing entry.
            psmDataObj.relays.relayLocationList[relayNumber].sourceList = sourceList;
            psmDataObj.relays.relayLocationList[relayNumber].symmetricComponentsList = symList;

        }

        /// <summary>
        /// Returns the vector sum of rows 0 to 2 of column 0, in polar form. The addition is done
        /// in Cartesian because magnitude and angle cannot be added directly. For example,
        /// magnitudes 1, 0 and 0 at one angle give magnitude 1 at that angle, while three equal
        /// magnitudes spaced evenly around the circle sum to zero.
        /// </summary>
        private Vector GetPolarizing(Vector[,] voltageOrCurrent)
        {
            Vector resultPolarizing = new Vector(0, 0);
            Vector[,] _polarizingCartesian = _matrixObj.PolarToCartesian(voltageOrCurrent);
            resultPolarizing =VectorCalculation.Add( _polarizingCartesian[0, 0], _polarizingCartesian[1, 0]);
            resultPolarizing = VectorCalculation.Add(resultPolarizing, _polarizingCartesian[2, 0]);
            conversion.CartesianToPolar(resultPolarizing, ref resultPolarizing);
            return resultPolarizing;

        }
        /// <summary>
        /// fills sources of loadFlowRelaysList
        /// </summary>
        /// <param name="relayLoadVoltage">shows Relay Load Voltage vlues array</param>
        /// <param name="relayLoadCurrent">shows Relay Load Current vlues array</param>
        /// <param name="relayNumber">shows Relay Number</param>
        /// <param name="psmDataObj">shows PowerSystemModelData object</param>
        public void FillLoadFlowData(Vector[,] relayLoadCurrent, Vector[,] relayLoadVoltage, int relayNumber, PSMDataObject psmDataObj)
        {

            // Arguments come with current first, then voltage. Names are made by adding the loop
            // index to 'A', so i = 0, 1, 2 give VA, VB, VC and IA, IB, IC, and the list ends with
            // these six in that order.
            SourceList lfSourceList = new SourceList();
            for (int i = 0; i < 3; i++)
            {
                if (psmDataObj.loadFlow.loadFlowRelaysList[relayNumber].coordinateType == Coordinate.Cartesian)
                {
                    conversion.PolarToCartesian(relayLoadVoltage[i, 0], ref relayLoadVoltage[i, 0]);

                }
                Source lfVSource = new Source("V" + (char)('A' + i), relayLoadVoltage[i, 0]._realOrMag, relayLoadVoltage[i, 0]._imagOrAngle);
                lfSourceList.Add(lfVSource);
            }
            for (int i = 0; i < 3; i++)
            {
                if (psmDataObj.loadFlow.loadFlowRelaysList[relayNumber].coordinateType == Coordinate.Cartesian)
                {
                    // Converted in place like the voltages, so the caller's current array holds
                    // Cartesian values afterwards.
                    conversion.PolarToCartesian(relayLoadCurrent[i, 0], ref relayLoadCurrent[i, 0]);
                    relayLoadCurrent[i, 0]._realOrMag = relayLoadCurrent[i, 0]._realOrMag;
                    relayLoadCurrent[i, 0]._imagOrAngle = relayLoadCurrent[i, 0]._imagOrAngle;

                }
                else
                {
                    relayLoadCurrent[i, 0]._imagOrAngle = relayLoadCurrent[i, 0]._imagOrAngle;
                }
                
                Source lfISource = new Source("I" + (char)('A' + i), relayLoadCurrent[i, 0]._realOrMag, relayLoadCurrent[i, 0]._imagOrAngle);
                lfSourceList.Add(lfISource);

            }
            // Load flow sets only the source list; no symmetric-components list is built here.
            psmDataObj.loadFlow.loadFlowRelaysList[relayNumber].sourceList = lfSourceList;

        }

    }
}
