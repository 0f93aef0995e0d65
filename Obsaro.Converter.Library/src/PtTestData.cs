/*
 * Loads one ProtestWorks test record, either from a query row or from an XML element. Each loader
 * fills this class's fields and, part way through, calls TestDataBase to fill the shared fields.
 */
using System;
using System.Data;
using Obsaro.ProTesT.Common;
using System.Xml;

namespace Obsaro.Converter.Library
{
    public class PtTestData : TestData
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PtTestData()
        {
            SetLegacyDBType(ELegacyDb.ProtestWorks);
        }

        public PtTestData(DataRow row, DateTime dtTestPlan, int nCount)
        {
            SetLegacyDBType(ELegacyDb.ProtestWorks);
            // These two values must be set before LoadFromDataRow runs, because a missing time
            // stamp is replaced by the plan time plus TestNumber minutes. For example, a plan time
            // of 10:00 and test 3 give 10:03.
            TestPlanDateTime = dtTestPlan;
            TestNumber = nCount;
            IsResultData = false;
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Constructor to initialize from the service info xml element.
        /// </summary>
        /// <param name="oTestDataElement"></param>
        public PtTestData(XmlElement oTestDataElement)
        {
            SetLegacyDBType(ELegacyDb.ProtestWorks);
            XML = oTestDataElement;
            IsResultData = false;
            LoadFromXmlNode(oTestDataElement);
        }

        public override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Idx is a column cursor shared with the base loader. Columns 0 to 6 are read
                // here, base.LoadFromDataRow advances through 7 to 18, and columns 19 to 24
                // follow. The row therefore needs these 25 columns in this order, and the base
                // call must stay between the two groups. A null row changes nothing.
                Idx = 0;

                this.TestId = ReadRowInt(row, Idx);
                this.TestPlanId = ReadRowInt(row, ++Idx);
                this.OrderNumber = ReadRowDouble(row, ++Idx);
                this.Name = ReadOrReplaceRowString(row, ++Idx, DefaultTestName, true);
                this.MacroType = ReadRowString(row, ++Idx);
                this.Comments = ReadRowString(row, ++Idx);
                this.TimeStamp = ReadOrReplaceRowDateTime(row, ++Idx, TestPlanDateTime.AddMinutes(TestNumber));

                base.LoadFromDataRow(row);

                this.InstModelNumber = ReadRowString(row, ++Idx);
                this.InstSerialNumber = ReadRowString(row, ++Idx);
                this.InstFirmwareVersion = ReadRowString(row, ++Idx);
                this.InstCalibrationDate = ReadRowDateTime(row, ++Idx);
                this.UserName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                this.LatestTime = ReadRowDateTime(row, ++Idx);
            }
        }

        public override void LoadFromXmlNode(XmlElement oElement)
        {
            // The XML path reads the same fields by name with plain reads. Unlike the row path, it
            // substitutes no default name, user or time stamp.
            TestId = ReadXmlInt(oElement, "testId");
            TestPlanId = ReadXmlInt(oElement, "testPlanId");
            OrderNumber = ReadXmlDouble(oElement, "orderNumber");
            Name = ReadXmlString(oElement, "testName");
            MacroType = ReadXmlString(oElement, "macroType");
            Comments = ReadXmlString(oElement, "testComments");
            TimeStamp = ReadXmlDateTime(oElement, "timeStamp");

            base.LoadFromXmlNode(oElement);

            InstModelNumber = ReadXmlString(oElement, "instModelNumber");
            InstSerialNumber = ReadXmlString(oElement, "instSerialNumber");
            InstFirmwareVersion = ReadXmlString(oElement, "instFirmwareVersion");
            InstCalibrationDate = ReadXmlDateTime(oElement, "instCalibrationDate");
            UserName = ReadXmlString(oElement, "userName");
            LatestTime = ReadXmlDateTime(oElement, "latestTime");
        }
    }
}
