using System;
using System.IO;
using System.Linq;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// Saving a relay to a package (.psx) and opening it again, as the file menu does.
    /// </summary>
    public class RelayPackageTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "RelayPackageTests_" + Guid.NewGuid().ToString("N"));

        public RelayPackageTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            m_oPreferences.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        private string SaveNewRelay(string sFile, string sPlanLabel, Guid oAttachment)
        {
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Label = sPlanLabel;
            oPlan.Relay = oRelay;
            oHelper.InsertTestPlan(oPlan, -1);
            oHelper.AddAttachment(new byte[] { 1, 2, 3 }, RelayIOHelper.DOCS_FOLDER, oAttachment);

            string sPath = Path.Combine(m_sFolder, sFile);
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));
            return sPath;
        }

        [Fact]
        public void SavedRelayOpensWithItsPlanAndAttachment()
        {
            Guid oAttachment = Guid.NewGuid();
            string sPath = SaveNewRelay("relay.psx", "Plan A", oAttachment);

            RelayDescriptor oDescriptor = PackagingHelper.GetRelayDescriptor(sPath);
            Assert.Equal(1, oDescriptor.PlanCount);
            Assert.Equal("Plan A", oDescriptor.Catalog.PlanDescriptors[0].Name);

            Relay oRelay = RelayIOHelper.OpenRelayFile(sPath, true, true);
            Assert.Equal(1, oRelay.IOHelper.TestPlanCount);
            Assert.Equal("Plan A", oRelay.IOHelper.OpenTestPlanAt(0).Label);
            using (MemoryStream oStream = new MemoryStream())
            {
                oRelay.IOHelper.CopyAttachmentToStream(RelayIOHelper.DOCS_FOLDER, oAttachment, oStream);
                Assert.Equal(new byte[] { 1, 2, 3 }, oStream.ToArray());
            }
            oRelay.IOHelper.ClosePackage();
        }

        [Fact]
        public void SaveAsCarriesTheAttachmentsIntoTheNewPackage()
        {
            Guid oAttachment = Guid.NewGuid();
            string sPath = SaveNewRelay("relay.psx", "Plan A", oAttachment);
            Relay oRelay = RelayIOHelper.OpenRelayFile(sPath, true, false);
            string sCopy = Path.Combine(m_sFolder, "copy.psx");
            oRelay.IOHelper.SaveRelay(sCopy, false, true, false);

            Relay oCopy = RelayIOHelper.OpenRelayFile(sCopy, true, true);
            using (MemoryStream oStream = new MemoryStream())
            {
                oCopy.IOHelper.CopyAttachmentToStream(RelayIOHelper.DOCS_FOLDER, oAttachment, oStream);
                Assert.Equal(new byte[] { 1, 2, 3 }, oStream.ToArray());
            }
            Assert.Equal(1, oCopy.IOHelper.TestPlanCount);
            oCopy.IOHelper.ClosePackage();
        }

        [Fact]
        public void ARelayWithoutPlansOpenedFromAStreamKeepsItsDocument()
        {
            Relay oRelay = Relay.CreateNewRelay();
            new RelayIOHelper(oRelay);
            string sDoc = Path.Combine(m_sFolder, "doc.txt");
            File.WriteAllBytes(sDoc, new byte[] { 1, 2, 3 });
            AttachedDocument oDoc = oRelay.AddNewAttachment(sDoc, "tester");
            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oRelay.IOHelper.SaveRelay(sPath, false, true, false));

            Relay oOpened;
            using (FileStream oFile = File.OpenRead(sPath))
                oOpened = RelayIOHelper.OpenRelayFile(oFile);
            using (MemoryStream oStream = new MemoryStream())
            {
                oOpened.IOHelper.CopyAttachmentToStream(RelayIOHelper.DOCS_FOLDER, oDoc.Guid, oStream);
                Assert.Equal(new byte[] { 1, 2, 3 }, oStream.ToArray());
            }
        }

        [Fact]
        public void ARelayWithFewerPlanProxiesThanPlansOpensWithAProxyForEachPlan()
        {
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            foreach (string sLabel in new[] { "Plan A", "Plan B" })
            {
                ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = sLabel };
                oPlan.Relay = oRelay;
                oHelper.InsertTestPlan(oPlan, -1);
            }
            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));
            // the file's relay lists a proxy for its first plan only
            Relay oStored = PackagingHelper.GetRelay(sPath, false);
            oStored.TestPlanProxies.RemoveAt(1);
            PackagingHelper.UpdateRelay(oStored, PackagingHelper.GetCatalog(sPath), sPath);

            Relay oOpened = RelayIOHelper.OpenRelayFile(sPath, true, true);
            Assert.Equal(new[] { "Plan A", "Plan B" }, oOpened.TestPlanProxies.Select(p => p.Label));
            oOpened.IOHelper.ClosePackage();
        }

        [Fact]
        public void ACompoundZoneOfTwoCrossingMhoZonesOpensAndBuildsItsBounds()
        {
            // a distance fault with two mho zones of reach 2 at 75 and 45 degrees, whose circles cross twice, and a compound of both
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            RelayFunctionImpedance oFunction = RelayFunctionImpedance.Create("21");
            oRelay.InsertFunction(-1, oFunction);
            ImpedanceFaultSpec oFault = new ImpedanceFaultSpec();
            oFunction.InsertFault(0, oFault);
            ZoneElementMho oFirst = new ZoneElementMho(), oSecond = new ZoneElementMho();
            oFirst.Reach.CurrentValue = oSecond.Reach.CurrentValue = 2;
            oFirst.Angle.CurrentValue = 75;
            oSecond.Angle.CurrentValue = 45;
            ZoneElementCompound oBoth = new ZoneElementCompound { Zone1 = oFirst, Zone2 = oSecond };
            oBoth.Zone1Enabled.CurrentValue = oBoth.Zone2Enabled.CurrentValue = true;
            foreach (ZoneElementBase oZone in new ZoneElementBase[] { oFirst, oSecond, oBoth })
                oFault.AddNewZone(oZone);
            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));

            Relay oOpened = RelayIOHelper.OpenRelayFile(sPath, true, true);
            ZoneElementCompound oCompound = oOpened.Functions.OfType<RelayFunctionImpedance>().Single().ImpedanceFaults[0].Zones.OfType<ZoneElementCompound>().Single();
            // the first zone's circle, kept whole (before: InvalidCastException, the circle taken for a line)
            Assert.IsType<BoundaryArc>(Assert.Single(oCompound.Bounds));
            oOpened.IOHelper.ClosePackage();
        }

        [Fact]
        public void ACompoundZoneOfTwoQuadZonesHasEachSideOfItsFirstZoneOnce()
        {
            // a distance fault with a cartesian and a polar quad, whose sides cross at most once each, and a compound of both
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            RelayFunctionImpedance oFunction = RelayFunctionImpedance.Create("21");
            oRelay.InsertFunction(-1, oFunction);
            ImpedanceFaultSpec oFault = new ImpedanceFaultSpec();
            oFunction.AddNewFault(oFault);
            ZoneElementQuad oFirst = new ZoneElementQuad(ECoordinateType.Cartesian), oSecond = new ZoneElementQuad(ECoordinateType.Polar);
            ZoneElementCompound oBoth = new ZoneElementCompound { Zone1 = oFirst, Zone2 = oSecond };
            oBoth.Zone1Enabled.CurrentValue = oBoth.Zone2Enabled.CurrentValue = true;
            foreach (ZoneElementBase oZone in new ZoneElementBase[] { oFirst, oSecond, oBoth })
                oFault.AddNewZone(oZone);
            oFirst.InitializeNewZoneElements();
            oSecond.InitializeNewZoneElements();
            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));

            Relay oOpened = RelayIOHelper.OpenRelayFile(sPath, true, true);
            ZoneElementCompound oCompound = oOpened.Functions.OfType<RelayFunctionImpedance>().Single().ImpedanceFaults[0].Zones.OfType<ZoneElementCompound>().Single();
            // the first zone's four sides, none cut (before: each once per side of the second zone, 16)
            Assert.Equal(4, oCompound.Bounds.Count);
            oOpened.IOHelper.ClosePackage();
        }

        [Fact]
        public void AFileThatIsNoPackageHasNoDescriptor()
        {
            string sPath = Path.Combine(m_sFolder, "text.psx");
            File.WriteAllText(sPath, "not a package");

            Assert.Null(PackagingHelper.GetRelayDescriptor(sPath));
        }
    }
}
