using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The overlay container keeps track of results lists that currently exist as overlays on chart display controls.
    /// </summary>
    /// <remarks>
    /// <para>This class maintains GRT test results that have been selected for overlay next to normal test results. For
    /// example, the macro PLOTII generates a splot for I-Diff that shows the test results for that test, but can
    /// optionally display a set of pre-selected results from other tests as well.  This object will record
    /// the test results that are currently selected, and make these results available to any chart displayed
    /// in the test that needs them - currently just the "normal" differential characteristic.</para>
    /// 
    /// <para>To provide an additional level of debugging, every item that is recorded will be tagged with the
    /// guid of the Test that is serves.  If the process of deserializing test objects causes test objects 
    /// to have difference guid's on different de-serializations, then debug will become much more difficult,
    /// as sparatate instances of New("PLOTII") will each have their own guid, and if one guid is serialized, 
    /// it won't match the other guid.</para>
    /// </remarks>
    public class TestResultOverlayContainer
    {
        /// <summary>
        /// Factory singleton
        /// </summary>
        private static TestResultOverlayContainer s_oSingletonInstance;

        /// <summary>
        /// Factory singleton
        /// </summary>
        public static TestResultOverlayContainer SingletonInstance {get{ return s_oSingletonInstance;}}

        /// <summary>
        /// Currently selected collections - this instance should be serialized and deserialized as
        /// part of a Relay object.  
        /// </summary>
        public List<OverlayResultCollection> OverlayCollections { get; set; }

        /// <summary>
        /// Static constructor creates singleton
        /// </summary>
        static TestResultOverlayContainer()
        {
            // The static constructor creates the single instance before first use, and the CLR
            // runs it only once, even across threads.
            s_oSingletonInstance = new TestResultOverlayContainer();
        }

        /// <summary>
        /// Used for external access
        /// </summary>
        private Dictionary<EOverlayCategory, OverlayResultCollection> m_cCollections = new Dictionary<EOverlayCategory,OverlayResultCollection >();

        /// <summary>
        /// private constructor - this is a singleton
        /// </summary>
        private TestResultOverlayContainer()
        {
            // Every enum value gets a collection, None included, so the dictionary lookups below
            // never miss for a defined category. The list and the dictionary share the same
            // instances.
            OverlayCollections = new List<OverlayResultCollection>();
            foreach (EOverlayCategory e in Enum.GetValues(typeof(EOverlayCategory)))
            {
                OverlayResultCollection c = new OverlayResultCollection();
                c.OverlayCategory = e;
                OverlayCollections.Add(c);
                m_cCollections.Add(e, c);
            }
        }

        /// <summary>
        /// Convenience to add all results of a specific test.
        /// </summary>
        public void AddAllGRTResult(HistorizedTestBase oTest, string sRelayName,string sTesPlanName,string sTestName)
        {
            // Tests that are not GenericResponseTest are ignored without notice.
            if (oTest is GenericResponseTest)
            {
                foreach (TestRun oTestRun in oTest.TestRuns)
                {
                    AddGRTResult(oTest, oTestRun, sRelayName, sTesPlanName, sTestName);
                }

                // The interim run is added after the saved runs. Each add inserts at index 0, so
                // it ends up first in the list.
                if (oTest.HasInterimTestRun)
                {
                    AddGRTResult(oTest, oTest.InterimTestRun, sRelayName, sTesPlanName, sTestName);
                }
            }
        }

        /// <summary>
        /// Conveniene for external display code
        /// </summary>
        public OverlayResultCollection GetResultsCollection(EOverlayCategory eCategory)
        {
            // None returns null rather than its empty collection, so callers must check for null.
            if (eCategory == EOverlayCategory.None)
            {
                return null;
            }
            return m_cCollections[eCategory];
        }
        /// <summary>
        /// get count
        /// </summary>
        public Int32 GetCount(EOverlayCategory eCategory)
        {
            if(eCategory == EOverlayCategory.None)
            {
                return 0;
            }
            return m_cCollections[eCategory].OverlayInfos.Count;
        }

        /// <summary>
        /// Clear overlays
        /// </summary>
        public void ClearOverlays(EOverlayCategory eCategory)
        {
            if(eCategory != EOverlayCategory.None)
            {
                m_cCollections[eCategory].OverlayInfos.Clear();
            }
        }

        /// <summary>
        /// Clear all overlays
        /// </summary>
        public void ClearAllOverlays()
        {
            // Goes over every enum value but skips None, the same way ClearOverlays does.
            // ListChanged is not set here.
            foreach(EOverlayCategory e in Enum.GetValues(typeof(EOverlayCategory)))
            {
                if(e == EOverlayCategory.None)
                {
                    continue;
                }
                m_cCollections[e].OverlayInfos.Clear();
            }

        }
        /// <summary>
        /// Add a test run result from any GRT that has been recorded
        /// </summary>
        public void AddGRTResult(HistorizedTestBase oTest, TestRun oTestRun,string sRelayName,string sTesPlanName,string sTestName)
        {
            if (oTest is GenericResponseTest)
            {
                // The category comes from the macro alone. A macro with no mapping gives None, and
                // nothing is added.
                EOverlayCategory eCategory = InferGRTCategory(((GenericResponseTest)oTest).ProtestMacro);
                if (eCategory != EOverlayCategory.None)
                {
                    OverlayResultCollection oCollection = m_cCollections[eCategory];
                    // A run already present, matched by ID, is not added again, so repeated calls
                    // do not duplicate it. IDs builds a new list on each call, so this check is
                    // linear in the list size.
                    if (oCollection.IDs.Contains(oTestRun.ID) == false)
                    {
                        OverlayTestRunInfo oInfo = new OverlayTestRunInfo((GenericResponseTest)oTest, oTestRun,sRelayName,sTesPlanName,sTestName);
                        // Inserts at the front so the newest overlay comes first, and ListChanged
                        // tells display code to rebuild.
                        oCollection.OverlayInfos.Insert(0, oInfo);
                        oCollection.ListChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Internal implementation to set the overlay category based upon the macro
        /// </summary>
        private EOverlayCategory InferGRTCategory(EProtestGRT eMacro)
        {
            switch (eMacro)
            {
                case EProtestGRT.PLOTII: { return EOverlayCategory.IDiff; }
                case EProtestGRT.PLOTVV: { return EOverlayCategory.VDiff; }
                case EProtestGRT.TOCPLT: { return EOverlayCategory.ToCPlot; }
                case EProtestGRT.TOVPLT: { return EOverlayCategory.ToVPlot; }
                case EProtestGRT.TPHPLT: { return EOverlayCategory.TPhPlot; }
                case EProtestGRT.TFRPLT: { return EOverlayCategory.TFrPlot; }

                 

                // All eight impedance plot macros, current-based and voltage-based, share one
                // Impedance overlay set.
                case EProtestGRT.ZPXBOI:
                case EProtestGRT.ZPLBOI:
                case EProtestGRT.ZPLLRI:
                case EProtestGRT.ZPLPRI:


                case EProtestGRT.ZPXBOV:
                case EProtestGRT.ZPLBOV:
                case EProtestGRT.ZPLLRV:
                case EProtestGRT.ZPLPRV:
                {
                    return EOverlayCategory.Impedance;
                }
                default:
                    {
                        return EOverlayCategory.None;
                    }
            }
        }

    }

    /// <summary>
    /// Container to manage "selected" overlays of this category
    /// </summary>
    public class OverlayResultCollection
    {
        public EOverlayCategory OverlayCategory { get; set; }

        /// <summary>
        /// Set when an overlay is added. Nothing in this class clears it.
        /// </summary>
        public bool ListChanged { get; set; }
        public List<OverlayTestRunInfo> OverlayInfos { get; set; }

        public OverlayResultCollection()
        {
            OverlayInfos = new List<OverlayTestRunInfo>();
        }

        /// <summary>
        /// Convenience for external functions/code
        /// </summary>
        public List<Guid> IDs
        {
            // Builds a new snapshot on each read, so adding to the returned list does not change
            // OverlayInfos.
            get
            {
                List<Guid> cIDs = new List<Guid>();
                foreach (OverlayTestRunInfo oInfo in OverlayInfos)
                {
                    cIDs.Add(oInfo.TestRun.ID);
                }
                return cIDs;
            }
        }
    }

    /// <summary>
    /// Information that manages an overlay - well typed to known test.
    /// </summary>
    public class OverlayTestRunInfo : Obsaro.Interfaces.IColorizable
    {
        #region Public Interface Members

        /// <summary>
        /// Test that was the origin of this test run
        /// </summary>
        public GenericResponseTest Test { get; set; }

        /// <summary>
        /// The test run shown as an overlay
        /// </summary>
        public TestRun TestRun { get; set; }

        /// <summary>
        /// Name of Relay that tested test run
        /// </summary>
        public string RelayName { get; set; }

        /// <summary>
        /// Name of test plan
        /// </summary>
        public string TestPlanName { get; set; }

        /// <summary>
        /// Name of test
        /// </summary>
        public string TestName { get; set; }

        /// <summary>
        /// True if user wants to set custom display color
        /// </summary>
        public bool UseCustomColor { get; set; }

        /// <summary>
        /// Headless representation of color
        /// </summary>
        public System.Drawing.Color CustomColor { get; set; }

        /// <summary>
        /// Default color if use custom color is false
        /// </summary>
        public System.Drawing.Color DefaultColor { get; set; }

        /// <summary>
        /// Implements colorizable
        /// </summary>
        public System.Drawing.Color DisplayColor 
        { 
            get 
            {
                // The custom color is used only when UseCustomColor is set. Otherwise DefaultColor
                // is returned, even if a custom color has been stored.
                if(UseCustomColor == false)
                {
                    return DefaultColor;
                }
                return CustomColor;
            } 
        }
        #endregion
        #region IColorizable Members

        /// <summary>
        /// For display edits
        /// </summary>
        public event Obsaro.Interfaces.ColorChangedEventHandler DisplayColorChanged;

	    #endregion

        public OverlayTestRunInfo(GenericResponseTest oTest, TestRun oTestRun, string sRelayName, string sTestPlanName, string sTestName)
        {
            Test = oTest;
            TestRun = oTestRun;
            RelayName = sRelayName;
            TestPlanName = sTestPlanName;
            TestName = sTestName;
        }

        /// <summary>
        /// Raise color changed event
        /// </summary>
        protected void OnDisplayColorChanged(System.Drawing.Color oNewColor)
        {
            // Checks for null first, because the event has no handlers until display code
            // subscribes.
            if (DisplayColorChanged != null)
            {
                DisplayColorChanged(this, oNewColor);
            }
        }
    }
}
