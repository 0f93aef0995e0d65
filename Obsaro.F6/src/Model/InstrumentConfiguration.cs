/*
 * Describes which voltage and current sources occupy which of twelve terminal positions, how many
 * positions each source spans, and what ratings and ranges each source offers. A static table of
 * predefined layouts is built once when the type loads, and GetConfiguration and
 * GetSlaveConfiguration hand out clones of its entries. Positions form two banks, or four in slave
 * layouts. The editing calls (AddConfig, RemoveConfig, combining and the bank-size changes) shift
 * sources through AdjustSourceLocations in bank ordinal order, and SetupRangesAndRatings then
 * recomputes ratings from position, span and type. Capability properties and channel-naming
 * helpers read the same layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using Obsaro.IO;


namespace Obsaro.F6.Model
{
    /***************************************************************
     * SourceConfigCap
     * OverallConfigCap
     *
     ***************************************************************/

    ///<summary> Class InstrumentConfiguration 
    ///
    ///</summary>
    public class InstrumentConfiguration : LabelledBusinessBase
    {

        #region Private Members

        /// <summary>
        /// Number of terminal positions, 0 to 11. It sizes the per-pin caps array and the in-use
        /// table in BuildFromSources.
        /// </summary>
        private static int MAX_PINS = 12;
        /// <summary>
        /// Multipliers that SetupSource applies to a base range to build the selectable ranges. A
        /// normal single-pin source gets 1, 2 and 4 times the base, so a non-enhanced current base
        /// of 7.5 gives 7.5, 15 and 30.
        /// </summary>
        private static int[] s_aiNormalRanges = new int[3] { 1, 2, 4 };
        /// <summary>
        /// Used instead of the normal table when the source's pin is split, so the source offers
        /// only two ranges.
        /// </summary>
        private static int[] s_aiSplitRanges = new int[] { 1, 2 };
        /// <summary>
        /// Used for a source spanning two pins.
        /// </summary>
        private static int[] s_aiDoubleRanges = new int[] { 1, 2, 4, 8 };
        /// <summary>
        /// Used for a source spanning three pins, except in a 6300 layout, which uses the next
        /// table; that table has no 2 step.
        /// </summary>
        private static int[] s_aiTripleRanges = new int[] { 1, 2, 3, 6, 12 };
        private static int[] s_ai6300TripleRanges = new int[] { 1, 3, 6, 12 };

        /// <summary>
        /// Predefined layouts, built once by the static constructor. Their indices are fixed by the
        /// order of the tables in BuildPreDefinedSourceConfigurations, so the Default...Index
        /// properties depend on that order.
        /// </summary>
        private static List<InstrumentConfiguration> s_cConfigurations;

        /// <summary>
        /// Sources placed on pins, each with a channel ID, a start position and a span. List order
        /// matters for naming in RenameAllSources and the Next...SourceConfigName methods, but not
        /// for pin lookup, which searches by covered range.
        /// </summary>
        private List<SourceConfig> m_cSourceConfigurations = new List<SourceConfig>();

        /// <summary>
        /// One caps object per pin, created in the constructor and rewritten in place each time
        /// SourceConfigCaps is read.
        /// </summary>
        private SourceConfigCap[] m_aoSourceConfigCaps;
        /// <summary>
        /// A single reused object whose pin lists OverallConfigCap refills on every read.
        /// </summary>
        private OverallConfigCap m_oOverallConfigCap;
        /// <summary>
        /// Index of the predefined table row this layout came from. It stays -1 for layouts made by
        /// the constructor or BuildFromSources.
        /// </summary>
        private int m_ixStandardConfiguration = -1;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the shared template list itself, not a copy, so changing an entry here changes
        /// what later GetConfiguration calls clone.
        /// </summary>
        public static List<InstrumentConfiguration> AllConfigurations
        {
            get
            {
                return s_cConfigurations;
            }
        }

        /// <summary>
        /// Returns a clone of the template at Default6150ConfigurationIndex, so the caller can edit
        /// it freely.
        /// </summary>
        public static InstrumentConfiguration Default6150Configuration
        {
            get
            {
                return GetConfiguration(InstrumentConfiguration.Default6150ConfigurationIndex); 
            }
        }

        /// <summary>
        /// Row 4 of the table is the 3V3C layout.
        /// </summary>
        public static int Default6150ConfigurationIndex
        {
            get
            {
                return 4 ; // see BuildPreDefinedSourceConfigurations
            }
        }

        /// <summary>
        /// Row 1 of the table is the 4V4C_6150A layout.
        /// </summary>
        public static int Default6150AConfigurationIndex
        {
            get
            {
                return 1 ; // see BuildPreDefinedSourceConfigurations
            }
        }

        /// <summary>
        /// Row 6 of the table is the 3V6C layout.
        /// </summary>
        public static int Default6300ConfigurationIndex
        {
            get
            {
                return 6 ; // see BuildPreDefinedSourceConfigurations
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so AllConfigurations and GetConfiguration
        /// always find a built list.
        /// </summary>
        static InstrumentConfiguration()
        {
            BuildPreDefinedSourceConfigurations();
        }

        /// <summary>
        /// The getter returns null, so XmlSerializer writes no name attribute. A name read from XML
        /// is copied into Label.
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        public string ConfigurationName
        {
            get
            {
                return null; // serialize
            }
            set
            {
                this.Label = value; 
            }
        }

        /// <summary>
        /// Deprecated - serialized for backwards compatibility only
        /// </summary>
        [XmlAttribute(AttributeName = "instrument-type")]
        [DefaultValue(EInstrument.Undefined)]
        public EInstrument OBS_InstrumentType
        {
            // The getter always returns Undefined, which equals the DefaultValue, so XmlSerializer
            // never writes this attribute; it only has an effect when read.
            get
            {
                return EInstrument.Undefined;
            }
            set
            {
                // Each value is translated into the newer properties. For example, F6150A sets
                // both bank counts to 2, while F6150 leaves the constructor's 3 and 3 untouched.
                switch (value)
                {
                    case EInstrument.F6150A:
                        this.CountISources = this.CountViSources = 2; // all 2V2C
                        return; 
                    case EInstrument.F6150LL:
                        this.LowLevelOnly = true;
                        return;
                    case EInstrument.F6150SP:
                        this.CountISources = this.CountViSources = 1; // all 1V1C
                        return;
                    case EInstrument.F6300:
                        this.SlaveInstrumentClass = ESlaveClass.F6300; // default 3V6C=
                        return;
                    case EInstrument.F6150:
                        return;
                    case EInstrument.Undefined:
                        // Undefined clears both the instrument class and the slave class.
                        this.InstrumentClass = EInstrumentClass.Undefined ; 
                        this.SlaveInstrumentClass = ESlaveClass.Undefined;
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Deprecated - serialized for backwards compatibility only
        /// </summary>
        [XmlAttribute(AttributeName = "use-enhanced-ratings")]
        [DefaultValue(false)]
        public bool OBS_UseEnhancedRatings
        {
            get
            {
                return false; // serialize
            }
            set
            {
                // Reading true upgrades InstrumentClass to F6150e and reading false changes
                // nothing. The getter's false matches the DefaultValue, so the attribute is never
                // written.
                if (value == true)
                {
                    // we'll upgrade old here for you
                    this.InstrumentClass = EInstrumentClass.F6150e; 
                }
            }
        }

        /// <summary>
        /// The instrument as the older EInstrument names it, read back from the properties the
        /// obsolete instrument type sets.
        /// </summary>
        [XmlIgnore]
        public EInstrument InstrumentType
        {
            // The checks run in this order, so a 6300 slave class or a low-level layout wins over
            // the bank counts. For example, counts 2 and 2 with neither flag give F6150A, and
            // counts 3 and 3 give F6150.
            get
            {
                if (SlaveInstrumentClass == ESlaveClass.F6300)
                    return EInstrument.F6300;
                if (LowLevelOnly)
                    return EInstrument.F6150LL;
                if (CountISources == 1 && CountViSources == 1)
                    return EInstrument.F6150SP;
                if (CountISources == 2 && CountViSources == 2)
                    return EInstrument.F6150A;
                return EInstrument.F6150;
            }
        }

        [XmlAttribute(AttributeName = "instrument-class")]
        public EInstrumentClass InstrumentClass { get; set; }

        [XmlAttribute(AttributeName = "slave-instrument-class")]
        public ESlaveClass SlaveInstrumentClass { get; set; }

        /// <summary>
        /// This property 'CountViSources' has 2 NEW usages:
        /// For 6350
        /// 4 - use left bank as voltage only; SV follow I sources, SVs go in right bank
        /// 6 - full six voltage
        /// </summary>
        [XmlAttribute(AttributeName = "count-vi-sources")]
        public int CountViSources { get; set; }

        [XmlAttribute(AttributeName = "count-i-sources")]
        public int CountISources { get; set; }

        [XmlIgnore]
        public int CountViMinRequired { get; set; }

        [XmlIgnore]
        public int CountIMinRequired { get; set; }

        [XmlIgnore]
        public bool AllowEnhancedRatings
        {
            get
            {
                // False for the plain F6150 class and for the exact F6300 and F6350 slave classes.
                // Any other combination, including the e variants of the slave classes, lets
                // SetupSource raise ratings and current bases.
                return InstrumentClass != EInstrumentClass.F6150 && !IsSlaveStandard;
            }
        }

        [XmlIgnore]
        private int LeftBankSize
        {
            get
            {
                // Size of the convertible bank; a low-level-only layout always counts as 3
                // whatever CountViSources holds. BankSize, the ordinal mappings and
                // OverallConfigCap, which scans twice this many ordinals, all read it.
                return this.LowLevelOnly ? 3 : this.CountViSources;
            }
        }

        [XmlIgnore]
        private int RightBankSize
        {
            get
            {
                // Size of the non-convertible bank, with the same low-level rule of 3. Every slave
                // bank also reports this size, because no slave pin counts as convertible.
                return this.LowLevelOnly ? 3 : this.CountISources; ;
            }
        }

        /// <summary>
        /// Enhanced display name; only rows of the predefined table set it.
        /// </summary>
        [XmlIgnore]
        public string LabelEnh { get; private set; }


        [XmlAttribute(AttributeName = "low-level-only")]
        [DefaultValue(false)]
        public bool LowLevelOnly { get; set; }

        /// <summary>
        /// The setter swaps the whole list, as Clone does for its copy. Code still holding the
        /// previous list will not see the new one.
        /// </summary>
        [XmlElement("source-configuration", typeof(SourceConfig))]
        public List<SourceConfig> SourceConfigurations
        {
            get
            {
                return this.m_cSourceConfigurations;
            }
            set
            {
                this.m_cSourceConfigurations = value;
            }
        }

        [XmlAttribute(AttributeName = "standard-configuration-index")]
        public int StandardConfigurationIndex
        {
            get
            {
                return this.m_ixStandardConfiguration;
            }
            set
            {
                this.m_ixStandardConfiguration = value;
            }
        }

        [XmlIgnore]
        public TestPlanBase ParentTestPlan
        {
            get
            {
                // The parent is kept in the base class's _Parent field. The cast throws if a
                // parent of another type was stored there.
                return (TestPlanBase)this._Parent;
            }
            set
            {
                this._Parent = value;
            }
        }

        [XmlIgnore]
        public int CurrentSourceCount
        {
            get
            {
                // Everything that is not a voltage counts as a current, including sources of
                // undefined type. For example, 3V6C has nine entries with three voltages, so this
                // returns 6.
                return this.SourceConfigurations.Count - this.VoltageSourceCount;
            }
        }

        [XmlIgnore]
        public int VoltageSourceCount 
        { 
            get 
            { 
                // Counted afresh on every read by walking the list. IsSplit, GetSourceMask and
                // SourceConfigCaps call it per pin.
                int i = 0 ;
                foreach (SourceConfig oConfig in this.SourceConfigurations)
                {
                    if (oConfig.SourceType == ESource.Voltage)
                        i++ ;
                } 
                return i ;
            } 
        }

        [XmlIgnore]
        public SourceConfigCap[] SourceConfigCaps
        {
            get
            {
                // Make sure we have tables that represent pins and their caps
                for (int i = 0; i < MAX_PINS; i++)
                {
                    // The same caps objects are overwritten on each read, so an array returned
                    // earlier changes the next time anyone reads this property.
                    SourceConfigCap oCap = this.m_aoSourceConfigCaps[i];

                    bool bAdd = this.CanAdd(i);
                    bool bIsConvertible = this.IsConvertibleBank(i);

                    oCap.CanUse = this.CanUse(i);

                    // Slave layouts are fixed. Pins 0 to 2 take voltages only, and pins 6 to 8 do
                    // too when six voltages are configured. Every other pin takes currents only,
                    // and no pin can be removed, grown, merged or uncombined.
                    if (this.IsSlave)
                    {
                        bool bIsVoltageOnly = (i < 3);
                        if (VoltageSourceCount == 6 && i >= 6 && i < 9)
                            bIsVoltageOnly = true ;
                        oCap.CanBeVoltage = bIsVoltageOnly; 
                        oCap.CanBeCurrent = !bIsVoltageOnly;
                        oCap.CanRemove = false;
                        oCap.CanGrow = false;
                        oCap.CanGrow2 = false;
                        oCap.CanMerge = false;
                        oCap.CanMerge2 = false;
                        oCap.CanUncombine = false;
                    }
                    else
                    {
                        // In non-slave layouts any pin takes a current, but only convertible pins
                        // (0 to 2 and 6 to 8) take a voltage. The structural flags come from the
                        // layout helpers further down.
                        oCap.CanBeVoltage = bIsConvertible;
                        oCap.CanBeCurrent = true;
                        oCap.CanRemove = this.IsInUse(i);
                        oCap.CanGrow = this.IsGrowable(i);
                        oCap.CanGrow2 = this.IsGrow2able(i);
                        oCap.CanMerge = this.IsMergeable(i);
                        oCap.CanMerge2 = this.IsMerge2able(i);
                        oCap.CanUncombine = this.IsCombined(i);
                    }
                    // Adding needs both a slot that CanAdd accepts and a pin that accepts that
                    // source type. For example, pin 3 in a slave layout never offers
                    // CanAddVoltage.
                    oCap.CanAddCurrent = bAdd && oCap.CanBeCurrent;
                    oCap.CanAddVoltage = bAdd && oCap.CanBeVoltage;
                }


                return this.m_aoSourceConfigCaps;
            }
        }

        [XmlIgnore]
        public OverallConfigCap OverallConfigCap
        {
            get
            {
                // Usable insertion pins are collected separately by whether they can hold a
                // voltage.
                ArrayList cConvertibleOpenSlots = new ArrayList();
                ArrayList cNonConvertibleOpenSlots = new ArrayList();

                // Non-slave layouts have two banks, starting at positions 0 and 3. Slave layouts
                // have four banks of three pins, starting at 0, 3, 6 and 9.
                int NUM_BANKS = this.IsSlave ? 4 : 2;
                for (int iBank = 0; iBank < NUM_BANKS; iBank++)
                {
                    // A non-slave bank is walked over twice its size in ordinals: the front row,
                    // then the back row. For example, a left bank of size 2 gives ordinals 0 to 3,
                    // which map to positions 0, 1, 7 and 6.
                    int BANK_SIZE = this.IsSlave ? 3 : ((0 == iBank) ? (LeftBankSize * 2) : (RightBankSize * 2)); 
                    for (int iInBank = 0; iInBank < BANK_SIZE; iInBank++)
                    {
                        int iPosition = this.OrdinalToPosition(iInBank, iBank * 3);
                        // A pin qualifies if it is the bank's next free slot. It also qualifies if
                        // a single-pin source starts there and that source comes before the free
                        // slot in ordinal order; AddConfig there would push the later sources
                        // along.
                        if (this.CanUse(iPosition) && this.CanAdd(iPosition))
                        {
                            if (this.IsConvertibleBank(iPosition))
                                cConvertibleOpenSlots.Add(iPosition);
                            else
                                cNonConvertibleOpenSlots.Add(iPosition);
                        }
                    }
                }

                // Converted to int[] through the non-generic ArrayList. Both arrays list pins bank
                // by bank, in ordinal order within each bank.
                this.m_oOverallConfigCap.AvailableConvertiblePins =
                    (int[])cConvertibleOpenSlots.ToArray(typeof(int));
                this.m_oOverallConfigCap.AvailableNonConvertiblePins =
                    (int[])cNonConvertibleOpenSlots.ToArray(typeof(int));

                return this.m_oOverallConfigCap;
            }
        }
        
        #endregion

        #region Construction, cloning, construction from sources

        /// <summary>
        /// create all instrument configs, make the 'default' default
        /// this is done once when class loaded, but external references can hold onto this list
        /// clients get a copy in order to make changes
        /// </summary>
        public static void BuildPreDefinedSourceConfigurations()
        {
            // the UI strings
            string[] asNames = new string[21] 
            {
                SR.PredefinedConfig_4V4C,
                SR.PredefinedConfig_4V4C_6150A,  
                SR.PredefinedConfig_4V2C_6150A,  
                SR.PredefinedConfig_4V1C_6150A,   
                SR.PredefinedConfig_3V3C,  

                SR.PredefinedConfig_3V1C,         
                SR.PredefinedConfig_3V6C,  
                SR.PredefinedConfig_3V,  
                SR.PredefinedConfig_3V3C_6300,   
                SR.PredefinedConfig_3V9C_6300, 

                SR.PredefinedConfig_6V6C_6300,
                SR.PredefinedConfig_6V6C_6350,
                SR.PredefinedConfig_6V6C,
                SR.PredefinedConfig_6V1C,
                SR.PredefinedConfig_6C, 

                SR.PredefinedConfig_6V,
                SR.PredefinedConfig_6C_LR,
                SR.PredefinedConfig_2V2C,
                SR.PredefinedConfig_2V1C,
                SR.PredefinedConfig_1V2C,

                SR.PredefinedConfig_Auto 
            } ;

            // Aligned by index with asNames: entry i is the enhanced label of layout i.
            string[] asEnhancedNames = new string[21]
            {                
                SR.PredefinedConfig_4V4C_ENH,
                SR.PredefinedConfig_4V4C_6150A_ENH,
                SR.PredefinedConfig_4V2C_6150A_ENH,
                SR.PredefinedConfig_4V1C_6150A_ENH,
                SR.PredefinedConfig_3V3C_ENH,

                SR.PredefinedConfig_3V1C_ENH,
                "3 Voltages and 6 Currents",  
                "3 Voltages",   
                SR.PredefinedConfig_3V3C_6300_ENH,
                SR.PredefinedConfig_3V9C_6300_ENH,

                SR.PredefinedConfig_6V6C_6300_ENH,
                SR.PredefinedConfig_6V6C_6350_ENH,
                SR.PredefinedConfig_6V6C_ENH,
                SR.PredefinedConfig_6V1C_ENH,
                SR.PredefinedConfig_6C_ENH,

                SR.PredefinedConfig_6V_ENH,
                SR.PredefinedConfig_6C_LR_ENH,
                SR.PredefinedConfig_2V2C_ENH,
                SR.PredefinedConfig_2V1C_ENH,
                SR.PredefinedConfig_1V2C_ENH,

                SR.PredefinedConfig_Auto_ENH
            } ;

            // Slave class per layout, using the same index. Entries 8 to 10 are F6300, entry 11 is
            // F6350, and the rest are None.
            ESlaveClass[] aeSlave = new ESlaveClass[21] 
            {  
                ESlaveClass.None, ESlaveClass.None, ESlaveClass.None, ESlaveClass.None,  ESlaveClass.None, 
                ESlaveClass.None, 
                ESlaveClass.None, ESlaveClass.None,  
                ESlaveClass.F6300, ESlaveClass.F6300, ESlaveClass.F6300, ESlaveClass.F6350,
                ESlaveClass.None, ESlaveClass.None, ESlaveClass.None, ESlaveClass.None, ESlaveClass.None,
                ESlaveClass.None, ESlaveClass.None, ESlaveClass.None, ESlaveClass.None
            } ;

            // Minimum voltage-bank size each layout needs; TestCompatibility compares it with
            // CountViSources. For example, 6C at index 14 needs 0.
            int[] aiMinVSources = new int[21] 
            {  
                3, 2, 2, 2, 3, 
                3, 3, 3, 3, 3, 3, 3, 3, 3, 0, 3, 3, 2, 2, 3, 3     
            } ;

            // Minimum current-bank size each layout needs. The 3V, 6V, 6C_LR and 1V2C layouts need
            // 0.
            int[] aiMinISources = new int[21] 
            {  
                3, 2, 2, 2, 3, 
                3, 3, 0, 3, 3, 3, 3, 3, 3, 3, 0, 0, 2, 2, 0, 3     
            } ;

            // these indicate the order for each phase
            object[][][]  aaSources = new object[][][]
            {
                // "4V4C" 
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},
                    new object[] { "V", "N", 8,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},
                    new object[] { "I", "N", 11,1},
                },
                // "4V4C_6150A"               
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 7,1},
                    new object[] { "V", "N", 6,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "N", 10,1},
                    new object[] { "I", "3", 9,1},
                },               
                // "4V2C_6150A" 
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 7,1},
                    new object[] { "V", "N", 6,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                },               
                // "4V1C_6150A"            
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 7,1},
                    new object[] { "V", "N", 6,1},

                    new object[] { "I", "1", 3,2},
                },                
                // "3V3C" 
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},
                },
                // "3V1C"
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "I", "1", 3,3},
                },
                // "3V6C"
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                   new object[] { "V", "C", 2,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},
                    new object[] { "I", "4", 9,1},
                    new object[] { "I", "5", 10,1},
                    new object[] { "I", "6", 11,1},
                },
                // "3V"
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1}
                },
                // "3V3C_6300"
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "I", "1", 3,3},
                    new object[] { "I", "2", 6,3},
                    new object[] { "I", "3", 9,3},
                },
                // "3V9C_6300"
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},
                    new object[] { "I", "4", 6,1},
                    new object[] { "I", "5", 7,1},
                    new object[] { "I", "6", 8,1},
                    new object[] { "I", "7", 9,1},
                    new object[] { "I", "8", 10,1},
                    new object[] { "I", "9", 11,1},
                },
                // "6V6C_6300"  
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "V", "R", 6,1},
                    new object[] { "V", "S", 7,1},
                    new object[] { "V", "T", 8,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},

                    new object[] { "I", "4", 9,1},
                    new object[] { "I", "5", 10,1},
                    new object[] { "I", "6", 11,1}
                },
                // "6V6C_6350" Enhanced  
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "V", "R", 6,1},
                    new object[] { "V", "S", 7,1},
                    new object[] { "V", "T", 8,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},

                    new object[] { "I", "4", 9,1},
                    new object[] { "I", "5", 10,1},
                    new object[] { "I", "6", 11,1}
                },
                // "6V6C"  
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "V", "R", 6,1},
                    new object[] { "V", "S", 7,1},
                    new object[] { "V", "T", 8,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},

                    new object[] { "I", "4", 9,1},
                    new object[] { "I", "5", 10,1},
                    new object[] { "I", "6", 11,1}
                },
                // "6V1C"  ENHANCED
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},
                    new object[] { "V", "C", 2,1},

                    new object[] { "V", "R", 6,1},
                    new object[] { "V", "S", 7,1},
                    new object[] { "V", "T", 8,1},

                    new object[] { "I", "1", 3,3}
               },
                // "6C"   
                new object[][] { 
                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1},
                    new object[] { "I", "3", 5,1},
                    new object[] { "I", "4", 9,1},
                    new object[] { "I", "5", 10,1},
                    new object[] { "I", "6", 11,1}
                },
                // "6V"   
                new object[][] {
                    new object[] { "V", "1", 0,1},
                    new object[] { "V", "2", 1,1},
                    new object[] { "V", "3", 2,1},

                    new object[] { "V", "4", 6,1},
                    new object[] { "V", "5", 7,1},
                    new object[] { "V", "6", 8,1}
                },
                // "6C_LR"   
                new object[][] {
                    new object[] { "I", "1", 0,1},
                    new object[] { "I", "2", 1,1},
                    new object[] { "I", "3", 2,1},

                    new object[] { "I", "4", 6,1},
                    new object[] { "I", "5", 7,1},
                    new object[] { "I", "6", 8,1}
                },
                // "2V2C"   
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},

                    new object[] { "I", "1", 3,1},
                    new object[] { "I", "2", 4,1}
                },
                // "2V1C"  
                new object[][] {
                    new object[] { "V", "A", 0,1},
                    new object[] { "V", "B", 1,1},

                    new object[] { "I", "1", 3,2}
                },
                // "1V2C"  
                new object[][] {
                    new object[] { "I", "1", 0,1},
                    new object[] { "I", "2", 1,1},

                    new object[] { "V", "A", 2,1}
                },
                // "Auto"  
                new object[][] {}
            } ;

            // Build up the config's
            s_cConfigurations = new List<InstrumentConfiguration>();
            // One layout is built per name. asNames, asEnhancedNames, aeSlave, both minimum tables
            // and aaSources are all read with the same index, so they must keep the same length
            // and order.
            for (int ixConfig = 0; ixConfig < asNames.Length; ixConfig++)
            {
                InstrumentConfiguration oConfig = new InstrumentConfiguration();
                oConfig.Label = asNames[ixConfig];
                oConfig.LabelEnh = asEnhancedNames[ixConfig]; 
                oConfig.SlaveInstrumentClass = aeSlave[ixConfig];

                oConfig.CountViMinRequired = aiMinVSources[ixConfig];
                oConfig.CountIMinRequired = aiMinISources[ixConfig];

                // Both bank counts start at the larger minimum. For example, 3V needs 3 and 0,
                // so both counts are 3.
                int iMaxChannels = Math.Max(oConfig.CountViMinRequired, oConfig.CountIMinRequired);
                oConfig.CountViSources = oConfig.CountISources = iMaxChannels;

                // INSTR_CLASS: using old default of F6150
                oConfig.InstrumentClass = EInstrumentClass.F6150 ; 

                // Records which row this layout is, so a layout can be traced back to its table
                // entry.
                oConfig.StandardConfigurationIndex = ixConfig;
                // Each row is { type letter, suffix, position, span }. For example, { "I", "1", 3,
                // 3 } becomes channel I1, starting at pin 3 and covering pins 3, 4 and 5. Auto has
                // no rows, so its source list stays empty.
                object[][] aaSourceConfig = aaSources[ixConfig];
                for (int ixSrc = 0; ixSrc < aaSourceConfig.Length; ixSrc++)
                {
                    SourceConfig oSrc = new SourceConfig() ;

                    object[] aSourceConfig = aaSourceConfig[ixSrc];
                    oSrc.ChannelID = string.Format("{0}{1}",aSourceConfig[0], aSourceConfig[1]);
                    oSrc.TerminalPosition  = (int)aSourceConfig[2]; 

                    oSrc.TerminalSpan = (int)aSourceConfig[3]; // see BuildFromSources 

                    oConfig.m_cSourceConfigurations.Add(oSrc);
                }
                // end pin config

                oConfig.SetupRangesAndRatings(null);

                // The ratings were computed by the call above with no test, so every predefined
                // source is rated as AC.
                s_cConfigurations.Add(oConfig);
            }
        }


        /// <summary>
        /// Each instance gets its own twelve caps objects and its own overall caps object. The
        /// defaults (F6150, no slave class, 3 and 3 sources, 3 and 3 minimums) apply to layouts
        /// created outside the table, such as those XmlSerializer creates before it reads the
        /// attributes.
        /// </summary>
        public InstrumentConfiguration()
            : base ()
        {
            this.m_aoSourceConfigCaps = new SourceConfigCap[MAX_PINS];
            for (int i = 0; i < MAX_PINS; i++)
            {
                this.m_aoSourceConfigCaps[i] = new SourceConfigCap();
            }
            this.m_oOverallConfigCap = new OverallConfigCap();

            // default to 6150; this really only matters for TestModule XML GUI Serialization (created by a user)
            this.InstrumentClass = EInstrumentClass.F6150 ; 
            this.SlaveInstrumentClass = ESlaveClass.None; 
            this.CountISources = this.CountViMinRequired = 3;
            this.CountViSources = this.CountIMinRequired = 3; 
        }

        /// <summary>
        /// Returns a clone of a template. An index outside 0 to 20 throws from the list indexer.
        /// </summary>
        public static InstrumentConfiguration GetConfiguration(int ixConfig)
        {
            return (InstrumentConfiguration)s_cConfigurations[ixConfig].Clone();
        }

        /// <summary>
        /// Make a deep copy of this object
        /// </summary>
        /// <returns></returns>
        public override Object Clone()
        {
            // base.Clone makes the copy. The copy then gets a new list filled with each entry's
            // Clone, so the two objects do not share one list.
            InstrumentConfiguration oClone = (InstrumentConfiguration)base.Clone();
            oClone.SourceConfigurations = new List<SourceConfig>() ;
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                oClone.SourceConfigurations.Add((SourceConfig)oSrcConfig.Clone());
            }

            return oClone;
        }

        /// <summary>
        /// Builds a layout from existing sources. Voltages go to their bank positions first, then
        /// currents fill pins in a fixed order, skipping pins already taken. cSpans gives the span
        /// per channel ID. Sources that end up with no Config are removed from cSources.
        /// </summary>
        public static InstrumentConfiguration BuildFromSources(
            FormulaOwnerCollection<Source> cSources, int iBankSize,
            bool bIsSlave, 
            Hashtable cSpans /* channelID:int = span */ )
        {
            // The constructor defaults apply here (F6150, no slave class, 3 and 3 sources), and
            // StandardConfigurationIndex stays -1.
            InstrumentConfiguration oConfig = new InstrumentConfiguration();
            oConfig.Label = SR.Imported;


            // Pin orders for a bank size of 3. Voltages fill the left bank's front row, then its
            // back row (ordinals 0 to 5). Currents fill the right bank the same way and then fall
            // back to the left bank.
            int[] aiVSourceOrder = new int[] { 0, 1, 2, 8, 7, 6 };
            int[] aiCSourceOrder = new int[] { 3, 4, 5, 11, 10, 9, 0, 1, 2, 8, 7, 6 };

            // Orders for a bank size of 2. The back rows use only pins 7 and 6, or 10 and 9,
            // matching OrdinalToPosition for size 2.
            int[] aiVSourceOrder2 = new [] { 0, 1, 7, 6 };
            int[] aiCSourceOrder2 = new[] { 3, 4, 10, 9, 0, 1, 7, 6 };

            // Orders for a bank size of 1: one pin per row, which is 0 and 6 on the left and 3 and
            // 9 on the right.
            int[] aiVSourceOrder1 = new[] { 0, 6 };
            int[] aiCSourceOrder1 = new[] { 3, 9, 0, 6 };

            // Slave orders. With a bank size of 3, voltages go on pins 0 to 2 and currents on 3 to
            // 11. Otherwise voltages go on 0 to 2 and 6 to 8, and currents on 3 to 5 and 9 to 11.
            int[] aiVSourceOrderLL = new[] { 0, 1, 2 };
            int[] aiCSourceOrderLL = new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11 };

            int[] aiVSourceOrderLL2 = new[] { 0, 1, 2, 6, 7, 8};
            int[] aiCSourceOrderLL2 = new[] { 3, 4, 5, 9, 10, 11 };

            // Reorder tables for ProcessSources. A non-negative entry takes that source of the
            // group, and a negative one counts back from the group's end. For example, six
            // voltages are placed in the order 0, 1, 2, 5, 4, 3.
            int [] aiVSourceOrderSlave = new int[] { 0, 1, 2, -1, -2, -3 };
            int[] aiVSourceOrderSlave2 = new int[] { 0, 1, -1, -2 };
            int[] aiVSourceOrderSlave1 = new int[] { 0, -1 };

            // A single zero entry, which keeps the sources in their given order.
            int[] aiVSourceOrderNull = new int[1];


            int[] aiSourceOrder;
            int[] aiIndex;
            int[] aiIndexStep;
            // aiIndexStep is what ProcessSources receives as its reorder table (aiSourceOrder).
            // aiSourceOrder and aiIndex here are what it receives as its pin tables (aiIndex).
            if (bIsSlave)
            {
                aiSourceOrder = (iBankSize == 3) ? aiVSourceOrderLL : aiVSourceOrderLL2;
                aiIndex = (iBankSize == 3) ? aiCSourceOrderLL : aiCSourceOrderLL2;
                aiIndexStep = aiVSourceOrderNull;
            }
            else
            {
                // Any non-slave bank size other than 1 or 2, including 0, uses the three-pin
                // tables.
                if (1 == iBankSize)
                {
                    aiSourceOrder = aiVSourceOrder1;
                    aiIndex = aiCSourceOrder1;
                    aiIndexStep = aiVSourceOrderSlave1;
                }
                else if (2 == iBankSize)
                {
                    aiSourceOrder = aiVSourceOrder2;
                    aiIndex = aiCSourceOrder2;
                    aiIndexStep = aiVSourceOrderSlave2;
                }
                else
                {
                    aiSourceOrder = aiVSourceOrder;
                    aiIndex = aiCSourceOrder;
                    aiIndexStep = aiVSourceOrderSlave;
                }
            }


            // Shared by both ProcessSources calls, so pins marked by voltages are skipped when
            // currents are placed.
            bool[] abInUse = new bool[MAX_PINS];

            // sources need to be spatially located in particular order. Voltages first, then Currents
            List<Source> cVoltages = new List<Source>();             
            List<Source> cCurrents = new List<Source>();
            // The split keeps the incoming order, and the reorder tables then act on that order.
            foreach (Source oSource in cSources)
            {
                if (oSource.IsVoltageSource)
				{
                    cVoltages.Add(oSource);
				}
                else
				{
                    cCurrents.Add(oSource);
				}
            }
            // the very first 'Voltage'.Config.TerminalPosition = can be [0..2] -OR - (using SlaveInstrClass) [6..8]
            ProcessSources(cVoltages, true, aiIndexStep, aiSourceOrder, abInUse, cSpans, oConfig);
            // Current.Config.TerminalPosition = the seq of pin labels
            ProcessSources(cCurrents, false, aiIndexStep, aiIndex, abInUse, cSpans, oConfig);

            // Sources affiliated with SourceConfigs (to record these had good Config's!)
            for (int ixSource = cSources.Count - 1; ixSource > 0; ixSource--)
            {
                // Walks from the end so that RemoveAt does not shift entries not yet visited.
                Source oSource = cSources[ixSource];
                if (oSource.Config == null)
                {
                    cSources.RemoveAt(ixSource);
                }
            }

            return oConfig ;
        }

        /// <summary>
        /// Gives each source a new SourceConfig. Unless the config's type is undefined, it also
        /// gets a pin and span and is added to oConfig. Sources are taken in groups of
        /// aiSourceOrder.Length and reordered by that table, and pins come from aiIndex in
        /// sequence.
        /// </summary>
        private static void ProcessSources(List<Source> cSources, bool bIsVoltage, int[] aiSourceOrder, int[] aiIndex, bool[] abInUse, Hashtable cSpans/* channelID:int = span*/, InstrumentConfiguration oConfig)
        {
            int ixOrder = 0;
            for (int ixSource = 0; ixSource < cSources.Count; ixSource++)
            {
                int iSources = aiSourceOrder.Length; // always UP to 6 
                int iOuter = ixSource / iSources; // loop iterator 
                int iInner = ixSource % iSources; // source index iterator -> change the source in this position 

                // sz of 'this' (vs or cs) base order array
                int iRec = cSources.Count - iOuter * iSources;
                // The last, shorter group uses the number of sources actually left. For example, 5
                // voltages with a 6-entry table form one group with iRec 5, so -1 picks source 4
                // and -2 picks source 3.
                if (iRec > iSources)
                {
                    iRec = iSources;
                }
               
                int iWhichSource = aiSourceOrder[iInner];
                if (iWhichSource < 0)
                {
                    iWhichSource += iRec; // array reverse -2 + 3 = 1,  -1 + 2 = 1
                }
                iWhichSource += iOuter * iSources;
                Source oSource = cSources[iWhichSource];

                SourceConfig oSrcConfig = new SourceConfig() ;
                oSrcConfig.ChannelID = oSource.ChannelID;
                // The source gets its Config even if the type check below keeps that config out of
                // the layout, so BuildFromSources does not remove the source afterwards.
                oSource.Config = oSrcConfig;

                if (oSrcConfig.SourceType != ESource.Undefined)
                {
                    int iIndex = -1;

                    // Find the next available index using array aiIndex
                    if (bIsVoltage)
                    {
                        // Voltages take the next table entry without checking whether it is in
                        // use, because they are placed before any current. Once the table runs
                        // out, the index stays -1.
                        if (ixOrder < aiIndex.Length)
                            iIndex = aiIndex[ixOrder++];
                    }
                    else
                    {
                        // we can take any index that is not used yet 
                        do
                        {
                            // Currents skip entries already marked in use. The loop ends on a free
                            // pin, or on -1 when the table is exhausted.
                            iIndex = -1;
                            if (ixOrder < aiIndex.Length)
                                iIndex = aiIndex[ixOrder++];
                        }
                        while (iIndex >= 0 && abInUse[iIndex]);
                    }

                    // Assign the pin number..G123456789 .. postion
                    oSrcConfig.TerminalPosition = iIndex;

                    // The span is looked up by channel ID. A null table, or a channel absent from
                    // it, means one pin.
                    int iMax = 1;
                    if (cSpans != null && cSpans.ContainsKey(oSrcConfig.ChannelID))
                    {
                        iMax = (int)cSpans[oSrcConfig.ChannelID];
                    }
                    // After the span is recorded, each pin it covers is marked used. For example,
                    // a current spanning 3 from pin 3 blocks pins 3, 4 and 5 for later currents.
                    oSrcConfig.TerminalSpan = iMax;

                    // Mark this preset pin to USED
                    while (iMax-- != 0)
                    {
                        // now we're using all the slots for this position
                        abInUse[iIndex++] = true;
                    }

                    oConfig.SourceConfigurations.Add(oSrcConfig);
                }

            }
        }

        /// <summary>
        /// Returns number of times that sChannelID can be found in asSources
        /// </summary>
        private static int FindSpan(string sChannelID, string[] asSources)
        {
            // A null list counts as a span of 1, while a channel absent from a non-null list gives
            // 0.
            if (null == asSources)
            {
                return 1;
            }

            int iSpan = 0;
            foreach (string sChid in asSources)
            {
                if (sChid == sChannelID)
                {
                    iSpan++;
                }
            }

            return iSpan;
        }


        #endregion
       
        #region Finding and updating SourceConfig values

        /// <summary>
        /// Recalcs the rated output values for each source config in the current PIN/SOURC configurations
        /// </summary>
        /// <param name="TestBase oTest"></param>
        public void SetupRangesAndRatings(TestBase oTest)
        {            
            // Whether a source is DC is looked up per config from the test's source with the same
            // channel. With no test, no sources or no match, the source is rated as AC.
            foreach(SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                // Get info that lets us know whether this source is DC type
                bool bIsDC = false;
                if (oTest != null && oTest.Sources != null)
                {
                    Source oSrc = oTest.FindSourceByChannelID(oSrcConfig.ChannelID);
                    if (oSrc != null)
                        bIsDC = oSrc.IsDCSource;
                }

                this.SetupSource(oSrcConfig, bIsDC);
            }                       
        }

        /// <summary>
        /// Returns the first config whose channel ID matches exactly, or null if none does.
        /// </summary>
        public SourceConfig FindConfigByChannelId(string sChannelID)
        {
            // Find which config has this channel 
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                if (oSrcConfig.ChannelID == sChannelID)
                {
                    return oSrcConfig;
                }
            }
            return null;

        }
        public SourceConfig FindSourceConfig(string sChannelID)
        {
            // NOTE: this method name was way too similar to the method below (but diff sig). 
            // Not a great idea, but the safest thing to do is just wrap this method call
            // WARNING: IOBox.cs uses this version
            if (sChannelID == null)
            {
                return null;
            }

            return this.FindConfigByChannelId(sChannelID);
        }

        public SourceConfig FindSourceConfigAtTerminalPosition(int iPosition)
        {   // aka see 'int FindConfig(int iPosition)'
            // Test positions in the span region, too
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                // A config covers the raw positions from its start up to start plus span minus
                // one; for example, start 3 with span 2 covers 3 and 4. The first covering config
                // in list order wins.
                if (iPosition >= oSrcConfig.TerminalPosition && iPosition < oSrcConfig.TerminalPosition + oSrcConfig.TerminalSpan)
                    return oSrcConfig;
            }
            return null;
        }

        /// <summary>
        /// Shrinks the covering config one pin at a time, and each step pulls the bank's later
        /// sources back one ordinal. For example, I1 on pin 3 with span 3 and a maximum of 2
        /// becomes span 2, and sources at ordinal 2 or above move back by one.
        /// </summary>
        private void ReduceTerminalSpan(int iPosition, int iMaxSpan)
        {
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(iPosition);
            if (oSrcConfig == null)
                return;

            while (oSrcConfig.TerminalSpan > iMaxSpan)
            {
                oSrcConfig.TerminalSpan--;
                this.AdjustSourceLocations(oSrcConfig.TerminalPosition + oSrcConfig.TerminalSpan, -1);
            }
        }

        /// <summary>
        /// Moves the covering config to start at iNewPosition without shifting any other source.
        /// Nothing happens if no config covers the old pin.
        /// </summary>
        private void AdjustSourcePin(int iOldPosition, int iNewPosition)
        {
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(iOldPosition);
            if (oSrcConfig == null)
                return;
            oSrcConfig.TerminalPosition = iNewPosition;
        }

        /// <summary>
        /// Exchanges the start positions of two configs, and does nothing unless both pins are
        /// covered.
        /// </summary>
        private void SwapSourcePin(int iOldPosition, int iNewPosition)
        {
            SourceConfig oSrcOld = this.FindSourceConfigAtTerminalPosition(iOldPosition);
            SourceConfig oSrcNew = this.FindSourceConfigAtTerminalPosition(iNewPosition);
            if (oSrcOld == null || oSrcNew == null)
                return;

            oSrcOld.TerminalPosition = iNewPosition;
            oSrcNew.TerminalPosition = iOldPosition;
        }

        public void RemoveConfig(SourceConfig oCfg)
        {   // this is called by 'SourceManager class'
            // Removal comes first so that the removed config is not shifted itself; every later
            // source in its bank then moves back by its span. For example, removing VB at 1 from
            // VA, VB and VC on pins 0, 1 and 2 moves VC to 1.
            this.SourceConfigurations.Remove(oCfg);
            this.AdjustSourceLocations(oCfg.TerminalPosition, -oCfg.TerminalSpan);
        }

        /// <summary>
        /// Later sources in the bank move one ordinal forward before the span grows into the freed
        /// pin. For example, I1, I2 and I3 on pins 3, 4 and 5 in a size-3 bank become I1 on 3 to 4,
        /// I2 on 5 and I3 on 11.
        /// </summary>
        public void CombineSourceAtPin(int ixPin)
        {
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(ixPin);
            this.AdjustSourceLocations(oSrcConfig.TerminalPosition + oSrcConfig.TerminalSpan, 1);
            oSrcConfig.TerminalSpan++;
        }

        /// <summary>
        /// The reverse of CombineSourceAtPin: the span shrinks first, then sources from the freed
        /// pin onward move back one ordinal. For example, I1 on 3 to 4 with I2 on 5 becomes I1 on 3
        /// and I2 on 4.
        /// </summary>
        public void UncombineSourceAtPin(int ixPin)
        {
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(ixPin);
            oSrcConfig.TerminalSpan--;
            this.AdjustSourceLocations(oSrcConfig.TerminalPosition + oSrcConfig.TerminalSpan, -1);
        }

        public SourceConfig AddConfig(int ixPin, string sChannelID)
        {
            SourceConfig oSrc = new SourceConfig();
            oSrc.TerminalPosition = ixPin; 
            oSrc.TerminalSpan = 1; 
            oSrc.ChannelID = sChannelID;

            // The shift happens before the new config is added, so existing sources at ixPin and
            // after move forward one ordinal while the new one keeps ixPin. For example, adding at
            // 1 with VA, VB and VC on 0, 1 and 2 moves VB to 2 and VC to 8.
            this.AdjustSourceLocations(ixPin, 1);

            this.SourceConfigurations.Add(oSrc);

            return oSrc;
        }

        /// <summary>
        /// Sets the left bank to icLeftBanks, then the right bank to icRightBanks, and then
        /// recomputes ratings; any value other than 1, 2 or 3 empties the bank. If the right-bank
        /// step is refused, the left-bank step has already been applied and ratings are not
        /// recomputed.
        /// </summary>
        public bool ChangeConfiguration(TestBase oTest, Control TopLevelControl,
            int icLeftBanks, int icRightBanks,
            bool bLowLevelOnly, bool bIsSlave,  
            bool bAllowRemovals)
        {
            bool bBool;
            if (icLeftBanks == 3)
            {
                bBool = ChangeTo3Banks(oTest, TopLevelControl, true, bIsSlave, bLowLevelOnly, bAllowRemovals);
            }
            else if (icLeftBanks == 2)
            {
                bBool = ChangeTo2Banks(oTest, TopLevelControl, true, bAllowRemovals);
            }
            else if (icLeftBanks == 1)
            {
                bBool = ChangeTo1Bank(oTest, TopLevelControl, true, bAllowRemovals);
            }
            else
            {
                bBool = ChangeTo0Banks(oTest, TopLevelControl, true, bAllowRemovals);
            }
            if (!bBool)
            {
                return false;
            }

            if (icRightBanks == 3)
            {
                bBool = ChangeTo3Banks(oTest, TopLevelControl, false, bIsSlave, bLowLevelOnly, bAllowRemovals);
            }
            else if (icRightBanks == 2)
            {
                bBool = ChangeTo2Banks(oTest, TopLevelControl, false, bAllowRemovals);
            }
            else if (icRightBanks == 1)
            {
                bBool = ChangeTo1Bank(oTest, TopLevelControl, false, bAllowRemovals);
            }
            else
            {
                bBool = ChangeTo0Banks(oTest, TopLevelControl, false, bAllowRemovals);
            }
            if (!bBool)
            {
                return false;
            }

            this.SetupRangesAndRatings(oTest);
            return true;
        }

        private bool ChangeTo3Banks(TestBase oTest, Control oTopLevelControl,
            bool bIsLeftBank,
            bool bIsSlave, // weirdo SLAVE cases
            bool bLowLevelOnly, // weirdo LOW-LEVEL cases
            bool bAllowRemovals)
        {
            // Back-row sources move to where the same ordinal sits in a three-pin bank. From size
            // 1, ordinal 1 moves pin 6 to 1; from size 2, ordinals 2 and 3 move pin 7 to 2 and pin
            // 6 to 8. No removals are checked, and the result is always true.
            int prev = bIsLeftBank ? CountViSources : CountISources;
            if (prev == 1)
            {
                if (bIsLeftBank)
                    this.AdjustSourcePin(6, 1);
                else
                    this.AdjustSourcePin(9, 4);
            }
            else if (prev == 2)
            {
                if (bIsLeftBank)
                {
                    this.AdjustSourcePin(7, 2);
                    this.AdjustSourcePin(6, 8);
                }
                else
                {
                    this.AdjustSourcePin(10, 5);
                    this.AdjustSourcePin(9, 11);
                }
            }

            // A low-level-only layout keeps its count, because LeftBankSize and RightBankSize
            // already read 3 for it.
            if (!bLowLevelOnly)
            {
                if (bIsLeftBank)
                    this.CountViSources = 3;
                else
                    this.CountISources = 3;
            }

            return true;
        }

        private bool ChangeTo2Banks(TestBase oTest, Control oTopLevelControl, bool bIsLeftBank, bool bAllowRemovals)
        {
            List<string> cExcessSources = new List<string>();

            if (oTest != null)
            {
                int iPrevSourceCount = bIsLeftBank ? this.CountViSources : this.CountISources;
                // Leaving a bank of three, or a low-level bank, lists the sources on back-row pins
                // 6 and 7 (9 and 10 on the right), which are ordinals 5 and 4 and lie beyond the
                // four ordinals of a size-2 bank. A two-pin source at the bank start also lists
                // the sources at start plus 2 and start plus 6.
                if (iPrevSourceCount == 3 || this.LowLevelOnly)
                {   // start with 3 source inputs?
                    if (bIsLeftBank)
                    {
                        this.CheckExcess(cExcessSources, 6);
                        this.CheckExcess(cExcessSources, 7);
                        this.CheckSpan(cExcessSources, 0);
                    }
                    else
                    {
                        this.CheckExcess(cExcessSources, 9);
                        this.CheckExcess(cExcessSources, 10);
                        this.CheckSpan(cExcessSources, 3);
                    }
                }
                // ConfirmRemovals decides whether the listed sources may go, and when it returns
                // false nothing has been changed yet. With no test, no check is made and nothing
                // is removed.
                if (!TestBase.ConfirmRemovals(bAllowRemovals, cExcessSources, oTopLevelControl))
                {
                    return false;
                }
            }

            // At this point we've determined we can go on to actually do the stuff
            if (bIsLeftBank)
                this.ReduceTerminalSpan(0, 2);
            else
                this.ReduceTerminalSpan(3, 2);
            // Spans at the bank start are first capped at 2, then the listed sources are removed,
            // both before the remaining pins are remapped.
            this.RemoveExcessSources(oTest, cExcessSources);

            // The count has not been updated yet, so this still reads the old bank size. From
            // three, ordinals 2 and 3 move pin 2 to 7 and pin 8 to 6. From one, ordinal 1 moves
            // pin 6 to 1.
            int iCurrentSourceCount = bIsLeftBank ? this.CountViSources : this.CountISources;
            if (iCurrentSourceCount == 3 || this.LowLevelOnly)
            {   // were 3 sources bank?
                if (bIsLeftBank)
                {
                    this.AdjustSourcePin(2, 7);
                    this.AdjustSourcePin(8, 6);
                }
                else
                {
                    this.AdjustSourcePin(5, 10);
                    this.AdjustSourcePin(11, 9);
                }
            }
            else if (iCurrentSourceCount == 1)
            {   // were 1 sources bank?
                if (bIsLeftBank)
                    this.AdjustSourcePin(6, 1);
                else
                    this.AdjustSourcePin(9, 4);
            }

            if (bIsLeftBank)
                this.CountViSources = 2;
            else
                this.CountISources = 2;

            return true;
        }

        private bool ChangeTo1Bank(TestBase oTest, Control oTopLevelControl, bool bIsLeftBank, bool bAllowRemovals)
        {
            List<string> cExcessSources = new List<string>();

            if (oTest != null)
            {
                int iPrevSourceCount = bIsLeftBank ? this.CountViSources : this.CountISources;
                // From three, every ordinal past 1 is listed, which is pins 2, 8, 7 and 6 on the
                // left. From two, ordinals 2 and 3 are listed, which is pins 7 and 6.
                if (iPrevSourceCount == 3 || this.LowLevelOnly)
                {   // start with 3 source inputs
                    if (bIsLeftBank)
                    {
                        this.CheckExcess(cExcessSources, 6);
                        this.CheckExcess(cExcessSources, 7);
                        this.CheckExcess(cExcessSources, 8);
                        this.CheckExcess(cExcessSources, 2);
                    }
                    else
                    {
                        this.CheckExcess(cExcessSources, 9);
                        this.CheckExcess(cExcessSources, 10);
                        this.CheckExcess(cExcessSources, 11);
                        this.CheckExcess(cExcessSources, 5);
                    }
                }
                else if (iPrevSourceCount == 2)
                {   // Whether combined or not
                    if (bIsLeftBank)
                    {
                        this.CheckExcess(cExcessSources, 6);
                        this.CheckExcess(cExcessSources, 7);
                    }
                    else
                    {
                        this.CheckExcess(cExcessSources, 9);
                        this.CheckExcess(cExcessSources, 10);
                    }
                }

                if (!TestBase.ConfirmRemovals(bAllowRemovals, cExcessSources, oTopLevelControl))
                {
                    return false;
                }
            }

            // At this point we've determined we can go on to actually do the stuff
            if (bIsLeftBank)
                this.ReduceTerminalSpan(0, 1);
            else
                this.ReduceTerminalSpan(3, 1);
            // Spans at the bank start are cut to 1 and the excess sources removed before ordinal 1
            // moves from pin 1 to 6, or from 4 to 9 on the right.
            this.RemoveExcessSources(oTest, cExcessSources);

            if (bIsLeftBank)
                this.AdjustSourcePin(1, 6);
            else
                this.AdjustSourcePin(4, 9);

            if (bIsLeftBank)
                this.CountViSources = 1;
            else
                this.CountISources = 1;

            return true;
        }

        private bool ChangeTo0Banks(TestBase oTest, Control oTopLevelControl, bool bIsLeftBank, bool bAllowRemovals)
        {
            List<string> cExcessSources = new List<string>();

            if (oTest != null)
            {
                    // Every pin of the bank, front and back row, is listed.
                    if (bIsLeftBank)
                    {
                        this.CheckExcess(cExcessSources, 0);
                        this.CheckExcess(cExcessSources, 1);
                        this.CheckExcess(cExcessSources, 2);
                        this.CheckExcess(cExcessSources, 6);
                        this.CheckExcess(cExcessSources, 7);
                        this.CheckExcess(cExcessSources, 8);
                    }
                    else
                    {
                        this.CheckExcess(cExcessSources, 3);
                        this.CheckExcess(cExcessSources, 4);
                        this.CheckExcess(cExcessSources, 5);
                        this.CheckExcess(cExcessSources, 9);
                        this.CheckExcess(cExcessSources, 10);
                        this.CheckExcess(cExcessSources, 11);
                    }

                if (!TestBase.ConfirmRemovals(bAllowRemovals, cExcessSources, oTopLevelControl))
                {
                    return false;
                }
            }

            // At this point we've determined we can go on to actually do the stuff
            this.RemoveExcessSources(oTest, cExcessSources);

            if (bIsLeftBank)
                this.CountViSources = 0;
            else
                this.CountISources = 0;

            return true;
        }

        private void RemoveExcessSources(TestBase oTest, List<string> cExcessSources)
        {
            // For each listed channel the test's source is found. Its config is removed here,
            // shifting later pins, unless it is an SV source; the test then removes the source and
            // its uses. Ratings are recomputed once, at the end.
            if (oTest!= null && cExcessSources.Count != 0)
            {
                foreach (string sChannelID in cExcessSources)
                {
                    Source oSrc = oTest.FindSourceByChannelID(sChannelID);
                    // SV source will have been removed when this current one is removed
                    // TEST11.f6t,  V2nd had exicted configs & is combined under OLD system; under NEW system verify the svref points to proper source (for rename)
                    if (oSrc.IsSVSource == false)
                    {
                        this.RemoveConfig(oSrc.Config);
                    }

                    oTest.RemoveSourceAndWhereUsed(oSrc);                    
                }
                this.SetupRangesAndRatings(oTest);
            }
        }

        private void CheckSpan(List<string> cExcessSources, int iPosition)
        {
            // Only a source spanning exactly two pins at iPosition adds anything. For iPosition 0
            // that lists the sources on pins 2 and 6.
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(iPosition);
            if (oSrcConfig != null && oSrcConfig.TerminalSpan == 2)
            {
                this.CheckExcess(cExcessSources, iPosition + 2);
                this.CheckExcess(cExcessSources, iPosition + 6);
            }
        }

        private void CheckExcess(List<string> cExcessSources, int iPosition)
        {
            // Lists the channel of whichever config covers the pin, so a pin inside a span lists
            // the spanning source.
            SourceConfig oSrcConfig = this.FindSourceConfigAtTerminalPosition(iPosition);
            if (oSrcConfig == null)
            {
                return;
            }
            cExcessSources.Add(oSrcConfig.ChannelID);
        }
        #endregion

        #region Calculating and setting up ratings

        /// <summary>
        /// Derives ratings and ranges from the pin alone (its bank, whether it is split, and the
        /// span), plus the source type and DC flag. The VA rating starts at 150, and the range base
        /// depends on the type; both are scaled by the steps below.
        /// </summary>
        public void SetupSource(SourceConfig oSrcConfig, bool bIsDC)
        {
            if (oSrcConfig == null)
            {
                return;
            }

            double fStandardRate = 150;
            double fTransientRate = 0;

            bool bIsConvertible = this.IsConvertibleBank(oSrcConfig.TerminalPosition);
            // Enhanced layouts raise the rating on non-convertible pins from 150 to 175 VA.
            if (this.AllowEnhancedRatings && !bIsConvertible)
            {
                fStandardRate *= 1.1666666666666667;
            }

            // A split pin halves the rating, so 150 becomes 75 VA and 175 becomes 87.5 VA.
            if (this.IsSplit(oSrcConfig.TerminalPosition))
            {
                fStandardRate /= 2;
            }

            // Currents get a transient rating of 1.3 times the standard rating on convertible pins
            // and 1.5 times otherwise; for example, 150 gives 195 or 225 VA. Voltages keep 0.
            if (oSrcConfig.SourceType != ESource.Voltage)
            {
                if (bIsConvertible)
                {
                    fTransientRate = fStandardRate * 1.3;
                }
                else
                {
                    fTransientRate = fStandardRate * 1.5;
                }
            }

            double fStandardRangeBase ;
            double fTransientRangeBase ;
            double fLimit;
            // Range bases: a voltage has 75 with no transient. A convertible current has 0.5 with
            // a transient base of 0.75. Any other current has 7.5 (8.75 when enhanced), with a
            // transient base twice that.
            if (oSrcConfig.SourceType == ESource.Voltage)
            {
                fStandardRangeBase = 75;
                fTransientRangeBase = 0;
                fLimit = Math.Sqrt(2);
            }
            else if (bIsConvertible)
            {
                fStandardRangeBase = 0.5;
                fTransientRangeBase = fStandardRangeBase * 1.5;
                fLimit = Math.Sqrt(2) / 2;
            }
            else
            {
                fStandardRangeBase = 7.5;
                if (this.AllowEnhancedRatings)
                {
                    fStandardRangeBase *= 1.1666666666666667;
                }
                fTransientRangeBase = fStandardRangeBase * 2;
                fLimit = 0.6666666666666666;
            }

            // DC scales both bases by the factor for the type. For a voltage, 75 times the square
            // root of 2 is about 106.07; for a non-convertible current, 7.5 times 2/3 is 5.
            if (bIsDC)
            {
                fStandardRangeBase *= fLimit;
                fTransientRangeBase *= fLimit;
            }

            // A split pin takes priority over span. Spans 2 and 3 choose their own tables, and
            // everything else uses the normal table.
            int[] aiRanges = InstrumentConfiguration.s_aiNormalRanges;
            if (this.IsSplit(oSrcConfig.TerminalPosition))
            {
                aiRanges = InstrumentConfiguration.s_aiSplitRanges;
            }
            else if (oSrcConfig.TerminalSpan == 2)
            {
                aiRanges = InstrumentConfiguration.s_aiDoubleRanges;
            }
            else if (oSrcConfig.TerminalSpan == 3)
            {
                aiRanges = this.Is6300 ? InstrumentConfiguration.s_ai6300TripleRanges : InstrumentConfiguration.s_aiTripleRanges;
            }

            // Ratings scale with span. For example, a non-enhanced, unsplit current spanning 3
            // pins reads "450 VA", with a transient rating of "675 VA".
            fStandardRate *= oSrcConfig.TerminalSpan;
            fTransientRate *= oSrcConfig.TerminalSpan;

            oSrcConfig.StandardRating = string.Format("{0} VA", fStandardRate);
            // For a non-enhanced, unsplit, single-pin AC current on pin 3, base 7.5 with the
            // normal table gives "7.5,15,30 A", StdRanges { 7.5, 15, 30 } and MaxRange 30.
            // MaxRange uses the unrounded base times the last multiplier.
            oSrcConfig.StandardRanges = this.MakeRangeString(fStandardRangeBase, aiRanges, oSrcConfig.SourceType, bIsConvertible);
            oSrcConfig.StdRanges = this.MakeRanges(fStandardRangeBase, aiRanges, bIsConvertible);
            oSrcConfig.MaxRange = fStandardRangeBase * aiRanges[aiRanges.Length - 1];

            oSrcConfig.IsConvertible = bIsConvertible;

            // Voltages have no transient values, and their TransRanges is null.
            if (oSrcConfig.SourceType == ESource.Voltage)
            {
                oSrcConfig.TransientRating = "--";
                oSrcConfig.TransientRanges = "--";
                oSrcConfig.TransRanges = null;
                oSrcConfig.MaxTransientRange = 0;
            }
            else
            {
                oSrcConfig.TransientRating = string.Format("{0} VA", fTransientRate);
                oSrcConfig.TransientRanges = this.MakeRangeString(fTransientRangeBase, aiRanges, oSrcConfig.SourceType, bIsConvertible);
                oSrcConfig.TransRanges = this.MakeRanges(fTransientRangeBase, aiRanges, bIsConvertible);
                oSrcConfig.MaxTransientRange = fTransientRangeBase * aiRanges[aiRanges.Length - 1];
            }


            // 's_cSelectedRange' value from a previous version of F6150 can be greater than new
            // current TransRanges.Length. So, correct this.
            if (oSrcConfig.SourceType == ESource.Transient)
            {
                // The selected range is clamped to the last entry of whichever list applies. For
                // example, 4 with a three-entry list becomes 2.
                if (oSrcConfig.SelectedRange >= oSrcConfig.TransRanges.Length)
                {
                    oSrcConfig.SelectedRange = oSrcConfig.TransRanges.Length - 1;
                }
            }
            else if (oSrcConfig.SelectedRange >= oSrcConfig.StdRanges.Length)
            {
                oSrcConfig.SelectedRange = oSrcConfig.StdRanges.Length - 1;
            }
        }

        /// <summary>
        /// Convertible sources show only the top three multipliers. For example, the double table {
        /// 1, 2, 4, 8 } with base 0.5 gives "1,2,4 A".
        /// </summary>
        private string MakeRangeString(double fBaseRange, int[] aiRanges, ESource eSource, bool bIsConvertible)
        {
            StringBuilder oRangeStr = new StringBuilder();
            bool bFirst = true;
            int iStartIndex = 0;
            if (bIsConvertible && (aiRanges.Length > 3))
            {
                iStartIndex = aiRanges.Length - 3;
            }
            for (int i = iStartIndex; i < aiRanges.Length; i++)
            {
                int iRange = aiRanges[i];
                if (!bFirst)
                {
                    oRangeStr.Append(",");
                }
                oRangeStr.Append(this.MakeRoundedRange(fBaseRange * iRange));
                bFirst = false;
            }
            oRangeStr.Append(" ");
            // Any type other than voltage gets the A unit.
            oRangeStr.Append((eSource == ESource.Voltage) ? "V" : "A");
            return oRangeStr.ToString();
        }

        /// <summary>
        /// Selects the same multipliers as MakeRangeString but returns numbers. The array length is
        /// the number of multipliers kept, and SetupSource uses it to clamp SelectedRange.
        /// </summary>
        private double[] MakeRanges(double fBaseRange, int[] aiRanges, bool bIsConvertible)
        {
            int iStartIndex = 0;
            if (bIsConvertible && (aiRanges.Length > 3))
            {
                iStartIndex = aiRanges.Length - 3;
            }
            double[] afRanges = new double[aiRanges.Length - iStartIndex];
            for (int i = iStartIndex; i < aiRanges.Length; i++)
            {
                int iRange = aiRanges[i];
                afRanges[i - iStartIndex] = this.MakeRoundedRange(fBaseRange * iRange);
            }
            return afRanges;
        }

        private double MakeRoundedRange(double dRange)
        {
            // Keeps three decimals below 1, two below 10 and one otherwise. For example, 0.35355
            // becomes 0.354, 8.75 stays 8.75, and 106.066 becomes 106.1.
            int iDigits = (dRange < 1) ? 3 : ((dRange < 10) ? 2 : 1);
            return Math.Round(dRange, iDigits);
        }
        #endregion

        #region Channel ID methods

        /// <summary>
        /// Returns a return all the currently available Source names as as string: e.g. "ABC" or "123456789"
        /// </summary>
        /// <param name="icSource"></param>
        /// <param name="oRelay"></param>
        /// <returns></returns>
        public static string GetDefaultSourceNames(int icSource, Relay oRelay)
        {
            // Phase symbols come from the relay when one is given, and otherwise from the session
            // preferences.
            if (oRelay != null)
            {
                return GetDefaultSourceNames(icSource, oRelay.PhaseSymbolA, oRelay.PhaseSymbolB, oRelay.PhaseSymbolC);
            }
            else
            {
                return GetDefaultSourceNames(icSource,
                                                TestPlanBase.SessionF6Preferences.PhaseSymbol_A,
                                                TestPlanBase.SessionF6Preferences.PhaseSymbol_B,
                                                TestPlanBase.SessionF6Preferences.PhaseSymbol_C);
            }
        }

        public static bool UseNumbersForISources( Relay oRelay)
        {
            if (oRelay != null)
            {
                return oRelay.UseNumbersForISources;
            }
            return TestPlanBase.SessionF6Preferences.UseNumbersForISources;
        }

        public string NextSourceName(ESource eSource, Relay oRelay)
        {
            // The count passed is the number of sources of that type already present plus one, and
            // it selects the name list. With three voltages it is 4, so the list is the three
            // phase symbols followed by N.
            if (eSource == ESource.Voltage)
            {
                return this.NextVoltageSourceConfigName(this.VoltageSourceCount + 1, null, oRelay); // 'count' with 'this' as a new source
            }
            return this.NextCurrentSourceConfigName(this.CurrentSourceCount + 1, null, oRelay);
        }

        internal string NextVoltageSourceConfigName(int icSource, SourceConfig oThisConfig, Relay oRelay)
        {
            // Only voltages listed before oThisConfig count as taken, or all of them when it is
            // null. So an earlier config with the same name forces a new name, while a later one
            // does not.
            Hashtable cHaveNames = new Hashtable();
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                if (oSrcConfig == oThisConfig)
                {
                    // 'break on sources itself'
                    break;
                }
                if (oSrcConfig.SourceType == ESource.Voltage)
                {
                    cHaveNames[oSrcConfig.ChannelID] = true; // record voltages
                }
            }

            // A config whose own ID is not taken keeps that ID.
            if (oThisConfig != null && !cHaveNames.Contains(oThisConfig.ChannelID))
            {
                return oThisConfig.ChannelID;
            }

            // Otherwise the first V-prefixed candidate not taken is returned. For example, with
            // symbols A, B and C, VA to VC taken and icSource 4, the candidates are A, B, C and N,
            // and the result is VN. Null means every candidate is taken.
            string aPrefix = GetDefaultSourceNames(icSource, oRelay);
            foreach (char cPhase in aPrefix)
            {
                string sTryName = "V" + cPhase;
                if (!cHaveNames.ContainsKey(sTryName))
                {
                    return sTryName;
                }
            }

            return null;
        }

        /// <summary>
        /// Follows the same rule as for voltages, applied to non-voltage configs. The candidates
        /// are the digits 1 to 9 when currents are numbered.
        /// </summary>
        internal string NextCurrentSourceConfigName(int icSource, SourceConfig oThisConfig, Relay oRelay)
        {
            Hashtable cHaveNames = new Hashtable();
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                if (oSrcConfig == oThisConfig)
                {
                    break;
                }
                if (oSrcConfig.SourceType != ESource.Voltage)
                {
                    cHaveNames[oSrcConfig.ChannelID] = true;
                }
            }

            if (oThisConfig != null && !cHaveNames.Contains(oThisConfig.ChannelID))
            {
                return oThisConfig.ChannelID;
            }

            string aPrefix; 
            if (UseNumbersForISources(oRelay))
            {
                aPrefix = "123456789";
            }
            else
            {
                aPrefix = GetDefaultSourceNames(icSource, oRelay);
            }

            foreach (char cPhase in aPrefix)
            {
                string sTryName = "I" + cPhase;
                if (!cHaveNames.ContainsKey(sTryName))
                {
                    return sTryName;
                }
            }

            return null;
        }

        public void RenameAllSources(Relay oRelay, TestBase oTest)
        {
            int icVSources = this.VoltageSourceCount;
            int icISources = this.CurrentSourceCount;

            string aVoltagePrefix = GetDefaultSourceNames(icVSources, oRelay);
            string aCurrentPrefix;
            if (UseNumbersForISources(oRelay))
            {
                aCurrentPrefix = "123456789";
            }
            else
            {
                aCurrentPrefix = GetDefaultSourceNames(icISources, oRelay);
            }

            int ixVSrc = 0;
            int ixISrc = 0;
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                Source oSource = oTest != null ? oTest.FindSourceByChannelID(oSrcConfig.ChannelID) : null;
                string sNewChannel;
                if (oSrcConfig.SourceType == ESource.Voltage)
                {
                    sNewChannel = "V" + aVoltagePrefix[ixVSrc++];
                }
                else
                {
                    sNewChannel = "I" + aCurrentPrefix[ixISrc++];
                }
                // When the test has a source with the config's present channel, the source is
                // renamed; otherwise the config itself is renamed.
                if (oSource != null)
                {
                    oSource.ChannelID = sNewChannel;
                }
                else
                {
                    oSrcConfig.ChannelID = sNewChannel;
                }
            }
        }

        /// <summary>
        /// Make a string that shows the final name of NEW example Channel with the GIVEN prefix E.g. "V1" given sCpfix 'V' 
        /// or a valid name for a preset next channel E,g, "A" given icSource = 0 etc.
        /// </summary>
        /// <param name="icSource">should be voltage/current added so far + 1</param>
        /// <param name="sPrefix"></param>
        /// <returns></returns>
        private static string GetDefaultSourceNames(int icSource, string sA, string sB, string sC)
        {
            // The name list is the three phase symbols followed by a fixed tail: N alone when
            // icSource is 4, and otherwise a tail chosen by the first symbol. For example, symbols
            // A, B and C with icSource 3 give "ABC123456789".
            string sPrefix = sA + sB + sC;

            bool bUseSpecialPrefixes = (sA == "1");
            bool bUse3PhasePrefix = (sA == "0");
            if (icSource == 4)
            {
                return sPrefix + "N" ;
            }
            if (bUseSpecialPrefixes)
            {
                return sPrefix + "456789ABC";
            }
            if (bUse3PhasePrefix)
            {
                return sPrefix + "1235679AB";
            }
            return sPrefix + "123456789";
        }
        #endregion

        #region Positions and sizes

        /// <summary>
        /// Returns the SourceConfig that covers the location of one of the source banks
        /// </summary>
        private SourceConfig FindConfig(int iPosition)
        {
            // Uses the same covering rule as FindSourceConfigAtTerminalPosition; the layout
            // helpers below call this one.
            foreach (SourceConfig oSrcConfig in this.SourceConfigurations)
            {
                if (iPosition >= oSrcConfig.TerminalPosition && iPosition < oSrcConfig.TerminalPosition + oSrcConfig.TerminalSpan)
                {
                    return oSrcConfig;
                }
            }
            return null;
        }

        /// <summary>
        /// A pin qualifies if its bank has a free slot, the pin does not come after that slot in
        /// ordinal order, and it is not part of a multi-pin source. For example, with VA and VB on
        /// 0 and 1 in a size-3 left bank the free slot is 2, so pins 0, 1 and 2 qualify but 8 does
        /// not.
        /// </summary>
        private bool CanAdd(int iPosition)
        {
            // Can't add a pin that is already combined or has an unused slot with a larger position number
            int iNextInBank = this.NextUsableInBank(iPosition);
            if (iNextInBank < 0)
            {
                return false;
            }

            if (this.PositionToOrdinal(iPosition) > this.PositionToOrdinal(iNextInBank))
            {
                return false;
            }

            SourceConfig oSrcCfg = this.FindConfig(iPosition);
            if ((oSrcCfg != null) && (oSrcCfg.TerminalSpan > 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Growing adds one pin to a combinable current. The pin that must be empty is iPosition
        /// plus 1 in a size-2 bank, plus 2 in a slave layout or when the span is already 2, and
        /// plus 8 otherwise. For example, a single I1 on pin 3 in a size-3 bank needs pin 11 empty.
        /// </summary>
        private bool IsGrowable(int iPosition)
        {
            // Has to be combinable and not already maximum size and not occupied after growth
            SourceConfig oSrcCfg = this.CombinableSource(iPosition);
            if (oSrcCfg == null)
            {
                return false;
            }

            int iBankSize = this.BankSize(iPosition);
            if (iBankSize == 1)
            {
                return false;
            }

            int iUnusedPosition;
            if (iBankSize == 2)
            {
                iUnusedPosition = iPosition + 1;
            }
            else
            {
                if (this.IsSlave || oSrcCfg.TerminalSpan == 2)
                {
                    iUnusedPosition = iPosition + 2;
                }
                else
                {
                    iUnusedPosition = iPosition + 8;
                }
            }
            return !this.IsInUse(iUnusedPosition);
        }

        /// <summary>
        /// Needs a combinable current in a bank of at least three, and an empty pin right after
        /// iPosition.
        /// </summary>
        private bool IsGrow2able(int iPosition)
        {
            // Has to be combinable and no room for 2
            if (null == this.CombinableSource(iPosition))
            {
                return false;
            }
            if (3 > this.BankSize(iPosition))
            {
                return false;
            }
            return !this.IsInUse(iPosition + 1);
        }

        /// <summary>
        /// Needs a combinable current, a bank larger than one, and another source on the pin right
        /// after the span. The slot that must then be empty is iPosition plus 7 in a size-2 bank or
        /// for a single-pin source, and plus 8 when the span is 2. A slave layout needs no empty
        /// slot.
        /// </summary>
        private bool IsMergeable(int iPosition)
        {
            // Source has to be combinable, not maxed out and have a source at the 
            // position for the second terminal and an open slot for the third
            SourceConfig oSrcCfg = this.CombinableSource(iPosition);
            if (oSrcCfg == null)
            {
                return false;
            }

            int iBankSize = this.BankSize(iPosition);
            if (iBankSize == 1)
            {
                return false;
            }

            if (!this.IsInUse(iPosition + oSrcCfg.TerminalSpan))
            {
                return false;
            }

            // Now look at cases where we have room
            int iUnusedPosition;
            if (iBankSize == 2)
            {
                iUnusedPosition = iPosition + 7;
            }
            else
            {
                //  2-wire slave type is implemented with 3-pin source - not the 2-pin like 6150/Std Slave
                if (this.IsSlave)
                {
                    return true;
                }

                if (oSrcCfg.TerminalSpan == 2)
                {
                    iUnusedPosition = iPosition + 8;
                }
                else
                {
                    iUnusedPosition = iPosition + 7;
                }
            }
            return !this.IsInUse(iUnusedPosition);
        }

        /// <summary>
        /// Needs a single-pin combinable current in a bank of at least three and a source two pins
        /// after it. Outside slave layouts, pin iPosition plus 8 must also be empty.
        /// </summary>
        private bool IsMerge2able(int iPosition)
        {
            // Has to be combinable and no room for 2
            SourceConfig oSrcCfg = this.CombinableSource(iPosition);
            if (oSrcCfg == null)
            {
                return false;
            }
            if (3 > this.BankSize(iPosition))
            {
                return false;
            }

            // single, unmerged source
            if (oSrcCfg.TerminalSpan != 1)
            {
                return false;
            }

            if (!this.IsInUse(iPosition + oSrcCfg.TerminalSpan + 1))
            {
                return false;
            }

            if (this.IsSlave)
            {
                return true;
            }

            return !this.IsInUse(iPosition + 8);
        }

        /// <summary>
        /// Qualifies only a non-voltage source that starts on the first pin of its bank, in a bank
        /// larger than one, with a span other than 3, and not already on two pins of a size-2 bank.
        /// For example, I1 on pin 3 qualifies and I2 on pin 4 does not.
        /// </summary>
        private SourceConfig CombinableSource(int iPosition)
        {
            // CurrentSources and 3-pin sources always have a finite terminal span, voltage sources may or may not
            SourceConfig oSrcCfg = this.FindConfig(iPosition);
            if (oSrcCfg == null)
            {
                return null;
            }

            int iBankSize = this.BankSize(iPosition);
            if (iBankSize == 1 || oSrcCfg.TerminalPosition != this.FirstInBank(oSrcCfg.TerminalPosition) || oSrcCfg.SourceType == ESource.Voltage
                || oSrcCfg.TerminalSpan == 3 || (iBankSize == 2 && oSrcCfg.TerminalSpan == 2))
            {
                return null;
            }
            return oSrcCfg;
        }

        /// <summary>
        /// In non-slave layouts, pins 0 to 2 and 6 to 8 map to 0, and pins 3 to 5 and 9 to 11 map
        /// to 3. In slave layouts each group of three is its own bank, so pin 7 maps to 6.
        /// </summary>
        private int FirstInBank(int iPosition)
        {
            int iFirstInBank = iPosition / 3;
            if (!this.IsSlave)
            {
                iFirstInBank %= 2;
            }
            return iFirstInBank * 3;
        }

        /// <summary>
        /// Slave pins are never convertible, so every slave bank reports RightBankSize.
        /// </summary>
        private int BankSize(int iPosition)
        {
            if (!this.IsConvertibleBank(iPosition))
            {
                return this.RightBankSize;
            }
            else
            {
                return this.LeftBankSize;
            }
        }

        private bool IsConvertibleBank(int iPosition)
        {
            if (IsSlave)
            {
                return false;
            }

            // Non-slave convertible pins are 0 to 2 and 6 to 8.
            return iPosition % 6 < 3;
        }

        /// <summary>
        /// In a 6300 layout with six voltage configs, pins 0 to 2 and 6 to 8 are split; other slave
        /// pins never are. In a non-slave layout every back-row pin (6 to 11) is split, and a
        /// front-row pin only when the pin six above it is occupied. For example, in 6V6C, VA on
        /// pin 0 is split because VR sits on pin 6.
        /// </summary>
        private bool IsSplit(int iPosition)
        {
            // 6350 - WOW
            if (Is6300 && VoltageSourceCount == 6)
                return (iPosition % 6) < 3 ;

            if (IsSlave)
            {
                return false;
            }

            if (iPosition >= 6)
            {
                return true;
            }

            return this.IsInUse(iPosition + 6);
        }

        /// <summary>
        /// Scans the front row in position order, then (non-slave only) the back row from start
        /// plus 8 down to start plus 6, which is ordinal order. Pins beyond the bank size are
        /// skipped: size 1 keeps offset 0 only, and size 2 drops offset 2. A back-row pin is also
        /// skipped when its front-row partner is in a multi-pin source. Returns -1 for a size-0
        /// bank or when no pin is free.
        /// </summary>
        private int NextUsableInBank(int iPosition)
        {
            iPosition = this.FirstInBank(iPosition);
            int iBankSize = this.BankSize(iPosition);
            if (iBankSize == 0)
            {
                return -1;
            }

            for (int iSingle = iPosition; iSingle < iPosition + 3; iSingle++)
            {
                if ((iBankSize != 1 || iSingle % 3 < 1) 
                    && (iBankSize != 2 || iSingle % 3 != 2) 
                    && !this.IsInUse(iSingle)
                    )
                {
                    return iSingle;
                }
            }

            if (this.IsSlave)
            {
                return -1;
            }

            for (int iCombined = iPosition + 8; iCombined >= iPosition + 6; iCombined--)
            {
                if ((iBankSize != 1 || iCombined % 3 < 1) && (iBankSize != 2 || iCombined % 3 != 2) && !this.IsCombined(iCombined - 6) && !this.IsInUse(iCombined))
                {
                    return iCombined;
                }
            }
            return -1;
        }

        public bool IsInUse(int iPosition)
        {
            return this.FindConfig(iPosition) != null;
        }

        /// <summary>
        /// An occupied pin is usable only as the first pin of its source. An empty pin is usable
        /// only if it is the bank's next free slot, so at most one empty pin per bank is usable.
        /// </summary>
        public bool CanUse(int iPosition)
        {
            SourceConfig oSrcCfg = this.FindConfig(iPosition);
            if (oSrcCfg == null)
            {
                return iPosition == this.NextUsableInBank(iPosition);
            }
            else
            {
                return iPosition == oSrcCfg.TerminalPosition;
            }
        }

        private bool IsCombined(int iPosition)
        {
            SourceConfig oSrcCfg = this.FindConfig(iPosition);
            return oSrcCfg != null && oSrcCfg.TerminalSpan > 1;
        }

        /// <summary>
        /// Moves every source in iPosition's bank whose ordinal is at or after iPosition's by
        /// iDelta ordinals, then turns the new ordinal back into a pin. Sources in other banks are
        /// untouched, and both mappings use the current bank size.
        /// </summary>
        public void AdjustSourceLocations(int iPosition, int iDelta)
        {
            int iFirstInBank = this.FirstInBank(iPosition);
            int iOrdinalPosition = this.PositionToOrdinal(iPosition);

            foreach (SourceConfig oSrcCfg in this.SourceConfigurations)
            {
                if (this.FirstInBank(oSrcCfg.TerminalPosition) == iFirstInBank)
                {
                    int iOrdinalConfig = this.PositionToOrdinal(oSrcCfg.TerminalPosition);
                    if (iOrdinalConfig >= iOrdinalPosition)
                    {
                        iOrdinalConfig += iDelta;
                        oSrcCfg.TerminalPosition = this.OrdinalToPosition(iOrdinalConfig, iFirstInBank);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for pins in different banks, and otherwise compares ordinals. For example,
        /// in a size-3 left bank, pin 8 comes after pin 2.
        /// </summary>
        public bool PositionAfter(int iPosition1, int iPosition2)
        {
            if (this.FirstInBank(iPosition2) != this.FirstInBank(iPosition1))
            {
                return false;
            }

            int iOrdinal1 = this.PositionToOrdinal(iPosition1);
            return this.PositionToOrdinal(iPosition2) > iOrdinal1;
         }

         /// <summary>
         /// Front-row pins keep their offset, while back-row pins count backwards from the end. In
         /// a size-3 bank pins 8, 7 and 6 become ordinals 3, 4 and 5; in size 2, pins 7 and 6
         /// become 2 and 3; in size 1, pin 6 becomes 1.
         /// </summary>
         private int PositionToOrdinal(int iPosition)
        {
            int iFirstInBank = this.FirstInBank(iPosition);
            int iBankSize = this.BankSize(iPosition);
            int iInBank = iPosition - iFirstInBank;

            if (iInBank >= 3)
            {
                if (iBankSize == 1)
                {
                    iInBank = 7 - iInBank;
                }
                else if (iBankSize == 2)
                {
                    iInBank = 9 - iInBank;
                }
                else
                {
                    iInBank = 11 - iInBank;
                }
            }
            return iInBank;
        }

        /// <summary>
        /// The inverse of PositionToOrdinal: ordinals below the bank size stay on the front row,
        /// and later ones map onto the back row in reverse. For example, ordinal 3 in a size-3
        /// right bank is 3 plus 8, which is pin 11.
        /// </summary>
        private int OrdinalToPosition(int i, int iFirstInBank)
        {
            int iBankSize = this.BankSize(iFirstInBank);
            if (iBankSize == 1)
            {
                if (i >= 1)
                    i = 7 - i;
            }
            else if (iBankSize == 2)
            {
                if (i >= 2)
                    i = 9 - i;
            }
            else
            {
                if (i >= 3)
                    i = 11 - i;
            }
            return iFirstInBank + i;
        }
        #endregion

        /// <summary>
        /// Non-slave layouts return 0. Otherwise bit n stands for the n-th source in pin order and
        /// is set when that source starts on pin 6 or later, except on split pins of a 6300 layout
        /// with six voltages. For example, 3V3C_6300 has sources on 0, 1, 2, 3, 6 and 9, so bits 4
        /// and 5 are set, giving 0x30.
        /// </summary>
        public uint GetSourceMask()   // see InstrumentHeader.cs
        {
            if (!this.IsSlave)
                return 0 ;

            // build a vector that shows the current source bank status
            List<SourceConfig> SCs = new List<SourceConfig>();

            SCs.AddRange(this.SourceConfigurations);
            // Sorting a copy leaves the list order that naming relies on unchanged.
            SCs.Sort(
                delegate(SourceConfig c1, SourceConfig c2)
                {
                    return c1.TerminalPosition - c2.TerminalPosition;
                }
            );

            uint uiMask = 0x0001;
            uint uiMask2 = 0; // value to return 

            foreach (SourceConfig oSrcConfig in SCs)
            {
                // Current source always false, Voltages have a position constant used to check if relay
                // low-level mode

                bool bValue = (oSrcConfig.TerminalPosition >= 6);
                if (Is6300 && VoltageSourceCount == 6 && IsSplit(oSrcConfig.TerminalPosition))
                    bValue = false; 

                // FALSE : comes to current low-level mode
                // TRUE  : comes to voltage low-level mode
                if (bValue)
                {
                    uiMask2 |= uiMask;
                }
                uiMask <<= 1;
            }

            return uiMask2 ; 
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // Ratings are recomputed from the loaded pins. The cast requires the parent to be a
            // TestBase, and a null parent rates every source as AC.
            TestBase oTest = (TestBase)oParent;

            // add the initialize sources onto where used of the calc that uses it
            this.SetupRangesAndRatings(oTest);
        }


        /// <summary>
        /// Folds the e variants onto their base class. Any other class, including Undefined,
        /// becomes None.
        /// </summary>
        public static ESlaveClass BaseSlaveInstrumentClass(ESlaveClass eClass)
        {
            if (eClass == ESlaveClass.F6300 || eClass == ESlaveClass.F6300e)
                return ESlaveClass.F6300; 

            if (eClass == ESlaveClass.F6350 || eClass == ESlaveClass.F6350e)
                return ESlaveClass.F6350;

            return ESlaveClass.None ; 
        }

        public bool Is6300 { get { return BaseSlaveInstrumentClass(SlaveInstrumentClass) == ESlaveClass.F6300; } }
        public bool Is6350 { get { return BaseSlaveInstrumentClass(SlaveInstrumentClass) == ESlaveClass.F6350; } }

        public bool IsSlave { get { return Is6300 || Is6350; } }

        /// <summary>
        /// True only for the exact F6300 and F6350 classes, not their e variants.
        /// </summary>
        public bool IsSlaveStandard { get { return (SlaveInstrumentClass == ESlaveClass.F6300 || this.SlaveInstrumentClass == ESlaveClass.F6350); }}
        /// <summary>
        /// Pin 6 takes a voltage in every non-slave layout, and in a slave layout only when
        /// CountViSources is 6.
        /// </summary>
        public bool IsPosition6Convertible { get { return !this.IsSlave || this.CountViSources == 6; } }



        /// <summary>
        /// This object supplies the bank counts and slave family, and oConfig supplies the
        /// minimums. Layouts whose label text contains 6150A need exactly 2 and 2 with no slave
        /// class, and all others need the same 6300 and 6350 family. For example, a non-slave 3 and
        /// 3 passes 3V3C but fails 3V9C_6300 on family.
        /// </summary>
        public bool TestCompatibility(InstrumentConfiguration oConfig)
        {
            if (this.CountViSources < oConfig.CountViMinRequired || this.CountISources < oConfig.CountIMinRequired)
            {
                return false;
            }

            // Special check for the 6150A - need to match exactly
            if (oConfig.Label.Contains("6150A")) 
            {
                return this.CountViSources == 2 && this.CountISources == 2 && this.SlaveInstrumentClass == ESlaveClass.None;
            }

            return (this.Is6300 == oConfig.Is6300 && this.Is6350 == oConfig.Is6350); 
        }

        /// <summary>
        /// Returns a clone of the first predefined layout of the same base slave class with at
        /// least oCfg's voltage and current counts. If none is large enough, it clones the last
        /// layout of that class, and it returns null if the class has none. For example, for F6300
        /// and a layout with 3 voltages and 6 currents, 3V3C_6300 is too small and 3V9C_6300 is
        /// chosen.
        /// </summary>
        public static InstrumentConfiguration GetSlaveConfiguration(ESlaveClass eSlave, InstrumentConfiguration oCfg)
        {
            eSlave = InstrumentConfiguration.BaseSlaveInstrumentClass(eSlave);
            InstrumentConfiguration cCFGm = null ;
            foreach (InstrumentConfiguration cCFG in AllConfigurations)
            {
                if (cCFG.SlaveInstrumentClass == eSlave)
                {
                    cCFGm = cCFG ;
                    if (cCFG.VoltageSourceCount >= oCfg.VoltageSourceCount &&
                        cCFG.CurrentSourceCount >= oCfg.CurrentSourceCount)
                    {
                        break;
                    }
                }
            }
            return (cCFGm != null) ? (InstrumentConfiguration)cCFGm.Clone() : null;
        }
    }
}
