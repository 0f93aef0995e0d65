using System;
using CysaRo;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.F6.Model.PSM
{
    /// <summary>
    /// Lookup tables for the interfaces of Obsaro.F6.PSM with Obsaro.Data.PowerSystemModelData
    /// </summary>
    public static class PSMInterfaceLookups
    {

        // Arrays used for settings control
        // Arrays of the enum types used in each different interface. These must be in the 
        // single line, dual line, single line tap, dual line tap order
        public static EPsmConfiguration[] s_aeAllConfigurations = new EPsmConfiguration[]
        { EPsmConfiguration.SingleLine, EPsmConfiguration.ParallelLine ,EPsmConfiguration.SingleLineTap, EPsmConfiguration.ParallelLineTap};

        /// <summary>
        /// Positions 0 to 4 hold A to E; FetchPSRelayLocation follows these positions on parallel
        /// lines, while on a single line its index 2 gives RelayE.
        /// </summary>
        public static string[] s_asRelayLocationNames = new string[]{"A", "B", "C", "D", "E"};
        /// <summary>
        /// This order is not the index order of fetchPSRelayLoadSourceIDbyIndex: VN sits at
        /// position 3 here but index 6 there, and IA at position 4 here but index 3 there.
        /// </summary>
        public static string[] s_asRelayLoadSourceNames = new string[] { "VA", "VB", "VC", "VN", "IA", "IB", "IC", "IN" };

        // Line Power Locations for Single and Dual Lines
        public static ELinePowerLocation[] s_aeSingleLinePowerLocations= new ELinePowerLocation[] { ELinePowerLocation.Line1 };
        /// <summary>
        /// A single line offers faults on Line1 and at the two end buses only, with no Bus3, tap or
        /// second line.
        /// </summary>
        public static EFaultElement[] s_aeSingleLineFaultLocations =  new EFaultElement[]{EFaultElement.Line1, EFaultElement.Bus1, EFaultElement.Bus2};
        /// <summary>
        /// These are the relays that fetchPSRelayLocation returns for the names C and D when the
        /// lines are not parallel.
        /// </summary>
        public static ERelayLocation[] s_aeSingleLineRelayLocations = new ERelayLocation[] {ERelayLocation.RelayA, ERelayLocation.RelayB };
        public static EImpedanceLocation[] s_aeSingleLineImpedanceLocations = new EImpedanceLocation[] { EImpedanceLocation.Line1 };
        public static ELoadFlowParameterLocation[] s_aeSingleLineLoadFlowParamLocations = new ELoadFlowParameterLocation[] 
                            { ELoadFlowParameterLocation.VoltageSourceLeft, ELoadFlowParameterLocation.VoltageSourceRight };


        /// <summary>
        /// Adding a tap adds the LineTap branch here, LineTap and Bus3 to the fault list, relay E
        /// and a third voltage source at the tap.
        /// </summary>
        public static ELinePowerLocation[] s_arSingleLineTapPowerLocations = new ELinePowerLocation[]
            { ELinePowerLocation.Line1, ELinePowerLocation.LineTap };
        public static EFaultElement[] s_arSingleLineTapFaultLocations = new EFaultElement[]
                        { EFaultElement.Line1, EFaultElement.LineTap, EFaultElement.Bus1, EFaultElement.Bus2, EFaultElement.Bus3 };
        public static ERelayLocation[] s_aeSingleLineTapRelayLocations = new ERelayLocation[]{ ERelayLocation.RelayA, ERelayLocation.RelayB, 
                                                                            ERelayLocation.RelayE };
        public static EImpedanceLocation[] s_aeSingleLineTapImpedanceLocations = new EImpedanceLocation[] { EImpedanceLocation.Line1, EImpedanceLocation.LineTap };
        public static ELoadFlowParameterLocation[] s_aeSingleLineTapLoadFlowParamLocations = new ELoadFlowParameterLocation[] 
                            { ELoadFlowParameterLocation.VoltageSourceLeft, ELoadFlowParameterLocation.VoltageSourceRight, 
                                ELoadFlowParameterLocation.VoltageSourceTap };


        /// <summary>
        /// The trailing comma is allowed in a C# array initializer; the array holds two elements.
        /// </summary>
        public static ELinePowerLocation[] s_aeParallelLinePowerLocations = new ELinePowerLocation[] { ELinePowerLocation.Line1,  ELinePowerLocation.Line2, };
        public static EFaultElement[] s_aeParallelLineFaultLocations = new EFaultElement[] 
                                { EFaultElement.Line1, EFaultElement.Line2, EFaultElement.Bus1, EFaultElement.Bus2 };
        /// <summary>
        /// Parallel lines list relays C and D first, then A and B; on parallel lines
        /// fetchPSRelayLocation keeps C and D as RelayC and RelayD.
        /// </summary>
        public static ERelayLocation[] s_aeParallelLineRelayLocations = new ERelayLocation[] 
                                { ERelayLocation.RelayC, ERelayLocation.RelayD, ERelayLocation.RelayA, ERelayLocation.RelayB };
        public static EImpedanceLocation[] s_aeParallelLineImpedanceLocations = new EImpedanceLocation[] { EImpedanceLocation.Line1, EImpedanceLocation.Line2 };
        public static ELoadFlowParameterLocation[] s_aeParallelLineLoadFlowParamLocations = new ELoadFlowParameterLocation[] 
                            { ELoadFlowParameterLocation.VoltageSourceLeft, ELoadFlowParameterLocation.VoltageSourceRight };

        public static ELinePowerLocation[] s_aeParallelLineTapPowerLocations = new ELinePowerLocation[] 
                            { ELinePowerLocation.Line1, ELinePowerLocation.Line2, ELinePowerLocation.LineTap };
        /// <summary>
        /// LineTap sits between Line1 and Line2 here, while the power and impedance arrays of the
        /// same configuration end with LineTap.
        /// </summary>
        public static EFaultElement[] s_aeParallelLineTapFaultLocations = new EFaultElement[] { EFaultElement.Line1, EFaultElement.LineTap, 
                                                                            EFaultElement.Line2, EFaultElement.Bus1, EFaultElement.Bus2, EFaultElement.Bus3 };
        public static ERelayLocation[] s_aeParallelLineTapRelayLocations = new ERelayLocation[] { ERelayLocation.RelayC, ERelayLocation.RelayD, 
                                                                            ERelayLocation.RelayA, ERelayLocation.RelayB, ERelayLocation.RelayE };
        public static EImpedanceLocation[] s_aeParallelLineTapImpedanceLocations = new EImpedanceLocation[] 
                            { EImpedanceLocation.Line1, EImpedanceLocation.Line2, EImpedanceLocation.LineTap };
        public static ELoadFlowParameterLocation[] s_aeParallelLineTapLoadFlowParamLocations = new ELoadFlowParameterLocation[] 
                            { ELoadFlowParameterLocation.VoltageSourceLeft, ELoadFlowParameterLocation.VoltageSourceRight, 
                                ELoadFlowParameterLocation.VoltageSourceTap };

        #region convert from line config to PSM line config index
        /// <summary>
        /// Indexes follow the order of s_aeAllConfigurations, so
        /// s_aeAllConfigurations[fetchPSMConfigType(x)] is x for all four values; any other value
        /// gives -1.
        /// </summary>
        public static int fetchPSMConfigType(EPsmConfiguration eConfig)
        {
            int iRet = -1;
            switch (eConfig) {
                case EPsmConfiguration.SingleLine:
                    iRet = 0;
                    break;
                case EPsmConfiguration.ParallelLine:
                    iRet = 1;
                    break;
                case EPsmConfiguration.SingleLineTap:
                    iRet = 2;
                    break;
                case EPsmConfiguration.ParallelLineTap:
                    iRet = 3;
                    break;
            }
            return iRet;
        }
        /// <summary>
        /// Reverse of fetchPSMConfigType; any integer outside 0 to 3, including -1, gives
        /// SingleLine.
        /// </summary>
        public static EPsmConfiguration fetchPSConfigType(int iConfig)
        {
            EPsmConfiguration eRet = EPsmConfiguration.SingleLine;
            switch(iConfig) {
                case 0:
                    eRet = EPsmConfiguration.SingleLine;
                    break;
                case 1:
                    eRet = EPsmConfiguration.ParallelLine;
                    break;
                case 2:
                    eRet = EPsmConfiguration.SingleLineTap;
                    break;
                case 3:
                    eRet = EPsmConfiguration.ParallelLineTap;
                    break;
              }
            return eRet;
        }
        #endregion

        #region Line Configuration
        /// <summary>
        /// Goes through fetchPSConfigType, so 1 and 3 give true and an unknown integer counts as
        /// SingleLine and gives false.
        /// </summary>
        public static bool isDualLines(int iConfig)
        {
            return isDualLines(PSMInterfaceLookups.fetchPSConfigType(iConfig));
        }

        public static bool isDualLines(EPsmConfiguration eConfig)
        {
            bool bRet = false;
            switch (eConfig)
            {
                case EPsmConfiguration.ParallelLine:
                    bRet = true;
                    break;
                case EPsmConfiguration.ParallelLineTap:
                    bRet = true;
                    break;
            }
            return bRet;

        }

        /// <summary>
        /// True only for SingleLineTap and ParallelLineTap.
        /// </summary>
        public static bool hasTap(EPsmConfiguration eConfig)
        {
            bool bRet = false;
            switch (eConfig)
            {
                case EPsmConfiguration.SingleLineTap:
                    bRet = true;
                    break;
                case EPsmConfiguration.ParallelLineTap:
                    bRet = true;
                    break;
            }
            return bRet;
        }

        #endregion

        #region Source Impedance
        /// <summary>
        /// Each name is its slot number from fetchPSMSourceImpedanceIndex plus one, as text:
        /// Source1 gives "1" and slot 0. Line locations give an empty string.
        /// </summary>
        public static string fetchPSMSourceImpedanceName(EImpedanceLocation eSourceImp)
        {

            string sRet = "";
            switch (eSourceImp)
            {
                case EImpedanceLocation.Source1:
                    sRet = "1";
                    break;
                case EImpedanceLocation.Source2:
                    sRet = "2";
                    break;
                case EImpedanceLocation.SourceTap:
                    sRet = "3";
                    break;
            }
            return sRet;
        }
        /// <summary>
        /// Any location other than the three sources gives 0, the same slot as Source1.
        /// </summary>
        public static int fetchPSMSourceImpedanceIndex(EImpedanceLocation eSourceImp)
        {

            int iRet = 0;
            switch (eSourceImp)
            {
                case EImpedanceLocation.Source1:
                    iRet = 0;
                    break;
                case EImpedanceLocation.Source2:
                    iRet = 1;
                    break;
                case EImpedanceLocation.SourceTap:
                    iRet = 2;
                    break;

            }

            return iRet;
        }
        /// <summary>
        /// Reverse of fetchPSMSourceImpedanceIndex; integers outside 0 to 2 give Source1.
        /// </summary>
        public static  EImpedanceLocation fetchPSSourceImpedanceID(int iSourceImp)
        {

            EImpedanceLocation eRet = EImpedanceLocation.Source1;
            switch (iSourceImp)
            {
                case 0:
                    eRet = EImpedanceLocation.Source1;
                    break;
                case 1:
                    eRet = EImpedanceLocation.Source2;
                    break;
                case 2:
                    eRet = EImpedanceLocation.SourceTap;
                    break;
            }

            return eRet;
        }
        #endregion

        #region Line Impedance
        /// <summary>
        /// On parallel lines Line1 is AB and Line2 is CD; on a single line Line1 is CD. Any other
        /// location gives an empty string.
        /// </summary>
        public static string fetchPSMLinePowerName(ELinePowerLocation inLocation, bool bDualLines)
        {

            string sRet = "";
            switch (inLocation)
            {
                case ELinePowerLocation.Line1:
                    sRet = (bDualLines) ? "AB" : "CD"; // Line 1 is Special: the first line of the dual lines is "AB" instead of "CD"
                    break;
                case ELinePowerLocation.Line2:
                    sRet = "CD";
                    break;
                
			    case ELinePowerLocation.LineTap:
                    sRet = "ET"; // (Tap Location to Station E)
                    break;
            }
            return sRet;
        }

        /// <summary>
        /// Reverse of fetchPSMLinePowerName: "CD" gives Line2 on parallel lines and Line1
        /// otherwise, so each name round-trips with the same flag. Unknown names, including an
        /// empty string, give Line1.
        /// </summary>
        public static ELinePowerLocation fetchPSLinePowerID(string inName, bool bDualLines)
        {
            ELinePowerLocation eRet = ELinePowerLocation.Line1;
            switch (inName)
            {
                case "CD": // Line 1 is Special
                    eRet = (bDualLines) ? ELinePowerLocation.Line2 : ELinePowerLocation.Line1;
                    break;
                case "AB":
                    eRet = ELinePowerLocation.Line1;
                    break;
                case "ET":
                    eRet = ELinePowerLocation.LineTap;
                    break;
            }

            return eRet;
        }


        #endregion

        #region Relay Location
        /// <summary>
        /// On a single line the names C and D fold to RelayA and RelayB, the relays in
        /// s_aeSingleLineRelayLocations; names outside A to E give RelayC.
        /// </summary>
        public static ERelayLocation fetchPSRelayLocation(string inName, bool bDualLines)
        {
            ERelayLocation eRet = ERelayLocation.RelayC;
            switch (inName)
            {
                case "A":
                    eRet = ERelayLocation.RelayA;
                    break;
                case "B":
                    eRet = ERelayLocation.RelayB;
                    break;
                case "C": // Line 1 is Special
                    eRet = (bDualLines) ? ERelayLocation.RelayC : ERelayLocation.RelayA;
                    break;
                case "D":
                    eRet = (bDualLines) ? ERelayLocation.RelayD : ERelayLocation.RelayB;
                    break;
                case "E":
                    eRet = ERelayLocation.RelayE;
                    break;
            }
            return eRet;
        }
        /// <summary>
        /// The flag only changes index 2: RelayC on parallel lines, RelayE otherwise, so a single
        /// line with tap reads indexes 0, 1 and 2 as A, B and E. Index 3 gives RelayD either way,
        /// and indexes outside 0 to 4 give RelayA.
        /// </summary>
        public static ERelayLocation FetchPSRelayLocation(int ixRelay, bool bDualLines)
        {
            ERelayLocation eRet = ERelayLocation.RelayA;
            switch (ixRelay)
            {
                case 0:
                    eRet = ERelayLocation.RelayA;
                    break;
                case 1:
                    eRet = ERelayLocation.RelayB;
                    break;
                case 2:
                    eRet = (bDualLines) ? ERelayLocation.RelayC : ERelayLocation.RelayE;
                    break;
                case 3:
                    eRet = ERelayLocation.RelayD;
                    break;
                case 4:
                    eRet = ERelayLocation.RelayE;
                    break;
            }
            return eRet;
        }
        #endregion

        #region Relay Source Component
        /// <summary>
        /// Gives the same result as fetchPSRelayLoadSourceID for every input; unknown names give
        /// VA.
        /// </summary>
        public static ESourceComponent fetchPSSourceID(string inName)
        {
            ESourceComponent eRet = ESourceComponent.VA;
            switch (inName)
            {
                case "VA":
                    eRet = ESourceComponent.VA;
                    break;
                case "VB":
                    eRet = ESourceComponent.VB;
                    break;
                case "VC":
                    eRet = ESourceComponent.VC;
                    break;
                case "VN":
                    eRet = ESourceComponent.VN;
                    break;

                case "IA":
                    eRet = ESourceComponent.IA;
                    break;
                case "IB":
                    eRet = ESourceComponent.IB;
                    break;
                case "IC":
                    eRet = ESourceComponent.IC;
                    break;
                case "IN":
                    eRet = ESourceComponent.IN;
                    break;
            }
            return eRet;
        }
        #endregion

        #region symmetric components
        /// <summary>
        /// The phase names select sequence components by position: VA, VB and VC give V0, V1 and
        /// V2, and IA, IB and IC give I0, I1 and I2. VN, IN and any other name give V0.
        /// </summary>
        public static ESymmetricComponent fetchPSSymmetricID(string inName)
        {
            ESymmetricComponent eRet = ESymmetricComponent.V0;
            switch (inName)
            {
                case "VA":
                    eRet = ESymmetricComponent.V0;
                    break;
                case "VB":
                    eRet = ESymmetricComponent.V1;
                    break;
                case "VC":
                    eRet = ESymmetricComponent.V2;
                    break;

                case "IA":
                    eRet = ESymmetricComponent.I0;
                    break;
                case "IB":
                    eRet = ESymmetricComponent.I1;
                    break;
                case "IC":
                    eRet = ESymmetricComponent.I2;
                    break;
           }
            return eRet;
        }
        #endregion

        #region  fetch/change from/to ESourceComponent to component index used in relays
        /// <summary>
        /// VA,VB,VC,VN,IA,IB,IC,IN
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static ESourceComponent fetchPSRelayLoadSourceIDbyIndex(int index)
        {
            // Indexes run phase voltages 0 to 2, phase currents 3 to 5, then VN at 6 and IN at 7,
            // which differs from the order in the summary; indexes outside 0 to 7 give VA.
            ESourceComponent eRet = ESourceComponent.VA;
            switch (index)
            {
                case 0:
                    eRet = ESourceComponent.VA;
                    break;
                case 1:
                    eRet = ESourceComponent.VB;
                    break;
                case 2:
                    eRet = ESourceComponent.VC;
                    break;
                case 6:
                    eRet = ESourceComponent.VN;
                    break;

                case 3:
                    eRet = ESourceComponent.IA;
                    break;
                case 4:
                    eRet = ESourceComponent.IB;
                    break;
                case 5:
                    eRet = ESourceComponent.IC;
                    break;
                case 7:
                    eRet = ESourceComponent.IN;
                    break;
            }
            return eRet;
        }
        /// <summary>
        /// Inverse of fetchPSRelayLoadSourceIDbyIndex, so VN gives 6 and IA gives 3; an unlisted
        /// component gives -1.
        /// </summary>
        public static int fetchPSRelayLoadSourceIDbySource(ESourceComponent eComp)
        {
            int iRet = -1;
            switch (eComp)
            {
                case ESourceComponent.VA:
                    iRet =  0;
                    break;
                case ESourceComponent.VB:
                    iRet = 1;
                    break;
                case ESourceComponent.VC:
                    iRet = 2;
                    break;
                case ESourceComponent.VN:
                    iRet = 6;
                    break;

                case ESourceComponent.IA:
                    iRet = 3;
                    break;
                case ESourceComponent.IB:
                    iRet = 4;
                    break;
                case ESourceComponent.IC:
                    iRet = 5;
                    break;
                case ESourceComponent.IN:
                    iRet = 7;
                    break;
            }
            return iRet;
        }
        #endregion

        #region Additional Relay Load Source ID
        public static ESourceComponent fetchPSRelayLoadSourceID(string inName)
        {
            ESourceComponent eRet = ESourceComponent.VA;
            switch (inName)
            {
                case "VA":
                    eRet = ESourceComponent.VA;
                    break;
                case "VB":
                    eRet = ESourceComponent.VB;
                    break;
                case "VC":
                    eRet = ESourceComponent.VC;
                    break;
                case "VN":
                    eRet = ESourceComponent.VN;
                    break;

                case "IA":
                    eRet = ESourceComponent.IA;
                    break;
                case "IB":
                    eRet = ESourceComponent.IB;
                    break;
                case "IC":
                    eRet = ESourceComponent.IC;
                    break;
                case "IN":
                    eRet = ESourceComponent.IN;
                    break;
            }
            return eRet;

        }

        #endregion



        #region LoadFlow Source Location
        /// <summary>
        /// DataObjectBuilder matches these S1, S2 and S3 names against existing load flow element
        /// names; other locations give an empty string.
        /// </summary>
        public static string fetchPSMStringLoadFlowSourceName(ESourceLocation enumValue)
        {

            string sRet = "";
            switch (enumValue)
            {
                case ESourceLocation.Source1:
                    sRet = "S1";
                    break;
                case ESourceLocation.Source2:
                    sRet = "S2";
                    break;
                case ESourceLocation.SourceTap:
                    sRet = "S3";
                    break;
            }
            return sRet;
        }
        #endregion

        #region Line Impedance

        /// <summary>
        /// The result is matched against sequence impedance names in the model data. Line1 follows
        /// the same AB or CD rule as fetchPSMLinePowerName, the tap segments give CT and TD, and
        /// Mutual12 gives the combined name "AB||CD". Other locations give an empty string.
        /// </summary>
        public static string fetchPSMStringLineImpedanceName(EImpedanceLocation enumValue, bool bDualLines)
        {
            string sRet = "";
            switch (enumValue)
            {
                case EImpedanceLocation.Line2:
                    sRet = "CD";
                    break;
                case EImpedanceLocation.Line1:
                    sRet = (bDualLines)? "AB" : "CD"; // Line 1 is Special: the first line of the dual lines is "AB" instead of "CD"
                    break;
                case EImpedanceLocation.LineToTap:
                    sRet = "CT";
                    break;

                case EImpedanceLocation.LineFromTap:
                    sRet = "TD";
                    break;
                case EImpedanceLocation.LineTap:
                    sRet = "ET";
                    break;

                case EImpedanceLocation.Mutual12:
                    sRet = "AB||CD";
                    break;
            }
            return sRet;
        }
        #endregion

        #region fault location table lookup
        /// <summary>
        /// Integers 0 to 3 follow the order PhaseGr, TwoPhase, TwoPhaseGr, ThreePhase; any other
        /// fault type gives -1.
        /// </summary>
        public static int fetchPSMIntegerFaultDefinition(EPsmFault psEnumValue)
        {
            int iRet =  -1;
            switch (psEnumValue)
            {
                case EPsmFault.PhaseGr:
                    iRet = 0;
                    break;
                case EPsmFault.TwoPhase:
                    iRet = 1;
                    break;
                case EPsmFault.TwoPhaseGr:
                    iRet = 2;
                    break;
                case EPsmFault.ThreePhase:
                    iRet = 3;
                    break;
         
            }
            return iRet;
        }
        #endregion

        #region SourceComponents
        /// <summary>
        /// Each of the eight components gives its member name as text, which
        /// fetchPSRelayLoadSourceID maps back to the same component; unlisted values give an empty
        /// string.
        /// </summary>
        public static string fetchPSMStringLoadFlowSourceComponent(ESourceComponent inSource)
        {
            string sRet = "";
            switch (inSource)
            {
                case ESourceComponent.VA:
                    sRet = "VA";
                    break;
                case  ESourceComponent.VB:
                    sRet = "VB";
                    break;
                case ESourceComponent.VC:
                    sRet =  "VC";
                    break;
                case ESourceComponent.VN:
                    sRet ="VN";
                    break;

                case ESourceComponent.IA:
                    sRet =  "IA";
                    break;
                case ESourceComponent.IB:
                    sRet = "IB";
                    break;
                case ESourceComponent.IC:
                    sRet =  "IC";
                    break;
                case ESourceComponent.IN:
                    sRet = "IN";
                    break;
            }
            return sRet;
        }
      
       
        #endregion


    }
}
