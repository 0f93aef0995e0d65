/*
 * Ties a relay model to the package file it is stored in. The code opens the package, builds the
 * relay and a catalog of test plan descriptors, reads plans only when they are asked for, and
 * writes changes back either into the same package or into a new one. m_cCache holds one entry per
 * plan in display order, and its indexes match the relay's TestPlanProxies; each entry pairs a
 * descriptor with the plan once OpenPlan has read it. Added plans, removed plans, new or deleted
 * test conditions and attachments are only queued in memory (plans under "$ADD_" placeholder
 * paths, attachments as temp files) until SaveRelay writes them. The stream constructor loads
 * everything at once and closes its package, so no package stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Packaging;
using System.CodeDom.Compiler;

using Obsaro.Util;
using Obsaro.IO;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// One instance serves one relay, and the relay points back to it through IOHelper; Assemble
    /// inserts plans through that back reference.
    /// </summary>
    public class RelayIOHelper
    {
        /// <summary>
        /// Folder names under which attachment parts are stored: Docs for the relay's attached
        /// documents, PDFTemplates for files attached to PdfStep tests, and PDFResults for PDF
        /// results inside test runs.
        /// </summary>
        public const string DOCS_FOLDER = "Docs";
        public const string PDFS_FOLDER = "PDFTemplates";
        public const string PDFRESULTS_FOLDER = "PDFResults";

        /// <summary>
        /// Path of the open package, or null when the relay was built in memory; RemoveTestplan
        /// queues package deletions only when it is set, and SaveRelay compares the target path
        /// against it to choose between an in-place save and a separate-file save.
        /// </summary>
        string m_sPkgPath = null;
        readonly Relay m_oRelay = null;
        RelayFileCatalog m_oCatalog = null;
        Package m_oPackage = null;
        bool m_bIsTempFile = false; // indicate that the archive path points to a randomly created file
        FileStream m_oStream = null; // not null iff the package is open

        /// <summary>
        /// Yields null for a temp package even though m_sPkgPath holds its path.
        /// </summary>
        public string PackagePath
        {
            get
            {
                return false == m_bIsTempFile ? m_sPkgPath : null;
            }
        }

        /// <summary>
        /// Counter for placeholder inner paths; it starts at 1 and only grows, so "$ADD_1",
        /// "$ADD_2", … stay distinct within this instance until a save swaps them for real part
        /// paths.
        /// </summary>
        int m_iNext = 1;

        /// <summary>
        /// Temp files handed out by GetAttachmentTempFile, registered with keepFile false so the
        /// collection can delete them.
        /// </summary>
        TempFileCollection m_cTempFiles = new TempFileCollection();
        /// <summary>
        /// One entry per plan; the list order is the plan order written to the catalog on save, and
        /// MovePlanAtTo and InsertTestPlan keep it index-aligned with the relay's TestPlanProxies.
        /// </summary>
        readonly List<TestPlanCacheInfo> m_cCache = new List<TestPlanCacheInfo>();
        /// <summary>
        /// Plans removed since the last save; an in-place save deletes their package parts, and any
        /// save that updates the cache empties the list.
        /// </summary>
        readonly List<TestPlanCacheInfo> m_cDelete = new List<TestPlanCacheInfo>();

        /// <summary>
        /// Attachment guid mapped to (temp file path, folder); these files are written into the
        /// package on save and are read in preference to the package.
        /// </summary>
        readonly Dictionary<Guid, Tuple<string, string>> m_cAttachmentsCache = new Dictionary<Guid, Tuple<string, string>>();
        /// <summary>
        /// Attachments queued for deletion as (folder, guid): an in-place save deletes their parts,
        /// and a separate-file save leaves them out of the copy.
        /// </summary>
        readonly List<Tuple<string, Guid>> m_cAttachmentsDelete = new List<Tuple<string, Guid>>();

        /// <summary>
        /// Counts every cached plan, whether it is loaded or not.
        /// </summary>
        public int TestPlanCount { get { return m_cCache.Count; } }
        public RelayDescriptor RelayDescriptor { get { return null != m_oCatalog ? m_oCatalog.RelayDescriptor : null; } }
        public List<TestPlanCacheInfo> CacheInfo { get { return m_cCache; } }

        #region Construction and persistence

        /// <summary>
        /// Used for a relay created in memory: no package, catalog or path, so the first save must
        /// go to a separate file.
        /// </summary>
        public RelayIOHelper(Relay oRelay)
        {
            m_oRelay = oRelay;
            oRelay.IOHelper = this;
        }

        /// <summary>
        /// Opens the package at sPath and builds the relay, the catalog and one unloaded cache
        /// entry per plan descriptor; on any failure the instance is left with a null relay, so
        /// OpenRelayFile returns null.
        /// </summary>
        public RelayIOHelper(string sPath, bool bConnectFormulas, bool bReadOnly, bool bTemp)
        {
            if (null == sPath)
                return;

            // If the package cannot be opened, the stream field is reset so the instance reports
            // no open package.
            m_oPackage = PackagingHelper.OpenPackage(sPath, bReadOnly, out m_oStream);
            if (null == m_oPackage) {
                m_oStream = null;
                return;
            }

            m_oRelay = PackagingHelper.GetRelay(m_oPackage, bConnectFormulas);
            // A package without a readable relay clears both fields, and the path and temp flag
            // are never set.
            if (null == m_oRelay) {
                m_oStream = null;
                m_oPackage = null;
                return;
            }
            m_bIsTempFile = bTemp;
            m_sPkgPath = sPath;
            m_oRelay.IOHelper = this;

            // Temp packages pass null instead of their random path when the catalog is built.
            m_oCatalog = PackagingHelper.GetCatalog(m_oPackage, bTemp ? null : sPath);
            if (null != m_oCatalog) {
                // Brings the relay descriptor in the catalog up to date with the relay model that
                // was just read.
                m_oCatalog.RelayDescriptor.FillFromRelayModel(m_oRelay);
                // Each plan starts with a null Plan and is read from the package only when
                // OpenPlan is first called for it.
                foreach( TestPlanDescriptor d in m_oCatalog.PlanDescriptors )
                    m_cCache.Add(new TestPlanCacheInfo(d, null));
            }

            // Runs after the cache is filled.
            m_oRelay.HealProxies();
        }

        /// <summary>
        /// Reads a whole relay from a read-only stream into memory: every plan, the test conditions
        /// of every run, and every attachment (copied out to temp files). Nothing stays tied to the
        /// package afterwards.
        /// </summary>
        public RelayIOHelper(Stream oStream)
        {
            // The package is disposed at the end of the using block, and m_oPackage is never set,
            // so all later reads must come from memory or from the attachment cache.
            using (Package oPackage = Package.Open(oStream, FileMode.Open, FileAccess.Read)) {
                m_oRelay = PackagingHelper.GetRelay(oPackage, true);
                if (null != m_oRelay) {
                    m_oRelay.IOHelper = this;

                    m_oCatalog = PackagingHelper.GetCatalog(oPackage, null);
                    if (null != m_oCatalog) {
                        m_oCatalog.RelayDescriptor.FillFromRelayModel(m_oRelay);
                        foreach (TestPlanDescriptor d in m_oCatalog.PlanDescriptors) {
                            TestPlanCacheInfo oInfo = new TestPlanCacheInfo( d, null );
                            m_cCache.Add(oInfo);

                            // Each plan is loaded right away because the package will not be
                            // available later to load it on demand.
                            ProtectionSuiteTestPlan oPlan = PackagingHelper.GetTestPlan(oPackage, oInfo.Descriptor.InnerPath);
                            oInfo.Plan = oPlan;
                            oInfo.Plan.Relay = m_oRelay;
                            d.FillFromTestPlanModel(oPlan);

                            foreach (TestBase oTest in oPlan.Tests) {
                                if (oTest is HistorizedTestBase) {
                                    HistorizedTestBase oHistorizedTest = (HistorizedTestBase)oTest;
                                    foreach(TestRun oRun in oHistorizedTest.TestRuns) {
                                        // Runs whose conditions ID is Guid.Empty have no
                                        // conditions part to read.
                                        if (Guid.Empty != oRun.TestConditionsID)
                                            ExtractTestRunFromStream(oPackage, oRun, oPlan.SettingsGroupIndex);
                                    }
                                    if (oHistorizedTest.HasInterimTestRun)
                                        ExtractTestRunFromStream( oPackage, oHistorizedTest.InterimTestRun, oPlan.SettingsGroupIndex );

                                    // The template file of a PdfStep is copied into the attachment
                                    // cache under PDFTemplates.
                                    if (oTest is PdfStep)
                                        ExtractAttachmentFromStream(PDFS_FOLDER, ((PdfStep)oTest).AttachedFile.Guid, oPackage);
                                }
                            }
                        }
                    }
                    // The relay's own attached documents are cached in the same way under Docs.
                    foreach (AttachedDocument oDoc in m_oRelay.AttachedDocuments)
                        ExtractAttachmentFromStream(DOCS_FOLDER, oDoc.Guid, oPackage);
                }
                PackagingHelper.ClosePackage(oPackage, oStream);
            }
        }

        internal void ReopenPackage(string sPath, bool bReadOnly)
        {
            m_oPackage = PackagingHelper.OpenPackage(sPath, bReadOnly, out m_oStream);
        }

        /// <summary>
        /// Loads the run's test conditions (LoadTestConditions clears the run's ID if the part
        /// cannot be read) and copies each PDF result attachment of the run to a temp file.
        /// </summary>
        void ExtractTestRunFromStream(Package oPackage, TestRun oRun, int ixGroup)
        {
            oRun.TestConditions = LoadTestConditions(oPackage, oRun, ixGroup);

            foreach (TestPointResult oResult in oRun.TestPointResults)
                if (oResult.PrimaryResult is ResultInfoPdfStep)
                    ExtractAttachmentFromStream(PDFRESULTS_FOLDER, ((ResultInfoPdfStep)oResult.PrimaryResult).AttachedFile.Guid, oPackage);
        }

        /// <summary>
        /// Returns the relay, which reaches the helper through its IOHelper property; the result is
        /// null when the package or relay could not be read.
        /// </summary>
        public static Relay OpenRelayFile(string sPath, bool bConnectFormulas, bool bReadOnly, bool bTemp = false)
        {
            RelayIOHelper oHelper = new RelayIOHelper( sPath, bConnectFormulas, bReadOnly, bTemp );
            return oHelper.m_oRelay;
        }

        public static Relay OpenRelayFile(Stream oStream)
        {
            RelayIOHelper oHelper = new RelayIOHelper(oStream);
            return oHelper.m_oRelay;
        }
        #endregion

        #region Opening and closing
        /// <summary>
        /// Closes the package and stream and clears both fields; the file is deleted only when the
        /// caller asks for it and the package was opened as a temp file.
        /// </summary>
        public void ClosePackage(bool bDeleteTempFile = false)
        {
            PackagingHelper.ClosePackage(m_oPackage, m_oStream);
            m_oPackage = null;
            m_oStream = null;
            if (bDeleteTempFile && m_bIsTempFile)
                File.Delete( m_sPkgPath );
        }

        /// <summary>
        /// Closing the package writes its pending parts to m_oStream, then the package is reopened
        /// on the same stream for read-write; this relies on the stream still being usable after
        /// Package.Close.
        /// </summary>
        public void FlushPackage()
        {
            m_oPackage.Close();
            m_oPackage = Package.Open(m_oStream, FileMode.Open, FileAccess.ReadWrite);
        }
        #endregion
        #region Test Plans handling
        /// <summary>
        /// Returns -1 for a null plan; otherwise it looks up the cache entry by reference and
        /// returns its position.
        /// </summary>
        public int TestPlanIndexOf(ProtectionSuiteTestPlan oPlan)
        {
            if (null == oPlan)
                return -1;

            return m_cCache.IndexOf(FindTestPlanDescriptor(oPlan));
        }

        public bool MovePlan(ProtectionSuiteTestPlan oPlan, bool bUp)
        {
            int ixPlan = TestPlanIndexOf(oPlan);
            return MovePlanAt( ixPlan, bUp );
        }

        /// <summary>
        /// Moves the plan one step. Example with 3 plans: moving index 2 up targets 1; moving index
        /// 2 down passes the first check, targets 3, and MovePlanAtTo returns false because 3 is
        /// not below Count.
        /// </summary>
        public bool MovePlanAt(int ixPlan, bool bUp)
        {
            if ((bUp && ixPlan == 0) || (!bUp && ixPlan > m_cCache.Count - 1))
                return false;

            return MovePlanAtTo(ixPlan, ixPlan + (bUp ? -1 : 1));
        }

        /// <summary>
        /// The proxy is removed from the relay before the cache changes and is reinserted at the
        /// same target index afterwards, so cache and proxy lists stay aligned.
        /// </summary>
        public bool MovePlanAtTo(int ixPlan, int ixTarget)
        {
            if (ixTarget < 0 || ixTarget >= m_cCache.Count)
                return false;

            TestPlanCacheInfo oMovePlan = m_cCache[ixPlan];
            TestPlanProxy oMoveProxy = null;
            if( null != m_oRelay.TestPlanProxies ) {
                // A loaded plan supplies its own proxy; an unloaded one relies on the proxy at the
                // same index, which is why the two lists must stay aligned.
                oMoveProxy = null != oMovePlan.Plan ? oMovePlan.Plan.GetProxy() : m_oRelay.TestPlanProxies[ixPlan];
                m_oRelay.TestPlanProxies.Remove(oMoveProxy);
            }

            m_cCache.RemoveAt(ixPlan);
            m_cCache.Insert(ixTarget, oMovePlan);

            if( null != m_oRelay.TestPlanProxies )
                m_oRelay.TestPlanProxies.Insert(ixTarget, oMoveProxy);

            return true;
        }

        /// <summary>
        /// Returns the stored descriptors as they are, without refreshing them from loaded plans.
        /// </summary>
        public List<TestPlanDescriptor> GetTestPlanDescriptors()
        {
            var l = new List<TestPlanDescriptor>();
            for( int i = 0, cnt = m_cCache.Count; i < cnt; i++ )
                l.Add( GetPlanDescriptorAt(i) );
            return l;
        }

        /// <summary>
        /// Only plans already read from the package are returned; no plan is loaded here.
        /// </summary>
        public List<ProtectionSuiteTestPlan> GetLoadedTestPlans()
        {
            List<ProtectionSuiteTestPlan> l = new List<ProtectionSuiteTestPlan>();

            foreach (var oInfo in m_cCache)
            {
                if (null != oInfo.Plan)
                    l.Add(oInfo.Plan);
            }
            return l;
        }

        /// <summary>
        /// Loads every plan not yet in memory, so later saves treat them all as loaded.
        /// </summary>
        public void LoadAllTestPlans()
        {
            foreach (var oInfo in m_cCache)
                OpenPlan(oInfo);
        }

        /// <summary>
        /// Returns null for an index past the end.
        /// </summary>
        public TestPlanDescriptor GetPlanDescriptorAt( int ixPlan )
        {
            if (ixPlan >= m_cCache.Count)
                return null;

            var oInfo = m_cCache[ixPlan];
            return oInfo.Descriptor;
        }

        /// <summary>
        /// Refreshes the descriptor only when the plan is loaded; there is no bounds check, so an
        /// index out of range throws from the list indexer.
        /// </summary>
        public TestPlanDescriptor GetRefreshedDescriptorAt(int ixPlan)
        {
                var oInfo = m_cCache[ixPlan];
                if (null != oInfo.Plan)
                    oInfo.Descriptor.FillFromTestPlanModel(oInfo.Plan);

                return oInfo.Descriptor;
        }

        /// <summary>
        /// Returns null past the end; otherwise it refreshes the descriptor from the entry's Plan
        /// field.
        /// </summary>
        public TestPlanDescriptor RefreshPlanDescriptorAt( int ixPlan )
        {
            if (ixPlan >= m_cCache.Count)
                return null;

            var oInfo = m_cCache[ixPlan];
            oInfo.Descriptor.FillFromTestPlanModel(oInfo.Plan);

            return oInfo.Descriptor;
        }

        /// <summary>
        /// The relay's proxy for the plan is built by MakePlanProxy in the overload below.
        /// </summary>
        public TestPlanDescriptor InsertTestPlan(ProtectionSuiteTestPlan oPlan, int ixPosition)
        {
            return InsertTestPlan(oPlan, null, ixPosition);
        }

        /// <summary>
        /// Adds a plan that is already in memory under a placeholder inner path; no part exists for
        /// it until a save writes one under an unused catalog path.
        /// </summary>
        public TestPlanDescriptor InsertTestPlan( ProtectionSuiteTestPlan oPlan, TestPlanProxy oProxy, int ixPosition )
        {
            TestPlanDescriptor oDesc = new TestPlanDescriptor(oPlan);
            oDesc.Catalog = m_oCatalog;
            oDesc.InnerPath = "$ADD_" + m_iNext++;

            // A negative position counts from the end. With 3 cached plans, -1 becomes -1 + 4 = 3
            // (append) and -2 becomes 2 (before the last).
            if (ixPosition < 0)
                ixPosition += (m_cCache.Count + 1);

            // The proxy goes in at the same index as the cache entry so the two lists stay
            // aligned.
            if (null != m_oRelay.TestPlanProxies)
                m_oRelay.TestPlanProxies.Insert(ixPosition, oProxy ?? oPlan.MakePlanProxy());

            m_cCache.Insert(ixPosition, new TestPlanCacheInfo(oDesc, oPlan));

            return oDesc;
        }

        /// <summary>
        /// Removes the plan and its proxy, queues the plan for part deletion on the next in-place
        /// save, and detaches a loaded plan's formula context from its parent; returns false when
        /// no entry has the descriptor's inner path.
        /// </summary>
        public bool RemoveTestplan(TestPlanDescriptor oDescriptor)
        {
            TestPlanCacheInfo oInfo = FindTestPlanDescriptor(oDescriptor.InnerPath);
            if (null != oInfo) {
                if (null != m_oRelay.TestPlanProxies)
                    m_oRelay.TestPlanProxies.Remove(null != oInfo.Plan ? oInfo.Plan.GetProxy() : m_oRelay.TestPlanProxies[m_cCache.IndexOf(oInfo)]);

                m_cCache.Remove(oInfo);

                // Only file-backed helpers queue the removal, since only they have a package part
                // to delete.
                if (!string.IsNullOrEmpty(m_sPkgPath))
                    m_cDelete.Add(oInfo);

                if (null != oInfo.Plan)
                    oInfo.Plan.FormulaContext.SetParentContext(null);
            }
            return null != oInfo;
        }

        /// <summary>
        /// Writes the bytes to a new temp file and caches it for the next save; Dictionary.Add
        /// throws if the guid is already cached.
        /// </summary>
        public void AddAttachment(byte[] bytes, string sFolder, Guid oGuid)
        {
            string sPath = Path.GetTempFileName();
            File.WriteAllBytes(sPath, bytes);
            m_cAttachmentsCache.Add(oGuid, Tuple.Create(sPath, sFolder));
        }

        /// <summary>
        /// Same as the byte overload, but the data is copied from the stream into the temp file.
        /// </summary>
        public void AddAttachment(Stream oStream, string sFolder, Guid oGuid)
        {
            string sPath = Path.GetTempFileName();
            using (Stream oFileStream = File.Open(sPath, FileMode.Create))
                IOUtils.CopyStream(oStream, oFileStream);

            m_cAttachmentsCache.Add(oGuid, Tuple.Create(sPath, sFolder));
        }

        /// <summary>
        /// An attachment still pending in the cache has its temp file deleted and is forgotten; any
        /// other attachment is queued so the next save removes or skips its part.
        /// </summary>
        public void RemoveAttachment(string sFolder, Guid oGuid)
        {
            if (m_cAttachmentsCache.ContainsKey(oGuid))
            {
                File.Delete(m_cAttachmentsCache[oGuid].Item1);
                m_cAttachmentsCache.Remove(oGuid);
            }
            else
                m_cAttachmentsDelete.Add(Tuple.Create(sFolder, oGuid));
        }

        /// <summary>
        /// The indexer is used here, so a guid extracted twice keeps the newer temp file instead of
        /// throwing.
        /// </summary>
        private void ExtractAttachmentFromStream(string sFolder, Guid oGuid, Package oPackage)
        {
            string sPath = Path.GetTempFileName();
            using (FileStream oFileStream = new FileStream(sPath, FileMode.Create))
                PackagingHelper.CopyPartToStream(oPackage, sFolder, oGuid, oFileStream);

            m_cAttachmentsCache[oGuid] = Tuple.Create(sPath, sFolder);
        }

        /// <summary>
        /// Cached temp files take precedence, so attachments added or extracted since the last save
        /// can be read before they exist in the package.
        /// </summary>
        public void CopyAttachmentToStream(string sFolder, Guid oGuid, Stream oOutStream)
        {
            if (m_cAttachmentsCache.ContainsKey(oGuid))
            {
                using (Stream oFileStream = new FileStream(m_cAttachmentsCache[oGuid].Item1, FileMode.Open))
                    IOUtils.CopyStream(oFileStream, oOutStream);
            }
            else
                PackagingHelper.CopyPartToStream(m_oPackage, sFolder, oGuid, oOutStream);
        }

        /// <summary>
        /// The file's name is registered in m_cTempFiles before it is filled, so it is tracked even
        /// if the copy throws.
        /// </summary>
        public string GetAttachmentTempFile(string sFolder, Guid oGuid)
        {
            string sTempFileName = Path.GetTempFileName();
            m_cTempFiles.AddFile(sTempFileName, false);
            using (FileStream oFileStream = new FileStream(sTempFileName, FileMode.Create)) {
                CopyAttachmentToStream(sFolder, oGuid, oFileStream);
            }
            return sTempFileName;
        }

        /// <summary>
        /// A null selection clears every plan. Each selected plan is loaded (and stays loaded, so
        /// the next save writes it), cleared, and its descriptor is refreshed so summaries reflect
        /// the empty results.
        /// </summary>
        public void ClearResultsInPlans(string sOperatorName, List<TestPlanDescriptor> cSelectedPlanDescriptors, EClearResultsSelector eSelector)
        {
            foreach (TestPlanCacheInfo oInfo in m_cCache)
            {
                if ((null == cSelectedPlanDescriptors) || cSelectedPlanDescriptors.Contains(oInfo.Descriptor))
                {
                    OpenPlan(oInfo);
                    oInfo.Plan.ClearResultsInTests(sOperatorName, null, eSelector);
                    oInfo.Descriptor.FillFromTestPlanModel(oInfo.Plan);
                }
            }
        }

        /// <summary>
        /// An index past the end counts as not loaded.
        /// </summary>
        public bool IsTestPlanLoaded(int ixPlan)
        {
            if (ixPlan >= m_cCache.Count)
                return false;

            var oInfo = m_cCache[ixPlan];
            return null != oInfo.Plan;
        }

        /// <summary>
        /// Loads the plan on first access; returns null past the end.
        /// </summary>
        public ProtectionSuiteTestPlan OpenTestPlanAt(int ixPlan)
        {
            if (ixPlan >= m_cCache.Count)
                return null;

            var oInfo = m_cCache[ixPlan];
            return OpenPlan(oInfo);
        }

        /// <summary>
        /// Drops the in-memory plan so the next OpenPlan reads it again from the package.
        /// </summary>
        public void ReleaseTestPlanAt(int ixPlan)
        {
            m_cCache[ixPlan].Plan = null;
        }

        /// <summary>
        /// Returns the plan only if it is already loaded; OpenPlan then just hands back the
        /// existing object.
        /// </summary>
        public ProtectionSuiteTestPlan CachedTestPlanAt(int ixPlan)
        {
            if (ixPlan < m_cCache.Count && IsTestPlanLoaded(ixPlan))
            {
                var oInfo = m_cCache[ixPlan];
                return OpenPlan(oInfo);
            }
            return null;
        }

        /// <summary>
        /// Looks the entry up by inner path; an unknown descriptor makes OpenPlan return null.
        /// </summary>
        public ProtectionSuiteTestPlan OpenTestPlan(TestPlanDescriptor oDesc)
        {
            return OpenPlan(FindTestPlanDescriptor(oDesc.InnerPath));
        }

        /// <summary>
        /// Lazy loader for a cache entry: it reads the plan part only while Plan is null, attaches
        /// the relay, and fills the descriptor from the plan if the catalog lacked that
        /// information; a null entry yields null.
        /// </summary>
        private ProtectionSuiteTestPlan OpenPlan(TestPlanCacheInfo oInfo)
        {
            if (null == oInfo)
                return null;

            if (null == oInfo.Plan)
            {
                oInfo.Plan = PackagingHelper.GetTestPlan(m_oPackage, oInfo.Descriptor.InnerPath);
                if (null != oInfo.Plan)
                {
                    oInfo.Plan.Relay = m_oRelay;
                    if( oInfo.Descriptor.MissingDescriptorInfo )
                        oInfo.Descriptor.FillFromTestPlanModel(oInfo.Plan);
                }
            }
            return oInfo.Plan;
        }
        #endregion

        #region Saving
        /// <summary>
        /// A plain save: plans not open are copied from the open package as they are.
        /// </summary>
        public RelayDescriptor SaveRelay(string sFilePath, bool bStripFormulas, bool bCloseFile)
        {
            // Delegates with bLoadEverything set to false.
            return SaveRelay(sFilePath, bStripFormulas, bCloseFile, false);
        }

        /// <summary>
        /// Saves the relay to sFilePath. A matching path saves in place; any other path builds a
        /// new package which, unless formulas are stripped, becomes the package this helper works
        /// on. The package is then closed or flushed, and the new relay descriptor is returned, or
        /// null on failure.
        /// </summary>
        public RelayDescriptor SaveRelay(string sFilePath, bool bStripFormulas, bool bCloseFile, bool bLoadEverything)
        {
            try
            {
                // Static flag read during serialization; the finally block resets it so later
                // saves are not affected.
                PackagingHelper.HideFormulasWhenSerializing = bStripFormulas;
                RelayDescriptor oCatalog = null;
                FileStream oStream = null;
                Package oPackage = null;

                // A save with stripped formulas is only an exported copy, so the cache, queues and
                // current package are left as they were.
                bool bUpdateCache = !bStripFormulas;
                // A relay created in memory has a null path, so any target counts as separate.
                // Example: Save As to a new name gives true, and saving to the open file's own
                // path gives false.
                bool bSeparateFile = (sFilePath != m_sPkgPath);

                if (bSeparateFile)
                    oCatalog = BasicSaveRelayToSeparateFile(sFilePath, bUpdateCache, bLoadEverything, out oStream, out oPackage);
                else
                    oCatalog = BasicSaveRelayToExistingFile(bLoadEverything);

                // On failure the cache, path and package fields are left unchanged.
                if (null == oCatalog)
                    return null;

                if (bUpdateCache)
                {
                    m_oCatalog = oCatalog.Catalog;
                    if (bSeparateFile)
                    {
                        // must switch existing package in object to new file
                        ClosePackage(false); // in any case, must close the existing package file
                        m_sPkgPath = sFilePath;
                        m_oPackage = oPackage;
                        m_oStream = oStream;
                        m_bIsTempFile = false;
                    }
                }
                else if (bSeparateFile)
                    PackagingHelper.ClosePackage(oPackage, oStream);

                if (bCloseFile)
                    ClosePackage(false);
                else
                    FlushPackage();

                return oCatalog;

            }
            finally
            {
                PackagingHelper.HideFormulasWhenSerializing = false;
            }
        }

        /// <summary>
        /// Writes an exported copy without updating the cache, clearing queues or deleting temp
        /// files; the current package stays open and in use.
        /// </summary>
        public RelayDescriptor SaveRelayToNewFile(string sNewFilePath)
        {
            FileStream oStream = null;
            Package oPackage = null;

            RelayDescriptor oCatalog = BasicSaveRelayToSeparateFile(sNewFilePath, false, false, out oStream, out oPackage);
            PackagingHelper.ClosePackage(oPackage, oStream);

            return oCatalog;
        }

        /// <summary>
        /// Builds a complete package in a new file. Loaded plans, and all plans when
        /// bLoadEverything is set, are serialized with their test conditions; unloaded plans and
        /// their condition parts, plus attachment-folder parts not queued for deletion, are copied
        /// from the current package as they are. Returns the new descriptor with the package left
        /// open for the caller, or null on failure.
        /// </summary>
        private RelayDescriptor BasicSaveRelayToSeparateFile(string sNewFilePath, bool bUpdateCache, bool bLoadEverything, out FileStream oStream, out Package oPackage)
        {
            // FileMode.Create overwrites an existing file at that path.
            oStream = new FileStream(sNewFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            oPackage = Package.Open(oStream, FileMode.Create, FileAccess.ReadWrite);

            RelayDescriptor oResult = PackagingHelper.CreateRelayPackage(m_oRelay, sNewFilePath, oPackage);
            if (null == oResult)
                return null;

            // Each plan is serialized under its own settings group, so the relay's active group is
            // restored after the loop.
            int ixOriginalGroup = m_oRelay.ActiveSettingsGroupIndex;

            List<Uri> cPartsToCopy = new List<Uri>();

            // Shared cursor for UnusedInnerPath, so successive placeholder plans receive distinct
            // part paths.
            int ixUnused = 0;
            foreach (TestPlanCacheInfo oInfo in m_cCache)
            {
                TestPlanDescriptor oDesc = null;

                String sPath;
                if (null != oInfo.Plan || bLoadEverything)
                {
                    OpenPlan(oInfo);
                    // Plans are serialized with formulas connected for their own settings group.
                    SwitchToSettingsGroup(oInfo.Plan.SettingsGroupIndex);
                    sPath = oInfo.Descriptor.InnerPath;
                    if (sPath.StartsWith("$ADD_"))
                        sPath = (m_oCatalog ?? oResult.Catalog).UnusedInnerPath(ref ixUnused);
                    oDesc = PackagingHelper.AddTestPlanPart(sPath, oInfo.Plan, oPackage);

                    foreach (TestBase oTest in oInfo.Plan.Tests)
                    {
                        if (oTest is HistorizedTestBase)
                        {
                            HistorizedTestBase oHistorizedTest = (HistorizedTestBase)oTest;
                            if (bLoadEverything)
                                oHistorizedTest.EnsureAllTestConditions();

                            foreach (TestRun oRun in oHistorizedTest.TestRuns)
                                CreateOrCopyTestConditions(oPackage, oRun, cPartsToCopy);
                            if (oHistorizedTest.HasInterimTestRun)
                                CreateOrCopyTestConditions(oPackage, ((HistorizedTestBase)oTest).InterimTestRun, cPartsToCopy);
                        }
                    }
                }
                else
                {
                    // An unloaded plan keeps its descriptor, and its plan part and every
                    // referenced conditions part are queued for a raw copy.
                    oDesc = (TestPlanDescriptor)oInfo.Descriptor.Clone();
                    Uri oPlanUri = PackagingHelper.MakeUri(oInfo.Descriptor.InnerPath);
                    cPartsToCopy.Add(oPlanUri);

                    foreach (TestDescriptor oTestDescr in oInfo.Descriptor.TestDescriptors)
                    {
                        foreach (TestRunDescriptor oRunDescr in oTestDescr.TestRuns)
                        {
                            // Descriptors store the ID as a string, so the empty-ID check compares
                            // against the string form of Guid.Empty.
                            if (Guid.Empty.ToString() != oRunDescr.TestConditionId)
                                CopyTestConditions(oRunDescr.TestConditionId, cPartsToCopy);
                        }
                    }
                }
                if (null == oDesc)
                    return null;

                // Descriptors are added in cache order, so the new catalog keeps the displayed
                // plan order.
                oResult.Catalog.InsertDescriptor(-1, oDesc);
                if (bUpdateCache)
                {
                    // The cache adopts the new descriptors, whose paths are real, and drops the
                    // pending condition changes, which are now in the new package.
                    oInfo.Descriptor = oDesc;
                    oInfo.NewTestConditions.Clear();
                    oInfo.DeletedTestConditions.Clear();
                }
            }
            SwitchToSettingsGroup(ixOriginalGroup);

            if (bUpdateCache)
                m_cDelete.Clear();

            // Temp files are deleted only when the cache is updated; an exported copy leaves them
            // for the next real save.
            foreach (KeyValuePair<Guid, Tuple<string, string>> entry in m_cAttachmentsCache)
            {
                Guid oGuid = entry.Key; var oInfo = entry.Value;
                string sFile = oInfo.Item1; string sFolder = oInfo.Item2;
                using (FileStream oFileStream = new FileStream(sFile, FileMode.Open))
                    PackagingHelper.CopyStreamToPart(oPackage, sFolder, oGuid, oFileStream);

                if (bUpdateCache)
                    File.Delete(sFile);
            }

            // Skipped for a relay built in memory or loaded from a stream, where everything has to
            // come from memory.
            if (null != m_oPackage) {
                foreach (Uri oUri in PackagingHelper.GetPartsInFolders(m_oPackage)) {
                    // Attachment parts are named by guid, so the file name without its extension
                    // is compared with the guids queued for deletion.
                    if (!IsGuidInAttachmentDeleteList(Path.GetFileNameWithoutExtension(oUri.ToString())))
                        cPartsToCopy.Add(oUri);
                }
                if( cPartsToCopy.Count > 0 )  {
                    foreach (Uri oUri in cPartsToCopy)
                        PackagingHelper.CopyPartToPart(m_oPackage, oPackage, oUri);
                }
            }
            if (bUpdateCache)
            {
                m_cAttachmentsCache.Clear();
                m_cAttachmentsDelete.Clear();
            }

            // Writes the relay and the final catalog into the new package and returns the
            // resulting descriptor.
            oResult = PackagingHelper.UpdateRelay(m_oRelay, oResult.Catalog, oPackage);
            return oResult;
        }

        /// <summary>
        /// Formulas are disconnected before the group changes and reconnected afterwards; nothing
        /// happens when the group is already active.
        /// </summary>
        private void SwitchToSettingsGroup(int ixSettingsGroup)
        {
            if (m_oRelay.ActiveSettingsGroupIndex != ixSettingsGroup) {
                m_oRelay.DisconnectFormulas();
                m_oRelay.SetActiveSettingsGroup(ixSettingsGroup);
                m_oRelay.ConnectFormulas();
            }
        }

        /// <summary>
        /// Conditions held in memory are serialized into a new part, while unloaded ones are queued
        /// for a raw copy from the old package; runs with an empty ID are skipped.
        /// </summary>
        private void CreateOrCopyTestConditions(Package oPackage, TestRun oRun, List<Uri> cPartsToCopy)
        {
            if (Guid.Empty != oRun.TestConditionsID) {
                Guid oConditionsID = oRun.TestConditionsID;
                TestConditions oConditions = oRun.TestConditions;
                if (null == oConditions)
                    CopyTestConditions(oConditionsID.ToString(), cPartsToCopy);
                else
                    PackagingHelper.CreatePart(oPackage, oConditionsID, oConditions);
            }
        }

        /// <summary>
        /// Avoids queuing the same part twice when several runs share a conditions ID.
        /// </summary>
        private void CopyTestConditions(string sPart, List<Uri> cPartsToCopy)
        {
            Uri oUri = PackagingHelper.MakeUri(sPart);
            if (!cPartsToCopy.Contains(oUri))
                cPartsToCopy.Add(oUri);
        }

        /// <summary>
        /// Linear scan comparing guid strings; folder names are ignored.
        /// </summary>
        private bool IsGuidInAttachmentDeleteList(string sGuidString)
        {
            foreach (Tuple<string, Guid> oEntry in m_cAttachmentsDelete)
            {
                if (oEntry.Item2.ToString() == sGuidString)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Saves into the open package: deletes parts of removed plans, writes placeholder plans
        /// under fresh paths, rewrites loaded plans, applies each plan's queued condition changes
        /// and the queued attachment changes, then updates the relay part. Returns null if a new
        /// plan part cannot be added.
        /// </summary>
        private RelayDescriptor BasicSaveRelayToExistingFile(bool bLoadEverything)
        {
            foreach (TestPlanCacheInfo oInfo in m_cDelete)
            {
                // Placeholder plans were never written, so there is no part or catalog entry to
                // remove.
                if (!oInfo.Descriptor.InnerPath.StartsWith("$ADD_"))
                {
                    PackagingHelper.DeleteTestPlanPart(m_oPackage, oInfo.Descriptor.InnerPath, m_oRelay);
                    m_oCatalog.RemoveDescriptor(oInfo.Descriptor.InnerPath);
                }
            }

            // Shared cursor for UnusedInnerPath so each new plan gets its own part path.
            int ixCount = m_cCache.Count, ixUnused = 0;
            for (int i = 0; i < ixCount; i++)
            {
                var oInfo = m_cCache[i];
                if (oInfo.Descriptor.InnerPath.StartsWith("$ADD_"))
                {
                    // The placeholder descriptor is replaced by the one for the written part and
                    // inserted at the plan's cache index.
                    oInfo.Descriptor = PackagingHelper.AddTestPlanPart(m_oCatalog.UnusedInnerPath(ref ixUnused), oInfo.Plan, m_oPackage);
                    if (oInfo.Descriptor == null)
                        return null;
                    m_oCatalog.InsertDescriptor(i, oInfo.Descriptor);
                }
                else
                {
                    if (bLoadEverything)
                        OpenPlan(oInfo);

                    if (null != oInfo.Plan)
                    {
                        PackagingHelper.UpdateTestPlanPart(oInfo.Plan, m_oPackage, oInfo.Descriptor.InnerPath, oInfo.Descriptor);

                        // Loaded plans may have been moved, so the catalog entry is moved to match
                        // the cache index. Example: a plan at cache index 0 whose descriptor sits
                        // at catalog index 2 is moved to catalog index 0.
                        if( i != m_oCatalog.PlanDescriptors.IndexOf(oInfo.Descriptor) ) {
                            m_oCatalog.PlanDescriptors.Remove(oInfo.Descriptor);
                            m_oCatalog.PlanDescriptors.Insert(i, oInfo.Descriptor);
                        }

                        // With bLoadEverything, every run's conditions are loaded and rewritten,
                        // not only the new ones.
                        if (bLoadEverything)
                        {
                            foreach (TestBase oTest in oInfo.Plan.Tests)
                            {
                                if (oTest is HistorizedTestBase)
                                {
                                    HistorizedTestBase oHistorizedTest = (HistorizedTestBase)oTest;
                                    oHistorizedTest.EnsureAllTestConditions();
                                    foreach (TestRun oRun in oHistorizedTest.TestRuns)
                                    {
                                        if (Guid.Empty != oRun.TestConditionsID)
                                            PackagingHelper.UpdatePart(m_oPackage, oRun.TestConditionsID, oRun.TestConditions);
                                    }
                                    if (oHistorizedTest.HasInterimTestRun)
                                        PackagingHelper.UpdatePart<TestConditions>(m_oPackage, oHistorizedTest.InterimTestRun.TestConditionsID, oHistorizedTest.InterimTestRun.TestConditions);
                                }
                            }
                        }
                    }
                }

                // Applied to every plan, loaded or not, then cleared so the same changes are not
                // written twice.
                foreach (KeyValuePair<Guid, TestConditions> entry in oInfo.NewTestConditions)
                    PackagingHelper.CreatePart(m_oPackage, entry.Key, entry.Value);

                foreach (Guid oGuid in oInfo.DeletedTestConditions)
                    PackagingHelper.DeletePart(m_oPackage, oGuid.ToString());

                oInfo.NewTestConditions.Clear();
                oInfo.DeletedTestConditions.Clear();
            }
            m_cDelete.Clear();

            // Queued attachment deletions are applied before the pending attachments are written.
            foreach (Tuple<string,Guid> oInfo in m_cAttachmentsDelete)
            {
                string sFolder = oInfo.Item1; Guid oGuid = oInfo.Item2;
                PackagingHelper.DeletePart(m_oPackage, sFolder, oGuid);
            }

            foreach (KeyValuePair<Guid, Tuple<string, string>> entry in m_cAttachmentsCache)
            {
                Guid oGuid = entry.Key; var oInfo = entry.Value;
                string sFile = oInfo.Item1; string sFolder = oInfo.Item2;
                using (FileStream oFileStream = new FileStream(sFile, FileMode.Open))
                    PackagingHelper.CopyStreamToPart(m_oPackage, sFolder, oGuid, oFileStream);

                // Each temp file is deleted once its part is written.
                File.Delete(sFile);
            }

            m_cAttachmentsDelete.Clear();
            m_cAttachmentsCache.Clear();

            return PackagingHelper.UpdateRelay(m_oRelay, m_oCatalog, m_oPackage);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Linear search by inner path; entries with a null descriptor are skipped and null means
        /// not found.
        /// </summary>
        public TestPlanCacheInfo FindTestPlanDescriptor(string sInnerPath)
        {
            foreach (TestPlanCacheInfo oInfo in m_cCache)
                if (null != oInfo.Descriptor && oInfo.Descriptor.InnerPath == sInnerPath)
                    return oInfo;
            return null;
        }

        /// <summary>
        /// Casting both sides to object forces a reference comparison; null means the plan is not
        /// cached.
        /// </summary>
        public TestPlanCacheInfo FindTestPlanDescriptor(ProtectionSuiteTestPlan oPlan)
        {
            foreach (TestPlanCacheInfo oInfo in m_cCache)
                if ((object)oPlan == (object)oInfo.Plan)
                    return oInfo;
            return null;
        }

        /// <summary>
        /// Unsaved conditions from any plan take precedence over the part in the package.
        /// </summary>
        public string GetTestConditionsXml(Guid oGuid)
        {
            foreach (TestPlanCacheInfo oInfo in m_cCache) {
                if (oInfo.NewTestConditions.ContainsKey(oGuid))
                    return PackagingHelper.Serialize(oInfo.NewTestConditions[oGuid]);
            }
            return PackagingHelper.GetPartXML(m_oPackage, oGuid);
        }

        /// <summary>
        /// Same precedence as GetTestConditionsXml, returning the object itself; otherwise the part
        /// is loaded with formulas connected for ixGroup.
        /// </summary>
        public TestConditions GetTestConditions(Guid oGuid, int ixGroup)
        {
            foreach (TestPlanCacheInfo oInfo in m_cCache) {
                if (oInfo.NewTestConditions.ContainsKey(oGuid))
                    return oInfo.NewTestConditions[oGuid];
            }
            return LoadTestConditions(oGuid, ixGroup);
        }

        public TestConditions LoadTestConditions(Guid oGuid, int ixGroup)
        {
            return LoadTestConditions(m_oPackage, oGuid, ixGroup);
        }

        /// <summary>
        /// A run whose conditions cannot be read gets Guid.Empty as its ID, so later loads and
        /// saves skip it.
        /// </summary>
        private TestConditions LoadTestConditions(Package oPackage, TestRun oRun, int ixGroup)
        {
            TestConditions oConditions = LoadTestConditions(oPackage, oRun.TestConditionsID, ixGroup);
            if (null == oConditions)
                oRun.TestConditionsID = Guid.Empty;
            return oConditions;
        }

        /// <summary>
        /// Any exception during reading or setup is swallowed and reported as null.
        /// </summary>
        private TestConditions LoadTestConditions(Package oPackage, Guid oGuid, int ixGroup)
        {
            try {
                TestConditions oConditions = PackagingHelper.ReadPart<TestConditions>(oPackage, oGuid.ToString());
                SetupTestConditions(oConditions, true, ixGroup);
                return oConditions;
            } catch { }

            return null;
        }

        /// <summary>
        /// Builds conditions from XML without a package and without connecting formulas; any
        /// failure gives null.
        /// </summary>
        public static TestConditions LoadTestConditions(string sXML, int ixGroup)
        {
            try {
                TestConditions oConditions = PackagingHelper.Deserialize<TestConditions>(sXML);
                SetupTestConditions(oConditions, false, ixGroup);
                return oConditions;
            } catch { }

            return null;
        }

        /// <summary>
        /// Wraps the conditions' worksheet and test in a temporary plan bound to the conditions'
        /// own relay, so deserialization post-processing, settings-group selection and relay hookup
        /// run as they would inside a real plan. Null conditions are ignored.
        /// </summary>
        private static void SetupTestConditions(TestConditions oConditions, bool bConnectFormulas, int ixGroup)
        {
            if (null == oConditions)
                return;

            var oTempPlan = new ProtectionSuiteTestPlan();
            oTempPlan.Relay = oConditions.Relay;
            oTempPlan.Worksheet.AddRange(oConditions.TestPlanWorksheet);
            oTempPlan.Tests.Add(oConditions.Test);
            if( null != oConditions.Test )
                oConditions.Test.ParentPlan = oTempPlan;
            oTempPlan.PostProcessDeserialization();
            oTempPlan.Relay.PostProcessDeserialization();
            oTempPlan.Relay.SetActiveSettingsGroup(ixGroup);

            // Only package loads connect formulas; the XML path leaves them disconnected.
            if ( bConnectFormulas )
                oTempPlan.Relay.ConnectFormulas();

            if (null != oConditions.Test)
                oConditions.Test.OnRelayHookup(oTempPlan.Relay);
        }

        /// <summary>
        /// Records new conditions for the plan's next save, replacing any under the same guid; the
        /// plan must be cached, otherwise the lookup is null and the indexer throws.
        /// </summary>
        public void AddTestCondition(ProtectionSuiteTestPlan oPlan, Guid oNewGuid, TestConditions oConditions)
        {
            TestPlanCacheInfo oInfo = FindTestPlanDescriptor(oPlan);
            oInfo.NewTestConditions[oNewGuid] = oConditions;
        }

        /// <summary>
        /// Conditions that exist only in memory are dropped; for a cached plan, any other
        /// conditions are queued for part deletion at the next in-place save. An empty ID does
        /// nothing.
        /// </summary>
        public void RemoveTestConditions(HistorizedTestBase oTest, TestRun oRun)
        {
            Guid oGuid = oRun.TestConditionsID;
            if (Guid.Empty == oGuid)
                return;

            TestPlanCacheInfo oPlanInfo = FindTestPlanDescriptor(oTest.ParentPSPlan);
            if( null != oPlanInfo && oPlanInfo.NewTestConditions.ContainsKey(oGuid) ) {
                // the new plan might not have been saved yet, so last version is still in memory
                oPlanInfo.NewTestConditions.Remove(oGuid);
                return;
            }

            // Reached only when the conditions are not among the plan's unsaved ones.
            bool bFound = false;
            if (!bFound && null != oPlanInfo)
                oPlanInfo.DeletedTestConditions.Add(oGuid);
        }

        /// <summary>
        /// Rebuilds a relay from XML strings: the relay, then each plan with its results cleared
        /// and its test runs rebuilt in Order from cTestRuns, with conditions attached by run ID.
        /// Plans are inserted through the relay's IOHelper at positions 0, 1, 2… in dictionary
        /// enumeration order, so oRelay.IOHelper must be non-null here.
        /// </summary>
        public static Relay Assemble(IdentifiedAndVersionedXmlString oRelayXml, Dictionary<Guid, IdentifiedAndVersionedXmlString> cTestPlans, Dictionary<Guid, IdentifiedAndVersionedXmlString> cTestRuns, Dictionary<Guid, IdentifiedAndVersionedXmlString> cTestConditions, F6Metadata oMetadata)
        {
            Relay oRelay = Relay.DeserializeFromString(oRelayXml.Xml);
            oRelay.PostProcessDeserialization();
            oRelay.PSWebVersion = oRelayXml.PsWebVersion;
            oRelay.PsWebDatabaseID = oRelayXml.PsWebDatabaseId;

            // The relay's proxies are copied first, because InsertTestPlan also inserts proxies
            // into the relay's list.
            var oProxies = new FormulaOwnerCollection<TestPlanProxy>();
            oProxies.AddRange(oRelay.TestPlanProxies);

            int ixPlanCount = cTestPlans.Values.Count;
            // Extra proxies are trimmed from the end. Example: 5 proxies and 3 plans remove index
            // 3 twice, leaving 3.
            while (oProxies.Count > ixPlanCount)
                oProxies.RemoveAt(ixPlanCount);

            int ixPosition = 0;
            foreach (var oPlanXml in cTestPlans.Values)
            {
                ProtectionSuiteTestPlan oPlan = ProtectionSuiteTestPlan.DeserializeFromString(oPlanXml.Xml);
                oPlan.PostProcessDeserialization();
                oPlan.PSWebVersion = oPlanXml.PsWebVersion;
                oPlan.Relay = oRelay;

                foreach (TestBase oTest in oPlan.Tests)
                {
                    HistorizedTestBase oHistorizedTest = oTest as HistorizedTestBase;
                    if (oHistorizedTest != null)
                    {
                        // Stored results are cleared so the runs come only from cTestRuns.
                        oHistorizedTest.ClearResults(null, EClearResultsSelector.All);
                        foreach (IdentifiedAndVersionedXmlString oTestXml in cTestRuns.Values.Where(r => r.ParentId == oHistorizedTest.Id).OrderBy(r => r.Order))
                        {
                            TestRun oTestRun = (TestRun)XmlSerializerHelper.DeserializeFromString(oHistorizedTest.TestRunType, oTestXml.Xml);
                            // Conditions are matched by the run's ID; missing or unreadable
                            // conditions leave the run without them.
                            if (cTestConditions.ContainsKey(oTestRun.ID))
                            {
                                var oConditionsXml = cTestConditions[oTestRun.ID];
                                if (null != oConditionsXml.Xml)
                                {
                                    TestConditions oConditions = LoadTestConditions(oConditionsXml.Xml, oPlan.SettingsGroupIndex);
                                    if (null != oConditions)
                                    {
                                        oConditions.PSWebVersion = oConditionsXml.PsWebVersion;
                                        oTestRun.TestConditions = oConditions;
                                    }
                                }
                            }
                            oHistorizedTest.TestRuns.Add(oTestRun);
                        }
                    }
                }

                oPlan.Metadata = oMetadata;
                oRelay.IOHelper.InsertTestPlan(oPlan, ixPosition++);
            }
            // Restores the trimmed original proxies, replacing the list that InsertTestPlan built
            // up during the loop.
            oRelay.TestPlanProxies = oProxies;

            return oRelay;
        }

        /// <summary>
        /// Puts a removed entry back at ixPosition and cancels its pending part deletion; only the
        /// cache and the delete list are changed, not the relay's proxies.
        /// </summary>
        public void Undelete(int ixPosition, TestPlanCacheInfo oInfo)
        {
            m_cCache.Insert(ixPosition, oInfo);
            if (m_cDelete.Contains(oInfo))
                m_cDelete.Remove(oInfo);
        }

        /// <summary>
        /// Reads the plan part as a DummyProtectionSuiteTestPlan just to get its enabled flag,
        /// without loading the full plan; an unreadable part gives false.
        /// </summary>
        public bool HealTestPlanEnabled(TestPlanDescriptor cPlanDescriptor)
        {
            var oDummy = PackagingHelper.ReadPart<DummyProtectionSuiteTestPlan>(m_oPackage, cPlanDescriptor.InnerPath);
            if (oDummy == null)
                return false;

            // A missing flag counts as enabled.
            return oDummy.OBS_Enabled?.CurrentValue ?? true;
        }

        #endregion
    }
}
