using System;
using System.Collections.Generic;
using Obsaro.F6.Model.CDF;

namespace Obsaro.F6.Model.UAF
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class uaf {
        
        private uafMasterlink masterlinkField;
        
        private nameplatefield[] nameplateField;
        
        private nameplatefield[] commonsettingsField;
        
        private uafSettings settingsField;
        
        private uafOverallresults overallresultsField;
        
        private uniquetier[] uniqueresultsField;
        
        private string versionField;

        internal bool AddResults(List<ProtectionSuiteTestPlan> cTestPlans, MergeResults oMergeResults)
        {
            var cTiers = new List<uniquetier>();

            var oClass = new Classify();

            foreach (var oPlan in cTestPlans)
            {
                var oTier = new uniquetier(oPlan, oMergeResults, oClass);
                if (oTier.test.Length > 0) cTiers.Add(oTier);

            }

            this.uniqueresults = cTiers.ToArray();
            if (this.uniqueresults.Length == 0) return false;
            this.overallresults = new uafOverallresults(cTiers, oClass);

            return true;
        }

        [System.Xml.Serialization.XmlElementAttribute("master-link")]
        public uafMasterlink masterlink {
            get {
                return this.masterlinkField;
            }
            set {
                this.masterlinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("field", IsNullable=false)]
        public nameplatefield[] nameplate {
            get {
                return this.nameplateField;
            }
            set {
                this.nameplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("common-settings")]
        [System.Xml.Serialization.XmlArrayItemAttribute("field", IsNullable=false)]
        public nameplatefield[] commonsettings {
            get {
                return this.commonsettingsField;
            }
            set {
                this.commonsettingsField = value;
            }
        }
        
        public uafSettings settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("overall-results")]
        public uafOverallresults overallresults {
            get {
                return this.overallresultsField;
            }
            set {
                this.overallresultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("unique-results")]
        [System.Xml.Serialization.XmlArrayItemAttribute("tier", IsNullable=false)]
        public uniquetier[] uniqueresults {
            get {
                return this.uniqueresultsField;
            }
            set {
                this.uniqueresultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uafOverallresults : IRollup {
        
        private result resultField;
        
        private System.DateTime firsttestdateField;
        
        private System.DateTime lasttestdateField;
        
        private string lasttestedbyField;
        
        private uafOverallresultsClass[] classresultsField;
        
        private overalltier[] tierresultsField;
        
        private string testnoteField;
        
        private svgcollectionSvg[] svgcollectionField;
        
        private filecollectionFile[] filecollectionField;
        
        private vendorlayerVendor[] vendorlayerField;

        private uafOverallresults()
        {
        }
        internal uafOverallresults(List<uniquetier> cUniqueTiers, Classify oClass)
        {
            this.InitializeRollup();

            var cRollupTiers = new List<overalltier>();
            foreach (var oTier in cUniqueTiers)
            {
                var oRollupTier = new overalltier(oTier);
                cRollupTiers.Add(oRollupTier);
                this.RollUp(oRollupTier);
            }
            this.tierresults = cRollupTiers.ToArray();

            this.classresults = oClass.ClassResults;
        }

        public result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("first-test-date", DataType="date")]
        public System.DateTime firsttestdate {
            get {
                return this.firsttestdateField;
            }
            set {
                this.firsttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-test-date", DataType="date")]
        public System.DateTime lasttestdate {
            get {
                return this.lasttestdateField;
            }
            set {
                this.lasttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-tested-by")]
        public string lasttestedby {
            get {
                return this.lasttestedbyField;
            }
            set {
                this.lasttestedbyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("class-results")]
        [System.Xml.Serialization.XmlArrayItemAttribute("class", IsNullable=false)]
        public uafOverallresultsClass[] classresults {
            get {
                return this.classresultsField;
            }
            set {
                this.classresultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("tier-results")]
        [System.Xml.Serialization.XmlArrayItemAttribute("tier", IsNullable=false)]
        public overalltier[] tierresults {
            get {
                return this.tierresultsField;
            }
            set {
                this.tierresultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test-note")]
        public string testnote {
            get {
                return this.testnoteField;
            }
            set {
                this.testnoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("svg-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("svg", IsNullable=false)]
        public svgcollectionSvg[] svgcollection {
            get {
                return this.svgcollectionField;
            }
            set {
                this.svgcollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("file-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("file", IsNullable=false)]
        public filecollectionFile[] filecollection {
            get {
                return this.filecollectionField;
            }
            set {
                this.filecollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable=false)]
        public vendorlayerVendor[] vendorlayer {
            get {
                return this.vendorlayerField;
            }
            set {
                this.vendorlayerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="overall-tier")]
    public class overalltier : IRollup {
        
        private string idField;
        
        private string nameField;
        
        private result resultField;
        
        private System.DateTime firsttestdateField;
        
        private System.DateTime lasttestdateField;
        
        private string lasttestedbyField;
        
        private vendorlayerVendor[] vendorlayerField;
        
        private overalltier[] tierField;

        private overalltier()
        {
        }
        internal overalltier(uniquetier oTier)
        {
            id = oTier.id;
            name = oTier.name;
            this.InitializeRollup();
            foreach (var oTest in oTier.test)
            {
                this.RollUp(oTest.testinstances[0]);
            }
        }

        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("first-test-date", DataType="date")]
        public System.DateTime firsttestdate {
            get {
                return this.firsttestdateField;
            }
            set {
                this.firsttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-test-date", DataType="date")]
        public System.DateTime lasttestdate {
            get {
                return this.lasttestdateField;
            }
            set {
                this.lasttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-tested-by")]
        public string lasttestedby {
            get {
                return this.lasttestedbyField;
            }
            set {
                this.lasttestedbyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable=false)]
        public vendorlayerVendor[] vendorlayer {
            get {
                return this.vendorlayerField;
            }
            set {
                this.vendorlayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tier")]
        public overalltier[] tier {
            get {
                return this.tierField;
            }
            set {
                this.tierField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uafOverallresultsClass : IRollup {
        
        private string idField;
        
        private string nameField;
        
        private result resultField;
        
        private System.DateTime firsttestdateField;
        
        private System.DateTime lasttestdateField;
        
        private string lasttestedbyField;

        private uafOverallresultsClass()
        {
        }

        internal uafOverallresultsClass(string sLabel, List<uniquetierTestInstance> cInstances)
        {
            this.id = sLabel;
            this.name = sLabel;
            this.InitializeRollup();
            foreach (var oInstance in cInstances) this.RollUp(oInstance);
        }

        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("first-test-date", DataType="date")]
        public System.DateTime firsttestdate {
            get {
                return this.firsttestdateField;
            }
            set {
                this.firsttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-test-date", DataType="date")]
        public System.DateTime lasttestdate {
            get {
                return this.lasttestdateField;
            }
            set {
                this.lasttestdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-tested-by")]
        public string lasttestedby {
            get {
                return this.lasttestedbyField;
            }
            set {
                this.lasttestedbyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="unique-tier")]
    public class uniquetier {
        
        private string idField;
        
        private string nameField;
        
        private uniquetierTest[] testField;
        
        private svgcollectionSvg[] svgcollectionField;
        
        private filecollectionFile[] filecollectionField;
        
        private vendorlayerVendor[] vendorlayerField;
        
        private uniquetier[] tierField;

        private uniquetier()
        {
        }

        internal uniquetier(ProtectionSuiteTestPlan oPlan, MergeResults oMergeResults, Classify oClass)
        {
            this.id = oPlan.Id.ToString();
            this.name = oPlan.Label;
            var cTests = new List<uniquetierTest>();
            foreach (var oTest in oPlan.Tests)
            {
                var oUTest = new uniquetierTest(((ProtectionSuiteTestBase)oTest), oMergeResults);
                if (oUTest.testinstances.Length > 0)
                {
                    oClass.AddInstance(((ProtectionSuiteTestBase)oTest), oUTest.testinstances[0]);
                    cTests.Add(oUTest);
                }
            }
            this.test = cTests.ToArray();
        }

        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test")]
        public uniquetierTest[] test {
            get {
                return this.testField;
            }
            set {
                this.testField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("svg-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("svg", IsNullable=false)]
        public svgcollectionSvg[] svgcollection {
            get {
                return this.svgcollectionField;
            }
            set {
                this.svgcollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("file-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("file", IsNullable=false)]
        public filecollectionFile[] filecollection {
            get {
                return this.filecollectionField;
            }
            set {
                this.filecollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable=false)]
        public vendorlayerVendor[] vendorlayer {
            get {
                return this.vendorlayerField;
            }
            set {
                this.vendorlayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tier")]
        public uniquetier[] tier {
            get {
                return this.tierField;
            }
            set {
                this.tierField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uniquetierTest {
        
        private string idField;
        
        private string nameField;
        
        private string[] classesField;
        
        private string testtypeField;
        
        private uniquetierTestInstance[] testinstancesField;

        private uniquetierTest()
        {
        }

        internal uniquetierTest(ProtectionSuiteTestBase oTest, MergeResults oMergeResults)
        {
            this.id = oTest.Id.ToString();
            this.name = oTest.Label;
            this.testtype = oTest.TestType.ToString();
            this.classes = Classify.Classes(oTest);
            var cInstances = new List<uniquetierTestInstance>();
            var bAtLeastOne = oMergeResults.AtLeastOne;
            foreach (var oRun in oTest.TestRunHistory)
            {
                if (bAtLeastOne || oMergeResults.Include(oRun))
                {
                    cInstances.Add(new uniquetierTestInstance(oRun));
                    if (oMergeResults.AtMostOne) break;
                    bAtLeastOne = false;
                }
            }
            this.testinstances = cInstances.ToArray();
            
        }

        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable=false)]
        public string[] classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test-type")]
        public string testtype {
            get {
                return this.testtypeField;
            }
            set {
                this.testtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("test-instances")]
        [System.Xml.Serialization.XmlArrayItemAttribute("instance", IsNullable=false)]
        public uniquetierTestInstance[] testinstances {
            get {
                return this.testinstancesField;
            }
            set {
                this.testinstancesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uniquetierTestInstance {
        
        private result resultField;
        
        private System.DateTime testdateField;
        
        private string testedbyField;
        
        private string testnoteField;
        
        private criteria defaultcriteriaField;
        
        private uniquetierTestInstancePoint[] testpointsField;
        
        private uniquetierTestInstanceTestequipinfo testequipinfoField;
        
        private svgcollectionSvg[] svgcollectionField;
        
        private filecollectionFile[] filecollectionField;
        
        private vendorlayerVendor[] vendorlayerField;

        private uniquetierTestInstance()
        {
        }

        internal uniquetierTestInstance(TestRun oRun)
        {
            this.result = oRun.TestStatus.ToUAFResult();
            this.testdate = oRun.TimeStamp_utc;
            this.testedby = oRun.InstrumentInfo.Operator;
            this.testnote = oRun.Comment;
            var cTestPoints = new List<uniquetierTestInstancePoint>();
            foreach (var oPointResult in oRun.TestPointResults)
            {
                if (oPointResult.PrimaryResult != null)
                {
                    cTestPoints.Add(new uniquetierTestInstancePoint(oPointResult.PrimaryResult));
                }
            }
            this.testpoints = cTestPoints.ToArray();
            this.testequipinfo = new uniquetierTestInstanceTestequipinfo(oRun.InstrumentInfo);
        }

        public result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test-date", DataType="date")]
        public System.DateTime testdate {
            get {
                return this.testdateField;
            }
            set {
                this.testdateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tested-by")]
        public string testedby {
            get {
                return this.testedbyField;
            }
            set {
                this.testedbyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test-note")]
        public string testnote {
            get {
                return this.testnoteField;
            }
            set {
                this.testnoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("default-criteria")]
        public criteria defaultcriteria {
            get {
                return this.defaultcriteriaField;
            }
            set {
                this.defaultcriteriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("test-points")]
        [System.Xml.Serialization.XmlArrayItemAttribute("point", IsNullable=false)]
        public uniquetierTestInstancePoint[] testpoints {
            get {
                return this.testpointsField;
            }
            set {
                this.testpointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("test-equip-info")]
        public uniquetierTestInstanceTestequipinfo testequipinfo {
            get {
                return this.testequipinfoField;
            }
            set {
                this.testequipinfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("svg-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("svg", IsNullable=false)]
        public svgcollectionSvg[] svgcollection {
            get {
                return this.svgcollectionField;
            }
            set {
                this.svgcollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("file-collection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("file", IsNullable=false)]
        public filecollectionFile[] filecollection {
            get {
                return this.filecollectionField;
            }
            set {
                this.filecollectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable=false)]
        public vendorlayerVendor[] vendorlayer {
            get {
                return this.vendorlayerField;
            }
            set {
                this.vendorlayerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uniquetierTestInstancePoint {
        
        private string nameField;
        
        private string valueField;
        
        private string expectedvalueField;
        
        private result resultField;
        
        private criteria customcriteriaField;
        
        private uniquetierTestInstancePointParam[] controlparamsField;
        
        private string indexField;
        
        private bool customcriteria1Field;

        private uniquetierTestInstancePoint()
        {
        }

        internal uniquetierTestInstancePoint(ResultInfoBase oInfo)
        {
            this.result = oInfo.TestStatus.ToUAFResult();
            this.name = oInfo.PointLabel;
            this.value = oInfo.ResultValue;
            this.expectedvalue = oInfo.ExpectedValue;
        }

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("expected-value")]
        public string expectedvalue {
            get {
                return this.expectedvalueField;
            }
            set {
                this.expectedvalueField = value;
            }
        }
        
        public result result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("custom-criteria")]
        public criteria customcriteria {
            get {
                return this.customcriteriaField;
            }
            set {
                this.customcriteriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("control-params")]
        [System.Xml.Serialization.XmlArrayItemAttribute("param", IsNullable=false)]
        public uniquetierTestInstancePointParam[] controlparams {
            get {
                return this.controlparamsField;
            }
            set {
                this.controlparamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="integer")]
        public string index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("custom-criteria", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool customcriteria1 {
            get {
                return this.customcriteria1Field;
            }
            set {
                this.customcriteria1Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uniquetierTestInstanceTestequipinfo {
        
        private string manufacturerField;
        
        private string modelField;
        
        private string serialnumberField;
        
        private string firmwareField;
        
        private System.DateTime lastcaldateField;
        
        private bool lastcaldateFieldSpecified;

        private string calfreqmonthsField;

        private uniquetierTestInstanceTestequipinfo() {
        }

        internal uniquetierTestInstanceTestequipinfo(Obsaro.F6.Services.FInstrumentAdminInfo oIR) {
            manufacturer = "Obsaro Engineering";
            model = oIR.ModelType;
            serialnumber = oIR.SerialNumber;
            firmware = oIR.FirmwareMarketingDescription;
            try
            {
                var d = System.DateTime.ParseExact(oIR.CalibrationDate, "yyyy-MMM-dd", System.Globalization.CultureInfo.InvariantCulture);
                lastcaldate = d;
                lastcaldateSpecified = true;
            }
            catch (Exception)
            {
                lastcaldateSpecified = false;
            }
        }

        public string manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string serialnumber {
            get {
                return this.serialnumberField;
            }
            set {
                this.serialnumberField = value;
            }
        }
        
        public string firmware {
            get {
                return this.firmwareField;
            }
            set {
                this.firmwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("last-cal-date", DataType="date")]
        public System.DateTime lastcaldate {
            get {
                return this.lastcaldateField;
            }
            set {
                this.lastcaldateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastcaldateSpecified {
            get {
                return this.lastcaldateFieldSpecified;
            }
            set {
                this.lastcaldateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cal-freq-months", DataType="positiveInteger")]
        public string calfreqmonths {
            get {
                return this.calfreqmonthsField;
            }
            set {
                this.calfreqmonthsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uafMasterlink {
        
        private uafMasterlinkField[] fieldField;
        
        private uafMasterlinkDevicetype devicetypeField;
        
        private vendorlayerVendor[] vendorlayerField;

        [System.Xml.Serialization.XmlElementAttribute("field")]
        public uafMasterlinkField[] field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device-type")]
        public uafMasterlinkDevicetype devicetype {
            get {
                return this.devicetypeField;
            }
            set {
                this.devicetypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable=false)]
        public vendorlayerVendor[] vendorlayer {
            get {
                return this.vendorlayerField;
            }
            set {
                this.vendorlayerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class uafMasterlinkField {
        
        private string idField;
        
        private string nameField;
        
        private string valueField;
        
        private uafMasterlinkFieldType typeField;

        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public uafMasterlinkFieldType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
