/*
 * Fills an existing PSMDataObject from a LoadFlowInput. It copies scalar settings, turns
 * enumerations into the model's names and indexes through PSMInterfaceLookups, and writes
 * impedance, fault and load flow values. buildPSMDataObject stores both objects in fields and then
 * runs fixed private steps that each read those fields. Some steps create nothing and only update
 * entries they find by name in the target's lists. Coordinate types are forced to polar for
 * sources, relays, the fault and load flow parameters, because each value written is a magnitude
 * and an angle in degrees.
 */
using System;
using System.Collections;
using CysaRo;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.PSM
{
    /// <summary>
    /// From an off-line calc job, completely filled in the PSMDataObject using the Building class pattern
    /// </summary>
    public class DataObjectBuilder
    {
        #region Constructors

        #endregion

        #region Public Methods

        /// <summary>
        /// Both fields are set before any step runs, so this is the entry point the private steps
        /// rely on; a second call on the same builder replaces both and fills the new target. The
        /// target must already hold the named sequence impedances and load flow elements, and the
        /// slots of srcSeqImpedanceList the source step writes into by index.
        /// </summary>
        public void buildPSMDataObject( PSMDataObject oPSMData, LoadFlowInput input)
        {
            m_oPSMData = oPSMData;
            m_oPSLoadFlowInput = input;

            setCoordinateSystem();
            BuildRelayLoadDefinition();
            SetCtVt();
            SetSystemVoltage();
            SetTapLocation();
            SetIncludeLoadFlow();
            SetSystemFrequency();
            BuildSourceImpedance();
            BuildLineImpedance();
            BuildFaultDefinition();
            SetLoadFlowParameters();
        }
        #endregion

        #region Protected Methods

        private void setCoordinateSystem()
        {
            m_oPSMData.srcImpCoordinate = Coordinate.Polar; // PSM F6 always gives magnitudes and angles
        }

        private void SetCtVt()
        {
            // Primary values go to the numerators and secondary values to the denominators, so a
            // 600:5 CT stores 600 over 5.
            m_oPSMData.CTNumerator = m_oPSLoadFlowInput.CTRatio.Primary.CurrentValue;
            m_oPSMData.CTDenominator = m_oPSLoadFlowInput.CTRatio.Secondary.CurrentValue;
            m_oPSMData.PTNumerator = m_oPSLoadFlowInput.PTRatio.Primary.CurrentValue;
            m_oPSMData.PTDenominator = m_oPSLoadFlowInput.PTRatio.Secondary.CurrentValue;

        }
        
        private void SetSystemVoltage()
        {
            // Unlike the impedances, which are read as magnitude and angle, the system voltage is
            // copied as its X and Y parts into the real and imaginary fields, each narrowed to
            // float by Convert.ToSingle.
            m_oPSMData.systemVoltageRealPart = Convert.ToSingle(m_oPSLoadFlowInput.SystemVoltage.Voltage.X);
            m_oPSMData.systemVoltageImaginaryPart = Convert.ToSingle(m_oPSLoadFlowInput.SystemVoltage.Voltage.Y);
        }

        private void SetTapLocation()
        {
            // Only this stored copy is cast to float; the fault step later reads the tap position
            // from the input again, not from this field.
            m_oPSMData.tapPosition = (float)m_oPSLoadFlowInput.TapPosition.CurrentValue;
        }

        private void SetIncludeLoadFlow()
        {
            m_oPSMData.includeLoadFlow = m_oPSLoadFlowInput.IncludeLoadFlow;
        }

        private void SetSystemFrequency()
        {
            m_oPSMData.systemFrequency = m_oPSLoadFlowInput.SystemFrequency;
        }

        private void BuildSourceImpedance()
        {
            // Source1, Source2 and SourceTap land in slots 0, 1 and 2 with names "1", "2" and "3";
            // any other location gives slot 0 and an empty name, replacing slot 0. The casts to
            // VectorFormula throw InvalidCastException for any other formula type.
            foreach (ImpedanceDefinition oImpedance in m_oPSLoadFlowInput.SourceImpedances)
            {
                string sName = PSMInterfaceLookups.fetchPSMSourceImpedanceName(oImpedance.ImpedanceLocation);
                int iIndex = PSMInterfaceLookups.fetchPSMSourceImpedanceIndex(oImpedance.ImpedanceLocation);
                SequenceImpedence oPSSeqImpedence = new SequenceImpedence(sName, ((VectorFormula)oImpedance.PositiveSeqImpedance).R, ((VectorFormula)oImpedance.PositiveSeqImpedance).ThetaDeg,
                                                                            ((VectorFormula)oImpedance.ZeroSeqImpedance).R, ((VectorFormula)oImpedance.ZeroSeqImpedance).ThetaDeg);
                m_oPSMData.srcSeqImpedanceList[iIndex] = oPSSeqImpedence;
            }
        }

        private void BuildLineImpedance()
        {
            // The impedance name comes from the location and the configuration, for example Line1
            // gives "AB" on parallel lines and "CD" on a single line, and an entry with that exact
            // name must already exist, because FindSequenceImpedance returns null when none
            // matches.
            foreach (ImpedanceDefinition oImpedance in m_oPSLoadFlowInput.LineImpedances)
            {
                string sName = "";
                bool bDual = PSMInterfaceLookups.isDualLines(m_oPSLoadFlowInput.Configuration);
                sName =  PSMInterfaceLookups.fetchPSMStringLineImpedanceName(oImpedance.ImpedanceLocation, bDual);

                SequenceImpedence oPSSeqImpedence = FindSequenceImpedance(sName);
                oPSSeqImpedence.positiveSequence1 = ((VectorFormula)oImpedance.PositiveSeqImpedance).R;
                oPSSeqImpedence.positiveSequence2 = ((VectorFormula)oImpedance.PositiveSeqImpedance).ThetaDeg;
                oPSSeqImpedence.zeroSequence1 = ((VectorFormula)oImpedance.ZeroSeqImpedance).R;
                oPSSeqImpedence.zeroSequence2 = ((VectorFormula)oImpedance.ZeroSeqImpedance).ThetaDeg;

            }
        }

        private SequenceImpedence FindSequenceImpedance(string sName)
        {
            // The first entry whose name matches exactly is returned, so with duplicate names only
            // the first is updated; the cast throws if the list is not an ArrayList.
            foreach (SequenceImpedence oSeqLine in (ArrayList)m_oPSMData.secondary.sequenceImpedenceList)
            {
                if (oSeqLine.impedenceName == sName)
                {
                    return oSeqLine;
                }
            }
            return null;
        }

        private void BuildFaultDefinition()
        {
            PSFault oPSFault = m_oPSMData.faultPS;
            FaultDefinition oFault = m_oPSLoadFlowInput.FaultInfo;

            oPSFault.coordinateType = Coordinate.Polar;
            // The fault position uses the 0 to 100 scale described at FetchTapRelativeElement and
            // is stored as a float.
            oPSFault.faultLocation = (float)oFault.FaultPosition.CurrentValue;
            oPSFault.valuesIn = ValuesIn.Secondary;
            
            // Fault types outside the four mapped ones are stored as -1.
            oPSFault.selectedFaultType = PSMInterfaceLookups.fetchPSMIntegerFaultDefinition(oFault.FaultType);
            this.GetPSMFaultDefinition(oFault, oPSFault);
            // With the coordinate type set to polar above, Zf and Zfg go into the magnitude fields
            // and both angles are set to zero.
            oPSFault.faultImpOrR = oFault.Zf.CurrentValue;
            oPSFault.faultAngOrX = 0;
            oPSFault.gFaultImpOrR = oFault.Zfg.CurrentValue;
            oPSFault.gFaultAngOrX = 0;
        }

        private void GetPSMFaultDefinition(FaultDefinition inFault, PSFault outFault)
        {
            bool dualLines = PSMInterfaceLookups.isDualLines(m_oPSLoadFlowInput.Configuration);
            bool hasTap = m_oPSLoadFlowInput.HasTap;

            // Buses and the tap branch map directly. Line1 on parallel lines is line AB, while
            // Line1 on a single line and Line2 are placed relative to the tap by position, so a
            // Line2 fault at 100 gives FaultAtBusD. An element not listed here leaves
            // SelectedFaultElement unchanged.
            switch (inFault.FaultElement)
            {
                case EFaultElement.Bus1:
                    outFault.SelectedFaultElement = FaultElement.FaultAtBusC;
                    break;
                case EFaultElement.Bus2:
                    outFault.SelectedFaultElement = FaultElement.FaultAtBusD;
                    break;
                case EFaultElement.Bus3:
                    outFault.SelectedFaultElement = FaultElement.FaultAtBusE;
                    break;
                case EFaultElement.Tap:
                    outFault.SelectedFaultElement = FaultElement.FaultAtBusT;
                    break;
                case EFaultElement.Line1:
                    if (dualLines)
                    {
                        outFault.SelectedFaultElement = FaultElement.FaultOnLineAB;
                    }
                    else
                    {
                        outFault.SelectedFaultElement = this.FetchTapRelativeElement(hasTap, (float)m_oPSLoadFlowInput.TapPosition.CurrentValue, (float)inFault.FaultPosition.CurrentValue);
                    }
                    break;
                case EFaultElement.Line2:
                    outFault.SelectedFaultElement = this.FetchTapRelativeElement(hasTap, (float)m_oPSLoadFlowInput.TapPosition.CurrentValue, (float)inFault.FaultPosition.CurrentValue);
                    break;
                case EFaultElement.LineTap:
                    outFault.SelectedFaultElement = FaultElement.FaultOnLineET;
                    break;
            }
        }

        /// <summary>
        /// Fault and tap positions share one scale, 0 at the left end and 100 at the right end.
        /// With a tap at 40, a fault at 25 gives FaultOnLineCT (line C to tap) and a fault at 40 or 60 gives
        /// FaultOnLineTD (tap to D). Without a tap, any inner fault gives FaultOnLineCD.
        /// </summary>
        protected FaultElement FetchTapRelativeElement(bool bHasTap, float fTapLocation, float fFaultLocation)
        {
            FaultElement fElem = FaultElement.FaultOnLineCD;
            if (bHasTap)
            {
                if (fTapLocation > fFaultLocation)
                {
                    fElem = FaultElement.FaultOnLineCT;
                }
                else
                {
                    fElem = FaultElement.FaultOnLineTD;
                }
            }
            // The end checks run last so they override the tap result: a fault at 0 is
            // FaultAtBusC even with a tap. The comparison is exact, so 99.99 still counts as
            // an inner point.
            if (fFaultLocation == 0.0) // Left End of Line
            {
                fElem = FaultElement.FaultAtBusC;
            }
            else if (fFaultLocation == 100.0) // Right End of Line
            {
                fElem = FaultElement.FaultAtBusD;
            }
            return fElem;

        }

        private void BuildRelayLoadDefinition()
        {
            // just setting the coordinates at the moment

            foreach (RelayLocation oRelayLocation in (ArrayList)m_oPSMData.relays.relayLocationList)
            {
                oRelayLocation.coordinateType = Coordinate.Polar;
            }
        }

        private void SetLoadFlowParameters()
        {
            m_oPSMData.loadFlow.loadFlowParameters.coordinateType = Coordinate.Polar;
            // Each source voltage is found by its S1, S2 or S3 name among the existing load flow
            // elements and receives magnitude and angle in degrees, matching the polar type set on
            // the line before; FindLoadFlowElement returns null when no element has that name.
            foreach (SourceVoltage oLoadFlow in m_oPSLoadFlowInput.SourceVoltages)
            {
                string sName = PSMInterfaceLookups.fetchPSMStringLoadFlowSourceName(oLoadFlow.Location);
                LoadFlowElement oLoadFlowElement = FindLoadFlowElement(sName);
                oLoadFlowElement.magnitude = oLoadFlow.Voltage.R;
                oLoadFlowElement.angle= oLoadFlow.Voltage.ThetaDeg;
                
            }

        }

        private LoadFlowElement FindLoadFlowElement(string sName)
        {
            // First exact name match wins; the list must be an ArrayList for the cast to succeed.
            foreach (LoadFlowElement oLoadFlowElement in (ArrayList)m_oPSMData.loadFlow.loadFlowParameters.loadFlowElementsList)
            {
                if (oLoadFlowElement.elementName == sName)
                {
                    return oLoadFlowElement;
                }
            }
            return null;
        }
        #endregion

        #region Private Data

        /// <summary>
        /// Both fields are assigned only by buildPSMDataObject and read by every private step.
        /// </summary>
        private PSMDataObject m_oPSMData;
        private LoadFlowInput m_oPSLoadFlowInput;
        #endregion

    }
}
