using System;
using System.IO;
using System.IO.Packaging;
using System.Text;

using Obsaro.Util;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.F6.Model.RelayTemplates;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Reads and writes the parts of a relay package (.psx): the relay document, the catalog that
    /// describes the relay and its plans, one part per test plan (named by its inner path) and one
    /// per set of test conditions (named by its Guid). The plain part handling is inherited.
    /// </summary>
    public class PackagingHelper : PackagingHelper2
    {
        private const string RELAY_PART = "relay";
        private const string CATALOG_PART = "catalog";

        #region Relay and catalog

        public static Relay GetRelay(Package oPackage, bool bConnectFormulas)
        {
            string sXML = GetPartXML(oPackage, RELAY_PART);
            if (sXML == null)
                return null;

            Relay oRelay = Relay.DeserializeFromString(sXML);
            oRelay.PostProcessDeserialization();
            if (bConnectFormulas)
                oRelay.ConnectFormulas();
            return oRelay;
        }

        public static Relay GetRelay(string sPath, bool bConnectFormulas)
        {
            return UsePackage(sPath, true, oPackage => GetRelay(oPackage, bConnectFormulas));
        }

        /// <summary>
        /// Null when the package has no catalog. sPath becomes the catalog's package path.
        /// </summary>
        public static RelayFileCatalog GetCatalog(Package oPackage, string sPath)
        {
            string sXML = GetCatalogXML(oPackage);
            if (sXML == null)
                return null;

            RelayFileCatalog oCatalog = Deserialize<RelayFileCatalog>(sXML);
            oCatalog.PostProcessDeserialization();
            oCatalog.PackagePath = sPath;
            return oCatalog;
        }

        /// <summary>
        /// Null when the file cannot be read as a relay package.
        /// </summary>
        public static RelayFileCatalog GetCatalog(string sPath)
        {
            try
            {
                return UsePackage(sPath, true, oPackage => GetCatalog(oPackage, sPath));
            }
            catch
            {
                return null;
            }
        }

        public static RelayFileCatalog GetCatalog(Stream oStream, string sPath)
        {
            using (Package oPackage = Package.Open(oStream, FileMode.Open, FileAccess.Read))
                return GetCatalog(oPackage, sPath);
        }

        public static RelayDescriptor GetRelayDescriptor(string sPath)
        {
            RelayFileCatalog oCatalog = GetCatalog(sPath);
            return oCatalog == null ? null : oCatalog.RelayDescriptor;
        }

        public static TestPlanDescriptor GetTestPlanDescriptor(string sPath, string sInnerPath)
        {
            RelayFileCatalog oCatalog = GetCatalog(sPath);
            return oCatalog == null ? null : oCatalog.GetDescriptor(sInnerPath);
        }

        /// <summary>
        /// A new catalog for the package at sPath, holding only the relay's descriptor; plans are
        /// added by the caller, and UpdateRelay writes relay and catalog.
        /// </summary>
        public static RelayDescriptor CreateRelayPackage(Relay oRelay, string sPath, Package oPackage)
        {
            RelayFileCatalog oCatalog = new RelayFileCatalog() { PackagePath = sPath };
            RelayDescriptor oDescriptor = new RelayDescriptor() { Catalog = oCatalog };
            oCatalog.RelayDescriptor = oDescriptor;
            oDescriptor.FillFromRelayModel(oRelay);
            return oDescriptor;
        }

        /// <summary>
        /// Writes the relay, then the catalog with the relay's descriptor refreshed from the relay
        /// and its plan descriptors.
        /// </summary>
        public static RelayDescriptor UpdateRelay(Relay oRelay, RelayFileCatalog oCatalog, Package oPackage)
        {
            WritePart(oPackage, MakeUri(RELAY_PART), Serialize(oRelay));

            RelayDescriptor oDescriptor = oCatalog.RelayDescriptor;
            oDescriptor.FillFromRelayModel(oRelay);
            oDescriptor.FillFromCatalog();
            WritePart(oPackage, MakeUri(CATALOG_PART), Serialize(oCatalog));
            return oDescriptor;
        }

        public static RelayDescriptor UpdateRelay(Relay oRelay, RelayFileCatalog oCatalog, string sPath)
        {
            return UsePackage(sPath, false, oPackage => UpdateRelay(oRelay, oCatalog, oPackage));
        }

        /// <summary>
        /// Opens the package at sPath, hands it to fnUse and closes it again.
        /// </summary>
        private static T UsePackage<T>(string sPath, bool bReadOnly, Func<Package, T> fnUse)
        {
            FileStream oStream;
            Package oPackage = OpenPackage(sPath, bReadOnly, out oStream);
            try
            {
                return fnUse(oPackage);
            }
            finally
            {
                ClosePackage(oPackage, oStream);
            }
        }

        #endregion Relay and catalog

        #region Test plans

        public static ProtectionSuiteTestPlan GetTestPlan(Package oPackage, string sInnerPath)
        {
            string sXML = GetPartXML(oPackage, sInnerPath);
            if (sXML == null)
                return null;

            ProtectionSuiteTestPlan oPlan = ProtectionSuiteTestPlan.DeserializeFromString(sXML);
            oPlan.PostProcessDeserialization();
            return oPlan;
        }

        /// <summary>
        /// Writes the plan at sInnerPath and returns its new descriptor; null when the plan could
        /// not be written.
        /// </summary>
        public static TestPlanDescriptor AddTestPlanPart(string sInnerPath, ProtectionSuiteTestPlan oPlan, Package oPackage)
        {
            try
            {
                WritePart(oPackage, MakeUri(sInnerPath), Serialize(oPlan));
            }
            catch
            {
                return null;
            }
            TestPlanDescriptor oDescriptor = new TestPlanDescriptor(oPlan);
            oDescriptor.InnerPath = sInnerPath;
            return oDescriptor;
        }

        public static void UpdateTestPlanPart(ProtectionSuiteTestPlan oPlan, Package oPackage, string sInnerPath, TestPlanDescriptor oDescriptor)
        {
            WritePart(oPackage, MakeUri(sInnerPath), Serialize(oPlan));
            oDescriptor.FillFromTestPlanModel(oPlan);
        }

        public static void DeleteTestPlanPart(Package oPackage, string sInnerPath, Relay oRelay)
        {
            DeletePart(oPackage, sInnerPath);
        }

        #endregion Test plans

        #region Parts holding one object

        public static T ReadPart<T>(Package oPackage, string sInnerPath)
        {
            string sXML = GetPartXML(oPackage, sInnerPath);
            return sXML == null ? default(T) : Deserialize<T>(sXML);
        }

        public static void CreatePart<T>(Package oPackage, Guid oID, T oObject)
        {
            WritePart(oPackage, MakeUri(oID.ToString()), Serialize(oObject));
        }

        public static void UpdatePart<T>(Package oPackage, Guid oID, T oObject)
        {
            WritePart(oPackage, MakeUri(oID.ToString()), Serialize(oObject));
        }

        public static void DeletePart(Package oPackage, string sInnerPath)
        {
            Uri oUri = MakeUri(sInnerPath);
            if (oPackage.PartExists(oUri))
                oPackage.DeletePart(oUri);
        }

        /// <summary>
        /// Deletes an attachment part of the folder.
        /// </summary>
        public static void DeletePart(Package oPackage, string sFolder, Guid oID)
        {
            DeletePart(oPackage, sFolder + "/" + oID);
        }

        /// <summary>
        /// Formulas are left out while HideFormulasWhenSerializing is set.
        /// </summary>
        public static string Serialize<T>(T oObject)
        {
            bool bHideFormulas = FormulaHolderBase.HideFormulas;
            FormulaHolderBase.HideFormulas = HideFormulasWhenSerializing;
            try
            {
                return XmlSerializerHelper.SerializeToRawString(oObject);
            }
            finally
            {
                FormulaHolderBase.HideFormulas = bHideFormulas;
            }
        }

        public static T Deserialize<T>(string sXML)
        {
            return XmlSerializerHelper.DeserializeFromString<T>(sXML);
        }

        /// <summary>
        /// Replaces the part at oUri by one holding sXML.
        /// </summary>
        private static void WritePart(Package oPackage, Uri oUri, string sXML)
        {
            if (oPackage.PartExists(oUri))
                oPackage.DeletePart(oUri);
            PackagePart oPart = oPackage.CreatePart(oUri, "text/xml", CompressionOption.Normal);
            using (StreamWriter oWriter = new StreamWriter(oPart.GetStream(FileMode.Create, FileAccess.Write), new UTF8Encoding(false)))
                oWriter.Write(sXML);
        }

        #endregion Parts holding one object
    }
}
