/*
 * Maps named interface and error strings to localized text held as embedded .NET resources. Each
 * public static property and each Default...Label method of SR passes a fixed key to the nested
 * Keys_SR class. Keys_SR asks one shared ResourceManager for that key in the culture stored in a
 * static field. The label methods then pass the result through string.Format with their single
 * argument. SR.Culture reads and writes that same field, so setting it changes the language of
 * every later lookup on every thread, while leaving it null lets ResourceManager use each calling
 * thread's UI culture.
 */
using System.Text;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace Obsaro.ETAModel.LocalizedStrings
{
    /// <summary>
    /// Has no fields and no instance members, so all state lives in Keys_SR and nothing is gained
    /// by creating an instance. Every string property has the same body: one Keys_SR.GetString call
    /// with a literal key. Adding a new text therefore needs a resource entry with that exact name
    /// plus a property here whose literal matches it. The property name and the literal are
    /// independent of each other, so renaming a property does not change which resource entry it
    /// reads; only editing the literal does.
    /// </summary>
    public class SR
    {

        /// <summary>
        /// Public entry point for choosing the language of every text returned by SR. It holds no
        /// value itself and forwards both reads and writes to Keys_SR.Culture. Reading it right
        /// after a set returns the same object, and a culture assigned to Keys_SR.Culture directly
        /// from inside the assembly is also visible here.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                // Returns null until some caller assigns a culture, because the backing field
                // starts as null. A null result is a valid state, not an error: it means lookups
                // follow the calling thread's CurrentUICulture rather than one fixed language.
                return Keys_SR.Culture;
            }
            set
            {
                // No check is made on the value. Assigning new CultureInfo("fr-FR") makes every
                // later lookup on every thread ask for fr-FR resources, then fr, then the neutral
                // resources for keys the more specific sets lack. Assigning null restores
                // per-thread CurrentUICulture behaviour. Strings fetched before the change are not
                // updated, so text already built or shown keeps its old language until it is read
                // again.
                Keys_SR.Culture = value;
            }
        }

        /// <summary>
        /// Each string property performs a live lookup on every get and stores nothing, so two
        /// reads separated by a Culture change can return different text. If the key exists in no
        /// culture of the fallback chain, including the neutral resources, ResourceManager returns
        /// null and so does this property. Callers that measure, concatenate or compare the result
        /// have to allow for that null.
        /// </summary>
        public static string EAddItemCtVt_CCVt
        {
            get
            {
                // The literal must equal the resource entry name character for character.
                // ResourceManager matches names case-sensitively unless its IgnoreCase flag is
                // set, and it is not set anywhere in this class, so "eadditemctvt_ccvt" would not
                // find this entry. The string is passed as it stands; no prefix, namespace or
                // culture suffix is added before the lookup.
                return Keys_SR.GetString("EAddItemCtVt_CCVt");
            }
        }

        public static string EAddItemCtVt_Ct
        {
            get
            {
                // Shares its suffix with ECtVt_Ct further down but is a different key. The two
                // texts are therefore stored, translated and changed separately: editing one
                // resource entry leaves the other text exactly as it was, even in languages where
                // both read the same.
                return Keys_SR.GetString("EAddItemCtVt_Ct");
            }
        }

        public static string EAddItemCtVt_Vt
        {
            get
            {
                return Keys_SR.GetString("EAddItemCtVt_Vt");
            }
        }

        /// <summary>
        /// Three accessors for the ECBPolesOpening keys, suffixed PhaseA, PhaseAB and PhaseABC.
        /// They are independent lookups with no composition between them; the PhaseAB text is not
        /// built from the PhaseA text. Each one therefore needs its own entry in every translated
        /// resource set, or that key alone falls back to the parent culture's wording.
        /// </summary>
        public static string ECBPolesOpening_PhaseA
        {
            get
            {
                return Keys_SR.GetString("ECBPolesOpening_PhaseA");
            }
        }

        public static string ECBPolesOpening_PhaseAB
        {
            get
            {
                return Keys_SR.GetString("ECBPolesOpening_PhaseAB");
            }
        }

        public static string ECBPolesOpening_PhaseABC
        {
            get
            {
                return Keys_SR.GetString("ECBPolesOpening_PhaseABC");
            }
        }

        /// <summary>
        /// ECBStatus_Closed and ECBStatus_Open are separate keys looked up the same way. Whatever
        /// state a caller maps onto one of them, that mapping is not made here; these getters only
        /// fetch the text for the key they name.
        /// </summary>
        public static string ECBStatus_Closed
        {
            get
            {
                return Keys_SR.GetString("ECBStatus_Closed");
            }
        }

        public static string ECBStatus_Open
        {
            get
            {
                return Keys_SR.GetString("ECBStatus_Open");
            }
        }

        /// <summary>
        /// ECtVt_CCVt, ECtVt_Ct and ECtVt_Vt repeat the suffixes of the EAddItemCtVt trio above,
        /// and the keys differ only by prefix. A slip in the prefix reads a different entry or a
        /// missing one. A missing entry yields null rather than an exception, as long as the
        /// resource set itself loads.
        /// </summary>
        public static string ECtVt_CCVt
        {
            get
            {
                return Keys_SR.GetString("ECtVt_CCVt");
            }
        }

        public static string ECtVt_Ct
        {
            get
            {
                return Keys_SR.GetString("ECtVt_Ct");
            }
        }

        public static string ECtVt_Vt
        {
            get
            {
                return Keys_SR.GetString("ECtVt_Vt");
            }
        }

        /// <summary>
        /// ECtVtModel_Linear and ECtVtModel_Nonlinear. Like every property here, they take no
        /// arguments and never call string.Format. Braces inside the resource text are returned
        /// literally, whereas the same braces in a Default...Label template would be parsed as
        /// format items.
        /// </summary>
        public static string ECtVtModel_Linear
        {
            get
            {
                return Keys_SR.GetString("ECtVtModel_Linear");
            }
        }

        public static string ECtVtModel_Nonlinear
        {
            get
            {
                return Keys_SR.GetString("ECtVtModel_Nonlinear");
            }
        }

        /// <summary>
        /// ELoadSource_Load and ELoadSource_Source. The returned text depends only on the key and
        /// on the culture in effect at the moment of the get. No other model state influences it,
        /// so equal culture settings always give equal text for this key.
        /// </summary>
        public static string ELoadSource_Load
        {
            get
            {
                return Keys_SR.GetString("ELoadSource_Load");
            }
        }

        public static string ELoadSource_Source
        {
            get
            {
                return Keys_SR.GetString("ELoadSource_Source");
            }
        }

        /// <summary>
        /// ELoadType_Delta and ELoadType_Star follow the same pattern. Suppose a translated
        /// resource set contains one of these keys but omits the other. Fallback then happens for
        /// the missing key alone, so two neighbouring labels on one screen can appear in different
        /// languages.
        /// </summary>
        public static string ELoadType_Delta
        {
            get
            {
                return Keys_SR.GetString("ELoadType_Delta");
            }
        }

        public static string ELoadType_Star
        {
            get
            {
                return Keys_SR.GetString("ELoadType_Star");
            }
        }

        /// <summary>
        /// Twelve EMeasurementPoint accessors, RelayA through RelayL, followed by
        /// EMeasurementPoint_Undefined. Each letter is a distinct key, and nothing here derives the
        /// text from the letter. Supporting another letter means adding both a resource entry and a
        /// property whose literal matches it.
        /// </summary>
        public static string EMeasurementPoint_RelayA
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayA");
            }
        }

        public static string EMeasurementPoint_RelayB
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayB");
            }
        }

        public static string EMeasurementPoint_RelayC
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayC");
            }
        }

        public static string EMeasurementPoint_RelayD
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayD");
            }
        }

        public static string EMeasurementPoint_RelayE
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayE");
            }
        }

        public static string EMeasurementPoint_RelayF
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayF");
            }
        }

        public static string EMeasurementPoint_RelayG
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayG");
            }
        }

        public static string EMeasurementPoint_RelayH
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayH");
            }
        }

        public static string EMeasurementPoint_RelayI
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayI");
            }
        }

        public static string EMeasurementPoint_RelayJ
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayJ");
            }
        }

        public static string EMeasurementPoint_RelayK
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayK");
            }
        }

        public static string EMeasurementPoint_RelayL
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_RelayL");
            }
        }

        /// <summary>
        /// This Undefined entry is a separate resource from ENode_Undefined further down. The two
        /// can carry different wording even though their suffix is identical, and changing one does
        /// not affect the other.
        /// </summary>
        public static string EMeasurementPoint_Undefined
        {
            get
            {
                return Keys_SR.GetString("EMeasurementPoint_Undefined");
            }
        }

        /// <summary>
        /// Twenty-six ENode_Location accessors numbered 1 to 26, then ENode_Undefined. They are
        /// arranged in ordinal string order, which is why Location10 to Location19 sit between
        /// Location1 and Location2. Position inside the class has no effect on lookup, so a new
        /// accessor works wherever it is placed; the ordering only helps a reader find it.
        /// </summary>
        public static string ENode_Location1
        {
            get
            {
                return Keys_SR.GetString("ENode_Location1");
            }
        }

        /// <summary>
        /// Location10 is read by its full key. Nothing in SR maps the integer 10 to this property;
        /// choosing which location text to show is done by the caller, which must name the property
        /// itself.
        /// </summary>
        public static string ENode_Location10
        {
            get
            {
                return Keys_SR.GetString("ENode_Location10");
            }
        }

        public static string ENode_Location11
        {
            get
            {
                return Keys_SR.GetString("ENode_Location11");
            }
        }

        public static string ENode_Location12
        {
            get
            {
                return Keys_SR.GetString("ENode_Location12");
            }
        }

        public static string ENode_Location13
        {
            get
            {
                return Keys_SR.GetString("ENode_Location13");
            }
        }

        public static string ENode_Location14
        {
            get
            {
                return Keys_SR.GetString("ENode_Location14");
            }
        }

        public static string ENode_Location15
        {
            get
            {
                return Keys_SR.GetString("ENode_Location15");
            }
        }

        public static string ENode_Location16
        {
            get
            {
                return Keys_SR.GetString("ENode_Location16");
            }
        }

        public static string ENode_Location17
        {
            get
            {
                return Keys_SR.GetString("ENode_Location17");
            }
        }

        public static string ENode_Location18
        {
            get
            {
                return Keys_SR.GetString("ENode_Location18");
            }
        }

        public static string ENode_Location19
        {
            get
            {
                return Keys_SR.GetString("ENode_Location19");
            }
        }

        /// <summary>
        /// Location2 follows Location19 because the members are ordered as text, and "19" sorts
        /// before "2" when compared character by character. The numeric suffix is never parsed at
        /// run time.
        /// </summary>
        public static string ENode_Location2
        {
            get
            {
                return Keys_SR.GetString("ENode_Location2");
            }
        }

        public static string ENode_Location20
        {
            get
            {
                return Keys_SR.GetString("ENode_Location20");
            }
        }

        public static string ENode_Location21
        {
            get
            {
                return Keys_SR.GetString("ENode_Location21");
            }
        }

        public static string ENode_Location22
        {
            get
            {
                return Keys_SR.GetString("ENode_Location22");
            }
        }

        public static string ENode_Location23
        {
            get
            {
                return Keys_SR.GetString("ENode_Location23");
            }
        }

        public static string ENode_Location24
        {
            get
            {
                return Keys_SR.GetString("ENode_Location24");
            }
        }

        public static string ENode_Location25
        {
            get
            {
                return Keys_SR.GetString("ENode_Location25");
            }
        }

        public static string ENode_Location26
        {
            get
            {
                return Keys_SR.GetString("ENode_Location26");
            }
        }

        public static string ENode_Location3
        {
            get
            {
                return Keys_SR.GetString("ENode_Location3");
            }
        }

        public static string ENode_Location4
        {
            get
            {
                return Keys_SR.GetString("ENode_Location4");
            }
        }

        public static string ENode_Location5
        {
            get
            {
                return Keys_SR.GetString("ENode_Location5");
            }
        }

        public static string ENode_Location6
        {
            get
            {
                return Keys_SR.GetString("ENode_Location6");
            }
        }

        public static string ENode_Location7
        {
            get
            {
                return Keys_SR.GetString("ENode_Location7");
            }
        }

        public static string ENode_Location8
        {
            get
            {
                return Keys_SR.GetString("ENode_Location8");
            }
        }

        public static string ENode_Location9
        {
            get
            {
                return Keys_SR.GetString("ENode_Location9");
            }
        }

        /// <summary>
        /// Ends the ENode group. Like the Location entries it takes no arguments, so its text
        /// cannot include a number or name supplied at run time unless a caller adds one
        /// afterwards.
        /// </summary>
        public static string ENode_Undefined
        {
            get
            {
                return Keys_SR.GetString("ENode_Undefined");
            }
        }

        /// <summary>
        /// Eight ENodeType accessors: Bus, CoupledLine, Line, LineTap, Location, Tap, Transformer
        /// and Winding. The ENodeTypeLabel group below covers a different set, with Unknown in
        /// place of CoupledLine. A name-for-name pairing between the two groups therefore breaks
        /// down for those two members.
        /// </summary>
        public static string ENodeType_Bus
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Bus");
            }
        }

        /// <summary>
        /// The only ENodeType key among these accessors without an ENodeTypeLabel counterpart. Code
        /// that picks a label by type name finds no ENodeTypeLabel_CoupledLine property in SR.
        /// </summary>
        public static string ENodeType_CoupledLine
        {
            get
            {
                return Keys_SR.GetString("ENodeType_CoupledLine");
            }
        }

        public static string ENodeType_Line
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Line");
            }
        }

        public static string ENodeType_LineTap
        {
            get
            {
                return Keys_SR.GetString("ENodeType_LineTap");
            }
        }

        public static string ENodeType_Location
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Location");
            }
        }

        public static string ENodeType_Tap
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Tap");
            }
        }

        public static string ENodeType_Transformer
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Transformer");
            }
        }

        public static string ENodeType_Winding
        {
            get
            {
                return Keys_SR.GetString("ENodeType_Winding");
            }
        }

        /// <summary>
        /// Eight ENodeTypeLabel accessors, read separately from the ENodeType keys. For the same
        /// node kind, the label and the type name are distinct resources. They can differ in
        /// wording, length or capitalisation in each language.
        /// </summary>
        public static string ENodeTypeLabel_Bus
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Bus");
            }
        }

        public static string ENodeTypeLabel_Line
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Line");
            }
        }

        public static string ENodeTypeLabel_LineTap
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_LineTap");
            }
        }

        public static string ENodeTypeLabel_Location
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Location");
            }
        }

        public static string ENodeTypeLabel_Tap
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Tap");
            }
        }

        public static string ENodeTypeLabel_Transformer
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Transformer");
            }
        }

        /// <summary>
        /// Has no matching ENodeType key. It is an ordinary lookup and is not returned
        /// automatically when some other key is missing; an absent key still produces null, not
        /// this text.
        /// </summary>
        public static string ENodeTypeLabel_Unknown
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Unknown");
            }
        }

        public static string ENodeTypeLabel_Winding
        {
            get
            {
                return Keys_SR.GetString("ENodeTypeLabel_Winding");
            }
        }

        /// <summary>
        /// First of the EPRDCErr_Err accessors, which are keyed by a four-digit suffix; this
        /// opening run covers Err1900 to Err1903, four keys. The digits are ordinary characters in
        /// the key and are never parsed or range-checked. No member here converts a numeric code
        /// into its property. Gaps between runs, such as from 1903 to 2001, only mean that no key
        /// with those digits has an accessor.
        /// </summary>
        public static string EPRDCErr_Err1900
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err1900");
            }
        }

        public static string EPRDCErr_Err1901
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err1901");
            }
        }

        public static string EPRDCErr_Err1902
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err1902");
            }
        }

        public static string EPRDCErr_Err1903
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err1903");
            }
        }

        /// <summary>
        /// Run of six keys, Err2001 to Err2006. These getters hold no lock of their own and
        /// allocate nothing themselves. Calls from several threads go straight into the one shared
        /// ResourceManager instance held by Keys_SR.
        /// </summary>
        public static string EPRDCErr_Err2001
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2001");
            }
        }

        public static string EPRDCErr_Err2002
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2002");
            }
        }

        public static string EPRDCErr_Err2003
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2003");
            }
        }

        public static string EPRDCErr_Err2004
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2004");
            }
        }

        public static string EPRDCErr_Err2005
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2005");
            }
        }

        public static string EPRDCErr_Err2006
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2006");
            }
        }

        /// <summary>
        /// Two keys only, Err2051 and Err2052. Like every property here, they read Keys_SR's shared
        /// culture. Text requested on a background thread is therefore in the language set through
        /// SR.Culture, or in that thread's own CurrentUICulture when SR.Culture is null.
        /// </summary>
        public static string EPRDCErr_Err2051
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2051");
            }
        }

        public static string EPRDCErr_Err2052
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2052");
            }
        }

        /// <summary>
        /// Nine keys, Err2071 to Err2079. Suppose a resource set loads but lacks one of these keys.
        /// That getter yields null, while the other eight in the run still return text, so a
        /// partial translation shows up key by key rather than as one failure.
        /// </summary>
        public static string EPRDCErr_Err2071
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2071");
            }
        }

        public static string EPRDCErr_Err2072
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2072");
            }
        }

        public static string EPRDCErr_Err2073
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2073");
            }
        }

        public static string EPRDCErr_Err2074
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2074");
            }
        }

        public static string EPRDCErr_Err2075
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2075");
            }
        }

        public static string EPRDCErr_Err2076
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2076");
            }
        }

        public static string EPRDCErr_Err2077
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2077");
            }
        }

        public static string EPRDCErr_Err2078
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2078");
            }
        }

        public static string EPRDCErr_Err2079
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2079");
            }
        }

        /// <summary>
        /// Six keys, Err2091 to Err2096. Reading one of them inside a loop repeats the lookup on
        /// every iteration, because SR stores nothing between calls. Assigning the result to a
        /// local once is the only caching available at this level.
        /// </summary>
        public static string EPRDCErr_Err2091
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2091");
            }
        }

        public static string EPRDCErr_Err2092
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2092");
            }
        }

        public static string EPRDCErr_Err2093
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2093");
            }
        }

        public static string EPRDCErr_Err2094
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2094");
            }
        }

        public static string EPRDCErr_Err2095
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2095");
            }
        }

        public static string EPRDCErr_Err2096
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2096");
            }
        }

        /// <summary>
        /// Twenty-four consecutive keys, Err2121 to Err2144. Inserting an accessor in the middle of
        /// a run needs no renumbering elsewhere, because each property stands alone. Ordering only
        /// affects how easily a reader finds a key.
        /// </summary>
        public static string EPRDCErr_Err2121
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2121");
            }
        }

        public static string EPRDCErr_Err2122
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2122");
            }
        }

        public static string EPRDCErr_Err2123
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2123");
            }
        }

        public static string EPRDCErr_Err2124
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2124");
            }
        }

        public static string EPRDCErr_Err2125
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2125");
            }
        }

        public static string EPRDCErr_Err2126
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2126");
            }
        }

        public static string EPRDCErr_Err2127
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2127");
            }
        }

        public static string EPRDCErr_Err2128
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2128");
            }
        }

        public static string EPRDCErr_Err2129
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2129");
            }
        }

        public static string EPRDCErr_Err2130
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2130");
            }
        }

        public static string EPRDCErr_Err2131
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2131");
            }
        }

        public static string EPRDCErr_Err2132
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2132");
            }
        }

        public static string EPRDCErr_Err2133
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2133");
            }
        }

        public static string EPRDCErr_Err2134
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2134");
            }
        }

        public static string EPRDCErr_Err2135
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2135");
            }
        }

        public static string EPRDCErr_Err2136
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2136");
            }
        }

        public static string EPRDCErr_Err2137
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2137");
            }
        }

        public static string EPRDCErr_Err2138
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2138");
            }
        }

        public static string EPRDCErr_Err2139
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2139");
            }
        }

        public static string EPRDCErr_Err2140
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2140");
            }
        }

        public static string EPRDCErr_Err2141
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2141");
            }
        }

        public static string EPRDCErr_Err2142
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2142");
            }
        }

        public static string EPRDCErr_Err2143
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2143");
            }
        }

        public static string EPRDCErr_Err2144
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2144");
            }
        }

        /// <summary>
        /// Nine keys, Err2171 to Err2179. Removing an accessor does not remove its resource entry.
        /// Removing the entry while keeping the accessor makes the getter return null at run time
        /// instead of failing the build, because a key is checked only when it is looked up.
        /// </summary>
        public static string EPRDCErr_Err2171
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2171");
            }
        }

        public static string EPRDCErr_Err2172
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2172");
            }
        }

        public static string EPRDCErr_Err2173
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2173");
            }
        }

        public static string EPRDCErr_Err2174
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2174");
            }
        }

        public static string EPRDCErr_Err2175
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2175");
            }
        }

        public static string EPRDCErr_Err2176
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2176");
            }
        }

        public static string EPRDCErr_Err2177
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2177");
            }
        }

        public static string EPRDCErr_Err2178
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2178");
            }
        }

        public static string EPRDCErr_Err2179
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2179");
            }
        }

        /// <summary>
        /// Seven keys, Err2201 to Err2207. The returned string is exactly what the resource holds,
        /// including any leading or trailing spaces and embedded line breaks. Nothing here trims or
        /// normalises it.
        /// </summary>
        public static string EPRDCErr_Err2201
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2201");
            }
        }

        public static string EPRDCErr_Err2202
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2202");
            }
        }

        public static string EPRDCErr_Err2203
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2203");
            }
        }

        public static string EPRDCErr_Err2204
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2204");
            }
        }

        public static string EPRDCErr_Err2205
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2205");
            }
        }

        public static string EPRDCErr_Err2206
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2206");
            }
        }

        public static string EPRDCErr_Err2207
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2207");
            }
        }

        /// <summary>
        /// Six keys, Err2231 to Err2236. Each getter reads the static culture once, at the moment
        /// of the call. If another thread changes SR.Culture between two gets, consecutive messages
        /// can come back in different languages.
        /// </summary>
        public static string EPRDCErr_Err2231
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2231");
            }
        }

        public static string EPRDCErr_Err2232
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2232");
            }
        }

        public static string EPRDCErr_Err2233
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2233");
            }
        }

        public static string EPRDCErr_Err2234
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2234");
            }
        }

        public static string EPRDCErr_Err2235
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2235");
            }
        }

        public static string EPRDCErr_Err2236
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2236");
            }
        }

        /// <summary>
        /// Sixteen keys, Err2261 to Err2276. SR raises no change notification of any kind. A
        /// binding or cached copy that reads one of these static properties keeps its text when
        /// Culture changes later; the new language appears only when the property is read again.
        /// </summary>
        public static string EPRDCErr_Err2261
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2261");
            }
        }

        public static string EPRDCErr_Err2262
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2262");
            }
        }

        public static string EPRDCErr_Err2263
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2263");
            }
        }

        public static string EPRDCErr_Err2264
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2264");
            }
        }

        public static string EPRDCErr_Err2265
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2265");
            }
        }

        public static string EPRDCErr_Err2266
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2266");
            }
        }

        public static string EPRDCErr_Err2267
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2267");
            }
        }

        public static string EPRDCErr_Err2268
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2268");
            }
        }

        public static string EPRDCErr_Err2269
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2269");
            }
        }

        public static string EPRDCErr_Err2270
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2270");
            }
        }

        public static string EPRDCErr_Err2271
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2271");
            }
        }

        public static string EPRDCErr_Err2272
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2272");
            }
        }

        public static string EPRDCErr_Err2273
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2273");
            }
        }

        public static string EPRDCErr_Err2274
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2274");
            }
        }

        public static string EPRDCErr_Err2275
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2275");
            }
        }

        public static string EPRDCErr_Err2276
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2276");
            }
        }

        /// <summary>
        /// Thirteen keys, Err2301 to Err2313. The manager was built from typeof(SR).Assembly, so
        /// text comes only from that assembly's resources and its satellites. An entry with the
        /// same key name placed in any other assembly's resources is never seen by these getters.
        /// </summary>
        public static string EPRDCErr_Err2301
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2301");
            }
        }

        public static string EPRDCErr_Err2302
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2302");
            }
        }

        public static string EPRDCErr_Err2303
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2303");
            }
        }

        public static string EPRDCErr_Err2304
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2304");
            }
        }

        public static string EPRDCErr_Err2305
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2305");
            }
        }

        public static string EPRDCErr_Err2306
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2306");
            }
        }

        public static string EPRDCErr_Err2307
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2307");
            }
        }

        public static string EPRDCErr_Err2308
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2308");
            }
        }

        public static string EPRDCErr_Err2309
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2309");
            }
        }

        public static string EPRDCErr_Err2310
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2310");
            }
        }

        public static string EPRDCErr_Err2311
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2311");
            }
        }

        public static string EPRDCErr_Err2312
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2312");
            }
        }

        public static string EPRDCErr_Err2313
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2313");
            }
        }

        /// <summary>
        /// Twenty-nine keys, Err2331 to Err2359, the longest run in the class. Each key literal
        /// appears once in SR, inside its getter, and once more as a Keys_SR constant. Searching
        /// for the property name finds the code paths that use a given message.
        /// </summary>
        public static string EPRDCErr_Err2331
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2331");
            }
        }

        public static string EPRDCErr_Err2332
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2332");
            }
        }

        public static string EPRDCErr_Err2333
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2333");
            }
        }

        public static string EPRDCErr_Err2334
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2334");
            }
        }

        public static string EPRDCErr_Err2335
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2335");
            }
        }

        public static string EPRDCErr_Err2336
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2336");
            }
        }

        public static string EPRDCErr_Err2337
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2337");
            }
        }

        public static string EPRDCErr_Err2338
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2338");
            }
        }

        public static string EPRDCErr_Err2339
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2339");
            }
        }

        public static string EPRDCErr_Err2340
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2340");
            }
        }

        public static string EPRDCErr_Err2341
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2341");
            }
        }

        public static string EPRDCErr_Err2342
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2342");
            }
        }

        public static string EPRDCErr_Err2343
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2343");
            }
        }

        public static string EPRDCErr_Err2344
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2344");
            }
        }

        public static string EPRDCErr_Err2345
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2345");
            }
        }

        public static string EPRDCErr_Err2346
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2346");
            }
        }

        public static string EPRDCErr_Err2347
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2347");
            }
        }

        public static string EPRDCErr_Err2348
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2348");
            }
        }

        public static string EPRDCErr_Err2349
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2349");
            }
        }

        public static string EPRDCErr_Err2350
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2350");
            }
        }

        public static string EPRDCErr_Err2351
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2351");
            }
        }

        public static string EPRDCErr_Err2352
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2352");
            }
        }

        public static string EPRDCErr_Err2353
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2353");
            }
        }

        public static string EPRDCErr_Err2354
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2354");
            }
        }

        public static string EPRDCErr_Err2355
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2355");
            }
        }

        public static string EPRDCErr_Err2356
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2356");
            }
        }

        public static string EPRDCErr_Err2357
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2357");
            }
        }

        public static string EPRDCErr_Err2358
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2358");
            }
        }

        public static string EPRDCErr_Err2359
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2359");
            }
        }

        /// <summary>
        /// Twenty keys, Err2381 to Err2400. Suppose the resource holds an empty string for one of
        /// these keys. The getter returns that empty string, which is distinct from the null
        /// returned for an absent key. A caller that tests only for null treats the empty text as
        /// present.
        /// </summary>
        public static string EPRDCErr_Err2381
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2381");
            }
        }

        public static string EPRDCErr_Err2382
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2382");
            }
        }

        public static string EPRDCErr_Err2383
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2383");
            }
        }

        public static string EPRDCErr_Err2384
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2384");
            }
        }

        public static string EPRDCErr_Err2385
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2385");
            }
        }

        public static string EPRDCErr_Err2386
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2386");
            }
        }

        public static string EPRDCErr_Err2387
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2387");
            }
        }

        public static string EPRDCErr_Err2388
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2388");
            }
        }

        public static string EPRDCErr_Err2389
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2389");
            }
        }

        public static string EPRDCErr_Err2390
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2390");
            }
        }

        public static string EPRDCErr_Err2391
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2391");
            }
        }

        public static string EPRDCErr_Err2392
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2392");
            }
        }

        public static string EPRDCErr_Err2393
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2393");
            }
        }

        public static string EPRDCErr_Err2394
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2394");
            }
        }

        public static string EPRDCErr_Err2395
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2395");
            }
        }

        public static string EPRDCErr_Err2396
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2396");
            }
        }

        public static string EPRDCErr_Err2397
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2397");
            }
        }

        public static string EPRDCErr_Err2398
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2398");
            }
        }

        public static string EPRDCErr_Err2399
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2399");
            }
        }

        public static string EPRDCErr_Err2400
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2400");
            }
        }

        /// <summary>
        /// Nine keys, Err2421 to Err2429. A property getter cannot take arguments, so a message
        /// that needs a run-time value cannot be produced here in one step. Within SR, only the
        /// Default...Label methods at the end combine a template with an argument.
        /// </summary>
        public static string EPRDCErr_Err2421
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2421");
            }
        }

        public static string EPRDCErr_Err2422
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2422");
            }
        }

        public static string EPRDCErr_Err2423
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2423");
            }
        }

        public static string EPRDCErr_Err2424
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2424");
            }
        }

        public static string EPRDCErr_Err2425
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2425");
            }
        }

        public static string EPRDCErr_Err2426
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2426");
            }
        }

        public static string EPRDCErr_Err2427
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2427");
            }
        }

        public static string EPRDCErr_Err2428
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2428");
            }
        }

        public static string EPRDCErr_Err2429
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2429");
            }
        }

        /// <summary>
        /// Eighteen keys, Err2451 to Err2468. Setting SR.Culture to CultureInfo.InvariantCulture
        /// makes these getters return the neutral text from the main assembly and skip every
        /// satellite. That is different from null, which follows each thread's UI culture.
        /// </summary>
        public static string EPRDCErr_Err2451
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2451");
            }
        }

        public static string EPRDCErr_Err2452
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2452");
            }
        }

        public static string EPRDCErr_Err2453
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2453");
            }
        }

        public static string EPRDCErr_Err2454
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2454");
            }
        }

        public static string EPRDCErr_Err2455
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2455");
            }
        }

        public static string EPRDCErr_Err2456
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2456");
            }
        }

        public static string EPRDCErr_Err2457
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2457");
            }
        }

        public static string EPRDCErr_Err2458
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2458");
            }
        }

        public static string EPRDCErr_Err2459
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2459");
            }
        }

        public static string EPRDCErr_Err2460
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2460");
            }
        }

        public static string EPRDCErr_Err2461
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2461");
            }
        }

        public static string EPRDCErr_Err2462
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2462");
            }
        }

        public static string EPRDCErr_Err2463
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2463");
            }
        }

        public static string EPRDCErr_Err2464
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2464");
            }
        }

        public static string EPRDCErr_Err2465
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2465");
            }
        }

        public static string EPRDCErr_Err2466
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2466");
            }
        }

        public static string EPRDCErr_Err2467
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2467");
            }
        }

        public static string EPRDCErr_Err2468
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2468");
            }
        }

        /// <summary>
        /// Ten keys, Err2491 to Err2500. The same text can appear under two different keys in one
        /// language, and one key can read differently across languages. Comparing returned strings
        /// says nothing reliable about which key produced them.
        /// </summary>
        public static string EPRDCErr_Err2491
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2491");
            }
        }

        public static string EPRDCErr_Err2492
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2492");
            }
        }

        public static string EPRDCErr_Err2493
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2493");
            }
        }

        public static string EPRDCErr_Err2494
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2494");
            }
        }

        public static string EPRDCErr_Err2495
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2495");
            }
        }

        public static string EPRDCErr_Err2496
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2496");
            }
        }

        public static string EPRDCErr_Err2497
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2497");
            }
        }

        public static string EPRDCErr_Err2498
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2498");
            }
        }

        public static string EPRDCErr_Err2499
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2499");
            }
        }

        public static string EPRDCErr_Err2500
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2500");
            }
        }

        /// <summary>
        /// Eighteen keys, Err2521 to Err2538. The manager behind them is referenced from a static
        /// field, and nothing in this class releases it or the resource sets it has loaded. They
        /// stay in memory as long as the type does.
        /// </summary>
        public static string EPRDCErr_Err2521
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2521");
            }
        }

        public static string EPRDCErr_Err2522
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2522");
            }
        }

        public static string EPRDCErr_Err2523
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2523");
            }
        }

        public static string EPRDCErr_Err2524
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2524");
            }
        }

        public static string EPRDCErr_Err2525
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2525");
            }
        }

        public static string EPRDCErr_Err2526
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2526");
            }
        }

        public static string EPRDCErr_Err2527
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2527");
            }
        }

        public static string EPRDCErr_Err2528
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2528");
            }
        }

        public static string EPRDCErr_Err2529
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2529");
            }
        }

        public static string EPRDCErr_Err2530
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2530");
            }
        }

        public static string EPRDCErr_Err2531
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2531");
            }
        }

        public static string EPRDCErr_Err2532
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2532");
            }
        }

        public static string EPRDCErr_Err2533
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2533");
            }
        }

        public static string EPRDCErr_Err2534
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2534");
            }
        }

        public static string EPRDCErr_Err2535
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2535");
            }
        }

        public static string EPRDCErr_Err2536
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2536");
            }
        }

        public static string EPRDCErr_Err2537
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2537");
            }
        }

        public static string EPRDCErr_Err2538
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2538");
            }
        }

        /// <summary>
        /// Ten keys, Err2561 to Err2570. SR.Culture only chooses which resource text is returned.
        /// Numbers or dates a caller later inserts into that text are formatted by whatever culture
        /// the caller uses, not by SR.Culture.
        /// </summary>
        public static string EPRDCErr_Err2561
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2561");
            }
        }

        public static string EPRDCErr_Err2562
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2562");
            }
        }

        public static string EPRDCErr_Err2563
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2563");
            }
        }

        public static string EPRDCErr_Err2564
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2564");
            }
        }

        public static string EPRDCErr_Err2565
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2565");
            }
        }

        public static string EPRDCErr_Err2566
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2566");
            }
        }

        public static string EPRDCErr_Err2567
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2567");
            }
        }

        public static string EPRDCErr_Err2568
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2568");
            }
        }

        public static string EPRDCErr_Err2569
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2569");
            }
        }

        public static string EPRDCErr_Err2570
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2570");
            }
        }

        /// <summary>
        /// Thirteen keys, Err2591 to Err2603. A missing key alone never makes these getters throw.
        /// When no resource set can be found for the culture chain at all, the lookup throws
        /// instead, so the first error message requested in that situation raises an exception
        /// rather than returning text.
        /// </summary>
        public static string EPRDCErr_Err2591
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2591");
            }
        }

        public static string EPRDCErr_Err2592
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2592");
            }
        }

        public static string EPRDCErr_Err2593
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2593");
            }
        }

        public static string EPRDCErr_Err2594
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2594");
            }
        }

        public static string EPRDCErr_Err2595
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2595");
            }
        }

        public static string EPRDCErr_Err2596
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2596");
            }
        }

        public static string EPRDCErr_Err2597
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2597");
            }
        }

        public static string EPRDCErr_Err2598
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2598");
            }
        }

        public static string EPRDCErr_Err2599
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2599");
            }
        }

        public static string EPRDCErr_Err2600
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2600");
            }
        }

        public static string EPRDCErr_Err2601
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2601");
            }
        }

        public static string EPRDCErr_Err2602
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2602");
            }
        }

        public static string EPRDCErr_Err2603
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2603");
            }
        }

        /// <summary>
        /// Twenty-five keys, Err2621 to Err2645. Every property has only a getter, so no text can
        /// be overridden from code. Different wording needs a different resource entry or a
        /// different selected culture.
        /// </summary>
        public static string EPRDCErr_Err2621
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2621");
            }
        }

        public static string EPRDCErr_Err2622
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2622");
            }
        }

        public static string EPRDCErr_Err2623
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2623");
            }
        }

        public static string EPRDCErr_Err2624
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2624");
            }
        }

        public static string EPRDCErr_Err2625
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2625");
            }
        }

        public static string EPRDCErr_Err2626
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2626");
            }
        }

        public static string EPRDCErr_Err2627
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2627");
            }
        }

        public static string EPRDCErr_Err2628
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2628");
            }
        }

        public static string EPRDCErr_Err2629
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2629");
            }
        }

        public static string EPRDCErr_Err2630
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2630");
            }
        }

        public static string EPRDCErr_Err2631
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2631");
            }
        }

        public static string EPRDCErr_Err2632
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2632");
            }
        }

        public static string EPRDCErr_Err2633
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2633");
            }
        }

        public static string EPRDCErr_Err2634
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2634");
            }
        }

        public static string EPRDCErr_Err2635
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2635");
            }
        }

        public static string EPRDCErr_Err2636
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2636");
            }
        }

        public static string EPRDCErr_Err2637
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2637");
            }
        }

        public static string EPRDCErr_Err2638
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2638");
            }
        }

        public static string EPRDCErr_Err2639
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2639");
            }
        }

        public static string EPRDCErr_Err2640
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2640");
            }
        }

        public static string EPRDCErr_Err2641
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2641");
            }
        }

        public static string EPRDCErr_Err2642
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2642");
            }
        }

        public static string EPRDCErr_Err2643
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2643");
            }
        }

        public static string EPRDCErr_Err2644
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2644");
            }
        }

        public static string EPRDCErr_Err2645
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2645");
            }
        }

        /// <summary>
        /// Sixteen keys, Err2671 to Err2686. For every property in SR, the property name and its
        /// key are spelled identically. Reflection over SR's public static string properties
        /// therefore yields every key name handled by a property.
        /// </summary>
        public static string EPRDCErr_Err2671
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2671");
            }
        }

        public static string EPRDCErr_Err2672
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2672");
            }
        }

        public static string EPRDCErr_Err2673
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2673");
            }
        }

        public static string EPRDCErr_Err2674
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2674");
            }
        }

        public static string EPRDCErr_Err2675
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2675");
            }
        }

        public static string EPRDCErr_Err2676
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2676");
            }
        }

        public static string EPRDCErr_Err2677
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2677");
            }
        }

        public static string EPRDCErr_Err2678
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2678");
            }
        }

        public static string EPRDCErr_Err2679
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2679");
            }
        }

        public static string EPRDCErr_Err2680
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2680");
            }
        }

        public static string EPRDCErr_Err2681
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2681");
            }
        }

        public static string EPRDCErr_Err2682
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2682");
            }
        }

        public static string EPRDCErr_Err2683
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2683");
            }
        }

        public static string EPRDCErr_Err2684
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2684");
            }
        }

        public static string EPRDCErr_Err2685
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2685");
            }
        }

        public static string EPRDCErr_Err2686
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2686");
            }
        }

        /// <summary>
        /// Seventeen keys, Err2711 to Err2727. When the satellite assembly for the selected culture
        /// is absent, lookup moves on to the parent culture and then the neutral resources without
        /// error. A missing translation shows up as fallback-language text, not as a failure.
        /// </summary>
        public static string EPRDCErr_Err2711
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2711");
            }
        }

        public static string EPRDCErr_Err2712
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2712");
            }
        }

        public static string EPRDCErr_Err2713
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2713");
            }
        }

        public static string EPRDCErr_Err2714
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2714");
            }
        }

        public static string EPRDCErr_Err2715
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2715");
            }
        }

        public static string EPRDCErr_Err2716
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2716");
            }
        }

        public static string EPRDCErr_Err2717
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2717");
            }
        }

        public static string EPRDCErr_Err2718
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2718");
            }
        }

        public static string EPRDCErr_Err2719
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2719");
            }
        }

        public static string EPRDCErr_Err2720
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2720");
            }
        }

        public static string EPRDCErr_Err2721
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2721");
            }
        }

        public static string EPRDCErr_Err2722
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2722");
            }
        }

        public static string EPRDCErr_Err2723
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2723");
            }
        }

        public static string EPRDCErr_Err2724
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2724");
            }
        }

        public static string EPRDCErr_Err2725
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2725");
            }
        }

        public static string EPRDCErr_Err2726
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2726");
            }
        }

        public static string EPRDCErr_Err2727
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2727");
            }
        }

        /// <summary>
        /// Eleven keys, Err2751 to Err2761. These lookups pass an explicit culture argument to
        /// ResourceManager. Once SR.Culture holds a non-null value, changing
        /// Thread.CurrentThread.CurrentUICulture has no effect on what these getters return.
        /// </summary>
        public static string EPRDCErr_Err2751
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2751");
            }
        }

        public static string EPRDCErr_Err2752
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2752");
            }
        }

        public static string EPRDCErr_Err2753
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2753");
            }
        }

        public static string EPRDCErr_Err2754
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2754");
            }
        }

        public static string EPRDCErr_Err2755
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2755");
            }
        }

        public static string EPRDCErr_Err2756
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2756");
            }
        }

        public static string EPRDCErr_Err2757
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2757");
            }
        }

        public static string EPRDCErr_Err2758
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2758");
            }
        }

        public static string EPRDCErr_Err2759
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2759");
            }
        }

        public static string EPRDCErr_Err2760
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2760");
            }
        }

        public static string EPRDCErr_Err2761
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2761");
            }
        }

        /// <summary>
        /// Ten keys, Err2781 to Err2790. The returned string contains only what the resource
        /// stores. Adding the code number, a title or punctuation around the message is left to the
        /// caller.
        /// </summary>
        public static string EPRDCErr_Err2781
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2781");
            }
        }

        public static string EPRDCErr_Err2782
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2782");
            }
        }

        public static string EPRDCErr_Err2783
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2783");
            }
        }

        public static string EPRDCErr_Err2784
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2784");
            }
        }

        public static string EPRDCErr_Err2785
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2785");
            }
        }

        public static string EPRDCErr_Err2786
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2786");
            }
        }

        public static string EPRDCErr_Err2787
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2787");
            }
        }

        public static string EPRDCErr_Err2788
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2788");
            }
        }

        public static string EPRDCErr_Err2789
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2789");
            }
        }

        public static string EPRDCErr_Err2790
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2790");
            }
        }

        /// <summary>
        /// Four keys, Err2821 to Err2824. Removing or renaming one of these properties breaks its
        /// callers at compile time. Changing the key literal inside a getter compiles cleanly and
        /// shows up only at run time, as a null result.
        /// </summary>
        public static string EPRDCErr_Err2821
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2821");
            }
        }

        public static string EPRDCErr_Err2822
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2822");
            }
        }

        public static string EPRDCErr_Err2823
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2823");
            }
        }

        public static string EPRDCErr_Err2824
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2824");
            }
        }

        /// <summary>
        /// A single key, Err2851, with no neighbours in its run. In every other respect it is
        /// looked up exactly like the rest.
        /// </summary>
        public static string EPRDCErr_Err2851
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2851");
            }
        }

        /// <summary>
        /// Two keys, Err2871 and Err2872. ResourceManager matches the full key, so the two cannot
        /// share one resource entry even if their text is the same in every language. Each must
        /// exist on its own.
        /// </summary>
        public static string EPRDCErr_Err2871
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2871");
            }
        }

        public static string EPRDCErr_Err2872
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2872");
            }
        }

        /// <summary>
        /// Fourteen keys, Err2881 to Err2894. Reading a property is the only operation offered. SR
        /// has no way to list available keys or test for existence, so a null check on the result
        /// serves as the existence test.
        /// </summary>
        public static string EPRDCErr_Err2881
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2881");
            }
        }

        public static string EPRDCErr_Err2882
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2882");
            }
        }

        public static string EPRDCErr_Err2883
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2883");
            }
        }

        public static string EPRDCErr_Err2884
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2884");
            }
        }

        public static string EPRDCErr_Err2885
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2885");
            }
        }

        public static string EPRDCErr_Err2886
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2886");
            }
        }

        public static string EPRDCErr_Err2887
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2887");
            }
        }

        public static string EPRDCErr_Err2888
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2888");
            }
        }

        public static string EPRDCErr_Err2889
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2889");
            }
        }

        public static string EPRDCErr_Err2890
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2890");
            }
        }

        public static string EPRDCErr_Err2891
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2891");
            }
        }

        public static string EPRDCErr_Err2892
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2892");
            }
        }

        public static string EPRDCErr_Err2893
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2893");
            }
        }

        public static string EPRDCErr_Err2894
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2894");
            }
        }

        /// <summary>
        /// Twelve keys, Err2901 to Err2912, the last EPRDCErr run. After it come the unit names and
        /// then the label methods, which are the only members of SR that take parameters.
        /// </summary>
        public static string EPRDCErr_Err2901
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2901");
            }
        }

        public static string EPRDCErr_Err2902
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2902");
            }
        }

        public static string EPRDCErr_Err2903
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2903");
            }
        }

        public static string EPRDCErr_Err2904
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2904");
            }
        }

        public static string EPRDCErr_Err2905
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2905");
            }
        }

        public static string EPRDCErr_Err2906
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2906");
            }
        }

        public static string EPRDCErr_Err2907
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2907");
            }
        }

        public static string EPRDCErr_Err2908
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2908");
            }
        }

        public static string EPRDCErr_Err2909
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2909");
            }
        }

        public static string EPRDCErr_Err2910
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2910");
            }
        }

        public static string EPRDCErr_Err2911
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2911");
            }
        }

        public static string EPRDCErr_Err2912
        {
            get
            {
                return Keys_SR.GetString("EPRDCErr_Err2912");
            }
        }

        /// <summary>
        /// Four unit accessors: Cycles, Degrees, kV and Ohms. Keys_SR declares no constants for
        /// these four keys. Inside the assembly they can be named only through these properties or
        /// a literal string.
        /// </summary>
        public static string EUnits_Cycles
        {
            get
            {
                return Keys_SR.GetString("EUnits_Cycles");
            }
        }

        /// <summary>
        /// Only the unit word or symbol is returned. The number it accompanies is not part of this
        /// text, so the caller decides the spacing and order between value and unit.
        /// </summary>
        public static string EUnits_Degrees
        {
            get
            {
                return Keys_SR.GetString("EUnits_Degrees");
            }
        }

        /// <summary>
        /// The key mixes lower and upper case. Names are matched case-sensitively here, so a
        /// resource entry spelled EUnits_KV would not be found, and this getter would return null.
        /// </summary>
        public static string EUnits_kV
        {
            get
            {
                return Keys_SR.GetString("EUnits_kV");
            }
        }

        /// <summary>
        /// Returns whatever the resource stores, which may be a word or a symbol. Any non-ASCII
        /// character arrives inside an ordinary .NET string and needs no decoding by callers.
        /// </summary>
        public static string EUnits_Ohms
        {
            get
            {
                return Keys_SR.GetString("EUnits_Ohms");
            }
        }

        /// <summary>
        /// Looks up the DefaultBusLabel template and formats it with sLocation as argument 0. If
        /// the template were "Bus {0}", DefaultBusLabel("North") would give "Bus North". A template
        /// without {0} ignores the argument. A template referring to {1} throws FormatException,
        /// because only one argument is supplied.
        /// </summary>
        public static string DefaultBusLabel(string sLocation)
        {
            // The argument is wrapped in a new one-element object array on every call. Passing
            // null for sLocation gives an array holding null. string.Format renders that as an
            // empty string, so the label then contains only the template's fixed text.
            return Keys_SR.GetString("DefaultBusLabel", new object[] { sLocation });
        }

        /// <summary>
        /// Same two-step path as DefaultBusLabel, using the DefaultCTLabel template. Its only
        /// inputs besides the key are sLocation and the selected culture. Two calls with the same
        /// location under the same culture settings return equal text.
        /// </summary>
        public static string DefaultCTLabel(string sLocation)
        {
            return Keys_SR.GetString("DefaultCTLabel", new object[] { sLocation });
        }

        /// <summary>
        /// Formats the DefaultCVTLabel template. Braces in the template that are not placeholders
        /// must be written doubled, as {{ and }}, in every translation. Otherwise string.Format
        /// throws FormatException, and it does so only for the culture whose text is malformed.
        /// </summary>
        public static string DefaultCVTLabel(string sLocation)
        {
            return Keys_SR.GetString("DefaultCVTLabel", new object[] { sLocation });
        }

        /// <summary>
        /// Formats DefaultLineLabel with the location string. The argument is inserted verbatim: no
        /// trimming, escaping or length limit is applied. An empty location leaves nothing at the
        /// placeholder.
        /// </summary>
        public static string DefaultLineLabel(string sLocation)
        {
            return Keys_SR.GetString("DefaultLineLabel", new object[] { sLocation });
        }

        /// <summary>
        /// The int is boxed into the object array and converted by string.Format using the thread's
        /// CurrentCulture, not SR.Culture. With a plain {0}, 3 becomes "3" and -3 becomes "-3",
        /// using the current culture's negative sign. A format item such as {0:D2} in the template
        /// would turn 3 into "03".
        /// </summary>
        public static string DefaultLoadLabel(int iNumber)
        {
            return Keys_SR.GetString("DefaultLoadLabel", new object[] { iNumber });
        }

        /// <summary>
        /// Same integer path for DefaultMagBranchLabel. No range check is made, so 0 and negative
        /// numbers are formatted like any other value. int.MaxValue prints in full as 2147483647;
        /// nothing here adds to the number, so it cannot overflow.
        /// </summary>
        public static string DefaultMagBranchLabel(int iNumber)
        {
            return Keys_SR.GetString("DefaultMagBranchLabel", new object[] { iNumber });
        }

        /// <summary>
        /// Differs from the other integer label methods only in its parameter name. The number goes
        /// through the same lookup and formatting steps.
        /// </summary>
        public static string DefaultSourceLabel(int iSourceNumber)
        {
            return Keys_SR.GetString("DefaultSourceLabel", new object[] { iSourceNumber });
        }

        /// <summary>
        /// Formats DefaultTapLineLabel with the number. The value is passed unchanged, and all
        /// layout comes from the resource text. For example, an alignment item such as {0,3} in the
        /// template would pad 7 to "  7".
        /// </summary>
        public static string DefaultTapLineLabel(int iNumber)
        {
            return Keys_SR.GetString("DefaultTapLineLabel", new object[] { iNumber });
        }

        /// <summary>
        /// Each call repeats the lookup and allocates a new string. Building labels for items 1 to
        /// 100 in a loop costs 100 lookups and 100 format calls.
        /// </summary>
        public static string DefaultTestPointLabel(int iNumber)
        {
            return Keys_SR.GetString("DefaultTestPointLabel", new object[] { iNumber });
        }

        /// <summary>
        /// SR.Culture and CurrentCulture can differ. When they do, the template language and the
        /// number formatting come from different cultures, for example a French template with
        /// digits formatted under an English thread culture.
        /// </summary>
        public static string DefaultTransformerLabel(int iNumber)
        {
            return Keys_SR.GetString("DefaultTransformerLabel", new object[] { iNumber });
        }

        /// <summary>
        /// Last of the four location-based labels. Like DefaultBusLabel, DefaultCTLabel and
        /// DefaultCVTLabel, it places the string argument into the template as given and returns a
        /// new string on each call.
        /// </summary>
        public static string DefaultVTLabel(string sLocation)
        {
            return Keys_SR.GetString("DefaultVTLabel", new object[] { sLocation });
        }


        /// <summary>
        /// Holds the lookup machinery behind SR: the one ResourceManager, the selected culture, the
        /// two GetString overloads and a string constant for most keys. Because the class is
        /// internal, only code in the same assembly can reach it. Code outside can change the
        /// culture only through SR.Culture. Every member is static, so there is exactly one culture
        /// setting and one manager for the whole application domain.
        /// </summary>
        internal class Keys_SR
        {

            /// <summary>
            /// The base name must match the manifest name of the embedded resources without the
            /// ".resources" extension. ResourceManager therefore looks for
            /// "Obsaro.ETAModel.LocalizedStrings.SR.srt.resources" in this assembly and in a
            /// satellite assembly for each culture. Moving or renaming SR does not change this
            /// string. If the string and the embedded name drift apart, the first lookup throws
            /// MissingManifestResourceException instead of returning null. The manager is created
            /// by the static initializer of Keys_SR and shared by every caller on every thread.
            /// ResourceManager keeps each resource set it has loaded, so only the first lookup for
            /// a given culture pays the loading cost.
            /// </summary>
            public static ResourceManager resourceManager = new System.Resources.ResourceManager("Obsaro.ETAModel.LocalizedStrings.SR.srt", typeof(SR).Assembly);

            /// <summary>
            /// One static field shared by every caller, not one per thread. It starts null, which
            /// ResourceManager treats as the calling thread's CurrentUICulture. Until something
            /// assigns it, different threads can therefore see text in their own UI languages.
            /// </summary>
            static CultureInfo _culture = null;

            /// <summary>
            /// A plain read and write of _culture, with no locking and no validation. A reference
            /// assignment is atomic, so a concurrent reader sees either the old culture or the new
            /// one, never a mixture.
            /// </summary>
            public static CultureInfo Culture
            {
                get
                {
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }

            /// <summary>
            /// Passes the key and the current _culture to the shared manager and returns its answer
            /// unchanged. The answer is the text from the nearest culture in the fallback chain
            /// that has the key, or null if none has it. A null key makes ResourceManager throw
            /// ArgumentNullException.
            /// </summary>
            public static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }


            /// <summary>
            /// Resolves the template first, then formats it with args. string.Format requires a
            /// non-null format string, so a missing key here throws ArgumentNullException instead
            /// of returning null as the one-argument overload does. A placeholder index at or
            /// beyond args.Length throws FormatException; with the single argument the label
            /// methods pass, only index 0 is valid.
            /// </summary>
            public static string GetString(string key, object[] args)
            {

                // The template must be resolved in _culture before formatting, because a
                // translation can put {0} anywhere in its wording. string.Format then fills the
                // placeholder wherever it appears, so the same argument lands in the right spot
                // for every language.
                return string.Format(resourceManager.GetString(key, _culture), args);
            }

            /// <summary>
            /// Each constant's value equals its own identifier, so Keys_SR.DefaultBusLabel is the
            /// string "DefaultBusLabel". As const fields, their values are compiled into every
            /// caller that uses them. Changing a value takes effect in a caller only after that
            /// caller is recompiled.
            /// </summary>
            public const string DefaultBusLabel = "DefaultBusLabel";

            public const string DefaultCTLabel = "DefaultCTLabel";

            public const string DefaultCVTLabel = "DefaultCVTLabel";

            public const string DefaultLineLabel = "DefaultLineLabel";

            public const string DefaultLoadLabel = "DefaultLoadLabel";

            public const string DefaultMagBranchLabel = "DefaultMagBranchLabel";

            public const string DefaultSourceLabel = "DefaultSourceLabel";

            public const string DefaultTapLineLabel = "DefaultTapLineLabel";

            public const string DefaultTestPointLabel = "DefaultTestPointLabel";

            public const string DefaultTransformerLabel = "DefaultTransformerLabel";

            public const string DefaultVTLabel = "DefaultVTLabel";

            /// <summary>
            /// Constants for the EAddItemCtVt, ECBPolesOpening, ECBStatus, ECtVt, ECtVtModel,
            /// ELoadSource and ELoadType keys, in the same order as SR's properties. These
            /// constants and the literals in SR's getters are separate copies of the same text.
            /// Renaming a key means changing both, plus the resource entry, to keep all three
            /// aligned.
            /// </summary>
            public const string EAddItemCtVt_CCVt = "EAddItemCtVt_CCVt";

            public const string EAddItemCtVt_Ct = "EAddItemCtVt_Ct";

            public const string EAddItemCtVt_Vt = "EAddItemCtVt_Vt";

            public const string ECBPolesOpening_PhaseA = "ECBPolesOpening_PhaseA";

            public const string ECBPolesOpening_PhaseAB = "ECBPolesOpening_PhaseAB";

            public const string ECBPolesOpening_PhaseABC = "ECBPolesOpening_PhaseABC";

            public const string ECBStatus_Closed = "ECBStatus_Closed";

            public const string ECBStatus_Open = "ECBStatus_Open";

            public const string ECtVt_CCVt = "ECtVt_CCVt";

            public const string ECtVt_Ct = "ECtVt_Ct";

            public const string ECtVt_Vt = "ECtVt_Vt";

            public const string ECtVtModel_Linear = "ECtVtModel_Linear";

            public const string ECtVtModel_Nonlinear = "ECtVtModel_Nonlinear";

            public const string ELoadSource_Load = "ELoadSource_Load";

            public const string ELoadSource_Source = "ELoadSource_Source";

            public const string ELoadType_Delta = "ELoadType_Delta";

            public const string ELoadType_Star = "ELoadType_Star";

            /// <summary>
            /// Thirteen EMeasurementPoint constants, RelayA to RelayL and Undefined, matching SR's
            /// properties one for one and in the same order.
            /// </summary>
            public const string EMeasurementPoint_RelayA = "EMeasurementPoint_RelayA";

            public const string EMeasurementPoint_RelayB = "EMeasurementPoint_RelayB";

            public const string EMeasurementPoint_RelayC = "EMeasurementPoint_RelayC";

            public const string EMeasurementPoint_RelayD = "EMeasurementPoint_RelayD";

            public const string EMeasurementPoint_RelayE = "EMeasurementPoint_RelayE";

            public const string EMeasurementPoint_RelayF = "EMeasurementPoint_RelayF";

            public const string EMeasurementPoint_RelayG = "EMeasurementPoint_RelayG";

            public const string EMeasurementPoint_RelayH = "EMeasurementPoint_RelayH";

            public const string EMeasurementPoint_RelayI = "EMeasurementPoint_RelayI";

            public const string EMeasurementPoint_RelayJ = "EMeasurementPoint_RelayJ";

            public const string EMeasurementPoint_RelayK = "EMeasurementPoint_RelayK";

            public const string EMeasurementPoint_RelayL = "EMeasurementPoint_RelayL";

            public const string EMeasurementPoint_Undefined = "EMeasurementPoint_Undefined";

            /// <summary>
            /// ENode_Location1 to ENode_Location26 and then ENode_Undefined, in the same text
            /// ordering as the properties, so Location10 follows Location1 here as well.
            /// </summary>
            public const string ENode_Location1 = "ENode_Location1";

            public const string ENode_Location10 = "ENode_Location10";

            public const string ENode_Location11 = "ENode_Location11";

            public const string ENode_Location12 = "ENode_Location12";

            public const string ENode_Location13 = "ENode_Location13";

            public const string ENode_Location14 = "ENode_Location14";

            public const string ENode_Location15 = "ENode_Location15";

            public const string ENode_Location16 = "ENode_Location16";

            public const string ENode_Location17 = "ENode_Location17";

            public const string ENode_Location18 = "ENode_Location18";

            public const string ENode_Location19 = "ENode_Location19";

            public const string ENode_Location2 = "ENode_Location2";

            public const string ENode_Location20 = "ENode_Location20";

            public const string ENode_Location21 = "ENode_Location21";

            public const string ENode_Location22 = "ENode_Location22";

            public const string ENode_Location23 = "ENode_Location23";

            public const string ENode_Location24 = "ENode_Location24";

            public const string ENode_Location25 = "ENode_Location25";

            public const string ENode_Location26 = "ENode_Location26";

            public const string ENode_Location3 = "ENode_Location3";

            public const string ENode_Location4 = "ENode_Location4";

            public const string ENode_Location5 = "ENode_Location5";

            public const string ENode_Location6 = "ENode_Location6";

            public const string ENode_Location7 = "ENode_Location7";

            public const string ENode_Location8 = "ENode_Location8";

            public const string ENode_Location9 = "ENode_Location9";

            public const string ENode_Undefined = "ENode_Undefined";

            /// <summary>
            /// ENodeType and ENodeTypeLabel constants. As with the properties, CoupledLine appears
            /// only among the ENodeType names and Unknown only among the ENodeTypeLabel names.
            /// </summary>
            public const string ENodeType_Bus = "ENodeType_Bus";

            public const string ENodeType_CoupledLine = "ENodeType_CoupledLine";

            public const string ENodeType_Line = "ENodeType_Line";

            public const string ENodeType_LineTap = "ENodeType_LineTap";

            public const string ENodeType_Location = "ENodeType_Location";

            public const string ENodeType_Tap = "ENodeType_Tap";

            public const string ENodeType_Transformer = "ENodeType_Transformer";

            public const string ENodeType_Winding = "ENodeType_Winding";

            public const string ENodeTypeLabel_Bus = "ENodeTypeLabel_Bus";

            public const string ENodeTypeLabel_Line = "ENodeTypeLabel_Line";

            public const string ENodeTypeLabel_LineTap = "ENodeTypeLabel_LineTap";

            public const string ENodeTypeLabel_Location = "ENodeTypeLabel_Location";

            public const string ENodeTypeLabel_Tap = "ENodeTypeLabel_Tap";

            public const string ENodeTypeLabel_Transformer = "ENodeTypeLabel_Transformer";

            public const string ENodeTypeLabel_Unknown = "ENodeTypeLabel_Unknown";

            public const string ENodeTypeLabel_Winding = "ENodeTypeLabel_Winding";

            /// <summary>
            /// EPRDCErr constants follow, one for each error accessor of SR and in the same runs,
            /// from Err1900 to Err2912. A constant alone creates neither a resource entry nor an
            /// accessor; it only names the key as a compile-time string.
            /// </summary>
            public const string EPRDCErr_Err1900 = "EPRDCErr_Err1900";

            public const string EPRDCErr_Err1901 = "EPRDCErr_Err1901";

            public const string EPRDCErr_Err1902 = "EPRDCErr_Err1902";

            public const string EPRDCErr_Err1903 = "EPRDCErr_Err1903";

            public const string EPRDCErr_Err2001 = "EPRDCErr_Err2001";

            public const string EPRDCErr_Err2002 = "EPRDCErr_Err2002";

            public const string EPRDCErr_Err2003 = "EPRDCErr_Err2003";

            public const string EPRDCErr_Err2004 = "EPRDCErr_Err2004";

            public const string EPRDCErr_Err2005 = "EPRDCErr_Err2005";

            public const string EPRDCErr_Err2006 = "EPRDCErr_Err2006";

            public const string EPRDCErr_Err2051 = "EPRDCErr_Err2051";

            public const string EPRDCErr_Err2052 = "EPRDCErr_Err2052";

            public const string EPRDCErr_Err2071 = "EPRDCErr_Err2071";

            public const string EPRDCErr_Err2072 = "EPRDCErr_Err2072";

            public const string EPRDCErr_Err2073 = "EPRDCErr_Err2073";

            public const string EPRDCErr_Err2074 = "EPRDCErr_Err2074";

            public const string EPRDCErr_Err2075 = "EPRDCErr_Err2075";

            public const string EPRDCErr_Err2076 = "EPRDCErr_Err2076";

            public const string EPRDCErr_Err2077 = "EPRDCErr_Err2077";

            public const string EPRDCErr_Err2078 = "EPRDCErr_Err2078";

            public const string EPRDCErr_Err2079 = "EPRDCErr_Err2079";

            public const string EPRDCErr_Err2091 = "EPRDCErr_Err2091";

            public const string EPRDCErr_Err2092 = "EPRDCErr_Err2092";

            public const string EPRDCErr_Err2093 = "EPRDCErr_Err2093";

            public const string EPRDCErr_Err2094 = "EPRDCErr_Err2094";

            public const string EPRDCErr_Err2095 = "EPRDCErr_Err2095";

            public const string EPRDCErr_Err2096 = "EPRDCErr_Err2096";

            public const string EPRDCErr_Err2121 = "EPRDCErr_Err2121";

            public const string EPRDCErr_Err2122 = "EPRDCErr_Err2122";

            public const string EPRDCErr_Err2123 = "EPRDCErr_Err2123";

            public const string EPRDCErr_Err2124 = "EPRDCErr_Err2124";

            public const string EPRDCErr_Err2125 = "EPRDCErr_Err2125";

            public const string EPRDCErr_Err2126 = "EPRDCErr_Err2126";

            public const string EPRDCErr_Err2127 = "EPRDCErr_Err2127";

            public const string EPRDCErr_Err2128 = "EPRDCErr_Err2128";

            public const string EPRDCErr_Err2129 = "EPRDCErr_Err2129";

            public const string EPRDCErr_Err2130 = "EPRDCErr_Err2130";

            public const string EPRDCErr_Err2131 = "EPRDCErr_Err2131";

            public const string EPRDCErr_Err2132 = "EPRDCErr_Err2132";

            public const string EPRDCErr_Err2133 = "EPRDCErr_Err2133";

            public const string EPRDCErr_Err2134 = "EPRDCErr_Err2134";

            public const string EPRDCErr_Err2135 = "EPRDCErr_Err2135";

            public const string EPRDCErr_Err2136 = "EPRDCErr_Err2136";

            public const string EPRDCErr_Err2137 = "EPRDCErr_Err2137";

            public const string EPRDCErr_Err2138 = "EPRDCErr_Err2138";

            public const string EPRDCErr_Err2139 = "EPRDCErr_Err2139";

            public const string EPRDCErr_Err2140 = "EPRDCErr_Err2140";

            public const string EPRDCErr_Err2141 = "EPRDCErr_Err2141";

            public const string EPRDCErr_Err2142 = "EPRDCErr_Err2142";

            public const string EPRDCErr_Err2143 = "EPRDCErr_Err2143";

            public const string EPRDCErr_Err2144 = "EPRDCErr_Err2144";

            public const string EPRDCErr_Err2171 = "EPRDCErr_Err2171";

            public const string EPRDCErr_Err2172 = "EPRDCErr_Err2172";

            public const string EPRDCErr_Err2173 = "EPRDCErr_Err2173";

            public const string EPRDCErr_Err2174 = "EPRDCErr_Err2174";

            public const string EPRDCErr_Err2175 = "EPRDCErr_Err2175";

            public const string EPRDCErr_Err2176 = "EPRDCErr_Err2176";

            public const string EPRDCErr_Err2177 = "EPRDCErr_Err2177";

            public const string EPRDCErr_Err2178 = "EPRDCErr_Err2178";

            public const string EPRDCErr_Err2179 = "EPRDCErr_Err2179";

            public const string EPRDCErr_Err2201 = "EPRDCErr_Err2201";

            public const string EPRDCErr_Err2202 = "EPRDCErr_Err2202";

            public const string EPRDCErr_Err2203 = "EPRDCErr_Err2203";

            public const string EPRDCErr_Err2204 = "EPRDCErr_Err2204";

            public const string EPRDCErr_Err2205 = "EPRDCErr_Err2205";

            public const string EPRDCErr_Err2206 = "EPRDCErr_Err2206";

            public const string EPRDCErr_Err2207 = "EPRDCErr_Err2207";

            public const string EPRDCErr_Err2231 = "EPRDCErr_Err2231";

            public const string EPRDCErr_Err2232 = "EPRDCErr_Err2232";

            public const string EPRDCErr_Err2233 = "EPRDCErr_Err2233";

            public const string EPRDCErr_Err2234 = "EPRDCErr_Err2234";

            public const string EPRDCErr_Err2235 = "EPRDCErr_Err2235";

            public const string EPRDCErr_Err2236 = "EPRDCErr_Err2236";

            public const string EPRDCErr_Err2261 = "EPRDCErr_Err2261";

            public const string EPRDCErr_Err2262 = "EPRDCErr_Err2262";

            public const string EPRDCErr_Err2263 = "EPRDCErr_Err2263";

            public const string EPRDCErr_Err2264 = "EPRDCErr_Err2264";

            public const string EPRDCErr_Err2265 = "EPRDCErr_Err2265";

            public const string EPRDCErr_Err2266 = "EPRDCErr_Err2266";

            public const string EPRDCErr_Err2267 = "EPRDCErr_Err2267";

            public const string EPRDCErr_Err2268 = "EPRDCErr_Err2268";

            public const string EPRDCErr_Err2269 = "EPRDCErr_Err2269";

            public const string EPRDCErr_Err2270 = "EPRDCErr_Err2270";

            public const string EPRDCErr_Err2271 = "EPRDCErr_Err2271";

            public const string EPRDCErr_Err2272 = "EPRDCErr_Err2272";

            public const string EPRDCErr_Err2273 = "EPRDCErr_Err2273";

            public const string EPRDCErr_Err2274 = "EPRDCErr_Err2274";

            public const string EPRDCErr_Err2275 = "EPRDCErr_Err2275";

            public const string EPRDCErr_Err2276 = "EPRDCErr_Err2276";

            /// <summary>
            /// From Err2301 onward, the runs match SR's accessors exactly, including the long
            /// Err2331 to Err2359 run. The constant list and SR's getters are kept in step by hand,
            /// and nothing in the code compares them.
            /// </summary>
            public const string EPRDCErr_Err2301 = "EPRDCErr_Err2301";

            public const string EPRDCErr_Err2302 = "EPRDCErr_Err2302";

            public const string EPRDCErr_Err2303 = "EPRDCErr_Err2303";

            public const string EPRDCErr_Err2304 = "EPRDCErr_Err2304";

            public const string EPRDCErr_Err2305 = "EPRDCErr_Err2305";

            public const string EPRDCErr_Err2306 = "EPRDCErr_Err2306";

            public const string EPRDCErr_Err2307 = "EPRDCErr_Err2307";

            public const string EPRDCErr_Err2308 = "EPRDCErr_Err2308";

            public const string EPRDCErr_Err2309 = "EPRDCErr_Err2309";

            public const string EPRDCErr_Err2310 = "EPRDCErr_Err2310";

            public const string EPRDCErr_Err2311 = "EPRDCErr_Err2311";

            public const string EPRDCErr_Err2312 = "EPRDCErr_Err2312";

            public const string EPRDCErr_Err2313 = "EPRDCErr_Err2313";

            public const string EPRDCErr_Err2331 = "EPRDCErr_Err2331";

            public const string EPRDCErr_Err2332 = "EPRDCErr_Err2332";

            public const string EPRDCErr_Err2333 = "EPRDCErr_Err2333";

            public const string EPRDCErr_Err2334 = "EPRDCErr_Err2334";

            public const string EPRDCErr_Err2335 = "EPRDCErr_Err2335";

            public const string EPRDCErr_Err2336 = "EPRDCErr_Err2336";

            public const string EPRDCErr_Err2337 = "EPRDCErr_Err2337";

            public const string EPRDCErr_Err2338 = "EPRDCErr_Err2338";

            public const string EPRDCErr_Err2339 = "EPRDCErr_Err2339";

            public const string EPRDCErr_Err2340 = "EPRDCErr_Err2340";

            public const string EPRDCErr_Err2341 = "EPRDCErr_Err2341";

            public const string EPRDCErr_Err2342 = "EPRDCErr_Err2342";

            public const string EPRDCErr_Err2343 = "EPRDCErr_Err2343";

            public const string EPRDCErr_Err2344 = "EPRDCErr_Err2344";

            public const string EPRDCErr_Err2345 = "EPRDCErr_Err2345";

            public const string EPRDCErr_Err2346 = "EPRDCErr_Err2346";

            public const string EPRDCErr_Err2347 = "EPRDCErr_Err2347";

            public const string EPRDCErr_Err2348 = "EPRDCErr_Err2348";

            public const string EPRDCErr_Err2349 = "EPRDCErr_Err2349";

            public const string EPRDCErr_Err2350 = "EPRDCErr_Err2350";

            public const string EPRDCErr_Err2351 = "EPRDCErr_Err2351";

            public const string EPRDCErr_Err2352 = "EPRDCErr_Err2352";

            public const string EPRDCErr_Err2353 = "EPRDCErr_Err2353";

            public const string EPRDCErr_Err2354 = "EPRDCErr_Err2354";

            public const string EPRDCErr_Err2355 = "EPRDCErr_Err2355";

            public const string EPRDCErr_Err2356 = "EPRDCErr_Err2356";

            public const string EPRDCErr_Err2357 = "EPRDCErr_Err2357";

            public const string EPRDCErr_Err2358 = "EPRDCErr_Err2358";

            public const string EPRDCErr_Err2359 = "EPRDCErr_Err2359";

            public const string EPRDCErr_Err2381 = "EPRDCErr_Err2381";

            public const string EPRDCErr_Err2382 = "EPRDCErr_Err2382";

            public const string EPRDCErr_Err2383 = "EPRDCErr_Err2383";

            public const string EPRDCErr_Err2384 = "EPRDCErr_Err2384";

            public const string EPRDCErr_Err2385 = "EPRDCErr_Err2385";

            public const string EPRDCErr_Err2386 = "EPRDCErr_Err2386";

            public const string EPRDCErr_Err2387 = "EPRDCErr_Err2387";

            public const string EPRDCErr_Err2388 = "EPRDCErr_Err2388";

            public const string EPRDCErr_Err2389 = "EPRDCErr_Err2389";

            public const string EPRDCErr_Err2390 = "EPRDCErr_Err2390";

            public const string EPRDCErr_Err2391 = "EPRDCErr_Err2391";

            public const string EPRDCErr_Err2392 = "EPRDCErr_Err2392";

            public const string EPRDCErr_Err2393 = "EPRDCErr_Err2393";

            public const string EPRDCErr_Err2394 = "EPRDCErr_Err2394";

            public const string EPRDCErr_Err2395 = "EPRDCErr_Err2395";

            public const string EPRDCErr_Err2396 = "EPRDCErr_Err2396";

            public const string EPRDCErr_Err2397 = "EPRDCErr_Err2397";

            public const string EPRDCErr_Err2398 = "EPRDCErr_Err2398";

            public const string EPRDCErr_Err2399 = "EPRDCErr_Err2399";

            public const string EPRDCErr_Err2400 = "EPRDCErr_Err2400";

            public const string EPRDCErr_Err2421 = "EPRDCErr_Err2421";

            public const string EPRDCErr_Err2422 = "EPRDCErr_Err2422";

            public const string EPRDCErr_Err2423 = "EPRDCErr_Err2423";

            public const string EPRDCErr_Err2424 = "EPRDCErr_Err2424";

            public const string EPRDCErr_Err2425 = "EPRDCErr_Err2425";

            public const string EPRDCErr_Err2426 = "EPRDCErr_Err2426";

            public const string EPRDCErr_Err2427 = "EPRDCErr_Err2427";

            public const string EPRDCErr_Err2428 = "EPRDCErr_Err2428";

            public const string EPRDCErr_Err2429 = "EPRDCErr_Err2429";

            public const string EPRDCErr_Err2451 = "EPRDCErr_Err2451";

            public const string EPRDCErr_Err2452 = "EPRDCErr_Err2452";

            public const string EPRDCErr_Err2453 = "EPRDCErr_Err2453";

            public const string EPRDCErr_Err2454 = "EPRDCErr_Err2454";

            public const string EPRDCErr_Err2455 = "EPRDCErr_Err2455";

            public const string EPRDCErr_Err2456 = "EPRDCErr_Err2456";

            public const string EPRDCErr_Err2457 = "EPRDCErr_Err2457";

            public const string EPRDCErr_Err2458 = "EPRDCErr_Err2458";

            public const string EPRDCErr_Err2459 = "EPRDCErr_Err2459";

            public const string EPRDCErr_Err2460 = "EPRDCErr_Err2460";

            public const string EPRDCErr_Err2461 = "EPRDCErr_Err2461";

            public const string EPRDCErr_Err2462 = "EPRDCErr_Err2462";

            public const string EPRDCErr_Err2463 = "EPRDCErr_Err2463";

            public const string EPRDCErr_Err2464 = "EPRDCErr_Err2464";

            public const string EPRDCErr_Err2465 = "EPRDCErr_Err2465";

            public const string EPRDCErr_Err2466 = "EPRDCErr_Err2466";

            public const string EPRDCErr_Err2467 = "EPRDCErr_Err2467";

            public const string EPRDCErr_Err2468 = "EPRDCErr_Err2468";

            public const string EPRDCErr_Err2491 = "EPRDCErr_Err2491";

            public const string EPRDCErr_Err2492 = "EPRDCErr_Err2492";

            public const string EPRDCErr_Err2493 = "EPRDCErr_Err2493";

            public const string EPRDCErr_Err2494 = "EPRDCErr_Err2494";

            public const string EPRDCErr_Err2495 = "EPRDCErr_Err2495";

            public const string EPRDCErr_Err2496 = "EPRDCErr_Err2496";

            public const string EPRDCErr_Err2497 = "EPRDCErr_Err2497";

            public const string EPRDCErr_Err2498 = "EPRDCErr_Err2498";

            public const string EPRDCErr_Err2499 = "EPRDCErr_Err2499";

            public const string EPRDCErr_Err2500 = "EPRDCErr_Err2500";

            /// <summary>
            /// Err2521 to Err2538, eighteen constants. Because they are compile-time constants,
            /// they can serve as case labels in a switch on key text, which a property value
            /// cannot.
            /// </summary>
            public const string EPRDCErr_Err2521 = "EPRDCErr_Err2521";

            public const string EPRDCErr_Err2522 = "EPRDCErr_Err2522";

            public const string EPRDCErr_Err2523 = "EPRDCErr_Err2523";

            public const string EPRDCErr_Err2524 = "EPRDCErr_Err2524";

            public const string EPRDCErr_Err2525 = "EPRDCErr_Err2525";

            public const string EPRDCErr_Err2526 = "EPRDCErr_Err2526";

            public const string EPRDCErr_Err2527 = "EPRDCErr_Err2527";

            public const string EPRDCErr_Err2528 = "EPRDCErr_Err2528";

            public const string EPRDCErr_Err2529 = "EPRDCErr_Err2529";

            public const string EPRDCErr_Err2530 = "EPRDCErr_Err2530";

            public const string EPRDCErr_Err2531 = "EPRDCErr_Err2531";

            public const string EPRDCErr_Err2532 = "EPRDCErr_Err2532";

            public const string EPRDCErr_Err2533 = "EPRDCErr_Err2533";

            public const string EPRDCErr_Err2534 = "EPRDCErr_Err2534";

            public const string EPRDCErr_Err2535 = "EPRDCErr_Err2535";

            public const string EPRDCErr_Err2536 = "EPRDCErr_Err2536";

            public const string EPRDCErr_Err2537 = "EPRDCErr_Err2537";

            public const string EPRDCErr_Err2538 = "EPRDCErr_Err2538";

            public const string EPRDCErr_Err2561 = "EPRDCErr_Err2561";

            public const string EPRDCErr_Err2562 = "EPRDCErr_Err2562";

            public const string EPRDCErr_Err2563 = "EPRDCErr_Err2563";

            public const string EPRDCErr_Err2564 = "EPRDCErr_Err2564";

            public const string EPRDCErr_Err2565 = "EPRDCErr_Err2565";

            public const string EPRDCErr_Err2566 = "EPRDCErr_Err2566";

            public const string EPRDCErr_Err2567 = "EPRDCErr_Err2567";

            public const string EPRDCErr_Err2568 = "EPRDCErr_Err2568";

            public const string EPRDCErr_Err2569 = "EPRDCErr_Err2569";

            public const string EPRDCErr_Err2570 = "EPRDCErr_Err2570";

            public const string EPRDCErr_Err2591 = "EPRDCErr_Err2591";

            public const string EPRDCErr_Err2592 = "EPRDCErr_Err2592";

            public const string EPRDCErr_Err2593 = "EPRDCErr_Err2593";

            public const string EPRDCErr_Err2594 = "EPRDCErr_Err2594";

            public const string EPRDCErr_Err2595 = "EPRDCErr_Err2595";

            public const string EPRDCErr_Err2596 = "EPRDCErr_Err2596";

            public const string EPRDCErr_Err2597 = "EPRDCErr_Err2597";

            public const string EPRDCErr_Err2598 = "EPRDCErr_Err2598";

            public const string EPRDCErr_Err2599 = "EPRDCErr_Err2599";

            public const string EPRDCErr_Err2600 = "EPRDCErr_Err2600";

            public const string EPRDCErr_Err2601 = "EPRDCErr_Err2601";

            public const string EPRDCErr_Err2602 = "EPRDCErr_Err2602";

            public const string EPRDCErr_Err2603 = "EPRDCErr_Err2603";

            public const string EPRDCErr_Err2621 = "EPRDCErr_Err2621";

            public const string EPRDCErr_Err2622 = "EPRDCErr_Err2622";

            public const string EPRDCErr_Err2623 = "EPRDCErr_Err2623";

            public const string EPRDCErr_Err2624 = "EPRDCErr_Err2624";

            public const string EPRDCErr_Err2625 = "EPRDCErr_Err2625";

            public const string EPRDCErr_Err2626 = "EPRDCErr_Err2626";

            public const string EPRDCErr_Err2627 = "EPRDCErr_Err2627";

            public const string EPRDCErr_Err2628 = "EPRDCErr_Err2628";

            public const string EPRDCErr_Err2629 = "EPRDCErr_Err2629";

            public const string EPRDCErr_Err2630 = "EPRDCErr_Err2630";

            public const string EPRDCErr_Err2631 = "EPRDCErr_Err2631";

            public const string EPRDCErr_Err2632 = "EPRDCErr_Err2632";

            public const string EPRDCErr_Err2633 = "EPRDCErr_Err2633";

            public const string EPRDCErr_Err2634 = "EPRDCErr_Err2634";

            public const string EPRDCErr_Err2635 = "EPRDCErr_Err2635";

            public const string EPRDCErr_Err2636 = "EPRDCErr_Err2636";

            public const string EPRDCErr_Err2637 = "EPRDCErr_Err2637";

            public const string EPRDCErr_Err2638 = "EPRDCErr_Err2638";

            public const string EPRDCErr_Err2639 = "EPRDCErr_Err2639";

            public const string EPRDCErr_Err2640 = "EPRDCErr_Err2640";

            public const string EPRDCErr_Err2641 = "EPRDCErr_Err2641";

            public const string EPRDCErr_Err2642 = "EPRDCErr_Err2642";

            public const string EPRDCErr_Err2643 = "EPRDCErr_Err2643";

            public const string EPRDCErr_Err2644 = "EPRDCErr_Err2644";

            public const string EPRDCErr_Err2645 = "EPRDCErr_Err2645";

            public const string EPRDCErr_Err2671 = "EPRDCErr_Err2671";

            public const string EPRDCErr_Err2672 = "EPRDCErr_Err2672";

            public const string EPRDCErr_Err2673 = "EPRDCErr_Err2673";

            public const string EPRDCErr_Err2674 = "EPRDCErr_Err2674";

            public const string EPRDCErr_Err2675 = "EPRDCErr_Err2675";

            public const string EPRDCErr_Err2676 = "EPRDCErr_Err2676";

            public const string EPRDCErr_Err2677 = "EPRDCErr_Err2677";

            public const string EPRDCErr_Err2678 = "EPRDCErr_Err2678";

            public const string EPRDCErr_Err2679 = "EPRDCErr_Err2679";

            public const string EPRDCErr_Err2680 = "EPRDCErr_Err2680";

            public const string EPRDCErr_Err2681 = "EPRDCErr_Err2681";

            public const string EPRDCErr_Err2682 = "EPRDCErr_Err2682";

            public const string EPRDCErr_Err2683 = "EPRDCErr_Err2683";

            public const string EPRDCErr_Err2684 = "EPRDCErr_Err2684";

            public const string EPRDCErr_Err2685 = "EPRDCErr_Err2685";

            public const string EPRDCErr_Err2686 = "EPRDCErr_Err2686";

            public const string EPRDCErr_Err2711 = "EPRDCErr_Err2711";

            public const string EPRDCErr_Err2712 = "EPRDCErr_Err2712";

            public const string EPRDCErr_Err2713 = "EPRDCErr_Err2713";

            public const string EPRDCErr_Err2714 = "EPRDCErr_Err2714";

            public const string EPRDCErr_Err2715 = "EPRDCErr_Err2715";

            public const string EPRDCErr_Err2716 = "EPRDCErr_Err2716";

            public const string EPRDCErr_Err2717 = "EPRDCErr_Err2717";

            public const string EPRDCErr_Err2718 = "EPRDCErr_Err2718";

            public const string EPRDCErr_Err2719 = "EPRDCErr_Err2719";

            public const string EPRDCErr_Err2720 = "EPRDCErr_Err2720";

            public const string EPRDCErr_Err2721 = "EPRDCErr_Err2721";

            public const string EPRDCErr_Err2722 = "EPRDCErr_Err2722";

            public const string EPRDCErr_Err2723 = "EPRDCErr_Err2723";

            public const string EPRDCErr_Err2724 = "EPRDCErr_Err2724";

            public const string EPRDCErr_Err2725 = "EPRDCErr_Err2725";

            public const string EPRDCErr_Err2726 = "EPRDCErr_Err2726";

            public const string EPRDCErr_Err2727 = "EPRDCErr_Err2727";

            public const string EPRDCErr_Err2751 = "EPRDCErr_Err2751";

            public const string EPRDCErr_Err2752 = "EPRDCErr_Err2752";

            public const string EPRDCErr_Err2753 = "EPRDCErr_Err2753";

            public const string EPRDCErr_Err2754 = "EPRDCErr_Err2754";

            public const string EPRDCErr_Err2755 = "EPRDCErr_Err2755";

            public const string EPRDCErr_Err2756 = "EPRDCErr_Err2756";

            public const string EPRDCErr_Err2757 = "EPRDCErr_Err2757";

            public const string EPRDCErr_Err2758 = "EPRDCErr_Err2758";

            public const string EPRDCErr_Err2759 = "EPRDCErr_Err2759";

            public const string EPRDCErr_Err2760 = "EPRDCErr_Err2760";

            public const string EPRDCErr_Err2761 = "EPRDCErr_Err2761";

            /// <summary>
            /// Err2781 to Err2790, then the short runs Err2821 to Err2824, Err2851, and Err2871 to
            /// Err2872. The gaps here mirror the gaps among SR's accessors.
            /// </summary>
            public const string EPRDCErr_Err2781 = "EPRDCErr_Err2781";

            public const string EPRDCErr_Err2782 = "EPRDCErr_Err2782";

            public const string EPRDCErr_Err2783 = "EPRDCErr_Err2783";

            public const string EPRDCErr_Err2784 = "EPRDCErr_Err2784";

            public const string EPRDCErr_Err2785 = "EPRDCErr_Err2785";

            public const string EPRDCErr_Err2786 = "EPRDCErr_Err2786";

            public const string EPRDCErr_Err2787 = "EPRDCErr_Err2787";

            public const string EPRDCErr_Err2788 = "EPRDCErr_Err2788";

            public const string EPRDCErr_Err2789 = "EPRDCErr_Err2789";

            public const string EPRDCErr_Err2790 = "EPRDCErr_Err2790";

            public const string EPRDCErr_Err2821 = "EPRDCErr_Err2821";

            public const string EPRDCErr_Err2822 = "EPRDCErr_Err2822";

            public const string EPRDCErr_Err2823 = "EPRDCErr_Err2823";

            public const string EPRDCErr_Err2824 = "EPRDCErr_Err2824";

            public const string EPRDCErr_Err2851 = "EPRDCErr_Err2851";

            public const string EPRDCErr_Err2871 = "EPRDCErr_Err2871";

            public const string EPRDCErr_Err2872 = "EPRDCErr_Err2872";

            public const string EPRDCErr_Err2881 = "EPRDCErr_Err2881";

            public const string EPRDCErr_Err2882 = "EPRDCErr_Err2882";

            public const string EPRDCErr_Err2883 = "EPRDCErr_Err2883";

            public const string EPRDCErr_Err2884 = "EPRDCErr_Err2884";

            public const string EPRDCErr_Err2885 = "EPRDCErr_Err2885";

            public const string EPRDCErr_Err2886 = "EPRDCErr_Err2886";

            public const string EPRDCErr_Err2887 = "EPRDCErr_Err2887";

            public const string EPRDCErr_Err2888 = "EPRDCErr_Err2888";

            public const string EPRDCErr_Err2889 = "EPRDCErr_Err2889";

            public const string EPRDCErr_Err2890 = "EPRDCErr_Err2890";

            public const string EPRDCErr_Err2891 = "EPRDCErr_Err2891";

            public const string EPRDCErr_Err2892 = "EPRDCErr_Err2892";

            public const string EPRDCErr_Err2893 = "EPRDCErr_Err2893";

            public const string EPRDCErr_Err2894 = "EPRDCErr_Err2894";

            /// <summary>
            /// Err2901 to Err2912 close the list, matching the last error run in SR. No unit-name
            /// constants follow them.
            /// </summary>
            public const string EPRDCErr_Err2901 = "EPRDCErr_Err2901";

            public const string EPRDCErr_Err2902 = "EPRDCErr_Err2902";

            public const string EPRDCErr_Err2903 = "EPRDCErr_Err2903";

            public const string EPRDCErr_Err2904 = "EPRDCErr_Err2904";

            public const string EPRDCErr_Err2905 = "EPRDCErr_Err2905";

            public const string EPRDCErr_Err2906 = "EPRDCErr_Err2906";

            public const string EPRDCErr_Err2907 = "EPRDCErr_Err2907";

            public const string EPRDCErr_Err2908 = "EPRDCErr_Err2908";

            public const string EPRDCErr_Err2909 = "EPRDCErr_Err2909";

            public const string EPRDCErr_Err2910 = "EPRDCErr_Err2910";

            public const string EPRDCErr_Err2911 = "EPRDCErr_Err2911";

            public const string EPRDCErr_Err2912 = "EPRDCErr_Err2912";
        }
    }
}
