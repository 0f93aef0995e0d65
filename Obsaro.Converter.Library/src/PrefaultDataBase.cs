/*
 * Holds prefault settings: a name, amplitude, phase and frequency for each of twelve sources, a
 * name and amplitude each for a battery and two DC sources, and an integer duration.
 * LoadFromDataRow reads 55 consecutive columns through the protected Idx cursor. It advances the
 * cursor before each read, so it starts one column past the value Idx holds on entry and leaves
 * Idx on the last column it read. A derived reader therefore sets Idx first and can keep reading
 * after the call returns. LoadFromXml reads the same values by name and does not touch Idx.
 */
using System;
using System.Xml;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public abstract class PrefaultDataBase : CommonBaseData
    {
        /// <summary>
        /// Column cursor shared with derived classes through Idx. Nothing in this class resets it,
        /// so callers position it before each row read.
        /// </summary>
        private int _idx = 0;

        /// <summary>
        /// Source values are kept exactly as ReadRowString or ReadXmlString return them, amplitude,
        /// phase and frequency included, with no numeric parsing. Each starts as an empty string.
        /// </summary>
        private string _source1Name = string.Empty;
        private string _source1Amplitude = string.Empty;
        private string _source1Phase = string.Empty;
        private string _source1Frequency = string.Empty;

        private string _source2Name = string.Empty;
        private string _source2Amplitude = string.Empty;
        private string _source2Phase = string.Empty;
        private string _source2Frequency = string.Empty;

        private string _source3Name = string.Empty;
        private string _source3Amplitude = string.Empty;
        private string _source3Phase = string.Empty;
        private string _source3Frequency = string.Empty;

        private string _source4Name = string.Empty;
        private string _source4Amplitude = string.Empty;
        private string _source4Phase = string.Empty;
        private string _source4Frequency = string.Empty;

        private string _source5Name = string.Empty;
        private string _source5Amplitude = string.Empty;
        private string _source5Phase = string.Empty;
        private string _source5Frequency = string.Empty;

        private string _source6Name = string.Empty;
        private string _source6Amplitude = string.Empty;
        private string _source6Phase = string.Empty;
        private string _source6Frequency = string.Empty;

        private string _source7Name = string.Empty;
        private string _source7Amplitude = string.Empty;
        private string _source7Phase = string.Empty;
        private string _source7Frequency = string.Empty;

        private string _source8Name = string.Empty;
        private string _source8Amplitude = string.Empty;
        private string _source8Phase = string.Empty;
        private string _source8Frequency = string.Empty;

        private string _source9Name = string.Empty;
        private string _source9Amplitude = string.Empty;
        private string _source9Phase = string.Empty;
        private string _source9Frequency = string.Empty;

        private string _source10Name = string.Empty;
        private string _source10Amplitude = string.Empty;
        private string _source10Phase = string.Empty;
        private string _source10Frequency = string.Empty;

        private string _source11Name = string.Empty;
        private string _source11Amplitude = string.Empty;
        private string _source11Phase = string.Empty;
        private string _source11Frequency = string.Empty;

        private string _source12Name = string.Empty;
        private string _source12Amplitude = string.Empty;
        private string _source12Phase = string.Empty;
        private string _source12Frequency = string.Empty;

        /// <summary>
        /// The battery and both DC sources have only a name and an amplitude, so each takes two
        /// columns in a row instead of four.
        /// </summary>
        private string _batteryName = string.Empty;
        private string _batteryAmplitude = string.Empty;

        private string _dcSource1Name = string.Empty;
        private string _dcSource1Amplitude = string.Empty;

        private string _dcSource2Name = string.Empty;
        private string _dcSource2Amplitude = string.Empty;

        /// <summary>
        /// The only non-string value. It stays int.MinValue until a load assigns it.
        /// </summary>
        private int _prefaultDuration = int.MinValue;

        #region Construction / Loading

        /// <summary>
        /// Takes no arguments and sets nothing beyond the field initializers. The values arrive
        /// later through the loads or the property setters.
        /// </summary>
        public PrefaultDataBase()
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The property setters copy the value straight into the backing field without checks, so a
        /// null or any text is stored as given.
        /// </summary>
        public string Source1Name
        {
            get { return _source1Name; }
            set { _source1Name = value; }
        }

        public string Source1Amplitude
        {
            get { return _source1Amplitude; }
            set { _source1Amplitude = value; }
        }

        public string Source1Phase
        {
            get { return _source1Phase; }
            set { _source1Phase = value; }
        }

        public string Source1Frequency
        {
            get { return _source1Frequency; }
            set { _source1Frequency = value; }
        }

        public string Source2Name
        {
            get { return _source2Name; }
            set { _source2Name = value; }
        }

        public string Source2Amplitude
        {
            get { return _source2Amplitude; }
            set { _source2Amplitude = value; }
        }

        public string Source2Phase
        {
            get { return _source2Phase; }
            set { _source2Phase = value; }
        }

        public string Source2Frequency
        {
            get { return _source2Frequency; }
            set { _source2Frequency = value; }
        }

        public string Source3Name
        {
            get { return _source3Name; }
            set { _source3Name = value; }
        }

        public string Source3Amplitude
        {
            get { return _source3Amplitude; }
            set { _source3Amplitude = value; }
        }

        public string Source3Phase
        {
            get { return _source3Phase; }
            set { _source3Phase = value; }
        }

        public string Source3Frequency
        {
            get { return _source3Frequency; }
            set { _source3Frequency = value; }
        }

        public string Source4Name
        {
            get { return _source4Name; }
            set { _source4Name = value; }
        }

        public string Source4Amplitude
        {
            get { return _source4Amplitude; }
            set { _source4Amplitude = value; }
        }

        public string Source4Phase
        {
            get { return _source4Phase; }
            set { _source4Phase = value; }
        }

        public string Source4Frequency
        {
            get { return _source4Frequency; }
            set { _source4Frequency = value; }
        }

        public string Source5Name
        {
            get { return _source5Name; }
            set { _source5Name = value; }
        }

        public string Source5Amplitude
        {
            get { return _source5Amplitude; }
            set { _source5Amplitude = value; }
        }

        public string Source5Phase
        {
            get { return _source5Phase; }
            set { _source5Phase = value; }
        }

        public string Source5Frequency
        {
            get { return _source5Frequency; }
            set { _source5Frequency = value; }
        }

        public string Source6Name
        {
            get { return _source6Name; }
            set { _source6Name = value; }
        }

        public string Source6Amplitude
        {
            get { return _source6Amplitude; }
            set { _source6Amplitude = value; }
        }

        public string Source6Phase
        {
            get { return _source6Phase; }
            set { _source6Phase = value; }
        }

        public string Source6Frequency
        {
            get { return _source6Frequency; }
            set { _source6Frequency = value; }
        }

        public string Source7Name
        {
            get { return _source7Name; }
            set { _source7Name = value; }
        }

        public string Source7Amplitude
        {
            get { return _source7Amplitude; }
            set { _source7Amplitude = value; }
        }

        public string Source7Phase
        {
            get { return _source7Phase; }
            set { _source7Phase = value; }
        }

        public string Source7Frequency
        {
            get { return _source7Frequency; }
            set { _source7Frequency = value; }
        }

        public string Source8Name
        {
            get { return _source8Name; }
            set { _source8Name = value; }
        }

        public string Source8Amplitude
        {
            get { return _source8Amplitude; }
            set { _source8Amplitude = value; }
        }

        public string Source8Phase
        {
            get { return _source8Phase; }
            set { _source8Phase = value; }
        }

        public string Source8Frequency
        {
            get { return _source8Frequency; }
            set { _source8Frequency = value; }
        }

        public string Source9Name
        {
            get { return _source9Name; }
            set { _source9Name = value; }
        }

        public string Source9Amplitude
        {
            get { return _source9Amplitude; }
            set { _source9Amplitude = value; }
        }

        public string Source9Phase
        {
            get { return _source9Phase; }
            set { _source9Phase = value; }
        }

        public string Source9Frequency
        {
            get { return _source9Frequency; }
            set { _source9Frequency = value; }
        }

        public string Source10Name
        {
            get { return _source10Name; }
            set { _source10Name = value; }
        }

        public string Source10Amplitude
        {
            get { return _source10Amplitude; }
            set { _source10Amplitude = value; }
        }

        public string Source10Phase
        {
            get { return _source10Phase; }
            set { _source10Phase = value; }
        }

        public string Source10Frequency
        {
            get { return _source10Frequency; }
            set { _source10Frequency = value; }
        }

        public string Source11Name
        {
            get { return _source11Name; }
            set { _source11Name = value; }
        }

        public string Source11Amplitude
        {
            get { return _source11Amplitude; }
            set { _source11Amplitude = value; }
        }

        public string Source11Phase
        {
            get { return _source11Phase; }
            set { _source11Phase = value; }
        }

        public string Source11Frequency
        {
            get { return _source11Frequency; }
            set { _source11Frequency = value; }
        }

        public string Source12Name
        {
            get { return _source12Name; }
            set { _source12Name = value; }
        }

        public string Source12Amplitude
        {
            get { return _source12Amplitude; }
            set { _source12Amplitude = value; }
        }

        public string Source12Phase
        {
            get { return _source12Phase; }
            set { _source12Phase = value; }
        }

        public string Source12Frequency
        {
            get { return _source12Frequency; }
            set { _source12Frequency = value; }
        }

        /// <summary>
        /// Like the source properties, the battery, DC-source and duration properties give direct
        /// access to fields that either load path overwrites.
        /// </summary>
        public string BatteryName
        {
            get { return _batteryName; }
            set { _batteryName = value; }
        }

        public string BatteryAmplitude
        {
            get { return _batteryAmplitude; }
            set { _batteryAmplitude = value; }
        }

        public string DCSource1Name
        {
            get { return _dcSource1Name; }
            set { _dcSource1Name = value; }
        }

        public string DCSource1Amplitude
        {
            get { return _dcSource1Amplitude; }
            set { _dcSource1Amplitude = value; }
        }

        public string DCSource2Name
        {
            get { return _dcSource2Name; }
            set { _dcSource2Name = value; }
        }

        public string DCSource2Amplitude
        {
            get { return _dcSource2Amplitude; }
            set { _dcSource2Amplitude = value; }
        }

        /// <summary>
        /// After a load, int.MinValue here means the value was never assigned.
        /// </summary>
        public int PrefaultDuration
        {
            get { return _prefaultDuration; }
            set { _prefaultDuration = value; }
        }
        #endregion

        #region Protected Properties
        
        /// <summary>
        /// Protected so that the row reader here and the readers in derived classes move one shared
        /// position through the same DataRow.
        /// </summary>
        protected int Idx
        {
            get { return _idx; }
            set { _idx = value;}
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike the derived readers, this method does not check row for null and does not reset
        /// Idx. With Idx at 0 on entry, source k's name lands at column 4(k-1)+1 and its frequency
        /// at 4k, so source 12's frequency is at 48. The battery is at 49 to 50, DC source 1 at 51
        /// to 52, DC source 2 at 53 to 54, and PrefaultDuration at 55, where Idx is left.
        /// </summary>
        public virtual void LoadFromDataRow(DataRow row)
        {
            // The increment comes before the read, so the column Idx points to on entry, such as
            // an id read by the caller, is skipped and not read again.
            Idx++;
            _source1Name = ReadRowString(row, Idx);
            Idx++;
            _source1Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source1Phase = ReadRowString(row, Idx);
            Idx++;
            _source1Frequency = ReadRowString(row, Idx);

            Idx++;
            _source2Name = ReadRowString(row, Idx);
            Idx++;
            _source2Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source2Phase = ReadRowString(row, Idx);
            Idx++;
            _source2Frequency = ReadRowString(row, Idx);

            Idx++;
            _source3Name = ReadRowString(row, Idx);
            Idx++;
            _source3Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source3Phase = ReadRowString(row, Idx);
            Idx++;
            _source3Frequency = ReadRowString(row, Idx);

            Idx++;
            _source4Name = ReadRowString(row, Idx);
            Idx++;
            _source4Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source4Phase = ReadRowString(row, Idx);
            Idx++;
            _source4Frequency = ReadRowString(row, Idx);

            Idx++;
            _source5Name = ReadRowString(row, Idx);
            Idx++;
            _source5Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source5Phase = ReadRowString(row, Idx);
            Idx++;
            _source5Frequency = ReadRowString(row, Idx);

            Idx++;
            _source6Name = ReadRowString(row, Idx);
            Idx++;
            _source6Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source6Phase = ReadRowString(row, Idx);
            Idx++;
            _source6Frequency = ReadRowString(row, Idx);

            Idx++;
            _source7Name = ReadRowString(row, Idx);
            Idx++;
            _source7Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source7Phase = ReadRowString(row, Idx);
            Idx++;
            _source7Frequency = ReadRowString(row, Idx);

            Idx++;
            _source8Name = ReadRowString(row, Idx);
            Idx++;
            _source8Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source8Phase = ReadRowString(row, Idx);
            Idx++;
            _source8Frequency = ReadRowString(row, Idx);

            Idx++;
            _source9Name = ReadRowString(row, Idx);
            Idx++;
            _source9Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source9Phase = ReadRowString(row, Idx);
            Idx++;
            _source9Frequency = ReadRowString(row, Idx);

            Idx++;
            _source10Name = ReadRowString(row, Idx);
            Idx++;
            _source10Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source10Phase = ReadRowString(row, Idx);
            Idx++;
            _source10Frequency = ReadRowString(row, Idx);

            Idx++;
            _source11Name = ReadRowString(row, Idx);
            Idx++;
            _source11Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source11Phase = ReadRowString(row, Idx);
            Idx++;
            _source11Frequency = ReadRowString(row, Idx);

            Idx++;
            _source12Name = ReadRowString(row, Idx);
            Idx++;
            _source12Amplitude = ReadRowString(row, Idx);
            Idx++;
            _source12Phase = ReadRowString(row, Idx);
            Idx++;
            _source12Frequency = ReadRowString(row, Idx);

            // The battery takes the two columns directly after source 12's frequency. With Idx at
            // 0 on entry, these are 49 and 50.
            Idx++;
            _batteryName = ReadRowString(row, Idx);
            Idx++;
            _batteryAmplitude = ReadRowString(row, Idx);

            Idx++;
            _dcSource1Name = ReadRowString(row, Idx);
            Idx++;
            _dcSource1Amplitude = ReadRowString(row, Idx);

            // With Idx at 0 on entry, DC source 2 takes columns 53 and 54.
            Idx++;
            _dcSource2Name = ReadRowString(row, Idx);
            Idx++;
            _dcSource2Amplitude = ReadRowString(row, Idx);

            Idx++;
            // The duration is the last column read and the only one read with ReadRowInt. Idx
            // stays on it, so a caller continuing the row starts with Idx++.
            _prefaultDuration = ReadRowInt(row, Idx);

        }

        /// <summary>
        /// Each value is looked up by its own name, so the order of these reads has no effect and
        /// Idx is neither used nor changed.
        /// </summary>
        public virtual void LoadFromXml(XmlElement oPrefaultElement)
        {
            // The element names follow the property names with a lower-case first letter; renaming
            // one on either side breaks the match for that value only.
            _source1Name = ReadXmlString(oPrefaultElement, "source1Name");
            _source1Amplitude = ReadXmlString(oPrefaultElement, "source1Amplitude");
            _source1Phase = ReadXmlString(oPrefaultElement, "source1Phase");
            _source1Frequency = ReadXmlString(oPrefaultElement, "source1Frequency");

            _source2Name = ReadXmlString(oPrefaultElement, "source2Name");
            _source2Amplitude = ReadXmlString(oPrefaultElement, "source2Amplitude");
            _source2Phase = ReadXmlString(oPrefaultElement, "source2Phase");
            _source2Frequency = ReadXmlString(oPrefaultElement, "source2Frequency");

            _source3Name = ReadXmlString(oPrefaultElement, "source3Name");
            _source3Amplitude = ReadXmlString(oPrefaultElement, "source3Amplitude");
            _source3Phase = ReadXmlString(oPrefaultElement, "source3Phase");
            _source3Frequency = ReadXmlString(oPrefaultElement, "source3Frequency");

            _source4Name = ReadXmlString(oPrefaultElement, "source4Name");
            _source4Amplitude = ReadXmlString(oPrefaultElement, "source4Amplitude");
            _source4Phase = ReadXmlString(oPrefaultElement, "source4Phase");
            _source4Frequency = ReadXmlString(oPrefaultElement, "source4Frequency");

            _source5Name = ReadXmlString(oPrefaultElement, "source5Name");
            _source5Amplitude = ReadXmlString(oPrefaultElement, "source5Amplitude");
            _source5Phase = ReadXmlString(oPrefaultElement, "source5Phase");
            _source5Frequency = ReadXmlString(oPrefaultElement, "source5Frequency");

            _source6Name = ReadXmlString(oPrefaultElement, "source6Name");
            _source6Amplitude = ReadXmlString(oPrefaultElement, "source6Amplitude");
            _source6Phase = ReadXmlString(oPrefaultElement, "source6Phase");
            _source6Frequency = ReadXmlString(oPrefaultElement, "source6Frequency");

            _source7Name = ReadXmlString(oPrefaultElement, "source7Name");
            _source7Amplitude = ReadXmlString(oPrefaultElement, "source7Amplitude");
            _source7Phase = ReadXmlString(oPrefaultElement, "source7Phase");
            _source7Frequency = ReadXmlString(oPrefaultElement, "source7Frequency");

            _source8Name = ReadXmlString(oPrefaultElement, "source8Name");
            _source8Amplitude = ReadXmlString(oPrefaultElement, "source8Amplitude");
            _source8Phase = ReadXmlString(oPrefaultElement, "source8Phase");
            _source8Frequency = ReadXmlString(oPrefaultElement, "source8Frequency");


            _source9Name = ReadXmlString(oPrefaultElement, "source9Name");
            _source9Amplitude = ReadXmlString(oPrefaultElement, "source9Amplitude");
            _source9Phase = ReadXmlString(oPrefaultElement, "source9Phase");
            _source9Frequency = ReadXmlString(oPrefaultElement, "source9Frequency");

            _source10Name = ReadXmlString(oPrefaultElement, "source10Name");
            _source10Amplitude = ReadXmlString(oPrefaultElement, "source10Amplitude");
            _source10Phase = ReadXmlString(oPrefaultElement, "source10Phase");
            _source10Frequency = ReadXmlString(oPrefaultElement, "source10Frequency");

            _source11Name = ReadXmlString(oPrefaultElement, "source11Name");
            _source11Amplitude = ReadXmlString(oPrefaultElement, "source11Amplitude");
            _source11Phase = ReadXmlString(oPrefaultElement, "source11Phase");
            _source11Frequency = ReadXmlString(oPrefaultElement, "source11Frequency");

            _source12Name = ReadXmlString(oPrefaultElement, "source12Name");
            _source12Amplitude = ReadXmlString(oPrefaultElement, "source12Amplitude");
            _source12Phase = ReadXmlString(oPrefaultElement, "source12Phase");
            _source12Frequency = ReadXmlString(oPrefaultElement, "source12Frequency");

            // The battery and DC sources only have name and amplitude values, the same as in the
            // row layout.
            _batteryName = ReadXmlString(oPrefaultElement, "batteryName");
            _batteryAmplitude = ReadXmlString(oPrefaultElement, "batteryAmplitude");

            _dcSource1Name = ReadXmlString(oPrefaultElement, "dcSource1Name");
            _dcSource1Amplitude = ReadXmlString(oPrefaultElement, "dcSource1Amplitude");

            _dcSource2Name = ReadXmlString(oPrefaultElement, "dcSource2Name");
            _dcSource2Amplitude = ReadXmlString(oPrefaultElement, "dcSource2Amplitude");

            // The duration is the only value read as an integer from the element.
            _prefaultDuration = ReadXmlInt(oPrefaultElement, "prefaultDuration");
        }
        #endregion
    }
}
