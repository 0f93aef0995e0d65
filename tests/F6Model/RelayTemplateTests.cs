/*
 * Saves a relay as a template into a catalog file at a unique temporary path, opens it back, and
 * checks its id and a setting. A second test applies one relay's settings to another as a
 * template. Preferences are scoped per test, and Dispose deletes the catalog file.
 */
using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.RelayTemplates;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class RelayTemplateTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly string m_sCatalogPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + RelayTemplateManager.DefaultRelayTemplateExtension);

        public void Dispose()
        {
            m_oPreferences.Dispose();
            File.Delete(m_sCatalogPath);
        }

        [Fact]
        public void TemplateSavedToACatalogOpensWithItsRelay()
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.InsertSetting(true, 0, "TD1", "TD1").Value = "2.5";
            RelayTemplate oTemplate = RelayTemplateManager.FromRelayEntry(new RelayEntry { Name = "Feeder 1", Model = "M1", Manufacturer = "Maker", Uri = Guid.NewGuid().ToString("D") });
            oTemplate.Relay = oRelay;

            RelayTemplateManager.SaveToCatalog(new RelayTemplateCatalog { Path = m_sCatalogPath }, oTemplate);

            RelayTemplateCatalog oCatalog = RelayTemplateManager.OpenCatalog(m_sCatalogPath);
            RelayEntry oEntry = Assert.Single(oCatalog.RelayEntry);
            Assert.Equal("Feeder 1", oEntry.Name);
            Relay oOpened = RelayTemplateManager.OpenTemplate(oCatalog, oEntry).Relay;
            // The opened relay is post-processed before its settings are looked up, as is done
            // after the other deserializations in these tests.
            oOpened.PostProcessDeserialization();
            // The opened relay keeps the Id of the relay that was saved.
            Assert.Equal(oRelay.Id, oOpened.Id);
            Assert.Equal("2.5", oOpened.FindSetting("TD1", -1).Value);
        }

        [Fact]
        public void AppliedSettingsTemplateAddsMissingSettingsAndKeepsTheRelaysValues()
        {
            Relay oTemplate = Relay.CreateNewRelay();
            oTemplate.InsertSetting(true, 0, "TD1", "TD1").Value = "2.5";
            oTemplate.InsertSetting(false, 0, "PU", "PU").Value = "7";
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.InsertSetting(false, 0, "PU", "PU").Value = "9";

            // TD1 is missing on the target, so it is added with the template's 2.5. PU already
            // exists there, so its 9 stays and the template's 7 is not applied.
            new ApplySettingsTemplateOptions { AddMissingSettings = true }.ApplyTemplate(oTemplate.Settings, oRelay);

            Assert.Equal("2.5", oRelay.FindSetting("TD1", -1).Value);
            Assert.Equal("9", oRelay.FindSetting("PU", 0).Value);
        }
    }
}
