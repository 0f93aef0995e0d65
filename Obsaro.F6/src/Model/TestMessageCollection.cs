using System;
using System.Text;
using System.Reflection;
using log4net;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// A typed list of TestMessage items. Each Add methods entry is also written to the log.
    /// </summary>
    public class TestMessageCollection : BusinessCollectionBase
    {
        public TestMessage this[int index]
        {
            get { return (TestMessage)List[index]; }
        }

        public void Add(TestMessage item)
        {
            List.Add(item);
        }

        public void AddRange(TestMessageCollection items)
        {
            base.AddRange(items);
        }

        public void CopyTo(TestMessage[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(TestMessage item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, TestMessage item)
        {
            List.Insert(index, item);
        }

        public void Remove(TestMessage item)
        {
            List.Remove(item);
        }

        public Boolean Contains(TestMessage item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// getting all test messages all together 
        /// </summary>
        public string GetAllTestMessage()
        {
            StringBuilder sBuilder = new StringBuilder();

            try
            {

                // A null entry stops the loop at that point, and only the lines built before it
                // are returned.
                foreach (TestMessage item in this)
                {
                    sBuilder.Append(FormatTestMessage(item));
                }
            }
            catch (NullReferenceException)
            {
                // new folder will throw the null reference exception
            }

            return sBuilder.ToString();
        }

        public string FormatTestMessage(TestMessage message)
        {
            StringBuilder sBuilder = new StringBuilder();

            // Each message becomes one tab-separated line of severity, text and field name, e.g.
            // "Warning\tBad value\tAmplitude" followed by a newline.
            sBuilder.AppendFormat("{0}\t{1}\t{2}", message.Severity, message.ExceptionMessageText, message.FieldName);
            sBuilder.Append(Environment.NewLine);

            return sBuilder.ToString();
        }

        /// <summary>
        /// The message is logged before it is added, so it reaches the log even if the add then
        /// fails.
        /// </summary>
        public void AddMessage(String messageText, Guid associatedObjectId, String fieldName, ESeverity severity)
        {
            //Create and record a Warning object.
            TestMessage oWarning = new TestMessage();
            oWarning.ExceptionMessageText = messageText;
            oWarning.AssociatedObject = associatedObjectId;
            oWarning.FieldName = fieldName;
            oWarning.Severity = severity;
            // Every message built here starts with Normal status and the current UTC time.
            oWarning.Status = EStatus.Normal;
            oWarning.TimeStamp_utc = DateTime.UtcNow;

            //Log the exception.
            ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            // The message is logged at Warn level whatever its severity, under the logger for this
            // collection type.
            log.Warn(oWarning.ExceptionMessageText);

            //Record the warning object.
            this.Add(oWarning);
        }

        public void AddInformationMessage(String informationMessageText, Guid associatedObjectId, String fieldName)
        {
            AddMessage(informationMessageText, associatedObjectId, fieldName, ESeverity.Information);
        }

        public void AddWarningMessage(String warningMessageText, Guid associatedObjectId, String fieldName)
        {
            AddMessage(warningMessageText, associatedObjectId, fieldName, ESeverity.Warning);
        }

        public void AddUrgentMessage(String urgentMessageText, Guid associatedObjectId, String fieldName)
        {
            // Urgent messages are stored with Error severity.
            AddMessage(urgentMessageText, associatedObjectId, fieldName, ESeverity.Error);
        }

        /// <summary>
        /// Records the exception in to the list of messages and log it in the error log.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="type"></param>
        /// <param name="severity"></param>
        /// <param name="messageText">Message text to record for this script upon exception.</param>
        /// <param name="associatedObjectId">Associated object ID to record for this script upon exception.</param>
        /// <param name="fieldName">Field name to record for this script upon exception.</param>
        public void LogAndRecordException(Exception exception, Type type, ESeverity severity,
                                             String messageText, Guid associatedObjectId, String fieldName)
        {
            // The caller's message text is both stored and written to the Warn log. The exception
            // itself goes only to the Error log, under the caller's type.
            AddMessage(messageText, associatedObjectId, fieldName, severity);

            //Log to logger
            ILog log = LogManager.GetLogger(type);
            log.Error(exception.ToString());
        }

        /// <summary>
        /// Converts a string to an int, logging an exception if it is encountered, and substituting a supplied default value.
        /// If the string is a valid integer, it is returned unaltered.
        /// </summary>
        /// <param name="sString">The string to convert to an integer.</param>
        /// <param name="defaultValue">The value to return if an exception is encountered.</param>
        /// <param name="callingType">The type of the object invoking this method.</param>
        /// <param name="parseError">Message text to record for this script upon exception.</param>
        /// <param name="testId">Associated object ID to record for this script upon exception.</param>
        /// <param name="fieldName">Field name to record for this script upon exception.</param>
        public int TryStringToInt(String sString, int defaultValue, Type callingType,
                                  String parseError, Guid testId, String fieldName)
        {
            // The default is returned unchanged when conversion fails with any of the three caught
            // exceptions. Any other exception reaches the caller.
            int retVal = defaultValue;

            try
            {
                // Null or non-numeric input is recorded as a Warning, and overflow as an Error.
                retVal = FileHelper.StringToInt(sString);
            }
            catch (ArgumentNullException anee)
            {
                //The string cannot be null.
                LogAndRecordException(anee, callingType, ESeverity.Warning,
                                              parseError, testId, fieldName);
            }
            catch (FormatException fe)
            {
                //The string does not contain all digits.
                LogAndRecordException(fe, callingType, ESeverity.Warning,
                                              parseError, testId, fieldName);
            }
            catch (OverflowException oe)
            {
                //The digits contained in the string would cause the integer to overflow.
                LogAndRecordException(oe, callingType, ESeverity.Error,
                                              parseError, testId, fieldName);
            }

            return retVal;
        }

        /// <summary>
        /// Converts a string to an double, logging an exception if it is encountered, and substituting a supplied default value.
        /// If the string is a valid double, it is returned unaltered.
        /// </summary>
        /// <param name="sString">The string to convert to an double.</param>
        /// <param name="defaultValue">The value to return if an exception is encountered.</param>
        /// <param name="callingType">The type of the object invoking this method.</param>
        /// <param name="parseError">Message text to record for this script upon exception.</param>
        /// <param name="testId">Associated object ID to record for this script upon exception.</param>
        /// <param name="fieldName">Field name to record for this script upon exception.</param>
        public double TryStringToDouble(String sString, double defaultValue, Type callingType,
                                        String parseError, Guid testId, String fieldName)
        {
            double retVal = defaultValue;

            try
            {
                // As with the int conversion, null and badly formatted input give a Warning and
                // overflow gives an Error, and the default is kept.
                retVal = FileHelper.StringToDouble(sString);
            }
            catch (ArgumentNullException anee)
            {
                //The string cannot be null.
                LogAndRecordException(anee, callingType, ESeverity.Warning,
                                              parseError, testId, fieldName);
            }
            catch (FormatException fe)
            {
                //The string is not a valid number.
                LogAndRecordException(fe, callingType, ESeverity.Warning,
                                              parseError, testId, fieldName);
            }
            catch (OverflowException oe)
            {
                //The number contained in the string would cause the value to overflow.
                LogAndRecordException(oe, callingType, ESeverity.Error,
                                              parseError, testId, fieldName);
            }

            return retVal;
        }
    }
}
