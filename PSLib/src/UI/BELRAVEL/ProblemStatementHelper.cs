/*
 * Turns one embedded table of code rows into five display-choice lists for a dialog: elevation,
 * object part, damage, task and activity. The static constructor first sorts each raw row into a
 * private list by its last column. It then projects every sorted row into a three-string choice
 * holding display text, code group and a code padded to four digits. This order is required
 * because the choice lists are built only from the private lists, which must already be filled.
 * All state is static and shared by every caller, and the public lists are filled before any
 * static member of the class can be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.PSLib.UI.BELRAVEL
{
    public class ProblemStatementHelper
    {
        /// <summary>
        /// The five private lists hold full six-column copies of table rows, one list per
        /// recognised last-column value. BuildLists fills them once and BuildChoices then reads
        /// them; nothing else in the class touches them.
        /// </summary>
        static private List<string[]> m_cCodeGroup = new List<string[]>();
        static private List<string[]> m_cObjectType = new List<string[]>();
        static private List<string[]> m_cDamageCode = new List<string[]>();
        static private List<string[]> m_cTaskCode = new List<string[]>();
        static private List<string[]> m_cActivityCode = new List<string[]>();
        /// <summary>
        /// Each entry in the five public lists is a three-element array, for example
        /// {"Substation","EZ-ELEV","0300"} from the first table row. Entries keep table order and
        /// duplicates, so the same code can appear under different groups; 1031 appears under both
        /// ES-R-EM and ES-R-SS.
        /// </summary>
        static public List<string[]> ElevationChoices = new List<string[]>();
        static public List<string[]> ObjectChoices = new List<string[]>(); 
        static public List<string[]> DamageChoices = new List<string[]>(); 
        static public List<string[]> TaskChoices = new List<string[]>(); 
        static public List<string[]> ActivityChoices = new List<string[]>(); 


        // 1st row is code group string, second is code (both these are for ESI), third is task code.  
        // Fourth row is user friendly name for display and 5th is description from old ETA list.
        // 1st column is category, "B"—Object Part, "C"—Damage Code, "2"—Task Code
        // 2nd column is code group string
        static private string[,] aSRaw = new string[,] { 
// Category, Coding Code, 2, Task Code, Display Description, Long Description 
//ACSF Elevation Codes
{"D","EZ-ELEV","","0300","Substation","Coding Code"},

{"B","ES-R-EM","","1031","Auxiliary Equipment (LOR/AX, etc.)","Object Part"},
{"B","ES-R-EM","","0326","Calibration","Object Part"},
{"B","ES-R-EM","","0364","Components (Caps, Diodes etc)","Object Part"},
{"B","ES-R-EM","","1032","Pilot Wires/Communication","Object Part"},
{"B","ES-R-EM","","1033","Terminal Equipment","Object Part"},

{"B","ES-R-M","","0362","Communication Card","Object Part"},
{"B","ES-R-M","","1034","CT/VT Module","Object Part"},
{"B","ES-R-M","","0668","Input/Output Module","Object Part"},
{"B","ES-R-M","","1035","Microprocessor Relay","Object Part"},
{"B","ES-R-M","","0748","MMI","Object Part"},
{"B","ES-R-M","","0822","Power Supply","Object Part"},

{"B","ES-R-SS","","1031","Auxiliary Equipment","Object Part"},
{"B","ES-R-SS","","0326","Calibration","Object Part"},
{"B","ES-R-SS","","#N/A","Communication","Object Part"},
{"B","ES-R-SS","","0362","Communication Card","Object Part"},
{"B","ES-R-SS","","0540","Electronic Components (Caps, Diodes etc)","Object Part"},
{"B","ES-R-SS","","0668","Input/Output Connections","Object Part"},
{"B","ES-R-SS","","0822","Power Supply","Object Part"},

{"B","ESC-BATT","","1036","Anchoring","Object Part"},
{"B","ESC-BATT","","0258","Battery Rack/Grounding","Object Part"},
{"B","ESC-BATT","","0336","Cell","Object Part"},
{"B","ESC-BATT","","1037","Cell Container","Object Part"},
{"B","ESC-BATT","","0372","Conductor","Object Part"},
{"B","ESC-BATT","","1039","DC Ground","Object Part"},
{"B","ESC-BATT","","1040","Inter-Cell Connection/Fastener","Object Part"},
{"B","ESC-BATT","","1041","Plates","Object Part"},

{"B","BELRAVEL-CHRGR","","1038","Case/Stand","Object Part"},
{"B","BELRAVEL-CHRGR","","0372","Conductor","Object Part"},
{"B","BELRAVEL-CHRGR","","#N/A","Fans/Vents","Object Part"},
{"B","BELRAVEL-CHRGR","","1042","Filter Circuit","Object Part"},
{"B","BELRAVEL-CHRGR","","1043","Fuse/Circuit Breaker","Object Part"},
{"B","BELRAVEL-CHRGR","","1044","Rectifying Circuit","Object Part"},

// ESI Original Damage Code
{"C","ES-CNDTN","","0002","Abnormal","Damage Code"},
{"C","ES-CNDTN","","0301","Abnormal (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0302","Abnormal (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0303","Abnormal (Claim)","Damage Code"},
{"C","ES-CNDTN","","0304","Abnormal (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0074","Out of Tolerance","Damage Code"},
{"C","ES-CNDTN","","0376","Out of Tolerance (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0305","Acquire Fault Records","Damage Code"},
{"C","ES-CNDTN","","0338","Firmware Change","Damage Code"},
{"C","ES-CNDTN","","0020","Corroded","Damage Code"},
{"C","ES-CNDTN","","0316","Corroded (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0317","Corroded (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0318","Corroded (Claim)","Damage Code"},
{"C","ES-CNDTN","","0319","Corroded (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0054","Loose","Damage Code"},
{"C","ES-CNDTN","","0348","Loose (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0062","Missing","Damage Code"},
{"C","ES-CNDTN","","0364","Missing (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0365","Missing (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0366","Missing (Claim)","Damage Code"},
{"C","ES-CNDTN","","0367","Missing (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0072","Other Conditions See Remarks","Damage Code"},
{"C","ES-CNDTN","","0372","Other Conditions See Remarks (Animal)","Damage Code"},
{"C","ES-CNDTN","","0373","Other Conditions See Remarks (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0374","Other Conditions See Remarks (Claim)","Damage Code"},
{"C","ES-CNDTN","","0375","Other Conditions See Remarks (Storm)","Damage Code"},
{"C","ES-CNDTN","","0386","Structural Fatigue","Damage Code"},
{"C","ES-CNDTN","","0387","Structural Fatigue (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0388","Structural Fatigue (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0389","Structural Fatigue (Claim)","Damage Code"},
{"C","ES-CNDTN","","0390","Structural Fatigue (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0349","Low/High Ohmic Reading","Damage Code"},
{"C","ES-CNDTN","","0350","Low/High Ohmic Reading (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0351","Low/High Ohmic Reading (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0352","Low/High Ohmic Reading (Claim)","Damage Code"},
{"C","ES-CNDTN","","0353","Low/High Ohmic Reading (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0354","Low/High Specific Gravity Reading","Damage Code"},
{"C","ES-CNDTN","","0355","Low/High Specific Gravity Reading (BD)","Damage Code"},
{"C","ES-CNDTN","","0356","Low/High Specific Gravity Reading(Animl)","Damage Code"},
{"C","ES-CNDTN","","0357","Low/High Specific Gravity Reading(Claim)","Damage Code"},
{"C","ES-CNDTN","","0358","Low/High Specific Gravity Reading(Storm)","Damage Code"},
{"C","ES-CNDTN","","0359","Low/High Voltage Reading","Damage Code"},
{"C","ES-CNDTN","","0360","Low/High Voltage Reading (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0361","Low/High Voltage Reading (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0362","Low/High Voltage Reading (Claim)","Damage Code"},
{"C","ES-CNDTN","","0363","Low/High Voltage Reading (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0306","Bad Post Seal","Damage Code"},
{"C","ES-CNDTN","","0307","Bad Post Seal (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0308","Bad Post Seal (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0309","Bad Post Seal (Claim)","Damage Code"},
{"C","ES-CNDTN","","0310","Bad Post Seal (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0320","Cracked","Damage Code"},
{"C","ES-CNDTN","","0321","Cracked (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0322","Cracked (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0323","Cracked (Claim)","Damage Code"},
{"C","ES-CNDTN","","0324","Cracked (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0331","Dirty and Tracking","Damage Code"},
{"C","ES-CNDTN","","0333","Discolored","Damage Code"},
{"C","ES-CNDTN","","0334","Discolored (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0335","Discolored (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0336","Discolored (Claim)","Damage Code"},
{"C","ES-CNDTN","","0337","Discolored (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0042","Flashed","Damage Code"},
{"C","ES-CNDTN","","0339","Flashed (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0340","Flashed (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0341","Flashed (Claim)","Damage Code"},
{"C","ES-CNDTN","","0342","Flashed (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0052","Leaking","Damage Code"},
{"C","ES-CNDTN","","0343","Leaking (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0344","Leaking (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0345","Leaking (Claim)","Damage Code"},
{"C","ES-CNDTN","","0346","Leaking (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0381","Sediment Build-Up","Damage Code"},
{"C","ES-CNDTN","","0382","Sediment Build-Up (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0383","Sediment Build-Up (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0384","Sediment Build-Up (Claim)","Damage Code"},
{"C","ES-CNDTN","","0385","Sediment Build-Up (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0326","Damaged/Cracked Insulation","Damage Code"},
{"C","ES-CNDTN","","0327","Damaged/Cracked Insulation (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0328","Damaged/Cracked Insulation (Claim)","Damage Code"},
{"C","ES-CNDTN","","0329","Damaged/Cracked Insulation (Storm Cause)","Damage Code"},
{"C","ES-CNDTN","","0330","Damaged/Cracked Insulation(Animal Cause)","Damage Code"},
{"C","ES-CNDTN","","0076","Over Loaded","Damage Code"},
{"C","ES-CNDTN","","0377","Over Loaded (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0378","Over Loaded (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0379","Over Loaded (Claim)","Damage Code"},
{"C","ES-CNDTN","","0380","Over Loaded (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0332","Dirty and Tracking (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0311","Bulged and/or Cracking","Damage Code"},
{"C","ES-CNDTN","","0312","Bulged and/or Cracking (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0313","Bulged and/or Cracking (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0314","Bulged and/or Cracking (Claim)","Damage Code"},
{"C","ES-CNDTN","","0315","Bulged and/or Cracking (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0070","Open/Short circuit","Damage Code"},
{"C","ES-CNDTN","","0368","Open/Short circuit (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0369","Open/Short circuit (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0370","Open/Short circuit (Claim)","Damage Code"},
{"C","ES-CNDTN","","0371","Open/Short circuit (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0391","Sulfation","Damage Code"},
{"C","ES-CNDTN","","0392","Sulfation (Animal Caused)","Damage Code"},
{"C","ES-CNDTN","","0393","Sulfation (Breakdown)","Damage Code"},
{"C","ES-CNDTN","","0394","Sulfation (Claim)","Damage Code"},
{"C","ES-CNDTN","","0395","Sulfation (Storm Caused)","Damage Code"},
{"C","ES-CNDTN","","0022","Damaged/Broken","Damage Code"},
{"C","ES-CNDTN","","0325","Damaged/Broken (Breakdown)","Damage Code"},

// Automated Corrective Service Function APP, Task Code.
{"2","EE-ACREQ","","0044","Repair","Task Code"},
{"2","EE-ACREQ","","0042","Remove","Task Code"},
{"2","EE-ACREQ","","3032","Relay Inspection","Task Code"},

{"2","EE-ACREQ","","8709","Repair (Telecom Support)","Task Code"},
{"2","EE-ACREQ","","3033","Special Programs/Replacement/Initiatives","Task Code"},
{"2","EE-ACREQ","","#N/A","Reset","Task Code"},
{"2","EE-ACREQ","","8704","Download File","Task Code"},
{"2","EE-ACREQ","","0030","Install Program","Task Code"},

{"2","EE-ACREQ","","8702","Clean and/or Torque","Task Code"},
{"2","EE-ACREQ","","8707","Properly Torque","Task Code"},
{"2","EE-ACREQ","","8701","Capacity Test","Task Code"},
{"2","EE-ACREQ","","8705","Install Temporary Battery","Task Code"},
{"2","EE-ACREQ","","8706","Jump Cell Out of Service","Task Code"},
{"2","EE-ACREQ","","8708","Put Battery On Equalize","Task Code"},
{"2","EE-ACREQ","","0012","Clean","Task Code"},
{"2","EE-ACREQ","","8703","Clean Spill","Task Code"},
{"2","EE-ACREQ","","0046","Replace","Task Code"},

{"A","EE-PTRL","","3032","Relay Inspection","Activity(Patrol Type)"},
{"A","EE-PTRL","","3006","Battery Inspection","Activity(Patrol Type)"},
		};

        /// <summary>
        /// Runs once, before the first access to any static member, and after all static field
        /// initializers including the raw table. BuildLists must come first, because BuildChoices
        /// reads only the lists it fills and would otherwise produce five empty choice lists.
        /// </summary>
        static ProblemStatementHelper()
        {
            BuildLists();
            BuildChoices();
        }

        /// <summary>
        /// Copies each table row into its own array so later steps can work with string[] rows
        /// instead of the two-dimensional table. It files each copy by its description column,
        /// keeping the rows in table order.
        /// </summary>
        static private void BuildLists()
        {
            // GetLength(0) is the number of rows and GetLength(1) the number of columns, which is
            // six in this table.
            for (int i = 0; i < aSRaw.GetLength(0); i++)
            {
                // The copy is fixed at six slots to match the table's column count. A wider table
                // would throw IndexOutOfRangeException in the inner loop, and a narrower one would
                // leave trailing slots null, so s[5] would be null and the row would fall to the
                // default case.
                string[] s = new string[6];
                for (int j = 0; j < aSRaw.GetLength(1); j++)
                {
                    s[j] = aSRaw[i, j];
                }

                // Routing reads only the last column, not the category letter in column 0. The
                // match is exact and case-sensitive, so "Activity(Patrol Type)" must be spelled
                // precisely as in the table.
                switch (s[5])
                {
                    case "Coding Code":
                        m_cCodeGroup.Add(s);  // CodeGroups and codes.
                        break;
                    case "Object Part":
                        m_cObjectType.Add(s);  // ALL the Object Type codes.
                        break;
                    case "Damage Code":
                        m_cDamageCode.Add(s);  // ALL the Damage codes. There are more than one code definitions fit for these damage codes. ACSF is the new one.
                        break;
                    case "Task Code":
                        m_cTaskCode.Add(s);    // ACSF is the only Task codes.
                        break;
                    case "Activity(Patrol Type)":
                        m_cActivityCode.Add(s);
                        break;
                    // A row with an unrecognised description is dropped silently and appears in no
                    // choice list.
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Build the lists that will show up in Display order for the Dialog.
        /// </summary>
        static private void BuildChoices()
        {
            // Only columns 4, 1 and 3 are carried into a choice; column 0 and column 2, which is
            // empty in every row, are discarded.
            foreach (string[] s in m_cCodeGroup)
            {
                ElevationChoices.Add(new string[] { s[4], s[1], As4DSigits(s[3])});   // [0]=Display, [1]=Code, [2]=Task
            }

            // Object choices stay grouped by code group only because the table lists each group's
            // rows together; no sorting is done here.
            foreach (string[] s in m_cObjectType)
            {
                ObjectChoices.Add(new string[] { s[4], s[1] , As4DSigits(s[3])});   // [0]=Display, [1]=Code, [2]=Task
            }

            // Damage choices follow table order, not numeric code order. For example, "0332" Dirty
            // and Tracking (Breakdown) comes after the Over Loaded rows rather than next to
            // "0331".
            foreach (string[] s in m_cDamageCode)
            {
                DamageChoices.Add(new string[] { s[4], s[1], As4DSigits(s[3])});   // [0]=Display, [1]=Code ,[2]=Task
            }

            // Task rows include one whose code is "#N/A", so one TaskChoices entry carries that
            // text unchanged in slot [2].
            foreach (string[] s in m_cTaskCode)
            {
                TaskChoices.Add(new string[] { s[4], s[1] , As4DSigits(s[3])});   // [0]=Display, [1]=Code, [2]=Task
            }

            // The activity list reuses code 3032, which also appears as a task code; the two lists
            // are independent, so each keeps its own copy.
            foreach (string[] s in m_cActivityCode)
            {
                ActivityChoices.Add(new string[] { s[4], s[1], As4DSigits(s[3]) });   // [0]=Display, [1]=Code, [2]=Task
            }
        }

        /// <summary>
        /// Returns numeric text padded with zeros to at least four digits and any other text
        /// unchanged. "0300" parses to 300 and comes back as "0300", "44" would become "0044", and
        /// "#N/A" fails to parse and is returned as "#N/A". A value above 9999 keeps all its
        /// digits, because the format sets only a minimum width.
        /// </summary>
        static private string As4DSigits(string sTmp)
        {
            int iVal = 0;

            // int.TryParse accepts leading and trailing whitespace and a leading sign, so " 12"
            // yields "0012". Text outside the int range fails to parse and takes the else branch.
            if (int.TryParse(sTmp, out iVal) == true)
            {
                return (string.Format("{0:0000}", iVal));  // 4 Digit Output 
            }
            else
            {
                // A null argument also ends here, because TryParse returns false for null, so null
                // passes through unchanged.
                return sTmp;
            }
        }
    }
}
