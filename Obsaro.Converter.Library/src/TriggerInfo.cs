/*
 * Holds one trigger's channel ID, label, sense condition, input type and fault type as plain
 * settable properties. F6tTestCommonCharData.AddTrigger fills one for each trigger slot that has a
 * channel, deriving InputType from SenseCondition.
 */
using System;
using System.Xml.XPath;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class TriggerInfo
    {
        #region Public Properties

        public EFaultType FaultType
        {
            get; set;
        }

        public string ChannelID
        {
            get; set;
        }

        public string SenseCondition
        {
            get; set;
        }

        public string Label
        {
            get; set;
        }

        public string InputType
        {
            get; set;
        }

        #endregion Public Properties
    }
}
