/*
 * Models a test plan read from one of two legacy sources. TestPlanData holds the shared plan
 * fields and an empty virtual LoadFromDataRow. Each subclass constructor first calls
 * SetLegacyDBType and then loads. PtTestPlanData loads from a data row or an XML element and fills
 * missing row values from defaults. F6tTestPlanData loads from a row whose column layout differs,
 * and a version flag decides whether the autorun and enabled columns are read.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class TestPlanData : CommonBaseData
    {

        public int TestPlanId { get; set; }
        public int RelayId { get; set; }
        public double OrderNumber { get; set; }
        public string Description { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Originator { get; set; }
        public string UserName { get; set; }
        public DateTime LatestTime { get; set; }
        public int AutoRun { get; set; }
        public string AutoRunFormula { get; set; }
        public int Enabled { get; set; }
        public string EnabledFormula { get; set; }

        /// <summary>
        /// Does nothing, so a plain TestPlanData keeps the default property values: 0, null and
        /// DateTime.MinValue. The subclasses override it with their own column layouts.
        /// </summary>
        public virtual void LoadFromDataRow(DataRow row)
        {

        }

    }

    public class PtTestPlanData : TestPlanData
    {

        /// <summary>
        /// Base time for the fallback plan timestamp in LoadFromDataRow. It stays DateTime.MinValue
        /// unless the row constructor sets it.
        /// </summary>
        private DateTime RelayTimeStamp = DateTime.MinValue;

        public string Revision { get; set; }
        public XmlElement XML { get; set; }

        public PtTestPlanData()
        {
            SetLegacyDBType(ELegacyDb.ProTesT10);
        }

        /// <summary>
        /// RelayTimeStamp is set before LoadFromDataRow because the fallback for column 4 is
        /// derived from it.
        /// </summary>
        public PtTestPlanData(DataRow row, DateTime relayTimeStamp)
        {
            SetLegacyDBType(ELegacyDb.ProTesT10);
            this.RelayTimeStamp = relayTimeStamp;

            this.LoadFromDataRow(row);
        }

        /// <summary>
        /// Keeps the element in XML and then reads the fields from it.
        /// </summary>
        public PtTestPlanData(XmlElement oTesPlanElement)
        {
            SetLegacyDBType(ELegacyDb.ProTesT10);
            this.XML = oTesPlanElement;

            this.LoadFromXmlNode(oTesPlanElement);
        }

        /// <summary>
        /// Reads columns 0 to 8. AutoRun, AutoRunFormula, Enabled and EnabledFormula are never set
        /// on this path, so they keep their defaults of 0 and null.
        /// </summary>
        public override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                this.TestPlanId = ReadRowInt(row, 0);
                this.RelayId = ReadRowInt(row, 1);
                this.OrderNumber = ReadRowDouble(row, 2);
                this.Description = ReadOrReplaceRowString(row, 3, DefaultTestPlanName, true);
                // The fallback time is one minute after the relay time, so a relay stamped 10:00
                // gives a fallback of 10:01.
                this.TimeStamp = ReadOrReplaceRowDateTime(row, 4, RelayTimeStamp.AddMinutes(1));
                this.Originator = ReadRowString(row, 5);
                this.Revision = ReadRowString(row, 6);
                this.UserName = ReadOrReplaceRowString(row, 7, DefaultUserName, true);
                this.LatestTime = ReadRowDateTime(row, 8);
            }
        }

        /// <summary>
        /// Reads each field by name from the element. A null element leaves every property
        /// unchanged, and no defaults are substituted, unlike the row path.
        /// </summary>
        public void LoadFromXmlNode(XmlElement oTesPlanElement)
        {
            if (oTesPlanElement != null)
            {
                this.TestPlanId = ReadXmlInt(oTesPlanElement, "testPlanId");
                this.RelayId = ReadXmlInt(oTesPlanElement, "relayId");
                // The order number is read as a double, as on the row path, so a fractional
                // order number from XML is kept.
                this.OrderNumber = ReadXmlDouble(oTesPlanElement, "orderNumber");
                this.Description = ReadXmlString(oTesPlanElement, "testPlanName");
                this.TimeStamp = ReadXmlDateTime(oTesPlanElement, "timeStamp");
                this.Originator = ReadXmlString(oTesPlanElement, "originator");
                this.Revision = ReadXmlString(oTesPlanElement, "testPlanRevision");
                this.UserName = ReadXmlString(oTesPlanElement, "userName");
                this.LatestTime = ReadXmlDateTime(oTesPlanElement, "latestTime");
            }
        }
    }

    /// <summary>
    /// The column order differs from PtTestPlanData: the description is column 1 and the relay id
    /// column 2.
    /// </summary>
    public class F6tTestPlanData : TestPlanData
    {

        /// <summary>
        /// Has no access modifier, so it is private. It is only set during a load.
        /// </summary>
        DateTime LastTested { get; set; }
        /// <summary>
        /// The default constructor never loads, so this default of true only matters if
        /// LoadFromDataRow is called on an object built that way.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;

        public F6tTestPlanData()
        {
            SetLegacyDBType(ELegacyDb.ProtSET);
        }

        /// <summary>
        /// The flag is stored before loading because LoadFromDataRow reads it to decide whether
        /// columns 9 to 12 exist.
        /// </summary>
        public F6tTestPlanData(DataRow row, bool bIsF6TesTVer4)
        {
            SetLegacyDBType(ELegacyDb.ProtSET);

            this.m_bIsF6TesTVer4 = bIsF6TesTVer4;
            this.LoadFromDataRow(row);
        }

        public override void LoadFromDataRow(DataRow row)
        {
            int nPos = 0;
            if (row != null)
            {
                this.TestPlanId = ReadRowInt(row, 0);
                this.Description = ReadRowString(row, 1);
                this.RelayId = ReadRowInt(row, 2);
                this.OrderNumber = ReadRowDouble(row, 3);
                this.TimeStamp = ReadRowDateTime(row, 4);
                this.Originator = ReadRowString(row, 5);
                this.UserName = ReadRowString(row, 6);
                // Columns 7 and 8 are read as strings and turned into dates by F6tHelper, not read
                // as DateTime like column 4.
                this.LatestTime = F6tHelper.ConvertStringDateTimeToDateTime(ReadRowString(row, 7));
                this.LastTested = F6tHelper.ConvertStringDateTimeToDateTime(ReadRowString(row, 8));

                // If the flag is false, no column after 8 is read. AutoRun then becomes 0, Enabled
                // becomes 1 and both formulas become empty.
                this.AutoRun = m_bIsF6TesTVer4 == true ? ReadRowInt(row, 9) : 0;
                this.AutoRunFormula = m_bIsF6TesTVer4 == true ? ReadRowString(row, 10) : "";
                this.Enabled = m_bIsF6TesTVer4 == true ? ReadRowInt(row, 11) : 1;
                this.EnabledFormula = m_bIsF6TesTVer4 == true ? ReadRowString(row, 12) : "";

                // Cuts the formula so it starts at its first "=", and the "=" itself is kept. For
                // example, "X=A+1" becomes "=A+1", and a formula with no "=" becomes empty.
                if (this.AutoRunFormula != "")
                {
                    nPos = this.AutoRunFormula.IndexOf("=");
                    if (nPos != -1)
                        this.AutoRunFormula = this.AutoRunFormula.Substring(nPos);
                    else
                        this.AutoRunFormula = "";
                }

                nPos = -1;
                // EnabledFormula is cut by the same first-"=" rule as AutoRunFormula.
                if (this.EnabledFormula != "")
                {
                    nPos = this.EnabledFormula.IndexOf("=");
                    if (nPos != -1)
                        this.EnabledFormula = this.EnabledFormula.Substring(nPos);
                    else
                        this.EnabledFormula = "";
                }
            }
        }
    }
}
