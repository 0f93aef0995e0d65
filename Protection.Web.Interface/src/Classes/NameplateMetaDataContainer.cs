/*
 * Names and indexes a group of NameplateMetaData entries. The list stays null until assigned,
 * since neither constructor creates it, and ContainerIndex starts at 0.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class NameplateMetaDataContainer
    {
        public string ContainerName;
        public int ContainerIndex;
        public List<NameplateMetaData> NameplateMetaDataList;

        public NameplateMetaDataContainer()
        { }

        public NameplateMetaDataContainer(string containerName)
        {
            ContainerName = containerName;
        }
    }
}
