using System.IO;
using Obsaro.Metadata;
using MetadataModel = Obsaro.Metadata.Metadata;
using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.Core
{
    public class XMLModelSerializerTests
    {
        [Fact]
        public void MetadataRoundTripsThroughAFile()
        {
            MetadataModel oMetadata = new MetadataModel();
            Picklist oList = new Picklist { Code = "BRK", Name = "Breaker makers", IsCustom = true };
            oList.Items.Add(new PicklistItem("Maker A", false));
            oList.Items.Add(new PicklistItem("Maker B", true));
            oMetadata.XML_PickLists.Add(oList);

            XMLModelSerializer<MetadataModel> oSerializer = new XMLModelSerializer<MetadataModel>();
            string sFile = Path.GetTempFileName();
            try
            {
                Assert.True(oSerializer.Serialize(oMetadata, sFile));
                MetadataModel oRead = oSerializer.Deserialize(sFile);

                Picklist oReadList = oRead.PickLists["BRK"];
                Assert.True(oReadList.IsEqual(oList));
                Assert.True(oReadList.IsCustom);
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        [Fact]
        public void MetadataRoundTripsThroughAString()
        {
            MetadataModel oMetadata = new MetadataModel();
            oMetadata.XML_PickLists.Add(new Picklist { Code = "CT", Name = "CT classes" });

            XMLModelSerializer<MetadataModel> oSerializer = new XMLModelSerializer<MetadataModel>();
            string sXml = oSerializer.SerializeToRawString(oMetadata);

            Assert.StartsWith("<Metadata", sXml);
            Assert.Equal("CT classes", oSerializer.DeserializeFromString(sXml).PickLists["CT"].Name);
        }

        [Fact]
        public void APicklistReadBackClonesWithEachItemsCodeAndPermanentFlag()
        {
            MetadataModel oMetadata = new MetadataModel();
            Picklist oList = new Picklist { Code = "SNAP", Name = "Snapshot types" };
            oList.Items.Add(new PicklistItem { Code = "AsFound", Name = "As found", Permanent = true });
            oMetadata.XML_PickLists.Add(oList);

            XMLModelSerializer<MetadataModel> oSerializer = new XMLModelSerializer<MetadataModel>();
            Picklist oRead = oSerializer.DeserializeFromString(oSerializer.SerializeToRawString(oMetadata)).PickLists["SNAP"];
            Picklist oCopy = (Picklist)oRead.Clone();

            Assert.True(oCopy.IsEqual(oRead));
            Assert.Equal("AsFound", oCopy.Items[0].Code);
            Assert.True(oCopy.Items[0].Permanent);
        }
    }
}
