/*
 * Loads and saves test plans as XML, with serializers from XmlSerializerHelper for the plan's
 * type. XmlLoad lets exceptions propagate and only makes sure the stream is closed, while XmlSave
 * shows any exception in a message box and returns false.
 */
using System.IO;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public sealed class XmlFileIO
    {

        #region Constructors

        private XmlFileIO()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null when the file doesn't exist. Otherwise the deserialized plan gets
        /// PostProcessDeserialization before it is returned.
        /// </summary>
        public static TestPlanBase XmlLoad(string filename, System.Type oType)
        {
            XmlSerializer xmlSerializer = null;
            FileStream fileStream = null;
            TestPlanBase testModel = null;
            try
            {
                xmlSerializer = XmlSerializerHelper.GetXmlSerializer(oType, null);

                FileInfo fileInfo = new FileInfo(filename);
                if (fileInfo.Exists)
                {
                    fileStream = fileInfo.OpenRead();
                    testModel = xmlSerializer.Deserialize(fileStream) as TestPlanBase;

                    testModel.PostProcessDeserialization();
                }
            }
            finally
            {
                // Closed in finally, so a deserialization exception doesn't leave the file open.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return testModel;
        }

        /// <summary>
        /// Overwrites any existing file, since append is false. Any exception, including the one
        /// from a null plan, is shown to the user and becomes a false return.
        /// </summary>
        public static bool XmlSave(string filename, object oTestPlan)
        {
            StreamWriter oStreamWriter = null;
            try
            {
                XmlSerializer xmlSerializer = XmlSerializerHelper.GetXmlSerializer(oTestPlan.GetType(), null);
                oStreamWriter = new StreamWriter(filename, false);

                xmlSerializer.Serialize(oStreamWriter, oTestPlan);
                return true;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                // Closing flushes the writer. The finally block runs before true reaches the
                // caller, so the file is complete when true is returned.
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                }
            }
        }
        #endregion

    }
}
