/*
 * Stores a relay model's PMU settings for XmlSerializer and uses them to talk to the device.
 * PmuChannel builds a serial or TCP channel from the comms fields. ReadConfig2 uses that channel
 * to request and read a configuration frame, and TestCommunications reports whether that read
 * succeeded. DeviceClass and the default response time are exposed to the formula engine through
 * holder objects, which SetContext hands to a FormulaContext. The device class holder is created
 * in the constructor and is notified whenever DeviceClass changes.
 */
using Obsaro.Infrastructure;
using Obsaro.F6.PMU;
using Obsaro.Util;
using Obsaro.F6.Model;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Windows.Forms;
using Obsaro.Units;
using System.Net;
using Obsaro.FormulaEngine;
using LocalizedStrings = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.Model
{
    public class PMUInfo : IFormulaOwner
    {
        #region nested class
        /// <summary>
        /// Read-only formula value under the given symbol. Its current value is the owner's
        /// DeviceClass as text, read on each access rather than stored.
        /// </summary>
        private class DeviceClassHolder : PseudoFormulaHolder<string, PMUInfo>
        {
            public DeviceClassHolder(string sSymbol, PMUInfo oDataSource)
                : base(sSymbol, oDataSource)
            {
            }
            public override string CurrentValue
            {
                get
                {
                    return DataSource.DeviceClass.ToString();
                }
            }
        }
        #endregion

        private DeviceClassHolder m_oDeviceClassHolder;


        #region Private Members
        private FormulaHolderTime m_oResponseTime = new FormulaHolderTime("ResponseTime", EDisplayUnitsTime.Milliseconds);
        #endregion


        [XmlAttribute("device-class")]
        public EPmuDeviceClass DeviceClass
        {
            get { return m_eDeviceClass; }
            set 
            {     
                m_eDeviceClass = value;
                // Lets formulas that depend on the device class symbol re-evaluate. The holder
                // exists from the constructor on, including while XML is being loaded.
                m_oDeviceClassHolder.UpdateDependencies();
            }
        } private EPmuDeviceClass m_eDeviceClass;


        [XmlElement("default-response-time")]
        public FormulaHolderTime DefaultResponseTime
        {
            get { return m_oResponseTime; }
            // Copies into the existing holder instead of replacing it, so the object registered by
            // SetContext stays the one in use.
            set { m_oResponseTime.CopyFrom(value);}
        }

        [XmlAttribute("preferred-comms")]
        public EPmuComms PreferredComms { get; set;}

        [XmlAttribute("lan-protocol")]
        public EPmuProtocol LanProtocol { get; set; }

        [XmlAttribute("device-id")]
        public int DeviceID { get; set; }

        [XmlAttribute("lan-port")]
        public int Port { get; set; }

        [XmlAttribute("ip-address")]
        public string IPAddress { get; set; }

        [XmlAttribute("ip-mask")]
        public string IPMask { get; set; }

        [XmlAttribute("serial-baud")]
        public int BaudRate { get; set; }

        [XmlAttribute("comm-port")]
        public string CommPort { get; set; }

        [XmlArray("output-vectors")]
        [XmlArrayItem("output-vector")]
        public List<PhasorDescriptor> PhasorDescriptors 
        { 
            get { return m_cDescriptors; }
            set { m_cDescriptors = value; }
        } private List<PhasorDescriptor> m_cDescriptors = new List<PhasorDescriptor>();

        //***********************************************************************
        public static StringCollection GetPhasorFunctionNames(Relay oRelay)
        {
            StringCollection cCollection = new StringCollection();
            cCollection.Add(F6Shared.Localizer.EnumString(typeof(EPmuPhasorFunction), EPmuPhasorFunction.Undefined));
            string sVSources = InstrumentConfiguration.GetDefaultSourceNames(3, oRelay);
            string sISources = oRelay.UseNumbersForISources ? "123456789" : sVSources;

            for (int ix = 0; ix < 3; ix++)
                cCollection.Add("V" + sVSources[ix].ToString());
            cCollection.Add("V+");

            for (int ix = 0; ix < 3; ix++)
                cCollection.Add("I" + sISources[ix].ToString());
            cCollection.Add("I+");

            return cCollection;
        }

        //::::::::::::::::::::::::::::::::::
        public string GetOutputPhasorsString(Relay oRelay)
        {
            // Indexes the names by each descriptor's function cast to int, so the name order must
            // match the EPmuPhasorFunction values. Descriptors set to None are skipped, and each
            // name is followed by a space; an empty list gives an empty string.
            StringCollection cCollection = GetPhasorFunctionNames(oRelay);
            string sRetVal = string.Empty;
            foreach (PhasorDescriptor oDescriptor in PhasorDescriptors)
                if (oDescriptor.PhasorFunction != EPmuPhasorFunction.None)
                    sRetVal += cCollection[(int)oDescriptor.PhasorFunction] + " ";
            return sRetVal;
        }

        //***********************************************************************
        //***********************************************************************
        //***********************************************************************
        //***********************************************************************
        //***********************************************************************
        public PMUInfo()
        {
            m_oDeviceClassHolder = new DeviceClassHolder("PMUDeviceClass", this);
        }

        /// <summary>
        /// Defaults relevant to relay models unaware of PMU capabilities.
        /// Typically called to initialize an existing relay model.
        /// </summary>
        internal void InitializeDefaults()
        {
            DeviceID = 1;
            Port = 4712;
            IPAddress = "192.168.1.203";
            IPMask = "255.255.255.0";
            CommPort = "COM1";
            BaudRate = 57600;
            // Set through the property so the device class holder's dependencies are updated.
            DeviceClass = EPmuDeviceClass.P;
            PreferredComms = EPmuComms.Serial;
            m_oResponseTime.CurrentValue = 0.3;
        }

        /// <summary>
        /// Create a communications channel based on the configured comms settings.
        /// </summary>
        public PmuChannel PmuChannel
        {
            get
            {
                // Creates a new channel on every read, and the caller owns it and must close it.
                // Serial is used whenever it is preferred; otherwise TCP is used for the TCPIP
                // protocol. Any exception while building the channel, such as an unparsable
                // IPAddress, yields null.
                try
                {
                    if (PreferredComms == EPmuComms.Serial)
                        return new PmuSerialChannel(CommPort, BaudRate);

                    // have Ethernet
                    if (LanProtocol == EPmuProtocol.TCPIP)
                        return new PmuTcpChannel(System.Net.IPAddress.Parse(IPAddress), Port);

                    MessageBox.Show("tbd: udp comms");
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Called from controller whenever the user wants to check PMU communications from 
        /// the PMU tab of the PMU specifications dialog.
        /// </summary>
        public bool TestCommunications()
        {
            // True only when ReadConfig2 returned a configuration frame; any failure along the way
            // shows up as false.
            return (ReadConfig2() != null);
        }

        public PMUConfig ReadConfig2()
        {
            // Streaming is switched off before the configuration request is sent, and only then is
            // the reply read. A reply that is not a PMUConfig, or any exception, gives null, and
            // the finally block closes the channel in every case.
            PmuChannel cChannel = PmuChannel;
            if (cChannel != null)
            {
                try
                {
                    // ask the pmu to end streaming of data
                    cChannel.SendCommand(EPMUCommand.TurnOffData, DeviceID);

                    // ask the pmu to send the config2 message.
                    cChannel.SendCommand(EPMUCommand.SendConfig2, DeviceID);

                    //read the cfg2 response from the PMU.
                    return  PmuMessage.Read(cChannel, null, DeviceID) as PMUConfig;
                }
                catch
                {
                    ;
                }
                finally
                {
                    cChannel.Close();
                }
            }
            return null;
        }

        /***********************************************************************/
        public void SetContext(FormulaContext oContext)
        {
            // Registers both the response time holder and the device class holder with the given
            // context.
            FormulaContextSupport.SetContexts(oContext, m_oResponseTime, m_oDeviceClassHolder);

        }

    }
}
