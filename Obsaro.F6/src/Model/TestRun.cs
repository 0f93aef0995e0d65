/*
 * Records one run's results for XML serialization and derives an overall pass/fail from them.
 * Results live in two stores: a flat TestPointResults list, and per-fault-type collections that
 * may also hold lists keyed by time plot. TestStatus uses the flat list when it has entries and
 * otherwise rolls up the per-fault-type lists, keeping the most severe status through MoreSevere.
 * ToleranceType and Recalc push tolerance settings into the flat list only, and several string
 * properties exist just to map dates and instrument details to and from XML attributes.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.F6.Services;

namespace Obsaro.F6.Model
{
   /// <summary>
   /// Object to serialize the results from a single time selection in a sequence
   /// that's run on the transceiver
   /// </summary>
   public class TestRun : SerializationBase
   {
      /// <summary>
      /// Backing field for ID; Guid.Empty means no ID has been assigned or generated yet.
      /// </summary>
      private Guid m_oGuID = Guid.Empty ;

      [XmlIgnore]
      public bool IsNewRun { get; set; }

      [XmlAttribute ("test-run-id")]
		public Guid ID
		{ 
			get
			{
				// Generated lazily on first read, so a serialized run always carries a non-empty
				// ID, and assigning Guid.Empty makes the next read produce a fresh one.
				if (m_oGuID == Guid.Empty)
					m_oGuID = Guid.NewGuid () ;
				return m_oGuID ;
			}
			set { m_oGuID = value ; }
      }

      [XmlAttribute("relay-firmware-version")]
      public string RelayFirmwareVersion { get; set; } = string.Empty;
      

      /// <summary>
      /// Serialization proxy for TimeStamp_utc, which is not itself written; both directions go
      /// through DateHelper.
      /// </summary>
      [XmlAttribute("time-stamp")]
      public string XML_TimeStampString
      { 
         get { return DateHelper.DateToXMLString (this.TimeStamp_utc) ; }
         set { this.TimeStamp_utc = DateHelper.XMLStringToDate (value) ; }
      }

      [XmlIgnore]
      public string TimestampString_Local
      {
         // Converts to the machine's local zone and formats as a 24-hour year-month-day time, for
         // display only.
         get { return this.TimeStamp_utc.ToLocalTime ().ToString ("yyyy-MM-dd HH:mm:ss") ; }
      }

      [XmlIgnore]
      public DateTime TimeStamp_utc { get; set; }

      [XmlIgnore]
      public TestConditions TestConditions { get; set; }

      [XmlAttribute ("comment")]
      public string Comment { get; set; } = string.Empty;

      [XmlAttribute("test-conditions-id")]
      public Guid TestConditionsID { get; set; } = Guid.Empty;

      [XmlAttribute("originals-changed-by")]
      public string OriginalsChangedBy { get; set; }

      [XmlIgnore]
      public DateTime OriginalsChangedTimestamp_utc { get; set; }

      /// <summary>
      /// Same proxy pattern as XML_TimeStampString, applied to the time the originals were changed.
      /// </summary>
      [XmlAttribute("time-stamp-originals-changed")]
      public string XML_OriginalsChangedTimestampString
      {
         get { return DateHelper.DateToXMLString(this.OriginalsChangedTimestamp_utc); }
         set { this.OriginalsChangedTimestamp_utc = DateHelper.XMLStringToDate(value); }
      }

      [XmlIgnore]
      public string OriginalsChangedTimestampString_Local
      {
         get {  return OriginalsChangedTimestamp_utc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"); }
      }

      /// <summary>
      /// Computed on every read from the stored results; the empty setter lets XmlSerializer accept
      /// the attribute when reading, but the value read is discarded.
      /// </summary>
      [XmlAttribute ("test-status")]
      public EPassFail TestStatus
      {
         get
         {
            EPassFail eTestStatus = EPassFail.None ;
				// A non-empty flat list decides the status alone; the per-fault-type collections
				// are consulted only when that list is null or empty.
				if (TestPointResults != null && TestPointResults.Count > 0)
				{
					eTestStatus = RollupTestResults (eTestStatus, TestPointResults) ;
				}
				else
				{
					foreach (KeyValuePair<EFaultType, F6tTestPointResultCollection> kvp in m_cF6tTestPointResults.Dictionary)
					{
						List<TestPointResult> cTestPointResults = kvp.Value.TestPointResults ;
						// A fault type with plain results uses those; only when that list is empty
						// are its lists for every ETimePlot value rolled up instead.
						if (cTestPointResults.Count > 0)
						{
							eTestStatus = RollupTestResults (eTestStatus, kvp.Value.TestPointResults) ;
						}
						else
						{
							foreach (ETimePlot eTimePlot in Enum.GetValues (typeof (ETimePlot)))
							{
								cTestPointResults = kvp.Value.GetFIVFTestPointResults (eTimePlot) ;
								eTestStatus = RollupTestResults (eTestStatus, cTestPointResults) ;
							}
						}
					}
				}
            // Stays None when neither store holds a non-null result.
            return eTestStatus;
         }
         set { }
      }

      /// <summary>
      /// Folds each non-null result into eMostSevere: one with neither primary nor timer results
      /// counts as NA, one with a primary result adds that result's status, and a timer-only result
      /// adds nothing here. The auxiliary timer status is taken from the first entry only, and a
      /// null list returns the input unchanged.
      /// </summary>
      private EPassFail RollupTestResults (EPassFail eMostSevere, List<TestPointResult> cResults)
		{
			if (cResults != null)
			{
				for (int ix = 0 ; ix < cResults.Count ; ix++)
				{
					TestPointResult oTPR = cResults [ix] ;
					if (oTPR != null)
					{
						if (oTPR.PrimaryResult == null && oTPR.TimerResults == null)
						{
							eMostSevere = MoreSevere (eMostSevere, EPassFail.NA) ;
						}
						else if (oTPR.PrimaryResult != null)
						{
							eMostSevere = MoreSevere (eMostSevere, oTPR.PrimaryResult.TestStatus) ;
						}

						if (ix == 0)
							eMostSevere = MoreSevere (eMostSevere, oTPR.AuxTimerStatus) ;
					}
				}
			}

			return eMostSevere ;
		}

		/// <summary>
		/// Compares the underlying integer values, so severity follows the numeric order of the
		/// EPassFail members and the larger value always wins.
		/// </summary>
		public static EPassFail MoreSevere(EPassFail e1, EPassFail e2)
		{
			int eCurrent = (int)e1;
			int ePrev = (int)e2;
			return (EPassFail)Math.Max(eCurrent, ePrev);
		}


      private ETolerance m_eToleranceType;

      [XmlAttribute ("tolerance-type")]
      public ETolerance ToleranceType
      {
         get { return m_eToleranceType; }
         // Also stamps the new type on every value-type primary result and every timer result in
         // the flat list; results held in the per-fault-type collections keep their own tolerance
         // type.
         set
         {
            m_eToleranceType = value;
            foreach (TestPointResult oTestPointResult in this.TestPointResults)
            {
						if (oTestPointResult.PrimaryResult is ResultInfoValue)
						{
							((ResultInfoValue) oTestPointResult.PrimaryResult).ToleranceType = m_eToleranceType ;
						}

						if (oTestPointResult.TimerResults != null)
						{
							foreach (ResultInfoTimer oTimerResult in oTestPointResult.TimerResults)
							{
								oTimerResult.ToleranceType = m_eToleranceType ;
							}
						}
            }
         }
      }

      [XmlAttribute ("absolute-minimum-tolerance")]
      public double AbsMinTolerance { get; set; }

      [XmlAttribute("original-absolute-minimum-tolerance")]
      public double OriginalAbsMinTolerance { get; set; }

      /// <summary>
      /// Get-only list: XmlSerializer fills the existing instance when reading, so the reference
      /// never changes.
      /// </summary>
      [XmlElement("test-point-result")]
      public List<TestPointResult> TestPointResults { get; } = new List<TestPointResult>();

		/// <summary>
		/// Per-fault-type result collections; an entry is created on first use by either
		/// SetF6tTestPointResult overload.
		/// </summary>
		private DictionarySerializer<EFaultType, F6tTestPointResultCollection> m_cF6tTestPointResults =
							 new DictionarySerializer<EFaultType, F6tTestPointResultCollection> ();

		/// <summary>
		/// Serialization proxy; reading and writing go through GetDictionary and SetDictionary of
		/// the serializer wrapper.
		/// </summary>
		[XmlElement("test-point-result-collections")]
		public DictionarySerializer<EFaultType, F6tTestPointResultCollection> XML_F6tTestPointResults
		{
			get { return m_cF6tTestPointResults.GetDictionary () ; }
			set { m_cF6tTestPointResults = value.SetDictionary () ; }
		}

      /// <summary>
      /// The OBS_ proxies only read: the null getter keeps the attribute out of written XML, while
      /// a value found when reading is routed into InstrumentInfo, which must be non-null at that
      /// point.
      /// </summary>
      [XmlAttribute("operator")]
      public string OBS_Operator
      {
         get { return null; }
         set { InstrumentInfo.Operator = value; }
      }

      [XmlAttribute("test-instrument-serial-number")]
      public string OBS_InstrumentSerialNumber
      {
         get { return null; }
         set { InstrumentInfo.SerialNumber = value; }
      }

      [XmlAttribute("test-instrument-calibration-date")]
      public string OBS_InstrumentCalibrationDate
      {
         get { return null; }
         set { InstrumentInfo.CalibrationDate = value; }
      }

      [XmlElement("instrument-info")]
      public FInstrumentAdminInfo InstrumentInfo { get; set; } = new FInstrumentAdminInfo();

      /// <summary>
      /// Recalculates flat-list results with the given absolute minimum and percentage tolerance;
      /// each timer result is first given this run's tolerance type, while value primary results
      /// keep theirs. Results in the per-fault-type collections are not touched.
      /// </summary>
      public void Recalc (double dAbsMinTolerance, double dPercentOfValue)
      {
         foreach (TestPointResult oTestPointResult in this.TestPointResults)
         {
				if (oTestPointResult.PrimaryResult is ResultInfoValue)
					((ResultInfoValue) oTestPointResult.PrimaryResult).Recalc (dAbsMinTolerance, dPercentOfValue) ;
				if (oTestPointResult.TimerResults != null)
				{
					foreach (ResultInfoTimer oTimerResult in oTestPointResult.TimerResults)
					{
						oTimerResult.ToleranceType = this.m_eToleranceType ;
						oTimerResult.Recalc (dAbsMinTolerance, dPercentOfValue) ;
					}
				}
         }
      }

      /// <summary>
      /// Create new Guid's for the TestRun and all objects in the tree
      /// This is used when creating a template from a test result, so the objects in the
      /// test result won't have the same Guid's as the objects in the template
      /// </summary>
      public override void CreateNewGuids()
      {
         base.CreateNewGuids();
         // Replaces the ID after the base class has renewed the GUIDs it handles, so the run's ID
         // differs from the template's.
         this.m_oGuID = Guid.NewGuid();
      }

      /// <summary>
      /// Combines today's UTC date with the span's time of day; the span's Days part is ignored, so
      /// 1.02:03:04 gives 02:03:04, and a negative span makes the DateTime constructor throw.
      /// </summary>
      internal void SetTimeStampFromGoAtTime(TimeSpan oGoAtTime)
      {
         DateTime now = DateTime.UtcNow ;
			TimeStamp_utc = new DateTime (now.Year, now.Month, now.Day, oGoAtTime.Hours, 
															  oGoAtTime.Minutes, oGoAtTime.Seconds,
															  oGoAtTime.Milliseconds) ;
      }

      /// <summary>
      /// Compares two runs by serializing both to XML strings while InstrumentInfo is temporarily
      /// null, so instrument details are left out but every other serialized member, including ID
      /// and timestamps, must match.
      /// </summary>
      public bool EqualParameters (TestRun other)
      {
         FInstrumentAdminInfo oInstrumentInfo1 = (FInstrumentAdminInfo)this.InstrumentInfo.Clone();
         FInstrumentAdminInfo oInstrumentInfo2 = (FInstrumentAdminInfo)other.InstrumentInfo.Clone();
         InstrumentInfo = null;
         other.InstrumentInfo = null;

         bool isEqual = XmlSerializerHelper.SerializeToString(this) == XmlSerializerHelper.SerializeToString(other);

         InstrumentInfo = oInstrumentInfo1;
         other.InstrumentInfo = oInstrumentInfo2;

         return isEqual;
      }

		/// <summary>
		/// A null filter matches every run, and a blank or missing operator matches only an empty
		/// filter. Otherwise the trimmed operator must equal the untrimmed filter exactly,
		/// case-sensitive, so operator " ab " matches "ab" but not " ab".
		/// </summary>
		internal bool MatchesOperator (string sOperator)
		{
			if (sOperator == null)
				return true ;

			if (string.IsNullOrWhiteSpace (InstrumentInfo.Operator))
				return sOperator == string.Empty ;

			return InstrumentInfo.Operator.Trim () == sOperator ;
		}

		/// <summary>
		/// Appends to the fault type's plain list, creating its collection first if needed;
		/// duplicate results are kept.
		/// </summary>
		public void SetF6tTestPointResult (EFaultType eFaultType, TestPointResult oResult)
		{
			if (!m_cF6tTestPointResults.Dictionary.ContainsKey(eFaultType))
			{
				m_cF6tTestPointResults.Dictionary[eFaultType] = new F6tTestPointResultCollection () ;
			}
			m_cF6tTestPointResults.Dictionary [eFaultType].TestPointResults.Add (oResult) ;
		}
		/// <summary>
		/// Returns null, not an empty list, for a fault type that was never set.
		/// </summary>
		public List<TestPointResult> GetF6tTestPointResults (EFaultType eFaultType)
		{
			if (m_cF6tTestPointResults.Dictionary.ContainsKey (eFaultType))
			{
				return m_cF6tTestPointResults.Dictionary [eFaultType].TestPointResults ;
			}

			return null ;
		}
		/// <summary>
		/// Stores through the collection's per-time-plot setter, creating the collection first if
		/// needed.
		/// </summary>
		public void SetF6tTestPointResult (EFaultType eFaultType, ETimePlot eTimePlot, TestPointResult oResult)
		{
			if (!m_cF6tTestPointResults.Dictionary.ContainsKey (eFaultType))
			{
				m_cF6tTestPointResults.Dictionary [eFaultType] = new F6tTestPointResultCollection () ;
			}
			m_cF6tTestPointResults.Dictionary [eFaultType].SetIVFTestPointResult (eTimePlot, oResult) ;
		}
		/// <summary>
		/// Returns null for a fault type that was never set; otherwise the result depends on the
		/// collection's per-time-plot lookup.
		/// </summary>
		public List<TestPointResult> GetF6tTestPointResults (EFaultType eFaultType, ETimePlot eTimePlot)
		{
			if (m_cF6tTestPointResults.Dictionary.ContainsKey (eFaultType))
			{
				return m_cF6tTestPointResults.Dictionary [eFaultType].GetFIVFTestPointResults (eTimePlot) ;
			}
			return null ;
		}
   }
}
