using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.F6.Model;
using Obsaro.F6.Model.RelayTemplates;
using Obsaro.F6.Preferences;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class RelayTemplateTests : IDisposable
    {
        private readonly string m_sCatalogPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + RelayTemplateManager.DefaultRelayTemplateExtension);

        public RelayTemplateTests()
        {
            // A new relay takes its phase names and control panel test from the session preferences.
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = null;
            File.Delete(m_sCatalogPath);
            using (RegistryKey oKey = Application.UserAppDataRegistry)
            {
                if (oKey.ValueCount > 0 || oKey.SubKeyCount > 0)
                    return;
                Registry.CurrentUser.DeleteSubKeyTree(oKey.Name.Substring(Registry.CurrentUser.Name.Length + 1), false);
            }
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
            oOpened.PostProcessDeserialization();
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

            new ApplySettingsTemplateOptions { AddMissingSettings = true }.ApplyTemplate(oTemplate.Settings, oRelay);

            Assert.Equal("2.5", oRelay.FindSetting("TD1", -1).Value);
            Assert.Equal("9", oRelay.FindSetting("PU", 0).Value);
        }
    }
}
